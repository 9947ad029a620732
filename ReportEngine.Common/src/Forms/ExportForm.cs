/*
 * Shows a small dialog where the user picks an export format and destination for one report, then
 * passes both choices to ExportController. On load, both drop-downs are filled from lists of
 * enum/description pairs, with Key as the value and Value as the display text, and the report's
 * defaults are preselected. OK passes the selected enums, the viewer's LocalReport and the viewer
 * to ExportReport. The dialog closes only if that call returns true. Format filling casts the
 * report to AbstractReport, so other IReport types fail when the form loads.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;

#endregion

namespace ReportEngine.Common.Forms
{
    public class ExportForm : Form
    {
        private System.Xml.XmlDocument doc;
        private ReportViewer _viewer;
        private IReport _report;

        /// <summary>
        /// Both combo boxes stay empty here and are filled on Load, so the report passed in is
        /// first read when the form loads.
        /// </summary>
        public ExportForm(ReportViewer viewer, IReport report)
        {
            InitializeComponent();
            _viewer = viewer;
            _report = report;
        }

        private void ExportForm_Load(object sender, EventArgs e)
        {
            PopulateFormats(cboFormat, _report.DefaultExportFormat);
            PopulateDestinations();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            ExportController ex = new ExportController();

            try
            {
                // Both casts unbox SelectedValue and assume each list has a selection. If
                // ExportReport returns false, the dialog stays open so the user can change the
                // choices or cancel.
                if (ex.ExportReport(_report, (ExportFormats)cboFormat.SelectedValue, (ExportDestinations)cboDestination.SelectedValue, "", _viewer.LocalReport, _viewer))
                {
                    Close();
                }
            }
            finally
            {
                ex = null;
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void PopulateDestinations()
        {
            // DataSource is cleared first because WinForms rejects Items.Clear while a data source
            // is bound. DisplayMember and ValueMember are set before rebinding so the new list
            // shows descriptions.
            cboDestination.DataSource = null;
            cboDestination.Items.Clear();
            cboDestination.DisplayMember = "Value";
            cboDestination.ValueMember = "Key";
            cboDestination.DataSource = typeof(ExportDestinations).ToList();
            cboDestination.SelectedValue = _report.DefaultExportDestination;
        }

        /**
         * <summary>
         * Fills the list of formats the report can be exported to.
         * </summary>
         * <remarks>
         * Word formats are left out for payslip reports.
         * </remarks>
         */
        private void PopulateFormats(ComboBox cboBox, ExportFormats default_format)
        {
            cboBox.DataSource = null;
            cboBox.Items.Clear();
            cboBox.DisplayMember = "Value";
            cboBox.ValueMember = "Key";

            // An explicit cast, so a report that is not an AbstractReport throws
            // InvalidCastException here.
            AbstractReport abstract_report = (AbstractReport) _report;
            if (!abstract_report.IsAdvancedReport)
            {
                if (abstract_report.Type == ReportType.Payslip || abstract_report.EarnieReportDescription == "Multi Period Laser Payslip")
                {
                    IList formats;
                    formats = typeof(ExportFormats).ToList();
                    // Remove matches by KeyValuePair equality, so both the enum and its
                    // description must equal the list entry. A missing entry is silently left
                    // alone.
                    formats.Remove(new KeyValuePair<Enum, string>(ExportFormats.Word2007, ExportFormats.Word2007.GetDescription()));
                    formats.Remove(new KeyValuePair<Enum, string>(ExportFormats.Word97, ExportFormats.Word97.GetDescription()));
                    cboBox.DataSource = formats;
                }
                else
                {
                    cboBox.DataSource = typeof(ExportFormats).ToList();
                }
            }
            else
            {
                // Advanced reports get a fixed list of just PDF, Excel 2007 and Word 2007.
                ArrayList formats = new ArrayList();
                formats.Add(new KeyValuePair<Enum, string>(ExportFormats.PDF, ExportFormats.PDF.GetDescription()));
                formats.Add(new KeyValuePair<Enum, string>(ExportFormats.Excel2007, ExportFormats.Excel2007.GetDescription()));
                formats.Add(new KeyValuePair<Enum, string>(ExportFormats.Word2007, ExportFormats.Word2007.GetDescription()));
                cboBox.DataSource = formats;

                // Unknown is not in the list, so selecting it leaves SelectedIndex at -1 and the
                // check below falls back to default_format. For example, an option of PDF skips
                // this branch and goes straight to default_format.
                if (_report.Options.ExportFormat == ExportFormats.Unknown || _report.Options.ExportFormat == ExportFormats.Word2007 || _report.Options.ExportFormat == ExportFormats.Excel2007)
                {
                    cboBox.SelectedValue = _report.Options.ExportFormat;
                }
                else
                {
                    cboBox.SelectedValue = default_format;
                }
            }

            // Non-advanced reports always end on default_format. Advanced reports reach this only
            // when no item matched above.
            if (!abstract_report.IsAdvancedReport || cboBox.SelectedIndex < 0)
            {
                cboBox.SelectedValue = default_format;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            cmdCancel = new System.Windows.Forms.Button();
            cmdOk = new System.Windows.Forms.Button();
            cboFormat = new System.Windows.Forms.ComboBox();
            cboDestination = new System.Windows.Forms.ComboBox();
            lblFormat = new System.Windows.Forms.Label();
            lblDestination = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            cmdCancel.Location = new System.Drawing.Point(222, 43);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(83, 23);
            cmdCancel.TabIndex = 8;
            cmdCancel.Text = "&Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            cmdOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            cmdOk.Location = new System.Drawing.Point(222, 14);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(83, 23);
            cmdOk.TabIndex = 7;
            cmdOk.Text = "&OK";
            cmdOk.UseVisualStyleBackColor = true;
            cmdOk.Click += cmdOk_Click;
            // 
            // cboFormat
            // 
            cboFormat.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
            cboFormat.FormattingEnabled = true;
            cboFormat.Location = new System.Drawing.Point(12, 30);
            cboFormat.Name = "cboFormat";
            cboFormat.Size = new System.Drawing.Size(204, 21);
            cboFormat.TabIndex = 9;
            // 
            // cboDestination
            // 
            cboDestination.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            cboDestination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboDestination.FlatStyle = System.Windows.Forms.FlatStyle.System;
            cboDestination.FormattingEnabled = true;
            cboDestination.Location = new System.Drawing.Point(12, 70);
            cboDestination.Name = "cboDestination";
            cboDestination.Size = new System.Drawing.Size(204, 21);
            cboDestination.TabIndex = 10;
            // 
            // lblFormat
            // 
            lblFormat.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            lblFormat.AutoSize = true;
            lblFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
            lblFormat.Location = new System.Drawing.Point(9, 13);
            lblFormat.Name = "lblFormat";
            lblFormat.Size = new System.Drawing.Size(42, 13);
            lblFormat.TabIndex = 11;
            lblFormat.Text = "Format:";
            // 
            // lblDestination
            // 
            lblDestination.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            lblDestination.AutoSize = true;
            lblDestination.FlatStyle = System.Windows.Forms.FlatStyle.System;
            lblDestination.Location = new System.Drawing.Point(9, 53);
            lblDestination.Name = "lblDestination";
            lblDestination.Size = new System.Drawing.Size(63, 13);
            lblDestination.TabIndex = 12;
            lblDestination.Text = "Destination:";
            // 
            // ExportForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(317, 103);
            Controls.Add(lblDestination);
            Controls.Add(lblFormat);
            Controls.Add(cboDestination);
            Controls.Add(cboFormat);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ExportForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Export Options";
            TopMost = true;
            Load += ExportForm_Load;
            ResumeLayout(false);
            PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.ComboBox cboFormat;
        private System.Windows.Forms.ComboBox cboDestination;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.Label lblDestination;
    }
}
