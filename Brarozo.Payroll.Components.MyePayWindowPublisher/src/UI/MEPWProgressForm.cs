/*
 * Shows a modal progress window while a publish runs. The constructor subscribes to the
 * publisher's group, action and cancel events. The Load handler then runs Send synchronously on
 * the UI thread, and every event handler pumps messages with DoEvents so the window keeps
 * repainting. Each group claims the slice of the bar between the previous group's maximum and its
 * own. The title shows elapsed and estimated remaining time.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using Brarozo.Payroll.Components.MyePayWindowPublisher.UI.Properties;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI
{
	public partial class MEPWProgressForm : Form
	{
		#region Global Variables...

		DateTime started;
		MEPWPublishUI publishUI;
		bool isRetry = false;
		/// <summary>
		/// Percent bounds of the current group's slice of the bar. groupMax never decreases.
		/// </summary>
		int groupMin, groupMax;
		/// <summary>
		/// Lets FormClosing allow the close once Send has returned.
		/// </summary>
		bool allowClose;

		const int PBM_SETSTATE = 0x0410;
		const int PBST_ERROR = 2;

		#endregion

		#region Overrides...

		[DllImport("user32.dll")]
		static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		#endregion

		#region Constructor...

		public MEPWProgressForm(MEPWPublishUI publishUI, bool isRetry = false)
		{
			InitializeComponent();

			this.publishUI = publishUI;
			this.isRetry = isRetry;

			started = DateTime.Now;

			// Subscribed before GroupInitialising so any events it raises reach this form.
			this.publishUI.OnGroup += PublishUI_OnGroup;
			this.publishUI.OnAction += PublishUI_OnAction;
			this.publishUI.OnCancel += PublishUI_OnCancel;

			this.progressBar.Value = 0;
			this.publishUI.GroupInitialising(1);
		}

		#endregion

		#region Properties...

		public bool Cancelled { get { return publishUI.Cancelled; } }

		#endregion

		#region Functions and Subroutines...

		/// <summary>
		/// Maps progress/total onto the range percentLow..percentHigh and floors the result. For
		/// example, 5 of 10 in the range 20..60 gives 20 + 40 × 0.5 = 40. When progress is 0, or
		/// total is 0, the result is percentLow.
		/// </summary>
		public decimal CalcPercent(decimal progress = 0m, decimal total = 100m, decimal percentLow = 0m, decimal percentHigh = 100m)
		{
			decimal value = Math.Min(progress, total);
			if (value > 0) { value = value / total; }

			decimal valueRange = (percentHigh - percentLow);
			value = percentLow + (valueRange * value);

			return Math.Floor(value);
		}

		/// <summary>
		/// Elapsed time is measured from the started field set in the constructor. For example, 30
		/// s elapsed at 25 of 100 gives 1.2 s per unit, so 75 × 1.2 = 90 s, shown as "30 sec taken
		/// / 2 min remaining...". Remaining time is "?" at zero progress and "0 sec" once progress
		/// reaches total.
		/// </summary>
		public string CalcRemaining(int progress, int total, DateTime started)
		{
			// Calculate the time taken so far...
			TimeSpan takenSpan = (DateTime.Now - this.started);
			string taken = takenSpan.TotalMinutes >= 1 ? string.Format("{0} min", Math.Ceiling(takenSpan.TotalMinutes)) : string.Format("{0} sec", Math.Ceiling(takenSpan.TotalSeconds));

			// Calculate the time remaining...
			string remaining = "?"; decimal remainingTicks = 0;
			if (progress > 0)
			{
				if (progress < total)
				{
					var ticksPerOne = Convert.ToDecimal(takenSpan.Ticks) / Convert.ToDecimal(progress);
					remainingTicks = Convert.ToDecimal(total - progress) * ticksPerOne;
				}

				var remainingSpan = new TimeSpan(Convert.ToInt64(remainingTicks));
				remaining = remainingSpan.TotalMinutes >= 1 ? string.Format("{0} min", Math.Ceiling(remainingSpan.TotalMinutes)) : string.Format("{0} sec", Math.Ceiling(remainingSpan.TotalSeconds));
			}

			// Put it all together...
			return taken + " taken / " + remaining + " remaining...";
		}

		#endregion

		#region Events...

		private void EPWProgressForm_Load(object sender, EventArgs e)
		{
			this.Visible = true;
			Application.DoEvents(); // Allow showing such that publish is delayed until after the dialog is fully loaded...
			Thread.Sleep(500);
			Application.DoEvents();

			// Blocks here until publishing ends. Yes means the publish was sent, Cancel means it
			// was cancelled, and Ignore means it failed.
			var sent = publishUI.Send(isRetry);
			// Set before DialogResult and Close so FormClosing lets this close through instead of
			// asking the user to confirm cancelling (on Mono setting DialogResult already closes).
			this.allowClose = true;
			if (sent) { this.DialogResult = DialogResult.Yes; }
			else { this.DialogResult = (publishUI.Cancelled ? DialogResult.Cancel : DialogResult.Ignore); }
			this.Close();
		}

		private void GroupUpdate(string text, int max, string actionText)
		{
			// For example, after a group with max 20, a group with max 60 spans 20..60. The bar
			// starts the group at its lower bound.
			this.groupMin = groupMax;
			this.groupMax = Math.Max(max, groupMax);

			if (groupLabel.Text != text) { groupLabel.Text = text; }
			ActionUpdate(actionText, progress: groupMin);
		}

		private void ActionUpdate(string text, int? progress = null, int? total = null)
		{
			// Assume there has been no visual change...
			bool visualChange = false;

			// Check for action text change and update as needed...
			if (text != null && this.actionLabel.Text != text)
			{
				actionLabel.Text = text;
				visualChange = true;
			}

			// Check for progress update as needed...
			int value;
			if (progress != null)
			{
				// With no total given, the value is groupMin. The bar only ever moves forward.
				value = Convert.ToInt32(CalcPercent(progress.Value, total ?? 0, groupMin, groupMax));
				if (progressBar.Value < value)
				{
					progressBar.Value = value;
					visualChange = true;
				}
			}

			// Update time taken / remaining
			string remainingText = CalcRemaining(progressBar.Value, progressBar.Maximum, started);
			if (this.Text != remainingText)
			{
				this.Text = remainingText;
				visualChange = true;
			}

			// Allow visual controls to be updated as required...
			if (visualChange) { Application.DoEvents(); Thread.Sleep(50); Application.DoEvents(); }
		}

		private void PublishUI_OnGroup(string text, int max, string actionText)
		{
			GroupUpdate(text, max, actionText);
		}

		private void PublishUI_OnAction(string text, int? progress = null, int? total = null)
		{
			ActionUpdate(text, progress, total);
		}

		private void PublishUI_OnCancel()
		{
			Thread.Sleep(50);

			groupLabel.ForeColor = System.Drawing.Color.Red;
			// Asks the bar's window to switch to the progress-bar error state.
			SendMessage(progressBar.Handle, PBM_SETSTATE, PBST_ERROR, 0);
		}

		private void EPWProgressForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A user close during the publish is always blocked. If the user confirms, the
			// publisher is cancelled, and the form closes only when Send returns.
			if (e.CloseReason == CloseReason.UserClosing && !this.allowClose)
			{
				e.Cancel = true;

				if (!this.Cancelled)
				{
					if (MessageBox.Show("Are you sure you want to cancel publishing to myePayWindow?", "Publish", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{ publishUI.Cancel(); }
				}
			}
		}

		#endregion
	}
}
