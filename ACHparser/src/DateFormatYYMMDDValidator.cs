/*
 * Accepts a field only if its trimmed text is six characters that CheckIfNumeric accepts and that
 * form a real calendar date read as YYMMDD. Otherwise it adds one error and returns false.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class DateFormatYYMMDDValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (!DateFormatYYMMDDValidator.IsYYMMDD(value))
            {
                ValidationErrorInfo info = new ValidationErrorInfo();
                info.Message = "The [" + fieldInfo.name + "](" + value + ") is not the correct date format(YYMMDD)";
                info.LineNumber = record.LineNumber;
                errors.Add(info);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The date must exist, with the year read as 2000 onward: "250231" (February 31) and zero
        /// months or days fail.
        /// </summary>
        public static bool IsYYMMDD(string value)
        {
            bool isYYMMDD = false;
            string strippedValue = value.Trim();
            if (strippedValue.Length == 6 && CheckIfNumeric(strippedValue))
            {
                int Year = int.Parse(strippedValue.Substring(0, 2));
                int Month = int.Parse(strippedValue.Substring(2, 2));
                int Day = int.Parse(strippedValue.Substring(4, 2));
                // Using 2000 + Year makes DaysInMonth apply leap years, so "000229" and "240229"
                // pass and "230229" fails. The month range test runs first and short-circuits, so
                // DaysInMonth never receives a month outside 1 to 12, which would throw.
                if (Month >= 1 && Month <= 12 && Day >= 1 && Day <= DateTime.DaysInMonth(2000 + Year, Month))
                {
                    isYYMMDD = true;
                }
            }
            return isYYMMDD;
        }
    }
}
