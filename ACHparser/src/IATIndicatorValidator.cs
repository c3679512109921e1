/*
 * Checks the IAT indicator field of an IAT batch header according to the kind of entry the batch
 * starts with. The field must be blank when the first child is an origination and must read IATCOR
 * when the first child is a NOC. Only the first child is examined, and headers without children
 * pass.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ACHparser
{
    public class IATIndicatorValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            // This guard protects the children[0] accesses below, so an empty batch skips both
            // checks.
            if (record.children.Count > 0)
            {
                // A batch whose first child is an origination takes this branch even if later
                // children are NOCs.
                if (record.IsBatchHeader && record.SecCode == "IAT" && record.children[0].IsOrigination)
                {
                    // A value made only of spaces counts as blank here.
                    if (!string.IsNullOrEmpty(value.Trim()))
                    {
                        //should be blank or all spaces for forward
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "The [" + fieldInfo.name + "](" + value + ") must be blank for forward entries.";
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                }
                else if (record.IsBatchHeader && record.SecCode == "IAT" && record.children[0].IsNOC)
                {
                    // The comparison ignores case and surrounding spaces, so ' iatcor ' is
                    // accepted.
                    if (value.Trim().ToLower() != "iatcor")
                    {
                        //should be IATCOR for NOC
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "The [" + fieldInfo.name + "](" + value + ") must contain be set to 'IATCOR' for NOC entries.";
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
