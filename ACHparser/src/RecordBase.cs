/*
 * Wraps one fixed-length record held in column 1 of a DataRow and decides its type from the text's
 * first character. Other code links the records into a tree: entries and addenda sit in children
 * with parent set, and a batch control hangs off its header through controlRecord and
 * headerRecord. SecCode climbs these links up to the batch header, and the return and change
 * classifiers combine it with the transaction code and the reason code in an addenda. validate and
 * OFACSCAN walk the same tree, and the field getters and setters turn a 1-based start index into
 * Substring offsets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace ACHparser
{
    /// <summary>
    /// This is the base class for all individual record parsing and handling.
    /// </summary>
    public class RecordBase
    {
        /// <summary>
        /// children is null when the record was built from a null DataRow. Members that loop over
        /// children then throw.
        /// </summary>
        public List<RecordBase> children;
        /// <summary>
        /// For an entry detail this is its batch header, and for an addenda it is its entry detail.
        /// SecCode and the return checks follow this link upward.
        /// </summary>
        public RecordBase parent;
        /// <summary>
        /// Shared by reference with the caller's table, so edits made through RecordText change
        /// that table's row. LineNumber also uses the row's position in its table.
        /// </summary>
        public DataRow recordRow;
        public DataRow controlRecordRow;
        /// <summary>
        /// Set on a batch header. The control record is not in children, so FindAt, validate and
        /// OFACSCAN visit it separately, after the children.
        /// </summary>
        public RecordBase controlRecord;
        /// <summary>
        /// Back-link from a control record to its header. SecCode on a batch control or file
        /// control reads it.
        /// </summary>
        public RecordBase headerRecord;
        public ACHParserTreeNode treeViewNode;

        /// <summary>
        /// Column 1 of recordRow holds the raw record text. Shorter text is padded with spaces on
        /// the right to 94 characters. Longer text is returned as it is.
        /// </summary>
        public string RecordText
        {
            get
            {
                if (recordRow != null)
                {
                    // A DBNull cell converts to an empty string, which the loop below pads to a
                    // full record of spaces.
                    string str = recordRow[1].ToString();
                    // Text of exactly the record length is returned without copying. A
                    // 90-character value gets 4 trailing spaces.
                    if (str.Length != FileConstants.FILE_RECORD_LENGTH)
                    {
                        StringBuilder temp = new StringBuilder(str);

                        while (temp.Length < FileConstants.FILE_RECORD_LENGTH)
                        {
                            temp.Append(' ');
                        }

                        str = temp.ToString();
                    }


                    return str;
                }
                else
                {
                    // Both constructor paths set recordRow, so this throw is reached only if the
                    // public field is set to null later.
                    throw new InvalidOperationException("The record text has not been set this operation is invalid");
                }
            }
            set
            {
                if (recordRow != null)
                {
                    // The value is stored as given, with no padding or length check. Only the
                    // getter pads, and only when reading.
                    recordRow[1] = value;
                }
                else
                {
                    throw new InvalidOperationException("The record text has not been set this operation is invalid");
                }
            }
        }

        public RecordInfo RecordSpecification
        {
            get
            {
                try
                {

                    // A failed lookup becomes null here. validate, by contrast, reports the
                    // exception's message as an error.
                    return SchemaMgr.getRecordInfo(this);
                }
                catch (Exception)
                {

                }
                return null;
            }
        }

        // wee need distint properties that evaluate the record ID to the correct record;
        public bool IsFileHeader
        {
            get
            {
                if (!string.IsNullOrEmpty(this.RecordText))
                {
                    // Each type flag tests only the first character. With the 44-nine prefix
                    // keeping padding apart from the file control, a record matches at most one of
                    // these flags.
                    if (this.RecordText[0] == '1')
                        return true;
                    else return false;
                }
                else
                {
                    throw new InvalidOperationException("The record text has not been set this operation is invalid");
                }
            }
        }

        public bool IsFileControl
        {
            get
            {
                if (!string.IsNullOrEmpty(this.RecordText))
                {
                    // A record that starts with 44 nines is padding, not a file control record.
                    // IsPadding uses the same prefix.
                    if (this.RecordText[0] == '9' && !this.RecordText.StartsWith("99999999999999999999999999999999999999999999"))
                        return true;
                    else return false;
                }
                else
                {
                    throw new InvalidOperationException("The record text has not been set this operation is invalid");
                }
            }
        }

        public bool IsBatchHeader
        {
            get
            {
                if (!string.IsNullOrEmpty(this.RecordText))
                {
                    if (this.RecordText[0] == '5')
                        return true;
                    else return false;
                }
                else
                {
                    throw new InvalidOperationException("The record text has not been set this operation is invalid");
                }
            }
        }

        public bool IsBatchControl
        {
            get
            {
                if (!string.IsNullOrEmpty(this.RecordText))
                {
                    if (this.RecordText[0] == '8')
                        return true;
                    else return false;
                }
                else
                {
                    throw new InvalidOperationException("The record text has not been set this operation is invalid");
                }
            }
        }

        public bool IsEntryDetail
        {
            get
            {
                if (!string.IsNullOrEmpty(this.RecordText))
                {
                    if (this.RecordText[0] == '6')
                        return true;
                    else return false;
                }
                else
                {
                    throw new InvalidOperationException("The record text has not been set this operation is invalid");
                }
            }
        }

        public bool IsAddenda
        {
            get
            {
                if (!string.IsNullOrEmpty(this.RecordText))
                {
                    if (this.RecordText[0] == '7')
                        return true;
                    else return false;
                }
                else
                {
                    throw new InvalidOperationException("The record text has not been set this operation is invalid");
                }
            }
        }

        public bool IsPadding
        {
            get
            {
                if (!string.IsNullOrEmpty(this.RecordText))
                {
                    // Padding also starts with '9', which is why IsFileControl rejects this same
                    // prefix.
                    if (this.RecordText.StartsWith("99999999999999999999999999999999999999999999"))
                        return true;
                    else return false;
                }
                else
                {
                    throw new InvalidOperationException("The record text has not been set this operation is invalid");
                }
            }
        }

        /// <summary>
        /// The code comes from the batch header in every case. For example, an addenda asks its
        /// entry, the entry asks its header, and a header holding "IAT" at positions 51 to 53 gives
        /// "IAT" to all three records.
        /// </summary>
        public string SecCode
        {
            get
            {
                if (!string.IsNullOrEmpty(this.RecordText))
                {

                    // The record-type branches check for exactly 94 characters, but the getter
                    // pads shorter text to 94. Only text longer than 94 fails these tests and
                    // falls through.
                    if ((this.RecordText.Length == FileConstants.FILE_RECORD_LENGTH) && (IsFileHeader))
                    {
                        // A file header has no SEC code field of its own. It reports "ADV" only
                        // when IsADV holds, and an empty string otherwise.
                        if (IsADV)
                        {
                            return "ADV";
                        }
                        else return "";
                    }
                    else if ((this.RecordText.Length == FileConstants.FILE_RECORD_LENGTH) && (IsFileControl))
                    {
                        // These lookups depend on the links set when the tree is built.
                        // headerRecord is null unless it was set, so the call throws.
                        return this.headerRecord.SecCode;
                    }
                    else if ((this.RecordText.Length == FileConstants.FILE_RECORD_LENGTH) && (IsBatchHeader)) // batch Record
                    {

                        // In a batch header, the SEC code sits at zero-based offset 50, which is
                        // 1-based positions 51 to 53.
                        return this.RecordText.Substring(50, 3);

                    }
                    else if ((this.RecordText.Length == FileConstants.FILE_RECORD_LENGTH) && (IsBatchControl)) // batch Record
                    {

                        return this.headerRecord.SecCode;

                    }
                    else if (IsEntryDetail || IsAddenda)
                    {

                        // An entry detail or addenda takes its SEC code from its parent. A record
                        // without a parent throws.
                        return this.parent.SecCode;
                    }
                    else return "";
                }
                else
                {
                    throw new InvalidOperationException("The record text has not been set this operation is invalid");
                }
            }
        }

        public bool IsADV
        {
            get
            {
                if (!string.IsNullOrEmpty(this.RecordText))
                {

                    // Only a full-length file header can be ADV. Every other record returns false
                    // without looking at children.
                    if ((this.RecordText.Length == FileConstants.FILE_RECORD_LENGTH) && (IsFileHeader))
                    {
                        // The last 8 characters of a file header (positions 87 to 94) mark an ADV
                        // file. Otherwise the file counts as ADV when any child batch has SEC code
                        // ADV.
                        if (RecordText.Substring(86, 8) == "ADV FILE")
                        {
                            return true;
                        }
                        else
                        {
                            // Each child is asked for its own SecCode. For a child batch header,
                            // that is its positions 51 to 53.
                            foreach (RecordBase batch in children)
                            {
                                if (batch.SecCode == "ADV")
                                {
                                    return true;
                                }
                            }

                            return false;
                        }
                    }
                    else return false;
                }
                else
                {
                    throw new InvalidOperationException("The record text has not been set this operation is invalid");
                }
            }
        }
        /// <summary>
        /// Gets the record type identifier.
        /// </summary>        
        public string RecordIdentifier
        {
            get
            {
                // Gives the same first character that the type flags test, as a one-character
                // string.
                if ((!string.IsNullOrEmpty(RecordText)) && (recordRow != null))
                {
                    return RecordText[0].ToString();
                }
                else
                {
                    throw new InvalidOperationException("The record text has not been set this operation is invalid");
                }
            }
        }

        public string ReturnReasonCode
        {
            get
            {
                // Only records starting with "799" have a reason code, taken from 1-based
                // positions 4 to 6. Any other record throws.
                if ((!string.IsNullOrEmpty(RecordText)) && (recordRow != null) && (RecordText.StartsWith("799")))
                {
                    return this.RecordText.Substring(3, 3);
                }

                throw new InvalidOperationException("Invalid operation, attempting to access ReturnReasonCode property of a record.");
            }
        }

        public bool IsRegularReturn
        {
            get
            {
                // Reading SecCode climbs to the batch header, so an entry with no parent throws
                // here before any code is checked.
                if ((this.IsEntryDetail) && (this.SecCode != "IAT"))
                {
                    // Positions 2 and 3 of an entry detail hold the transaction code. The codes
                    // listed below are the ones these checks treat as returns or notices of
                    // change. IsOrigination treats every other code as an origination.
                    string code = this.getFieldText(2, 2);

                    // A transaction code outside this list falls straight to false. So does a
                    // listed code with no addenda. For example, code "26" with an addenda reading
                    // "R01" at positions 4 to 6 gives true, while "R99" gives false.
                    if (code == "21" || code == "26" || code == "31" || code == "36" || code == "41"
                        || code == "46" || code == "51" || code == "56")
                    {

                        // The guard keeps children[0] from throwing on an entry that has no
                        // addenda.
                        if (this.children.Count > 0)
                        {
                            // R11 appears twice. That does no harm, because the match only needs
                            // one hit.
                            string returnReasonCodes = "R01,R02,R03,R04,R05,R06,R07,R08,R09,R10,R11,R11,R12,R14,R15,R16,R17,R20,R21,R22,R23,R24,R29,R31,R33,R37,R38,R40,R41,R42,R43,R44,R45,R46,R47,R50,R51,R52,R53,R80,R81,R82,R83,R84,R13,R18,R19,R25,R26,R27,R28,R30,R32,R34,R35,R36";
                            // This list shares no code with the dishonored (R61 to R70) or
                            // contested (R71 to R76) lists. An entry therefore matches at most one
                            // of the three return properties.
                            string[] codes = returnReasonCodes.Split(',');

                            RecordBase addenda = this.children[0];
                            // The reason code is read from positions 4 to 6 of the first addenda.
                            string reasonCode = addenda.getFieldText(4, 3);

                            foreach (string possibleCode in codes)
                            {
                                if (reasonCode == possibleCode)
                                {
                                    return true;
                                }
                            }
                        }
                    }

                }
                else if ((this.IsEntryDetail) && (this.SecCode == "IAT"))
                {
                    string code = this.getFieldText(2, 2);

                    if (code == "21" || code == "26" || code == "31" || code == "36" || code == "41"
                   || code == "46" || code == "51" || code == "56")
                    {

                        if (this.children.Count > 0)
                        {
                            string returnReasonCodes = "R01,R02,R03,R04,R05,R06,R07,R08,R09,R10,R11,R11,R12,R14,R15,R16,R17,R20,R21,R22,R23,R24,R29,R31,R33,R37,R38,R40,R41,R42,R43,R44,R45,R46,R47,R50,R51,R52,R53,R80,R81,R82,R83,R84,R13,R18,R19,R25,R26,R27,R28,R30,R32,R34,R35,R36";
                            string[] codes = returnReasonCodes.Split(',');

                            // For IAT entries, the reason code is read from the last addenda
                            // instead of the first.
                            RecordBase lastAddenda = this.children[this.children.Count-1];
                            string reasonCode = lastAddenda.getFieldText(4, 3);

                            foreach (string possibleCode in codes)
                            {
                                if (reasonCode == possibleCode)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }


                // Also reached for any record that is not an entry detail, so non-entries are
                // never regular returns.
                return false;
            }
        }

        public bool IsDishonoredReturn
        {
            get
            {
                if (this.IsEntryDetail)
                {
                    // Unlike IsRegularReturn, there is no SEC code condition on entering. Any
                    // entry detail with a listed transaction code is checked.
                    string code = this.getFieldText(2, 2);

                    if (code == "21" || code == "26" || code == "31" || code == "36" || code == "41"
                        || code == "46" || code == "51" || code == "56")
                    {

                        if (this.children.Count > 0)
                        {
                            string returnReasonCodes = "R61,R62,R63,R64,R65,R66,R67,R68,R69,R70";
                            string[] codes = returnReasonCodes.Split(',');

                            // IAT entries take their reason from the last addenda and all others
                            // from the first. This is the same choice IsRegularReturn makes with
                            // two separate branches.
                            RecordBase addenda = this.children[this.SecCode == "IAT" ? this.children.Count - 1 : 0];
                            string reasonCode = addenda.getFieldText(4, 3);

                            foreach (string possibleCode in codes)
                            {
                                if (reasonCode == possibleCode)
                                {
                                    return true;
                                }
                            }
                        }
                    }

                }

                return false;
            }
        }

        public bool IsContestedDishonoredReturn
        {
            get
            {
                if (this.IsEntryDetail)
                {
                    string code = this.getFieldText(2, 2);

                    if (code == "21" || code == "26" || code == "31" || code == "36" || code == "41"
                        || code == "46" || code == "51" || code == "56")
                    {

                        if (this.children.Count > 0)
                        {
                            string returnReasonCodes = "R71,R72,R73,R74,R75,R76";
                            string[] codes = returnReasonCodes.Split(',');

                            // The same addenda choice as in IsDishonoredReturn: the last one for
                            // IAT, otherwise the first.
                            RecordBase addenda = this.children[this.SecCode == "IAT" ? this.children.Count - 1 : 0];
                            string reasonCode = addenda.getFieldText(4, 3);

                            foreach (string possibleCode in codes)
                            {
                                if (reasonCode == possibleCode)
                                {
                                    return true;
                                }
                            }
                        }
                    }

                }

                return false;
            }
        }

        public bool IsNOC
        {
            get
            {
                // Only COR and IAT entries are checked. An entry under any other SEC code returns
                // false even if its addenda holds a C code.
                if ((this.IsEntryDetail) && (this.SecCode == "COR"))
                {
                    string code = this.getFieldText(2, 2);

                    if (code == "21" || code == "26" || code == "31" || code == "36" || code == "41"
                        || code == "46" || code == "51" || code == "56")
                    {

                        if (this.children.Count > 0)
                        {
                            string changeCodes = "C01,C02,C03,C04,C05,C06,C07,C08,C09,C13";
                            string[] codes = changeCodes.Split(',');

                            RecordBase addenda = this.children[0];
                            // Positions 4 to 6 of the first addenda, the same spot the return
                            // checks read for R codes.
                            string reasonCode = addenda.getFieldText(4, 3);

                            foreach (string possibleCode in codes)
                            {
                                if (reasonCode == possibleCode)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                else if ((this.IsEntryDetail) && (this.SecCode == "IAT"))
                {
                    string code = this.getFieldText(2, 2);

                    if (code == "21" || code == "26" || code == "31" || code == "36" || code == "41"
                        || code == "46" || code == "51" || code == "56")
                    {

                        if (this.children.Count > 0)
                        {
                            string changeCodes = "C01,C02,C03,C04,C05,C06,C07,C08,C09,C13";
                            string[] codes = changeCodes.Split(',');

                            // As in IsRegularReturn, an IAT entry takes its change code from the
                            // last addenda.
                            RecordBase lastAddenda = this.children[this.children.Count-1];
                            string reasonCode = lastAddenda.getFieldText(4, 3);

                            foreach (string possibleCode in codes)
                            {
                                if (reasonCode == possibleCode)
                                {
                                    return true;
                                }
                            }
                        }
                    }

                }

                return false;

            }
        }

        public bool IsRefusedNOC
        {
            get
            {
                // Only COR entries are checked here. An IAT entry returns false, whatever its
                // addenda holds.
                if ((this.IsEntryDetail) && (this.SecCode == "COR"))
                {
                    string code = this.getFieldText(2, 2);

                    if (code == "21" || code == "26" || code == "31" || code == "36" || code == "41"
                        || code == "46" || code == "51" || code == "56")
                    {

                        if (this.children.Count > 0)
                        {
                            string changeCodes = "C61,C62,C63,C64,C65,C66,C67,C68,C69";
                            string[] codes = changeCodes.Split(',');

                            RecordBase addenda = this.children[0];
                            string reasonCode = addenda.getFieldText(4, 3);

                            foreach (string possibleCode in codes)
                            {
                                if (reasonCode == possibleCode)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }

                return false;
            }
        }

        public bool IsOrigination
        {
            get
            {
                if (this.IsEntryDetail)
                {
                    // The list matches the one the return and change checks use, so this is its
                    // exact complement among entry details. For example, "22" gives true and "26"
                    // gives false.
                    List<string> possibleCodes = new List<string>(new string[] { "21", "26", "31", "36", "41", "46", "51", "56" });
                    string code = this.getFieldText(2, 2);

                    if (!possibleCodes.Contains(code))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public bool IsPrenotification
        {
            get
            {
                if (this.IsEntryDetail)
                {
                    // None of these codes is in the return list, so a prenotification entry also
                    // counts as an origination. For example, code "23" makes both properties true.
                    List<string> possibleCodes = new List<string>(new string[] { "23", "28", "33", "38", "43", "48", "53" });
                    string code = this.getFieldText(2, 2);

                    if (possibleCodes.Contains(code))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public int LineNumber
        {
            get
            {
                // IndexOf scans the table's rows, so the cost grows with the table's size. FindAt
                // reads this once for every record it visits.
                if ((!string.IsNullOrEmpty(RecordText)) && (recordRow != null))
                {
                    // This is the 1-based position of the row in its table. It gives -1+1 = 0 for
                    // a row that was never added.
                    return recordRow.Table.Rows.IndexOf(recordRow) + 1;
                }
                else
                {
                    throw new InvalidOperationException("The record text has not been set this operation is invalid");
                }
            }
        }

        /// <summary>
        /// Every instance creates this table. Only the null-row path of the constructor gives it
        /// columns and a row.
        /// </summary>
        DataTable dummyTable = new DataTable();
        /// <summary>
        /// For a null row, the record gets a detached row in its own two-column table. children
        /// stays null, and RecordText returns 94 spaces.
        /// </summary>
        public RecordBase(DataRow recordDataRow)
        {
            // The given row is kept by reference, not copied.
            if (recordDataRow != null)
            {
                this.recordRow = recordDataRow;
                this.children = new List<RecordBase>();
            }
            else
            {
                dummyTable.Columns.Add("Record Type");
                dummyTable.Columns.Add("Record Contents");
                // NewRow leaves the row detached from dummyTable, so LineNumber returns 0 for such
                // a record.
                this.recordRow = dummyTable.NewRow();
            }
        }

        /// <summary>
        /// Searches depth-first: the record itself, then its children, then the control record. It
        /// returns null if no record has that line number.
        /// </summary>
        public RecordBase FindAt(int lineNumber)
        {
            if (this.LineNumber == lineNumber) return this;
            foreach (RecordBase child in this.children)
            {
                RecordBase fromTree = child.FindAt(lineNumber);
                if (fromTree != null) return fromTree;
            }

            // The control record is checked last, so it is matched only when no child has that
            // line number.
            if (this.controlRecord != null)
            {
                RecordBase fromControl = this.controlRecord.FindAt(lineNumber);
                if (fromControl != null) return fromControl;
            }

            return null;
        }

        /// <summary>
        /// Adds errors for every rule except the OFAC rule, for this record, its children and its
        /// control record. If no spec is found, it adds one error and skips the whole subtree.
        /// </summary>
        public void validate(List<ValidationErrorInfo> errors)
        {
            RecordInfo spec = new RecordInfo();

            try
            {
                spec = SchemaMgr.getRecordInfo(this);
            }
            catch (Exception ex)
            {
                ValidationErrorInfo error = new ValidationErrorInfo();

                // The error carries this record's line, so the caller can locate a record whose
                // type has no schema entry.
                error.LineNumber = this.LineNumber;

                error.Message = ex.Message;

                errors.Add(error);

                return;
            }


            // Field text is cut with a 1-based startIndex. For example, startIndex 51 and Length 3
            // become Substring(50, 3). A field running past the record's end throws out of
            // validate, because only the schema lookup is inside the try.
            foreach (FieldInfo fInfo in spec.recordFields)
            {

                foreach (Rule rule in fInfo.rules)
                {
                    if (!(rule is OFACValidator))
                    {
                        // Each rule gets the record, the field definition and the field's text,
                        // and appends any problems to the shared list.
                        rule.Validate(this,
                                                        fInfo,
                                                        this.RecordText.Substring(fInfo.startIndex - 1, fInfo.Length),
                                                        errors);
                    }


                }

            }
            // Children are validated before the control record, so errors build up in one list in
            // tree order.
            foreach (RecordBase rec in this.children)
            {

                rec.validate(errors);
            }

            if (this.controlRecord != null)
            {

                this.controlRecord.validate(errors);
            }


        }

        /// <summary>
        /// The reverse of validate: only OFAC rules are run, over the same tree walk.
        /// </summary>
        public void OFACSCAN(List<ValidationErrorInfo> errors)
        {
            RecordInfo spec = new RecordInfo();

            try
            {
                // A record with no spec adds its error here too. Running both validate and
                // OFACSCAN therefore reports that record twice.
                spec = SchemaMgr.getRecordInfo(this);
            }
            catch (Exception ex)
            {
                ValidationErrorInfo error = new ValidationErrorInfo();

                error.LineNumber = this.LineNumber;

                error.Message = ex.Message;

                errors.Add(error);

                return;
            }


            foreach (FieldInfo fInfo in spec.recordFields)
            {

                foreach (Rule rule in fInfo.rules)
                {
                    if (rule is OFACValidator)
                    {
                        rule.Validate(this,
                                                        fInfo,
                                                        this.RecordText.Substring(fInfo.startIndex - 1, fInfo.Length),
                                                        errors);
                    }


                }

            }
            foreach (RecordBase rec in this.children)
            {

                rec.OFACSCAN(errors);
            }

            if (this.controlRecord != null)
            {

                this.controlRecord.OFACSCAN(errors);
            }
        }

        public string getFieldText(FieldInfo fInfo)
        {

            // Uses the same 1-based cut as validate, on the padded RecordText.
            return this.RecordText.Substring(fInfo.startIndex - 1, fInfo.Length);
        }

        public string getFieldText(string fieldName)
        {
            // Names are compared after trimming both sides, and the first match wins. An unknown
            // name returns an empty string, but a failed schema lookup throws, unlike
            // RecordSpecification.
            foreach (FieldInfo fInfo in SchemaMgr.getRecordInfo(this).recordFields)
            {
                if (fInfo.name.Trim() == fieldName.Trim())
                {
                    return this.getFieldText(fInfo);
                }
            }

            return string.Empty;
        }

        public string getFieldText(int startIndex, int lenght)
        {

            // startIndex is 1-based. For example, (2, 2) reads characters 2 and 3.
            return this.RecordText.Substring(startIndex - 1, lenght);
        }

        public static string getFieldText(int startIndex, int lenght, string recordText)
        {

            // Works on raw text with no record. Unlike the instance overloads, it applies no
            // padding, so text that is too short throws.
            return recordText.Substring(startIndex - 1, lenght);
        }

        public void setFieldText(FieldInfo fInfo, string val)
        {
            // The value must be exactly the field's width. The record length never changes.
            if (val.Length != fInfo.Length) throw new Exception("The field value's length must be equal to the FieldInfo length");

            // The copy is taken from the padded getter, so writing into a short stored value
            // cannot run off its end while the field stays within the record length.
            string fullText = this.RecordText;

            char[] recordChars = fullText.ToCharArray();

            char[] valueChars = val.ToCharArray();

            // The value overwrites only its own slot. For example, "IAT" with startIndex 51
            // replaces zero-based characters 50 to 52 and leaves the rest as it was.
            for (int index = 0; index < fInfo.Length; index++)
            {
                recordChars[(fInfo.startIndex - 1) + index] = valueChars[index];
            }

            StringBuilder sb = new StringBuilder();

            foreach (char c in recordChars)
            {
                sb.Append(c);
            }

            // Writing through RecordText stores the text back into the DataRow. Any padding added
            // by the getter is saved along with it.
            this.RecordText = sb.ToString();
        }

        public void setFieldText(string fieldname, string val)
        {

            // An unknown field name does nothing. A record with no spec throws the schema's own
            // error.
            foreach (FieldInfo fInfo in SchemaMgr.getRecordInfo(this).recordFields)
            {
                if (fInfo.name.Trim() == fieldname.Trim())
                {
                    this.setFieldText(fInfo, val);

                    return;
                }
            }


        }

        /// <summary>
        /// The same as the FieldInfo overload but with an explicit 1-based start. A start past the
        /// record's end throws inside the loop.
        /// </summary>
        public void setFieldText(int startIndex, int lenght, string val)
        {
            if (val.Length != lenght) throw new Exception("The field value's length must be equal to the FieldInfo length");

            string fullText = this.RecordText;

            char[] recordChars = fullText.ToCharArray();

            char[] valueChars = val.ToCharArray();

            for (int index = 0; index < lenght; index++)
            {
                recordChars[(startIndex - 1) + index] = valueChars[index];
            }

            StringBuilder sb = new StringBuilder();

            foreach (char c in recordChars)
            {
                sb.Append(c);
            }

            // The text is written back only here, so a throw earlier in the method leaves the
            // stored record unchanged.
            this.RecordText = sb.ToString();
        }
    }
}
