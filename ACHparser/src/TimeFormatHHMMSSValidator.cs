/*
 * Accepts a field whose trimmed text is six characters passing CheckIfNumeric and reading as hours
 * up to 23, minutes up to 59 and seconds up to 59. Anything else adds one error and returns false,
 * for any kind of record.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class TimeFormatHHMMSSValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            bool isHHMMSS = false;
            string strippedValue = value.Trim();
            if (strippedValue.Length == 6 && CheckIfNumeric(strippedValue))
            {
                int Hour = int.Parse(strippedValue.Substring(0, 2));
                int Minute = int.Parse(strippedValue.Substring(2, 2));
                int Second = int.Parse(strippedValue.Substring(4, 2));
                // For example, "235959" passes, while "240000" and "125960" fail.
                if (Hour <= 23 && Minute <= 59 && Second <= 59)
                {
                    isHHMMSS = true;
                }
            }
            if (!isHHMMSS)
            {
                ValidationErrorInfo info = new ValidationErrorInfo();
                info.Message = "The [" + fieldInfo.name + "](" + value + ") is not the correct Time format(HHMMSS)";
                info.LineNumber = record.LineNumber;
                errors.Add(info);
                return false;
            }
            return true;
        }
    }
}
