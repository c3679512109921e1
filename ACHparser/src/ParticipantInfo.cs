/*
 * Looks up one ACH directory row by routing number and new routing number in the shared
 * ParticipantMgr.Participants.ACHDirectoryStaging table, formats its fields into an HTML table,
 * and shows that page in the form's embedded browser. The constructor builds the controls first
 * and then fills the page, so the browser exists before anything is written to it. Every field is
 * HTML-encoded before it goes into the template, and the finished markup is also kept in PageHtml.
 * The Print menu item prints whatever the browser currently holds.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Net;

namespace ACHparser
{
    public partial class ParticipantInfo : Form
    {
        /// <summary>
        /// Template filled by position through string.Format: {0} bank name, {1} location, {2}
        /// routing number, {3} phone, {4} revised date, {5} office code, {6} record type code, {7}
        /// new routing number, {8} institution status code, {9} servicing FRB number. Because
        /// Format reads braces as format items, any literal brace added to this markup, such as a
        /// CSS block, must be written as {{ or }}, or Format throws FormatException.
        /// </summary>
        public string HTML = @"<html>
	<head>
		<title></title>
	</head>
	<body>
        <table style='font-size: 12px;  width: 549px; color: maroon; font-family: Verdana;
            height: 326px' cellpadding='4' cellspacing='7'>
            <tr>
                <td style='width: 9%; text-align: right; color: gray; height: 26px;' nowrap='noWrap'>
                   <strong style='white-space:nowrap'>Bank Name:</strong></td>
                <td style='width: 94px; color: black;' nowrap='noWrap'>
                    <span style='white-space:nowrap; font-size: 10px'>{0}</span></td>
            </tr>
            <tr>
                <td style='width: 9%; text-align: right; color: gray; height: 26px;' nowrap='noWrap'>
                    <strong style='white-space:nowrap'>&nbsp;Location:</strong></td>
                <td style='width: 94px; color: black; white-space:nowrap' nowrap='noWrap'>
                    <span style='white-space:nowrap; font-size: 10px'>{1}</span></td>
            </tr>
            <tr>
                <td style='width: 9%; text-align: right; color: gray; height: 26px;' nowrap='noWrap'>
                    <strong style='white-space:nowrap'>Routing#:</strong></td>
                <td style='width: 94px; color: black; white-space:nowrap' nowrap='noWrap'>
                    <span style='white-space:nowrap; font-size: 10px'>{2}</span></td>
            </tr>
            <tr>
                <td style='width: 9%; text-align: right; color: gray; height: 26px;' nowrap='noWrap'>
                    <strong style='white-space:nowrap'>Phone#:</strong></td>
                <td style='width: 94px; color: black; white-space:nowrap' nowrap='noWrap'>
                    <span style='white-space:nowrap; font-size: 10px'>{3}</span></td>
            </tr>
            <tr>
                <td style='width: 9%; text-align: right; color: gray; height: 26px;' nowrap='noWrap'>
                    <strong style='white-space:nowrap'>Revised:</strong></td>
                <td style='width: 94px; color: black; white-space:nowrap' nowrap='noWrap'>
                    <span style='white-space:nowrap; font-size: 10px'>{4}</span></td>
            </tr>
            <tr>
                <td style='width: 9%; text-align: right; color: gray; height: 26px;' nowrap='noWrap'>
                    <strong style='white-space:nowrap'>Office Code:</strong></td>
                <td style='width: 94px; color: black; white-space:nowrap' nowrap='noWrap'>
                    <span style='white-space:nowrap; font-size: 10px'>{5}</span></td>
            </tr>
            <tr>
                <td style='width: 9%; text-align: right; color: gray; height: 26px;' nowrap='noWrap'>
                    <strong style='white-space:nowrap'>Record&nbsp; Type Code:</strong></td>
                <td style='width: 94px; color: black; white-space:nowrap' nowrap='noWrap'>
                    <span style='white-space:nowrap; font-size: 10px'>{6}</span></td>
            </tr>
            <tr>
                <td style='width: 9%; height: 26px; text-align: right; color: gray;' nowrap='noWrap'>
                    <strong style='white-space:nowrap'>New Routing&nbsp; #:</strong></td>
                <td style='width: 94px; color: black; white-space:nowrap' nowrap='noWrap'>
                    <span style='white-space:nowrap; font-size: 10px'>{7}</span></td>
            </tr>
            <tr>
                <td style='width: 9%; height: 26px; text-align: right; color: gray;' nowrap='noWrap'>
                    <strong style='white-space:nowrap'>Institution Status Code:</strong></td>
                <td style='width: 94px; color: black; white-space:nowrap' nowrap='noWrap'>
                    <span style='white-space:nowrap; font-size: 10px'>{8}</span></td>
            </tr>
            <tr>
                <td style='width: 9%; height: 26px; text-align: right; color: gray;' nowrap='noWrap'>
                    <strong style='white-space:nowrap'>Servicing FRB&nbsp; Number:</strong></td>
                <td style='width: 94px; height: 27px; color: black; white-space:nowrap' nowrap='noWrap'>
                    <span style='white-space:nowrap; font-size: 10px'>{9}</span></td>
            </tr>
        </table>
	</body>
</html>";

        private DataTable resultTable = new DataTable();

        string RoutingNumber;

        /// <summary>
        /// The page written to the browser, kept because a WebBrowser without an engine (Mono)
        /// keeps nothing.
        /// </summary>
        internal string PageHtml;

        /// <summary>
        /// Both arguments are exact-match filter values; when no row matches, the browser is left
        /// empty and no error is raised.
        /// </summary>
        public ParticipantInfo(string routingNumber, string newRtNum)
        {
            RoutingNumber = routingNumber;
            // Must run before ShowParticipantData, which dereferences webBrowser1.
            InitializeComponent();
            ShowParticipantData(routingNumber, newRtNum);
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

        }

        private void RTNumVal_Click(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void label6_Click(object sender, EventArgs e)
        {

        }


        private void ParticipantInfo_Load(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Doubles single quotes so that a value such as O'Neil becomes O''Neil, which
        /// DataTable.Select reads as a quote inside the string literal instead of its end. A null
        /// value is returned as null, and concatenating it into the filter yields an empty string,
        /// so the column is compared with ''.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void ShowParticipantData(string routingNumber , string newRtNumber)
        {

            DataDataSet.ACHDirectoryStagingDataTable achDirInfo = ParticipantMgr.Participants.ACHDirectoryStaging;

            // Both columns must match. For example, routing 123456789 with new routing 000000000
            // builds the filter RoutingNumber = '123456789' and NewRoutingNumber= '000000000'.
            DataRow[] rows = achDirInfo.Select("RoutingNumber = '" + EscapeFilterValue(routingNumber) + "' and NewRoutingNumber= '" + EscapeFilterValue(newRtNumber) + "'");

            if (rows.Length > 0)
            {                    
                // If several rows match, only the first one returned by Select is shown.
                DataRow resultRow = rows[0];
                string customerName = resultRow["CustomerName"].ToString();
                // Address and City are trimmed but StateCode is not, giving text such as "1 Main
                // St, Springfield IL".
                string loc = resultRow["Address"].ToString().Trim() + ", " + resultRow["City"].ToString().Trim() + " " + resultRow["StateCode"].ToString();
                string routingNum = resultRow["RoutingNumber"].ToString();
                // The three phone parts are joined with " - ", so area code 555, prefix 123 and
                // suffix 4567 become "555 - 123 - 4567".
                string phoneNum = resultRow["TelephoneAreaCode"].ToString() + " - " +
                    resultRow["TelephonePrefixNumber"].ToString() + " - " + resultRow["TelephoneSuffixNumber"].ToString();
                DateTime modDate = new DateTime();
                string modDateStr = resultRow["ChangeDate"].ToString();
                // Assumes ChangeDate has at least six characters; a shorter value throws
                // ArgumentOutOfRangeException. For example, 010203 becomes 01/02/03, which
                // TryParse then reads as month/day/year whatever the culture.
                modDateStr = modDateStr.Substring(0, 2) + "/" + modDateStr.Substring(2, 2) + "/" + modDateStr.Substring(4, 2);
                // Stays empty when the date cannot be parsed, so the Revised cell shows nothing
                // rather than failing.
                string latestRevisionDate = "";
                if (DateTime.TryParse(modDateStr, CultureInfo.InvariantCulture, DateTimeStyles.None, out modDate))
                {
                    // The long date text follows the current thread culture, even though parsing
                    // used the invariant culture.
                    latestRevisionDate = modDate.ToLongDateString();
                }
                string officeCode = resultRow["OfficeCode"].ToString();
                string recTypeCode = resultRow["RecordTypeCode"].ToString();
                string newRtNum = resultRow["NewRoutingNumber"].ToString();
                string instStatusCode = resultRow["InstitutionStatusCode"].ToString();
                string servFrbNum = resultRow["ServicingFRBNumber"].ToString();

                // Encoding keeps characters such as < or & in directory fields from being read as
                // markup in the page.
                string outHtml = string.Format(HTML, WebUtility.HtmlEncode(customerName), WebUtility.HtmlEncode(loc),
                    WebUtility.HtmlEncode(routingNum), WebUtility.HtmlEncode(phoneNum), WebUtility.HtmlEncode(latestRevisionDate),
                    WebUtility.HtmlEncode(officeCode), WebUtility.HtmlEncode(recTypeCode), WebUtility.HtmlEncode(newRtNum),
                    WebUtility.HtmlEncode(instStatusCode), WebUtility.HtmlEncode(servFrbNum));
                PageHtml = outHtml;

                // When a document is already loaded, OpenNew(true) replaces it and Write puts the
                // new markup in place; otherwise DocumentText loads the markup, which the browser
                // renders asynchronously.
                if (webBrowser1.Document != null)
                {
                    webBrowser1.Document.OpenNew(true);
                    webBrowser1.Document.Write(outHtml);
                }
                else
                {
                    webBrowser1.DocumentText = outHtml;
                }
            }

        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Prints the document the browser currently holds, so nothing is printed if no row was
            // found.
            webBrowser1.Print();
        }


        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

    }
}
