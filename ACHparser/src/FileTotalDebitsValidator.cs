/*
 * Compares a file control record's total-debit field with the sum of debit amounts over every
 * batch under the file header. getTotalDebitsForFile adds getTotalDebitsForBatchEntries for each
 * child of the file header, and each of those children is read as a batch header holding entries.
 * Validate computes the total before parsing the trimmed field, treats an unparsable field as
 * passing, and adds one error on a mismatch.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class FileTotalDebitsValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsFileControl)
            {
                long recordTotalDebits = FileTotalDebitsValidator.getTotalDebitsForFile(record);
                string actualTotalDebitsStr = value.Trim();

                long actualTotalDebits = 0;
                if (long.TryParse(actualTotalDebitsStr, out actualTotalDebits))
                {
                    if (actualTotalDebits != recordTotalDebits)
                    {
                        ValidationErrorInfo error = new ValidationErrorInfo();
                        error.Message = "File Control's [" + fieldInfo.name + "](" + value + ") does not match the total for the debit entries(" + Util.LeftpadNumeric(fieldInfo, recordTotalDebits) + ")";
                        error.LineNumber = record.LineNumber;
                        errors.Add(error);
                        return false;
                    }
                }
                return true;
            }
            return true;
        }

        public static long getTotalDebitsForFile(RecordBase record)
        {
            // A record that is not a file control yields 0.
            if (record.IsFileControl)
            {
                long totalDebits = 0;
                foreach(RecordBase batchHeader in record.headerRecord.children)
                {
                    totalDebits += FileTotalDebitsValidator.getTotalDebitsForBatchEntries(batchHeader);
                }
                return totalDebits;
            }
            return 0;
        }

        /// <summary>
        /// Takes a batch header directly: its SecCode picks the amount layout and its children are
        /// the entries summed.
        /// </summary>
        public static long getTotalDebitsForBatchEntries(RecordBase record)
        {
            long totalDebits = 0;
            int amountStart = -1;
            int amountLength = -1;

            // ADV amounts are 12 characters from 28, and all others are 10 characters from 30.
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
                // The second character of this read decides the side, and 5 to 9 counts as debit;
                // shorter text throws on indexing.
                string transCode = childRecord.getFieldText(2, 2);
                char creditDebitIndicator = transCode[1];
                if ((creditDebitIndicator == '5') || (creditDebitIndicator == '6') || (creditDebitIndicator == '7') || (creditDebitIndicator == '8') || (creditDebitIndicator == '9'))
                {
                    string amountStr = childRecord.getFieldText(amountStart, amountLength);
                    long amount = 0;
                    // Amounts that fail to parse add nothing, so debits "0000000400" and
                    // "0000000100" sum to 500.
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
