/*
 * Runs an OFAC scan on the field value passed in for IAT records and turns a hit into an error
 * that carries the scan result. The scan runs only when the license passes the same gate as the
 * other IAT checks.
 */
using System;
using System.Collections.Generic;
using ACHparser.Classes;

namespace ACHparser
{
    public class OFACValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            Xheo.Licensing.ExtendedLicense lic = (Xheo.Licensing.ExtendedLicense)Program._license;
            string level = lic.Values["AutoLevel"];
            if (!(level == "GGGXXX" || lic.IsTrial))
            {
                return true;
            }

            // Only IAT records are scanned. The trimmed value and the field description go to
            // OFACMgr.PerformOfacScan, where a null result means no hit.
            if (record.SecCode == "IAT") { 
                ScanResult scanResult =  OFACMgr.PerformOfacScan(value.Trim(), fieldInfo);
                if (scanResult != null)
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    // The error is flagged as an OFAC error and keeps the full scan result, so
                    // callers can tell it apart from ordinary field errors and show the matching
                    // entry.
                    info.isOfacError = true;
                    info.OFACResults = scanResult;
                    info.Message = "OFAC SCAN HIT: " + scanResult.GetDesc() + " " + scanResult.matchingEntry.GetTextDescription();
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    return false;
                }
            }            

            return true;
           
        }
    }
}
