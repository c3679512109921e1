/*
 * Requires the AddendaInformation field of an addenda record to be non-blank when the three
 * characters at position 4 are "R69". Every other record, field or code passes, and a blank value
 * adds one error and returns false.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    /// <summary>
    /// Checks to see if the "dishonored return info" is present
    /// </summary>
    public class AddendaInfoValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsAddenda && fieldInfo.name == "AddendaInformation")
            {
                // Trim makes an all-space field count as empty, so padding alone does not satisfy
                // the rule.
                if (record.getFieldText(4, 3) == "R69" && string.IsNullOrEmpty(value.Trim()))
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "Addenda's [" + fieldInfo.name + "]is a mandatory field in cases where the dishonored return bears Return Reason Code R69";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    return false;
                }
            }

            return true;
        }
    }
}
