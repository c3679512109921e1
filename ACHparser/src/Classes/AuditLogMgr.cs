/*
 * Keeps an application-wide audit log as a DataSet in a static field, and turns ACH records into
 * readable summaries. The AuditData property loads the log lazily through initAuditData. That
 * method either deserializes the aData file next to the executable or builds an empty six-column
 * table and writes it there. LogEntry appends rows to the first table in memory only, and
 * saveAuditData writes a copy of the whole set back to the same file. BackedUpLogs lists the
 * timestamps of backups in the LogBackups folder, and LoadBackUpAuditData swaps in a backup from a
 * given path. GetAudlitLogHtml renders a log table as an HTML page, and the two RenderSummary
 * overloads read fixed positions from a record and its control record to build a text block or an
 * ordered label/value dictionary.
 */
using System;
  using System.Collections.Generic;
  using System.Text;
  using System.IO;
using System.Data;
using System.Globalization;
using System.Runtime.Serialization.Formatters.Binary;
namespace ACHparser.Classes
{

    /// <summary>
    /// Every member is static, so the whole process shares one audit log in _auditData. Rows added
    /// through LogEntry live only in memory until saveAuditData runs. Loading a backup replaces
    /// whatever is in memory at that moment.
    /// </summary>
    public class AuditLogMgr
    {
        /// <summary>
        /// Stays null until the AuditData getter, initAuditData or LoadBackUpAuditData assigns it.
        /// Because the field is public, a caller can read or replace it directly and skip the lazy
        /// load. saveAuditData tests this field rather than the property, so saving never triggers
        /// a load.
        /// </summary>
        public static DataSet _auditData;
        
        /// <summary>
        /// Gives every caller the same DataSet and creates it on first access. Code that reads the
        /// field directly can still see null.
        /// </summary>
        public static DataSet AuditData
        {
            get
            {
                if (_auditData == null)
                {
                    // The boolean returned by initAuditData is ignored. When no file exists, the
                    // field is set before the write is tried, so the getter returns the new empty
                    // set even if writing fails. When the file exists but cannot be deserialized,
                    // the exception leaves the getter and the field stays null, so the next access
                    // tries the load again.
                    initAuditData();
                }
                return _auditData;
            }
            
        }

