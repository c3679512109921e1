/*
 * Turns a parsed tree of ACH records into comma-separated report text: a file header owns batch
 * headers, which own entry details, which own addenda, and each header points to its control
 * record. Print chooses a record and walks up its parents, so the output holds the whole file but
 * only the branch leading to that record. Each level has a recursive printer that fills in all its
 * children and a non-recursive one that leaves PrintMgr.RecurseReplaceTokens in its text for the
 * caller to replace. Amounts, dates and times are reformatted from fixed-position fields with the
 * current culture, and entry rows may look up the receiving bank's name.
 */
using System;
using System.Text;
using System.Data;
using System.Globalization;
using System.Windows;
using System.IO;
using System.Windows.Forms;
using Xheo.Licensing;
namespace ACHparser
{
    class CSVExportMgr
    {
        /// <summary>
        /// Returns the report for the branch that holds the given record, or an empty string for
        /// any other record type. Ancestors are printed non-recursively, and the child's text
        /// replaces each ancestor's token from the inside out. For an addenda, the addenda text
        /// goes into its entry, the entry into its batch, and the batch into the file. Sibling
        /// entries and batches are left out.
        /// </summary>
        static public string Print(RecordBase record)
        {
            if (record.IsFileHeader)
            {
                // A file header has no parent, so the full recursive print already covers every
                // batch, entry and addenda below it.
                return PrintFileRecursive(record);
            }
            if (record.IsBatchHeader)
            {
                string batchText = PrintBatchRecursive(record);
                // The batch's parent is the file header, and its template carries the token that
                // the batch text replaces.
                string fileText = PrintFileNonRecursive(record.parent);


                fileText = fileText.Replace(PrintMgr.RecurseReplaceTokens, batchText);
                return fileText;
            }

            if (record.IsEntryDetail)
            {
                string entryText = PrintEntryRecursive(record);
                string batchText = PrintBatchNonRecursive(record.parent);
                // The entry text goes into the batch's token before the batch is put into the
                // file. Doing it the other way round would leave the batch's own token in the
                // output.
                batchText = batchText.Replace(PrintMgr.RecurseReplaceTokens, entryText);

                string fileText = PrintFileNonRecursive(record.parent.parent);
                fileText = fileText.Replace(PrintMgr.RecurseReplaceTokens, batchText);
                return fileText;
            }

            if (record.IsAddenda)
            {
                string addendaText = PrintAddenda(record);
                string entryText = PrintEntryNonRecursive(record.parent);
                // PrintAddenda's text holds no token, so after this replacement the entry level
                // needs no more substitution.
                entryText = entryText.Replace(PrintMgr.RecurseReplaceTokens, addendaText);

                string batchText = PrintBatchNonRecursive(record.parent.parent);
                batchText = batchText.Replace(PrintMgr.RecurseReplaceTokens, entryText);

                string fileText = PrintFileNonRecursive(record.parent.parent.parent);
                fileText = fileText.Replace(PrintMgr.RecurseReplaceTokens, batchText);
                return fileText;

            }
            if (record.IsFileControl)
            {
                // A file control record prints the same as its header, so selecting either end of
                // the file gives identical output.
                return PrintFileRecursive(record.headerRecord);

            }

            if (record.IsBatchControl)
            {
                // A batch control record is printed through its header, so the result matches
                // selecting the batch header itself.
                string batchText = PrintBatchRecursive(record.headerRecord);
                string fileText = PrintFileNonRecursive(record.headerRecord.parent);
                fileText = fileText.Replace(PrintMgr.RecurseReplaceTokens, batchText);
                return fileText;
            }
            return "";
        }
        /// <summary>
        /// Builds the file section and puts the fully expanded text of every batch into the
        /// template's token. A file with no batches replaces the token with an empty string.
        /// </summary>
        static public string PrintFileRecursive(RecordBase record)
        {
            // Field positions are fixed offsets into the file header line. Destination and origin
            // are 10 characters each, the creation date is 6 and the time is 4.
            string ImmediateDestination = record.getFieldText(4, 10);
            string ImmediateOrigin = record.getFieldText(14, 10);

            string CreateDate = FormatDate(record.getFieldText(24, 6));
            string CreateTime = FormatTime(record.getFieldText(30, 4));
            string FileIDModifier = record.getFieldText(34, 1);

            // The batch count is the number of child records under the header, not a value read
            // from the file control record.
            string BatchCount = record.children.Count.ToString(); ;
            string TotalDebits = getTotalDebitsFile(record);
            string TotalCredits = getTotalCreditsFile(record);

            StringBuilder sb;

            sb = new StringBuilder();
            foreach (RecordBase batch in record.children)
            {
                sb.Append(PrintBatchRecursive(batch));
            }

            string s = string.Format(FilePrintTemplate, ImmediateDestination, ImmediateOrigin, CreateDate, CreateTime,
                                     FileIDModifier, BatchCount, TotalDebits, TotalCredits);
            // The token is replaced only after string.Format runs, so braces inside batch text are
            // never read as format items.
            s = s.Replace(PrintMgr.RecurseReplaceTokens, sb.ToString());

            return s;
        }
        /// <summary>
        /// Produces the same header text as PrintFileRecursive but keeps the token in place, so
        /// Print can insert a single batch into it.
        /// </summary>
        static public string PrintFileNonRecursive(RecordBase record)
        {
            string ImmediateDestination = record.getFieldText(4, 10);
            string ImmediateOrigin = record.getFieldText(14, 10);

            string CreateDate = FormatDate(record.getFieldText(24, 6));
            string CreateTime = FormatTime(record.getFieldText(30, 4));
            string FileIDModifier = record.getFieldText(34, 1);

            string BatchCount = record.children.Count.ToString(); ;
            string TotalDebits = getTotalDebitsFile(record);
            string TotalCredits = getTotalCreditsFile(record);



            return string.Format(FilePrintTemplate, ImmediateDestination, ImmediateOrigin, CreateDate, CreateTime,
                                     FileIDModifier, BatchCount, TotalDebits, TotalCredits);
        }
        /// <summary>
        /// Builds one batch section with every entry of the batch expanded. It requires a parent,
        /// to get the batch number, and a control record, to get the entry and addenda count.
        /// </summary>
        static public string PrintBatchRecursive(RecordBase record)
        {

            // The batch number is the batch's 1-based position among its file's batches. If the
            // batch is not in that list, IndexOf returns -1 and the number becomes 0.
            int iBatchNo = record.parent.children.IndexOf(record) + 1; ;
            string CompanyName = record.getFieldText(5, 16);
            string CompanyIdentification = record.getFieldText(41, 10);
            string ODFI = record.getFieldText(80, 8);
            string EffectiveEntryDate = FormatDate(record.getFieldText(70, 6));


            // The entry and addenda count is copied as raw text from the batch control record, so
            // it keeps its zero padding.
            string EntryAddendaCount = record.controlRecord.getFieldText(5, 6);

            string TotalDebits = getTotalDebitsBatch(record);
            string TotalCredits = getTotalCreditsBatch(record);

            StringBuilder sb = new StringBuilder();
            foreach (RecordBase entry in record.children)
            {
                sb.Append(PrintEntryRecursive(entry));
            }
            string s = string.Format(BatchStringTemplate, record.SecCode, iBatchNo.ToString(), CompanyName, CompanyIdentification,
                                     ODFI, EffectiveEntryDate, EntryAddendaCount, TotalDebits, TotalCredits);
            s = s.Replace(PrintMgr.RecurseReplaceTokens, sb.ToString());
            return s;
        }
        /// <summary>
        /// Matches PrintBatchRecursive but leaves the token for Print to replace with a single
        /// entry.
        /// </summary>
        static public string PrintBatchNonRecursive(RecordBase record)
        {

            int iBatchNo = record.parent.children.IndexOf(record) + 1; ;
            string CompanyName = record.getFieldText(5, 16);
            string CompanyIdentification = record.getFieldText(41, 10);
            string ODFI = record.getFieldText(80, 8);
            string EffectiveEntryDate = FormatDate(record.getFieldText(70, 6));


            string EntryAddendaCount = record.controlRecord.getFieldText(5, 6);

            string TotalDebits = getTotalDebitsBatch(record);
            string TotalCredits = getTotalCreditsBatch(record);


            return string.Format(BatchStringTemplate, record.SecCode, iBatchNo.ToString(), CompanyName, CompanyIdentification,
                                     ODFI, EffectiveEntryDate, EntryAddendaCount, TotalDebits, TotalCredits);
        }
        /// <summary>
        /// Builds one entry detail section and appends the text of each addenda. The RDFI routing
        /// prefix is passed on for the bank-name lookup.
        /// </summary>
        static public string PrintEntryRecursive(RecordBase record)
        {
            string TransactionCode;
            string RDFIdfifirst9;
            string AccountNumber = "";
            string Amount;
            string Name;
            string TraceID;

            TransactionCode = record.getFieldText(2, 2);
            RDFIdfifirst9 = record.getFieldText(4, 9);
            // ADV entries hold a 15-character account number at offset 13. Other SEC codes hold 17
            // characters there.
            if (record.SecCode == "ADV")
                AccountNumber = record.getFieldText(13, 15);
            else
                AccountNumber = record.getFieldText(13, 17);

            Amount = GetAmountEntry(record);
            TraceID = record.getFieldText(80, 15);
            Name = GetName(record);
            StringBuilder sb = new StringBuilder();
            foreach (RecordBase addenda in record.children)
            {
                sb.Append(PrintAddenda(addenda));
            }

            // The format call receives nine arguments. string.Format ignores any argument that the
            // template never refers to.
            string s = string.Format(EntryTemplate, record.SecCode, TransactionCode, RDFIdfifirst9, AccountNumber, Amount, Name, TraceID,
                                     getBankDetails(RDFIdfifirst9), PrintMgr.GetIdentification(record));

            s = s.Replace(PrintMgr.RecurseReplaceTokens, sb.ToString());
            return s;
        }
        /// <summary>
        /// Matches PrintEntryRecursive but returns the entry with its token still present, for
        /// Print to fill with one addenda.
        /// </summary>
        static public string PrintEntryNonRecursive(RecordBase record)
        {
            string TransactionCode;
            string RDFIdfifirst9;
            string AccountNumber="";
            string Amount;
            string Name;
            string TraceID;

            TransactionCode = record.getFieldText(2, 2);
            RDFIdfifirst9 = record.getFieldText(4, 9);
            if (record.SecCode=="ADV")
                AccountNumber = record.getFieldText(13, 15);
            else
                AccountNumber = record.getFieldText(13, 17);
            Amount = GetAmountEntry(record);
            TraceID = record.getFieldText(80, 15);
            Name = GetName(record);


            return string.Format(EntryTemplate, record.SecCode, TransactionCode, RDFIdfifirst9, AccountNumber, Amount, Name, TraceID,
                                     getBankDetails(RDFIdfifirst9), PrintMgr.GetIdentification(record));
        }
        /// <summary>
        /// Lists an addenda's fields as "name, value" lines, using the record layout from
        /// SchemaMgr. The record type code and reserved fields are left out.
        /// </summary>
        static public string PrintAddenda(RecordBase record)
        {
            StringBuilder s = new StringBuilder("");

            s.AppendLine("");
            s.AppendLine(",,, Addenda (" + record.SecCode + "),,,");

            RecordInfo recordInfo=null;
            // Any exception from the schema lookup is swallowed, so recordInfo stays null and the
            // else branch prints the raw record text.
            try
            {
                recordInfo = SchemaMgr.getRecordInfo(record);
            }
            catch (Exception ex)
            { 
            }

            if (recordInfo != null)
            {
                foreach (FieldInfo info in recordInfo.recordFields)
                {
                    if (info.name != "RecordTypeCode" && info.name != "RESERVED")
                    {
                        s.Append(string.Format("{0}, {1}", info.name, record.getFieldText(info)));
                        s.AppendLine("");
                    }
                }
            }
            else
            {
                // With no layout available, the whole unparsed line goes out in one "Addenda"
                // cell.
                s.Append(string.Format("{0},{1}", "Addenda", record.RecordText));
            }
            return s.ToString();
        }
        /// <summary>
        /// Converts a YYMMDD field into the current culture's short date. Non-numeric or invalid
        /// input comes back unchanged. val must have at least six characters, or the Substring
        /// calls throw before any check runs.
        /// </summary>
        static public string FormatDate(string val)
        {
            long d = 0;
            string year = val.Substring(0, 2);
            string month = val.Substring(2, 2);
            string day = val.Substring(4, 2);
            // The numeric check rejects blank or space-padded fields, so they come back as raw
            // text rather than a parse failure.
            if (long.TryParse(val, out d))
            {
                DateTime dt = DateTime.Now;
                // The date is rebuilt as month/day/year and parsed in that order under any culture.
                // Output uses the current culture's short date form.
                if (DateTime.TryParse(month + "/" + day + "/" + year, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                {
                    return dt.ToShortDateString();
                }
                else
                {
                    return val;
                }
            }
            else
            {
                return val;
            }
        }
        /// <summary>
        /// Converts an HHMM field into the current culture's short time. For "1430" the parsed
        /// string is "2007-01-01 14:30", and only its time of day is returned. Non-numeric or
        /// invalid input such as "2599" comes back unchanged.
        /// </summary>
        static public string FormatTime(string val)
        {
            long d = 0;
            string hour = val.Substring(0, 2);
            string min = val.Substring(2, 2);

            if (long.TryParse(val, out d))
            {
                DateTime dt = DateTime.Now;
                // Unlike FormatDate, this parse uses the current culture.
                if (DateTime.TryParse("2007-01-01 " + hour + ":" + min, out dt))
                {
                    return dt.ToShortTimeString();
                }
                else
                {
                    return val;
                }
            }
            else
            {
                return val;
            }
        }


        /// <summary>
        /// Reads a zero-padded cents amount from the record's control record, not the record
        /// itself. It inserts a decimal point before the last two digits and formats the result as
        /// currency. For example, "000000012345" becomes "0000000123.45", which is 123.45, shown as
        /// $123.45 under en-US.
        /// </summary>
        private static string getAmount(RecordBase record,int start,int length)
        {
            long i;
            string text;
            text = record.controlRecord.getFieldText(start, length);

            if (long.TryParse(text, out i))
            {
                string before = text.Substring(0, text.Length - 2);
                string after = text.Substring(text.Length - 2, 2);
                string amountText = before + "." + after;
                // The invariant culture makes "." the decimal separator even where the current
                // culture uses ",".
                double amount = System.Convert.ToDouble(amountText, CultureInfo.InvariantCulture);

                return string.Format("{0:C}", amount);
            }
            else
            {
                return text;
            }

        }
        /// <summary>
        /// ADV files keep a 20-digit total debit at offset 32. Other files keep 12 digits there.
        /// </summary>
        public static string getTotalDebitsFile(RecordBase record)
        {
            int start;
            int length;

            if (record.IsADV)
            {
                length = 20;
                start = 32;
            }
            else
            {
                length = 12;
                start = 32;
            }

            return getAmount(record,start,length);
        }

        /// <summary>
        /// The credit total starts at 52 for ADV and at 44 otherwise, because it follows a debit
        /// field of 20 or 12 digits at offset 32.
        /// </summary>
        public static string getTotalCreditsFile(RecordBase record)
        {
            int start;
            int length;

            if (record.IsADV)
            {
                length = 20;
                start = 52;
            }
            else
            {
                length = 12;
                start = 44;
            }

            return getAmount(record, start, length);
        }
        /// <summary>
        /// Batches choose the ADV layout from the batch's SEC code, while the file-level totals use
        /// the file header's IsADV flag.
        /// </summary>
        public static string getTotalDebitsBatch(RecordBase record)
        {
            int start;
            int length;

            if (record.SecCode=="ADV")
            {
                length = 20;
                start =21;
            }
            else
            {
                length = 12;
                start = 21;
            }

            return getAmount(record, start, length);
        }

        /// <summary>
        /// The batch credit total follows the debit total at offset 21, so it begins at 41 after 20
        /// ADV digits or at 33 after 12.
        /// </summary>
        public static string getTotalCreditsBatch(RecordBase record)
        {
            int start;
            int length;

            if (record.SecCode == "ADV")
            {
                length = 20;
                start = 41;
            }
            else
            {
                length = 12;
                start = 33;
            }

            return getAmount(record, start, length);
        }


        /// <summary>
        /// Returns "RDFI - " plus a customer name for the routing prefix, or an empty string.
        /// Non-trial licenses whose AutoLevel value differs from the one compared here get an empty
        /// string with no lookup. Any exception from the license cast or lookup is swallowed, so
        /// the query still runs.
        /// </summary>
        public static string getBankDetails(string rdfi)
        {
            try
            {
                ExtendedLicense license;
                string lic_level;

                license = (ExtendedLicense)Program._license; // get license info
                lic_level = license.Values["AutoLevel"];
                if (license.IsTrial == false && lic_level != "GGGXXX")
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
            }

            try
            {
                DataView dv;
                DataRowView dr;
                string name;
                // Only the first matching row is used. Having no rows or any query failure gives
                // an empty string, so one bad lookup never stops the export.
                dv = ParticipantMgr.ExecuteQuery("", rdfi, "");
 
                if (dv.Count > 0)
                {
                    dr = dv[0];
                    name = dr["CustomerName"].ToString();
                    return "RDFI - " + name;
                }
            }
            catch (Exception ex)
            {
            
            }
            return "";
        }
        /// <summary>
        /// Formats an entry's amount from its cents field. ADV entries read 12 digits at offset 28
        /// and split them 10+2. Others read 10 digits at offset 30 and split them 8+2, so
        /// "0000012345" becomes 123.45. Non-numeric text is returned as it is.
        /// </summary>
        public static string GetAmountEntry(RecordBase record)
        {
            long parsedAmount;

            if (record.SecCode == "ADV")
            {
                string before;
                string after;
                string amountText;
                double amount;
                string text;
                text = record.getFieldText(28, 12);

                if (long.TryParse(text, out parsedAmount))
                {
                     before = text.Substring(0, 10);
                     after = text.Substring(10, 2);
                     amountText = before + "." + after;
                     amount = System.Convert.ToDouble(amountText, CultureInfo.InvariantCulture);

                    return string.Format("{0:C}", amount);
                }
                else
                {
                    return text;
                }
            }
            else
            {
                string before;
                string after;
                string amountText;
                double amount;
                string text;
                text = record.getFieldText(30, 10);

                if (long.TryParse(text, out parsedAmount))
                {
                    before = text.Substring(0, 8);
                    after = text.Substring(8, 2);
                    amountText = before + "." + after;
                    amount = System.Convert.ToDouble(amountText, CultureInfo.InvariantCulture);

                    return string.Format("{0:C}", amount);
                }
                else
                {
                    return text;
                }
            }
        }

        /// <summary>
        /// Returns the text of the first field in the record's layout whose name contains "name",
        /// ignoring case, at any position after the first character. It gives an empty string when
        /// there is no layout or no such field.
        /// </summary>
        public static string GetName(RecordBase record)
        {
            RecordInfo recInfo = record.RecordSpecification;
            if (recInfo != null)
            {
                foreach (FieldInfo info in recInfo.recordFields)
                {
                    if (info.name.IndexOf("name", StringComparison.CurrentCultureIgnoreCase) > 0)
                    {
                        return record.getFieldText(info);
                    }
                }
            }
            return string.Empty;

        }
        /// <summary>
        /// Each get rebuilds the file template. Items 0–5 hold the header values, items 6–7 hold
        /// the totals, and the token marks where batch text goes. The totals are quoted because
        /// currency text can contain commas, which would otherwise split a CSV cell.
        /// </summary>
        static public string FilePrintTemplate
        {
            get
            {
                StringBuilder sb = new StringBuilder(",,,File,,,");
                sb.AppendLine("");
                sb.AppendLine("ImmediateDestination,ImmediateOrigin,CreateDate,CreateTime,FileIDModifier,BatchCount,TotalDebits,TotalCredits,\r\n" +
                              "                    {0},{1},{2},{3},{4},{5},\"{6}\",\"{7}\"\r\n" +
                              "                    " + PrintMgr.RecurseReplaceTokens);
                sb.AppendLine("");
                sb.AppendLine("");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Item 0 is the SEC code and item 1 the batch number. Company name and totals are quoted
        /// against embedded commas, and the asterisk lines set each batch apart in the output.
        /// </summary>
        static public string BatchStringTemplate
        {
            get
            {
                StringBuilder sb = new StringBuilder("");
                sb.AppendLine("*****************************************************************************************************");
                sb.AppendLine(",,, Batch ({0})#{1},,,");
                sb.AppendLine("\r\n" +
                                             "                            CompanyName,CompanyIdentification,ODFI,EffectiveEntryDate,EntryAddendaCount,TotalDebits,TotalCredits\r\n" +
                                             "                            \"{2}\",{3},{4},{5},{6},\"{7}\",\"{8}\"\r\n" +
                                             "                                 " + PrintMgr.RecurseReplaceTokens);
                sb.AppendLine("");
                sb.AppendLine("*****************************************************************************************************");
                sb.AppendLine("");
                return sb.ToString();
            }

        }

        /// <summary>
        /// Item 0 is the SEC code shown in the section title, and items 1–6 fill the entry row.
        /// Amount and name are quoted. The token takes the entry's addenda text.
        /// </summary>
        static public string EntryTemplate
        {
            get
            {
                StringBuilder sb = new StringBuilder("");
                sb.AppendLine("");
                sb.AppendLine(",,,EntryDetail ({0}),,,");
                sb.AppendLine("TransactionCode,RDFI,DFI Account #,Amount,Name,TraceNumber,\r\n" +
                                            "                                            {1},{2},{3},\"{4}\",\"{5}\",{6}\r\n" +
                                          "                                          " + PrintMgr.RecurseReplaceTokens);
                sb.AppendLine("");
                sb.AppendLine("");
                return sb.ToString();
            }
        }
    }
}
