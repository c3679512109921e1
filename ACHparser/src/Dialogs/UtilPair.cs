/*
 * Pairs a DataRow with a RecordBase; as a struct, it is copied on assignment.
 */
using System.Data;
using ACHparser.Classes;

namespace ACHparser.Dialogs
{
    public struct UtilPair
    {
        public DataRow row;
        public RecordBase rec;
    }
}
