/*
 * Compares a file control record's total-credit field with the sum of credit amounts over every
 * batch under the file header. getTotalCreditsForFile treats the file header's children as batch
 * headers and adds getTotalCreditsForBatchEntries for each one. Unlike the batch-level version,
 * that helper starts from a batch header rather than from a control record. Validate computes the
 * total before parsing the trimmed field, lets an unparsable field pass, and adds one error on a
 * mismatch.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class FileTotalCreditsValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsFileControl)
            {
                long recordTotalCredits = FileTotalCreditsValidator.getTotalCreditsForFile(record);
                string actualTotalCreditsStr = value.Trim();

                long actualTotalCredits = 0;
                if (long.TryParse(actualTotalCreditsStr, out actualTotalCredits))
                {
                    if (actualTotalCredits != recordTotalCredits)
                    {
                        ValidationErrorInfo error = new ValidationErrorInfo();
                        error.Message = "File Control's [" + fieldInfo.name + "](" + value + ") does not match the total for the credit entries(" + Util.LeftpadNumeric(fieldInfo, recordTotalCredits) + ")";
                        error.LineNumber = record.LineNumber;
                        errors.Add(error);
                        return false;
                    }
                }
                return true;
            }
            return true;
        }

        public static long getTotalCreditsForFile(RecordBase record)
        {
            // Any other record type gives 0.
            if (record.IsFileControl)
            {
                long totalCredits = 0;
                foreach (RecordBase batchHeader in record.headerRecord.children)
                {
                    totalCredits += FileTotalCreditsValidator.getTotalCreditsForBatchEntries(batchHeader);
                }
                return totalCredits;
            }
            return 0;
        }

        /// <summary>
        /// Expects a batch header, whose SecCode picks the amount layout and whose children are the
        /// entries read.
        /// </summary>
        public static long getTotalCreditsForBatchEntries(RecordBase record)
        {
            long totalCredits = 0;
            int amountStart = -1;
            int amountLength = -1;

            // ADV uses a 12-character amount at 28, and any other SecCode uses 10 characters at
            // 30.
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

            foreach (RecordBase childRecord in record.children)
            {
                // Only the second character of this 2-character read is used, and 0 to 4 there
                // marks a credit; text shorter than 2 characters throws on indexing.
                string transCode = childRecord.getFieldText(2, 2);
                char creditDebitIndicator = transCode[1];
                if ((creditDebitIndicator == '0') || (creditDebitIndicator == '1') || (creditDebitIndicator == '2') || (creditDebitIndicator == '3') || (creditDebitIndicator == '4'))
                {
                    string amountStr = childRecord.getFieldText(amountStart, amountLength);
                    long amount = 0;
                    // Unparsable amounts are skipped without an error, so credit amounts
                    // "0000001500" and "0000000250" total 1750.
                    if (long.TryParse(amountStr, out amount))
                    {
                        totalCredits += amount;
                    }
                }
            }
            return totalCredits;
        }
    }
}
