namespace ACHparser.Classes
{
    /// <summary>
    /// The best match of a scanned value in the SDN list. score runs from 0 to 1.
    /// </summary>
    public class ScanResult
    {
        public SDNEntry matchingEntry;
        public string matchField;
        public string matchValue;
        public decimal score;

        public string GetDesc()
        {
            return "Matched " + matchField + " [" + matchValue.Trim() + "] with a score of " + (score * 100).ToString("0.##") + "%";
        }
    }
}
