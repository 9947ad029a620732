/*
 * Draws a progress bar itself instead of using the native control's look: it paints into an
 * off-screen bitmap, then copies that bitmap to the screen in one call. The fill runs as a
 * horizontal gradient from BackColor to ForeColor.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;



namespace Brarozo.Payroll.Components.ModulrPublisher.UI
{
    class ColourProgressBar : ProgressBar
    {
        public ColourProgressBar()
        {
            // With UserPaint set, OnPaint below draws the whole control rather than the system.
            this.SetStyle(ControlStyles.UserPaint, true);
        }
        /// <summary>
        /// Left empty, because OnPaint covers the full client area with the bitmap anyway.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Image i = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(i))
                {
                    Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                    if (ProgressBarRenderer.IsSupported)
                        ProgressBarRenderer.DrawHorizontalBar(g, rect);

                    // Shrinks the frame by 1 pixel on each side and 2 pixels top and bottom, so a
                    // 102x20 bar gives a 100x16 fill area.
                    rect.Inflate(new Size(-1, -2));
                    // Scales the fill to Value/Maximum; for example, 100 * (50/100) gives a
                    // 50-pixel fill.
                    rect.Width = (int)(rect.Width * ((double)this.Value / this.Maximum));

                    // LinearGradientBrush throws on a zero-width rectangle, so Value 0 still draws
                    // 1 pixel.
                    if (rect.Width == 0) rect.Width = 1;
                    LinearGradientBrush brush = new LinearGradientBrush(rect, this.BackColor, this.ForeColor, LinearGradientMode.Horizontal);
                    g.FillRectangle(brush, 2, 2, rect.Width, rect.Height);
                    e.Graphics.DrawImage(i, 0, 0);
                }
            }
        }
    }
}
