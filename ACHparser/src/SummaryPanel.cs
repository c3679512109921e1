using System;
using System.Drawing;
using System.Windows.Forms;

namespace ACHparser
{
    /// <summary>
    /// This class extends the standard winform Panel class by adding the facility to add rounded edges (using GDI+ functions) and render human readable summary info for
    /// a given ACH record.
    /// </summary>
    public class SummaryPanel : System.Windows.Forms.Panel
    {
        private RecordBase record;
        public RecordBase Record
        {
            get
            {
                return this.record;
            }
            set
            {
                this.record = value;
                // Custom painting with double buffering is turned on only once a record is
                // assigned. Until then the panel paints in the normal way.
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            }
        }

        /// <summary>
        /// This overide of the OnPaint method intercepts drawing calls for the panel & draws the rounded border and record summary instead of the standard winforms controls.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {


            ExtendedGraphics extendedGraphics = new ExtendedGraphics(e.Graphics);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            RectangleF boundsRect = new RectangleF(0, 0, this.Width, this.Height);
            // Setting the Region clips the control to the rounded shape, so mouse input and
            // painting outside the 20-radius corners are cut off. Setting it repaints the panel, so
            // a new Region is made only when the size has changed, and the old one is released.
            if (this.Region == null || Rectangle.Round(this.Region.GetBounds(e.Graphics)) != Rectangle.Round(boundsRect))
            {
                Region oldRegion = this.Region;
                using (System.Drawing.Drawing2D.GraphicsPath path = extendedGraphics.GetRoundedRect(boundsRect, 20))
                {
                    this.Region = new Region(path);
                }
                if (oldRegion != null)
                {
                    oldRegion.Dispose();
                }
            }
            extendedGraphics.FillRoundRectangle(System.Drawing.SystemBrushes.Window, 0, 0, this.Width, this.Height, 20);

            // The summary is drawn last so that it sits on top of the filled background. Record
            // may still be null here if it was never assigned.
            RenderRecordSummary.RenderSummary(this.Record, e.Graphics);
        }
        

    }
}
