/*
 * Checks a batch header's service class code against the direction of its entries. Code 220
 * rejects a batch that contains debit entries, and code 225 rejects a batch that contains credits.
 * The Util helpers inspect the batch, and any other code passes.
 */
using System.Collections.Generic;

namespace ACHparser
{
    public class BHServiceClassCodeValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsBatchHeader)
            {
                // Each branch returns as soon as it fails, so at most one error is reported per
                // header.
                if (value == "220" && Util.BatchHasDebitEntries(record))
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "The [" + fieldInfo.name + "] " + value + " can only have credit entries. Batch contains some debits";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    return false;
                }

                // The match is exact, so a value with surrounding spaces skips both checks.
                if (value == "225" && Util.BatchHasCreditEntries(record))
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "The [" + fieldInfo.name + "] " + value + " can only have debit entries. Batch contains some credits";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    return false;
                }
            }

            return true;
        }
    }
}
