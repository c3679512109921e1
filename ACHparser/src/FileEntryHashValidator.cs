/*
 * Recomputes a file control's entry hash as the sum of every batch control's entry hash field (ten
 * characters at position 11), cut to its last ten digits, and compares it with the file control's
 * field. The batches are the children of the file header, reached through headerRecord, and each
 * batch's control is reached through controlRecord. An unparsable batch value reports an error at
 * once, while an unparsable file value passes.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class FileEntryHashValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsFileControl)
            {
                long computedEntryHash = 0;
                foreach (RecordBase batch in record.headerRecord.children)
                {
                    // Every batch header needs its controlRecord set for this read to work; the
                    // text is trimmed before parsing, so space padding is accepted.
                    string valueStr = batch.controlRecord.getFieldText(11, 10);
                    long batchEntryHash;
                    if (long.TryParse(valueStr.Trim(), out batchEntryHash))
                    {
                        // Batch hashes are summed as stored, not recomputed from their entries.
                        computedEntryHash += batchEntryHash;
                    }
                    else
                    {
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "The File control's EntryHash field is Invalid because one or more of the Batch controls within the batch has an Invalid value.";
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
                        info.Message = "FileControl's [" + fieldInfo.name + "](" + value + ") does not match the computed EntryHash(" + Util.LeftpadNumeric(fieldInfo, formattedEntryHash) + ")";
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the same truncation as BatchEntryHashValidator.formatEntryHash: batch hashes
        /// 9000000000 and 2000000005 sum to 11000000005, which is kept as 1000000005.
        /// </summary>
        private long formatEntryHash(long value)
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
