/*
 * Checks the file control record's entry/addenda count field against a count taken from the record
 * tree. The count covers the batches under the file header, the entries under each batch, and the
 * addenda under each entry. Validate skips other record types and field text that is not an
 * integer, and a mismatch adds one error.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class FileEntryAddendaCountValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsFileControl)
            {
                int actualCount = 0;
                if (int.TryParse(value.Trim(), out actualCount))
                {
                    int computedCount = FileEntryAddendaCountValidator.getEntryAddendaCountFromFile(record);
                    if (actualCount != computedCount)
                    {
                        ValidationErrorInfo error = new ValidationErrorInfo();
                        error.Message = "File Control's [" + fieldInfo.name + "](" + value + ") does not match the actual number of entries/addenda in the file (" + Util.LeftpadNumeric(fieldInfo, computedCount) + ")";
                        error.LineNumber = record.LineNumber;
                        errors.Add(error);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Two batches, one with 4 entries and 1 addendum and one with 2 entries and no addenda,
        /// give (4+1)+(2+0) = 7. A record that is not a file control gives 0, the same as an empty
        /// file.
        /// </summary>
        public static int getEntryAddendaCountFromFile(RecordBase record)
        {
            if(record.IsFileControl)
            {
                int totalCount = 0;
                // Each batch is counted the way BatchEntryAddendaCountValidator.getChildCount
                // counts a batch header, and the results are summed over every child of the file
                // header.
                foreach (RecordBase batch in record.headerRecord.children)
                {
                    int entryCount = batch.children.Count;
                    int addendaCount = 0;
                    foreach (RecordBase entry in batch.children)
                    {
                        addendaCount += entry.children.Count;
                    }
                    totalCount += (entryCount + addendaCount);
                }
                return totalCount;
            }
            return 0;
        }
    }
}
