/*
 * Shows a small fixed window that runs a submission and reports its progress. Its Load handler
 * calls the controller's Send synchronously and turns the outcome into the form's DialogResult.
 * The constructor subscribes to the controller's OnGroup and OnAction events. Each group event
 * advances a percentage band, from groupMin to groupMax, and each action event places the bar
 * inside that band through CalcPercent. The title shows the time taken and an estimate of the time
 * remaining. Because Send runs on the UI thread, DoEvents calls let the window repaint between
 * steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

using Brarozo.Payroll.Components.EVC.Models;
using Brarozo.Payroll.Components.EVC.UI.Properties;
using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.EVC.UI
{
    public class EVCProgressForm : Form
    {

        /// <summary>
        /// Set once at construction. CalcRemaining measures elapsed time from this field, not from
        /// its own parameter.
        /// </summary>
        readonly DateTime started;
        readonly EVCPublisherController publishController;

        /// <summary>
        /// Each group's band starts where the previous one ended, so the bar only climbs across the
        /// whole run.
        /// </summary>
        int groupMin;
        int groupMax;

        private IContainer components;
        private ProgressBar PublishProgressBar;
        private Label ActionLabel;
        private Label GroupLabel;
        private PictureBox BRAROZOLogoPicture;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        public EVCProgressForm(EVCPublisherController publishController)
        {
            InitializeComponent();

            this.publishController = publishController;
            this.started = DateTime.Now;

            // Set-up the event handlers...
            this.publishController.OnGroup += new EVCPublisherController.GroupHandler(this.PublishController_OnGroup);
            this.publishController.OnAction += new Publisher.ActionHandler(this.PublishController_OnAction);

            this.PublishProgressBar.Value = 0;
            // From a starting groupMax of 0, this sets the band to 0..1 and fills the labels
            // before the form is shown.
            this.publishController.GroupInitialising();

            if (!Models.Properties.Settings.Default.IsBranded)
            {
                this.BRAROZOLogoPicture.Image = null;
                this.Icon = null;
            }
            
        }

        // The percentage is per action/step and not per group:
        //      progress / total = Percentage completed in this action/step * Range, added to the group minimum.
        public decimal CalcPercent(decimal progress = 0, decimal total = 100, decimal percentLow = 0, decimal percentHigh = 100)
        {
            var toProgress = Math.Min(progress, total);
            if (toProgress > 0) { toProgress /= total; }  // Get a 0 to 1 value for this action step.
            var percentRange = percentHigh - percentLow;  // The allocated Range (if the "progress" was 1)
            toProgress = percentLow + (percentRange * toProgress);  // Times the Range and add to the Min.
            return Math.Floor(toProgress);
        }

        /// <summary>
        /// Example: after 30 seconds at 25 of 100, the average is 1.2 s per point and 75 points
        /// remain, so about 90 s. This gives "30 sec taken / 2 min remaining...". Zero progress
        /// gives "?", and progress at or past the total gives "0 sec".
        /// </summary>
        public string CalcRemaining(int progress, int total, DateTime started)
        {
            TimeSpan timePassed = DateTime.Now - this.started;
            var timeTakenText = timePassed.TotalMinutes >= 1 ? $"{Math.Ceiling(timePassed.TotalMinutes)} min" : $"{Math.Ceiling(timePassed.TotalSeconds)} sec";

            var timeToGoText = "?";
            decimal timeToGoDecimal = default(decimal);
            if (progress > 0)
            {
                if (progress < total)
                {
                    // Get Average Time per Iteration * Remaining Iterations
                    var avTickPerIteration = (Convert.ToDecimal(timePassed.Ticks) / Convert.ToDecimal(progress));
                    timeToGoDecimal = (Convert.ToDecimal(total - progress) * avTickPerIteration);
                }

                var timeToGo = new TimeSpan(Convert.ToInt64(timeToGoDecimal));
                timeToGoText = timeToGo.TotalMinutes >= 1 ? $"{Math.Ceiling(timeToGo.TotalMinutes)} min" : $"{Math.Ceiling(timeToGo.TotalSeconds)} sec";
            }

            return timeTakenText + " taken / " + timeToGoText + " remaining...";
        }

        private void EVCProgressForm_Load(object sender, EventArgs e)
        {
            try
            {
                // With dialogs off, the form is hidden and moved off-screen, but the send still
                // runs here.
                this.Visible = this.publishController.ShowDialogs;
                if (!this.Visible)
                {
                    this.Left = -1000;
                }

                // These calls give the window time to paint before the synchronous send blocks the
                // message loop.
                Application.DoEvents();
                Thread.Sleep(500);
                Application.DoEvents();

                // The results map as follows: a successful send gives Yes, a cancelled one gives
                // Cancel, and any other failure gives No. Setting DialogResult on a form shown
                // with ShowDialog also closes it.
                this.DialogResult = (this.publishController.Send() ? DialogResult.Yes
                    : (this.publishController.Cancelled ? DialogResult.Cancel : DialogResult.No));
            }
            catch (Exception ex)
            {
                // The exception type name is used as the error key, so the caller can show it
                // later with ShowErrors.
                this.publishController.HandleError(ex.GetType().Name, ex.GetMessage());
                this.DialogResult = DialogResult.No;
                this.Close();
            }
        }

        private void GroupUpdate(string text, int max, string actionText)
        {
            // Example: after Populating (max 10), Sending(90) gives a band of 10..90 and then
            // Updating(100) gives 90..100. Max keeps a smaller max from moving the band back.
            groupMin = groupMax;
            groupMax = System.Math.Max(max, groupMax);

            if (this.GroupLabel.Text != text) { this.GroupLabel.Text = text; }
            // Without a total, CalcPercent returns groupMin, so the bar jumps to the start of the
            // new band.
            this.ActionUpdate(actionText, groupMin);
        }

        private void ActionUpdate(string text, int? progress = null, int? total = null)
        {
            var changed = false;

            if (text != null && this.ActionLabel.Text != text) // This test allows us to pass a potentially null value for the status label.
            {
                this.ActionLabel.Text = text;
                changed = true;
            }
            
            int value;
            if (progress != null) { // Only proceed to change if progress is supplied...
                value = Convert.ToInt32(CalcPercent(progress.Value, (total.GetValueOrDefault()), groupMin, groupMax));
                // The bar never moves backwards, even if a later action reports lower progress.
                if (this.PublishProgressBar.Value < value)
                {
                    this.PublishProgressBar.Value = value;
                    changed = true;
                }
            }

            // The estimate uses the bar's value against its Maximum (left at the ProgressBar
            // default), not the step's raw counts.
            value = this.PublishProgressBar.Value;
            var title = CalcRemaining(value, this.PublishProgressBar.Maximum, this.started);
            if (this.Text != title)
            {
                this.Text = title;
                changed = true;
            }

            // Repainting and the 50 ms pause happen only when a label, the bar or the title
            // actually changed.
            if (changed)
            {
                Application.DoEvents();
                Thread.Sleep(50);
                Application.DoEvents();
            }
        }

        #region ======== Publish Event Handlers ========

        private void PublishController_OnGroup(string text, int max, string actionText)
        {
            GroupUpdate(text, max, actionText);
        }

        private void PublishController_OnAction(string text, int? progress = null, int? total = null)
        {
            ActionUpdate(text, progress, total);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This designer layout sets the bar to 50, but the constructor resets it to 0. The Load
        /// handler that performs the send is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(EVCProgressForm));
            this.ActionLabel = new Label();
            this.GroupLabel = new Label();
            this.BRAROZOLogoPicture = new PictureBox();
            this.PublishProgressBar = new ProgressBar();
            ((ISupportInitialize)(this.BRAROZOLogoPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // ActionLabel
            // 
            this.ActionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ActionLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ActionLabel.Location = new Point(20, 38);
            this.ActionLabel.Name = "ActionLabel";
            this.ActionLabel.Size = new Size(509, 23);
            this.ActionLabel.TabIndex = 1;
            this.ActionLabel.Text = "progressLabel";
            // 
            // GroupLabel
            // 
            this.GroupLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.GroupLabel.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.GroupLabel.ForeColor = Color.FromArgb(36, 48, 59);
            this.GroupLabel.Location = new Point(20, 8);
            this.GroupLabel.Name = "GroupLabel";
            this.GroupLabel.Size = new Size(509, 30);
            this.GroupLabel.TabIndex = 2;
            this.GroupLabel.Text = "areaLabel";
            // 
            // BRAROZOLogoPicture
            // 
            this.BRAROZOLogoPicture.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.BRAROZOLogoPicture.Image = Resources.EPWIRIS;
            this.BRAROZOLogoPicture.Location = new Point(21, 115);
            this.BRAROZOLogoPicture.Name = "BRAROZOLogoPicture";
            this.BRAROZOLogoPicture.Size = new Size(74, 26);
            this.BRAROZOLogoPicture.SizeMode = PictureBoxSizeMode.AutoSize;
            this.BRAROZOLogoPicture.TabIndex = 4;
            this.BRAROZOLogoPicture.TabStop = false;
            // 
            // PublishProgressBar
            // 
            this.PublishProgressBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.PublishProgressBar.BackColor = Color.FromArgb(167, 172, 177);
            this.PublishProgressBar.ForeColor = Color.FromArgb(36, 48, 59);
            this.PublishProgressBar.Location = new Point(21, 65);
            this.PublishProgressBar.Name = "PublishProgressBar";
            this.PublishProgressBar.Size = new Size(509, 38);
            this.PublishProgressBar.Style = ProgressBarStyle.Continuous;
            this.PublishProgressBar.TabIndex = 0;
            this.PublishProgressBar.Value = 50;
            // 
            // EVCProgressForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(550, 155);
            this.ControlBox = false;
            this.Controls.Add(this.BRAROZOLogoPicture);
            this.Controls.Add(this.GroupLabel);
            this.Controls.Add(this.ActionLabel);
            this.Controls.Add(this.PublishProgressBar);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EVCProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Submission Progress...";
            this.Load += new EventHandler(this.EVCProgressForm_Load);
            ((ISupportInitialize)(this.BRAROZOLogoPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
