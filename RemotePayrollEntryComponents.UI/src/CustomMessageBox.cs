/*
 * Builds a new modal form for each call: an icon on the left, a wrapped message, an optional tick
 * box, and a bottom row of buttons whose DialogResult closes the form. Both public overloads go
 * through one private builder. The form's height follows the message's wrapped height, and the
 * tick box is placed up from the bottom so it stays above the buttons.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Message box with its own icon and an optional "do not show again" tick.
    /// </summary>
    public static class CustomMessageBox
    {
        /// <summary>
        /// Selects the button set; any value not handled in Results falls back to a single OK.
        /// </summary>
        public enum eDialogButtons { OK, OKCancel, YesNo, YesNoCancel }

        public static DialogResult Show(string message, string caption, eDialogButtons buttons, Bitmap icon)
        {
            bool doNotShowAgain;
            // The tick box is hidden here, so the flag it returns stays false and is dropped.
            return Show(message, caption, buttons, icon, out doNotShowAgain, false);
        }

        public static DialogResult Show(string message, string caption, eDialogButtons buttons, Bitmap icon, out bool doNotShowAgain)
        {
            return Show(message, caption, buttons, icon, out doNotShowAgain, true);
        }

        private static DialogResult Show(string message, string caption, eDialogButtons buttons, Bitmap icon, out bool doNotShowAgain, bool showCheckBox)
        {
            // The tick state is read before the using block disposes the form and its controls.
            using (Form form = new Form())
            {
                PictureBox picIcon = new PictureBox { Image = icon, Location = new Point(12, 12), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom };
                // Width 360 with height 0 makes the auto-sized label wrap at 360 pixels and grow
                // downward.
                Label lblMessage = new Label { Text = message, Location = new Point(56, 12), MaximumSize = new Size(360, 0), AutoSize = true };
                CheckBox chkDoNotShow = new CheckBox { Text = "Do not show this message again", Visible = showCheckBox, AutoSize = true };
                // Right-to-left flow puts the first button added at the far right, so Results
                // lists the buttons in reverse; for YesNo, No is added first and Yes ends up to
                // its left.
                FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
                form.Controls.Add(picIcon);
                form.Controls.Add(lblMessage);
                form.Controls.Add(chkDoNotShow);
                form.Controls.Add(pnlButtons);
                foreach (DialogResult result in Results(buttons))
                {
                    // The button text is the enum name, for example "Yes" or "Cancel", and its
                    // DialogResult closes the form with that value.
                    Button button = new Button { Text = result.ToString(), DialogResult = result };
                    pnlButtons.Controls.Add(button);
                }
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                // For example, a label 20 pixels high gives a client height of 130.
                form.ClientSize = new Size(440, lblMessage.PreferredSize.Height + 110);
                // Sixty-four pixels up from the bottom clears the 36-pixel button row; with a
                // height of 130, the tick box sits at y 66.
                chkDoNotShow.Location = new Point(56, form.ClientSize.Height - 64);
                DialogResult answer = form.ShowDialog();
                doNotShowAgain = chkDoNotShow.Checked;
                return answer;
            }
        }

        private static DialogResult[] Results(eDialogButtons buttons)
        {
            switch (buttons)
            {
                case eDialogButtons.OKCancel: return new[] { DialogResult.Cancel, DialogResult.OK };
                case eDialogButtons.YesNo: return new[] { DialogResult.No, DialogResult.Yes };
                case eDialogButtons.YesNoCancel: return new[] { DialogResult.Cancel, DialogResult.No, DialogResult.Yes };
                default: return new[] { DialogResult.OK };
            }
        }
    }
}
