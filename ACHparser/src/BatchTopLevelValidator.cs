/*
 * Rejects batch headers whose entries mix incompatible kinds: originations together with any
 * returns, or two of the three return kinds (regular, dishonored, contested dishonored). Each Has
 * helper scans the header's children and stops at the first match. Validate reports at most one
 * error per header before returning false. Records that are not batch headers pass.
 */
using System.Collections.Generic;

namespace ACHparser
{
    public class BatchTopLevelValidator : Rule
    {
        public override bool Validate(RecordBase record, FieldInfo fieldInfo, string value, List<ValidationErrorInfo> errors)
        {
            if (record.IsBatchHeader)
            {
                // This test runs first, so a batch that mixes originations with several return
                // kinds reports only this message.
                if (HasOriginations(record) && HasReturns(record))
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message =  "This batch contains both non-returns and returns ";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    return false;
                }

                // Any pair among the three return kinds fails. For example, a batch with one
                // regular return and one dishonored return matches the first clause. A batch with
                // a single return kind passes.
                if ((HasRegReturns(record) && HasDishonoredReturns(record)) ||
                    (HasRegReturns(record) && HasContestDishonoredReturns(record)) ||
                    (HasContestDishonoredReturns(record) && HasDishonoredReturns(record)))
                {
                    ValidationErrorInfo info = new ValidationErrorInfo();
                    info.Message = "Return, Dishonored return, and/or contested dishonored return transactions are not permitted in the same batch";
                    info.LineNumber = record.LineNumber;
                    errors.Add(info);
                    return false;
                }
            }

            return true;
           
        }

        /// <summary>
        /// True when any child is a return of any of the three kinds; an empty children list gives
        /// false.
        /// </summary>
        private bool HasReturns(RecordBase record)
        {
            foreach (RecordBase child in record.children)
            {
                if (child.IsRegularReturn || child.IsDishonoredReturn || child.IsContestedDishonoredReturn)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True at the first child flagged as an origination, false when none is.
        /// </summary>
        private bool HasOriginations(RecordBase record)
        {
            foreach (RecordBase child in record.children)
            {
                if (child.IsOrigination )
                {
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// Each helper can walk the whole children list, so Validate may scan the same list several
        /// times for one header.
        /// </summary>
        private bool HasRegReturns(RecordBase record)
        {
            foreach (RecordBase child in record.children)
            {
                if (child.IsRegularReturn)
                {
                    return true;
                }
            }
            return false;

        }

        private bool HasDishonoredReturns(RecordBase record)
        {
            foreach (RecordBase child in record.children)
            {
                if (child.IsDishonoredReturn)
                {
                    return true;
                }
            }
            return false;

        }

        private bool HasContestDishonoredReturns(RecordBase record)
        {
            foreach (RecordBase child in record.children)
            {
                if (child.IsContestedDishonoredReturn )
                {
                    return true;
                }
            }
            return false;

        }


    }
}
