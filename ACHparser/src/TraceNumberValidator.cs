/*
 * Checks an entry detail's trace number against its batch. The first eight characters of the
 * trimmed value must equal the eight characters at position 80 of the parent batch header, and no
 * other entry in the batch may hold the same fifteen characters at position 80. The ODFI error is
 * reported first, so a trace failing both checks gets only that one error.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class TraceNumberValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            bool validOdfi = false;
            bool validUnique = true;
            string strippedValue = value.Trim();
            // A trimmed value that is not exactly 15 characters long, or a record that is not an
            // entry detail, leaves validOdfi false and so is reported as an ODFI mismatch.
            if (strippedValue.Length == 15 && record.IsEntryDetail)
            {
                string bhODFI = record.parent.getFieldText(80, 8);
                string traceOdfi = strippedValue.Substring(0, 8);
                if (bhODFI == traceOdfi)
                {
                    validOdfi = true;
                }
                //Make sure the trace is unique in the batch.
                string existingTrace;
                foreach (RecordBase e in record.parent.children)
                {
                    // e != record skips only this entry object by reference, so two distinct
                    // entries with equal text still count as duplicates.
                    if (e != record)
                    {
                        existingTrace = e.getFieldText(80, 15);
                        if (existingTrace == strippedValue)
                            validUnique = false;
                    }
                }
            }
            if (!validOdfi)
            {
                ValidationErrorInfo info = new ValidationErrorInfo();
                info.Message = "The first 8 digits of the [" + fieldInfo.name + "](" + value + ") must be the ODFI of the batch header(" + record.parent.getFieldText(80, 8) + ")";
                info.LineNumber = record.LineNumber;
                errors.Add(info);
                return false;
            }

            if (!validUnique)
            {
                ValidationErrorInfo info = new ValidationErrorInfo();
                info.Message = "The [" + fieldInfo.name + "](" + value + ") is not unique in the batch";
                info.LineNumber = record.LineNumber;
                errors.Add(info);
                return false;
            }


            return true;
        }

    }

}