        //returns an empty list if no backedup logs are avaliable
        public static List<DateTime> BackedUpLogs()
        {
            // Collects the timestamps encoded in backup file names. The list stays empty when the
            // folder or matching files are missing, and it holds only the entries read before the
            // first failure, because one try block wraps the whole loop.
            List<DateTime> dts = new List<DateTime>();
            try
            {
                // The path is built from the executable's folder with a forward slash, which
                // Windows accepts as a separator. A missing folder does not fail here; GetFiles
                // throws DirectoryNotFoundException, the catch swallows it, and the empty list is
                // returned.
                DirectoryInfo di = new DirectoryInfo(System.Windows.Forms.Application.StartupPath + "/LogBackups");
                FileInfo[] files = di.GetFiles();
                foreach (FileInfo file in files)
                {
                    // The prefix test alone lets a name such as "aDataX" through. Its suffix then
                    // fails long.Parse and ends the scan. GetFiles does not guarantee any order,
                    // so the entries listed before such a name can vary.
                    if (file.Name.StartsWith("aData"))
                    {
                        // Drops the five-character prefix, so a name of "aData" followed by digits
                        // leaves only the digits to parse.
                        string timeString = file.Name.Substring(5);
                        // FromFileTime reads the number as 100-nanosecond intervals since the
                        // Windows file-time epoch in UTC and returns local time. For example, a
                        // suffix of 10000000 is one second after the epoch. A negative or
                        // too-large value throws and stops the scan.
                        DateTime dt = DateTime.FromFileTime(long.Parse(timeString));
                        dts.Add(dt);
                    }
                }
            }
            catch (Exception ex)
            { 
                
            }
            // Returns whatever was gathered, empty or partial, and never throws to the caller.
            return dts;
        }
        /// <summary>
        /// Loads BackedUp Data File.
        /// </summary>
        public static bool LoadBackUpAuditData(String path)
        {
            // Returns false and leaves the current log untouched when the path does not exist.
            // Otherwise the in-memory log is replaced, so rows added since the last saveAuditData
            // are dropped. Read and deserialize errors are not caught here and reach the caller.
            if (File.Exists(path))
            {
                // FileShare.Read lets other readers open the backup while it is being loaded, but
                // blocks writers for that time.
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    DataSet ds = new DataSet();
                    ds.RemotingFormat = SerializationFormat.Binary;
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new DataSetBinder();
                    fs.Position = 0;
                    // The shared field changes only after the deserialized object has been cast to
                    // DataSet. If the stream holds another type, InvalidCastException propagates
                    // and the previous log stays in place.
                    _auditData = (DataSet)DataSetBinder.Deserialize(formatter, fs);
                    fs.Close();
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true after loading the existing aData file or after creating and writing a fresh
        /// empty log. Returns false only when building or writing the fresh log throws. Errors
        /// while deserializing an existing file are not caught.
        /// </summary>
        public static bool initAuditData()
        {
            if (File.Exists(System.Windows.Forms.Application.StartupPath + "/aData"))
            {
                // The path is the same one saveAuditData writes, so whatever was last saved is
                // what gets loaded here.
                using (FileStream fs = new FileStream(System.Windows.Forms.Application.StartupPath + "/aData", FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    DataSet ds = new DataSet();
                    ds.RemotingFormat = SerializationFormat.Binary;
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new DataSetBinder();
                    fs.Position = 0;
                    // Goes through the same DataSetBinder path as LoadBackUpAuditData, so main and
                    // backup files load the same way.
                    _auditData = (DataSet)DataSetBinder.Deserialize(formatter, fs);
                    fs.Close();
                    return true;
                }

            }
            else
            {
                // Runs only when no aData file exists yet. The empty log it builds is both kept in
                // memory and written to disk, so the next start takes the load branch.
                try
                {
                    DataSet ds = new DataSet();
                    DataTable dt = new DataTable();
                    // The column order is a contract: GetAudlitLogHtml reads cells by position 0
                    // to 5 under headers in this same order, so reordering or inserting columns
                    // here shifts its output. LogEntry writes by name and would fail on a renamed
                    // column.
                    dt.Columns.Add("ActivityDate", typeof(DateTime));
                    dt.Columns.Add("AuditAction", typeof(string));
                    dt.Columns.Add("UserName", typeof(string));
                    dt.Columns.Add("FirstName", typeof(string));
                    dt.Columns.Add("LastName", typeof(string));
                    dt.Columns.Add("Description", typeof(string));
                    ds.Tables.Add(dt);
                    // Set before the file write so the in-memory log is usable even when the write
                    // throws and the method returns false.
                    _auditData = ds;

                    // With RemotingFormat set to Binary, the DataSet writes its rows in binary
                    // form rather than as XML inside the formatter stream. saveAuditData sets the
                    // same format on its copy.
                    ds.RemotingFormat = SerializationFormat.Binary;
                    BinaryFormatter formatter = new BinaryFormatter();
                    // FileMode.Create makes the file, or truncates one that already exists.
                    FileStream fs = new FileStream(System.Windows.Forms.Application.StartupPath + "/aData",
                        FileMode.Create);
                    // The finally block disposes the stream even when Serialize throws. The
                    // exception then reaches the outer catch, which makes the method return false.
                    try
                    {
                        formatter.Serialize(fs, ds);
                        fs.Flush();
                        fs.Close();
                        return true;
                    }
                    finally
                    {
                        if (fs != null) fs.Dispose();
                    }

                }
                catch (Exception ex)
                {
                    
                }
                // Reached only after the outer catch; the in-memory log may already be assigned at
                // this point.
                return false;
            }
        }

        /// <summary>
        /// Adds one fully populated row for a user object. A null currentUser throws
        /// NullReferenceException out of this method, because only the first table access is
        /// guarded. The row exists only in memory until saveAuditData is called.
        /// </summary>
        public static bool LogEntry(user currentUser,AuditLogAction action, DateTime activityDate, string activityDesc)
        {
  
                DataTable dt;
            
            // Touching AuditData here forces the lazy load. An exception from that load is
            // discarded, and the access on the next line repeats the load and lets any exception
            // through.
            try
            {
                dt = AuditData.Tables[0];
            }
            catch(Exception ex)
            {
               
            }
  
                // NewRow gives a detached row with the table's schema. It is not part of the table
                // until Rows.Add below.
                DataRow row = AuditData.Tables[0].NewRow();

                row["UserName"] = currentUser.UserName;
                // Enum ToString stores the member name, or the plain number for a value that has
                // no named member.
                row["AuditAction"] = action.ToString();
                row["FirstName"] = currentUser.FirstName;
                row["LastName"] = currentUser.LastName;
                // The date is stored exactly as the caller passes it; nothing here reads the
                // clock.
                row["ActivityDate"] = activityDate;
                row["Description"] = activityDesc;
                // Rows.Add attaches the row. It throws if a column constraint is broken, for
                // example when the loaded table has different column names.
                AuditData.Tables[0].Rows.Add(row);
                return true;
            
        }

        /// <summary>
        /// Same as the user overload but with only a user name. FirstName and LastName stay DBNull,
        /// which GetAudlitLogHtml prints as empty cells.
        /// </summary>
        public static bool LogEntry(string userName, AuditLogAction action, DateTime activityDate, string activityDesc)
        {

            DataRow row = AuditData.Tables[0].NewRow();
            row["UserName"] = userName;
            row["AuditAction"] = action.ToString();
            row["ActivityDate"] = activityDate;
            row["Description"] = activityDesc;
            AuditData.Tables[0].Rows.Add(row);
            return true;

        }


        /// <summary>
        /// Writes the current log to aData. Returns false when nothing has been loaded yet or when
        /// copying, serializing or writing throws.
        /// </summary>
        public static bool saveAuditData()
        {
            // Testing the field rather than the property means an untouched log is not created or
            // loaded just to be saved.
            if (_auditData != null)
            {
                try
                {
                    // Copy duplicates both structure and rows. Setting RemotingFormat on the copy
                    // leaves the shared set's settings as they are.
                    DataSet auditCopy = AuditData.Copy();
                    auditCopy.RemotingFormat = SerializationFormat.Binary;
                    BinaryFormatter formatter = new BinaryFormatter();


                    // FileMode.Create truncates an existing aData file, so the whole file is
                    // replaced by this snapshot.
                    using (FileStream fs = new FileStream(System.Windows.Forms.Application.StartupPath + "/aData",
                        FileMode.Create))
                    {
                        formatter.Serialize(fs, auditCopy);
                        fs.Flush();
                        fs.Close();
                        return true;
                    }


                }
                catch (Exception ex)
                {
                }
            }
            // Reached when _auditData is null or after a swallowed exception.
            return false;

        }
        static string GetDescription(AuditLogAction act, RecordBase record)
        {
            return string.Empty;
        }

        /// <summary>
        /// Builds a complete HTML page from any DataTable that has at least six columns. A table
        /// with fewer columns throws IndexOutOfRangeException to the caller, since nothing here
        /// catches it.
        /// </summary>
        public static string GetAudlitLogHtml(DataTable auditTable)
        {
            // One table row with six cells filled by string.Format. Braces inside the data are
            // safe, because only the template is parsed for placeholders.
            string htmlRow =
            @"            <tr>
                <td>
                    {0}</td>
                <td>
                    {1}</td>
                <td>
                    {2}</td>
                <td >
                    {3}</td>
                <td >
                    {4}</td>
                <td >
                    {5}</td>
            </tr>";


            // Cells are taken by position, so a table built by initAuditData prints ActivityDate,
            // AuditAction, UserName, FirstName, LastName and Description in that order. A DateTime
            // prints in the current culture, and DBNull prints as an empty string.
            StringBuilder sbRows = new StringBuilder();
            foreach (DataRow dr in auditTable.Rows)
            {
                sbRows.Append(string.Format(htmlRow
                    , dr[0].ToString()
                    , dr[1].ToString()
                    , dr[2].ToString()
                    , dr[3].ToString()
                    , dr[4].ToString()
                    , dr[5].ToString()));

            }
            
            // Page template with a title row and a header row whose labels match the column order
            // of initAuditData. The marker line is where the generated rows go.
            string html = @"<html>
	<head>
		<title></title>
	</head>
	<body>
        <table style='width: 100%; font-size: 7pt; font-family: Verdana' border='5' bordercolor='#ffcc66' cellpadding='0' cellspacing='0'>
            <tr>
                <td colspan='11' style='text-align: center; height: 18px;' bgcolor='#ffcc66'>
                    <span style='font-size: 10pt; font-family: Verdana'><strong>Action Log</strong></span></td>
            </tr>
            <tr>
                <td >
                    <strong><span style='font-size: 7pt; font-family: Verdana'>ActivityDate</span></strong></td>
                <td >
                    <span style='font-size: 7pt; font-family: Verdana'><strong>AuditAction</strong></span></td>
                <td >
                    <span style='font-size: 7pt; font-family: Verdana'><strong>UserName</strong></span></td>
                <td >
                    <strong><span style='font-size: 7pt; font-family: Verdana'>FirstName</span></strong></td>
                <td >
                    <strong><span style='font-size: 7pt; font-family: Verdana'>LastName</span></strong></td>
                <td >
                    <strong><span style='font-size: 7pt; font-family: Verdana'>Description</span></strong></td>
                
            </tr>
             1XXXXXXXXXXVVVVVVVVVV1
        </table>
	
	</body>
</html>";

            // Swaps the marker for all generated rows. An empty table leaves only the title and
            // header rows.
            html = html.Replace(@"1XXXXXXXXXXVVVVVVVVVV1", sbRows.ToString());
            return html;
        }

        /// <summary>
        /// Turns one record into a multi-line summary, choosing the first matching case in order:
        /// non-ADV file header, ADV file header, non-ADV batch header, ADV batch header, entry
        /// detail, addenda. A record matching none of them gives an empty string. A null record
        /// gives string.Empty. Any exception not caught nearer drops every line built so far and
        /// also returns string.Empty.
        /// </summary>
        public static string RenderSummary(RecordBase record)
        {
            StringBuilder summary = new StringBuilder();
            try
            {
                if (record != null)
                {
                    // File header case. Header fields come from the record itself and counts and
                    // totals from record.controlRecord. A null controlRecord throws, which the
                    // outer catch turns into an empty summary.
                    if (record.IsFileHeader && !record.IsADV)
                    {
                        summary.AppendLine("ACH File");
                        string immediateDestination = record.getFieldText(4, 10);
                        summary.AppendLine("Immediate Destination - " + immediateDestination);
                        string immediateOrigin = record.getFieldText(14, 10);
                        summary.AppendLine("Immediate Origin - " + immediateOrigin);
                        // The raw date and time text is passed to PrintMgr for formatting.
                        string fileCreationDate = PrintMgr.FormatDate(record.getFieldText(24, 6));
                        summary.AppendLine("File Creation Date - " + fileCreationDate);
                        string fileCreationTime = PrintMgr.FormatTime(record.getFieldText(30, 4));
                        summary.AppendLine("File Creation Time - " + fileCreationTime);
                        string     fileIDModifier = record.getFieldText(34, 1);
                        summary.AppendLine("File ID Modifier - " + fileIDModifier);

                        string fhBatchCount = record.controlRecord.getFieldText(2, 6);
                        long number = 0;
                        // Each count is printed only when its text parses as a long. Printing the
                        // parsed number drops leading zeros, so "000012" shows as "12".
                        if (long.TryParse(fhBatchCount, out number))
                        {
                            summary.AppendLine("Batch Count - " + number.ToString());
                        }
                        string fhentryAddendaCount = record.controlRecord.getFieldText(14, 8);
                        if (long.TryParse(fhentryAddendaCount, out number))
                        {
                            summary.AppendLine("Entry Addenda Count - " + number.ToString());
                        }
                        // A 12-character amount is split into 10 dollar digits and 2 cent digits.
                        // For "000000123456" the text becomes "0000001234.56", which parses as
                        // 1234.56 with invariant rules and is printed with the {0:C} currency
                        // format of the current culture.
                        string fhtotalDebits = record.controlRecord.getFieldText(32, 12);
                        double totalDebits;
                        if (long.TryParse(fhtotalDebits, out number))
                        {
                            // Substring needs at least 12 characters. A shorter value that still
                            // passes TryParse throws here, and the outer catch blanks the whole
                            // summary.
                            string debitDollars = fhtotalDebits.Substring(0, 10);
                            string debitCents = fhtotalDebits.Substring(10, 2);

                            string debitText = debitDollars + "." + debitCents;
                            totalDebits = System.Convert.ToDouble(debitText, CultureInfo.InvariantCulture);
                            summary.AppendLine("Total Debits - " + string.Format("{0:C}", totalDebits));

                        }
                        // Same 10+2 split for credits, taken from the control record at (44, 12).
                        string fhtotalCredits = record.controlRecord.getFieldText(44, 12);
                        double totalCredits;
                        if (long.TryParse(fhtotalCredits, out number))
                        {
                            string creditDollars = fhtotalCredits.Substring(0, 10);
                            string creditCents = fhtotalCredits.Substring(10, 2);

                            string creditText = creditDollars + "." + creditCents;
                            totalCredits = System.Convert.ToDouble(creditText, CultureInfo.InvariantCulture);
                            summary.AppendLine("Total Credits - " + string.Format("{0:C}", totalCredits));

                        }
                    }
                    else if (record.IsFileHeader && record.IsADV)
                    {
                        // ADV file header case. No header fields are printed, only control-record
                        // counts and totals.
                        summary.AppendLine("ACH ADV File");

                        string fhBatchCount = record.controlRecord.getFieldText(2, 6);
                        long number = 0;
                        if (long.TryParse(fhBatchCount, out number))
                        {
                            summary.AppendLine("Batch Count - " + number.ToString());
                        }
                        string fhentryAddendaCount = record.controlRecord.getFieldText(14, 8);
                        if (long.TryParse(fhentryAddendaCount, out number))
                        {
                            summary.AppendLine("Entry Addenda Count - " + number.ToString());
                        }
                        // ADV totals are 20 characters split 18+2. long.TryParse accepts 20 digits
                        // only when the value fits in a long, so a zero-padded amount passes but
                        // one above long.MaxValue skips the line.
                        string fhtotalDebits = record.controlRecord.getFieldText(32, 20);
                        double totalDebits;
                        if (long.TryParse(fhtotalDebits, out number))
                        {
                            // The inner try confines a failed split or conversion to this line
                            // alone instead of blanking the whole summary.
                            try
                            {
                                string debitDollars = fhtotalDebits.Substring(0, 18);
                                string debitCents = fhtotalDebits.Substring(18, 2);

                                string debitText = debitDollars + "." + debitCents;
                                totalDebits = System.Convert.ToDouble(debitText, CultureInfo.InvariantCulture);
                                summary.AppendLine("Total Debits - " + string.Format("{0:C}", totalDebits));
                            }
                            catch (Exception ex)
                            {

                            }

                        }
                        // Credits use the same 18+2 handling at (52, 20), with their own try.
                        string fhtotalCredits = record.controlRecord.getFieldText(52, 20);
                        double totalCredits;
                        if (long.TryParse(fhtotalCredits, out number))
                        {
                            try
                            {
                                string creditDollars = fhtotalCredits.Substring(0, 18);
                                string creditCents = fhtotalCredits.Substring(18, 2);

                                string creditText = creditDollars + "." + creditCents;
                                totalCredits = System.Convert.ToDouble(creditText, CultureInfo.InvariantCulture);
                                summary.AppendLine("Total Credits - " + string.Format("{0:C}", totalCredits));
                            }
                            catch (Exception ex)
                            {

                            }
                        }

                    }
                    else if (record.IsBatchHeader && record.SecCode != "ADV")
                    {
                        // Matches only when SecCode is not exactly "ADV". The comparison is
                        // ordinal and case-sensitive, so "adv" lands here.
                        summary.AppendLine("Batch (" + record.SecCode + ")");
                        string companyName = record.getFieldText(5, 16);
                        summary.AppendLine("Company Name - " + companyName);
                        string taxID = record.getFieldText(41, 10);
                        summary.AppendLine("Company Identification - " + taxID);

                        string dfi = record.getFieldText(80, 8);
                        summary.AppendLine("ODFI - " + dfi);
                        string effectiveDate = record.getFieldText(70, 6);
                        // The substrings are taken before the digit check, so an effective date
                        // shorter than six characters throws and blanks the whole summary.
                        string yy = effectiveDate.Substring(0, 2);
                        string MM = effectiveDate.Substring(2, 2);
                        string DD = effectiveDate.Substring(4, 2);
                        long number = 0;
                        // Only an all-digit value goes on. It is rebuilt from yyMMdd into MM/DD/yy
                        // and parsed with invariant culture, which reads month first. An
                        // impossible value such as month 13 fails TryParse and the line is left
                        // out. The DateTime.Now start value is always overwritten by TryParse.
                        if (long.TryParse(effectiveDate, out number))
                        {
                            DateTime parsedDate = DateTime.Now;
                            if (DateTime.TryParse(MM + "/" + DD + "/" + yy, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                            {
                                // The calendar's two-digit-year rule sets the century. The result
                                // prints in the current culture's short date format.
                                summary.AppendLine("Effective Entry Date - " + parsedDate.ToShortDateString());

                            }
                        }
                        // The batch control record holds the entry/addenda count at (5, 6) and the
                        // debit and credit totals at (21, 12) and (33, 12), each split 10+2 the
                        // same way as the file totals.
                        string entryAddendaCount = record.controlRecord.getFieldText(5, 6);
                        if (long.TryParse(entryAddendaCount, out number))
                        {
                            summary.AppendLine("Entry Addenda Count - " + number.ToString());
                        }

                        string totalDebitEntryDollarAmount = record.controlRecord.getFieldText(21, 12);
                        double totalDebitEntry;
                        if (long.TryParse(totalDebitEntryDollarAmount, out number))
                        {

                            string debitDollars = totalDebitEntryDollarAmount.Substring(0, 10);
                            string debitCents = totalDebitEntryDollarAmount.Substring(10, 2);

                            string debitText = debitDollars + "." + debitCents;
                            totalDebitEntry = System.Convert.ToDouble(debitText, CultureInfo.InvariantCulture);
                            summary.AppendLine("Total Debits - " + string.Format("{0:C}", totalDebitEntry));

                        }
                        string totalCreditEntryDollarAmount = record.controlRecord.getFieldText(33, 12);
                        double totalCreditEntry;
                        if (long.TryParse(totalCreditEntryDollarAmount, out number))
                        {
                            string creditDollars = totalCreditEntryDollarAmount.Substring(0, 10);
                            string creditCents = totalCreditEntryDollarAmount.Substring(10, 2);

                            string creditText = creditDollars + "." + creditCents;
                            totalCreditEntry = System.Convert.ToDouble(creditText, CultureInfo.InvariantCulture);
                            summary.AppendLine("Total Credits - " + string.Format("{0:C}", totalCreditEntry));

                        }
                    }
                    else if (record.IsBatchHeader && record.SecCode == "ADV")
                    {
                        // ADV batch case. The header fields and date handling match the non-ADV
                        // batch, but the totals are 20 characters at (21, 20) and (41, 20) split
                        // 18+2. There is no inner try, so a failed split blanks the whole summary.
                        summary.AppendLine("Batch (" + record.SecCode + ")");
                        string companyName = record.getFieldText(5, 16);
                        summary.AppendLine("Company Name - " + companyName);
                        string taxID = record.getFieldText(41, 10);
                        summary.AppendLine("Company Identification - " + taxID);

                        string dfi = record.getFieldText(80, 8);
                        summary.AppendLine("ODFI - " + dfi);
                        string effectiveDate = record.getFieldText(70, 6);
                        string yy = effectiveDate.Substring(0, 2);
                        string MM = effectiveDate.Substring(2, 2);
                        string DD = effectiveDate.Substring(4, 2);
                        long number = 0;
                        if (long.TryParse(effectiveDate, out number))
                        {
                            DateTime parsedDate = DateTime.Now;
                            if (DateTime.TryParse(MM + "/" + DD + "/" + yy, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                            {
                                summary.AppendLine("Effective Entry Date - " + parsedDate.ToShortDateString());

                            }
                        }
                        string entryAddendaCount = record.controlRecord.getFieldText(5, 6);
                        if (long.TryParse(entryAddendaCount, out number))
                        {
                            summary.AppendLine("Entry Addenda Count - " + number.ToString());
                        }

                        string totalDebitEntryDollarAmount = record.controlRecord.getFieldText(21, 20);
                        double totalDebitEntry;
                        if (long.TryParse(totalDebitEntryDollarAmount, out number))
                        {

                            string debitDollars = totalDebitEntryDollarAmount.Substring(0, 18);
                            string debitCents = totalDebitEntryDollarAmount.Substring(18, 2);

                            string debitText = debitDollars + "." + debitCents;
                            totalDebitEntry = System.Convert.ToDouble(debitText, CultureInfo.InvariantCulture);
                            summary.AppendLine("Total Debits - " + string.Format("{0:C}", totalDebitEntry));

                        }
                        string totalCreditEntryDollarAmount = record.controlRecord.getFieldText(41, 20);
                        double totalCreditEntry;
                        if (long.TryParse(totalCreditEntryDollarAmount, out number))
                        {
                            string creditDollars = totalCreditEntryDollarAmount.Substring(0, 18);
                            string creditCents = totalCreditEntryDollarAmount.Substring(18, 2);

                            string creditText = creditDollars + "." + creditCents;
                            totalCreditEntry = System.Convert.ToDouble(creditText, CultureInfo.InvariantCulture);
                            summary.AppendLine("Total Credits - " + string.Format("{0:C}", totalCreditEntry));

                        }

                    }
                    else if (record.IsEntryDetail)
                    {

                        // Entry detail case. The schema's field list is used to find the name
                        // fields. A lookup failure here is not caught locally and ends with an
                        // empty summary.
                        RecordInfo ri = SchemaMgr.getRecordInfo(record);
                        long number = 0;
                        summary.AppendLine("EntryDetail (" + record.SecCode + ") " + Util.getEntryDetailTransactionType(record));
                        string transactionCode = record.getFieldText(2, 2);
                        // The transaction code at (2, 2) is shown in parentheses, followed by its
                        // description from Util.
                        summary.AppendLine("Transaction Code - (" + transactionCode + ") " + Util.getDescriptionForTransactionCode(transactionCode));
                        string rdfiRoursing = record.getFieldText(4, 8);
                        summary.AppendLine("RDFI - " + rdfiRoursing);
                        foreach (FieldInfo fi in ri.recordFields)
                        {
                            // IndexOf > 0 requires "Name" to appear after the first character.
                            // "IndividualName" qualifies because its match is at index 10, while a
                            // field whose name starts with "Name" does not.
                            if (fi.name.IndexOf("Name") > 0)
                            {
                                string name = record.getFieldText(fi);
                                summary.AppendLine(fi.name + " - " +  name);
                            }
                        }

                        // The ADV layout takes the account at (13, 15) and a 12-character amount
                        // split 10+2. Other layouts take the account at (13, 17) and a
                        // 10-character amount split 8+2.
                        if (record.SecCode == "ADV")
                        {
                            string dfiAccount = record.getFieldText(13, 15);
                            summary.AppendLine("DFI Account Number - " + dfiAccount);

                            string amountText = record.getFieldText(28, 12);
                            if (long.TryParse(amountText, out number))
                            {
                                string dollars = amountText.Substring(0, 10);
                                string cents = amountText.Substring(10, 2);

                                string decimalText = dollars + "." + cents;
                                double amount = System.Convert.ToDouble(decimalText, CultureInfo.InvariantCulture);
                                summary.AppendLine("Amount - " + string.Format("{0:C}", amount) );

                            }

                        }
                        else
                        {
                            string dfiAccount = record.getFieldText(13, 17);
                            summary.AppendLine("DFI Account Number - " + dfiAccount);
                            string amountText = record.getFieldText(30, 10);
                            if (long.TryParse(amountText, out number))
                            {
                                // For "0000012345" the text becomes "00000123.45" and prints as
                                // 123.45 in the current culture's currency format.
                                string dollars = amountText.Substring(0, 8);
                                string cents = amountText.Substring(8, 2);

                                string decimalText = dollars + "." + cents;
                                double amount = System.Convert.ToDouble(decimalText, CultureInfo.InvariantCulture);
                                summary.AppendLine("Amount - " +  string.Format("{0:C}", amount));

                            }
                        }

                        string traceNumber = record.getFieldText(80, 15);
                        summary.AppendLine("Trace Number - " + traceNumber);
                        // Labels are chosen in order of precedence, so a record flagged both as a
                        // regular and a dishonored return gets the regular label.
                        if (record.IsRegularReturn || record.IsDishonoredReturn || record.IsContestedDishonoredReturn)
                        {
                            string reasonLabel = "";
                            if (record.IsRegularReturn)
                            {
                                reasonLabel = "Return Reason Code - ";
                            }
                            else if (record.IsDishonoredReturn)
                            {
                                reasonLabel = "Dishonored Return Reason Code - ";
                            }
                            else if (record.IsContestedDishonoredReturn)
                            {
                                reasonLabel = "Contested Dishonored Return Reason Code - ";
                            }
                            // The reason code is read at (4, 3) from the first child record. With
                            // no children the label is not printed at all.
                            if (record.children.Count > 0)
                            {
                                string returnCode = record.children[0].getFieldText(4, 3);
                                summary.AppendLine( reasonLabel + returnCode);
                            }

                        }
                        // Checked separately from the return flags and from each other, so one
                        // record can print a return code and both change codes.
                        if (record.IsNOC && record.children.Count > 0)
                        {
                            string nocCode = record.children[0].getFieldText(4, 3);
                            summary.AppendLine("Notification of Change Code - " + nocCode);
                        }
                        if (record.IsRefusedNOC && record.children.Count > 0)
                        {
                            string nocCode = record.children[0].getFieldText(4, 3);
                            summary.AppendLine("Refused Notification of Change Code - " + nocCode);
                        }


                    }
                    else if (record.IsAddenda)
                    {
                        // The type label is worked out from the parent entry rather than from the
                        // addenda itself, so a null parent leads to whatever Util does with it.
                        summary.AppendLine("Addenda (" + record.SecCode + ") " + Util.getEntryDetailTransactionType(record.parent));
                        RecordInfo ri = null; 
                        // A failed schema lookup is swallowed, so the summary then holds just the
                        // title line.
                        try
                        {
                            ri = SchemaMgr.getRecordInfo(record);
                        }
                        catch(Exception ex)
                        {
                         
                        }
                        if (ri != null)
                        {
                            string addendaTypeCode = "";
                            string format = record.SecCode;
                            // The flag skips the first schema field, so that field is never
                            // printed.
                            bool first = true;
                            foreach (FieldInfo fi in ri.recordFields)
                            {
                                if (first)
                                {
                                    first = false;
                                    continue;
                                }
                                // The type code is known only once its field is reached. Fields
                                // before it are judged against an empty code and printed normally.
                                if (fi.name == "AddendaTypeCode")
                                {
                                    addendaTypeCode = record.getFieldText(fi);
                                }

                                // Once the code is "05", every later field except
                                // PaymentRelatedInfo is skipped. The AddendaTypeCode field itself
                                // is checked just after being read, so it is hidden for "05" and
                                // shown for any other code.
                                if ((addendaTypeCode == "05") && (fi.name != "PaymentRelatedInfo"))
                                {
                                    // tax addenda fields other than the payment info are skipped
                                }
                                else
                                {

                                    // Fields named RESERVED are never printed, whatever the type
                                    // code.
                                    if (fi.name == "RESERVED")
                                    {
                                        continue;
                                    }
                                    if (addendaTypeCode == "05" && fi.name == "PaymentRelatedInfo")
                                    {
                                        try
                                        {
                                            // The payment text is parsed into tax parts. If
                                            // anything in this block throws, the catch falls
                                            // through to the plain field line below, and any tax
                                            // lines already appended stay in the summary.
                                            EFTPS tax = new EFTPS(record.getFieldText(fi));

                                            if (!String.IsNullOrEmpty(tax.TaxpayerIdentificationNumber))
                                            {
                                                summary.AppendLine("Taxpayer Identification Number - " + tax.TaxpayerIdentificationNumber);
                                            }
                                            if (!String.IsNullOrEmpty(tax.TaxPaymentTypeCode))
                                            {
                                                summary.AppendLine("Tax Payment TypeCode - " + tax.TaxPaymentTypeCode);
                                            }
                                            // Only a six-character end date is shown. It goes
                                            // through the same all-digits and MM/DD/yy checks as
                                            // the batch effective date, and a null value throws
                                            // into the fallback catch.
                                            if (tax.TaxPeriodEndDate.Length == 6)
                                            {
                                                string yy = tax.TaxPeriodEndDate.Substring(0, 2);
                                                string MM = tax.TaxPeriodEndDate.Substring(2, 2);
                                                string DD = tax.TaxPeriodEndDate.Substring(4, 2);
                                                long parsedDateDigits = 0;
                                                if (long.TryParse(tax.TaxPeriodEndDate, out parsedDateDigits))
                                                {
                                                    DateTime parsedDate = DateTime.Now;
                                                    if (DateTime.TryParse(MM + "/" + DD + "/" + yy, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                                                    {
                                                        summary.AppendLine("Tax Period EndDate - " + parsedDate.ToShortDateString());

                                                    }
                                                }
                                            }
                                            if (!String.IsNullOrEmpty(tax.AmountType1))
                                            {
                                                summary.AppendLine("Amount Type - " + tax.AmountType1);
                                            }
                                            if (!String.IsNullOrEmpty(tax.TaxAmount1))
                                            {
                                                int parsedAmount = 0;

                                                // The amount must parse as an int and have more than
                                                // two characters. "12345" splits into "123.45" and
                                                // prints as 123.45. "45", or anything above
                                                // int.MaxValue such as a ten-digit "9999999999", is
                                                // printed as raw text.
                                                if (int.TryParse(tax.TaxAmount1, out parsedAmount) && (tax.TaxAmount1.Length > 2))
                                                {

                                                    string dollars = tax.TaxAmount1.Substring(0, tax.TaxAmount1.Length - 2);
                                                    string cents = tax.TaxAmount1.Substring(tax.TaxAmount1.Length - 2, 2);

                                                    string amountText = dollars + "." + cents;
                                                    double amount = System.Convert.ToDouble(amountText, CultureInfo.InvariantCulture);
                                                    summary.AppendLine("Tax Amount - " + string.Format("{0:C}", amount));

                                                }
                                                else
                                                {
                                                    summary.AppendLine("Tax Amount - " + tax.TaxAmount1);
                                                }
                                            }
                                            if (!String.IsNullOrEmpty(tax.AmountType2))
                                            {
                                                summary.AppendLine("Amount Type - " + tax.AmountType2);
                                            }
                                            if (!String.IsNullOrEmpty(tax.TaxAmount2))
                                            {
                                                int parsedAmount = 0;

                                                // The second amount follows the same rule. Its label
                                                // is the same "Tax Amount - " text as the first, so
                                                // the lines are told apart only by their order.
                                                if (int.TryParse(tax.TaxAmount2, out parsedAmount) && (tax.TaxAmount2.Length > 2))
                                                {
                                                    string dollars = tax.TaxAmount2.Substring(0, tax.TaxAmount2.Length - 2);
                                                    string cents = tax.TaxAmount2.Substring(tax.TaxAmount2.Length - 2, 2);
                                                    string amountText = dollars + "." + cents;

                                                    double amount = System.Convert.ToDouble(amountText, CultureInfo.InvariantCulture);

                                                    summary.AppendLine("Tax Amount - " + string.Format("{0:C}", amount));

                                                }
                                                else
                                                {
                                                    summary.AppendLine("Tax Amount - " + tax.TaxAmount2);
                                                }
                                            }
                                            if (!String.IsNullOrEmpty(tax.AmountType3))
                                            {
                                                summary.AppendLine("Amount Type - " + tax.AmountType3);
                                            }
                                            if (!String.IsNullOrEmpty(tax.TaxAmount3))
                                            {
                                                int parsedAmount = 0;
                                                // The third amount follows the same int-and-length
                                                // rule and falls back to raw text the same way.
                                                if (int.TryParse(tax.TaxAmount3, out parsedAmount) && (tax.TaxAmount3.Length > 2))
                                                {
                                                    string dollars = tax.TaxAmount3.Substring(0, tax.TaxAmount3.Length - 2);
                                                    string cents = tax.TaxAmount3.Substring(tax.TaxAmount3.Length - 2, 2);
                                                    string amountText = dollars + "." + cents;
                                                    double amount = System.Convert.ToDouble(amountText, CultureInfo.InvariantCulture);
                                                    summary.AppendLine("Tax Amount - " + string.Format("{0:C}", amount));

                                                }
                                                else
                                                {
                                                    summary.AppendLine("Tax Amount - " + tax.TaxAmount3);
                                                }
                                            }
                                            if (!String.IsNullOrEmpty(tax.TaxPayerVerification))
                                            {
                                                summary.AppendLine("TaxPayer Verification - " +  tax.TaxPayerVerification);

                                            }

                                            // Skips the generic line after a successful tax
                                            // breakdown, so the raw payment text is not printed
                                            // twice.
                                            continue;
                                        }
                                        catch (Exception ex)
                                        {
                                            // handled by base format
                                        }
                                    }

                                    // Generic output for every remaining field: schema name, dash,
                                    // field text.
                                    summary.AppendLine(fi.name + " - " + record.getFieldText(fi));

                                }
                            }

                        }

                    }
                    // Returned from inside the try. A non-null record that matches no case returns
                    // the empty builder's text.
                    return summary.ToString();
                }
            }
            catch (Exception e)
            {
            }
            // Reached for a null record or after any exception not caught nearer, so partial
            // output is never returned.
            return string.Empty;
        }


        /// <summary>
        /// Builds the same summary as the text overload, from the same positions, as an
        /// OrderedDictionary that keeps insertion order. Title entries, and some entry-detail
        /// lines, use the whole line as both key and value; the rest use the label as key and the
        /// field text as value. Add throws ArgumentException on a duplicate key, and the outer
        /// catch then returns a new empty dictionary in place of the partial one.
        /// </summary>
        public static System.Collections.Specialized.OrderedDictionary RenderSummary(RecordBase record, bool diff)
        {
            System.Collections.Specialized.OrderedDictionary summary = new System.Collections.Specialized.OrderedDictionary();
            try
            {
                if (record != null)
                {
                    if (record.IsFileHeader && !record.IsADV)
                    {
                        // The title is stored with itself as key, so a consumer gets it when it
                        // walks the entries the same way as the label/value pairs.
                        summary.Add("ACH File","ACH File");
                        string immediateDestination = record.getFieldText(4, 10);
                        summary.Add("Immediate Destination - ", immediateDestination);
                        string immediateOrigin = record.getFieldText(14, 10);
                        summary.Add("Immediate Origin - " , immediateOrigin);
                        string fileCreationDate = PrintMgr.FormatDate(record.getFieldText(24, 6));
                        summary.Add("File Creation Date - ", fileCreationDate);
                        string fileCreationTime = PrintMgr.FormatTime(record.getFieldText(30, 4));
                        summary.Add("File Creation Time - ", fileCreationTime);
                        string fileIDModifier = record.getFieldText(34, 1);
                        summary.Add("File ID Modifier - ", fileIDModifier);

                        // Counts and totals come from controlRecord with the same TryParse guards
                        // and 10+2 splits as the text overload, each under its own fixed label
                        // key.
                        string fhBatchCount = record.controlRecord.getFieldText(2, 6);
                        long number = 0;
                        if (long.TryParse(fhBatchCount, out number))
                        {
                            summary.Add("Batch Count - ", number.ToString());
                        }
                        string fhentryAddendaCount = record.controlRecord.getFieldText(14, 8);
                        if (long.TryParse(fhentryAddendaCount, out number))
                        {
                            summary.Add("Entry Addenda Count - ", number.ToString());
                        }
                        string fhtotalDebits = record.controlRecord.getFieldText(32, 12);
                        double totalDebits;
                        if (long.TryParse(fhtotalDebits, out number))
                        {
                            string debitDollars = fhtotalDebits.Substring(0, 10);
                            string debitCents = fhtotalDebits.Substring(10, 2);

                            string debitText = debitDollars + "." + debitCents;
                            totalDebits = System.Convert.ToDouble(debitText, CultureInfo.InvariantCulture);
                            summary.Add("Total Debits - ", string.Format("{0:C}", totalDebits));

                        }
                        string fhtotalCredits = record.controlRecord.getFieldText(44, 12);
                        double totalCredits;
                        if (long.TryParse(fhtotalCredits, out number))
                        {
                            string creditDollars = fhtotalCredits.Substring(0, 10);
                            string creditCents = fhtotalCredits.Substring(10, 2);

                            string creditText = creditDollars + "." + creditCents;
                            totalCredits = System.Convert.ToDouble(creditText, CultureInfo.InvariantCulture);
                            summary.Add("Total Credits - ", string.Format("{0:C}", totalCredits));

                        }
                    }
                    else if (record.IsFileHeader && record.IsADV)
                    {
                        // ADV file header: title plus control-record counts and 18+2 totals. Each
                        // total is wrapped in its own try, so one failure drops only that entry.
                        summary.Add("ACH ADV File","ACH ADV File");

                        string fhBatchCount = record.controlRecord.getFieldText(2, 6);
                        long number = 0;
                        if (long.TryParse(fhBatchCount, out number))
                        {
                            summary.Add("Batch Count - ",number.ToString());
                        }
                        string fhentryAddendaCount = record.controlRecord.getFieldText(14, 8);
                        if (long.TryParse(fhentryAddendaCount, out number))
                        {
                            summary.Add("Entry Addenda Count - ", number.ToString());
                        }
                        string fhtotalDebits = record.controlRecord.getFieldText(32, 20);
                        double totalDebits;
                        if (long.TryParse(fhtotalDebits, out number))
                        {
                            try
                            {
                                string debitDollars = fhtotalDebits.Substring(0, 18);
                                string debitCents = fhtotalDebits.Substring(18, 2);

                                string debitText = debitDollars + "." + debitCents;
                                totalDebits = System.Convert.ToDouble(debitText, CultureInfo.InvariantCulture);
                                summary.Add("Total Debits - ",string.Format("{0:C}", totalDebits));
                            }
                            catch (Exception ex)
                            {

                            }

                        }
                        string fhtotalCredits = record.controlRecord.getFieldText(52, 20);
                        double totalCredits;
                        if (long.TryParse(fhtotalCredits, out number))
                        {
                            try
                            {
                                string creditDollars = fhtotalCredits.Substring(0, 18);
                                string creditCents = fhtotalCredits.Substring(18, 2);

                                string creditText = creditDollars + "." + creditCents;
                                totalCredits = System.Convert.ToDouble(creditText, CultureInfo.InvariantCulture);
                                summary.Add("Total Credits - ", string.Format("{0:C}", totalCredits));
                            }
                            catch (Exception ex)
                            {

                            }
                        }

                    }
                    else if (record.IsBatchHeader && record.SecCode != "ADV")
                    {
                        // The title key includes the SEC code, so it cannot clash with the fixed
                        // field labels that follow.
                        summary.Add("Batch (" + record.SecCode + ")","Batch (" + record.SecCode + ")");
                        string companyName = record.getFieldText(5, 16);
                        summary.Add("Company Name - ", companyName);
                        string taxID = record.getFieldText(41, 10);
                        summary.Add("Company Identification - ", taxID);

                        string dfi = record.getFieldText(80, 8);
                        summary.Add("ODFI - ", dfi);
                        string effectiveDate = record.getFieldText(70, 6);
                        string yy = effectiveDate.Substring(0, 2);
                        string MM = effectiveDate.Substring(2, 2);
                        string DD = effectiveDate.Substring(4, 2);
                        long number = 0;
                        // Same six-digit, MM/DD/yy invariant parse as the text overload. An
                        // unparseable date adds no entry, so later keys are unaffected.
                        if (long.TryParse(effectiveDate, out number))
                        {
                            DateTime parsedDate = DateTime.Now;
                            if (DateTime.TryParse(MM + "/" + DD + "/" + yy, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                            {
                               summary.Add("Effective Entry Date - ",parsedDate.ToShortDateString());

                            }
                        }
                        string entryAddendaCount = record.controlRecord.getFieldText(5, 6);
                        if (long.TryParse(entryAddendaCount, out number))
                        {
                            summary.Add("Entry Addenda Count - ", number.ToString());
                        }

                        string totalDebitEntryDollarAmount = record.controlRecord.getFieldText(21, 12);
                        double totalDebitEntry;
                        if (long.TryParse(totalDebitEntryDollarAmount, out number))
                        {

                            string debitDollars = totalDebitEntryDollarAmount.Substring(0, 10);
                            string debitCents = totalDebitEntryDollarAmount.Substring(10, 2);

                            string debitText = debitDollars + "." + debitCents;
                            totalDebitEntry = System.Convert.ToDouble(debitText, CultureInfo.InvariantCulture);
                            summary.Add("Total Debits - ", string.Format("{0:C}", totalDebitEntry));

                        }
                        string totalCreditEntryDollarAmount = record.controlRecord.getFieldText(33, 12);
                        double totalCreditEntry;
                        if (long.TryParse(totalCreditEntryDollarAmount, out number))
                        {
                            string creditDollars = totalCreditEntryDollarAmount.Substring(0, 10);
                            string creditCents = totalCreditEntryDollarAmount.Substring(10, 2);

                            string creditText = creditDollars + "." + creditCents;
                            totalCreditEntry = System.Convert.ToDouble(creditText, CultureInfo.InvariantCulture);
                            summary.Add("Total Credits - ", string.Format("{0:C}", totalCreditEntry));

                        }
                    }
                    else if (record.IsBatchHeader && record.SecCode == "ADV")
                    {
                        // ADV batch: same keys as the non-ADV batch. The 20-character totals are
                        // split 18+2 without an inner try, so a failed split empties the whole
                        // result.
                        summary.Add("Batch (" + record.SecCode + ")","Batch (" + record.SecCode + ")");
                        string companyName = record.getFieldText(5, 16);
                        summary.Add("Company Name - ", companyName);
                        string taxID = record.getFieldText(41, 10);
                        summary.Add("Company Identification - ", taxID);

                        string dfi = record.getFieldText(80, 8);
                        summary.Add("ODFI - ", dfi);
                        string effectiveDate = record.getFieldText(70, 6);
                        string yy = effectiveDate.Substring(0, 2);
                        string MM = effectiveDate.Substring(2, 2);
                        string DD = effectiveDate.Substring(4, 2);
                        long number = 0;
                        if (long.TryParse(effectiveDate, out number))
                        {
                            DateTime parsedDate = DateTime.Now;
                            if (DateTime.TryParse(MM + "/" + DD + "/" + yy, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                            {
                                summary.Add("Effective Entry Date - ",parsedDate.ToShortDateString());

                            }
                        }
                        string entryAddendaCount = record.controlRecord.getFieldText(5, 6);
                        if (long.TryParse(entryAddendaCount, out number))
                        {
                            summary.Add("Entry Addenda Count - ", number.ToString());
                        }

                        string totalDebitEntryDollarAmount = record.controlRecord.getFieldText(21, 20);
                        double totalDebitEntry;
                        if (long.TryParse(totalDebitEntryDollarAmount, out number))
                        {

                            string debitDollars = totalDebitEntryDollarAmount.Substring(0, 18);
                            string debitCents = totalDebitEntryDollarAmount.Substring(18, 2);

                            string debitText = debitDollars + "." + debitCents;
                            totalDebitEntry = System.Convert.ToDouble(debitText, CultureInfo.InvariantCulture);
                            summary.Add("Total Debits - ",string.Format("{0:C}", totalDebitEntry));

                        }
                        string totalCreditEntryDollarAmount = record.controlRecord.getFieldText(41, 20);
                        double totalCreditEntry;
                        if (long.TryParse(totalCreditEntryDollarAmount, out number))
                        {
                            string creditDollars = totalCreditEntryDollarAmount.Substring(0, 18);
                            string creditCents = totalCreditEntryDollarAmount.Substring(18, 2);

                            string creditText = creditDollars + "." + creditCents;
                            totalCreditEntry = System.Convert.ToDouble(creditText, CultureInfo.InvariantCulture);
                            summary.Add("Total Credits - ", string.Format("{0:C}", totalCreditEntry));

                        }

                    }
                    else if (record.IsEntryDetail)
                    {

                        // Entry detail. A schema lookup failure is caught only by the outer catch
                        // and yields an empty dictionary.
                        RecordInfo ri = SchemaMgr.getRecordInfo(record);
                        long number = 0;
                        // The title, transaction code and RDFI lines each use their full text as
                        // key and value, so the data appears in the key too.
                        summary.Add("EntryDetail (" + record.SecCode + ") " + Util.getEntryDetailTransactionType(record),"EntryDetail (" + record.SecCode + ") " + Util.getEntryDetailTransactionType(record));
                        string transactionCode = record.getFieldText(2, 2);
                        summary.Add("Transaction Code - (" + transactionCode + ") " + Util.getDescriptionForTransactionCode(transactionCode), "Transaction Code - (" + transactionCode + ") " + Util.getDescriptionForTransactionCode(transactionCode));
                        string rdfiRoursing = record.getFieldText(4, 8);
                        summary.Add("RDFI - " + rdfiRoursing,"RDFI - " + rdfiRoursing);
                        foreach (FieldInfo fi in ri.recordFields)
                        {
                            // Name fields follow the same IndexOf > 0 rule as the text overload.
                            // Each key includes the field name and its text, so two distinct
                            // schema fields cannot collide.
                            if (fi.name.IndexOf("Name") > 0)
                            {
                                string name = record.getFieldText(fi);
                                summary.Add(fi.name + " - " +  name, fi.name + " - " + name);
                            }
                        }

                        // ADV entries store the account and amount as full-text keys equal to
                        // their values. Other layouts use label keys with separate values, so a
                        // consumer has to accept both shapes for the same data.
                        if (record.SecCode == "ADV")
                        {
                            string dfiAccount = record.getFieldText(13, 15);
                            summary.Add("DFI Account Number - " + dfiAccount, "DFI Account Number - " + dfiAccount);

                            string amountText = record.getFieldText(28, 12);
                            if (long.TryParse(amountText, out number))
                            {
                                string dollars = amountText.Substring(0, 10);
                                string cents = amountText.Substring(10, 2);

                                string decimalText = dollars + "." + cents;
                                double amount = System.Convert.ToDouble(decimalText, CultureInfo.InvariantCulture);
                                summary.Add("Amount - " + string.Format("{0:C}", amount), "Amount - " + string.Format("{0:C}", amount));

                            }

                        }
                        else
                        {
                            string dfiAccount = record.getFieldText(13, 17);
                            summary.Add("DFI Account Number - " , dfiAccount );
                            string amountText = record.getFieldText(30, 10);
                            if (long.TryParse(amountText, out number))
                            {
                                // Same 8+2 amount split as the text overload; "0000012345" becomes
                                // the value 123.45 formatted as currency.
                                string dollars = amountText.Substring(0, 8);
                                string cents = amountText.Substring(8, 2);

                                string decimalText = dollars + "." + cents;
                                double amount = System.Convert.ToDouble(decimalText, CultureInfo.InvariantCulture);
                                summary.Add("Amount - " ,string.Format("{0:C}",  amount));

                            }
                        }

                        // The trace number uses a label key, like the non-ADV account and amount.
                        string traceNumber = record.getFieldText(80, 15);
                        summary.Add("Trace Number - " , traceNumber);
                        if (record.IsRegularReturn || record.IsDishonoredReturn || record.IsContestedDishonoredReturn)
                        {
                            string reasonLabel = "";
                            if (record.IsRegularReturn)
                            {
                                reasonLabel = "Return Reason Code - ";
                            }
                            else if (record.IsDishonoredReturn)
                            {
                                reasonLabel = "Dishonored Return Reason Code - ";
                            }
                            else if (record.IsContestedDishonoredReturn)
                            {
                                reasonLabel = "Contested Dishonored Return Reason Code - ";
                            }
                            if (record.children.Count > 0)
                            {
                                string returnCode = record.children[0].getFieldText(4, 3);
                                // The key is the chosen reason label. Only one of the three labels
                                // is picked, so it cannot clash with the two change-code keys
                                // below.
                                summary.Add( reasonLabel, returnCode );
                            }

                        }
                        // The two change codes use different label keys, so a record flagged both
                        // ways can add both entries.
                        if (record.IsNOC && record.children.Count > 0)
                        {
                            string nocCode = record.children[0].getFieldText(4, 3);
                            summary.Add("Notification of Change Code - " , nocCode);
                        }
                        if (record.IsRefusedNOC && record.children.Count > 0)
                        {
                            string nocCode = record.children[0].getFieldText(4, 3);
                            summary.Add("Refused Notification of Change Code - " , nocCode);
                        }


                    }
                    else if (record.IsAddenda)
                    {
                        // Addenda case. The title key is built from the parent entry's transaction
                        // type.
                        summary.Add("Addenda (" + record.SecCode + ") " + Util.getEntryDetailTransactionType(record.parent), "Addenda (" + record.SecCode + ") " + Util.getEntryDetailTransactionType(record.parent));
                        RecordInfo ri = null; ;
                        try
                        {
                            ri = SchemaMgr.getRecordInfo(record);
                        }
                        catch (Exception ex)
                        {

                        }
                        if (ri != null)
                        {
                            string addendaTypeCode = "";
                            string format = record.SecCode;
                            bool first = true;
                            // Field selection matches the text overload: the first field is
                            // skipped, RESERVED is dropped, and for type "05" only
                            // PaymentRelatedInfo is shown, with the type code taking effect once
                            // its field is reached.
                            foreach (FieldInfo fi in ri.recordFields)
                            {
                                if (first)
                                {
                                    first = false;
                                    continue;
                                }
                                if (fi.name == "AddendaTypeCode")
                                {
                                    addendaTypeCode = record.getFieldText(fi);
                                }

                                if ((addendaTypeCode == "05") && (fi.name != "PaymentRelatedInfo"))
                                {
                                    // tax addenda fields other than the payment info are skipped
                                }
                                else
                                {

                                    if (fi.name == "RESERVED")
                                    {
                                        continue;
                                    }
                                    if (addendaTypeCode == "05" && fi.name == "PaymentRelatedInfo")
                                    {
                                        try
                                        {
                                            // If the tax parse or any Add here throws, the catch
                                            // falls through to the generic entry. Tax entries
                                            // already added stay, and the generic key
                                            // "PaymentRelatedInfo - " differs from all of them.
                                            EFTPS tax = new EFTPS(record.getFieldText(fi));

                                            if (!String.IsNullOrEmpty(tax.TaxpayerIdentificationNumber))
                                            {
                                                summary.Add("Taxpayer Identification Number - ",tax.TaxpayerIdentificationNumber);
                                            }
                                            if (!String.IsNullOrEmpty(tax.TaxPaymentTypeCode))
                                            {
                                                summary.Add("Tax Payment TypeCode - ", tax.TaxPaymentTypeCode);
                                            }
                                            if (tax.TaxPeriodEndDate.Length == 6)
                                            {
                                                string yy = tax.TaxPeriodEndDate.Substring(0, 2);
                                                string MM = tax.TaxPeriodEndDate.Substring(2, 2);
                                                string DD = tax.TaxPeriodEndDate.Substring(4, 2);
                                                long parsedDateDigits = 0;
                                                if (long.TryParse(tax.TaxPeriodEndDate, out parsedDateDigits))
                                                {
                                                    DateTime parsedDate = DateTime.Now;
                                                    if (DateTime.TryParse(MM + "/" + DD + "/" + yy, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                                                    {
                                                        summary.Add("Tax Period EndDate - ",parsedDate.ToShortDateString());

                                                    }
                                                }
                                            }
                                            if (!String.IsNullOrEmpty(tax.AmountType1))
                                            {
                                                summary.Add("Amount Type - ", tax.AmountType1);
                                            }
                                            if (!String.IsNullOrEmpty(tax.TaxAmount1))
                                            {
                                                int parsedAmount = 0;
 
                                                // Same int-and-length rule as the text overload:
                                                // "12345" becomes 123.45 as currency, while short or
                                                // oversized values are stored raw.
                                                if (int.TryParse(tax.TaxAmount1, out parsedAmount) && (tax.TaxAmount1.Length > 2))
                                                {

                                                    string dollars = tax.TaxAmount1.Substring(0, tax.TaxAmount1.Length - 2);
                                                    string cents = tax.TaxAmount1.Substring(tax.TaxAmount1.Length - 2, 2);

                                                    string amountText = dollars + "." + cents;
                                                    double amount = System.Convert.ToDouble(amountText, CultureInfo.InvariantCulture);
                                                    summary.Add("Tax Amount - ",string.Format("{0:C}",   amount));

                                                }
                                                else
                                                {
                                                    summary.Add("Tax Amount - " ,tax.TaxAmount1);
                                                }
                                            }
                                            if (!String.IsNullOrEmpty(tax.AmountType2))
                                            {
                                                // The second and third amount keys are numbered,
                                                // unlike the repeated labels of the text overload.
                                                // Without the numbers, the second Add would throw on
                                                // a duplicate key and the whole result would come
                                                // back empty.
                                                summary.Add("Amount Type 2 - ", tax.AmountType2);
                                            }
                                            if (!String.IsNullOrEmpty(tax.TaxAmount2))
                                            {
                                                int parsedAmount = 0;

                                                if (int.TryParse(tax.TaxAmount2, out parsedAmount) && (tax.TaxAmount2.Length > 2))
                                                {
                                                    string dollars = tax.TaxAmount2.Substring(0, tax.TaxAmount2.Length - 2);
                                                    string cents = tax.TaxAmount2.Substring(tax.TaxAmount2.Length - 2, 2);
                                                    string amountText = dollars + "." + cents;

                                                    double amount = System.Convert.ToDouble(amountText, CultureInfo.InvariantCulture);

                                                    summary.Add("Tax Amount 2 - ",string.Format("{0:C}", amount));

                                                }
                                                else
                                                {
                                                    summary.Add("Tax Amount 2 - " ,tax.TaxAmount2);
                                                }
                                            }
                                            if (!String.IsNullOrEmpty(tax.AmountType3))
                                            {
                                                summary.Add("Amount Type 3 - " ,tax.AmountType3);
                                            }
                                            if (!String.IsNullOrEmpty(tax.TaxAmount3))
                                            {
                                                int parsedAmount = 0;
                                                if (int.TryParse(tax.TaxAmount3, out parsedAmount) && (tax.TaxAmount3.Length > 2))
                                                {
                                                    string dollars = tax.TaxAmount3.Substring(0, tax.TaxAmount3.Length - 2);
                                                    string cents = tax.TaxAmount3.Substring(tax.TaxAmount3.Length - 2, 2);
                                                    string amountText = dollars + "." + cents;
                                                    double amount = System.Convert.ToDouble(amountText, CultureInfo.InvariantCulture);
                                                    summary.Add("Tax Amount 3 - ",string.Format("{0:C}", amount));

                                                }
                                                else
                                                {
                                                    summary.Add("Tax Amount 3 - ",tax.TaxAmount3);
                                                }
                                            }
                                            if (!String.IsNullOrEmpty(tax.TaxPayerVerification))
                                            {
                                                summary.Add("TaxPayer Verification - ", tax.TaxPayerVerification);

                                            }

                                            // Skips the generic entry after a full breakdown,
                                            // which also avoids adding a second key for the same
                                            // field.
                                            continue;
                                        }
                                        catch (Exception ex)
                                        {
                                            // handled by base format
                                        }
                                    }
                                   

                                    // The key is the schema field name plus a dash. Two schema
                                    // fields with the same name would collide and empty the
                                    // result, while RESERVED fields never get here.
                                    summary.Add(fi.name + " - " , record.getFieldText(fi));
                                    
                                }
                            }

                        }

                    }
                    // Returned from inside the try. A non-null record matching no case gives an
                    // empty dictionary.
                    return summary;
                }
            }
            catch (Exception e)
            {
            }
            // Reached for a null record or after any exception not caught nearer, including a
            // duplicate-key Add. The caller gets a new empty dictionary, never a partial one.
            return new System.Collections.Specialized.OrderedDictionary();
        }

    }
}
