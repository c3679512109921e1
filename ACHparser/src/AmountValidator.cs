/*
 * Applies three amount rules by SEC code. ACK, ATX, DNE and ENR entry details must carry zero
 * unless the record is a regular, dishonored or contested dishonored return. COR entry details
 * must carry zero with no return exemption. POP and ARC amounts may not exceed 2500000, which the
 * message treats as $25,000, so amounts are read in cents. Each rule returns at its first error
 * after adding one message.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class AmountValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsEntryDetail)
            {
                if (record.SecCode == "ACK" || record.SecCode == "ATX" || record.SecCode == "DNE" || record.SecCode == "ENR")
                {
                    // ACK, ATX, DNE, ENR are zero dollar transactions, the Amount Field in the Entry Detail Record must contain all zeros. 
                    bool isValid = false;
                    int amount = 0;
                    // A blank amount, or one too large for int (above 2147483647), fails TryParse
                    // and is treated the same as a nonzero amount.
                    if (int.TryParse(value.Trim(), out amount))
                    {
                        if (amount == 0) isValid = true;
                    }
                    // Returns of these SEC codes are exempt, so a returned ACK with a nonzero
                    // amount passes this check.
                    if (!isValid && (!record.IsRegularReturn && !record.IsContestedDishonoredReturn && !record.IsDishonoredReturn))
                    {
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "ACK, ATX, DNE, ENR are zero dollar transactions [" + fieldInfo.name + "] field must contain all zeros";
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                }
            }

            //COR - Notification of Change. Zero Amount. Amount field must contain all zeros.
            if (record.IsEntryDetail && record.SecCode == "COR")
            {
                bool isValid = false;
                int amount = 0;
                if (int.TryParse(value.Trim(), out amount))
                {
                    if (amount == 0) isValid = true;
                }
                if (!isValid)
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "COR is a zero dollar transaction [" + fieldInfo.name + "] field must contain all zeros";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    return false;
                }
            }

            //The following SEC Codes may not exceed $25,000 per entry in the Amount Field
            //POP - Point-of-Purchase 
            //ARC - Accounts Receivable
            if (record.SecCode == "POP" || record.SecCode == "ARC")
            {
                // Unlike the two checks above, this one does not test IsEntryDetail, so any record
                // whose SecCode is POP or ARC is checked.
                bool isValid = false;
                int amount = 0;
                if (int.TryParse(value.Trim(), out amount))
                {
                    // Worked example: "0002500000" parses to 2500000 and passes, while
                    // "0002500001" fails unless the record is a return.
                    if (amount <= 2500000) isValid = true;
                }
                if (!isValid && (!record.IsRegularReturn && !record.IsContestedDishonoredReturn && !record.IsDishonoredReturn))
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "POP and ARC transactions cannot have an amount greater than $25,000.";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    return false;
                }
            }
            return true;
        }
    }
}
