using System;
using System.Collections.Generic;

namespace ACHparser.Classes
{
    /// <summary>
    /// Electronic Federal Tax Payment System
    /// </summary>
    public class EFTPS
    {
        /// <summary>
        /// IRS Modernization and Restructuring Act of 1998 included a provision requiring larger deposits of pay withheld in 
        /// the previous year exceeding $200,000.
        /// All deposits made to the Federal Reserve Banks for the benefit of the U.S. Treasury, General Account, in the form of an ACH credit
        /// transaction shall have TXP in this field.[5]
        /// ACH debits using the tax payment convention shall not be originated, per Treasury's directive.
        /// </summary>
        bool IsTaxPayment = false;

        /// <summary>
        /// The Payment Relate Info Field is used for Tax Payments.  If the text “TXP” is present in positions 1 – 3 and a “\” 
        /// plus 70 spaces are not in positions 1 – 72, the record is defined as a Tax (Corporate Credit or Corporate Debit).
        /// e.g. TXP* 292882285 *111*031213* 101.00**2007115108625  \
        /// </summary>
        public string PaymentRelatedInfo;

        /// <summary>
        /// e.g. 892882283
        /// </summary>
        public string TaxpayerIdentificationNumber
        {
            get
            {
                // Each getter returns "" when the record ends before its field, so callers cannot
                // tell a missing field from an empty one.
                if (fields.Length < 2)
                    return "";
                return fields[1];
            }
            set
            {
                // Setting a field the record does not carry is silently ignored. The array never
                // grows here; only the constructor widens it.
                if (fields.Length < 2)
                    return;
                else fields[1] = value;
            }
        }

        /// <summary>
        /// e.g. 111                       
        /// </summary>
        public string TaxPaymentTypeCode
        {
            get
            {
                if (fields.Length < 3)
                    return "";
                return fields[2];
            }
            set
            {
                if (fields.Length < 3)
                    return;
                else fields[2] = value;
            }
        }

        /// <summary>
        /// The ‘End of Tax Period Date’ field is formatted YYMMDD as it is not always possible to key MMDDYY due to the 80 character limit.
        /// </summary>
        public string TaxPeriodEndDate
        {
            get
            {
                if (fields.Length < 4)
                    return "";
                return fields[3];
            }
            set
            {
                if (fields.Length < 4)
                    return;
                else fields[3] = value;
            }
        }

        /// <summary>
        /// e.g. T  tax
        /// </summary>
        public string AmountType1
        {
            get
            {
                if (fields.Length < 5)
                    return "";
                return fields[4];
            }
            set
            {
                if (fields.Length < 5)
                    return;
                else fields[4] = value;
            }
        }

        /// <summary>
        /// e.g. $$$$$$$$cc 
        /// </summary>
        public string TaxAmount1
        {
            get
            {
                if (fields.Length < 6)
                    return "";
                return fields[5];
            }
            set
            {
                if (fields.Length < 6)
                    return;
                else fields[5] = value;
            }
        }

        /// <summary>
        /// Amount Type, e.g. HT, SF, SW
        /// </summary>
        public string AmountType2
        {
            get
            {
                if (fields.Length < 7)
                    return "";
                return fields[6];
            }
            set
            {
                if (fields.Length < 7)
                    return;
                else fields[6] = value;
            }
        }

        /// <summary>
        /// Amount which is related to above Amount Type
        /// </summary>
        public string TaxAmount2
        {
            get
            {
                if (fields.Length < 8)
                    return "";
                return fields[7];
            }
            set
            {
                if (fields.Length < 8)
                    return;
                else fields[7] = value;
            }
        }

        /// <summary>
        /// Amount Type, e.g. SU, WT
        /// </summary>
        public string AmountType3
        {
            get
            {
                if (fields.Length < 9)
                    return "";
                return fields[8];
            }
            set
            {
                if (fields.Length < 9)
                    return;
                else fields[8] = value;
            }
        }

        /// <summary>
        /// Amount which is related to above Amount Type
        /// </summary>
        public string TaxAmount3
        {
            get
            {
                if (fields.Length < 10)
                    return "";
                return fields[9];
            }
            set
            {
                if (fields.Length < 10)
                    return;
                else fields[9] = value;
            }
        }

        /// <summary>
        /// has special characters allowed which are space, hyphen and asterisk
        /// </summary>
        public string TaxPayerVerification
        {
            get
            {
                if (fields.Length < 11)
                    return "";
                return fields[10];
            }
            set
            {
                if (fields.Length < 11)
                    return;
                else fields[10] = value;
            }
        }

