/*
 * Enables, disables and fills the report-pack settings controls, and can turn the whole control
 * into a read-only view. Setup runs SetInitialStateOfAccordionControl, which applies view-only
 * mode when the controller asks for it and collapses every section. It then runs
 * InitialiseReportPackSettingsControls, which fills the combo boxes from enum descriptions and
 * installed printers before loading the current pack's settings. EnableDisableReportPack switches
 * the per-report controls, rebuilds the output-format list for RTI or OpenPayslips reports, and
 * brings the zip, save and print controls in line with the current pack. UpdateReportPackControls
 * rebinds the active pack's selected-reports list and picks which report stays selected.
 */
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Enums;
using DaltaRen.UI.Controls.Base;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DaltaRen.UI.Controls
{
    public partial class ConfigureReportingPackControl : BureauUserControl
    {
        /// <summary>
        /// Applies val to the report settings, with reportType and report narrowing which controls
        /// follow it. The controller's ReportPackTemplateLoading flag is set true at the start and
        /// set back to false as the last step.
        /// </summary>
        private void EnableDisableReportPack(bool val, ReportSection reportType = ReportSection.Not_Set, ReportPackReport report = null)
        {
            List<ReportOutputOption> outputFormats;
            _controller.ReportPackTemplateLoading = true;
            accSelectedReportSettings.Enabled = val;
            tableLayoutPanel2.Enabled = val;
            txtReportName.Enabled = val;
            txtReportType.Enabled = val;
            cboOutputFormat.Enabled = val;
            // An RTI report keeps sort order, detail level and printer disabled even when val is
            // true.
            if (report != null && report.IsRTIReport)
            {
                cboSortBy.Enabled = false;
                cboDetailLevel.Enabled = false;
                cboPrinter.Enabled = false;
            }
            else
            {
                cboSortBy.Enabled = val;
                cboDetailLevel.Enabled = val;
                cboPrinter.Enabled = val;
            }
            txtReportPassword.Enabled = val;
            chkShowReportPassword.Enabled = val;
            spnCopies.Enabled = val;
            // The BACS output folder controls follow val only for the BankBACS section and are
            // disabled for every other section. The BACS path text is cleared on each call for
            // BankBACS, whether enabling or disabling.
            lblBACSOutputFolder.Enabled = reportType == ReportSection.BankBACS ? val : false;
            txtBACSOutput.Enabled = reportType == ReportSection.BankBACS ? val : false;
            if (reportType == ReportSection.BankBACS) { txtBACSOutput.Text = ""; }
            cmdBACSBrowse.Enabled = reportType == ReportSection.BankBACS ? val : false;
            // The output-format items are rebuilt from scratch on every call, so entries added or
            // removed by an earlier call do not carry over.
            cboOutputFormat.Properties.Items.Clear();
            if (report != null && report.IsRTIReport)
            {
                // The indexed Where keeps the values at positions 1 and 4 of Enum.GetValues order,
                // so an RTI report offers exactly two output formats.
                outputFormats = Enum.GetValues(typeof(ReportOutputOption)).Cast<ReportOutputOption>().Where((n, x) => x == 1 || x == 4).ToList();
                outputFormats.ForEach(item => cboOutputFormat.Properties.Items.Add(item.GetDescription()));
            }
            else
            {
                // Every enum value is listed here, UseOpenPayslips and UseMEPW included. Because
                // of that, the Contains checks below find both already present for a non-RTI
                // report.
                outputFormats = Enum.GetValues(typeof(ReportOutputOption)).Cast<ReportOutputOption>().ToList();
                outputFormats.ForEach(item => cboOutputFormat.Properties.Items.Add(item.GetDescription()));
            }
            // When the report qualifies for OpenPayslips and val is true, both OpenPayslips
            // entries are ensured. In every other case they are removed; for example, a Payslips
            // report with val false loses both.
            if (hasOpenPayslipOption(reportType, report) && val != false)
            {
                if (!cboOutputFormat.Properties.Items.Contains(ReportOutputOption.UseOpenPayslips.GetDescription()))
                {
                    cboOutputFormat.Properties.Items.Add(ReportOutputOption.UseOpenPayslips.GetDescription());
                    cboOutputFormat.Properties.ItemAutoHeight = true;
                }
                if (!cboOutputFormat.Properties.Items.Contains(ReportOutputOption.UseMEPW.GetDescription()))
                {
                    cboOutputFormat.Properties.Items.Add(ReportOutputOption.UseMEPW.GetDescription());
                    cboOutputFormat.Properties.ItemAutoHeight = true;
                }
            }
            else
            {
                // IndexOf finds the first entry with that description, so RemoveAt deletes only
                // that one occurrence.
                if (cboOutputFormat.Properties.Items.Contains(ReportOutputOption.UseOpenPayslips.GetDescription()))
                    cboOutputFormat.Properties.Items.RemoveAt(cboOutputFormat.Properties.Items.IndexOf(ReportOutputOption.UseOpenPayslips.GetDescription()));
                if (cboOutputFormat.Properties.Items.Contains(ReportOutputOption.UseMEPW.GetDescription()))
                    cboOutputFormat.Properties.Items.RemoveAt(cboOutputFormat.Properties.Items.IndexOf(ReportOutputOption.UseMEPW.GetDescription()));
            }
            // An unzipped pack forces the zip checkbox off and clears the zip password. The
            // password controls are then enabled only when the pack is zipped.
            if (!_controller.CurrentReportPack.Zipped)
            {
                chkZipPack.CheckState = CheckState.Unchecked;
                txtZipPassword.Text = "";
            }
            txtZipPassword.Enabled = _controller.CurrentReportPack.Zipped;
            chkShowZipPassword.Enabled = _controller.CurrentReportPack.Zipped;
            // A pack not distributed by saving loses its output folder text. Print distribution
            // forces the zip checkbox off even if Zipped is set.
            if(!_controller.CurrentReportPack.DistributionSave) { txtOutputFolder.Text = ""; }
            if(_controller.CurrentReportPack.DistributionPrint) { chkZipPack.CheckState = CheckState.Unchecked; }
            // Distribution-type handling and the selected report's settings run after the
            // output-format items above have been rebuilt.
            EnableDisableReportPackSettingsDependingOnDistribType(_controller.CurrentReportPack);
            PopulatePackReportSettings(report);
            _controller.ReportPackTemplateLoading = false;
        }

        /// <summary>
        /// Returns true for every Payslips-section report. For Miscellaneous it returns true only
        /// when report type and name match one of three pairs, compared case-insensitively; for
        /// example, type "p60" with name "P60 (OpenPayslips)" matches. Type P14 also matches that
        /// P60 name. Any other section, or a null report, gives false.
        /// </summary>
        private bool hasOpenPayslipOption(ReportSection reportType = ReportSection.Not_Set, ReportPackReport report = null)
        {
            bool ret = false;

            switch (reportType)
            {
                case ReportSection.Payslips: ret = true; break;
                case ReportSection.Miscellaneous:
                    if (report != null)
                    {
                        if (report.ReportType.ToUpper() == "P14" && report.Name.ToUpper() == "P60 (OpenPayslips)".ToUpper())
                            ret = true;
                        if (report.ReportType.ToUpper() == "P60" && report.Name.ToUpper() == "P60 (OpenPayslips)".ToUpper())
                            ret = true;
                        if (report.ReportType.ToUpper() == "P45" && report.Name.ToUpper() == "P45 (OpenPayslips)".ToUpper())
                            ret = true;
                    }
                    break;
            }

            return ret;
        }

        /// <summary>
        /// View-only mode and the selected-report grid are set up before the settings combos are
        /// filled and the pack settings loaded.
        /// </summary>
        private void SetupReportPackControls()
        {
            SetInitialStateOfAccordionControl();
            InitialiseReportPackSettingsControls();    
        }

        /// <summary>
        /// Walks the control tree depth-first, handling each child's descendants before checking
        /// the child's own type. Matching uses the exact runtime type name, so a subclass is
        /// handled only if its full name is listed.
        /// </summary>
        private void SetControlToViewOnly(Control parent)
        {
            Color colorBackColor;
            BaseEdit edit;
            ListBoxControl listControl;
            Color colorForeColor;

            foreach (Control control in parent.Controls)
            {
                SetControlToViewOnly(control);
                switch (control.GetType().ToString())
                {
                    // Buttons named cmdCancel stay enabled and are relabelled Back. All other
                    // listed button types are hidden.
                    case "DevExpress.XtraEditors.SimpleButton":
                    case "Components.BureauSimpleButton":
                        if (control.Name == "cmdCancel")
                        {
                            control.Enabled = true;
                            control.Text = "Back"; 
                        }
                        else
                        {
                            control.Visible = false;
                        }
                        break;
                    case "DevExpress.XtraEditors.TextEdit":
                    case "DevExpress.XtraEditors.CheckEdit":
                    case "DevExpress.XtraEditors.MemoEdit":
                    case "DevExpress.XtraEditors.ComboBoxEdit":
                    case "DevExpress.XtraEditors.CheckedComboBoxEdit":
                    case "DevExpress.XtraEditors.SpinEdit":
                        // The back colour is read before ReadOnly is set and written back
                        // afterwards, so the editor keeps its normal background. The foreground
                        // colour is kept through UseForeColor on the read-only appearance.
                        colorBackColor = control.BackColor;
                        edit = (BaseEdit)control;
                        edit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
                        edit.ReadOnly = true;
                        edit.BackColor = colorBackColor;
                        edit.GotFocus += ReadOnlyControl_GotFocus;
                        break;
                    case "DevExpress.XtraEditors.ListBoxControl":
                        // The length test guards Substring, so list names of 12 characters or
                        // fewer, such as lstSummaries, are left untouched. Longer names are
                        // disabled unless they start with lstReportPack; for example,
                        // lstMultiPeriod is disabled but lstReportPack1SelectedReports is not.
                        if (control.Name.Length > 12 && control.Name.Substring(0, 13) != "lstReportPack")
                        {
                            listControl = (ListBoxControl)control;
                            colorForeColor = listControl.ForeColor;
                            // Turning off the disabled-state painter and restoring ForeColor keeps
                            // the list's text colour while it is disabled.
                            listControl.UseDisabledStatePainter = false;
                            listControl.Enabled = false;
                            listControl.ForeColor = colorForeColor;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// View-only mode is applied to the whole control first, before the grid setup and the
        /// collapsing of every report-type and pack section.
        /// </summary>
        private void SetInitialStateOfAccordionControl()
        {

            if (_controller.ViewOnly) { SetControlToViewOnly(this); }

            SetupSelectedReportGrid();

            acePayslips.Expanded = false;
            aceSummaries.Expanded = false;
            aceMultiPeriod.Expanded = false;
            aceBACSSchedules.Expanded = false;
            aceMiscellaneous.Expanded = false;
            aceYearEnd.Expanded = false;
            aceAdvancedReport.Expanded = false;
            aceReportPack1.Expanded = false;
            aceReportPack2.Expanded = false;
            aceReportPack3.Expanded = false;
            aceReportPack4.Expanded = false;

            CollapseAllSettingsAccordionControls();
        }

        /// <summary>
        /// Collapses the three settings panels: pack, email and selected report.
        /// </summary>
        private void CollapseAllSettingsAccordionControls()
        {
            aceReportPackSettings.Expanded = false;
            aceEmailSettings.Expanded = false;
            aceSelectedReportSettings.Expanded = false;
        }

        /// <summary>
        /// The sort, detail, output, printer and distribution combos are filled before
        /// PopulatePackSettings runs.
        /// </summary>
        private void InitialiseReportPackSettingsControls()
        {
            SetUpSortBy();
            SetupDetailLevel();
            SetupOutputFormat();
            SetupPrinter();
            SetupDistribType();
            PopulatePackSettings(_controller.CurrentReportPack);
        }

        /// <summary>
        /// Lists one description per ReportPackDistributionType value. Text editing is disabled, so
        /// only listed entries can be picked.
        /// </summary>
        private void SetupDistribType()
        {
            cboMultiDistribType.Properties.Items.Clear();
            foreach (object item in Enum.GetValues(typeof(ReportPackDistributionType)))
            {
                cboMultiDistribType.Properties.Items.Add(((ReportPackDistributionType)item).GetDescription());
            }
            cboMultiDistribType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        }

        /// <summary>
        /// The list starts with a blank entry, which is selected at index 0, followed by each
        /// installed printer name.
        /// </summary>
        private void SetupPrinter()
        {
            cboPrinter.Properties.Items.Clear();
            //Add blank option
            cboPrinter.Properties.Items.Add("");
            //Add all installed printers
            foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                cboPrinter.Properties.Items.Add(printer);
            }
            cboPrinter.SelectedIndex = 0;
            cboPrinter.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        }

        /// <summary>
        /// UseOpenPayslips is left out here, while UseMEPW is listed. The first remaining format is
        /// checked by default.
        /// </summary>
        private void SetupOutputFormat()
        {
            cboOutputFormat.Properties.Items.Clear();
            foreach (ReportOutputOption item in Enum.GetValues(typeof(ReportOutputOption)))
            {
                if (item != ReportOutputOption.UseOpenPayslips)
                    cboOutputFormat.Properties.Items.Add(item.GetDescription());
            }
            cboOutputFormat.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;

            cboOutputFormat.Properties.Items[0].CheckState = CheckState.Checked;
        }

        /// <summary>
        /// Lists every ReportDetailLevel description and selects the first one.
        /// </summary>
        private void SetupDetailLevel()
        {
            cboDetailLevel.Properties.Items.Clear();
            foreach (ReportDetailLevel item in Enum.GetValues(typeof(ReportDetailLevel)))
            {
                cboDetailLevel.Properties.Items.Add(item.GetDescription());
            }
            cboDetailLevel.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cboDetailLevel.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists every ReportOrderBy description and selects the first one.
        /// </summary>
        private void SetUpSortBy()
        {
            cboSortBy.Properties.Items.Clear();
            foreach (ReportOrderBy item in Enum.GetValues(typeof(ReportOrderBy)))
            {
                cboSortBy.Properties.Items.Add(item.GetDescription());
            }
            cboSortBy.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cboSortBy.SelectedIndex = 0;
        }

        /// <summary>
        /// Binds six report-type lists to AvailableReports, filtered by the section that
        /// E32ReportTypeToEnum gives each report type. Display and value members are set before
        /// DataSource, and each list gets its own snapshot from ToList. Later changes to
        /// AvailableReports therefore show only after this runs again.
        /// </summary>
        private void SetupReportTypeControls()
        {
            lstPayslips.DisplayMember = nameof(ReportRecordFromPayroll.ReportName);
            lstPayslips.ValueMember = nameof(ReportRecordFromPayroll.ID);
            lstPayslips.DataSource = _controller.AvailableReports.Where(r => _controller.E32ReportTypeToEnum(r.ReportType) == ReportSection.Payslips).ToList();
            lstSummaries.DisplayMember = nameof(ReportRecordFromPayroll.ReportName);
            lstSummaries.ValueMember = nameof(ReportRecordFromPayroll.ID);
            lstSummaries.DataSource = _controller.AvailableReports.Where(r => _controller.E32ReportTypeToEnum(r.ReportType) == ReportSection.Summaries).ToList();
            lstBACS.DisplayMember = nameof(ReportRecordFromPayroll.ReportName);
            lstBACS.ValueMember = nameof(ReportRecordFromPayroll.ID);
            lstBACS.DataSource = _controller.AvailableReports.Where(r => _controller.E32ReportTypeToEnum(r.ReportType) == ReportSection.BankBACS).ToList();
            lstMultiPeriod.DisplayMember = nameof(ReportRecordFromPayroll.ReportName);
            lstMultiPeriod.ValueMember = nameof(ReportRecordFromPayroll.ID);
            lstMultiPeriod.DataSource = _controller.AvailableReports.Where(r => _controller.E32ReportTypeToEnum(r.ReportType) == ReportSection.Multi).ToList();
            lstMiscellaneous.DisplayMember = nameof(ReportRecordFromPayroll.ReportName);
            lstMiscellaneous.ValueMember = nameof(ReportRecordFromPayroll.ID);
            lstMiscellaneous.DataSource = _controller.AvailableReports.Where(r => _controller.E32ReportTypeToEnum(r.ReportType) == ReportSection.Miscellaneous).ToList();
            lstYearEnd.DisplayMember = nameof(ReportRecordFromPayroll.ReportName);
            lstYearEnd.ValueMember = nameof(ReportRecordFromPayroll.ID);
            lstYearEnd.DataSource = _controller.AvailableReports.Where(r => _controller.E32ReportTypeToEnum(r.ReportType) == ReportSection.YearEnd).ToList();
        }

        /// <summary>
        /// Only the controller's active pack is refreshed; any other ActiveReportPack value changes
        /// nothing.
        /// </summary>
        private void UpdateReportPackControls(bool removingReport = false)
        {

            switch (_controller.ActiveReportPack)
            {
                case ReportPackType.ReportPack1:
                    // The selection is kept only when a report was removed and the old index still
                    // exists; otherwise the last item is selected. Removing index 0 from three
                    // reports keeps index 0, now the next report. Removing index 2 leaves two
                    // items, so index 1 is selected. An empty list gets index -1, and the report
                    // settings are disabled with a null report.
                    int reportPack1Index = lstReportPack1SelectedReports.SelectedIndex;
                    lstReportPack1SelectedReports.DataSource = _controller.ReportPackTemplate.ExtendedReportGroups.FirstOrDefault(x => x.ReportPackType == ReportPackType.ReportPack1).Reports.ToList();
                    if (removingReport && reportPack1Index <= lstReportPack1SelectedReports.ItemCount - 1)
                    {
                        lstReportPack1SelectedReports.SelectedIndex = reportPack1Index;
                    }
                    else
                    {
                        lstReportPack1SelectedReports.SelectedIndex = lstReportPack1SelectedReports.ItemCount - 1;
                    }
                    EnableDisableReportSettings(lstReportPack1SelectedReports.ItemCount == 0 ? false : true, (ReportPackReport)lstReportPack1SelectedReports.SelectedItem);
                    break;
                case ReportPackType.ReportPack2:
                    int reportPack2Index = lstReportPack2SelectedReports.SelectedIndex;
                    lstReportPack2SelectedReports.DataSource = _controller.ReportPackTemplate.ExtendedReportGroups.FirstOrDefault(x => x.ReportPackType == ReportPackType.ReportPack2).Reports.ToList();
                    if (removingReport && reportPack2Index <= lstReportPack2SelectedReports.ItemCount - 1)
                    {
                        lstReportPack2SelectedReports.SelectedIndex = reportPack2Index;
                    }
                    else
                    {
                        lstReportPack2SelectedReports.SelectedIndex = lstReportPack2SelectedReports.ItemCount - 1;
                    }
                    EnableDisableReportSettings(lstReportPack2SelectedReports.ItemCount == 0 ? false : true, (ReportPackReport)lstReportPack2SelectedReports.SelectedItem);
                    break;
                case ReportPackType.ReportPack3:
                    int reportPack3Index = lstReportPack3SelectedReports.SelectedIndex;
                    lstReportPack3SelectedReports.DataSource = _controller.ReportPackTemplate.ExtendedReportGroups.FirstOrDefault(x => x.ReportPackType == ReportPackType.ReportPack3).Reports.ToList();
                    if (removingReport && reportPack3Index <= lstReportPack3SelectedReports.ItemCount - 1)
                    {
                        lstReportPack3SelectedReports.SelectedIndex = reportPack3Index;
                    }
                    else
                    {
                        lstReportPack3SelectedReports.SelectedIndex = lstReportPack3SelectedReports.ItemCount - 1;
                    }
                    EnableDisableReportSettings(lstReportPack3SelectedReports.ItemCount == 0 ? false : true, (ReportPackReport)lstReportPack3SelectedReports.SelectedItem);
                    break;
                case ReportPackType.ReportPack4:
                    int reportPack4Index = lstReportPack4SelectedReports.SelectedIndex;
                    lstReportPack4SelectedReports.DataSource = _controller.ReportPackTemplate.ExtendedReportGroups.FirstOrDefault(x => x.ReportPackType == ReportPackType.ReportPack4).Reports.ToList();
                    if (removingReport && reportPack4Index <= lstReportPack4SelectedReports.ItemCount - 1)
                    {
                        lstReportPack4SelectedReports.SelectedIndex = reportPack4Index;
                    }
                    else
                    {
                        lstReportPack4SelectedReports.SelectedIndex = lstReportPack4SelectedReports.ItemCount - 1;
                    }
                    EnableDisableReportSettings(lstReportPack4SelectedReports.ItemCount == 0 ? false : true, (ReportPackReport)lstReportPack4SelectedReports.SelectedItem);
                    break;
            }
        }
    }
}
