/*
 * Accepts a field only when its trimmed value equals the inherited requiredValue exactly; for
 * requiredValue "1", " 1 " passes and "01" fails with one error.
 */
using System;
using System.Reflection;
using System.Collections.Generic;


namespace ACHparser
{
    public class RequiredValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            Boolean result = value.Trim().Equals(requiredValue);
            if (!result)
            {
                ValidationErrorInfo error = new ValidationErrorInfo();
                // Shows the raw value, padding included.
                error.Message = "[" + fieldInfo.name + "](" + value + ") Should be " + requiredValue;
                error.LineNumber = record.LineNumber;
                errors.Add(error);
            }

            return result;
        }
    }
}
