/*
 * Builds a small centred window with a message label filling it and a Cancel button docked below
 * it. A Cancel click is relayed to whoever subscribed to CancelUpload.
 */
using System;
using System.Windows.Forms;

namespace MELRIRIA.OpenSpace
{
    /// <summary>
    /// Upload progress window: shows the current message and offers Cancel.
    /// </summary>
    public class Progress : Form
    {
        public delegate void CancelPressed();

        public event CancelPressed CancelUpload;

        private readonly Label m_Message = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        public Progress()
        {
            Text = "OpenSpace";
            Width = 400;
            Height = 140;
            StartPosition = FormStartPosition.CenterScreen;
            var cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom };
            // Checks for subscribers first, so a click with no handler attached does nothing.
            cancel.Click += (s, e) => { if (CancelUpload != null) CancelUpload(); };
            // The Fill label is added before the Bottom button. WinForms docks the later-added
            // control first, so the button keeps its strip and the label takes the rest of the
            // window.
            Controls.Add(m_Message);
            Controls.Add(cancel);
        }

        public string Message
        {
            get { return m_Message.Text; }
            set { m_Message.Text = value; }
        }
    }
}
