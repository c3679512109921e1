using System.IO;
using PdfSharpCore.Fonts;

namespace ACHparser.Classes
{
    /// <summary>
    /// Gives every font the report names (Verdana, Tahoma) the DejaVu Sans files of
    /// fonts-dejavu-core, since the named fonts are not installed here.
    /// </summary>
    public class ReportFontResolver : IFontResolver
    {
        public static readonly ReportFontResolver Instance = new ReportFontResolver();

        private const string FontFolder = "/usr/share/fonts/truetype/dejavu/";

        public string DefaultFontName { get { return "DejaVu Sans"; } }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo("DejaVuSans" + (isBold || isItalic ? "-" : "") + (isBold ? "Bold" : "") + (isItalic ? "Oblique" : ""));
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(FontFolder + faceName + ".ttf");
        }
    }
}
