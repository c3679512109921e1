/*
 * Recomputes a batch control's entry hash by summing the eight characters at position 4 of every
 * entry under the batch header, keeps the last ten digits of the sum, and compares the result with
 * the control's field. An unparsable entry prefix reports an error before the field is read, while
 * an unparsable field passes without an error.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class BatchEntryHashValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsBatchControl)
            {
                long computedEntryHash = 0;
                // headerRecord links the control to its batch header, whose children are the
                // entries summed here.
                foreach (RecordBase entry in record.headerRecord.children)
                {
                    string rdfiText = entry.getFieldText(4, 8);
                    long rdfiPrefix;
                    if (long.TryParse(rdfiText.Trim(), out rdfiPrefix))
                    {
                        // long holds the sum comfortably: each prefix is below 10^8, so billions
                        // of entries fit before overflow.
                        computedEntryHash += rdfiPrefix;
                    }
                    else
                    {
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "The Batch control's EntryHash field is Invalid because one or more of the entrys within the batch has an Invalid RDFI.";
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }

                }

                long controlEntryHash;
                if (long.TryParse(value.Trim(), out controlEntryHash))//if value is not numeric, FieldValidator will catch this
                {
                    long formattedEntryHash = formatEntryHash(computedEntryHash);
                    if (formattedEntryHash == controlEntryHash)//check the actual entry hash from control against computed entry hash
                        return true;
                    else
                    {
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "BatchControl's [" + fieldInfo.name + "](" + value + ") does not match the computed EntryHash(" + Util.LeftpadNumeric(fieldInfo, formattedEntryHash) + ")";
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Keeps the low ten digits: 12345678901 becomes "2345678901" and parses to 2345678901,
        /// while sums of ten digits or fewer come back unchanged.
        /// </summary>
        public static long formatEntryHash(long value)
        {
            string strValue = value.ToString();
            if (strValue.Length > 10)
            {
                return long.Parse(strValue.Substring(strValue.Length - 10, 10));
            }
            return value;
        }
    }
}
