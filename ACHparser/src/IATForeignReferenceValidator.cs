/*
 * Checks that an IAT record's ForeignExchangeReference field is blank when its
 * ForeignExchangeIndicator is FF, after the same license gate used by the other IAT checks.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class IATForeignReferenceValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            Xheo.Licensing.ExtendedLicense lic = (Xheo.Licensing.ExtendedLicense)Program._license;
            string level = lic.Values["AutoLevel"];
            // Licenses that do not qualify skip the rule and pass every record.
            if (!(level == "GGGXXX" || lic.IsTrial))
            {
                return true;
            }

            if (record.SecCode == "IAT" && fieldInfo.name.Trim() == "ForeignExchangeReference")
            {
                // The indicator is the two characters that start four positions before this
                // field's startIndex in the raw record text; for example, a startIndex of 40 reads
                // positions 36 and 37.
                string ForeignExchangeInd = record.RecordText.Substring(fieldInfo.startIndex-4, 2);
                // A value made only of spaces counts as blank after Trim.
                if (ForeignExchangeInd == "FF" && value.Trim() != "")
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "The [" + fieldInfo.name + "](" + value + ") must be blank when the ForeignExchangeIndicator field contains (FF) Fixed to Fixed.";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    return false;
                }
            }
            return true;
           
        }
    }
}
