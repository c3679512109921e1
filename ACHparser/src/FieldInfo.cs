using System.Collections.Generic;

namespace ACHparser
{
    /// <summary>
    /// One field of a record layout. startIndex and endIndex are 1-based and inclusive.
    /// </summary>
    public class FieldInfo
    {
        public string name;
        public int startIndex;
        public int endIndex;
        public string inclusionRequireMent;
        public List<Rule> rules = new List<Rule>();

        public FieldInfo()
        {
        }

        public int Length { get { return endIndex - startIndex + 1; } }
    }
}
