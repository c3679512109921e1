/*
 * Compares an entry detail's declared addenda count field with the number of addenda children it
 * actually has. Other records and a non-numeric count pass, and a mismatch adds one error and
 * returns false.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class EntryNumberOfAddendaValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (!record.IsEntryDetail)
                return true;

            int declaredAddendaCount = 0;
            if (int.TryParse(value.Trim(), out declaredAddendaCount))
            {
                // For example, "0002" parses to 2 and passes with two children; with three
                // children it fails, and the message shows 3 padded by Util.LeftpadNumeric.
                if (declaredAddendaCount != record.children.Count)
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "EntryDetail's [" + fieldInfo.name + "](" + value + ") does not match the count of addenda records(" + Util.LeftpadNumeric(fieldInfo, record.children.Count) + ")";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    return false;
                }
            }

            return true;
        }
    }
}
