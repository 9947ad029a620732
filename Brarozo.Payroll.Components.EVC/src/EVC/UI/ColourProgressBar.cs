/*
 * Paints the progress bar itself: the native track is drawn into an offscreen bitmap, a
 * left-to-right BackColor to ForeColor gradient is filled over a width proportional to Value over
 * Maximum, and the finished bitmap is copied to the control in one draw.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System;

namespace Brarozo.Payroll.Components.EVC.UI
{

    //Class inherits Windows Form Progress Bar in addition to emabling the changing colour of bar.
    internal class ColourProgressBar : ProgressBar
    {
        public ColourProgressBar()
        {

            // UserPaint sends painting through OnPaint instead of the native bar drawing.
            this.SetStyle(ControlStyles.UserPaint, true);

        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            //Overrides background        
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            //Overrides progress bar paint with a bitmap object.
            using (Image bitmap = new Bitmap(this.Width, this.Height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    Rectangle barArea = new Rectangle(0, 0, this.Width, this.Height);

                    if (ProgressBarRenderer.IsSupported)
                    {
                        ProgressBarRenderer.DrawHorizontalBar(graphics, barArea);
                    }

                    barArea.Inflate(new Size(-1, -2));
                    // Shrinks by 2 pixels wide and 4 high, then scales by progress; e.g. Width
                    // 102, Value 50, Maximum 100 gives 100 * 0.5 = 50 pixels.
                    barArea.Width = (int)(barArea.Width * ((double)Value / Maximum));

                    // LinearGradientBrush rejects an empty rectangle, so zero progress still gets
                    // 1 pixel.
                    if (barArea.Width == 0)
                    {
                        barArea.Width = 1;
                    }

                    LinearGradientBrush linearGradient = new LinearGradientBrush(barArea, BackColor, ForeColor, LinearGradientMode.Horizontal);
                    graphics.FillRectangle(linearGradient, 2, 2, barArea.Width, barArea.Height);

                    e.Graphics.DrawImage(bitmap, 0, 0);
                }
            }
        }
    }
}
