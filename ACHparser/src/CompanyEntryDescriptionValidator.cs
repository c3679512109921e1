using System;
using System.Collections.Generic;

namespace ACHparser
{
    /// <summary>
    /// Enforces fixed company entry descriptions for ENR, RCK and XCK batches, and "REVERSAL" when
    /// any entry uses transaction code 55.
    /// </summary>
    public class CompanyEntryDescriptionValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsBatchHeader)
            {
                if (record.SecCode == "ENR")
                {
                    ///ENR Auto-Enrollment 
                    ///“AUTOENROLL” (left justified)
                    string currvalue = record.getFieldText(54, 10);
                    // TrimEnd with an empty array strips trailing whitespace only, so leading
                    // spaces fail the left-justified check.
                    if (value.TrimEnd(new char[0]) != "AUTOENROLL")
                    {
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "ENR [" + fieldInfo.name + "] must contain “AUTOENROLL” (left justified)";
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                }
                else if (record.SecCode == "RCK")
                {
                    ///RCK Redeposited Check 
                    ///“REDEPCHECK” (left justified)
                    string currvalue = record.getFieldText(54, 10);
                    if (value.TrimEnd(new char[0]) != "REDEPCHECK")
                    {
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "RCK [" + fieldInfo.name + "] must contain “REDEPCHECK” (left justified)";
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                }
                else if (record.SecCode == "XCK")
                {
                    ///XCK Destroyed Check 
                    ///“NO CHECK” (left justified)
                    string currvalue = record.getFieldText(54, 10);
                    if (value.TrimEnd(new char[0]) != "NO CHECK")
                    {
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "XCK [" + fieldInfo.name + "] must contain “NO CHECK” (left justified)";
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                }

                //for all SECCodes, the “Company Entry Description” will contain “REVERSAL” when individual entries within the batch represent an ACH Reversal. In such situations the Originator must insert the word “REVERSAL” in the Company Entry Description to identify all entries within the Batch as Reversals. To be more descriptive, the Originator may also want to include additional description as to what actually is being Reversed.  i.e. “PBEFT Reversal” or “ACHCCD Reversal”, etc. Detail reversing entries shall use the same TraceNumber as the original entry. Reversals are a second attempt to effect payment. Reversals will be Available to be posted at 5:00 p.m.RDFI’s local time on the second (2) Banking Day following the settlement date, provided they are Made Available to the RDFI by its ACH Processor.
                foreach (RecordBase child in record.children)
                {
                    if (child.IsEntryDetail)
                    {
                        /// A TransactionCode of 55 is a reversal 
                        string tcode = child.getFieldText(2, 2);
                        if (tcode == "55")
                        {
                            // The description must contain "REVERSAL", so longer texts such as
                            // "PB REVERSAL" pass.
                            if (!value.Contains("REVERSAL"))
                            {
                                ValidationErrorInfo info = new ValidationErrorInfo();
                                info.Message = "BatchHeader's [" + fieldInfo.name + "] must contain “REVERSAL” (left justified) because there are entrys with TransactionCode '55'";
                                info.LineNumber = record.LineNumber;
                                errors.Add(info);
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }
    }
}
