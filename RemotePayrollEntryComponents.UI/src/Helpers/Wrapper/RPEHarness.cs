using System;
using System.Drawing;
using System.Windows.Forms;

namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    /// <summary>
    /// Host form of a wrapper: holds one user control in its panel. A user close (the window's X)
    /// is not carried out here but raised as CloseButtonClickedEvent, so the wrapper decides;
    /// CloseHarness closes it for good.
    /// </summary>
    internal class RPEHarness : Form
    {
        internal delegate void HarnessCloseButtonClicked();
        internal event HarnessCloseButtonClicked CloseButtonClickedEvent;

        private readonly Panel pnlMain = new Panel();
        private bool _closing;

        public RPEHarness()
        {
            ID = Guid.NewGuid();
            pnlMain.Dock = DockStyle.Fill;
            Controls.Add(pnlMain);
        }

        public Guid ID { get; private set; }

        /// <summary>
        /// With useFullForm the control fills the panel; otherwise it keeps its own size.
        /// </summary>
        public void AddControl(ref UserControl control, bool useFullForm)
        {
            pnlMain.Controls.Clear();
            if (useFullForm)
            {
                control.Dock = DockStyle.Fill;
            }
            pnlMain.Controls.Add(control);
        }

        /// <summary>
        /// Sizes the form to the hosted control.
        /// </summary>
        public void UseFullForm()
        {
            if (pnlMain.Controls.Count > 0)
            {
                ClientSize = pnlMain.Controls[0].Size + Padding.Size;
            }
        }

        public void SetPanelColour(Color colour)
        {
            pnlMain.BackColor = colour;
        }

        public void CloseHarness()
        {
            _closing = true;
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!_closing && e.CloseReason == CloseReason.UserClosing && CloseButtonClickedEvent != null)
            {
                e.Cancel = true;
                CloseButtonClickedEvent();
                return;
            }
            base.OnFormClosing(e);
        }
    }
}
