/*
 * Holds transaction and batch counts, an rdfi value, file text, and debit and credit totals kept
 * as strings.
 */
namespace ACHparser.Classes
{
    public struct ACHOnUsResults
    {
        public long TransactionCount;
        public long BatchCount;
        public string rdfi;
        public string FileData;
        public string TotalDebits;
        public string TotalCredits;
    }
}
