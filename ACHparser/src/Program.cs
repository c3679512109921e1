/*
 * Starts the Windows Forms application by validating a license for the marker class; if validation
 * throws, it shows a message and exits, otherwise it shows the splash form and then the main form.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Xheo.Licensing;

namespace ACHparser
{
    /// <summary>
    /// LicenseManager reads this attribute to choose the provider that checks licenses for this
    /// class.
    /// </summary>
    [LicenseProvider(typeof(ExtendedLicenseProvider))]
    public class ACHFilePro
    {
        public ACHFilePro() { }
    }

    static class Program
    {
        public static System.ComponentModel.License _license = null;

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(true);

            try
            {
                // Validate throws when no valid license exists, so reaching the next line means
                // the license was granted.
                _license = LicenseManager.Validate(typeof(ACHFilePro), new ACHFilePro());
            }
            catch (Exception)
            {
                MessageBox.Show("A valid license could not be found.");
                return;
            }

            //Process input arguments. 
            ProcessCmdLineArgs(args);

            Application.Run(new SplashScreen());
            // The call above blocks until the splash form closes, so the main form opens only
            // afterwards.
            Application.Run(new Form1());
        }

        private static void ProcessCmdLineArgs(string[] args)
        {
            foreach (var s in args)
            {
                if (s.Trim() == "m")
                {

                }
            }
        }
    }
}
