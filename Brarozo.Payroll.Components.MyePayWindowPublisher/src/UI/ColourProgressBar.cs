#region Using

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI
{
    /// <summary>
    ///     This is used instead of the standard ProgressBar class from .NET.
    /// </summary>
    /// <remarks>It was the only way to make the default progress bar colour changeable, which would be needed.</remarks>
    internal class ColourProgressBar : ProgressBar
    {
        public ColourProgressBar()
        {
            // Without UserPaint the native bar is drawn and OnPaint below never runs, so the
            // colours would not apply.
            SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Left empty because OnPaint covers the whole control, so no separate background pass is
        /// needed.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// The bar is built on an off-screen bitmap and copied to the control in one step. For
        /// example, a 200-pixel control shrinks to 198 after Inflate, and Value 50 of Maximum 100
        /// fills 99 pixels.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Declare a new image
            using (var i = new Bitmap(Width, Height))
            {
                // Instantiate Graphics interface to draw on the image
                using (var g = Graphics.FromImage(i))
                {
                    // Declare a new rectangle draw area equal to the size of the control
                    var baseRect = new Rectangle(0, 0, Width, Height);

                    // Check to see if visual styles are supported by the OS
                    if (ProgressBarRenderer.IsSupported)
                    {
                        // Draw a progrss bar on the image
                        ProgressBarRenderer.DrawHorizontalBar(g, baseRect);
                    }

                    // Inflate the draw area of the graphics object for optemast drawing
                    baseRect.Inflate(new Size(-1, -2));
                    // Draw the baseRect width of the final area to be filled
                    baseRect.Width = (int)(baseRect.Width * ((double)Value / Maximum));
                    // With Value 0 the width would be zero, and the LinearGradientBrush
                    // constructor throws on a zero-width rectangle, so at least one pixel is
                    // always filled.
                    if (baseRect.Width == 0)
                    {
                        baseRect.Width = 1;
                    }

                    // Draw the final area to be filled on the image object utilizing the baseRect size
                    var brush = new LinearGradientBrush(baseRect, BackColor, ForeColor, LinearGradientMode.Horizontal);
                    g.FillRectangle(brush, 2, 2, baseRect.Width, baseRect.Height);

                    // Draw the filled image to the control
                    e.Graphics.DrawImage(i, 0, 0);
                }
            }
        }
    }
}
