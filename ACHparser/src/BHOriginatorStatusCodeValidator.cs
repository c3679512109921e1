/*
 * Validates a batch header's originator status code field by SEC code. A DNE batch containing any
 * entry with transaction code 23 or 33 must carry "2", and an ADV batch must always carry "0".
 * Other SEC codes, DNE batches without such entries, and non-header records pass. The value is
 * compared exactly, without trimming.
 */
using System.Collections.Generic;

namespace ACHparser
{
    public class BHOriginatorStatusCodeValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsBatchHeader && record.SecCode == "DNE")
            {
                if (HasEntryWithTransactionCode23or33(record))
                {
                    if (value != "2")
                    {
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "[" + fieldInfo.name + "] must be equal to '2' for DNE with entries with transaction codes 23,33";
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                }
            }
            else if (record.IsBatchHeader && record.SecCode == "ADV")
            {
                if (value != "0")
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "[" + fieldInfo.name + "] must be equal to '0' for ADV ";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Scans the header's children and reads the two characters at position 2 of each as the
        /// transaction code, stopping at the first 23 or 33; a batch with no children returns
        /// false.
        /// </summary>
        private bool HasEntryWithTransactionCode23or33(RecordBase record)
        {
            foreach (RecordBase entry in record.children)
            {
                string transactionCode = entry.getFieldText(2, 2);
                if (transactionCode == "23" || transactionCode == "33")
                {
                    return true;
                }
            }
            return false;
        }

    }
}
