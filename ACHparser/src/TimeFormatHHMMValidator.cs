/*
 * Accepts a field whose trimmed text is four characters passing CheckIfNumeric and reading as
 * hours up to 23 and minutes up to 59. Anything else adds one error and returns false, for any
 * kind of record.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class TimeFormatHHMMValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            bool isHHMM = false;
            string strippedValue = value.Trim();
            if (strippedValue.Length == 4 && CheckIfNumeric(strippedValue))
            {
                int Hour = int.Parse(strippedValue.Substring(0, 2));
                int Minute = int.Parse(strippedValue.Substring(2, 2));
                // For example, "0000" and "2359" pass, while "2400" and "1260" fail.
                if (Hour <= 23 && Minute <= 59 )
                {
                    isHHMM = true;
                }
            }
            if (!isHHMM)
            {
                ValidationErrorInfo info = new ValidationErrorInfo();
                info.Message = "The [" + fieldInfo.name + "](" + value + ") is not the correct Time format(HHMM)";
                info.LineNumber = record.LineNumber;
                errors.Add(info);
                return false;
            }
            return true;
        }
    }
}
