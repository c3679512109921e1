/*
 * Renders parsed ACH records as nested HTML tables: a file table holds batch tables, each batch
 * holds entry tables, and each entry holds addenda tables. The Recursive printers format a
 * record's own fields into a template, then replace the template's marker row with the joined
 * markup of all its children. The NonRecursive printers leave the marker in place so a caller can
 * fill it. Print picks a starting record and wraps its subtree in the non-recursive shells of its
 * ancestors, filling each marker from the innermost level outward. Field values are read with
 * getFieldText by position and length, reformatted as dates, times or currency, and HTML-encoded
 * before insertion.
 */
using System;
using System.Text;
using System.Data;
using System.Globalization;

using Xheo.Licensing;
using System.IO;
using System.Net;
using System.Collections.Specialized;
namespace ACHparser
{
    /// <summary>
    /// Static HTML printer with no state besides the public template strings, so every call builds
    /// its output only from the record tree passed in.
    /// </summary>
    class PrintMgr
    {
        /// <summary>
        /// The marker row of each template that receives the nested records' markup.
        /// </summary>
        public static string RecurseReplaceTokens = "1XXXXXXXXXXVVVVVVVVVV1";

        /// <summary>
        /// String.Format fills this with eight values, {0} to {7}: destination, origin, create
        /// date, create time, file ID modifier, batch count, total debits and total credits. Any
        /// literal brace added to this markup must be doubled, or String.Format throws
        /// FormatException. The marker row near the end is replaced afterwards with the batch
        /// markup.
        /// </summary>
        public static string FilePrintTemplate = 
           @"<html>
	<head>
		<title></title>
	</head>
	<body>
        <table style='width: 752px; font-size: 7pt; font-family: Verdana' border='5' bordercolor='#ffcc66' cellpadding='0' cellspacing='0'>
            <tr>
                <td colspan='11' style='text-align: center; height: 18px;' bgcolor='#ffcc66'>
                    <span style='font-size: 10pt; font-family: Verdana'><strong>File</strong></span></td>
            </tr>
            <tr>
                <td style='width: 100px; height: 14px;'>
                    <span style='font-size: 7pt; font-family: Verdana'><strong>ImmediateDestination</strong></span></td>
                <td style='width: 100px; height: 14px;'>
                    <span style='font-size: 7pt; font-family: Verdana'><strong>ImmediateOrigin</strong></span></td>
                <td style='width: 100px; height: 14px;'>
                    <strong><span style='font-size: 7pt; font-family: Verdana'>CreateDate</span></strong></td>
                <td style='width: 100px; height: 14px;'>
                    <strong><span style='font-size: 7pt; font-family: Verdana'>CreateTime</span></strong></td>
                <td style='width: 100px; height: 14px;'>
                    <strong><span style='font-size: 7pt; font-family: Verdana'>FileIDModifier</span></strong></td>
                <td style='width: 100px; height: 14px;'>
                    <strong><span style='font-size: 7pt; font-family: Verdana'>BatchCount</span></strong></td>
                <td style='width: 100px; height: 14px;'>
                    <strong><span style='font-size: 7pt; font-family: Verdana'>TotalDebits</span></strong></td>
                <td colspan='4' style='width: 76px; height: 14px'>
                    <strong><span style='font-size: 7pt; font-family: Verdana'>TotalCredits </span></strong>
                </td>
            </tr>
            <tr>
                <td style='width: 100px'>
                    {0}</td>
                <td style='width: 100px'>
                    {1}</td>
                <td style='width: 100px'>
                    {2}</td>
                <td style='width: 100px'>
                    {3}</td>
                <td style='width: 100px'>
                    {4}</td>
                <td style='width: 100px'>
                    {5}</td>
                <td style='width: 100px'>
                    {6}</td>
                <td colspan='4' style='width: 76px'>
                    {7}</td>
            </tr>
            <tr>
                <td colspan='11' style='text-align: center'>
                    <br />
                    <br />
                    1XXXXXXXXXXVVVVVVVVVV1
                    <br />
                    <br />
                    <br />
                    <br />
                    <br />
                    <br />
                </td>
            </tr>
        </table>
	
