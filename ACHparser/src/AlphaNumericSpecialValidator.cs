/*
 * Checks that a field value, once trimmed, is 1 to 94 allowed characters long. Blank optional
 * fields pass, and any other failure adds an error tagged with the record's line number.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Collections.Generic;


namespace ACHparser
{
    public class AlphaNumericSpecialValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            Regex regex = new Regex("^[0-9a-zA-Z''-'#$%&()*+,./:;<=>?@_`{}~!\\^\\[\\]\\|\\-\\\\\\s\"]{1,94}$");

            string valueTrimed = value.Trim();
            // A blank "M" or "R" field falls through to the regex, whose {1,94} bound rejects the
            // empty string, so it gets an error.
            if (valueTrimed.Length == 0)
            {
                if (fieldInfo.inclusionRequireMent == "O" || fieldInfo.inclusionRequireMent == "O/R")
                {
                    return true;
                }
            }

            Boolean isMatch = regex.IsMatch(valueTrimed);
            if (!isMatch)
            {
                // The message quotes the untrimmed value so padding is visible.
                string strValidationErrorMsg = "[" + fieldInfo.name + "](" + value + ") Should be alphameric";

                if (fieldInfo.inclusionRequireMent == "M")
                {
                    strValidationErrorMsg = strValidationErrorMsg + " and is mandatory";
                }

                if (fieldInfo.inclusionRequireMent == "R")
                {
                    strValidationErrorMsg = strValidationErrorMsg + " and is required";
                }


                ValidationErrorInfo error = new ValidationErrorInfo();

                error.Message = strValidationErrorMsg;
                error.LineNumber = record.LineNumber;
                errors.Add(error);

            }

            // Returns false after adding exactly one error; true adds none.
            return isMatch;
        }
    }
}
