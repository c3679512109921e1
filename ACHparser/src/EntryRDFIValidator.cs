/*
 * Checks an entry detail record's routing number against the participant directory. When the
 * directory maps the number to a replacement, the error names the new number. A license check runs
 * first and can skip the lookup entirely.
 */
using System;
using System.Collections.Generic;

namespace ACHparser
{
    public class EntryRDFIValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsEntryDetail)
            {

                #region new
                try
                {
                    // If reading the license throws, the exception is ignored and validation goes
                    // on to the directory lookup.
                    Xheo.Licensing.ExtendedLicense lic = (Xheo.Licensing.ExtendedLicense)Program._license;
                    string level = lic.Values["AutoLevel"];
                    if (!(level == "GGGXXX" || lic.IsTrial))
                    {
                        // Unless the license's AutoLevel value equals this literal or the license
                        // is a trial, the entry passes without a lookup.
                        return true;
                    }
                }
                catch (Exception e) {
                }
                #endregion

                // The number is read with arguments 4 and 9 and includes the check digit, as the
                // messages indicate.
                string rtnNum = record.getFieldText(4, 9);

                try  {
                    // The lookup runs only once the directory is marked updated, and it matches
                    // keys here, unlike the ODFI check, which matches values. Any exception thrown
                    // during the lookup is caught, and the entry then passes.
                    if (RDFIMgr.directoryUpdated && !RDFIMgr.RDFITable.ContainsKey(rtnNum))
                    {
                        ValidationErrorInfo info = new ValidationErrorInfo();
                        // A number that is missing from the main table but present in the
                        // new-number table gets the message naming its replacement. Either way,
                        // one error is added and false is returned.
                        if (RDFIMgr.RDFIWithNewRTNumTable.ContainsKey(rtnNum))
                        {
                            string newRTNumber = RDFIMgr.RDFIWithNewRTNumTable[rtnNum];
                            info.Message = "The Financial Institution has a new routing number (" + newRTNumber + "). The [" + fieldInfo.name + " and CheckDigit](" + rtnNum + ") was not found in the ACH Participants database. Send items to customer using new routing number";        
                        }
                        else
                        {
                            info.Message = "The [" + fieldInfo.name + " and CheckDigit](" + rtnNum + ") was not found in the ACH Participants database.";        
                        }

                        info.LineNumber = record.LineNumber;
                        errors.Add(info);
                        return false;
                    }
                }
                catch
                {}
            }

            return true;
           
        }
    }
}
