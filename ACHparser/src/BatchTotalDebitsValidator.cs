/*
 * Compares a batch control record's total-debit field with the sum of debit amounts read from the
 * entries under the batch's header. Each entry's side is taken from the second character of its
 * transaction code, and the amount layout depends on the control record's SecCode. An unparsable
 * field passes, and a mismatch adds one error.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class BatchTotalDebitsValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsBatchControl)
            {
                // The total is computed before the field is parsed, so every entry is read even
                // when the field is not numeric.
                long recordTotalDebits = BatchTotalDebitsValidator.getTotalDeditsForBatchEntries(record);
                string actualTotalDebitssStr = value.Trim();

                long actualTotalDebits = 0;
                if (long.TryParse(actualTotalDebitssStr, out actualTotalDebits))
                {
                    if (actualTotalDebits != recordTotalDebits)
                    {
                        ValidationErrorInfo error = new ValidationErrorInfo();
                        error.Message = "Batch Control's [" + fieldInfo.name + "](" + value + ") does not match the total for the debit entries(" + Util.LeftpadNumeric(fieldInfo, recordTotalDebits) + ")";
                        error.LineNumber = record.LineNumber;
                        errors.Add(error);
                        return false;
                    }
                }
                return true;
            }
            return true;
        }

        public static long getTotalDeditsForBatchEntries(RecordBase record)
        {
            long totalDebits = 0;
            
            int amountStart = -1;
            int amountLength = -1;

            // ADV selects a 12-character amount at 28, and every other SecCode selects 10
            // characters at 30.
            if (record.SecCode == "ADV")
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
                // A second character of 5 to 9 marks a debit, so 0 to 4 is left to the credit
                // validator; text shorter than 2 characters throws.
                string transCode = childRecord.getFieldText(2, 3);
                char creditDebitIndicator = transCode[1];
                if ((creditDebitIndicator == '5') || (creditDebitIndicator == '6') || (creditDebitIndicator == '7') || (creditDebitIndicator == '8') || (creditDebitIndicator == '9'))
                {
                    string amountStr = childRecord.getFieldText(amountStart, amountLength);
                    long amount = 0;
                    // An amount that does not parse adds nothing, so "0000000300" plus one bad
                    // amount gives 300.
                    if (long.TryParse(amountStr, out amount))
                    {
                        totalDebits += amount;
                    }
                }
            }
            return totalDebits;
        }
    }
}
