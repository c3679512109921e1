/*
 * Checks a batch control record's entry/addenda count field against the number of entries and
 * addenda actually held under the batch's header record. Validate ignores other record types and
 * field text that does not parse as an integer, and otherwise adds one error when the two counts
 * differ.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class BatchEntryAddendaCountValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if(record.IsBatchControl)
            {
                int actualCount = 0;
                if (int.TryParse(value.Trim(), out actualCount))
                {
                    // The count is taken from the batch's header record, not from the control
                    // record itself.
                    int computedCount = getChildCount(record.headerRecord);
                    if (actualCount != computedCount)
                    {
                        ValidationErrorInfo error = new ValidationErrorInfo();
                        error.Message = "Batch Control's [" + fieldInfo.name + "](" + value + ") does not match the actual count of Entries/Addenda (" + Util.LeftpadNumeric(fieldInfo, computedCount) + ") in the batch";
                        error.LineNumber = record.LineNumber;
                        errors.Add(error);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Counts direct children plus each child's own children, two levels only; a header with 3
        /// entries carrying 1, 0 and 2 addenda gives 3 + 3 = 6.
        /// </summary>
        public static int getChildCount(RecordBase record)
        {
            int total = record.children.Count;
            int addendaTotal = 0;
            foreach(RecordBase child in record.children)
            {
                addendaTotal += child.children.Count;
            }
            return total + addendaTotal;
        }
    }
}
