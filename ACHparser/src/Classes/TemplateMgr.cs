/*
 * Keeps reusable ACH record templates on disk under the application's startup folder. Each batch
 * template is its own GUID-named XML file in BatchTemplates, with a CDATA section holding the
 * header, entry, addenda and control record texts joined end to end. All entry templates share one
 * TransactionTemplates.xml in EntryTemplates, where each Template element is keyed by a GUID
 * Identifier and tagged with a SECCode attribute. The listing methods build DataTables whose
 * HasChanged column starts as false and whose FileName or Identifier column is the key passed back
 * to the fetch and delete methods. Public methods catch their exceptions and report failure as an
 * empty string, false, null or an empty or partial table.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using System.IO;
using System.Data;
using ACHparser.Classes;

namespace ACHparser.Classes
{
    public class TemplateMgr
    {
        /// <summary>
        /// Creates the BatchTemplates folder on first use and returns an empty string if that
        /// fails. Otherwise it writes a Batch root holding TemplateName, Description and the batch
        /// text as CDATA, and returns the full path of the new file, which GetBatchTemplates later
        /// reports in its FileName column.
        /// </summary>
        public static string SaveBatchAsTemplate(RecordBase batch, string TemplateName, string Description)
        {


            if (!Directory.Exists(Application.StartupPath + "/BatchTemplates"))
            {
                try
                {
                    Directory.CreateDirectory(Application.StartupPath + "/BatchTemplates");

                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }

            try
            {
                XmlDocument doc = new XmlDocument();

                XmlElement root = doc.CreateElement("Batch");
                doc.AppendChild(root);

                XmlElement name = doc.CreateElement("TemplateName");
                name.InnerText = TemplateName;
                root.AppendChild(name);

                XmlElement descriptionEle = doc.CreateElement("Description");
                descriptionEle.InnerText = Description;
                root.AppendChild(descriptionEle);


                // getBatchText dereferences batch.controlRecord, so a batch without a control
                // record throws here, and the catch below turns that into an empty return.
                XmlCDataSection text = doc.CreateCDataSection(getBatchText(batch));
                root.AppendChild(text);

                // A fresh GUID name means every save creates a new file and never overwrites one,
                // so saving under the same TemplateName twice leaves two templates.
                string savedfile = Guid.NewGuid().ToString() + ".xml";

                doc.Save(Application.StartupPath + "/BatchTemplates/" + savedfile);

                return Application.StartupPath + "/BatchTemplates/" + savedfile;
            }
            catch (Exception)
            {
                
            }

            return string.Empty;

        }

        /// <summary>
        /// Appends a Template element to the shared TransactionTemplates.xml and returns its new
        /// GUID, or an empty string on failure. The folder and an empty Transactions file are
        /// created together only when the folder is missing. If the folder exists but the file does
        /// not, the Load below throws and the method returns an empty string.
        /// </summary>
        public static string SaveEntryDetailAsTemplate(RecordBase entry, string TemplateName, string Description)
        {
            if (!Directory.Exists(Application.StartupPath + "/EntryTemplates"))
            {
                try
                {
                    Directory.CreateDirectory(Application.StartupPath + "/EntryTemplates");
                    XmlDocument doc = new XmlDocument();

                    XmlElement root = doc.CreateElement("Transactions");
                    doc.AppendChild(root);

                    doc.Save(Application.StartupPath + "/EntryTemplates/TransactionTemplates.xml");

                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }

            try
            {
                string guid = "";

                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched while loading.
                doc.XmlResolver = null;

                doc.Load(Application.StartupPath + "/EntryTemplates/TransactionTemplates.xml");

                XmlElement root = doc.DocumentElement;

                // Each template becomes Template[@SECCode] with Identifier, TemplateName and
                // Description children followed by a CDATA child. The readers below rely on these
                // exact names.
                XmlElement transactionNode = doc.CreateElement("Template");

                XmlAttribute att = doc.CreateAttribute("SECCode");
                att.Value = entry.SecCode;

                transactionNode.Attributes.Append(att);

                root.AppendChild(transactionNode);

                XmlElement identifier = doc.CreateElement("Identifier");

                guid = Guid.NewGuid().ToString();

                identifier.InnerText = guid;

                transactionNode.AppendChild(identifier);

                XmlElement name = doc.CreateElement("TemplateName");
                name.InnerText = TemplateName;
                transactionNode.AppendChild(name);

                XmlElement descriptionEle = doc.CreateElement("Description");
                descriptionEle.InnerText = Description;
                transactionNode.AppendChild(descriptionEle);


                XmlCDataSection text = doc.CreateCDataSection(entry.RecordText);
                transactionNode.AppendChild(text);

                // The whole shared file is rewritten on every save, so all entry templates go
                // through this one load, modify and save cycle.
                doc.Save(Application.StartupPath + "/EntryTemplates/TransactionTemplates.xml");
                // This GUID is the key that GetEntryData and DeleteEntryTemplate look up through
                // the Identifier child.
                return guid;

            }
            catch (Exception)
            {
                
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the CDATA text of the template whose Identifier matches, or an empty string. If
        /// no template matches, reading the first result fails, the exception is caught, and the
        /// empty default is returned.
        /// </summary>
        public static string GetEntryData(string identifier)
        {
            string entrydata = "";
            if (Directory.Exists(Application.StartupPath + "/EntryTemplates"))
            {

                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;

                    doc.Load(Application.StartupPath + "/EntryTemplates/TransactionTemplates.xml");

                    // toXPathLiteral quotes the value so that quotes inside it cannot end the
                    // string early. For example, abc becomes //Template[Identifier='abc'].
                    string query = "//Template[Identifier=" + toXPathLiteral(identifier) + "]";

                    XmlNodeList templates = doc.DocumentElement.SelectNodes(query);

                    // Only the first matching template is read. If it had several CDATA children,
                    // the loop would keep the last one.
                    foreach (XmlNode node in templates[0].ChildNodes)
                    {
                        switch (node.NodeType)
                        {
                            case XmlNodeType.CDATA:
                                entrydata = node.Value;
                                break;

                        }
                    }

                }
                catch (Exception)
                {

                }
            }

            return entrydata;
        }

        /// <summary>
        /// Lists only templates whose SECCode attribute equals entry.SecCode, and fills the SECCode
        /// column from the entry rather than from the node.
        /// </summary>
        public static DataTable GetEntryTemplates(RecordBase entry)
        {
            DataTable templates = new DataTable();
            templates.Columns.Add("SECCode");
            templates.Columns.Add("TemplateName");
            templates.Columns.Add("Description");
            templates.Columns.Add("Identifier");
            templates.Columns.Add("HasChanged");

            if (Directory.Exists(Application.StartupPath + "/EntryTemplates"))
            {

                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;

                    doc.Load(Application.StartupPath + "/EntryTemplates/TransactionTemplates.xml");

                    string query = "//Template[@SECCode=" + toXPathLiteral(entry.SecCode) + "]";

                    XmlNodeList nodeList = doc.DocumentElement.SelectNodes(query);

                    foreach (XmlNode node in nodeList)
                    {
                        try
                        {
                            XmlNodeList id = node.SelectNodes("./Identifier");

                            XmlNodeList name = node.SelectNodes("./TemplateName");

                            XmlNodeList descr = node.SelectNodes("./Description");
                            DataRow row = templates.NewRow();
                            // If TemplateName or Identifier is missing or empty, FirstChild is
                            // null, so this throws before Rows.Add and the inner catch drops just
                            // that template. An empty Description is tolerated by its own try and
                            // leaves that cell empty.
                            row["TemplateName"] = name[0].FirstChild.Value;

                            try
                            {
                                row["Description"] = descr[0].FirstChild.Value;
                            }
                            catch
                            {

                            }
                            row["SECCode"] = entry.SecCode;
                            row["HasChanged"] = false;

                            row["Identifier"] = id[0].FirstChild.Value;

                            templates.Rows.Add(row);

                        }
                        catch
                        {

                        }

                    }


                }
                catch (Exception)
                {
                }
            }

            return templates;
        }

        /// <summary>
        /// Same as the overload above but lists every template. SECCode is read from each node, so
        /// a template without that attribute throws and is skipped.
        /// </summary>
        public static DataTable GetEntryTemplates()
        {
            DataTable templates = new DataTable();
            templates.Columns.Add("SECCode");
            templates.Columns.Add("TemplateName");
            templates.Columns.Add("Description");
            templates.Columns.Add("Identifier");
            templates.Columns.Add("HasChanged");

            if (Directory.Exists(Application.StartupPath + "/EntryTemplates"))
            {

                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;

                    doc.Load(Application.StartupPath + "/EntryTemplates/TransactionTemplates.xml");

                    string query = "//Template";

                    XmlNodeList nodeList = doc.DocumentElement.SelectNodes(query);

                    foreach (XmlNode node in nodeList)
                    {
                        try
                        {
                            XmlNodeList id = node.SelectNodes("./Identifier");

                            XmlNodeList name = node.SelectNodes("./TemplateName");

                            XmlNodeList descr = node.SelectNodes("./Description");
                            DataRow row = templates.NewRow();
                            row["TemplateName"] = name[0].FirstChild.Value;

                            try
                            {
                                row["Description"] = descr[0].FirstChild.Value;
                            }
                            catch
                            {

                            }
                            row["SECCode"] = node.Attributes["SECCode"].Value;
                            row["HasChanged"] = false;

                            row["Identifier"] = id[0].FirstChild.Value;

                            templates.Rows.Add(row);

                        }
                        catch (Exception)
                        {

                        }

                    }


                }
                catch (Exception)
                {
                }
            }

            return templates;
        }

        /// <summary>
        /// Scans BatchTemplates for files whose extension equals ".xml" exactly, so the comparison
        /// is case-sensitive. Each file yields one row with its name, description and full path. A
        /// file that fails to read is skipped rather than ending the scan.
        /// </summary>
        public static DataTable GetBatchTemplates()
        {


            DataTable dt = new DataTable();

            dt.Columns.Add("TemplateName");
            dt.Columns.Add("Description");
            dt.Columns.Add("FileName");
            dt.Columns.Add("HasChanged");

            if (Directory.Exists(Application.StartupPath + "/BatchTemplates"))
            {

                try
                {

                    DirectoryInfo dir = new DirectoryInfo(Application.StartupPath + "/BatchTemplates");

                    foreach (FileInfo file in dir.GetFiles())
                    {
                        if (file.Extension == ".xml")
                        {
                            try
                            {
                                string templatename = "";
                                string descript = "";

                                // A forward-only reader pulls just the first TemplateName and then
                                // the first Description after it, without loading the CDATA body
                                // into a document. The continue statements leave the using block,
                                // which disposes the reader, and skip files that lack either
                                // element.
                                using (XmlReader reader = System.Xml.XmlReader.Create(file.FullName))
                                {
                                    if (reader.ReadToFollowing("TemplateName"))
                                    {
                                        templatename = reader.ReadElementContentAsString();
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                    if (reader.ReadToFollowing("Description"))
                                    {
                                        descript = reader.ReadElementContentAsString();
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }

                                DataRow r = dt.NewRow();
                                r["TemplateName"] = templatename;
                                r["Description"] = descript;
                                r["HasChanged"] = false;
                                r["FileName"] = file.FullName;

                                dt.Rows.Add(r);

                            }
                            catch (Exception)
                            {
                            }

                        }
                    }

                }
                catch (Exception)
                {
                }
            }

            return dt;

        }

        /// <summary>
        /// Removes the first Template whose Identifier matches and saves the shared file. It
        /// returns false when the folder is missing or on any failure, including no match, since
        /// nodeList[0] is then not a child that RemoveChild can remove.
        /// </summary>
        public static bool DeleteEntryTemplate(string Identifier)
        {
            if (Directory.Exists(Application.StartupPath + "/EntryTemplates"))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;

                    doc.Load(Application.StartupPath + "/EntryTemplates/TransactionTemplates.xml");

                    string query = "//Template[Identifier=" + toXPathLiteral(Identifier) + "]" ;

                    XmlNodeList nodeList = doc.DocumentElement.SelectNodes(query);

                    // RemoveChild is called on the root, which works only because
                    // SaveEntryDetailAsTemplate appends Template elements directly under it.
                    doc.DocumentElement.RemoveChild(nodeList[0]);

                    doc.Save(Application.StartupPath + "/EntryTemplates/TransactionTemplates.xml");

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return false;

        }

        /// <summary>
        /// Deletes whatever path it is given, normally a FileName from GetBatchTemplates. It
        /// returns false when the file is absent or the delete throws.
        /// </summary>
        public static bool DeleteTemplate(string fileName)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    File.Delete(fileName);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Rebuilds a batch tree from a template file and returns its header record, or null when
        /// the file is missing, has no CDATA text, or cannot be parsed.
        /// </summary>
        public static RecordBase GetBatchFromTemplateFile(string fileName)
        {


            if (File.Exists(fileName))
            {


                try
                {

                    string BatchText = "";

                    DataTable dt = new DataTable();
                    dt.Columns.Add("Record Type");
                    dt.Columns.Add("Record Contents");


                    using (XmlReader reader = System.Xml.XmlReader.Create(fileName))
                    {
                        reader.MoveToContent();
                        // Reads the whole file and keeps the value of the last CDATA node seen,
                        // which for files written by SaveBatchAsTemplate is the single batch text.
                        while (reader.Read())
                        {
                            switch (reader.NodeType)
                            {
                                case XmlNodeType.CDATA:
                                    BatchText = reader.Value;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(BatchText))
                    {



                        long RecordsCount = BatchText.Length / FileConstants.FILE_RECORD_LENGTH;

                        // Cuts the text into consecutive FILE_RECORD_LENGTH slices. With record
                        // length L and text length 2L, i takes the values 0 and L and stops at 2L.
                        // If a shorter tail is left over, Substring throws and the method returns
                        // null.
                        for (int i = 0, index = 0; i < BatchText.Length - 1; i = i + FileConstants.FILE_RECORD_LENGTH, index++)
                        {
                            DataRow r = dt.NewRow();
                            string val = BatchText.Substring(i, FileConstants.FILE_RECORD_LENGTH);
                            r["Record Contents"] = val;
                            // The first character of each record is passed to
                            // SchemaMgr.getXMLTranslationTag. The result goes in the Record Type
                            // column that RecordBase(DataRow) receives with the record text.
                            r["Record Type"] = SchemaMgr.getXMLTranslationTag(val[0].ToString());
                            dt.Rows.Add(r);
                        }

                        // Records are linked by order. A header becomes the current header, and a
                        // control record is tied to it in both directions. An entry becomes a
                        // child of the current header and becomes the current entry. An addenda
                        // record becomes a child of the current entry, and records of any other
                        // kind are ignored. A control record or entry before any header, or an
                        // addenda record before any entry, dereferences null, and the method
                        // returns null.
                        RecordBase BatchHeader = null;
                        RecordBase EntryDetail = null;
                        foreach (DataRow r in dt.Rows)
                        {
                            RecordBase newRecord = new RecordBase(r);
                            if (newRecord.IsBatchHeader)
                            {
                                BatchHeader = newRecord;
                                continue;
                            }
                            else if (newRecord.IsBatchControl)
                            {
                                BatchHeader.controlRecord = newRecord;
                                newRecord.headerRecord = BatchHeader;
                                continue;
                            }
                            else if (newRecord.IsEntryDetail)
                            {
                                newRecord.parent = BatchHeader;
                                newRecord.parent.children.Add(newRecord);
                                EntryDetail = newRecord;
                                continue;
                            }
                            else if (newRecord.IsAddenda)
                            {
                                newRecord.parent = EntryDetail;
                                newRecord.parent.children.Add(newRecord);

                                continue;
                            }


                        }



                        // If the text holds several batches, only the last header and its records
                        // are returned.
                        return BatchHeader;
                    }



                }
                catch (Exception)
                {
                }
            }

            return null;

        }


        /// <summary>
        /// Concatenates the header, then each entry followed by its addenda, then the control
        /// record. This is the order GetBatchFromTemplateFile expects when it slices the text back
        /// into records. Only two levels below the header are walked.
        /// </summary>
        private static string getBatchText(RecordBase record)
        {

            StringBuilder text = new StringBuilder();
            text.Append(record.RecordText);
            foreach (RecordBase entry in record.children)
            {

                text.Append(entry.RecordText);
                foreach (RecordBase addenda in entry.children)
                {
                    text.Append(addenda.RecordText);
                }
            }

            text.Append(record.controlRecord.RecordText);

            return text.ToString();
        }

        /// <summary>
        /// Builds an XPath string literal for any value, because XPath 1.0 has no escape for a
        /// quote inside a literal. Null is treated as empty, giving ''. O'Brien has no double
        /// quote, so it becomes "O'Brien". For a value like a'b"c, which holds both kinds of quote,
        /// each ' splits the text into pieces, giving concat('a',"'",'b"c').
        /// </summary>
        private static string toXPathLiteral(string value)
        {
            if (value == null)
            {
                value = string.Empty;
            }

            if (value.IndexOf('\'') < 0)
            {
                return "'" + value + "'";
            }

            if (value.IndexOf('"') < 0)
            {
                return "\"" + value + "\"";
            }

            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

    }
}
