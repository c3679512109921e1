/*
 * Checks that a batch control record's ODFI field equals the ODFI in its batch header, reporting
 * one error on a mismatch and passing every other record type.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ACHparser
{
    public class BatchControlODFIValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsBatchControl)
            {
                // The header value is read with arguments 80 and 8, so the control field passed in
                // as value must have the same width and padding to compare equal.
                string headerOdfi = record.headerRecord.getFieldText(80, 8);
                if (headerOdfi != value)
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "The [" + fieldInfo.name + "] " + value + " is not the same as the batch header's ODFI (" + headerOdfi + ")";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    return false;
                }
            }

            return true;

        }
    }
}