	</body>
</html>";

        /// <summary>
        /// {0} is the SEC code and {1} the one-based batch number, both shown in the title bar. {2}
        /// to {8} fill the row of header and control values. The marker row receives the entry
        /// tables, and literal braces must be doubled here too.
        /// </summary>
        public static string BatchStringTemplate = 
                   @"                    <br />
                    <table border='4' bordercolor='#009900' cellpadding='0' cellspacing='0' style='font-size: 7pt;
                        width: 752px; font-family: Verdana'>
                        <tr>
                            <td colspan='7' style='text-align: center; height: 18px;' bgcolor='#00cc00'>
                                <span style='font-size: 10pt; color: #ffffff;'><strong>Batch ({0})#{1}</strong></span></td>
                        </tr>
                        <tr>
                            <td style='width: 100px; height: 14px'>
                                <strong>CompanyName</strong></td>
                            <td style='width: 100px; height: 14px'>
                                <strong>CompanyIdentification</strong></td>
                            <td style='width: 63px; height: 14px'>
                                <strong>ODFI</strong></td>
                            <td style='width: 100px; height: 14px'>
                                <strong>EffectiveEntryDate</strong></td>
                            <td style='width: 100px; height: 14px'>
                                <strong>EntryAddendaCount</strong></td>
                            <td style='width: 100px; height: 14px'>
                                <strong>TotalDebits</strong></td>
                            <td style='width: 100px; height: 14px'>
                                <strong>TotalCredits</strong></td>
                        </tr>
                        <tr>
                            <td style='width: 100px; height: 14px'>
                                {2}</td>
                            <td style='width: 100px; height: 14px'>
                                {3}</td>
                            <td style='width: 63px; height: 14px'>
                                {4}</td>
                            <td style='width: 100px; height: 14px'>
                                {5}</td>
                            <td style='width: 100px; height: 14px'>
                                {6}</td>
                            <td style='width: 100px; height: 14px'>
                                {7}</td>
                            <td style='width: 100px; height: 14px'>
                                {8}</td>
                        </tr>
                        <tr>
                            <td colspan='7' style='height: 38px; text-align: center'>
                                <br />
                                 1XXXXXXXXXXVVVVVVVVVV1
                            </td>
                        </tr>
                    </table>";

        /// <summary>
        /// Placeholder order does not follow column order: {8} (identification) sits before {6}
        /// (trace number), and {7} is a full-width row for the bank lookup text from
        /// getBankDetails. {0} is the SEC code in the title, and the marker row receives the
        /// addenda tables.
        /// </summary>
        public static string EntryTemplate =
                      @"                                <br />
                                <table border='3' bordercolor='#000000' cellpadding='0' cellspacing='0' style='font-size: 7pt;
                                    width: 673px; font-family: Verdana'>
                                    <tr>
                                        <td colspan='7' style='text-align: center; height: 14px;' bgcolor='#000000'>
                                            <strong><span style='color: #ffffff'>EntryDetail ({0})&nbsp;</span></strong></td>
                                    </tr>
                                    <tr>
                                        <td style='width: 100px; height: 20px'>
                                            <strong>TransactionCode</strong></td>
                                        <td style='width: 100px; height: 20px'>
                                            <strong>RDFI</strong></td>
                                        <td style='width: 100px; height: 20px'>
                                            <strong>DFI Account #</strong></td>
                                        <td style='width: 100px; height: 20px'>
                                            <strong>Amount</strong></td>
                                        <td style='width: 100px; height: 20px'>
                                            <strong>Name</strong></td>
                                        <td style='width: 100px; height: 20px'>
                                            <strong>Identification #</strong></td>
                                        <td style='width: 100px; height: 20px'>
                                            <strong>TraceNumber</strong></td>
                                    </tr>
                                    <tr>
                                        <td style='width: 100px; height: 14px'>
                                            {1}</td>
                                        <td style='width: 100px; height: 14px'>
                                            {2}</td>
                                        <td style='width: 100px; height: 14px'>
                                            {3}</td>
                                        <td style='width: 100px; height: 14px'>
                                            {4}</td>
                                        <td style='width: 100px; height: 14px'>
                                            {5}</td>
                                         <td style='width: 100px; height: 14px'>
                                            {8}</td>
                                        <td style='width: 100px; height: 14px'>
                                            {6}</td>
                                    </tr>
                                    <tr>
                                        <td colspan='7' style='text-align: left'>
                                            {7}
                                        </td>
                                    </tr>
                                    <tr>
                                        <td colspan='7' style='text-align: center'>
                                            <br />
                                          1XXXXXXXXXXVVVVVVVVVV1
                                            <br />
                                        </td>
                                    </tr>
                                </table>
                                <br />";

