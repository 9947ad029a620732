/*
 * Two custom WinForms controls. HaloLabel draws a soft border over its normal painting: radial
 * blends fill the four corners and linear blends fill the four edges. NoFocusButton hides the
 * focus rectangle.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI
{
	#region Custom Controls...

	public class HaloLabel : Label
	{
		#region Properties...

		/// <summary>
		/// Thickness of the edge strips in pixels. Corners are ellipses of twice this size.
		/// </summary>
		public int BorderWidth { get; set; } = 3;
		/// <summary>
		/// Used only for the right edge strip. It is captured once in the constructor, so later
		/// BackColor changes leave it behind.
		/// </summary>
		public Color BackColor2 { get; set; }

		#endregion

		#region Constructor...

		public HaloLabel()
		{
			// We need to stack the BackColors since in a Form, BackColor starts off transparent...
			BackColor2 = this.BackColor;
		}

		#endregion

		#region Overrides...

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// With the default of 3, the corners are 6×6 ellipses, and the top strip starts at x=3
			// with width Width-6 and height 3.
			int choppedOffWidth = BorderWidth;
			int borderSquareWidth = BorderWidth * 2;

			AddGlowCorner(e, 0, 0, borderSquareWidth, borderSquareWidth, 45);
			AddGlowCorner(e, 0, this.Height - borderSquareWidth, borderSquareWidth, borderSquareWidth, 315);
			AddGlowCorner(e, this.Width - borderSquareWidth, 0, borderSquareWidth, borderSquareWidth, 135);
			AddGlowCorner(e, this.Width - borderSquareWidth, this.Height - borderSquareWidth, borderSquareWidth, borderSquareWidth, 245);
			// The angles 90, 270, 0 and 180 start each gradient at the outer edge, so each strip
			// fades from the back colour outside to ForeColor inside.
			AddGlowLine(e, choppedOffWidth, 0, this.Width - borderSquareWidth, choppedOffWidth, 90, this.BackColor);
			AddGlowLine(e, choppedOffWidth, this.Height - choppedOffWidth, this.Width - borderSquareWidth, choppedOffWidth, 270, this.BackColor);
			AddGlowLine(e, 0, choppedOffWidth, choppedOffWidth, this.Height - borderSquareWidth, 0, this.BackColor);
			AddGlowLine(e, this.Width - choppedOffWidth, choppedOffWidth, choppedOffWidth, this.Height - borderSquareWidth, 180, this.BackColor2);
		}

		#endregion

		#region Functions and Subroutines...

		private void AddGlowLine(PaintEventArgs e, int x, int y, int width, int height, float angle, Color backColor)
		{
			Rectangle rectangle = new Rectangle(x, y, width, height);

			using (LinearGradientBrush linearGradientBrush = new LinearGradientBrush(rectangle, Color.FromArgb(255, backColor), Color.FromArgb(255, this.ForeColor), angle)
			)
			{
				e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
				e.Graphics.FillRectangle(linearGradientBrush, rectangle);
			}
		}

		private void AddGlowCorner(PaintEventArgs e, int x, int y, int width, int height, float angle = 0)
		{
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse(x, y, width, height);

			// Blends from ForeColor at the ellipse centre to BackColor at its rim.
			PathGradientBrush pathGradientBrush = new PathGradientBrush(path)
			{
				CenterColor = Color.FromArgb(255, this.ForeColor),
				SurroundColors = new Color[] { Color.FromArgb(255, this.BackColor) }
			};

			e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
			e.Graphics.FillEllipse(pathGradientBrush, x, y, width, height);
		}

		#endregion
	}

	/// <summary>
	/// ShowFocusCues returns false, so the dotted focus rectangle is never drawn.
	/// </summary>
	class NoFocusButton : Button
	{
		protected override bool ShowFocusCues { get { return false; } }
	}

	#endregion
}
