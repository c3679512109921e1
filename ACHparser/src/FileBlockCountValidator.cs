/*
 * Checks that the file's record count fills whole blocks of 10 records, and that the block count
 * field equals that count divided by 10. The count is the number of rows in the table that holds
 * the file control record's row. Both padding checks run before the field is parsed and each
 * returns as soon as it adds its error, so a call adds at most one error.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class FileBlockCountValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsFileControl)
            {
                // All rows of the table that owns recordRow are counted, not just the records
                // reached through the header tree.
                int recordCount = record.recordRow.Table.Rows.Count;
                
                // With 7 rows the message asks for 3 padding records.
                if (recordCount < 10)
                {
                    ValidationErrorInfo error1 = new ValidationErrorInfo();
                    error1.Message = "The number of records in the file including padding is less than 1 block (940 characters) " + (10 - recordCount) + " padding records required";
                    error1.LineNumber = record.LineNumber;
                    errors.Add(error1);
                    return false;
                }

                if (recordCount % 10 != 0)
                {
                    // With 23 rows diff is 3, and the message asks for 7 more records to reach 30.
                    int diff = recordCount % 10;

                    ValidationErrorInfo error2 = new ValidationErrorInfo();
                    error2.Message = "The number of records in the file is less than a multiple of 10 (" + (10 - diff) + ") additional padding records should be added" ;
                    error2.LineNumber = record.LineNumber;
                    errors.Add(error2);
                    return false;
                }

                // This line is reached only for a positive multiple of 10, so the division is
                // exact; 30 rows give 3 blocks.
                int recordBlockCount = recordCount / 10;
                int actualBlockCount = 0;
                if (int.TryParse(value.Trim(), out actualBlockCount))
                {
                    if (recordBlockCount != actualBlockCount)
                    {
                        ValidationErrorInfo error = new ValidationErrorInfo();
                        error.Message = "File Control's [" + fieldInfo.name + "](" + value + ") does not match the actual BlockCount for the file (" + Util.LeftpadNumeric(fieldInfo, recordBlockCount) + ")";
                        error.LineNumber = record.LineNumber;
                        errors.Add(error);
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