        /// <summary>
        /// Returns the whole ancestor chain around the chosen record, but only the chosen record's
        /// own subtree is expanded, so siblings of the record and of its ancestors are left out.
        /// Counts and totals in the outer shells still describe the full file or batch, because
        /// they come from control records and children counts. Any other kind of record gives an
        /// empty string.
        /// </summary>
        public static string Print(RecordBase record)
        {
            // A file header prints the full tree, so no outer shell is needed.
            if (record.IsFileHeader) return PrintFileRecursive(record);
            if (record.IsBatchHeader)
            {
                // The batch subtree is built first and then placed into the file shell's marker.
                // The marker text used in these Replace calls is the same as RecurseReplaceTokens.
                string batches = PrintBatchRecursive(record);
                string result = PrintFileNonRecursive(record.parent);
                result = result.Replace("1XXXXXXXXXXVVVVVVVVVV1", batches);
                return result;
            }
            if (record.IsEntryDetail)
            {
                // Built from the inside out: the entry subtree fills the batch shell's marker,
                // then the finished batch fills the file shell's marker. The result is file, then
                // this batch, then this entry with its addenda.
                string entries = PrintEntryRecursive(record);
                string batch = PrintBatchNonRecursive(record.parent);
                batch = batch.Replace("1XXXXXXXXXXVVVVVVVVVV1", entries);
                string file = PrintFileNonRecursive(record.parent.parent);
                file = file.Replace("1XXXXXXXXXXVVVVVVVVVV1", batch);
                return file;
            }
            if (record.IsAddenda)
            {
                // An addenda table has no marker of its own, so it is printed with PrintAddenda
                // and wrapped three levels up: entry, batch, file. Walking parent three times
                // requires the addenda to sit under an entry, a batch and a file header.
                string addendas = PrintAddenda(record);
                string entries = PrintEntryNonRecursive(record.parent);
                entries = entries.Replace("1XXXXXXXXXXVVVVVVVVVV1", addendas);
                string batch = PrintBatchNonRecursive(record.parent.parent);
                batch = batch.Replace("1XXXXXXXXXXVVVVVVVVVV1", entries);
                string file = PrintFileNonRecursive(record.parent.parent.parent);
                file = file.Replace("1XXXXXXXXXXVVVVVVVVVV1", batch);
                return file;
            }
            // Control records are printed through their header records, so the output is the same
            // as printing the header.
            if (record.IsFileControl)
                return PrintFileRecursive(record.headerRecord);
            if (record.IsBatchControl)
            {
                // Same wrapping as the batch header branch, reached through the control record's
                // headerRecord.
                string batches = PrintBatchRecursive(record.headerRecord);
                string result = PrintFileNonRecursive(record.headerRecord.parent);
                result = result.Replace("1XXXXXXXXXXVVVVVVVVVV1", batches);
                return result;
            }
            return "";
        }

