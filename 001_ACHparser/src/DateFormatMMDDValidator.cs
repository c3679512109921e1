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
            // Month 00 or day 00 is still accepted, and day 31 is allowed for every month.
            if (strippedValue.Length == 4 && CheckIfNumeric(strippedValue))
            {
                int Month = int.Parse(strippedValue.Substring(0, 2));
                int Day = int.Parse(strippedValue.Substring(2, 2));
                // These bounds are the only ones applied. For example "0230" passes.
                if (Month <= 12 && Day <= 31)
                {
                    isMMDD = true;
                }
            }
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
