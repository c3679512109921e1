/*
 * Verifies an entry detail record's check digit by recomputing it from the 8-character prefix read
 * with getFieldText(4, 8). Validate acts only on entry detail records whose check digit field
 * parses as an integer and whose prefix is 8 numeric characters, and passes everything else.
 * CalculateCheckDigit weights the eight digits 3, 7, 1 repeating, sums them, and returns the
 * amount needed to reach the next multiple of 10.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class EntryDetailCheckDigitValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if(record.IsEntryDetail)
            {
                int actualCheckDigit = 0;
                if (int.TryParse(value.Trim(), out actualCheckDigit))
                {
                    string routingNumber = record.getFieldText(4, 8);
                    routingNumber = routingNumber.Trim();
                    // The prefix must be exactly 8 digits after trimming, or the check is skipped.
                    // CalculateCheckDigit indexes 8 characters, so a sign is not accepted.
                    if (routingNumber.Length == 8 && CheckIfNumeric(routingNumber))
                    {
                        int computedCheckDigit = CalculateCheckDigit(routingNumber);
                        if (actualCheckDigit != computedCheckDigit)
                        {
                            ValidationErrorInfo error = new ValidationErrorInfo();
                            error.Message = "Entry Detail's [" + fieldInfo.name + "](" + value + ") does not match the computed check digit(" + Util.LeftpadNumeric(fieldInfo, computedCheckDigit) + ")";
                            error.LineNumber = record.LineNumber;
                            errors.Add(error);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Precondition: the first 8 characters must each be a digit, or the indexing or int.Parse
        /// below throws; Validate checks this before calling.
        /// </summary>
        public static int CalculateCheckDigit(string routingNumber)
        {
            int checkDigit = 0;
            char[] chars = routingNumber.ToCharArray();
            int[] values = new int[8];
            for (int i = 0; i < 8; i++)
            {
                values[i] = int.Parse(chars[i].ToString());
            }

            // For "11111111" the weighted sum is 3+7+1+3+7+1+3+7 = 32, and 32 % 10 = 2, so the
            // check digit is 10 - 2 = 8.
            int[] weights = new int[] { 3, 7, 1, 3, 7, 1, 3, 7 };
            int[] weightedValues = new int[8];
            for (int i = 0; i < 8; i++)
            {
                weightedValues[i] = weights[i] *  values[i];
            }

            int sum = 0;
            for(int i = 0; i < 8; i++)
            {
                sum += weightedValues[i];
            }

            // A sum of 0 takes the modulo branch and gives 0.
            if(sum > 0 && sum < 10)
            {
                // For sums 1 to 9 this gives the same result as the modulo branch, so a sum of 4
                // gives 6 either way.
                checkDigit = 10 - sum;
            }
            else
            {
                int mod = sum % 10;
                // A sum that is already a multiple of 10 yields 0 rather than 10, which keeps the
                // result a single digit from 0 to 9.
                if(mod == 0)
                {
                    checkDigit = 0;
                }
                else
                {
                    checkDigit = 10 - mod;
                }
            }
            return checkDigit;
        }
    }
}