        /// <summary>
        /// Builds the complete file table: header fields from this record, counts and totals, then
        /// every batch printed recursively. The record needs a controlRecord because the totals are
        /// read from it.
        /// </summary>
        public static string PrintFileRecursive(RecordBase record)
        {
            #region FILE_HEADER
            string immediateDestination = record.getFieldText(4, 10);
            string immediateOrigin = record.getFieldText(14, 10);
            string createDate = FormatDate(record.getFieldText(24, 6));
            string createTime = FormatTime(record.getFieldText(30, 4));
            string fileIDModifier = record.getFieldText(34, 1);
            #endregion

            #region FILE_CONTROL
            string batchCount;
            string totalDebits;
            string totalCredits;
            // The batch count is counted from the record's children rather than read from the
            // control record.
            batchCount = record.children.Count.ToString();
            totalDebits = getTotalDebitsFile(record);
            totalCredits = getTotalCreditsFile(record);
            #endregion

            #region FILE_CHILDREN
            StringBuilder batchString = new StringBuilder();
            // Batches are appended in children order, and that same order sets each batch's number
            // in PrintBatchRecursive.
            foreach (RecordBase child in record.children)
            {
                batchString.Append(PrintBatchRecursive(child));
            }
            #endregion

            // Each value is HTML-encoded on its own. The batch markup is inserted afterwards with
            // Replace, so it is not encoded, since it is already markup.
            string result = String.Format(FilePrintTemplate, HtmlText(immediateDestination), HtmlText(immediateOrigin), HtmlText(createDate), HtmlText(createTime), HtmlText(fileIDModifier), HtmlText(batchCount), HtmlText(totalDebits), HtmlText(totalCredits));
            result = result.Replace("1XXXXXXXXXXVVVVVVVVVV1", batchString.ToString());
            return result;
        }

        /// <summary>
        /// Uses the same header and control values as PrintFileRecursive, but leaves the marker row
        /// in the output for the caller to replace. Children are only counted here, not printed.
        /// </summary>
        public static string PrintFileNonRecursive(RecordBase record)
        {
            #region FILE_HEADER
            string immediateDestination = record.getFieldText(4, 10);
            string immediateOrigin = record.getFieldText(14, 10);
            string createDate = FormatDate(record.getFieldText(24, 6));
            string createTime = FormatTime(record.getFieldText(30, 4));
            string fileIDModifier = record.getFieldText(34, 1);
            #endregion

            #region FILE_CONTROL
            string batchCount;
            string totalDebits;
            string totalCredits;
            batchCount = record.children.Count.ToString();
            totalDebits = getTotalDebitsFile(record);
            totalCredits = getTotalCreditsFile(record);
            #endregion

            return String.Format(FilePrintTemplate, HtmlText(immediateDestination), HtmlText(immediateOrigin), HtmlText(createDate), HtmlText(createTime), HtmlText(fileIDModifier), HtmlText(batchCount), HtmlText(totalDebits), HtmlText(totalCredits));
        }

        /// <summary>
        /// Expects a batch header whose parent is the file header and whose controlRecord is set.
        /// </summary>
        public static string PrintBatchRecursive(RecordBase record)
        {
            // One-based position among the file's batches, so the third child gives 3. If IndexOf
            // reports -1 because the record is not among its parent's children, the number shows
            // as 0.
            int batchNumber = record.parent.children.IndexOf(record) + 1;
            #region BATCH_HEADER
            string companyName = record.getFieldText(5, 16);
            string companyIdentification = record.getFieldText(41, 10);
            string odfi = record.getFieldText(80, 8);
            string effectiveEntryDate = FormatDate(record.getFieldText(70, 6));
            #endregion

            #region BATCH_CONTROL
            // The entry/addenda count is copied from the control record text, unlike the file's
            // batch count, which is counted from the tree.
            string entryAddendaCount = record.controlRecord.getFieldText(5, 6);
            string totalDebits = getTotalDebitsBatch(record);
            string totalCredits = getTotalCreditsBatch(record);
            #endregion

            #region BATCH_CHILDREN
            StringBuilder entryString = new StringBuilder();
            foreach (RecordBase child in record.children)
            {
                entryString.Append(PrintEntryRecursive(child));
            }
            #endregion

            // The batch number is an int and goes in unencoded; every string value is encoded.
            string result = String.Format(BatchStringTemplate, HtmlText(record.SecCode), batchNumber, HtmlText(companyName), HtmlText(companyIdentification), HtmlText(odfi), HtmlText(effectiveEntryDate), HtmlText(entryAddendaCount), HtmlText(totalDebits), HtmlText(totalCredits));
            // Entry tables replace the marker after formatting, as in the file printer.
            result = result.Replace("1XXXXXXXXXXVVVVVVVVVV1", entryString.ToString());
            return result;
        }

