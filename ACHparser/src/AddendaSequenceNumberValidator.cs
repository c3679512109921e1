/*
 * Compares an addenda's sequence number field with that addenda's 1-based position among its
 * parent entry's children, adding one error and returning false on a mismatch.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class AddendaSequenceNumberValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (!record.IsAddenda)
                return true;

            int fieldSeqNumber = 0;
            // A blank or non-numeric value passes here without an error.
            if (!int.TryParse(value.Trim(), out fieldSeqNumber))
                return true;

            // IndexOf gives a zero-based index, so the third addenda (index 2) expects 3, which a
            // field of "0003" satisfies once parsed.
            int seqNumber = 1 + record.parent.children.IndexOf(record);
            if (fieldSeqNumber != seqNumber)
            {
                ValidationErrorInfo info = new ValidationErrorInfo();
                info.Message = "Addenda's [" + fieldInfo.name + "](" + value + ") does not match the actual addenda position(" + Util.LeftpadNumeric(fieldInfo, seqNumber) + ")";
                info.LineNumber = record.LineNumber;
                errors.Add(info);
                return false;
            }

            return true;
        }
    }
}
