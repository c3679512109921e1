/*
 * Passes a field only when its trimmed value exactly matches one comma-separated entry of the
 * inherited set; otherwise it adds one line-tagged error that lists the allowed values.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

namespace ACHparser
{
    public class MemberOfStringSetValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            string[] setValues = set.Split(',');
            string trimmedVal = value.Trim();

            bool isMatching = false;
            foreach (string setValue in setValues)
            {
                // String == compares ordinally and case-sensitively, so with set "C,D" the value
                // "c" fails; the loop stops at the first match.
                if (setValue == trimmedVal)
                {
                    isMatching = true;
                    break;
                }
            }
            if (!isMatching)
            {
                string strValidationErrorMsg = "[" + fieldInfo.name + "](" + value + ") Must be one of the following values (" + set + ")";
                ValidationErrorInfo error = new ValidationErrorInfo();
                error.Message = strValidationErrorMsg;
                error.LineNumber = record.LineNumber;
                errors.Add(error);
            }

            return isMatching;
        }
    }
}
