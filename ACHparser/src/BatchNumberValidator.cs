/*
 * Checks the batch number field of batch header and batch control records against the batch's
 * 1-based position among its parent's children. A header uses its own position, and a control uses
 * the position of its header record, so both records of one batch are compared with the same
 * expected number. Field text that is not an integer, and any other record type, pass without an
 * error.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class BatchNumberValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsBatchHeader)
            {
                // IndexOf is 0-based, so adding 1 makes the third batch under the parent expect 3.
                int recordBatchNumber = record.parent.children.IndexOf(record) + 1;
                int actualBatchNumber = 0;
                // The text is trimmed before parsing, and leading zeros are accepted, so "
                // 0000003" parses as 3.
                if (int.TryParse(value.Trim(), out actualBatchNumber))
                {
                    if (recordBatchNumber != actualBatchNumber)
                    {
                        ValidationErrorInfo error = new ValidationErrorInfo();
                        error.Message = "Batch Header's [" + fieldInfo.name + "](" + value + ") does not match the actual batch position in the file(" + Util.LeftpadNumeric(fieldInfo, recordBatchNumber) + ")";
                        error.LineNumber = record.LineNumber;
                        errors.Add(error);
                        return false;
                    }
                }
            }
            else if (record.IsBatchControl)
            {
                // The expected number comes from the header's position, so a control is held to
                // the same value as its header.
                int recordBatchNumber = record.headerRecord.parent.children.IndexOf(record.headerRecord) + 1;
                int actualBatchNumber = 0;
                if (int.TryParse(value.Trim(), out actualBatchNumber))
                {
                    if (recordBatchNumber != actualBatchNumber)
                    {
                        ValidationErrorInfo error = new ValidationErrorInfo();
                        error.Message = "Batch Control's [" + fieldInfo.name + "](" + value + ") does not match the actual batch position in the file(" + Util.LeftpadNumeric(fieldInfo, recordBatchNumber) + ")";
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
