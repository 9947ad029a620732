/*
 * Shows an export dialog where the user picks a format and a destination for a report and, for
 * some payslip reports sent to disk, whether to write separate files. On load it reads the saved
 * ExportPreferences into the report's options, then fills both combo boxes from those options and
 * works out whether the separate-files box may be used. OK writes the chosen values back into the
 * report options and the preferences, saves the preferences and closes with DialogResult.OK.
 * Cancel closes without saving them, though the loaded preferences have already been copied into
 * the options.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;

using ReportEngineCommon.Utilities;

namespace ReportEngine.Common.Forms
{
    public class BespokeExportForm : Form
    {
        private XmlDocument doc;
        private IReport _report;
        private ExportPreferences _exportPreferences;

        private IContainer components;
        private Button cmdCancel;
        private Button cmdOk;
        private ComboBox cboFormat;
        private ComboBox cboDestination;
        private Label lblFormat;
        private Label lblDestination;
        private CheckBox chkSeparateFiles;

        public BespokeExportForm(IReport report)
        {
            InitializeComponent();
            _report = report;
        }

        private void ExportForm_Load(object sender, EventArgs e)
        {
            // The preferences are built from the report options and loaded before anything reads
            // the options, since the combo boxes preselect from the options.
            _exportPreferences = new ExportPreferences(_report.Options);
            _exportPreferences.Load();

            // Copies the stored choices into the options so the lists below open on the last-used
            // format and destination.
            _report.Options.ExportDestination = _exportPreferences.Destination;
            _report.Options.ExportFormat = _exportPreferences.Format;

            // PopulateDestinations must run before AllowSeperateFiles, which casts
            // cboDestination.SelectedValue and would fail with nothing selected.
            PopulateFormats();
            PopulateDestinations();
            AllowSeperateFiles();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            var export = new ExportController();

            // SelectedValue is the Key of the chosen KeyValuePair, the enum value itself, so the
            // cast recovers it directly.
            _report.Options.ExportFormat = (ExportFormats)cboFormat.SelectedValue;
            _report.Options.ExportDestination = (ExportDestinations)cboDestination.SelectedValue;

            _exportPreferences.Destination = _report.Options.ExportDestination;
            _exportPreferences.Format = _report.Options.ExportFormat;

            // The separate-files choice goes only into the report options, not the preferences, so
            // it is not remembered between exports.
            _report.Options.SeperateFiles = chkSeparateFiles.Checked;

            // Save preferences
            _exportPreferences.Save();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void PopulateDestinations()
        {
            // The DataSource is cleared first because a bound ComboBox does not allow its Items to
            // be cleared.
            cboDestination.DataSource = null;
            cboDestination.Items.Clear();

            // Each item is a KeyValuePair<Enum, string>: the Key holds the enum value and the
            // Value holds its description for display.
            cboDestination.DisplayMember = "Value";
            cboDestination.ValueMember = "Key";

            cboDestination.DataSource = typeof(ExportDestinations).ToList();
            cboDestination.SelectedValue = _report.Options.ExportDestination;
        }

        private void PopulateFormats()
        {
            cboFormat.DataSource = null;
            cboFormat.Items.Clear();

            cboFormat.DisplayMember = "Value";
            cboFormat.ValueMember = "Key";

            var abstractReport = (AbstractReport)_report;

            // Advanced reports get a fixed list of three formats; other reports get every format,
            // with the two Word formats removed for payslips.
            if (!abstractReport.IsAdvancedReport)
            {
                if (abstractReport.Type == ReportType.Payslip ||
                    abstractReport.EarnieReportDescription == "Multi Period Laser Payslip")
                {
                    var format_list = typeof(ExportFormats).ToList();
                    // Remove matches on both key and description, so an item is dropped only if
                    // its pair equals the one built here.
                    format_list.Remove(new KeyValuePair<Enum, string>(
                                           ExportFormats.Word2007, ExportFormats.Word2007.GetDescription()));
                    format_list.Remove(new KeyValuePair<Enum, string>(
                                           ExportFormats.Word97, ExportFormats.Word97.GetDescription()));

                    cboFormat.DataSource = format_list;
                }
                else
                {
                    cboFormat.DataSource = typeof(ExportFormats).ToList();
                }
                cboFormat.SelectedValue = _report.Options.ExportFormat;
            }
            else
            {
                // An ArrayList of the same pair shape keeps DisplayMember and ValueMember working.
                var formats = new ArrayList();

                formats.Add(new KeyValuePair<Enum, string>(
                                   ExportFormats.PDF, ExportFormats.PDF.GetDescription()));
                formats.Add(new KeyValuePair<Enum, string>(
                                   ExportFormats.Excel2007, ExportFormats.Excel2007.GetDescription()));
                formats.Add(new KeyValuePair<Enum, string>(
                                   ExportFormats.Word2007, ExportFormats.Word2007.GetDescription()));

                cboFormat.DataSource = formats;

                // A stored format outside the three offered falls back to PDF; for example, a
                // stored Word97 opens with PDF selected.
                if (_report.Options.ExportFormat == ExportFormats.PDF || 
                    _report.Options.ExportFormat == ExportFormats.Word2007 || 
                    _report.Options.ExportFormat == ExportFormats.Excel2007)
                {
                    cboFormat.SelectedValue = _report.Options.ExportFormat;
                }
                else
                {
                    cboFormat.SelectedValue = ExportFormats.PDF;
                }
            }
        }

        private void cboDestination_SelectedIndexChanged(object sender, EventArgs e)
        {
            AllowSeperateFiles();
        }

        private void AllowSeperateFiles()
        {
            try
            {
                // The first page name is used when Pages is set, otherwise the report description;
                // an empty Pages list lands in the catch below.
                var pageName = _report.Pages != null ? _report.Pages[0] : _report.ReportDescription;

                var seperatePagePayslips = SinglePagePayslips.SeperatePayslipsPages.Contains(pageName);
                var isPayslip = _report.Type == ReportType.Payslip;

                var diskSelected = (ExportDestinations) cboDestination.SelectedValue == ExportDestinations.Disk;

                // Example: a bespoke payslip with Disk selected enables the box; the same report
                // with any other destination leaves it disabled.
                var allowed = isPayslip && (seperatePagePayslips || _report.Options.IsBespoke);
                chkSeparateFiles.Enabled = diskSelected && allowed;

                // The box is unticked on every call, so changing the destination clears an earlier
                // tick.
                chkSeparateFiles.Checked = false;
            }
            catch (Exception ex)
            {
                // The box is disabled and unticked before the exception is rethrown, so the option
                // is not left on offer.
                chkSeparateFiles.Enabled = false;
                chkSeparateFiles.Checked = false;

                throw ex;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and hooks up Load, both button clicks and the destination change
        /// event.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdCancel = new Button();
            this.cmdOk = new Button();
            this.cboFormat = new ComboBox();
            this.cboDestination = new ComboBox();
            this.lblFormat = new Label();
            this.lblDestination = new Label();
            this.chkSeparateFiles = new CheckBox();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = AnchorStyles.Bottom;
            this.cmdCancel.FlatStyle = FlatStyle.System;
            this.cmdCancel.Location = new Point(222, 41);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(83, 23);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = AnchorStyles.Bottom;
            this.cmdOk.FlatStyle = FlatStyle.System;
            this.cmdOk.Location = new Point(222, 12);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new Size(83, 23);
            this.cmdOk.TabIndex = 7;
            this.cmdOk.Text = "&OK";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            // 
            // cboFormat
            // 
            this.cboFormat.Anchor = AnchorStyles.Bottom;
            this.cboFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFormat.FlatStyle = FlatStyle.System;
            this.cboFormat.FormattingEnabled = true;
            this.cboFormat.Location = new Point(12, 28);
            this.cboFormat.Name = "cboFormat";
            this.cboFormat.Size = new Size(204, 21);
            this.cboFormat.TabIndex = 9;
            // 
            // cboDestination
            // 
            this.cboDestination.Anchor = AnchorStyles.Bottom;
            this.cboDestination.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDestination.FlatStyle = FlatStyle.System;
            this.cboDestination.FormattingEnabled = true;
            this.cboDestination.Location = new Point(12, 68);
            this.cboDestination.Name = "cboDestination";
            this.cboDestination.Size = new Size(204, 21);
            this.cboDestination.TabIndex = 10;
            this.cboDestination.SelectedIndexChanged += new EventHandler(this.cboDestination_SelectedIndexChanged);
            // 
            // lblFormat
            // 
            this.lblFormat.Anchor = AnchorStyles.Bottom;
            this.lblFormat.AutoSize = true;
            this.lblFormat.FlatStyle = FlatStyle.System;
            this.lblFormat.Location = new Point(9, 11);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new Size(42, 13);
            this.lblFormat.TabIndex = 11;
            this.lblFormat.Text = "Format:";
            // 
            // lblDestination
            // 
            this.lblDestination.Anchor = AnchorStyles.Bottom;
            this.lblDestination.AutoSize = true;
            this.lblDestination.FlatStyle = FlatStyle.System;
            this.lblDestination.Location = new Point(9, 51);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Size = new Size(63, 13);
            this.lblDestination.TabIndex = 12;
            this.lblDestination.Text = "Destination:";
            // 
            // chkSeparateFiles
            // 
            this.chkSeparateFiles.AutoSize = true;
            this.chkSeparateFiles.Location = new Point(9, 99);
            this.chkSeparateFiles.Name = "chkSeparateFiles";
            this.chkSeparateFiles.Size = new Size(135, 17);
            this.chkSeparateFiles.TabIndex = 14;
            this.chkSeparateFiles.Text = "Export as separate files";
            this.chkSeparateFiles.UseVisualStyleBackColor = true;
            // 
            // BespokeExportForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(317, 128);
            this.Controls.Add(this.chkSeparateFiles);
            this.Controls.Add(this.lblDestination);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.cboDestination);
            this.Controls.Add(this.cboFormat);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BespokeExportForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Export Options";
            this.TopMost = true;
            this.Load += new EventHandler(this.ExportForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
