using System.Collections.Generic;

namespace ACHparser
{
    /// <summary>
    /// The layout of one record type: its fields in position order and its record-level rules.
    /// </summary>
    public class RecordInfo
    {
        public string recordIdentifier;
        public string secCode;
        public string AddendaTypeCode;
        public List<FieldInfo> recordFields = new List<FieldInfo>();
        public List<Rule> rules = new List<Rule>();

        public RecordInfo()
        {
        }

        public RecordInfo(string recordIdentifier, string secCode)
        {
            this.recordIdentifier = recordIdentifier;
            this.secCode = secCode;
        }
    }
}
