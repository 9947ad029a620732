/*
 * Shows progress while a ModulrPublishUI sends. The constructor subscribes to the publisher's
 * group, action and cancel events, and Load runs the send on the UI thread, then sets DialogResult
 * and closes. Each group event opens a new percentage band running from the previous maximum to
 * the new one, and action events place progress inside that band; the bar only ever moves forward.
 * The title shows time taken and an estimate of time remaining. DoEvents calls keep the window
 * painting during the blocking send, and a user close is refused until the send returns, with an
 * offer to cancel instead.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI
{
    public partial class ModulrProgressForm : Form
    {
        readonly DateTime started;
        readonly ModulrPublishUI publishUI;
        readonly bool isRetry;

        /// <summary>
        /// Current percentage band for the active group; groupMin is always the previous group's
        /// groupMax.
        /// </summary>
        int groupMin;
        int groupMax;
        bool allowClose;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Handlers are attached before GroupInitialising so that its first group event, band 0 to
        /// 1, reaches this form.
        /// </summary>
        public ModulrProgressForm(ModulrPublishUI publishUI, bool isRetry = false)
        {
            InitializeComponent();

            this.publishUI = publishUI;
            this.isRetry = isRetry;

            started = DateTime.Now;

            publishUI.OnGroup += PublishUI_OnGroup;
            publishUI.OnAction += PublishUI_OnAction;
            publishUI.OnCancel += PublishUI_OnCancel;

            progressBar.Value = 0;
            publishUI.GroupInitialising();
        }

        public bool Cancelled => publishUI.Cancelled;

        /// <summary>
        /// Maps progress of total into the range percentLow to percentHigh and floors it; e.g.
        /// progress 5 of 10 in band 10 to 90 gives 10 + 80 * 0.5 = 50. With total 0 and
        /// non-negative progress, Min yields 0, no division runs and percentLow is returned.
        /// </summary>
        public decimal CalcPercent(decimal progress = 0, decimal total = 100, decimal percentLow = 0, decimal percentHigh = 100)
        {
            decimal percent = Math.Min(progress, total);
            if (percent > 0)
            {
                percent = percent / total;
            }

            var diff = percentHigh - percentLow;
            percent = percentLow + diff * percent;
            return Math.Floor(percent);
        }

        /// <summary>
        /// Measures from the started field set in the constructor. E.g. 30 s taken at progress 25
        /// of 100 gives 1.2 s per unit, 75 * 1.2 = 90 s, shown as "30 sec taken / 2 min
        /// remaining...". Progress 0 shows "?", and progress at or above total shows "0 sec".
        /// </summary>
        public string CalcRemaining(int progress, int total, DateTime started)
        {
            var taken = DateTime.Now - this.started;

            var takenStr = taken.TotalMinutes >= 1 ?
                String.Format("{0} min", Math.Ceiling(taken.TotalMinutes)) :
                String.Format("{0} sec", Math.Ceiling(taken.TotalSeconds));

            var remainingStr = "?";
            decimal remaining = default;
            if (progress > 0)
            {
                if (progress < total)
                {
                    var avgSpeedAsTicks = Convert.ToDecimal(taken.Ticks) / Convert.ToDecimal(progress);
                    remaining = Convert.ToDecimal(total - progress) * avgSpeedAsTicks;
                }

                var rem = new TimeSpan(Convert.ToInt64(remaining));
                remainingStr = rem.TotalMinutes >= 1 ?
                    String.Format("{0} min", Math.Ceiling(rem.TotalMinutes)) :
                    String.Format("{0} sec", Math.Ceiling(rem.TotalSeconds));
            }

            return takenStr + " taken / " + remainingStr + " remaining...";
        }

        /// <summary>
        /// Shows the form and pauses so it paints before the blocking send starts; the result is
        /// Yes on success, Cancel if the publisher was cancelled, otherwise No.
        /// </summary>
        private void ModulrProgressForm_Load(object sender, EventArgs e)
        {
            this.Visible = true;
            Application.DoEvents();
            System.Threading.Thread.Sleep(500);
            Application.DoEvents();

            var result = publishUI.Send(isRetry) ? DialogResult.Yes : (publishUI.Cancelled ? DialogResult.Cancel : DialogResult.No);
            // Lets the closes below through (on Mono setting DialogResult already closes);
            // FormClosing blocks user-initiated closes until this is set.
            allowClose = true;
            DialogResult = result;
            Close();
        }

        void GroupUpdate(string text, int max, string actionText)
        {
            // E.g. Populating (10) after Initialising (1) gives band 1 to 10; Max stops a smaller
            // max from shrinking the band.
            groupMin = groupMax;
            groupMax = Math.Max(max, groupMax);

            if (groupLabel.Text != text)
            {
                groupLabel.Text = text;
            }

            // With no total, CalcPercent returns groupMin, so the bar jumps to the start of the
            // new band.
            ActionUpdate(actionText, groupMin);
        }

        void ActionUpdate(string text, int? progress = default, int? total = default)
        {
            bool refresh = false;

            if (text != null && actionLabel.Text != text)
            {
                actionLabel.Text = text;
                refresh = true;
            }

            if (progress != null)
            {
                var perc = Convert.ToInt32(CalcPercent(progress.Value, total ?? 0, groupMin, groupMax));
                // The bar never moves backwards, even if a later action reports lower progress.
                if (progressBar.Value < perc)
                {
                    progressBar.Value = perc;
                    refresh = true;
                }
            }

            string remaining = CalcRemaining(progressBar.Value, progressBar.Maximum, started);
            if (this.Text != remaining)
            {
                this.Text = remaining;
                refresh = true;
            }

            // The send runs on this thread, so pending paints are pumped only when something
            // changed.
            if (refresh)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
            }
        }

        void PublishUI_OnGroup(string text, int max, string actionText)
        {
            this.GroupUpdate(text, max, actionText);
        }

        void PublishUI_OnAction(string text, int? progress = default, int? total = default)
        {
            this.ActionUpdate(text, progress, total);
        }

        void PublishUI_OnCancel()
        {
            Thread.Sleep(50);
            groupLabel.ForeColor = Color.Red;
            SendMessage(progressBar.Handle, 1040, 2, 0);
        }

        void ModulrProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user-initiated closes are held back; closes from code or the system pass
            // through.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (!allowClose)
                {
                    e.Cancel = true;
                    if (!Cancelled && MessageBox.Show("Are you sure you want to cancel publishing to FasterPayments?", "Publish", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        publishUI.Cancel();
                }
            }
        }

        /// <summary>
        /// The same publisher is passed to a new form on retry, so handlers are removed to stop
        /// events reaching this closed form.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            publishUI.OnGroup -= PublishUI_OnGroup;
            publishUI.OnAction -= PublishUI_OnAction;
            publishUI.OnCancel -= PublishUI_OnCancel;
            base.OnFormClosed(e);
        }
    }
}
