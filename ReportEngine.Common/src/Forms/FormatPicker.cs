/*
 * Lets the user pick an export format from every format except password-protected PDF,
 * preselecting Default_Format. OK and Cancel only hide the form, so the caller reads
 * ButtonClicked() and FormatSelected() from the same instance afterwards. Default_Format must be
 * set before the form first loads, because that is the only time it is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Common.Forms
{
    public class FormatPicker : Form
    {
        /// <summary>
        /// Ok is an alias of btnOK, so both compare equal; btnNotClicked remains when the form is
        /// closed other than by OK or Cancel.
        /// </summary>
        public enum FormatPickerButtonClicked
        {
            btnNotClicked = 0, btnOK, btnCancel, Ok = btnOK
        } ;

        FormatPickerButtonClicked _button_clicked;

        public ExportFormats Default_Format; 

        private IContainer components;
        private Label lblFormat;
        private ComboBox cboFormat;
        private Button cmdCancel;
        private Button cmdOk;

        public FormatPicker()
        {
            InitializeComponent();
            _button_clicked = FormatPickerButtonClicked.btnNotClicked;
        }

        public FormatPickerButtonClicked ButtonClicked()
        {
            return _button_clicked;
        }

        /// <summary>
        /// Returns the Key of the selected pair, so it is only meaningful after Load has bound the
        /// list.
        /// </summary>
        public ExportFormats FormatSelected()
        {
            return (ExportFormats)cboFormat.SelectedValue;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            _button_clicked = FormatPickerButtonClicked.btnCancel;
            // Hide rather than Close keeps the form and its combo box alive so FormatSelected can
            // still be read.
            this.Hide();

        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            _button_clicked = FormatPickerButtonClicked.btnOK;
            this.Hide();
        }

        private void FormatPicker_Load(object sender, EventArgs e)
        {
            cboFormat.DataSource = null;
            cboFormat.Items.Clear();

            cboFormat.DisplayMember = "Value";
            cboFormat.ValueMember = "Key";

            // Remove PasswordProtectedPDF option as user has no chance to set password
            IList list = typeof(ExportFormats).ToList();
            // Removal matches the pair on both enum value and description.
            list.Remove(new KeyValuePair<Enum, string>(
                               ExportFormats.PasswordProtectedPDF, ExportFormats.PasswordProtectedPDF.GetDescription()));
     
            cboFormat.DataSource = list;
            cboFormat.SelectedValue = Default_Format;
        }

        private void FormatPicker_Shown(object sender, EventArgs e)
        {
            // Forces the dialog in front and gives it focus once it is visible.
            TopMost = true;
            Activate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblFormat = new Label();
            this.cboFormat = new ComboBox();
            this.cmdCancel = new Button();
            this.cmdOk = new Button();
            this.SuspendLayout();
            // 
            // lblFormat
            // 
            this.lblFormat.Anchor = AnchorStyles.Bottom;
            this.lblFormat.AutoSize = true;
            this.lblFormat.FlatStyle = FlatStyle.System;
            this.lblFormat.Location = new Point(15, 15);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new Size(42, 13);
            this.lblFormat.TabIndex = 0;
            this.lblFormat.Text = "Format:";
            // 
            // cboFormat
            // 
            this.cboFormat.Anchor = AnchorStyles.Bottom;
            this.cboFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFormat.FlatStyle = FlatStyle.System;
            this.cboFormat.FormattingEnabled = true;
            this.cboFormat.Location = new Point(15, 39);
            this.cboFormat.Name = "cboFormat";
            this.cboFormat.Size = new Size(204, 21);
            this.cboFormat.TabIndex = 1;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = AnchorStyles.Bottom;
            this.cmdCancel.FlatStyle = FlatStyle.System;
            this.cmdCancel.Location = new Point(235, 39);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(83, 23);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = AnchorStyles.Bottom;
            this.cmdOk.FlatStyle = FlatStyle.System;
            this.cmdOk.Location = new Point(235, 11);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new Size(83, 23);
            this.cmdOk.TabIndex = 2;
            this.cmdOk.Text = "&OK";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            // 
            // FormatPicker
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(333, 72);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.cboFormat);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormatPicker";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Format";
            this.TopMost = true;
            this.Load += new EventHandler(this.FormatPicker_Load);
            this.Shown += new EventHandler(this.FormatPicker_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
