/*
 * Abstract base for the field validators. Each subclass implements Validate, which receives the
 * record, the field's description and its raw text, appends any ValidationErrorInfo to the
 * caller's errors list, and returns false on failure. The base also holds per-rule string
 * settings, character sets, and a digit test the subclasses use.
 */
using System.Collections.Generic;

namespace ACHparser
{
    public abstract class Rule
    {
        public string set;
        public string message;
        public string requiredValue;
        public static string _Alpha = "ABCDEFGHIJKLMNOPQRSTUVWXYZ ";
        public static string _Numeric = "1234567890";
        public static string _Special = "#$%&'()*+,-./:;<=>?@_`{}~!^[]|\\\"";

        /// <summary>
        /// An empty string returns true because no character fails. Each character must parse alone
        /// as an int, so a sign or a blank stops the scan with false.
        /// </summary>
        public static bool CheckIfNumeric(string val)
        {
            bool success = true;
            int result = 0;
            char[] chars = val.ToCharArray();
            foreach (char c in chars)
            {
                if (int.TryParse(c.ToString(), out result))
                {
                    success = true;
                }
                else
                {
                    success = false;
                    break;
                }
            }
            return success;
        }

        /// <summary>
        /// The subclasses shown return true for record types they do not handle and add at most one
        /// error per call.
        /// </summary>
        public abstract bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors);
    }
}
