/*
 * Compares a batch control record's total-credit field with the sum of credit amounts read from
 * the entries under the batch's header. Validate computes the sum first, then parses the trimmed
 * field as a long and adds one error on a mismatch; a field that does not parse passes. The second
 * character of each entry's transaction code decides whether it is a credit, and the control
 * record's SecCode decides where the amount is read.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class BatchTotalCreditsValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if(record.IsBatchControl)
            {
                // The sum is computed before the field is parsed, so it runs even when the field
                // text is not numeric.
                long recordTotalCredits = BatchTotalCreditsValidator.getTotalCreditsForBatchEntries(record);
                string actualTotalCreditsStr = value.Trim();
                
                long actualTotalCredits = 0;
                if(long.TryParse(actualTotalCreditsStr, out actualTotalCredits)) {
                    if(actualTotalCredits != recordTotalCredits)
                    {
                        ValidationErrorInfo error = new ValidationErrorInfo();
                        error.Message = "Batch Control's [" + fieldInfo.name + "](" + value + ") does not match the total for the credit entries(" + Util.LeftpadNumeric(fieldInfo, recordTotalCredits) + ")";
                        error.LineNumber = record.LineNumber;
                        errors.Add(error);
                        return false;
                    }
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// this validator assumes that it is being applied to a batch control record
        /// </summary>
        public static long getTotalCreditsForBatchEntries(RecordBase record)
        {
            long totalCredits = 0;
            int amountStart = -1;
            int amountLength = -1;

            // ADV batches read a 12-character amount starting at 28, and all others a 10-character
            // amount at 30.
            if(record.SecCode == "ADV")
            {
                amountStart = 28;
                amountLength = 12;
            }
            else
            {
                amountStart = 30;
                amountLength = 10;
            }
            

            foreach (RecordBase childRecord in record.headerRecord.children)
            {
                // Only the second character of this read is used, and 0 to 4 there marks a credit;
                // text shorter than 2 characters throws on indexing.
                string transCode = childRecord.getFieldText(2, 3);
                char creditDebitIndicator = transCode[1];
                if ((creditDebitIndicator == '0') || (creditDebitIndicator == '1') || (creditDebitIndicator == '2') || (creditDebitIndicator == '3') || (creditDebitIndicator == '4'))
                {
                    string amountStr = childRecord.getFieldText(amountStart, amountLength);
                    long amount = 0;
                    // Amounts that do not parse as a long are left out of the sum and raise no
                    // error of their own; "0000001500" and "0000000250" add to 1750.
                    if(long.TryParse(amountStr, out amount))
                    {
                        totalCredits += amount;
                    }
                }
            }
            return totalCredits;
        }
    }
}