        /// <summary>
        /// Same values as PrintBatchRecursive without printing entries; the marker stays for the
        /// caller.
        /// </summary>
        public static string PrintBatchNonRecursive(RecordBase record)
        {
            int batchNumber = record.parent.children.IndexOf(record) + 1;
            #region BATCH_HEADER
            string companyName = record.getFieldText(5, 16);
            string companyIdentification = record.getFieldText(41, 10);
            string odfi = record.getFieldText(80, 8);
            string effectiveEntryDate = FormatDate(record.getFieldText(70, 6));
            #endregion

            #region BATCH_CONTROL
            string entryAddendaCount = record.controlRecord.getFieldText(5, 6);
            string totalDebits = getTotalDebitsBatch(record);
            string totalCredits = getTotalCreditsBatch(record);
            #endregion

            return String.Format(BatchStringTemplate, HtmlText(record.SecCode), batchNumber, HtmlText(companyName), HtmlText(companyIdentification), HtmlText(odfi), HtmlText(effectiveEntryDate), HtmlText(entryAddendaCount), HtmlText(totalDebits), HtmlText(totalCredits));
        }

        /// <summary>
        /// Builds one entry table with its addenda tables. RDFI is the 9 characters from position
        /// 4, and the same value drives the bank lookup.
        /// </summary>
        public static string PrintEntryRecursive(RecordBase record)
        {
            string transactionCode = record.getFieldText(2, 2);
            string rdfi = record.getFieldText(4, 9);
            string accountNumber = "";
            // ADV entries carry a 15-character account number; every other SEC code reads 17
            // characters from the same start.
            if (record.SecCode == "ADV")
            {
                accountNumber = record.getFieldText(13, 15);
            }
            else
            {
                accountNumber = record.getFieldText(13, 17);
            }
            string amount = GetAmountEntry(record);
            string traceNumber = record.getFieldText(80, 15);
            string name = GetName(record);

            // Each child is printed as an addenda table in children order. An entry with no
            // children gives an empty string, which removes the marker.
            StringBuilder addendaString = new StringBuilder();
            foreach (RecordBase child in record.children)
            {
                addendaString.Append(PrintAddenda(child));
            }

            // Argument order must follow EntryTemplate's numbering, including bank details as {7}
            // and identification as {8}.
            string result = String.Format(EntryTemplate, HtmlText(record.SecCode),
                HtmlText(transactionCode),
                HtmlText(rdfi),
                HtmlText(accountNumber),
                HtmlText(amount),
                HtmlText(name),
                HtmlText(traceNumber),
                HtmlText(getBankDetails(rdfi)),
                HtmlText(GetIdentification(record))
                );
            result = result.Replace("1XXXXXXXXXXVVVVVVVVVV1", addendaString.ToString());
            return result;
        }

        /// <summary>
        /// Same as PrintEntryRecursive minus the addenda loop, so the marker remains. Keep the two
        /// field lists in step when changing either.
        /// </summary>
        public static string PrintEntryNonRecursive(RecordBase record)
        {
            string transactionCode = record.getFieldText(2, 2);
            string rdfi = record.getFieldText(4, 9);
            string accountNumber = "";
            if (record.SecCode == "ADV")
            {
                accountNumber = record.getFieldText(13, 15);
            }
            else
            {
                accountNumber = record.getFieldText(13, 17);
            }
            string amount = GetAmountEntry(record);
            string traceNumber = record.getFieldText(80, 15);
            string name = GetName(record);

            return String.Format(EntryTemplate, HtmlText(record.SecCode),
                 HtmlText(transactionCode),
                 HtmlText(rdfi),
                 HtmlText(accountNumber),
                 HtmlText(amount),
                 HtmlText(name),
                 HtmlText(traceNumber),
                 HtmlText(getBankDetails(rdfi)),
                 HtmlText(GetIdentification(record))
                );
        }

