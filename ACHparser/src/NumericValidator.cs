/*
 * Three rules for digit fields that differ in how they treat padding. NumericValidator takes the
 * raw value at exactly fieldInfo.Length characters, BlankNumericValidator drops leading whitespace
 * and expects one character fewer, and NumericSpaceValidator accepts a blank field and otherwise
 * checks only the trimmed digits. The first two pass "O" and "O/R" fields without looking at them,
 * and they return at a failed length check before calling CheckIfNumeric. Each failure adds a
 * ValidationErrorInfo carrying record.LineNumber, and some messages end with a mandatory or
 * required suffix chosen from the inclusion requirement.
 */
using System;
using System.Reflection;
using System.Collections.Generic;


namespace ACHparser
{
    public class NumericValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            string val = value;

            // Optional fields return true before any check, so even a non-numeric optional value
            // passes.
            if (fieldInfo.inclusionRequireMent == "O" || fieldInfo.inclusionRequireMent == "O/R")
            {
                return true;
            }


                // Length is checked on the untrimmed value, so padding counts: with Length 10,
                // "0000012345" goes on to the digit check, while "12345" fails here and returns
                // with a single error.
                if (val.Length != fieldInfo.Length)
                {
                    ValidationErrorInfo error = new ValidationErrorInfo();
                    error.Message = "[" + fieldInfo.name + "](" + value + ") Should be numeric, " + fieldInfo.Length + " digits" + getMsg(fieldInfo);
                    error.LineNumber = record.LineNumber;
                    errors.Add(error);
                    return false;
                }


                Boolean isMatch = CheckIfNumeric(val);
                if (!isMatch)
                {
                    ValidationErrorInfo error = new ValidationErrorInfo();
                    error.Message = "[" + fieldInfo.name + "](" + value + ") Should be numeric, " + fieldInfo.Length + " digits" + getMsg(fieldInfo);
                    error.LineNumber = record.LineNumber;
                    errors.Add(error);
                }
                return isMatch;
            }

        /// <summary>
        /// Builds the suffix for the two messages above: " and is mandatory" for "M", " and is
        /// required" for "R", and empty for anything else.
        /// </summary>
        private string getMsg(FieldInfo finfo)
        {
            if (finfo.inclusionRequireMent == "M")
            {
                return " and is mandatory";
            }

            if (finfo.inclusionRequireMent == "R")
            {
                return " and is required";
            }
            return "";
        }

        }

        public class BlankNumericValidator : Rule
        {
            public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
            {
                // Only leading whitespace is removed, and the rest must be Length - 1 characters:
                // with Length 10, " 056876453" leaves nine characters and passes, while
                // "0568764531" keeps all ten and fails.
                string val = value.TrimStart();
                if (fieldInfo.inclusionRequireMent == "O" || fieldInfo.inclusionRequireMent == "O/R")
                {
                    return true;
                }

                if (val.Length != fieldInfo.Length - 1)
                {
                    ValidationErrorInfo error = new ValidationErrorInfo();
                    error.Message = "[" + fieldInfo.name + "](" + value + ") Format Invalid (Format required: space and 9 digit routing number  e.g '  056876453'";
                    error.LineNumber = record.LineNumber;
                    errors.Add(error);
                    return false;
                }

                Boolean isMatch = CheckIfNumeric(val);
                if (!isMatch)
                {
                    // Unlike the length error, this message gets the mandatory or required suffix.
                    string strValidationErrorMsg = "[" + fieldInfo.name + "](" + value + ") Format Invalid (Format required: space and 9 digit routing number  e.g '  056876453'";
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
                return isMatch;
            }
        }

        public class NumericSpaceValidator : Rule
        {
            public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
            {
                string val = value.Trim();
                // A blank value passes whatever the inclusion requirement, and no length is
                // enforced, so any non-blank trimmed value is judged only by CheckIfNumeric.
                if (val == "")
                {
                    return true;
                }


                Boolean isMatch = CheckIfNumeric(val);
                if (!isMatch)
                {
                    string strValidationErrorMsg = "[" + fieldInfo.name + "](" + value + ") Should be numeric";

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
                return isMatch;
            }
        }
    }
