/*
 * Checks an entry detail's addenda records against its addenda record indicator, its transaction
 * code and its SEC code. Unlike the other rules here, it does not return at the first failure:
 * each failing check adds its own error and clears valid, so one entry can produce several errors,
 * and the method returns false if any did. Non-entry records and a non-numeric indicator return
 * true before any check runs, including the SEC code checks that do not use the indicator.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class EntryAddendaIndicatorValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            bool valid = true;
            if (!record.IsEntryDetail)
                return valid;

            int addendaIndicator = 0;
            if (!int.TryParse(value.Trim(), out addendaIndicator))
                return valid;

            // Worked cases: an indicator of 0 with two addenda, or of 1 with none, each adds one
            // error, while 2 or 9 fall to the else branch whatever the addenda count.
            if (addendaIndicator == 0)
            {//No Addenda expected in the entry or NOC
                if (record.children.Count != 0)
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "EntryDetail has an AddendaRecordIndicator of 0 but has some addenda records.";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    valid = false;
                }
            }
            else if (addendaIndicator == 1)
            {//One addenda record is required for the entry or the NOC.
                if (record.children.Count == 0)
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "EntryDetail has an AddendaRecordIndicator of 1 but has no addenda records.";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    valid = false;
                }
            }
            else
            {
                ValidationErrorInfo info = new ValidationErrorInfo();
                info.Message = "AddendaRecordIndicator is not vaild, must be '1' or '0'.";
                info.LineNumber = record.LineNumber;
                errors.Add(info);
                valid = false;
            }

            //only allow one addenda record except for COR, IAT, CTX, ADV, ENR, and TRX when there is one records or when one of the return codes is present
            List<string> returnCodes = new List<string>(new string[] { "21", "26", "31", "36", "41", "46", "51", "56" });
            // The transaction code is the two characters at position 2; codes 21, 26, 31, 36, 41,
            // 46, 51 and 56 in returnCodes exempt an entry from the single-addenda limit.
            string transCode = record.getFieldText(2, 2);
            // The two branches cannot both apply, since one needs the code absent from returnCodes
            // and the other needs it present. Which SEC codes may carry many addenda is decided by
            // Util.CanHaveMultipleAddendaRecords.
            if (!Util.CanHaveMultipleAddendaRecords(record.SecCode) && record.children.Count > 1 && !returnCodes.Contains(transCode))
            {
                ValidationErrorInfo info = new ValidationErrorInfo();
                info.Message = "Only 1 addenda record is permitted for " + record.SecCode + " entries. The entry has " + record.children.Count + " addenda records";
                info.LineNumber = record.LineNumber;
                errors.Add(info);
                valid = false;
            }
            else if (returnCodes.Contains(transCode) && record.children.Count != 1 && record.SecCode != "IAT")
            {//Returns and NOCs must have one and only one addenda record.
                // This branch treats zero addenda and two or more addenda alike as errors, and IAT
                // entries are exempt from it.
                ValidationErrorInfo info = new ValidationErrorInfo();
                info.Message = "Returns and NOCs must have 1 and only 1 addenda record";
                info.LineNumber = record.LineNumber;
                errors.Add(info);
                valid = false;
            }

            if (record.SecCode == "CTX" || record.SecCode == "ENR" || record.SecCode == "TRX")
            {
                // This bound applies only to CTX, ENR and TRX: a count of 9999 passes and 10000
                // fails.
                if (record.children.Count > 9999)
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "(" + record.SecCode + ") transactions cannot have more than 9,999 addenda record; the transaction has " + record.children.Count + " addenda records";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    valid = false;
                }
            }
            //non-return transactions with no addenda will be invalid
            List<string> secCodes = new List<string>(new string[] { "CBR", "COR", "DNE", "ENR", "PBR", "TRX" });
            // Prenote transaction codes 23, 28, 33, 38, 43, 48 and 53 are exempt, so a CBR entry
            // with code 23 and no addenda passes, while one with code 22 fails.
            if ( secCodes.Contains(record.SecCode) && record.children.Count == 0)
            {
                List<string> prenoteCodes = new List<string>(new string[] { "23", "28", "33", "38", "43", "48", "53" });
                transCode = record.getFieldText(2, 2);
                if (!prenoteCodes.Contains(transCode))
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "(" + record.SecCode + ") entries must have at least 1 addenda record";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    valid = false;
                }
            }

            //ADV ADV Possible addenda records are 02 (SHR/MTE) and 05 (POS)
            //POS ADV Possible addenda records are 05 (POS)
            //SHR ADV Possible addenda records are 02 (SHR)
            //MTE ADV Possible addenda records are 02 (MTE)

            secCodes = new List<string>(new string[] { "POS", "SHR", "MTE" });
            // Applies the same rule and prenote exemption as the block above, this time to POS,
            // SHR and MTE.
            if (secCodes.Contains(record.SecCode) && record.children.Count == 0)
            {
                List<string> prenoteCodes = new List<string>(new string[] { "23", "28", "33", "38", "43", "48", "53" });
                transCode = record.getFieldText(2, 2);
                if (!prenoteCodes.Contains(transCode))
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "(" + record.SecCode + ") entries must have at least 1 addenda record";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    valid = false;
                }
            }

            // IAT entries that are NOCs skip the mandatory addenda check.
            if (record.SecCode == "IAT" && record.IsEntryDetail && !record.IsNOC)
            {
                //If "EntryDetail.SECCode" equals "IAT", then the "IAT GOVERNMENT BENEFIT PAYMENTS" (including 702) and "IAT CORPORATE CREDIT OR DEBIT (CCD+) SINGLE ENTRY" (including 704) addenda record types are prohibited, and the 7 mandatory addenda types must be present.
                string missingAddendaTypes = "";
                List<string> mandatoryAddendaTypes = new List<string>(new string[]{"710", "711", "712", "713", "714", "715", "716"});
                List<string> actualAddendaTypes = new List<string>();
                foreach(RecordBase addenda in record.children)
                {
                    // The first three characters of each addenda's text are taken as its type, for
                    // example "710"; a type that appears more than once counts once.
                    string addendaType = addenda.RecordText.Substring(0,3);
                    actualAddendaTypes.Add(addendaType);
                }
                foreach (string mandatoryType in mandatoryAddendaTypes)
                {
                    if(!actualAddendaTypes.Contains(mandatoryType))
                    {
                        // Substring(1, 2) drops the first character, so a missing "712" is listed
                        // as "12".
                        missingAddendaTypes += mandatoryType.Substring(1,2) + ", ";
                    }
                }
                // An empty list after Trim means all seven mandatory types were found.
                if(!string.IsNullOrEmpty(missingAddendaTypes.Trim()))
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    // Worked example: missing 712 and 716 builds "12, 16, "; Trim gives "12, 16,"
                    // and TrimEnd removes the comma, so the message shows "12, 16".
                    info.Message = "(IAT) transactions require 7 mandatory addenda records, the following mandatory addenda types are not present. (" + missingAddendaTypes.Trim().TrimEnd(new char[] { ',' }) + ")";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    valid = false;
                }
            }

            // valid is true only when none of the checks above added an error.
            return valid;
        }
    }
}
