/*
 * Holds one listed party in public fields, and folds the id, name, type, programs and remarks into
 * one bracketed line of text.
 */
using System.Collections.Generic;

namespace ACHparser.Classes
{
    /// <summary>
    /// One entry of the OFAC specially designated nationals (SDN) list.
    /// </summary>
    public class SDNEntry
    {
        public string id;
        public string name = "";
        public string sdnType;
        public string Remarks;
        public List<string> akaList = new List<string>();
        public List<string> vesselInfo = new List<string>();
        public List<string> addresses = new List<string>();
        public List<string> idNumbers = new List<string>();
        public List<string> programs = new List<string>();

        /// <summary>
        /// Null fields add nothing to the line. name starts empty so Trim works when it was never
        /// set. Programs "A" and "B" give "Programs: A, B".
        /// </summary>
        public string GetTextDescription()
        {
            return "[SDN #" + id + ": " + name.Trim() + ", Type: " + sdnType + ", Programs: " + string.Join(", ", programs.ToArray()) + ", Remarks: " + Remarks + "]";
        }
    }
}
