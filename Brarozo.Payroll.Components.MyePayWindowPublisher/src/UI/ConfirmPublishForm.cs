/*
 * Shows a confirmation dialog that puts a caller-supplied summary into a fixed question, grows the
 * window to fit it, and offers Yes and No buttons plus a clickable label that opens further
 * explanation. The constructor builds the controls and records the designer height. The Load
 * handler then fills the message label and adds the label's measured height to that recorded
 * height. The caller gets the answer from the DialogResult values set on the two buttons, because
 * both click handlers only close the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Brarozo.Payroll.Components.PublisherCore;


namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI
{
    public class ConfirmPublishForm : Form
    {
        private IContainer components;
        private Label MessageLabel;
        private Label AdditionalInfoLabel;
        private Button YesButton;
        private Button NoButton;
        private Panel FooterPanel;

        public ConfirmPublishForm(string summary)
        {
            InitializeComponent();
            Summary = summary; // Set the summary
            // This runs right after InitializeComponent and before Load changes Height, so it
            // records the designer height and not a height already enlarged by the message.
            ConfirmPublishFormOriginalHeight = Height; // Set the default height of the form
        }

        public string Summary { get; }

        public int ConfirmPublishFormOriginalHeight { get; }

        private void ConfirmPublishForm_Load(object sender, EventArgs e)
        {
            // Render the view
            RenderView();
            // This must run after RenderView, because MessageLabel is AutoSize and its Size only
            // reflects the summary once Text has been set.
            ResizeHeightOnConfirmPublishForm();
        }

        private void RenderView()
        {
            var messageContent = "You are about to publish the following updates/additions " +
                                 "\n" + 
                                 " to myePayWindow:" + "\n\n" + 
                                 Summary + "\n\n" +
                                 "Do you want to continue?";
            MessageLabel.Text = messageContent;
        }

        private void ResizeHeightOnConfirmPublishForm()
        {
            var messageLabelSize = MessageLabel.Size;
            var messageLabelHeight = messageLabelSize.Height;
            // For example, a label 120 pixels tall on a form first 150 pixels high gives a Height
            // of 270.
            Height =  messageLabelHeight + ConfirmPublishFormOriginalHeight; // add the message label height with the original form height 
        }

        private void AdditionalInfoLabel_Click(object sender, EventArgs e)
        {
            // Create more information about the updates
            var moreInformationMessage = new StringBuilder();
            // The message box shows this fixed text each time the underlined label is clicked; it
            // does not include Summary.
            moreInformationMessage.Append("This screen shows the number of updates being sent to myePayWindow, as well as the number of documents being published.\n\n");
            moreInformationMessage.Append("Updates are included to ensure that myePayWindow records are kept up to date. Updates are sent for all employees or departments (for the appropriate company) whose details have changed since your last transmission to myePayWindow, regardless of whether you are currently publishing documents which relate to them.\n\n");
            moreInformationMessage.Append("The number of documents being sent to myePayWindow may be higher than you anticipated. This is because documents for all selected employees are included in the transmission to myePayWindow, not just the employees who have provided an email address. However, you will only be charged for employees with email addresses.\n\n");

            // Show the more information to user
            MessageBox.Show(moreInformationMessage.ToString(), "Additional Information");
        }

        /// <summary>
        /// The icon is drawn at 25,25, to the left of MessageLabel, which starts at x 81.
        /// </summary>
        private void ConfirmPublishForm_Paint(object sender, PaintEventArgs e)
        {
            // Draw the information icon
            e.Graphics.DrawIcon(SystemIcons.Information, 25, 25);
        }

        private void YesButton_Click(object sender, EventArgs e)
        {
            // YesButton has DialogResult.Yes, so the form's DialogResult is already Yes when this
            // handler closes the form; NoButton gives No the same way.
            Close();
        }

        private void NoButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ConfirmPublishForm));
            MessageLabel = new Label();
            AdditionalInfoLabel = new Label();
            YesButton = new Button();
            NoButton = new Button();
            FooterPanel = new Panel();
            FooterPanel.SuspendLayout();
            SuspendLayout();
            // 
            // MessageLabel
            // 
            MessageLabel.AutoSize = true;
            MessageLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            MessageLabel.Location = new Point(81, 25);
            MessageLabel.Name = "MessageLabel";
            MessageLabel.Size = new Size(89, 15);
            MessageLabel.TabIndex = 8;
            MessageLabel.Text = "MessageLabel";
            // 
            // AdditionalInfoLabel
            // 
            AdditionalInfoLabel.AutoSize = true;
            AdditionalInfoLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
            AdditionalInfoLabel.ForeColor = SystemColors.Highlight;
            AdditionalInfoLabel.Location = new Point(20, 19);
            AdditionalInfoLabel.Name = "AdditionalInfoLabel";
            AdditionalInfoLabel.Size = new Size(165, 13);
            AdditionalInfoLabel.TabIndex = 14;
            AdditionalInfoLabel.Text = "What do these updates relate to?";
            AdditionalInfoLabel.Click += new EventHandler(AdditionalInfoLabel_Click);
            // 
            // YesButton
            // 
            YesButton.DialogResult = DialogResult.Yes;
            YesButton.Location = new Point(203, 9);
            YesButton.Name = "YesButton";
            YesButton.Size = new Size(83, 33);
            YesButton.TabIndex = 11;
            YesButton.Text = "&Yes";
            YesButton.UseVisualStyleBackColor = true;
            YesButton.Click += new EventHandler(YesButton_Click);
            // 
            // NoButton
            // 
            NoButton.DialogResult = DialogResult.No;
            NoButton.Location = new Point(300, 9);
            NoButton.Name = "NoButton";
            NoButton.Size = new Size(83, 33);
            NoButton.TabIndex = 10;
            NoButton.Text = "&No";
            NoButton.UseVisualStyleBackColor = true;
            NoButton.Click += new EventHandler(NoButton_Click);
            // 
            // FooterPanel
            // 
            FooterPanel.Controls.Add(AdditionalInfoLabel);
            FooterPanel.Controls.Add(NoButton);
            FooterPanel.Controls.Add(YesButton);
            FooterPanel.Dock = DockStyle.Bottom;
            FooterPanel.Location = new Point(0, 61);
            FooterPanel.Name = "FooterPanel";
            FooterPanel.Size = new Size(395, 50);
            FooterPanel.TabIndex = 15;
            // 
            // ConfirmPublishForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackColor = Color.White;
            ClientSize = new Size(395, 111);
            Controls.Add(FooterPanel);
            Controls.Add(MessageLabel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "ConfirmPublishForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Confirm Publish";
            Load += new EventHandler(ConfirmPublishForm_Load);
            Paint += new PaintEventHandler(ConfirmPublishForm_Paint);
            FooterPanel.ResumeLayout(false);
            FooterPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
