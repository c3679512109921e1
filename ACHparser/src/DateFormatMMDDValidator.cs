/*
 * Accepts a field only when its trimmed text is a real month and day in MMDD form; otherwise it
 * adds one error with the record's line number and returns false.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class DateFormatMMDDValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            bool isMMDD = false;
            string strippedValue = value.Trim();
            // The trimmed length must be exactly 4, so a padded "0315" passes but "315" fails.
            if (strippedValue.Length == 4 && CheckIfNumeric(strippedValue))
            {
                int Month = int.Parse(strippedValue.Substring(0, 2));
                int Day = int.Parse(strippedValue.Substring(2, 2));
                // The day must exist in its month; February allows 29, as no year is given.
                if (Month >= 1 && Month <= 12 && Day >= 1 && Day <= DateTime.DaysInMonth(2000, Month))
                {
                    isMMDD = true;
                }
            }
            // For example, "1331" fails on month 13, and "0431" fails because April has 30 days.
            if (!isMMDD)
            {
                ValidationErrorInfo info = new ValidationErrorInfo();
                info.Message = "The [" + fieldInfo.name + "](" + value + ") is not the correct date format(MMDD)";
                info.LineNumber = record.LineNumber;
                errors.Add(info);
                return false;
            }
            return true;
        }
    }
}
