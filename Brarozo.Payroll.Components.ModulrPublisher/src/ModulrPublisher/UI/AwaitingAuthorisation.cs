using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI
{
    /// <summary>
    /// Waiting screen shown over the hidden calling form while the credentials are checked; it
    /// runs on its own thread and closes once a result is received.
    /// </summary>
    public class AwaitingAuthorisation : Form
    {
        private readonly object sync = new object();
        private bool resultReceived;

        public AwaitingAuthorisation()
        {
            BackColor = Color.White;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Awaiting authorisation";
            Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Awaiting authorisation..." });
        }

        /// <summary>
        /// Closes the waiting screen (now, or as soon as it is shown) and shows the calling form
        /// again.
        /// </summary>
        public void ValidResultReceived(Form callingForm)
        {
            lock (sync)
            {
                resultReceived = true;
                if (IsHandleCreated) BeginInvoke(new Action(Close));
            }

            if (callingForm != null) callingForm.Visible = true;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            lock (sync)
            {
                if (resultReceived) Close();
            }
        }
    }
}
