/*
 * Passes a field only when its trimmed value equals one entry of the comma-separated set inherited
 * from Rule; otherwise it records one error that lists the set.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

namespace ACHparser
{
    public class MemberOfNumericSetValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            // Entries are not trimmed, so with set "22,27" a value " 27 " matches, but with set
            // "22, 27" the entry " 27" never equals the trimmed value.
            string[] setValues = set.Split(',');
            string trimmedVal = value.Trim();

            bool isMatching = false;
            foreach (string s in setValues)
            {
                if (s == trimmedVal)
                {
                    isMatching = true;
                    break;
                }
            }
            if (!isMatching)
            {
                ValidationErrorInfo error = new ValidationErrorInfo();
                error.Message = "[" + fieldInfo.name + "](" + value + ") Must be one of the following values (" + set + ")";
                error.LineNumber = record.LineNumber;
                errors.Add(error);
            }

            return isMatching;
        }
    }
}
