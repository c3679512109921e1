/*
 * Checks a batch header's ODFI routing number against the loaded ACH participant directory and
 * adds an error when the number is absent.
 */
using System.Collections.Generic;

namespace ACHparser
{
    public class BatchODFIValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsBatchHeader)
            {
                // The routing number is read from the record itself; the value argument is not
                // used in the lookup.
                string ODFIRoutingNum = record.getFieldText(80, 8);
                // The check runs only when RDFIMgr reports the directory as updated, and it
                // searches the table's values rather than its keys. With no directory loaded,
                // every header passes.
                if (RDFIMgr.directoryUpdated && !RDFIMgr.RDFITable.ContainsValue(ODFIRoutingNum))
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "The [" + fieldInfo.name + "](" + ODFIRoutingNum + ") was not found in the ACH Participants database.";        
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    return false;
                }
            }

            return true;
           
        }
    }
}