        /// <summary>
        /// True when the first amount type is one of T, P, I, S, C, L
        /// </summary>
        public bool IsStateTax
        {
            get
            {
                // Records are at least 6 fields long after construction, so this guard only
                // matters for the empty array before parsing.
                if (fields.Length < 5)
                    return false;
                // The match is exact and case-sensitive against the first amount type only.
                // Lowercase "t" or a padded " T" does not count as state tax.
                List<string> StateTaxFormsLegends = new List<string>(new string[] { "T", "P", "I", "S", "C", "L" });
                if (StateTaxFormsLegends.Contains(fields[4]))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Starts empty so that every getter returns "" and every setter does nothing until the
        /// constructor splits the text.
        /// </summary>
        private string[] fields = new string[0];

        /// <summary>
        /// e.g. TXP*292882285*111*010118*T*1001.00*HT*345.00*SU*345.00*2007115108625 
        /// </summary>
        /// <param name="PaymentRelatedInfo"></param>
        public EFTPS(string PaymentRelatedInfo)
        {
            // The parameter shadows the field. Assignments without "this." change only the local
            // copy.
            PaymentRelatedInfo = PaymentRelatedInfo.Trim();
            // The text must both start with TXP and end with a backslash after trimming. Anything
            // else throws, so no instance exists without parsed fields.
            if (PaymentRelatedInfo.StartsWith("TXP") && PaymentRelatedInfo.EndsWith("\\"))
            {
                // TrimEnd removes every trailing backslash, not just one. The stored text is the
                // trimmed form, not the caller's original string.
                PaymentRelatedInfo = PaymentRelatedInfo.TrimEnd('\\');
                this.PaymentRelatedInfo = PaymentRelatedInfo;
                // Index 0 is always "TXP", so the named fields start at index 1. Consecutive
                // asterisks give empty strings, not skipped slots, which keeps every field at its
                // fixed index.
                fields = PaymentRelatedInfo.Split('*');
                // Six fields is the minimum: TXP, taxpayer number, type code, end date and one
                // amount type with its amount. Shorter text throws here, so every instance has at
                // least the first amount pair.
                if (fields.Length < 6)
                {
                    throw new Exception("Invalid PaymentInfo");
                }
                // Without a second amount pair, the third amount type holds the taxpayer verification
                if (string.IsNullOrEmpty(AmountType2) && string.IsNullOrEmpty(TaxAmount2) &&
                   !string.IsNullOrEmpty(AmountType1) && !string.IsNullOrEmpty(TaxAmount1) &&
                   !string.IsNullOrEmpty(AmountType3))
                {
                    // When the second pair is empty, the token after it is moved to the
                    // verification slot at index 10. For example, "TXP*1*111*010118*T*1001***V123"
                    // splits into 9 fields, and "V123" moves from index 8 to index 10. The array
                    // is widened to 11 so that index exists. CopyTo throws if the split gave more
                    // than 11 fields. Slots past the original count are filled with "", like the
                    // empty fields of the split.
                    var widened = new string[11];
                    for (int i = fields.Length; i < widened.Length; i++) widened[i] = "";
                    fields.CopyTo(widened, 0);
                    fields = widened;
                    // The order matters here. Verification must be copied before AmountType3 is
                    // cleared, or the value is lost.
                    TaxPayerVerification = AmountType3;
                    AmountType3 = "";
                }
                IsTaxPayment = true;
            }
            else throw new Exception("Invalid PaymentInfo");
        }

        /// <summary>
        /// IRS Tax Identification format.
        /// </summary>
        private bool ValidateTaxpayerIdentificationNumber(out string errorMsg)
        {
            errorMsg = "";
            // Each validator accepts a record that ends before its field. Only an over-long value
            // fails. An empty value passes even though the message reads 1 - 15.
            if (fields.Length < 2) return true;
            if (fields[1].Length > 15)
            {
                errorMsg = "Taxpayer Identification Number should be 1 - 15 digits";
                return false;
            }
            return true;
        }

        /// <summary>
        /// [IRS]
        /// Only 5 numeric postions for the tax payment type code 
        /// </summary>
        private bool ValidateTaxPaymentTypeCode(out string errorMsg)
        {
            errorMsg = "";
            if (fields.Length < 3) return true;
            if (fields[2].Length > 5)
            {
                errorMsg = "Tax Payment Type Code should be 1 - 5 digits";
                return false;
            }
            return true;
        }

        /// <summary>
        /// [IRS]
        /// The ‘End of Tax Period Date’ field is formatted YYMMDD as it is not always possible to key MMDDYY due to the 80 character limit.
        /// YYMMDD ( 3-11-17 which should validate as a date ).
        /// </summary>
        private bool ValidateTaxPeriodEndDate(out string errorMsg)
        {
            errorMsg = "";
            if (fields.Length < 4) return true;
            // The length test runs first, so the date validator only ever sees 6-character
            // strings. For example, "031213" reaches it, and "31213" fails without being parsed.
            if (fields[3].Length != 6 || !DateFormatYYMMDDValidator.IsYYMMDD(fields[3]))
            {
                errorMsg = "Tax Period End Date  should be 6 digits [YYMMDD]";
                return false;
            }
            return true;
        }

        /// <summary>
        /// [IRS]
        /// Only 5 postions for the amount type 
        /// </summary>
        private bool ValidateTaxAmountType1(out string errorMsg)
        {
            errorMsg = "";
            if (fields.Length < 5) return true;
            // The first amount type allows 5 characters, while the second and third allow only 3.
            if (fields[4].Length > 5)
            {
                errorMsg = "Amount Type should be 1 - 5 digits";
                return false;
            }
            return true;
        }

        /// <summary>
        /// [IRS]
        /// The Amount field is a ten position with no decimal displayed.The last two digits are the implies decimal position. 
        /// </summary>
        private bool ValidateTaxAmount1(out string errorMsg)
        {
            errorMsg = "";
            if (fields.Length < 6) return true;
            // Only the length is limited. Digits are not checked, so "101.00" passes as 6
            // characters even though the amount is meant to have an implied decimal.
            if (fields[5].Length > 10)
            {
                errorMsg = "Amount should be 1 - 10 digits ($$$$$$$$cc)";
                return false;
            }
            return true;
        }

        /// <summary>
        /// [IRS]
        /// Only 3 postions for the amount type 
        /// </summary>
        private bool ValidateTaxAmountType2(out string errorMsg)
        {
            errorMsg = "";
            if (fields.Length < 7) return true;
            if (fields[6].Length > 3)
            {
                errorMsg = "Amount Type should be 1 - 3 digits";
                return false;
            }
            return true;
        }

        /// <summary>
        /// [IRS]
        /// The Amount field is a ten position with no decimal displayed.The last two digits are the implies decimal position. 
        /// If the Amount Type is present this field is required.
        /// </summary>
        private bool ValidateTaxAmount2(out string errorMsg)
        {
            errorMsg = "";
            if (fields.Length < 8) return true;
            // An amount type without its amount fails. An amount without a type passes. The check
            // only goes one way.
            if (fields[7].Length > 10 || (fields[6].Length > 0 && fields[7].Length == 0))
            {
                errorMsg = "Amount  should be 1 - 10 digits ($$$$$$$$cc) and is required when Amount Type is used";
                return false;
            }
            return true;
        }

        /// <summary>
        /// [IRS]
        /// Only 3 postions for the amount type 
        /// </summary>
        private bool ValidateTaxAmountType3(out string errorMsg)
        {
            errorMsg = "";
            if (fields.Length < 9) return true;
            if (fields[8].Length > 3)
            {
                errorMsg = "Amount Type  should be 1 - 3 digits";
                return false;
            }
            return true;
        }

        /// <summary>
        /// [IRS]
        /// The Amount field is a ten position with no decimal displayed.The last two digits are the implies decimal position. 
        /// If the Amount Type is present this field is required.
        /// </summary>
        private bool ValidateTaxAmount3(out string errorMsg)
        {
            errorMsg = "";
            if (fields.Length < 10) return true;
            // Same pairing rule as the second pair, applied to indexes 8 and 9.
            if (fields[9].Length > 10 || (fields[8].Length > 0 && fields[9].Length == 0))
            {
                errorMsg = "Amount  should be 1 - 10 digits ($$$$$$$$cc) and is required when Amount Type is used";
                return false;
            }
            return true;
        }

        /// <summary>
        /// [IRS]
        /// has special characters allowed which are space, hyphen and asterisk
        /// </summary>
        private bool ValidateTaxPayerVerification(out string errorMsg)
        {
            errorMsg = "";
            if (fields.Length < 11) return true;
            // Verification sits at index 10, which only exists when the record had 11 fields or
            // was widened in the constructor.
            if (fields[10].Length > 10)
            {
                errorMsg = "TaxPayer Verification  should be 1 - 10 digits";
                return false;
            }
            return true;
        }
    }
}