        /// <summary>
        /// The output is a finished table with no marker, so addenda are the leaves of the printed
        /// tree.
        /// </summary>
        public static string PrintAddenda(RecordBase record)
        {
            StringBuilder sb = new StringBuilder(
                        @"          <br />
                    <table border='3' bordercolor='darkgray' cellpadding='0' cellspacing='0' style='font-size: 7pt;
                        width: 528px; font-family: Verdana'>
                        <tr>
                            <td colspan='2' style='height: 14px; text-align: center' bgcolor='#a9a9a9'>
                                <strong>Addenda (" + HtmlText(record.SecCode) + @")</strong></td>
                        </tr>");

            // If the schema lookup throws, the exception is swallowed and recordInfo stays null. The
            // addenda then falls back to one row holding the raw record text.
            RecordInfo recordInfo = null;
            try
            {
                recordInfo = SchemaMgr.getRecordInfo(record);
            }
            catch (Exception) { }

            if (recordInfo != null)
            {
                // One row per schema field, in schema order, leaving out RecordTypeCode and
                // RESERVED. Values come from getFieldText called with the FieldInfo.
                foreach (FieldInfo field in recordInfo.recordFields)
                {
                    if (field.name != "RecordTypeCode" && field.name != "RESERVED")
                    {
                        sb.Append(String.Format(@"
                        <tr>
                            <td style='width: 171px; height: 14px'>
                                <strong>{0}</strong></td>
                            <td style='height: 14px'>
                                {1}</td>
                        </tr>", HtmlText(field.name), HtmlText(record.getFieldText(field))));
                    }
                }
            }
            else
            {
                // The fallback row is labelled Addenda and holds the encoded raw record text.
                sb.Append(String.Format(@"
                <tr>
                    <td style='width: 171px; height: 14px'>
                        <strong>{0}</strong></td>
                    <td style='height: 14px'>
                        {1}</td>
                </tr>", "Addenda", HtmlText(record.RecordText)));
            }
            // Closes the table opened in the constructor text; both branches reach this line.
            sb.Append("</table><br />");
            return sb.ToString();
        }


        #region helper methods
        /// <summary>
        /// Every record value passes through here before insertion, so characters such as &lt; and
        /// &amp; show as text rather than markup.
        /// </summary>
        private static string HtmlText(string val)
        {
            return WebUtility.HtmlEncode(val);
        }

        /// <summary>
        /// Expects YYMMDD. The substrings are taken before the numeric check, so input shorter than
        /// 6 characters throws rather than being returned. Example: "070315" becomes "03/15/07",
        /// which is parsed as month/day/year and shown as the current culture's short date, e.g.
        /// 3/15/2007 under en-US.
        /// </summary>
        public static string FormatDate(string val)
        {
            long l = 0;
            string yy = val.Substring(0, 2);
            string mm = val.Substring(2, 2);
            string dd = val.Substring(4, 2);
            // Only text that parses as an Int64 is reformatted; anything else, such as blanks, is
            // returned unchanged.
            if (Int64.TryParse(val, out l))
            {
                DateTime date = DateTime.Now;
                // Parsed with the invariant culture as month/day/two-digit year. An impossible
                // date such as "071315" (month 13) fails, and the original text is returned.
                if (DateTime.TryParse(mm + @"/" + dd + @"/" + yy, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    return date.ToShortDateString();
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
        /// Expects HHMM. Input shorter than 4 characters throws at Substring before the numeric
        /// check, and non-numeric text is returned unchanged.
        /// </summary>
        public static string FormatTime(string val)
        {
            long l = 0;
            string hh = val.Substring(0, 2);
            string mm = val.Substring(2, 2);
            if (Int64.TryParse(val, out l))
            {
                DateTime time = DateTime.Now;
                // The fixed date only gives TryParse a full date-time; only the time part is
                // shown. "1430" becomes "14:30" and prints as the current culture's short time,
                // e.g. 2:30 PM under en-US. "2500" fails to parse and is returned as is. This
                // parse uses the current culture.
                if (DateTime.TryParse(@"2007-01-01 " + hh + @":" + mm, out time))
                {
                    return time.ToShortTimeString();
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
        /// Reads the total debit amount from the file control record. ADV files use a 20-character
        /// field and other files a 12-character field, both starting at 32. The last two digits are
        /// cents: "000000012345" becomes "0000000123.45", then 123.45, shown in the current
        /// culture's currency format, e.g. $123.45.
        /// </summary>
        public static string getTotalDebitsFile(RecordBase record)
        {
            int posStart = 0;
            int length = 0;
            if (record.IsADV)
            {
                length = 20;
                posStart = 32;
            }
            else
            {
                length = 12;
                posStart = 32;
            }
            long l;
            string total = record.controlRecord.getFieldText(posStart, length);
            // Text that does not parse as an Int64 is returned raw. A 20-character value above
            // Int64.MaxValue also fails here and is shown raw.
            if (Int64.TryParse(total, out l))
            {
                string dollars = total.Substring(0, total.Length - 2);
                string cents = total.Substring(total.Length - 2, 2);
                string amountText = dollars + "." + cents;
                double money = Convert.ToDouble(amountText, CultureInfo.InvariantCulture);
                return String.Format("{0:C}", money);
            }
            else
            {
                return total;
            }
        }

        /// <summary>
        /// Same conversion as getTotalDebitsFile. ADV reads 20 characters from 52; other files read
        /// 12 characters from 44.
        /// </summary>
        public static string getTotalCreditsFile(RecordBase record)
        {
            int posStart = 0;
            int length = 0;
            if (record.IsADV)
            {
                length = 20;
                posStart = 52;
            }
            else
            {
                length = 12;
                posStart = 44;
            }
            long l;
            string total = record.controlRecord.getFieldText(posStart, length);
            if (Int64.TryParse(total, out l))
            {
                string dollars = total.Substring(0, total.Length - 2);
                string cents = total.Substring(total.Length - 2, 2);
                string amountText = dollars + "." + cents;
                double money = Convert.ToDouble(amountText, CultureInfo.InvariantCulture);
                return String.Format("{0:C}", money);
            }
            else
            {
                return total;
            }
        }

        /// <summary>
        /// Batch totals come from the batch's control record, and ADV is decided by SecCode rather
        /// than IsADV. Debits start at 21 in both layouts, 20 or 12 characters long, converted as
        /// in getTotalDebitsFile.
        /// </summary>
        public static string getTotalDebitsBatch(RecordBase record)
        {
            int posStart = 0;
            int length = 0;
            if (record.SecCode == "ADV")
            {
                length = 20;
                posStart = 21;
            }
            else
            {
                length = 12;
                posStart = 21;
            }
            long l;
            string total = record.controlRecord.getFieldText(posStart, length);
            if (Int64.TryParse(total, out l))
            {
                string dollars = total.Substring(0, total.Length - 2);
                string cents = total.Substring(total.Length - 2, 2);
                string amountText = dollars + "." + cents;
                double money = Convert.ToDouble(amountText, CultureInfo.InvariantCulture);
                return String.Format("{0:C}", money);
            }
            else
            {
                return total;
            }
        }

        /// <summary>
        /// For credits, ADV reads 20 characters from 41 and other codes read 12 characters from 33.
        /// The conversion matches getTotalDebitsFile.
        /// </summary>
        public static string getTotalCreditsBatch(RecordBase record)
        {
            int posStart = 0;
            int length = 0;
            if (record.SecCode == "ADV")
            {
                length = 20;
                posStart = 41;
            }
            else
            {
                length = 12;
                posStart = 33;
            }
            long l;
            string total = record.controlRecord.getFieldText(posStart, length);
            if (Int64.TryParse(total, out l))
            {
                string dollars = total.Substring(0, total.Length - 2);
                string cents = total.Substring(total.Length - 2, 2);
                string amountText = dollars + "." + cents;
                double money = Convert.ToDouble(amountText, CultureInfo.InvariantCulture);
                return String.Format("{0:C}", money);
            }
            else
            {
                return total;
            }
        }

        /// <summary>
        /// Returns "RDFI - " followed by the first matching participant's CustomerName, or an empty
        /// string.
        /// </summary>
        public static string getBankDetails(string rdfi)
        {
            try
            {
                // Unless the license's AutoLevel value equals the constant or the license is a
                // trial, the lookup is skipped and the result is empty. If reading the license
                // throws, the exception is swallowed and the lookup below still runs.
                Xheo.Licensing.ExtendedLicense license = (Xheo.Licensing.ExtendedLicense)(object)Program._license;
                NameValueCollection values = license.Values;
                string autoLevel = values["AutoLevel"];
                if (autoLevel != "GGGXXX" && !license.IsTrial)
                    return "";
            }
            catch (Exception) { }

            try
            {
                // The query uses only the RDFI, and only the first row is read when several match.
                // Any exception or an empty view gives an empty string.
                DataView bankView = ParticipantMgr.ExecuteQuery("", rdfi, "");
                if (bankView.Count > 0)
                {
                    DataRowView bank = bankView[0];
                    string customerName = bank["CustomerName"].ToString();
                    return "RDFI" + @" - " + customerName;
                }
            }
            catch (Exception) { }
            return "";
        }

        /// <summary>
        /// Entry amounts split at fixed positions rather than by field length. ADV reads 12
        /// characters from 28 (10 dollars, 2 cents); other codes read 10 characters from 30 (8 and
        /// 2). For example, "0000012345" gives "00000123.45", shown as currency, e.g. $123.45.
        /// Non-numeric text is returned raw.
        /// </summary>
        public static string GetAmountEntry(RecordBase record)
        {
            if (record.SecCode == "ADV")
            {
                string total = record.getFieldText(28, 12);
                long l;
                if (Int64.TryParse(total, out l))
                {
                    string dollars = total.Substring(0, 10);
                    string cents = total.Substring(10, 2);
                    string amountText = dollars + "." + cents;
                    double money = Convert.ToDouble(amountText, CultureInfo.InvariantCulture);
                    return String.Format("{0:C}", money);
                }
                else
                {
                    return total;
                }
            }
            else
            {
                string total = record.getFieldText(30, 10);
                long l;
                if (Int64.TryParse(total, out l))
                {
                    string dollars = total.Substring(0, 8);
                    string cents = total.Substring(8, 2);
                    string amountText = dollars + "." + cents;
                    double money = Convert.ToDouble(amountText, CultureInfo.InvariantCulture);
                    return String.Format("{0:C}", money);
                }
                else
                {
                    return total;
                }
            }
        }

        /// <summary>
        /// Returns the text of the first field in the record's specification whose name contains
        /// "name" (any case) after its first character. Because of IndexOf &gt; 0, a field whose
        /// name starts with "name" is not matched. The result is empty when there is no
        /// specification or no match.
        /// </summary>
        public static string GetName(RecordBase record)
        {
            RecordInfo recordSpec = record.RecordSpecification;
            if (recordSpec != null)
            {
                foreach (FieldInfo field in recordSpec.recordFields)
                    if (field.name.IndexOf("name", StringComparison.CurrentCultureIgnoreCase) > 0)
                        return record.getFieldText(field);
            }
            return String.Empty;
        }

        /// <summary>
        /// Works like GetName, but matches "identificationnumber" anywhere in the field name,
        /// including at the start.
        /// </summary>
        public static string GetIdentification(RecordBase record)
        {
            RecordInfo recordSpec = record.RecordSpecification;
            if (recordSpec != null)
            {
                foreach (FieldInfo field in recordSpec.recordFields)
                    if (field.name.IndexOf("identificationnumber", StringComparison.CurrentCultureIgnoreCase) >= 0)
                        return record.getFieldText(field);
            }
            return String.Empty;
        }
        #endregion
    }
}
