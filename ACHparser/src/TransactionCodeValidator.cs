using System;
using System.Collections.Generic;

namespace ACHparser
{
    /// <summary>
    /// Applies per-SEC transaction code restrictions, the single-addenda rule for returns and NOCs,
    /// and the credit/debit bans. The first failure returns, so later checks are not reported.
    /// </summary>
    public class TransactionCodeValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if(record.IsEntryDetail)
            {
                string transCode = record.getFieldText(2, 2);

                // Only one SEC branch can apply. Its failure returns before the return and credit
                // checks run.
                if (record.SecCode == "ARC")
                {
                    /// ARC Accounts Receivable, (Customer service, bill payment) 
                    /// ARC entries are prohibited for use with Transaction Codes 23
                    if (transCode == "23")
                    {
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "ARC entries can't have a transaction code of '23'";
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                }
                else if (record.SecCode == "CIE")
                {
                    /// CIE - Customer Initiated Entry 
                    /// CIE entries are prohibited for use with Transaction Codes 28
                    if (transCode == "28")
                    {
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "CIE entries can't have a transaction code of '28'";
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                }
                else if (record.SecCode == "COR")
                {
                    /// COR - Automated Notification of Changes or Refused Notifications of Change
                    /// COR Entries must use one of the following transaction codes
                    /// 21 26 31 36 41 46 51 56
                    List<string> validTransCode = new List<string>(new string[] { "21", "26", "31", "36", "41", "46", "51", "56" });
                    if (!validTransCode.Contains(transCode))
                    {
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "COR entries must use one of the following transaction codes 21, 26, 31, 36, 41, 46, 51, 56";
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                }
                else if (record.SecCode == "DNE")
                {
                    /// DNE - Death Notification Entry 
                    /// DNE Entries must use one of the following transaction codes
                    /// 21  23 31  33
                    //Originators can submit a DNE record for a recipient with a payment method of either direct deposit (account number exists) or check (no account number exists).
                    List<string> validTransCode = new List<string>(new string[] { "21", "23", "31", "33" });
                    if (!validTransCode.Contains(transCode))
                    {
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "DNE entries must use one of the following transaction codes 21, 23, 31, 33";
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                }

                //Returns, Reversals, Notifications, Refused Notifications of Change can NOT have 0 addenda records count.
                List<string> returnCodes = new List<string>(new string[] { "21", "26", "31", "36", "41", "46", "51", "56" });
                // This repeats the addenda-count rule in the addenda count validator, so one entry
                // can be reported by both rules.
                if (returnCodes.Contains(transCode) && record.SecCode != "IAT")
                {
                    if (record.children.Count != 1)
                    {
                        //Returns and NOCs must have one addenda record.
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "Returns and NOC's must have one addenda record";
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }

                    // At this point the count is always 1, so this condition is always true.
                    if (record.children.Count == 1)
                    {
                        // The addenda type code sits at offset 2, length 2. Only 99 and 98 are
                        // accepted here.
                        string addendaTypeCode = record.children[0].getFieldText(2, 2);
                        if (addendaTypeCode != "99" && addendaTypeCode != "98")
                        {
                            ValidationErrorInfo info = new ValidationErrorInfo();
                            info.Message = "Returns/NOC's must have one addenda record with an 'AddendaTypeCode' of 99 or 98.";
                            info.LineNumber = record.LineNumber;
                            errors.Add(info);
                            return false;
                        }
                    }

                }

                //NACHA - Credit Transaction Codes are not permitted for use with certain SECCodes
                List<string> debitOnlySecCodes = new List<string>(new string[]{"ARC", "BOC", "POP", "RCK", "TEL", "WEB", "XCK"});
                // The second digit of the transaction code separates credits (0-4) from debits
                // (5-9). For example "22" gives 2, a credit, and "27" gives 7, a debit.
                string secondDigit = transCode.Substring(1, 1);
                int transNum = 0;
                // A description containing "REVERSAL", padded or with more text, lifts the ban,
                // as in the company entry description rule.
                string companyEntryDescription = record.parent.getFieldText(54, 10);
                // A non-digit second character skips both the credit and the debit checks.
                if (int.TryParse(secondDigit, out transNum) && !companyEntryDescription.Contains("REVERSAL"))
                {
                    // Credit codes are banned for these debit-only SEC codes unless the batch
                    // description marks a reversal.
                    if (transNum <= 4 && debitOnlySecCodes.Contains(record.SecCode))
                    {
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "ACH credit TransactionCodes are not permitted for use with " + record.SecCode;
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                    else if (transNum > 4 && record.SecCode == "CIE")
                    {
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        info.Message = "ACH debit TransactionCodes are not permitted for use with " + record.SecCode;
                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
