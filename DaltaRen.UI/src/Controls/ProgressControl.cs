using System.Drawing;
using System.Windows.Forms;
using DaltaRen.UI.Controls.Base;

namespace DaltaRen.UI.Controls
{
    /// <summary>
    /// Covers the main panel while a screen is being built.
    /// </summary>
    public class ProgressControl : BureauUserControl
    {
        public ProgressControl()
        {
            Controls.Add(new Label { Text = "Loading...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
