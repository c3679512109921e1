namespace ACHparser.Properties
{
    /// <summary>
    /// The program's images. The image files are not part of the source, so each is a blank
    /// placeholder of the size the forms show.
    /// </summary>
    internal class Resources
    {
        internal static System.Drawing.Bitmap fSEARCH_00 { get { return new System.Drawing.Bitmap(32, 32); } }
        internal static System.Drawing.Bitmap garbera_bank_02 { get { return new System.Drawing.Bitmap(48, 48); } }
        internal static System.Drawing.Bitmap status_anim { get { return new System.Drawing.Bitmap(16, 16); } }
        internal static System.Drawing.Bitmap download_FTP_00 { get { return new System.Drawing.Bitmap(48, 48); } }
    }
}
