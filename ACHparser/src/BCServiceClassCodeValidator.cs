/*
 * Checks that a batch control record repeats the service class code of its batch header, adding
 * one error and returning false on a mismatch; records of other types always pass.
 */
using System.Collections.Generic;

namespace ACHparser
{
    public class BCServiceClassCodeValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsBatchControl)
            {
                // The header field read with arguments 2 and 3 is compared as an exact string, so
                // any difference in padding or spaces counts as a mismatch.
                string headerServiceClassCode = record.headerRecord.getFieldText(2, 3);
                if (headerServiceClassCode != value)
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message =  "The [" + fieldInfo.name + "] " + value + " is not the same as the batch header's Service class code (" + headerServiceClassCode + ")";        
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    return false;
                }
            }

            return true;
           
        }
    }
}
