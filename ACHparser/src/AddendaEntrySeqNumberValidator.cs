/*
 * Checks that an addenda record's field equals the last seven characters of its parent entry
 * detail's trace number, which is read as 15 characters at position 80. Records that are not
 * addenda pass, and a mismatch adds one error and returns false.
 */
using System.Collections.Generic;

namespace ACHparser
{
    public class AddendaEntrySeqNumberValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (!record.IsAddenda)
                return true;

            string entryTraceNumber = record.parent.getFieldText(80, 15);
            // Substring(8, 7) takes characters 9 to 15, so trace "123456780000042" gives
            // "0000042"; the field is compared exactly, without trimming.
            string lastSeven = entryTraceNumber.Substring(8, 7);
            if (lastSeven != value)
            {
                ValidationErrorInfo info = new ValidationErrorInfo();
                info.Message = "Addenda's [" + fieldInfo.name + "](" + value + ") does not match the last 7 digits of the EntryDetail's 'TraceNumber'(" + entryTraceNumber + ")";
                info.LineNumber = record.LineNumber;
                errors.Add(info);
                return false;
            }

            return true;
        }
    }
}
