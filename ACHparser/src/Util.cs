/*
 * Holds the static helpers the ACH editor uses to format fields, recompute batch and file control
 * totals, classify entries, keep the file padded to whole blocks, and track recently opened files.
 * FixBatchControl and FixFileControl walk the record tree from a header through its children and
 * write zero-padded totals through LeftpadNumeric; the file entry hash is built from the entry
 * hash already stored in each batch control, so batch controls need fixing before the file
 * control. FixPadding strips rows of nines and appends new ones built by getPaddingString. The IAT
 * helpers search an entry, its parent and its addenda through SchemaMgr field names, and the
 * recent-file helpers share an XML file next to the executable.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;

#endregion

namespace ACHparser
{
    internal class Util
    {
        /// <summary>
        /// Prepends zeros until the text reaches the field length, so 42 in a six-character field
        /// becomes 000042; text already longer than the field is returned unchanged, not truncated.
        /// </summary>
        public static string LeftpadNumeric(FieldInfo fInfo, int value)
        {
            string padded = value.ToString();
            while (padded.Length < fInfo.Length)
            {
                padded = "0" + padded;
            }

            return padded;
        }

        /// <summary>
        /// Same zero padding as the field-based overload but with an explicit width, for values
        /// that are not tied to a schema field.
        /// </summary>
        public static string LeftpadNumeric(int RequiredLength, int value)
        {
            string padded = value.ToString();
            while (padded.Length < RequiredLength)
            {
                padded = "0" + padded;
            }

            return padded;
        }

        public static string LeftpadNumeric(int RequiredLength, long value)
        {
            string padded = value.ToString();
            while (padded.Length < RequiredLength)
            {
                padded = "0" + padded;
            }

            return padded;
        }

        public static string LeftpadNumeric(FieldInfo fInfo, long value)
        {
            string padded = value.ToString();
            while (padded.Length < fInfo.Length)
            {
                padded = "0" + padded;
            }

            return padded;
        }

        /// <summary>
        /// The generator is seeded with a fixed value, so every call with the same length returns
        /// the same digit string.
        /// </summary>
        public static string getRandomNumeric(int lenght)
        {
            var rstring = new StringBuilder();
            var r = new Random(300);
            for (int i = 0; i < lenght; i++)
            {
                int val = r.Next();
                if (val > 10)
                {
                    // Large values are reduced to their last decimal digit so each step appends
                    // one character.
                    int valst = val%10;
                    rstring.Append(valst.ToString());
                }
                else
                {
                    rstring.Append(val.ToString());
                }
            }
            return rstring.ToString();
        }

        /// <summary>
        /// Returns the requested number of spaces; zero or a negative length yields an empty
        /// string.
        /// </summary>
        public static string getEmptyString(int lenght)
        {
            var rstring = new StringBuilder();

            for (int i = 0; i < lenght; i++)
            {
                rstring.Append(' ');
            }
            return rstring.ToString();
        }

        /// <summary>
        /// Builds one full record of nines; FixPadding appends these rows and strips rows that
        /// begin with a run of nines.
        /// </summary>
        public static string getPaddingString()
        {
            var rstring = new StringBuilder();

            for (int i = 0; i < FileConstants.FILE_RECORD_LENGTH; i++)
            {
                rstring.Append('9');
            }
            return rstring.ToString();
        }

        /// <summary>
        /// Checks the flags in a fixed order, so a record that sets several gets the first label;
        /// anything that is not an entry detail, or sets none of the flags, gets an empty string.
        /// </summary>
        public static string getEntryDetailTransactionType(RecordBase record)
        {
            if (record.IsEntryDetail)
            {
                if (record.IsRegularReturn)
                {
                    return "Regular Return";
                }
                if (record.IsDishonoredReturn)
                {
                    return "Dishonored Return";
                }
                if (record.IsContestedDishonoredReturn)
                {
                    return "Contested Dishonored Return";
                }
                if (record.IsNOC)
                {
                    return "Notification of Change";
                }
                if (record.IsRefusedNOC)
                {
                    return "Refused Notification of Change";
                }
            }

            return "";
        }

        /// <summary>
        /// Maps a two-character transaction code to display text; codes that are not listed, and a
        /// few listed ones, return an empty string.
        /// </summary>
        public static string getDescriptionForTransactionCode(String TransactionCode)
        {
            string returnstr = "";

            switch (TransactionCode)
            {
                case "20":
                    returnstr = "";
                    break;
                case "21":
                    returnstr = "Return/NOC: Checking (Credit)";
                    break;
                case "22":
                    returnstr = "Checking Deposit (Credit)";
                    break;
                case "23":
                    returnstr = "Pre-Note: Checking Deposit (Credit)";
                    break;
                case "24":
                    returnstr = "Checking Zero Dollar with Remittance Data (Credit)";
                    break;
                case "25":
                    returnstr = "";
                    break;
                case "26":
                    returnstr = "Return/NOC: Checking (Debit)";
                    break;
                case "27":
                    returnstr = "Checking Payment (Debit)";
                    break;
                case "28":
                    returnstr = "Pre-Note: Checking Payment (Debit)";
                    break;
                case "29":
                    returnstr = "Checking Zero Dollar with Remittance Data (Debit)";
                    break;
                case "30":
                    returnstr = "";
                    break;
                case "31":
                    returnstr = "Return/NOC: Savings (Credit)";
                    break;
                case "32":
                    returnstr = "Savings Deposit (Credit)";
                    break;
                case "33":
                    returnstr = "Pre-Note: Savings Deposit (Credit)";
                    break;
                case "34":
                    returnstr = "Savings Zero Dollar with Remittance Data (Credit)";
                    break;
                case "35":
                    returnstr = "";
                    break;
                case "36":
                    returnstr = "Return/NOC: Savings (Debit)";
                    break;
                case "37":
                    returnstr = "Savings Payment (Debit)";
                    break;
                case "38":
                    returnstr = "Pre-Note: Savings Payment (Debit)";
                    break;
                case "39":
                    returnstr = "Savings Zero Dollar with Remittance Data (Debit)";
                    break;
                case "41":
                    returnstr = "Return/NOC: General Ledger (Credit)";
                    break;
                case "42":
                    returnstr = "General Ledger Deposit (Credit)";
                    break;
                case "43":
                    returnstr = "Pre-Note: General Ledger Deposit (Credit)";
                    break;
                case "44":
                    returnstr = "General Ledger Zero Dollar with Remittance Data (Credit)";
                    break;
                case "46":
                    returnstr = "Return/NOC: General Ledger (Debit)";
                    break;
                case "47":
                    returnstr = "General Ledger Payment (Debit)";
                    break;
                case "48":
                    returnstr = "Pre-Note: General Ledger Payment (Debit)";
                    break;
                case "49":
                    returnstr = "General Ledger Zero Dollar with Remittance Data (Debit)";
                    break;
                case "51":
                    returnstr = "Return/NOC: Loan Account (Credit)";
                    break;
                case "52":
                    returnstr = "Loan Account Deposit (Credit)";
                    break;
                case "53":
                    returnstr = "Pre-Note: Loan Account Deposit (Credit)";
                    break;
                case "54":
                    returnstr = "Loan Account Zero Dollar with Remittance Data (Credit)";
                    break;
                case "55":
                    returnstr = "Loan Account (Debit)";
                    break;
                case "56":
                    returnstr = "Return/NOC: Loan Account (Debit)";
                    break;
                case "81":
                    returnstr = "Credit for ACH debits originated";
                    break;
                case "82":
                    returnstr = "Debit for ACH credits originated";
                    break;
                case "83":
                    returnstr = "Credit for ACH credits received";
                    break;
                case "84":
                    returnstr = "Debit for ACH debits received";
                    break;
                case "85":
                    returnstr = "Credit for ACH credits in rejected batches";
                    break;
                case "86":
                    returnstr = "Debit for ACH debits in rejected batches";
                    break;
                case "87":
                    returnstr = "Summary credit for respondent ACH activity";
                    break;
                case "88":
                    returnstr = "Summary debit for respondent ACH activity";
                    break;
            }
            return returnstr;
        }

        /// <summary>
        /// Accepts a batch header or batch control; any other record leaves batchHeader null and
        /// the loop throws NullReferenceException.
        /// </summary>
        public static long ComputeBatchEntryHash(RecordBase rec)
        {
            // Both accepted inputs resolve to the batch header, because the entries hang off the
            // header's children.
            RecordBase batchHeader = null;

            if (rec.IsBatchHeader)
            {
                batchHeader = rec;
            }
            else {
                if (rec.IsBatchControl)
                {
                    batchHeader = rec.headerRecord;
                }
            }

            long hash = 0;
            foreach (RecordBase child in batchHeader.children)
            {
                // Each entry's eight-character field at 4 is added to the sum; text that does not
                // parse is skipped rather than failing the whole hash.
                String strRT = child.getFieldText(4, 8);
                long longRT;
                if (long.TryParse(strRT.Trim(), out longRT))
                {
                    hash = hash + longRT;
                }
            }

            string hashText = hash.ToString();
            // Only the rightmost ten digits are kept, so a sum of 12345678901 gives 2345678901.
            if (hashText.Length > 10)
            {
                string rightSubString = hashText.Substring(hashText.Length - 10, 10);
                return long.Parse(rightSubString);
            }

            return hash;
        }

        /// <summary>
        /// Rewrites the file control totals from the current batches. Only a file header or file
        /// control is accepted; anything else leaves fileControl null and fails on the schema lookup.
        /// </summary>
        public static void FixFileControl(RecordBase rec)
        {
            RecordBase fileControl = null;
            if (rec.IsFileHeader)
            {
                fileControl = rec.controlRecord;
            }
            else
            {
                if (rec.IsFileControl)
                {
                    fileControl = rec;
                }
            }

            RecordInfo recInfo = SchemaMgr.getRecordInfo(fileControl);

            foreach (FieldInfo fInfo in recInfo.recordFields)
            {
                if (fInfo.name == "BatchCount")
                {
                    // The batch count is the number of children under the file header.
                    fileControl.setFieldText(fInfo,LeftpadNumeric(fInfo,fileControl.headerRecord.children.Count));
                    continue;
                }

                if (fInfo.name == "BlockCount")
                {
                    // Counts every row of the underlying table, padding rows included, and divides
                    // by ten with integer division, so 20 rows give 2 blocks and 25 rows also give
                    // 2.
                    int numOfLines = fileControl.recordRow.Table.Rows.Count;
                    int numOfBlocks = numOfLines / 10;
                    fileControl.setFieldText(fInfo,LeftpadNumeric(fInfo,numOfBlocks));
                    continue;
                }

                if (fInfo.name == "EntryAddendaCount")
                {
                    int entries = FileEntryAddendaCountValidator.getEntryAddendaCountFromFile(fileControl);

                    fileControl.setFieldText(fInfo, LeftpadNumeric(fInfo, entries));
                    continue;
                }

                if (fInfo.name == "EntryHash")
                {
                    long entryHash = 0;
                    // Adds the ten-character entry hash already stored in each batch control, so
                    // those values must be current before this runs; an unparsable batch hash adds
                    // nothing.
                    foreach (RecordBase batch in fileControl.headerRecord.children)
                    {
                        var batchHashText = batch.controlRecord.getFieldText(11, 10);
                        long batchHash;
                        if (long.TryParse(batchHashText.Trim(), out batchHash))
                        {
                            entryHash = entryHash + batchHash;
                        }
                    }

                    string entryHashcheckstring = entryHash.ToString();
                    // Keeps only the rightmost ten digits when the sum grows past ten, matching
                    // ComputeBatchEntryHash.
                    if (entryHashcheckstring.Length > 10)
                    {
                        string rightSubString = entryHashcheckstring.Substring(entryHashcheckstring.Length - 10, 10);
                        fileControl.setFieldText(fInfo, LeftpadNumeric(fInfo, long.Parse(rightSubString)));
                    }
                    else
                    {
                        fileControl.setFieldText(fInfo, LeftpadNumeric(fInfo, entryHash));
                    }
                    continue;
                }

                if (fInfo.name == "DebitTotalAmount")
                {
                    long total = FileTotalDebitsValidator.getTotalDebitsForFile(fileControl);
                    fileControl.setFieldText(fInfo, LeftpadNumeric(fInfo, total));
                    continue;
                }

                if (fInfo.name == "CreditTotalAmount")
                {
                    long total = FileTotalCreditsValidator.getTotalCreditsForFile(fileControl);
                    fileControl.setFieldText(fInfo, LeftpadNumeric(fInfo, total));
                    continue;
                }
            }
        }

        /// <summary>
        /// Accepts a batch header or batch control and rewrites the batch control's count, hash and
        /// totals from the header's current entries; any other record leaves batchControl null and
        /// fails on the schema lookup.
        /// </summary>
        public static void FixBatchControl(RecordBase rec)
        {
            RecordBase batchControl = null;
            if (rec.IsBatchHeader)
            {
                batchControl = rec.controlRecord;
            }
            else
            {
                if (rec.IsBatchControl)
                {
                    batchControl = rec;
                }
            }

            RecordInfo recInfo = SchemaMgr.getRecordInfo(batchControl);

            foreach (FieldInfo fInfo in recInfo.recordFields)
            {
                if (fInfo.name == "EntryAddendaCount")
                {
                    // The count comes from the batch header, which owns the entries and their
                    // addenda.
                    int entries = BatchEntryAddendaCountValidator.getChildCount(batchControl.headerRecord);
                    
                    batchControl.setFieldText(fInfo, LeftpadNumeric(fInfo, entries));
                    continue;
                }

                if (fInfo.name == "EntryHash")
                {
                    // This flag ends up true only if every entry's routing field
                    // parsed; a single non-numeric entry leaves the stored hash unchanged.
                    bool allRoutingPrefixesNumeric = true;
                    long entryHash = 0;
                    foreach (RecordBase entry in batchControl.headerRecord.children)
                    {
                        // The eight-character field at 4 of each entry is summed, the same slice
                        // ComputeBatchEntryHash uses.
                        var routingPrefix = entry.getFieldText(4, 8);
                        long RoutingNumberFirst8Dig;
                        if (long.TryParse(routingPrefix.Trim(), out RoutingNumberFirst8Dig))
                        {
                            entryHash = entryHash + RoutingNumberFirst8Dig;
                        }
                        else{
                            allRoutingPrefixesNumeric = false;
                        }
                    }

                    if(allRoutingPrefixesNumeric)
                    {
                        // Reduction of the raw sum is left to BatchEntryHashValidator so the
                        // written value follows the same rule the validator checks.
                        long hashvalue = BatchEntryHashValidator.formatEntryHash(entryHash);
                        batchControl.setFieldText(fInfo, LeftpadNumeric(fInfo, hashvalue));
                    }
                    continue;
                }

                if (fInfo.name == "DebitTotalAmount")
                {
                    long total = BatchTotalDebitsValidator.getTotalDeditsForBatchEntries(batchControl);
                    batchControl.setFieldText(fInfo, LeftpadNumeric(fInfo, total));
                    continue;
                }

                if (fInfo.name == "CreditTotalAmount")
                {
                    long total = BatchTotalCreditsValidator.getTotalCreditsForBatchEntries(batchControl);
                    batchControl.setFieldText(fInfo, LeftpadNumeric(fInfo, total));
                    continue;
                }
            }

            // Named fields are copied after the loop, so they match the header regardless of the
            // schema field order. The ODFI is read by position, as IAT headers name it
            // GO-Identification/ODFI.
            batchControl.setFieldText("BatchNumber", batchControl.headerRecord.getFieldText("BatchNumber"));
            batchControl.setFieldText("ServiceClassCode", batchControl.headerRecord.getFieldText("ServiceClassCode"));
            batchControl.setFieldText("ODFI", batchControl.headerRecord.getFieldText(80, 8));
        }

        /// <summary>
        /// Reads the second character of each child's three-character field at 2 and returns on the
        /// first that falls in 0 to 4; an empty batch returns false, and a child whose field is
        /// shorter than two characters throws.
        /// </summary>
        public static bool BatchHasCreditEntries(RecordBase record)
        {
            foreach (RecordBase child in record.children)
            {
                String Ttc = child.getFieldText(2, 3);
                char c = Ttc[1];
                switch (c)
                {
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Mirror of BatchHasCreditEntries for second characters 5 to 9; a batch holding both kinds
        /// returns true from both.
        /// </summary>
        public static bool BatchHasDebitEntries(RecordBase record)
        {
            foreach (RecordBase child in record.children)
            {
                String Ttc = child.getFieldText(2, 3);
                char c = Ttc[1];
                switch (c)
                {
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Stops at the first child flagged as an origination; children further down are not
        /// examined.
        /// </summary>
        public static bool BatchHasOriginationEntries(RecordBase batch)
        {
            foreach (RecordBase rec in batch.children)
            {
                if (rec.IsOrigination)
                {
                    return true;
                }
            }
            return false;
        }
        
        public static bool BatchIsCrossBorder(RecordBase batch)
        {
            // The two characters at 21 of the batch record are compared against three fixed pairs;
            // any other value, spaces included, returns false.
            string foreignExchangeIndicator = batch.getFieldText(21, 2);
            if (foreignExchangeIndicator == "FF" || foreignExchangeIndicator == "VF" || foreignExchangeIndicator == "FV")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each of the following Batch helpers scans the batch's direct children and returns true
        /// at the first one whose flag is set, and false for an empty batch.
        /// </summary>
        public static bool BatchHasRefusedNOCEntries(RecordBase batch)
        {
            foreach (RecordBase rec in batch.children)
            {
                if (rec.IsRefusedNOC)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool BatchHasRegularNOCEntries(RecordBase batch)
        {
            foreach (RecordBase rec in batch.children)
            {
                if (rec.IsNOC)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool BatchHasRegularReturns(RecordBase batch)
        {
            foreach (RecordBase rec in batch.children)
            {
                if (rec.IsRegularReturn)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool BatchHasDishonoredReturns(RecordBase batch)
        {
            foreach (RecordBase rec in batch.children)
            {
                if (rec.IsDishonoredReturn)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool BatchHasContestedDishonoredReturns(RecordBase batch)
        {
            foreach (RecordBase rec in batch.children)
            {
                if (rec.IsContestedDishonoredReturn)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a trace number as the eight characters at 80 of the batch header followed by a
        /// seven-digit sequence one past the highest numeric sequence among its entries; with
        /// existing sequences 0000003 and 0000007 the result ends in 0000008.
        /// </summary>
        public static string GetValidTraceNumber(RecordBase Batch)
        {
            int traceSuffix = 0;
            if (Batch.IsBatchHeader)
            {
                foreach (RecordBase ED in Batch.children)
                {
                    string tracenumber = ED.getFieldText(80, 15);
                    // The last seven of the fifteen trace characters form the sequence; a
                    // non-numeric sequence is ignored rather than aborting the scan.
                    string suffix = tracenumber.Substring(8, 7);
                    if (Rule.CheckIfNumeric(suffix))
                    {
                        int currIntSuffix = int.Parse(suffix);
                        if (currIntSuffix > traceSuffix)
                        {
                            traceSuffix = currIntSuffix;
                        }
                    }
                }
                // The increment happens only for a batch header, so any other record gets a
                // sequence of 0000000; a header with no entries gets 0000001.
                traceSuffix++;
            }
            // LeftpadNumeric does not truncate, so a sequence above 9999999 makes the trace longer
            // than fifteen characters.
            return Batch.getFieldText(80, 8) + LeftpadNumeric(7, traceSuffix);
        }

        /// <summary>
        /// Strips existing padding and re-adds enough rows of nines to make the row count a
        /// multiple of ten, with at least ten rows in total.
        /// </summary>
        public static void FixPadding(DataTable DataSource)
        {
            List<DataRow> ToRemove = new List<DataRow>();
            foreach (DataRow dRow in DataSource.Rows)
            {
                // Column 1 holds the record text; any row starting with this run of nines is
                // treated as padding and removed.
                if (dRow[1].ToString().StartsWith("99999999999999999999999999999999999999"))
                {
                    ToRemove.Add(dRow);
                }
            }

            // Removal happens in a second loop because deleting from Rows while enumerating it
            // would throw.
            foreach (DataRow dRow in ToRemove)
            {
                DataSource.Rows.Remove(dRow);
            }

            int count = DataSource.Rows.Count;
            int PaddingsReq = 0;
            // An empty or short table is padded up to ten rows, so 0 rows gain 10 and 7 rows gain
            // 3; otherwise 23 rows gain 7 and 20 rows gain none.
            if (count < 10)
            {
                PaddingsReq = 10 - count;
            }
            else if (count%10 != 0)
            {
                PaddingsReq = 10 - (count%10);
            }
            for (int i = 0; i < PaddingsReq; i++)
            {
                DataRow row = DataSource.NewRow();
                // Column 0 is set to the label Padding; the text in column 1 is what the strip
                // step above matches on.
                row[0] = "Padding";
                row[1] = getPaddingString();

                DataSource.Rows.Add(row);
            }
        }

        /// <summary>
        /// Only these four SEC codes allow more than one addenda record; the comparison is exact,
        /// so lowercase or padded codes return false.
        /// </summary>
        public static bool CanHaveMultipleAddendaRecords(string secCode)
        {
            if (secCode == "CTX" || secCode == "ENR" || secCode == "TRX" || secCode == "IAT")
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Appends spaces until the text reaches the field length; longer text is kept as is, not
        /// cut to the field.
        /// </summary>
        public static string RightPadSpace(FieldInfo fInfo, string value)
        {
            string padded = value.ToString();
            while (padded.Length < fInfo.Length)
            {
                padded = padded + ' ';
            }

            return padded;
        }

        public static string RightPadSpace(int length, string value)
        {
            string padded = value.ToString();
            while (padded.Length < length)
            {
                padded = padded + ' ';
            }

            return padded;
        }

        /// <summary>
        /// Classifies a code by its second character, so 22 counts as a credit and 27 does not; a
        /// code shorter than two characters throws.
        /// </summary>
        public static bool IsCreditTransactionCode(string tCode)
        {
            char c = tCode[1];
            switch (c)
            {
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Adds filePath as the newest entry in RecentFiles.xml, keeping the list at no more than
        /// ten entries and each path at most once; returns false if the file cannot be created,
        /// read or saved.
        /// </summary>
        public static bool SaveRecentFile(string filePath)
        {
            // A missing file is first created with an empty Files root so the load below always
            // has a document element.
            if (!System.IO.File.Exists(Application.StartupPath + "/RecentFiles.xml"))
            {
                try
                {
                    XmlDocument x_DOC = new XmlDocument();
                    XmlElement x_FilesRoot = x_DOC.CreateElement("Files");
                    x_DOC.AppendChild(x_FilesRoot);
                    x_DOC.Save(Application.StartupPath + "/RecentFiles.xml");
                }
                catch (Exception)
                {
                    return false;
                }
            }
            
            try
            {
                XmlDocument x_DOC = new XmlDocument();
                // Clearing the resolver stops XmlDocument from fetching external resources named
                // in the file while loading.
                x_DOC.XmlResolver = null;
                x_DOC.Load(Application.StartupPath + "/RecentFiles.xml");

                XmlElement x_FilesRoot = x_DOC.DocumentElement;
                // When ten or more entries exist the first, oldest one is dropped before
                // deduplication, so re-adding a path already in a full list can leave nine entries
                // plus the new one.
                if (x_FilesRoot.ChildNodes.Count > 9)
                {
                    x_FilesRoot.RemoveChild(x_FilesRoot.FirstChild);
                }

                // Matching nodes are gathered first and removed afterwards, since removing
                // children while enumerating ChildNodes would skip nodes.
                List<XmlNode> duplicateNodes = new List<XmlNode>();
                foreach (XmlNode xn in x_FilesRoot.ChildNodes)
                {
                    if (xn.Name == "File" && xn.Attributes != null && xn.Attributes["path"] != null && xn.Attributes["path"].Value == filePath)
                    {
                        duplicateNodes.Add(xn);
                    }
                }
                foreach (XmlNode xn in duplicateNodes)
                {
                    x_DOC.DocumentElement.RemoveChild(xn);
                }

                // This intermediate save persists the trimmed list even if building the new entry
                // fails.
                x_DOC.Save(Application.StartupPath + "/RecentFiles.xml");

                XmlElement x_EntryNode = x_DOC.CreateElement("File");
                XmlAttribute x_Path = x_DOC.CreateAttribute("path");

                x_Path.Value = filePath;

                x_EntryNode.Attributes.Append(x_Path);
                // New entries go to the end, so file order runs from oldest to newest.
                x_FilesRoot.AppendChild(x_EntryNode);

                x_DOC.Save(Application.StartupPath + "/RecentFiles.xml");

                return true;
            }
            catch (Exception )
            {
               
            }
            return false;
        }

        /// <summary>
        /// Returns the path attribute of every child of the Files root in file order, oldest first;
        /// a missing file is created empty and yields an empty list.
        /// </summary>
        public static List<string> GetRecentFiles()
        {
            List<string> x_FilesCollection = new List<string>();
            if (!System.IO.File.Exists(Application.StartupPath + "/RecentFiles.xml"))
            {
                try
                {
                    XmlDocument x_DOC = new XmlDocument();
                    XmlElement x_FilesRoot = x_DOC.CreateElement("Files");
                    x_DOC.AppendChild(x_FilesRoot);
                    x_DOC.Save(Application.StartupPath + "/RecentFiles.xml");
                }
                catch (Exception )
                {
                    return x_FilesCollection;
                }
            }

            try
            {
                XmlDocument x_DOC = new XmlDocument();
                x_DOC.XmlResolver = null;
                x_DOC.Load(Application.StartupPath + "/RecentFiles.xml");

                XmlElement x_FilesRoot = x_DOC.DocumentElement;
               foreach (XmlNode File in x_FilesRoot.ChildNodes)
               {
                   // A child without a path attribute throws here; the catch below then returns
                   // only the paths read before it.
                   x_FilesCollection.Add(File.Attributes["path"].Value);
               }
             }
            catch (Exception )
            {
               
            }
            return x_FilesCollection;
        }

        /// <summary>
        /// Opens a file or link with the desktop's program for it. Mono's shell start never hands a
        /// document or link on to xdg-open, so xdg-open is named there.
        /// </summary>
        public static void ShellOpen(string target)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // The target is wrapped in double quotes so a path containing spaces reaches
                // xdg-open as one argument.
                System.Diagnostics.Process.Start("xdg-open", "\"" + target + "\"");
            }
            else
            {
                System.Diagnostics.Process.Start(target);
            }
        }

        /// <summary>
        /// Checks the first three characters of each addenda under an IAT entry against the allowed
        /// type prefixes and returns true only when none fail.
        /// </summary>
        public static bool IsAddendaValidForIATEntry(RecordBase entryDetail, out List<string> errors)
        {
            errors = new List<string>();
            var validAddendaTypes = new List<string> { "710", "711", "712", "713", "714", "715", "716", "717", "718", "799", "798" };
            foreach (var child in entryDetail.children)
            {
                string addendaType = child.RecordText.Substring(0, 3);
                if(!validAddendaTypes.Contains(addendaType))
                {
                    // One copy of the same message is added per invalid addenda, so the error
                    // count equals the number of bad addenda records.
                    errors.Add("One or more addenda transactions contain an invalid AddendaType code.\r\n                                 The addendaType field in each (IAT) addenda record must contain one of the following values.\r\n                                 (10, 11, 12, 13, 14, 15, 16, 17, 18, 99), Please correct this before proceeding with this operation.");                    
                }

            }
            return errors.Count == 0;
        }

        /// <summary>
        /// Fills addendaTable with the entry's addenda texts plus a blank default for each of the
        /// nine listed prefixes the entry lacks, sorted by text, and always returns true.
        /// </summary>
        public static bool PrepareIATAddendaTable(ref DataTable addendaTable, RecordBase entry)
        {
            var allAddendaRecords = new List<string>{"710","711","712","713","714","715","716","717","718"};
            var existingAddendaRecords = new List<string>();
            foreach (var child in entry.children)
            {
                existingAddendaRecords.Add(child.RecordText);
            }

            // A prefix counts as present if any existing addenda text starts with it, so existing
            // records are never replaced by defaults.
            foreach (var subString in allAddendaRecords)
            {
                if (!checkIfStartsWithSubString(subString, existingAddendaRecords))
                {
                    existingAddendaRecords.Add(getDefaultIATRecordString(subString, entry));
                }                
            }
            // Sorting by full text puts the records in prefix order, because each text begins with
            // its three-character type prefix.
            existingAddendaRecords.Sort();
            foreach (var s in existingAddendaRecords)
            {
                var addendaRow = addendaTable.NewRow();
                addendaRow[1] = s;
                // EntryID is set to 0 on every row; only column 1 carries the record text.
                addendaRow["EntryID"] = 0;
                addendaTable.Rows.Add(addendaRow);
            }

            return true;
        }

        /// <summary>
        /// Returns the requested number of spaces, exactly as getEmptyString does for the same
        /// length.
        /// </summary>
        public static string get94CharEmptyString(int lenght)
        {
            var rstring = new StringBuilder();

            for (int i = 0; i < lenght; i++)
            {
                rstring.Append(' ');
            }
            return rstring.ToString();
        }

        /// <summary>
        /// Produces a 94-character addenda line: the three-character prefix, spaces, and the last
        /// seven characters taken from the entry's seven-character field at 88.
        /// </summary>
        public static string getDefaultIATRecordString(string first3Digits, RecordBase record)
        {
            string s;
            s = first3Digits + getEmptyString(91);
            // The prefix plus 91 spaces gives 94 characters; cutting to 87 and appending the seven
            // characters from the entry keeps the total at 94.
            s = s.Substring(0, 87) + record.getFieldText(88, 7);
            return s;
        }
        
        /// <summary>
        /// Only the probe is trimmed, so leading spaces in the items themselves still prevent a
        /// match.
        /// </summary>
        public static bool checkIfStartsWithSubString(string subString, List<string> items)
        {
            foreach (var item in items)
            {
                if (item.StartsWith(subString.Trim()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads a six-character YYMMDD value and returns DateTime.MinValue when it is not all
        /// digits or not a real calendar date; input shorter than six characters throws on the
        /// slicing before any check.
        /// </summary>
        public static DateTime getDateObject(string effectiveEntryDate)
        {
            var resulrDate = DateTime.MinValue;
            long value;
            // The pieces are cut before the numeric check, and then reassembled as month/day/year
            // for the parse below.
            var year = effectiveEntryDate.Substring(0, 2);
            var month = effectiveEntryDate.Substring(2, 2);
            var day = effectiveEntryDate.Substring(4, 2);

            if (long.TryParse(effectiveEntryDate, out value))
            {
                // The month/day/year string is parsed in that order whatever the culture.
                DateTime.TryParse(month + "/" + day + "/" + year, CultureInfo.InvariantCulture, DateTimeStyles.None, out resulrDate);
            }
            return resulrDate;
            
        }

        /// <summary>
        /// Turns a whole number of cents into currency text, so 12345 becomes 123.45 and 5 becomes
        /// 0.05; text that does not convert returns an empty string.
        /// </summary>
        public static string getAmount(string amount)
        {
            long intAmount;
            string amountText, dollars, cents;
            double amountValue;
            try
            {
                intAmount = Convert.ToInt64(amount);
                // Padding to three digits guarantees at least one dollar digit before the two cent
                // digits.
                var actualamtstring = intAmount.ToString().PadLeft(3, '0');
                dollars = actualamtstring.Substring(0, actualamtstring.Length - 2);
                cents = actualamtstring.Substring(actualamtstring.Length - 2, 2);
                amountText = dollars + "." + cents;
                amountValue = Convert.ToDouble(amountText, CultureInfo.InvariantCulture);
                // Formatting uses the current culture's currency pattern and then trims only
                // dollar signs from the ends, so other currency symbols remain.
                return String.Format("{0:C}", amountValue).Trim(new[] {'$'});
            }
            catch (Exception)
            {

            }
            return string.Empty;

        }

	    /// <summary>
	    /// Collects every PaymentRelatedInfo field from the entry's parent record, then the entry,
	    /// then each addenda in order; a failure partway returns what was gathered so far.
	    /// </summary>
	    public static List<string> getAllIATPaymentInfo(RecordBase record)
        {
            var addendaInfoCollection =  new List<string>();

            RecordBase parentRecord = null;
            RecordBase originalRecord = record;
            RecordInfo recordInfo = new RecordInfo();

            // Anything other than an IAT entry detail is rejected with an exception before any
            // lookup.
            if(record.SecCode != "IAT" || !record.IsEntryDetail)
            {      
                throw new InvalidOperationException("Only EntryDetail (IAT) record objects should be passed as arguments to this function");
            }
            
            if (record != null)
            {
                // For an addenda the entry is its parent, so parentRecord always resolves to the
                // record above the entry.
                if (record.IsAddenda)
                {
                    originalRecord = record.parent;
                }
                parentRecord = originalRecord.parent;
            }
            
            try
            {
                recordInfo = SchemaMgr.getRecordInfo(parentRecord);
                foreach (FieldInfo info in recordInfo.recordFields)
                {
                    if (info.name.Trim() == "PaymentRelatedInfo")
                    {
                        addendaInfoCollection.Add(parentRecord.getFieldText(info));
                    }
                }

                recordInfo = SchemaMgr.getRecordInfo(record);
                foreach (FieldInfo info in recordInfo.recordFields)
                {
                    if (info.name.Trim() == "PaymentRelatedInfo")
                    {
                        addendaInfoCollection.Add(record.getFieldText(info));
                    }
                }

                foreach (RecordBase rec in record.children)
                {
                    recordInfo = SchemaMgr.getRecordInfo(rec);
                    foreach (FieldInfo info in recordInfo.recordFields)
                    {
                        if (info.name.Trim() == "PaymentRelatedInfo")
                        {
                            addendaInfoCollection.Add(rec.getFieldText(info));
                        }
                    }
                }
            }
            catch (Exception){}
            return addendaInfoCollection;
        }

        /// <summary>
        /// Returns the addenda under an IAT entry whose schema contains a CorrespondentBankName
        /// field, in child order.
        /// </summary>
        public static List<RecordBase> GetIATCorrespondentBanks(RecordBase record)
        {
            var correspondentBankCollection = new List<RecordBase>();
            RecordBase parentRecord = null;
            RecordBase originalRecord = record;
            RecordInfo recordInfo = new RecordInfo();

            if (record.SecCode != "IAT" || !record.IsEntryDetail)
            {
                throw new InvalidOperationException("Only EntryDetail (IAT) record objects should be passed as arguments to this function");
            }

            if (record != null)
            {
                if (record.IsAddenda)
                {
                    originalRecord = record.parent;
                }
                parentRecord = originalRecord.parent;
            }

            try
            {
                foreach (RecordBase rec in record.children)
                {
                    recordInfo = SchemaMgr.getRecordInfo(rec);
                    foreach (FieldInfo info in recordInfo.recordFields)
                    {
                        if (info.name.Trim() == "CorrespondentBankName")
                        {
                            // A record is added once per matching field, so a schema naming that
                            // field twice would list the same record twice.
                            correspondentBankCollection.Add(rec);
                        }
                    }
                }

            }
            catch (Exception) { }
            return correspondentBankCollection;
        }

        /// <summary>
        /// Computes the ninth digit of a routing number from its first eight using repeating
        /// weights 3, 7 and 1, returning the digit that brings the weighted sum to a multiple of
        /// ten.
        /// </summary>
        public static int CalcCheckDigit(string rt)
        {
            if (rt.Length != 8)
            {
                throw new ArgumentException("invalid RT number");
            }
            try
            {
                int digit1 = Int32.Parse(rt.Substring(0, 1));
                int digit2 = Int32.Parse(rt.Substring(1, 1));
                int digit3 = Int32.Parse(rt.Substring(2, 1));
                int digit4 = Int32.Parse(rt.Substring(3, 1));
                int digit5 = Int32.Parse(rt.Substring(4, 1));
                int digit6 = Int32.Parse(rt.Substring(5, 1));
                int digit7 = Int32.Parse(rt.Substring(6, 1));
                int digit8 = Int32.Parse(rt.Substring(7, 1));
                // For 01100001 the weighted sum is 3×0 + 7×(1+0+1) + (1+0) = 15, so the check
                // digit is 10 − 5 = 5.
                int summation = 3*(digit1 + digit4 + digit7) + 7*(digit2 + digit5 + digit8) + (digit3 + digit6);
                int CheckDigit = 10 - (summation%10);
                // A sum already divisible by ten gives 10 here, which is folded back to 0 so the
                // result is always one digit.
                if (CheckDigit == 10)
                    CheckDigit = 0;
                return CheckDigit;
            }
            catch
            {
                throw new ArgumentException("invalid RT number");
            }
        }

        /// <summary>
        /// Returns the text of the first field whose trimmed name matches, searching the parent
        /// record, then the entry itself, then its addenda in child order; no match, or any
        /// failure, yields an empty string.
        /// </summary>
        public static string FindFieldTextFromIATrecord(string fieldName, RecordBase record)
        {
            RecordBase parentRecord = null;
            RecordBase originalRecord = record;
            RecordInfo recordInfo = new RecordInfo();
            
            if(record.SecCode != "IAT" || !record.IsEntryDetail)
            {      
                throw new InvalidOperationException("Only EntryDetail (IAT) record objects should be passed as arguments to this function");
            }
            
            if (record != null)
            {
                if (record.IsAddenda)
                {
                    originalRecord = record.parent;
                }
                parentRecord = originalRecord.parent ;
            }
            
            try
            {
                recordInfo = SchemaMgr.getRecordInfo(parentRecord);
                foreach (FieldInfo info in recordInfo.recordFields)
                {
                    // Because the parent is searched first, a field name shared with the entry
                    // returns the parent's value.
                    if (info.name.Trim() == fieldName.Trim())
                    {
                        return parentRecord.getFieldText(info);
                    }
                }

                recordInfo = SchemaMgr.getRecordInfo(record);
    	        foreach (FieldInfo info in recordInfo.recordFields)
                {
                    if (info.name.Trim() == fieldName.Trim())
                    {
                        return record.getFieldText(info);
                    }
                }

                foreach (RecordBase rec in record.children)
                {
                    recordInfo = SchemaMgr.getRecordInfo(rec);
                    foreach (FieldInfo info in recordInfo.recordFields)
                    {
                        if (info.name.Trim() == fieldName.Trim())
                        {
                            return rec.getFieldText(info);
                        }
                    }
                }
            }
            catch (Exception) { }
            return string.Empty;
        }
    }
}
