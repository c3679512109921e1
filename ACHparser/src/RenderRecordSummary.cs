using System.Drawing;
using ACHparser.Classes;

namespace ACHparser
{
    /// <summary>
    /// Draws a record's human readable summary in the hover panel.
    /// </summary>
    public class RenderRecordSummary
    {
        public static void RenderSummary(RecordBase record, Graphics g)
        {
            if (record == null)
            {
                return;
            }
            using (Font font = new Font(FontFamily.GenericSansSerif, 8))
            {
                g.DrawString(AuditLogMgr.RenderSummary(record), font, SystemBrushes.WindowText, 12, 12);
            }
        }
    }
}
