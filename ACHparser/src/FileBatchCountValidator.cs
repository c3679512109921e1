/*
 * Checks a file control record's batch count field against the number of children of the file's
 * header record. Other record types and a field that is not an integer pass, and a mismatch adds
 * one error and returns false.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class FileBatchCountValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if(record.IsFileControl)
            {
                int actualBatchCount = 0;
                if (int.TryParse(value.Trim(), out actualBatchCount))
                {
                    // Every child of the file header is counted, with no filter by record type.
                    int computedBatchCount = record.headerRecord.children.Count;
                    if (actualBatchCount != computedBatchCount)
                    {
                        ValidationErrorInfo error = new ValidationErrorInfo();
                        error.Message = "File Control's [" + fieldInfo.name + "](" + value + ") does not match the actual number of batches in the file (" + Util.LeftpadNumeric(fieldInfo, computedBatchCount) + ")";
                        error.LineNumber = record.LineNumber;
                        errors.Add(error);
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
