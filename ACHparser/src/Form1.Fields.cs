/*
 * Holds Form1's shared state: the license, static references visible without a form instance, the
 * grid table, dialogs, the loaded file path and records, and the last tree nodes handled.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ACHparser.Dialogs;
using ACHparser.Classes;
using System.Drawing.Printing;
using System.ComponentModel;
using ACHparser.Properties;
using System.Net.Mail;

namespace ACHparser
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Dispose releases this and sets it back to null, but only when disposing is true and
        /// components is non-null.
        /// </summary>
        private License _license = null;
        private delegate void CallMethodAsyncNoArgs();

        private CallMethodAsyncNoArgs asyncDelegete;
        public static Form childForm;

        /// <summary>
        /// Static, so every caller sees the same reference; it stays null until assigned.
        /// </summary>
        public static Form1 MainForm;

        public static ACHparser.Classes.user _LoginUser;
        public DataTable ACHGridDataSource;
        bool Valid = false;
        SearchPanelDialog searchFilterDialog;

        ACHparser.Dialogs.DeriveReturn deriveReturnDialog;
        private static String[] AchRecordsInCurrentFile;
        private String filePath;
        public ACHparser.Dialogs.DeriveReturnsDetails deriveReturnsDetailsDialog;

        RecordBase selectThis = null;
        private ACHParserTreeNode Lastnode;
        private ACHParserTreeNode m_OldSelectNode;
    }
}
