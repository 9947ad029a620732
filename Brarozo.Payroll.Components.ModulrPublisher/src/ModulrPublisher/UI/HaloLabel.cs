using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI
{
    /// <summary>
    /// By default the HaloLabel has it's ForeColor as White and BackColor is set to whatever colour all underlying observable areas are, such as the form or groupbox. Borderwidth set to 3, for a bigger glow effect increase this.
    /// </summary>
    public class HaloLabel : Label
    {
        /// <summary>
        /// Specifies the width of the halo border.
        /// </summary>
        public int BorderWidth { get; set; } = 3;
        public HaloLabel()
        {
            // The right-hand edge fades from BackColor2; it defaults to BackColor as it was at
            // construction.
            BackColor2 = BackColor;
        }
        public Color BackColor2 { get; set; }

        /// <summary>
        /// Draws a glow around the label's edges: a radial fade at each corner and a linear fade
        /// along each side, from the background colour to ForeColor. Each corner ellipse is twice
        /// BorderWidth across, so with BorderWidth 3 each corner is 6×6 px and the side strips are
        /// 3 px thick.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Specify the width of the halo border
            int borderWidth = this.BorderWidth;
            int borderWidth2 = borderWidth * 2;

            // Create a gradient brush for the halo effect around the corners of the label
            AddGlowCorner(e, 0, 0, borderWidth2, borderWidth2, 45);
            AddGlowCorner(e, 0, Height - borderWidth2, borderWidth2, borderWidth2, 315);
            AddGlowCorner(e, Width - borderWidth2, 0, borderWidth2, borderWidth2, 135);
            AddGlowCorner(e, Width - borderWidth2, Height - borderWidth2, borderWidth2, borderWidth2, 245);

            AddGlowLine(e, borderWidth, 0, Width - borderWidth2, borderWidth, 90, BackColor); // Top
            AddGlowLine(e, borderWidth, Height - borderWidth, Width - borderWidth2, borderWidth, 270, BackColor); // Bottom
            AddGlowLine(e, 0, borderWidth, borderWidth, Height - borderWidth2, 0, BackColor); // Left
            AddGlowLine(e, Width - borderWidth, borderWidth, borderWidth, Height - borderWidth2, 180, BackColor2); // Right
        }

        void AddGlowLine(PaintEventArgs e, int x, int y, int width, int height, float angle, Color backColor)
        {
            var rect = new Rectangle(x, y, width, height);
            using (var gradientBrush = new LinearGradientBrush(rect, Color.FromArgb(255, backColor), Color.FromArgb(255, this.ForeColor), angle))
            {
                e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
                e.Graphics.FillRectangle(gradientBrush, rect);
            }
        }

        /// <summary>
        /// The path and brush are created on each paint and not disposed here.
        /// </summary>
        void AddGlowCorner(PaintEventArgs e, int x, int y, int width, int height, float angle = 0)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(x, y, width, height);

            var gradientBrush = new PathGradientBrush(path);
            gradientBrush.CenterColor = Color.FromArgb(255, this.ForeColor);
            gradientBrush.SurroundColors = new[] { Color.FromArgb(255, this.BackColor) };

            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            e.Graphics.FillEllipse(gradientBrush, x, y, width, height); ;
        }
    }
}
