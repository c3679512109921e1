/*
 * Field rules for fixed formats: a one-character file ID modifier, a value that must not be all
 * spaces or all zeros, and reserved fields that must be blank. Each records its own line-tagged
 * error, but only the modifier and reserved rules report failure through their return value.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace ACHparser
{
    public class FileIDModifierValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            // Matches exactly one uppercase letter or digit on the untrimmed value, so " A" or "a"
            // fails.
            Regex r = new Regex("^[0-9A-Z]{1,1}$");

            Boolean isMatch = r.IsMatch(value);
            if (!isMatch)
            {
                ValidationErrorInfo error = new ValidationErrorInfo();
                error.Message = "[" + fieldInfo.name + "] should be 1 character, can only upper case A-Z or numeric 0-9.";
                error.LineNumber = record.LineNumber;
                errors.Add(error);

            }

            return isMatch;
        }
    }

    public class NotAllSpaceAllZeroValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (IsAllSpace(value) || IsAllZero(value))
            {
                ValidationErrorInfo error = new ValidationErrorInfo();
                error.Message = "[" + fieldInfo.name + "] can't be all spaces or all zeros";
                error.LineNumber = record.LineNumber;
                errors.Add(error);
            }

            // Returns true even after adding an error, so callers see the failure only in the
            // errors list.
            return true;
        }

        private bool IsAllSpace(string val)
        {
            if (string.IsNullOrEmpty(val.Trim()))
            {
                return true;
            }

            return false;
        }

        private bool IsAllZero(string val)
        {
            // An empty string yields true here, but Validate tests IsAllSpace first, which already
            // catches it.
            char[] chars = val.ToCharArray();

            foreach (char c in chars)
            {
                if (c != '0')
                {
                    return false;
                }
            }

            return true;
        }
    }

    public class RESERVEDValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            // Any non-whitespace character, including "0", fails the field.
            if (!string.IsNullOrEmpty(value.Trim()))
            {
                ValidationErrorInfo error = new ValidationErrorInfo();
                error.Message = "Reserved fields must be all spaces";
                error.LineNumber = record.LineNumber;
                errors.Add(error);

                return false;
            }

            return true;
        }
    }
}
