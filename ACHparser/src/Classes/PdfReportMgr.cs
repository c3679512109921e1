/*
 * Builds a MigraDoc document that reports International ACH (IAT) transactions. CreateDocument
 * sets the document info and defines the named styles. It then adds a cover section and a content
 * section with page-numbered footers, and appends one report page per record to that content
 * section. Each record page is a borderless two-column outer table whose cells hold inner
 * label/value tables inside text frames. Values come from Util lookups on the record by field
 * name, and correspondent-bank data comes from Util.GetIATCorrespondentBanks. Every later step
 * writes into document.LastSection, so the call order in CreateDocument decides where content
 * lands. The Demonstrate* methods and DefineCharts add sample tables and a chart to the last
 * section; CreateDocument does not call them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes.Charts;

namespace ACHparser.Classes
{
    /// <summary>
    /// Static-only helper: it keeps no per-document state, and every method works on the Document
    /// passed in.
    /// </summary>
    public class PdfReportMgr
    {
        static private string ShortText = "Never one to keep it light, Angelina Jolie was spotted out with a book about a guy who, among other things survived an eight-day armed abduction by the Taliban.";
        static private string MediumText = @"TMZ has learned Elton spent $12,000 at the Ralph Lauren store in BH -- picking up linen pants in yellow, green, white and navy. We're also told John bought several bright colored knit shirts in a variety of colors.
                       Several fans approached Elton while he was inside -- and he happily took photos. But we're told security had to usher the singer back to his car when the fans became a little overwhelming. 
                       Elton and his linen emerged unscathed.";
        static private string Text = @"An obsessed fan of Audrina Patridge received the best gift of all this holiday season ... community service (his other options were a lot worse). 
                        Tobin Harlow was sentenced to 30 days community service after pleading guilty to one count of vandalism for defacing an electrical box in Los Angeles. He was also charged with carrying a switchblade, but that count was dropped as part of the plea deal.
                        The court case is not connected to another legal problem facing Harlow -- allegedly harassing Audrina. She obtained a restraining order against him after he allegedly showed up to her house and sent her creepy letters and drawings.
                         Harlow was placed on 36 months probation and can't possess deadly weapons, aerosol paint containers, felt tip markers or indelible ink markers. He can carry a pencil.
";
        /// <summary>
        /// Creates the document for the report
        /// </summary>
        /// <returns>created document></returns>
        public static Document CreateDocument(List<RecordBase> records)
        {
            // Create a new MigraDoc document
            Document document = new Document();
            // Title and Subject go into the document properties of the rendered file, not onto any
            // page.
            document.Info.Title = "International ACH Transaction Report";
            document.Info.Subject = "IAT Report";
            document.Info.Author = "";

            // Styles must exist before any paragraph names "Heading1" or "Heading2", so this runs
            // before any section or paragraph is created.
            DefineStyles(document);

            // Each MigraDoc document needs at least one section.
            DefineCover(document);

            // The content section is added after the cover section. Its footers and restarted page
            // numbering apply only from here on, so the cover page carries no page number.
            DefineContentSection(document);

            // Records are appended to document.LastSection, which at this point is the content
            // section. Swapping this call with DefineContentSection would put every record page in
            // the cover section, without the numbered footers.
            CreateIATReportSimpleTable(document, records);
            // The result is only the document object model; turning it into a PDF is left to the
            // caller.
            return document;
        }

        /// <summary>
        /// Defines the styles used to format the MigraDoc document.
        /// </summary>
        public static void DefineStyles(Document document)
        {
            // Heading1 to Heading9 are predefined styles with an outline level. An outline level
            // other than OutlineLevel.BodyText automatically creates the outline (or bookmarks) 
            // in PDF.

            document.DefaultPageSetup.LeftMargin = 15;

            // Each style is fetched by name and changed in place. The same variable is reused for
            // every style, so each block below must finish before the next lookup reassigns it.
            Style style = document.Styles["Normal"];
            // Because all styles are derived from Normal, the next line changes the 
            // font of the whole document. Or, more exactly, it changes the font of
            // all styles and paragraphs that do not redefine the font.
            style.Font.Name = "Verdana";

            // Heading1 has PageBreakBefore set, so every Heading1 paragraph starts a new page.
            // Within this class only DefineCharts uses Heading1.
            style = document.Styles["Heading1"];
            style.Font.Name = "Tahoma";
            style.Font.Size = 14;
            style.Font.Bold = true;
            style.Font.Color = Colors.DarkBlue;
            // Any paragraph styled Heading1 triggers a page break on its own, without an explicit
            // AddPageBreak call.
            style.ParagraphFormat.PageBreakBefore = true;
            style.ParagraphFormat.SpaceAfter = 6;

            // Heading2 is the style of each "Transaction Report N" title. PageBreakBefore is
            // false, so the only break before a title is the one CreateIATReportSimpleTable
            // inserts itself.
            style = document.Styles["Heading2"];
            style.Font.Size = 12;
            style.Font.Bold = true;
            style.ParagraphFormat.PageBreakBefore = false;
            // 6 points above and below keep the report title apart from the page top and from the
            // outer table that follows.
            style.ParagraphFormat.SpaceBefore = 6;
            style.ParagraphFormat.SpaceAfter = 6;

            // Heading3 is defined as 10-point bold italic with smaller spacing after than before.
            style = document.Styles["Heading3"];
            style.Font.Size = 10;
            style.Font.Bold = true;
            style.Font.Italic = true;
            style.ParagraphFormat.SpaceBefore = 6;
            style.ParagraphFormat.SpaceAfter = 3;

            // A right-aligned tab stop at 16cm in the Header style sends text after a tab to the
            // right edge of the text area.
            style = document.Styles[StyleNames.Header];
            style.ParagraphFormat.AddTabStop("16cm", TabAlignment.Right);

            // The page-number paragraph in DefineContentSection starts with one tab, so the page
            // field lands centered on this 8cm stop.
            style = document.Styles[StyleNames.Footer];
            style.ParagraphFormat.AddTabStop("8cm", TabAlignment.Center);

            // Create a new style called TextBox based on style Normal
            style = document.Styles.AddStyle("TextBox", "Normal");
            // TextBox inherits Verdana from Normal and adds justified text, a 2.5-point border
            // held 3 points off the text, and a sky-blue background.
            style.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
            style.ParagraphFormat.Borders.Width = 2.5;
            style.ParagraphFormat.Borders.Distance = "3pt";
            style.ParagraphFormat.Shading.Color = Colors.SkyBlue;

            // Create a new style called TOC based on style Normal
            style = document.Styles.AddStyle("TOC", "Normal");
            // Tab stop for table-of-contents style lines: text after a tab is right-aligned at
            // 16cm, with dots filling the gap.
            style.ParagraphFormat.AddTabStop("16cm", TabAlignment.Right, TabLeader.Dots);
            // Paragraphs in this style use a blue font.
            style.ParagraphFormat.Font.Color = Colors.Blue;
        }

        /// <summary>
        /// Defines the cover page.
        /// </summary>
        public static void DefineCover(Document document)
        {
            // The cover is the first section added, so it forms the first page of the document.
            Section section = document.AddSection();

            // An empty paragraph whose 3cm space after it pushes the title further down the cover
            // page.
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.SpaceAfter = "3cm";
            // The leading tab moves the title to the next tab stop. Normal gets no custom stops in
            // DefineStyles, so MigraDoc's default tab spacing applies; the same holds for the
            // cover lines below.
            paragraph = section.AddParagraph("\tInternational ACH Transaction Report\n\t(IAT)");
            paragraph.Format.Font.Size = 20;
            paragraph.Format.Font.Color = Colors.DarkRed;
            // Together with the empty paragraph above, this space before the title sets the
            // vertical position of the title block.
            paragraph.Format.SpaceBefore = "8cm";
            paragraph.Format.SpaceAfter = "3cm";

            paragraph = section.AddParagraph("\tRendering date: ");
            // AddDateField inserts a field that is filled with the date when the document is
            // rendered, not when this object model is built.
            paragraph.AddDateField();

            // Form1.currentFile is read as a static member. Path.GetFileName drops the directory
            // part, so a path such as C:\data\batch.ach prints as batch.ach.
            paragraph = section.AddParagraph("\tFilename: " + System.IO.Path.GetFileName(Form1.currentFile));

            paragraph = section.AddParagraph("\tReportGeneratedBy: ACH File Pro 2.0  (www.reportsuite.example)");
        }

        /// <summary>
        /// Defines the page that shows the table of contents.
        /// </summary>
        public static void DefineTableOfContents(Document document)
        {
        }

        /// <summary>
        /// Defines the body of the document.
        /// </summary>
        private static void DefineContentSection(Document document)
        {
            // A second section keeps the footer and numbering settings below off the cover.
            Section section = document.AddSection();

            // With odd/even pages enabled, Primary serves odd pages and EvenPage serves even
            // pages. Any footer item must therefore be added to both collections, or it shows on
            // only half the pages.
            section.PageSetup.OddAndEvenPagesHeaderFooter = true;

            // Numbering restarts at 1 in this section, so the first report page is page 1 whatever
            // the length of the cover.
            section.PageSetup.StartingNumber = 1;

            // This is the primary (odd-page) footer, not a header.
            HeaderFooter headerFooter = section.Footers.Primary;
            // The same footer text line goes into both footers; the leading tabs move it across
            // the line using the footer tab stops.
            headerFooter.AddParagraph("\t\t\t\twww.reportsuite.example");
            // Even-page copy of the footer line; with odd/even enabled, leaving it out would blank
            // this line on even pages.
            section.Footers.EvenPage.AddParagraph("\t\t\t\twww.reportsuite.example");
            
            headerFooter = section.Headers.EvenPage;
            // The page-number paragraph is built detached and attached below. Its first tab puts
            // the page field on the Footer style's center stop at 8cm.
            Paragraph paragraph = new Paragraph();
            paragraph.AddTab();
            // The page field shows the current page number, counted from StartingNumber in this
            // section.
            paragraph.AddPageField();
            
            // Add paragraph to footer for odd pages.
            section.Footers.Primary.Add(paragraph);
            // Add clone of paragraph to footer for odd pages. A paragraph 
            // must not be used twice!
            section.Footers.EvenPage.Add(paragraph.Clone());

        }


        // Show human readable text instead of data codes
        public static void CreateIATReportSimpleTable(Document document, List<RecordBase> records) 
        {
            // Numbers the report headings from 1 in list order, separate from page numbers. With
            // an empty list the loop adds nothing, and the content section stays without body
            // content.
            int counter = 1;
            // Per record: a page break, a Heading2 title, and one outer table appended to the last
            // section.
            foreach (RecordBase record in records)
            {
                
                // The section reference is used only for the break. A break comes before every
                // record's heading, so each transaction starts on a page of its own.
                Section section = document.LastSection;
                section.AddPageBreak();
                // Uses the Heading2 style from DefineStyles; for example, the third record gets
                // the title "Transaction Report 3".
                Paragraph paragraph = document.LastSection.AddParagraph("Transaction Report " + counter.ToString(), "Heading2");
                // A 3-point space before overrides the 6 points that Heading2 sets.
                paragraph.Format.SpaceBefore = 3;
                counter++;

                // The outer table is built detached and attached to the section only at the end of
                // the iteration, once all its rows are filled.
                Table tableOuter = new Table();
                // Zero border width keeps the outer grid invisible, so only the shaded header
                // bands of the inner tables show the structure.
                tableOuter.Borders.Width = 0.0;

                // Two 10cm columns: each outer row puts a left block in cell 0 and a right block
                // in cell 1, or merges both cells for a full-width block.
                Column outercolumn = tableOuter.AddColumn(Unit.FromCentimeter(10));
                outercolumn.Format.Alignment = ParagraphAlignment.Left;
                Column outercolumn2 = tableOuter.AddColumn(Unit.FromCentimeter(10));
                outercolumn2.Format.Alignment = ParagraphAlignment.Left;

                Row rowOuter = tableOuter.AddRow();
                // MergeRight = 1 makes cell 0 span itself and the next cell, so the OFAC block
                // uses both columns.
                rowOuter.Cells[0].MergeRight = 1;
                // Top vertical alignment pins each block to the top of its outer cell; the same
                // setting is repeated on every block row below.
                rowOuter.VerticalAlignment = VerticalAlignment.Top;
                // This size applies to text placed directly in outer cells; the inner tables
                // override it with 8 points. The later repeats of this line set the same value
                // again.
                tableOuter.Format.Font.Size = 10;

                // TABLE 1    --------
                Table innerTable1 = new Table();

                // The OFAC table uses two 8cm columns, wider than the 5cm columns of the
                // side-by-side tables, because it sits in the merged full-width cell.
                Column innercolumnA = innerTable1.AddColumn(Unit.FromCentimeter(8));
                innercolumnA.Format.Alignment = ParagraphAlignment.Left;
                Column innercolumnB = innerTable1.AddColumn(Unit.FromCentimeter(8));
                innercolumnB.Format.Alignment = ParagraphAlignment.Left;

                // All inner tables use 8-point text set on the table format, so each label and
                // value paragraph inherits it.
                innerTable1.Format.Font.Size = 8;

                // The first row of every inner table is a header band: shaded PaleGoldenrod,
                // merged across its columns, with a bold title.
                Row innerRow1 = innerTable1.AddRow();


                    innerRow1.Shading.Color = Colors.PaleGoldenrod;
                    innerRow1.Cells[0].MergeRight = 1;
                    innerRow1.Cells[0].AddParagraph().AddFormattedText("OFAC INFORMATION", TextFormat.Bold);

                    innerRow1 = innerTable1.AddRow();
                    // Label cell: the text is added as formatted text so that only the label is
                    // colored Firebrick. The value cell next to it gets a plain paragraph.
                    Cell cell = innerRow1.Cells[0];
                    Paragraph p = cell.AddParagraph();
                    FormattedText ft = p.AddFormattedText("Gateway OFAC Screening Indicator:");
                    ft.Color = Colors.Firebrick;
                    cell = innerRow1.Cells[1];
                    // Value text comes from Util.FindFieldTextFromIATrecord with a field-name key
                    // and the current record. Keys are passed verbatim, including characters such
                    // as '/' and '-' in later keys.
                    cell.AddParagraph(Util.FindFieldTextFromIATrecord("GatewayOfacScreeningIndicator", record));

                    innerRow1 = innerTable1.AddRow();
                    cell = innerRow1.Cells[0];
                    p = cell.AddParagraph();
                    ft = p.AddFormattedText("Secondary OFAC Screening Indicator:");
                    ft.Color = Colors.Firebrick;
                    cell = innerRow1.Cells[1];
                    cell.AddParagraph(Util.FindFieldTextFromIATrecord("SecondaryOfacScreeningIndicator", record));
                
                // A MigraDoc cell offers no way to add a table directly, so each inner table goes
                // into a text frame added to the cell.
                rowOuter.Cells[0].AddTextFrame().Add(innerTable1);


               
                    
                    // Table 2 ------
                
                rowOuter = tableOuter.AddRow();
                // Second outer row: the originator block on the left and the receiver block on the
                // right.
                rowOuter.VerticalAlignment = VerticalAlignment.Top;
                tableOuter.Format.Font.Size = 10;
                
                Table innerTable2 = new Table();
                // The side-by-side blocks use two 5cm columns, 10cm in total, which matches the
                // width of one outer column.
                innerTable2.AddColumn(Unit.FromCentimeter(5));
                outercolumn.Format.Alignment = ParagraphAlignment.Left;
                innerTable2.AddColumn(Unit.FromCentimeter(5));

                innerTable2.Format.Font.Size = 8;

                // (InnerTable2, Left/Right) 
                innerRow1 = innerTable2.AddRow();
                innerRow1.Shading.Color = Colors.PaleGoldenrod;
                innerRow1.Cells[0].MergeRight = 1;
                innerRow1.Cells[0].AddParagraph().AddFormattedText("ORIGINATOR INFORMATION", TextFormat.Bold);


                innerRow1 = innerTable2.AddRow();
                cell = innerRow1.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Originator Name");
                ft.Color = Colors.Firebrick;
                cell = innerRow1.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("OriginatorName", record));

                innerRow1 = innerTable2.AddRow();
                cell = innerRow1.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Originator ID");
                ft.Color = Colors.Firebrick;
                cell = innerRow1.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("OriginatorIdentification", record));

                innerRow1 = innerTable2.AddRow();
                cell = innerRow1.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("GO/Originating DFI ID");
                ft.Color = Colors.Firebrick;
                cell = innerRow1.Cells[1];
                // The key contains a '/', passed as is to the lookup.
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("GO-Identification/ODFI", record));


                innerRow1 = innerTable2.AddRow();
                cell = innerRow1.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Effective Entry Date");
                ft.Color = Colors.Firebrick;
                cell = innerRow1.Cells[1];
                // The raw field text is converted by Util.getDateObject and printed with
                // ToLongDateString. That uses the long date pattern of the current culture, so the
                // same file renders differently under different regional settings.
                cell.AddParagraph(Util.getDateObject(Util.FindFieldTextFromIATrecord("EffectiveEntryDate", record)).ToLongDateString());

                innerRow1 = innerTable2.AddRow();
                cell = innerRow1.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Transaction Type");
                ft.Color = Colors.Firebrick;
                cell = innerRow1.Cells[1];
                // Shows the raw transaction code. The next row looks up the same field again and
                // shows the text from Util.getDescriptionForTransactionCode for it.
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("TransactionCode", record));

                innerRow1 = innerTable2.AddRow();
                cell = innerRow1.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Transaction Description");
                ft.Color = Colors.Firebrick;
                cell = innerRow1.Cells[1];
                // The description depends on the code read from the record, so both rows change
                // together when that field changes.
                cell.AddParagraph(Util.getDescriptionForTransactionCode(Util.FindFieldTextFromIATrecord("TransactionCode", record)));


                // The originator block fills cell 0 of the second outer row.
                rowOuter.Cells[0].AddTextFrame().Add(innerTable2);
                // Right side of out table "rowOuter"
                    // start a new table showing outher receiver info
                Table innerTable3 = new Table();
                // Receiver block, placed in cell 1 of the same outer row beside the originator
                // block.
                innerTable3.AddColumn(Unit.FromCentimeter(5));
                outercolumn.Format.Alignment = ParagraphAlignment.Left;
                innerTable3.AddColumn(Unit.FromCentimeter(5));

                innerTable3.Format.Font.Size = 8;

                // (InnerTable3, RECEIVER) 
                Row innerRow3 = innerTable3.AddRow();
                innerRow3.Shading.Color = Colors.PaleGoldenrod;
                innerRow3.Cells[0].MergeRight = 1;
                innerRow3.Cells[0].AddParagraph().AddFormattedText("RECEIVER INFORMATION", TextFormat.Bold);

                innerRow3 = innerTable3.AddRow();
                cell = innerRow3.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Receiving Co/Ind Name:");
                ft.Color = Colors.Firebrick;
                cell = innerRow3.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ReceivingCompanyName", record));

                innerRow3 = innerTable3.AddRow();
                cell = innerRow3.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("DFI Account:");
                ft.Color = Colors.Firebrick;
                cell = innerRow3.Cells[1];
                // The "DFI Account:" label shows the record's ForeignAccountNumber field.
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ForeignAccountNumber", record));

                innerRow3 = innerTable3.AddRow();
                cell = innerRow3.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Receiving DFI ID:");
                ft.Color = Colors.Firebrick;
                cell = innerRow3.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ReceivingDFIIdentification", record));


                innerRow3 = innerTable3.AddRow();
                cell = innerRow3.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Settlement Date:");
                ft.Color = Colors.Firebrick;
                cell = innerRow3.Cells[1];

                // The settlement date is printed as raw field text, unlike the effective entry
                // date, which is converted to a long date.
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("SettlementDate", record));

                innerRow3 = innerTable3.AddRow();
                cell = innerRow3.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("ID #:");
                ft.Color = Colors.Firebrick;
                cell = innerRow3.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ReceiverIdentificationNumber", record));

                innerRow3 = innerTable3.AddRow();
                cell = innerRow3.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Amount:");
                ft.Color = Colors.Firebrick;
                cell = innerRow3.Cells[1];
                // The amount text goes through Util.getAmount before display. The same
                // ForeignPaymentAmount field appears again in the transaction block below.
                cell.AddParagraph(Util.getAmount(Util.FindFieldTextFromIATrecord("ForeignPaymentAmount", record)));


                // The receiver block fills cell 1 of the outer row.
                rowOuter.Cells[1].AddTextFrame().Add(innerTable3);
                // 25 points of padding under this outer row separate it from the next pair of
                // blocks.
                rowOuter.BottomPadding = 25;



                // TABLE 3   -----
                rowOuter = tableOuter.AddRow();
                rowOuter.VerticalAlignment = VerticalAlignment.Top;
                tableOuter.Format.Font.Size = 10;
                
                // Transaction block for cell 0 of the third outer row.
                Table innerTable4 = new Table();
                innerTable4.AddColumn(Unit.FromCentimeter(5));
                outercolumn.Format.Alignment = ParagraphAlignment.Left;
                innerTable4.AddColumn(Unit.FromCentimeter(5));

                innerTable4.Format.Font.Size = 8;

                Row innerRow5 = innerTable4.AddRow();
                innerRow5.Shading.Color = Colors.PaleGoldenrod;
                innerRow5.Cells[0].MergeRight = 1;
                innerRow5.Cells[0].AddParagraph().AddFormattedText("TRANSACTION INFORMATION", TextFormat.Bold);

                innerRow5 = innerTable4.AddRow();
                cell = innerRow5.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Entry Description:");
                ft.Color = Colors.Firebrick;
                cell = innerRow5.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("CompanyEntryDesc", record));

                innerRow5 = innerTable4.AddRow();
                cell = innerRow5.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Entry Class Code:");
                ft.Color = Colors.Firebrick;
                cell = innerRow5.Cells[1];
                // The "Entry Class Code:" row shows the record's SECCode field.
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("SECCode", record));

                innerRow5 = innerTable4.AddRow();
                cell = innerRow5.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Service Class Code:");
                ft.Color = Colors.Firebrick;
                cell = innerRow5.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ServiceClassCode", record));

                innerRow5 = innerTable4.AddRow();
                cell = innerRow5.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Batch #:");
                ft.Color = Colors.Firebrick;
                cell = innerRow5.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("BatchNumber", record));

                innerRow5 = innerTable4.AddRow();
                cell = innerRow5.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("FX Indicator:");
                ft.Color = Colors.Firebrick;
                cell = innerRow5.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ForeignExchangeIndicator", record));

                innerRow5 = innerTable4.AddRow();
                cell = innerRow5.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("FX Reference Indicator:");
                ft.Color = Colors.Firebrick;
                cell = innerRow5.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ForeignExchangeReferenceIndicator", record));

                innerRow5 = innerTable4.AddRow();
                cell = innerRow5.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("FX Reference:");
                ft.Color = Colors.Firebrick;
                cell = innerRow5.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ForeignExchangeReference", record));

                innerRow5 = innerTable4.AddRow();
                cell = innerRow5.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Foreign Payment Amount:");
                ft.Color = Colors.Firebrick;
                cell = innerRow5.Cells[1];
                // Same field and same formatting as the Amount row in the receiver block.
                cell.AddParagraph(Util.getAmount(Util.FindFieldTextFromIATrecord("ForeignPaymentAmount", record)));

                rowOuter.Cells[0].AddTextFrame().Add(innerTable4);

                // TABLE 6   --------
                Table innerTable6 = new Table();

                // The right-hand block of this row sets left alignment on both of its columns.
                Column innercolumnD = innerTable6.AddColumn(Unit.FromCentimeter(5));
                innercolumnD.Format.Alignment = ParagraphAlignment.Left;
                Column innercolumnE = innerTable6.AddColumn(Unit.FromCentimeter(5));
                innercolumnE.Format.Alignment = ParagraphAlignment.Left;

                innerTable6.Format.Font.Size = 8;

                // The header band holds an empty paragraph, so it shows a shaded strip with no
                // title.
                Row innerRow6 = innerTable6.AddRow();
                innerRow6.Shading.Color = Colors.PaleGoldenrod;
                innerRow6.Cells[0].MergeRight = 1;
                innerRow6.Cells[0].AddParagraph("");

                innerRow6 = innerTable6.AddRow();
                cell = innerRow6.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Company Name/ID#:");
                ft.Color = Colors.Firebrick;
                cell = innerRow6.Cells[1];
                // "Company Name/ID#:" shows ReceivingCompanyName, the same field as the receiver
                // name rows.
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ReceivingCompanyName", record));

                innerRow6 = innerTable6.AddRow();
                cell = innerRow6.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Addenda Rec Count:");
                ft.Color = Colors.Firebrick;
                cell = innerRow6.Cells[1];
                // The addenda count is shown as the stored field text, with no numeric conversion.
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("NumberOfAddendaRecords", record));

                innerRow6 = innerTable6.AddRow();
                cell = innerRow6.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Trace #:");
                ft.Color = Colors.Firebrick;
                cell = innerRow6.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("TraceNumber", record));

                innerRow6 = innerTable6.AddRow();
                cell = innerRow6.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("ISO Originating Currency Code:");
                ft.Color = Colors.Firebrick;
                cell = innerRow6.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("IsoOriginatingCurrencyCode", record));

                innerRow6 = innerTable6.AddRow();
                cell = innerRow6.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("ISO Destination Currency Code:");
                ft.Color = Colors.Firebrick;
                cell = innerRow6.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("IsoDestinationCurrencyCode", record));

                innerRow6 = innerTable6.AddRow();
                cell = innerRow6.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("ISO Destination Country Code:");
                ft.Color = Colors.Firebrick;
                cell = innerRow6.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ISODestinationCountryCode", record));

                innerRow6 = innerTable6.AddRow();
                cell = innerRow6.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Transaction Type Code:");
                ft.Color = Colors.Firebrick;
                cell = innerRow6.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("TransactionTypeCode", record));

                innerRow6 = innerTable6.AddRow();
                cell = innerRow6.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Foreign Trace #:");
                ft.Color = Colors.Firebrick;
                cell = innerRow6.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ForeignTraceNumber", record));



                // The block fills cell 1 of the third outer row.
                rowOuter.Cells[1].AddTextFrame().Add(innerTable6);
                // 25 points of padding under the row, as with the earlier block pairs.
                rowOuter.BottomPadding = 25;




                // Row 7 -- Payment Related Information
                rowOuter = tableOuter.AddRow();
                // The payment information row fills only cell 0 and is not merged, so the block
                // occupies the left 10cm column.
                rowOuter.VerticalAlignment = VerticalAlignment.Top;
                tableOuter.Format.Font.Size = 10;

                Table innerTable7 = new Table();
                // This block has a single 10cm column, so its header band needs no merge.
                Column innercolumn7A = innerTable7.AddColumn(Unit.FromCentimeter(10));
                innercolumn7A.Format.Alignment = ParagraphAlignment.Left;
                innerTable7.Format.Font.Size = 8;

                Row innerRow7 = innerTable7.AddRow();
                innerRow7.Shading.Color = Colors.PaleGoldenrod;
                innerRow7.Cells[0].AddParagraph().AddFormattedText("PAYMENT RELATED INFORMATION", TextFormat.Bold);


                //"Payment Related Information" -- List of Strings
                List<string> resultsList = Util.getAllIATPaymentInfo(record);
                // One row per string returned by Util.getAllIATPaymentInfo, in list order. An
                // empty list leaves only the header band. Each string goes in unstyled, at the
                // 8-point table size.
                foreach (string result in resultsList)
                {
                    innerRow7 = innerTable7.AddRow();
                    cell = innerRow7.Cells[0];
                    p = cell.AddParagraph();
                    ft = p.AddFormattedText(result);

                } // end foreach field value

     
          
                // The list block fills cell 0 of the payment information row.
                rowOuter.Cells[0].AddTextFrame().Add(innerTable7);
                // 15 points of padding below this row, less than the 25 used under the block
                // pairs.
                rowOuter.BottomPadding = 15;





                // A row with a label only and no inner table: a bold "Travel Information" line in
                // cell 0 that heads the address blocks below.
                rowOuter = tableOuter.AddRow();
                cell = rowOuter.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Travel Information", TextFormat.Bold);
                // Setting the size on the formatted text overrides the table-level size for this
                // text only.
                ft.Size = 10;

                rowOuter.BottomPadding = 15;







                // Table 8  --  Originator Info
                rowOuter = tableOuter.AddRow();
                // Address row: originator address on the left, receiver address on the right.
                rowOuter.VerticalAlignment = VerticalAlignment.Top;
                tableOuter.Format.Font.Size = 10;

                // The originator address block repeats the name and ID from the earlier originator
                // block, then adds the street, city/state and country/postal lines.
                Table innerTable8 = new Table();
                innerTable8.AddColumn(Unit.FromCentimeter(5));
                outercolumn.Format.Alignment = ParagraphAlignment.Left;
                innerTable8.AddColumn(Unit.FromCentimeter(5));
                innerTable8.Format.Font.Size = 8;

                Row innerRow8 = innerTable8.AddRow();
                innerRow8.Shading.Color = Colors.PaleGoldenrod;
                innerRow8.Cells[0].MergeRight = 1;
                innerRow8.Cells[0].AddParagraph().AddFormattedText("ORIGINATOR INFORMATION", TextFormat.Bold);


                innerRow8 = innerTable8.AddRow();
                cell = innerRow8.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Originator Name:");
                ft.Color = Colors.Firebrick;
                cell = innerRow8.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("OriginatorName",record));


                innerRow8 = innerTable8.AddRow();
                cell = innerRow8.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Originator ID#:");
                ft.Color = Colors.Firebrick;
                cell = innerRow8.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("OriginatorIdentification", record));


                innerRow8 = innerTable8.AddRow();
                cell = innerRow8.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Originator Street Address:");
                ft.Color = Colors.Firebrick;
                cell = innerRow8.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("OriginatorStreetAddress", record));


                innerRow8 = innerTable8.AddRow();
                cell = innerRow8.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Originator City/State:");
                ft.Color = Colors.Firebrick;
                cell = innerRow8.Cells[1];
                // City/state and country/postal keys contain '/' and are passed verbatim.
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("OriginatorCityState/Province", record));


                 innerRow8 = innerTable8.AddRow();
                cell = innerRow8.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Originator Country/Postal Code:");
                ft.Color = Colors.Firebrick;
                cell = innerRow8.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("OriginatorCountry/PostalCode", record));
               


                // The originator address block fills cell 0.
                rowOuter.Cells[0].AddTextFrame().Add(innerTable8);

                // TABLE 9  --  Receiver Info
                Table innerTable9 = new Table();
                // Receiver address block for cell 1, laid out in the same five-row pattern as the
                // originator block.
                innerTable9.AddColumn(Unit.FromCentimeter(5));
                outercolumn.Format.Alignment = ParagraphAlignment.Left;
                innerTable9.AddColumn(Unit.FromCentimeter(5));
                innerTable9.Format.Font.Size = 8;

                Row innerRow9 = innerTable9.AddRow();
                innerRow9.Shading.Color = Colors.PaleGoldenrod;
                innerRow9.Cells[0].MergeRight = 1;
                innerRow9.Cells[0].AddParagraph().AddFormattedText("RECEIVER", TextFormat.Bold);


                innerRow9 = innerTable9.AddRow();
                cell = innerRow9.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Receiving Co/Ind Name:");
                ft.Color = Colors.Firebrick;
                cell = innerRow9.Cells[1];
                // Same field as the earlier receiver name rows.
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ReceivingCompanyName", record));


                innerRow9 = innerTable9.AddRow();
                cell = innerRow9.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Receiver ID#:");
                ft.Color = Colors.Firebrick;
                cell = innerRow9.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ReceiverIdentificationNumber", record));


                innerRow9 = innerTable9.AddRow();
                cell = innerRow9.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Receiver Street Address:");
                ft.Color = Colors.Firebrick;
                cell = innerRow9.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ReceiverStreetAddress", record));


                innerRow9 = innerTable9.AddRow();
                cell = innerRow9.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Receiver City/State:");
                ft.Color = Colors.Firebrick;
                cell = innerRow9.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ReceiverCityState/Province", record));


                innerRow9 = innerTable9.AddRow();
                cell = innerRow9.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Receiver Country/Postal Code:");
                ft.Color = Colors.Firebrick;
                cell = innerRow9.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ReceiverCountry/PostalCode", record));


                // The receiver address block fills cell 1.
                rowOuter.Cells[1].AddTextFrame().Add(innerTable9);
                // 25 points of padding under the address row.
                rowOuter.BottomPadding = 25;




                // ---- TABLE 10

                rowOuter = tableOuter.AddRow();
                // DFI row: originating DFI on the left, receiving DFI on the right.
                rowOuter.VerticalAlignment = VerticalAlignment.Top;
                tableOuter.Format.Font.Size = 10;

                Table innerTable10 = new Table();
                // Both columns of this block set left alignment explicitly.
                Column innercolumn10A = innerTable10.AddColumn(Unit.FromCentimeter(5));
                innercolumn10A.Format.Alignment = ParagraphAlignment.Left;
                Column innercolumn10B = innerTable10.AddColumn(Unit.FromCentimeter(5));
                innercolumn10B.Format.Alignment = ParagraphAlignment.Left;
                innerTable10.Format.Font.Size = 8;

                Row innerRow10 = innerTable10.AddRow();
                innerRow10.Shading.Color = Colors.PaleGoldenrod;
                innerRow10.Cells[0].MergeRight = 1;
                innerRow10.Cells[0].AddParagraph().AddFormattedText("ORIGINATING DFI", TextFormat.Bold);


                innerRow10 = innerTable10.AddRow();
                cell = innerRow10.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Originating DFI Name:");
                ft.Color = Colors.Firebrick;
                cell = innerRow10.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("OriginatingDFIName", record));


                innerRow10 = innerTable10.AddRow();
                cell = innerRow10.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Originating DFI ID#:");
                ft.Color = Colors.Firebrick;
                cell = innerRow10.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("OriginatingDFIIdentification", record));


                innerRow10 = innerTable10.AddRow();
                cell = innerRow10.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Originating DFI ID # Qualifier:");
                ft.Color = Colors.Firebrick;
                cell = innerRow10.Cells[1];
                // The key contains '-' characters and is passed verbatim.
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("OriginatingDFI-ID-NumberQualifier", record));


                innerRow10 = innerTable10.AddRow();
                cell = innerRow10.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Originating DFI Branch Country Code:");
                ft.Color = Colors.Firebrick;
                cell = innerRow10.Cells[1];
                // The "Branch Country Code" label shows the OriginatingDFIBranchCode field.
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("OriginatingDFIBranchCode", record));

                // The originating DFI block fills cell 0.
                rowOuter.Cells[0].AddTextFrame().Add(innerTable10);
                
                
                // Receiving DFI block for cell 1, in the same four-row pattern as the originating
                // side.
                Table innerTable11 = new Table();
                Column innercolumn11A = innerTable11.AddColumn(Unit.FromCentimeter(5));
                innercolumn11A.Format.Alignment = ParagraphAlignment.Left;
                innerTable11.AddColumn(Unit.FromCentimeter(5));
                innercolumn11A.Format.Alignment = ParagraphAlignment.Left;
                
                innerTable11.Format.Font.Size = 8;

                Row innerRow11 = innerTable11.AddRow();
                innerRow11.Shading.Color = Colors.PaleGoldenrod;
                innerRow11.Cells[0].MergeRight = 1;
                innerRow11.Cells[0].AddParagraph().AddFormattedText("RECEIVER DFI", TextFormat.Bold);


                innerRow11 = innerTable11.AddRow();
                cell = innerRow11.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Receiving DFI Name:");
                ft.Color = Colors.Firebrick;
                cell = innerRow11.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ReceivingDFIName", record));


                innerRow11 = innerTable11.AddRow();
                cell = innerRow11.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Receiving DFI ID#:");
                ft.Color = Colors.Firebrick;
                cell = innerRow11.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ReceivingDFIIdentification", record));


                innerRow11 = innerTable11.AddRow();
                cell = innerRow11.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Receiving DFI ID # Qualifier:");
                ft.Color = Colors.Firebrick;
                cell = innerRow11.Cells[1];
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ReceivingDFI-ID-NumberQualifier", record));


                innerRow11 = innerTable11.AddRow();
                cell = innerRow11.Cells[0];
                p = cell.AddParagraph();
                ft = p.AddFormattedText("Receiving DFI Branch Country Code#");
                ft.Color = Colors.Firebrick;
                cell = innerRow11.Cells[1];
                // The "Branch Country Code" label shows the ReceivingDFIBranchCode field.
                cell.AddParagraph(Util.FindFieldTextFromIATrecord("ReceivingDFIBranchCode", record));

                // The receiving DFI block fills cell 1.
                rowOuter.Cells[1].AddTextFrame().Add(innerTable11);
                // 25 points of padding under the DFI row.
                rowOuter.BottomPadding = 25;




                // Table 12

                rowOuter = tableOuter.AddRow();
                rowOuter.VerticalAlignment = VerticalAlignment.Top;
                tableOuter.Format.Font.Size = 10;
                // Merging both cells gives every correspondent-bank table the full width for its
                // two 8cm columns.
                rowOuter.Cells[0].MergeRight = 1; // merge both!

                // One table per correspondent bank, multiple segments possible
                List<RecordBase> corBanks = Util.GetIATCorrespondentBanks(record);
                // Each RecordBase from Util.GetIATCorrespondentBanks yields one table in a text
                // frame of its own, stacked in list order in this single merged cell. With no
                // banks, the row stays empty.
                foreach (RecordBase corBank in corBanks)
                {

                    // A new table is created on each pass, because one table object cannot sit in
                    // two text frames.
                    Table corBankTable = new Table();
                    Column corBankColumnA = corBankTable.AddColumn(Unit.FromCentimeter(8));
                    corBankColumnA.Format.Alignment = ParagraphAlignment.Left;
                    Column corBankColumnB = corBankTable.AddColumn(Unit.FromCentimeter(8));
                    corBankColumnB.Format.Alignment = ParagraphAlignment.Left;

                    corBankTable.Format.Font.Size = 8;

                    Row corBankRow = corBankTable.AddRow();
                    corBankRow.Shading.Color = Colors.PaleGoldenrod;
                    corBankRow.Cells[0].MergeRight = 1;
                    corBankRow.Cells[0].AddParagraph().AddFormattedText("FOREIGN CORRESPONDENT BANK INFORMATION", TextFormat.Bold);

                    corBankRow = corBankTable.AddRow();
                    cell = corBankRow.Cells[0];
                    p = cell.AddParagraph();
                    ft = p.AddFormattedText("Foreign Correspondent Bank Name:");
                    ft.Color = Colors.Firebrick;
                    cell = corBankRow.Cells[1];
                    // Values here are read from the correspondent-bank record itself with
                    // getFieldText, not through Util.FindFieldTextFromIATrecord on the transaction
                    // record.
                    cell.AddParagraph(corBank.getFieldText("CorrespondentBankName"));

                    corBankRow = corBankTable.AddRow();
                    cell = corBankRow.Cells[0];
                    p = cell.AddParagraph();
                    ft = p.AddFormattedText("Foreign Correspondent Bank ID#:");
                    ft.Color = Colors.Firebrick;
                    cell = corBankRow.Cells[1];
                    cell.AddParagraph(corBank.getFieldText("CorrespondentBankIDNumber"));

                    corBankRow = corBankTable.AddRow();
                    cell = corBankRow.Cells[0];
                    p = cell.AddParagraph();
                    ft = p.AddFormattedText("Frgn Corr Bank ID # Qualifier:");
                    ft.Color = Colors.Firebrick;
                    cell = corBankRow.Cells[1];
                    cell.AddParagraph(corBank.getFieldText("CorrespondentBankIDNumberQualifier"));

                    corBankRow = corBankTable.AddRow();
                    cell = corBankRow.Cells[0];
                    p = cell.AddParagraph();
                    ft = p.AddFormattedText("Addenda Sequence #:");
                    ft.Color = Colors.Firebrick;
                    cell = corBankRow.Cells[1];
                    // The sequence number is printed per bank table, so several stacked tables can
                    // be told apart.
                    cell.AddParagraph(corBank.getFieldText("AddendaSequenceNumber"));

                    corBankRow = corBankTable.AddRow();
                    cell = corBankRow.Cells[0];
                    p = cell.AddParagraph();
                    ft = p.AddFormattedText("Frgn Corr Bank Branch Country Code:");
                    ft.Color = Colors.Firebrick;
                    cell = corBankRow.Cells[1];
                    cell.AddParagraph(corBank.getFieldText("CorrespondentBankBranchCode"));

                    // Each bank table gets a new text frame in the same merged cell, so frames
                    // follow one another top to bottom.
                    rowOuter.Cells[0].AddTextFrame().Add(corBankTable);
                } // end of repitive Bank Info dispaly 

                // The finished outer table is attached only now. The row order built above is the
                // order the blocks appear on the page.
                document.LastSection.Add(tableOuter);
            }

        }

        /// <summary>
        /// Adds a titled three-by-three sample table to the last section, showing horizontal
        /// alignment per column and vertical alignment per row.
        /// </summary>
        public static void DemonstrateAlignment(Document document)
        {
            document.LastSection.AddParagraph("Cell Alignment", "Heading2");
            // AddTable creates the table and attaches it in one step, unlike the detached outer
            // tables in the report.
            Table table = document.LastSection.AddTable();

            table.Borders.Visible = true;
            // Format.Shading colors the paragraph backgrounds inside the cells, while
            // table.Shading colors the cells. The text runs therefore show LavenderBlush over
            // Salmon cells.
            table.Format.Shading.Color = Colors.LavenderBlush;
            table.Shading.Color = Colors.Salmon;
            // 5 points of padding above and below the content of every cell.
            table.TopPadding = 5;
            table.BottomPadding = 5;
            // A column's paragraph alignment applies to every cell in it: left, center and right
            // for columns 0, 1 and 2.
            Column column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Center;

            column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Right;

            // A 35-point row height leaves room for the vertical alignment of the one-line text to
            // be visible.
            table.Rows.Height = 35;

            Row row = table.AddRow();
            // The three rows differ only in vertical alignment: top, center and bottom.
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Cells[0].AddParagraph("Text");
            row.Cells[1].AddParagraph("Text");
            row.Cells[2].AddParagraph("Text");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            row.Cells[0].AddParagraph("Text");
            row.Cells[1].AddParagraph("Text");
            row.Cells[2].AddParagraph("Text");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Text");
            row.Cells[1].AddParagraph("Text");
            row.Cells[2].AddParagraph("Text");
        }

        /// <summary>
        /// Adds a titled three-column sample table to the last section, showing a horizontal merge
        /// and a vertical merge.
        /// </summary>
        public static void DemonstrateCellMerge(Document document)
        {
            document.LastSection.AddParagraph("Cell Merge", "Heading2");
            // The table is created and attached to the last section in one step.
            Table table = document.LastSection.AddTable();

            table.Borders.Visible = true;

            table.TopPadding = 5;
            table.BottomPadding = 5;
            Column column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Center;

            column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Right;

            // Every row uses the 35-point height, which the vertical merge below spans twice.
            table.Rows.Height = 35;

            Row row = table.AddRow();
            row.Cells[0].AddParagraph("Merge Right");
            // In the first row, MergeRight = 1 spans columns 0 and 1, while column 2 stays a
            // separate cell.
            row.Cells[0].MergeRight = 1;

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            // MergeDown = 1 spans this row and the next. With both rows at 35 points, the merged
            // cell is 70 points tall, and Bottom alignment puts its text at the bottom of that
            // area.
            row.Cells[0].MergeDown = 1;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Merge Down");

            // This empty row provides the cell that MergeDown covers; without it the merge would
            // reach past the last row.
            table.AddRow();
        }

       
        /// <summary>
        /// Adds a Heading1 title with a bookmark, a Heading2 subtitle and a combined column/line
        /// chart to the last section.
        /// </summary>
        public static void DefineCharts(Document document)
        {
            // Heading1 has PageBreakBefore, so this title starts a new page; its outline level
            // also gives it an outline entry in the PDF.
            Paragraph paragraph = document.LastSection.AddParagraph("Chart Overview", "Heading1");
            // The bookmark named "Charts" is a target that links to this heading can point at.
            paragraph.AddBookmark("Charts");

            paragraph = document.LastSection.AddParagraph("Sample Chart", "Heading2");

            // The chart is created detached, sized to 16 by 12 cm, and added to the section at the
            // end.
            Chart chart = new Chart();

            chart.Left = 0;
            chart.Width = Unit.FromCentimeter(16);
            chart.Height = Unit.FromCentimeter(12);
            // First series: 2D columns with value labels drawn on each column.
            Series series = chart.SeriesCollection.AddSeries();
            series.ChartType = ChartType.Column2D;
            series.Add(new double[] { 1, 17, 45, 5, 3, 20, 11, 23, 8, 19 });
            series.HasDataLabel = true;


            // Second series: a line drawn in the same plot, sharing the axes with the columns.
            series = chart.SeriesCollection.AddSeries();
            series.ChartType = ChartType.Line;
            series.Add(new double[] { 41, 7, 5, 45, 13, 10, 21, 13, 18, 9 });
            // The X labels are shared by both series and assigned by position, so the first value
            // of each series sits at "A".
            XSeries xseries = chart.XValues.AddXSeries();
            xseries.Add("A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N");

            // Major tick marks are drawn outside the axis line on both axes.
            chart.XAxis.MajorTickMark = TickMarkType.Outside;
            chart.XAxis.Title.Caption = "X-Axis";

            chart.YAxis.MajorTickMark = TickMarkType.Outside;
            // Horizontal gridlines at the major Y-axis ticks make the column heights easier to
            // read.
            chart.YAxis.HasMajorGridlines = true;

            // The plot area gets a 1-point dark gray border.
            chart.PlotArea.LineFormat.Color = Colors.DarkGray;
            chart.PlotArea.LineFormat.Width = 1;

            // Only now is the configured chart attached to the last section.
            document.LastSection.Add(chart);
        }
    }
}
