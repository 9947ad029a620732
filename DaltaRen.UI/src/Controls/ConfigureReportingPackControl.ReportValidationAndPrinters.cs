/*
 * These methods are part of the reporting pack configuration control. They check a dirty report's
 * output settings, BACS password and printer before it is saved, and can prompt for a printer that
 * is then applied to every report in the active pack that has no printer. They also abandon edits
 * by clearing dirty flags, reload the control, and add or strip the default subfolders on the
 * output folder text. ValidateReport hands off to SelectPrinter when a printer is missing. The
 * subfolder checkbox has two handlers: CheckedChanged rewrites the path, and CheckStateChanged
 * records the choice on the current pack and marks it dirty.
 */
using DaltaRen.Business.Models;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Enums;
using DaltaRen.Data;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Forms;
using DaltaRen.UI.Controls.Base;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Win;
using DevExpress.XtraNavBar.ViewInfo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Windows;
using System.Diagnostics;
using DevExpress.XtraEditors.ViewInfo;

namespace DaltaRen.UI.Controls
{
    public partial class ConfigureReportingPackControl : BureauUserControl
    {
        #region Core Control Methods required by the User Control Standard

        /// <summary>
        /// Validates that a given report in the datasource has all the correct output options selceted
        /// </summary>
        /// <param name="report">The Report in the DataSource being validated</param>
        public bool ValidateReport(ReportPackReport report)
        {
            // The printer checks below only set msg when a rule matches, so it must start empty
            // for the later test to mean "no printer problem".
            string msg = string.Empty;

            try
            {
                //Only validate if the report is dirty
                if (report == null || !report.IsDirty)
                {
                    //Report is clean so exit validation with report as valid
                    return true;
                }

                #region Business rules

                // All eight output flags must be checked here; adding a new output option without
                // adding it here would make a report using only that option fail validation.
                if (!report.OutputToExcel && !report.OutputToExcelDataOnly && !report.OutputToPDF
                    && !report.OutputToPrinter && !report.OutputToWord && !report.UseOpenPayslips
                    && !report.UseOpenSpace && !report.UseMyePayWindow)
                {
                    msg = report.Name + " must have an Output Format selected";
                    MessageBox.Show(msg, "Reports must have an Output Format", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Expanding the selected report settings section shows the output options the
                    // user must fix.
                    aceSelectedReportSettings.Expanded = true;
                    return false;
                }

                //Do not save BACS E32 reports with blank password
                if ((_controller.E32ReportTypeToEnum(report.ReportType) == ReportSection.BankBACS) && report.ReportPassword == "")
                {
                    msg = "You must enter a report password for BACS reports";
                    MessageBox.Show(msg, "Report Password missing for BACS report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    aceSelectedReportSettings.Expanded = true;
                    // Focus goes to the password box so the user can type the missing BACS
                    // password straight away.
                    txtReportPassword.Focus();
                    return false;
                }

                //Ensure printer has been selected
                if (_controller.CurrentReportPack.DistributionPrint)
                {
                    // Only the first matching case sets the prompt: printer output, then
                    // OpenPayslips, then any other report. The last case is skipped when the
                    // controller's current report is an RTI report.
                    if (report.OutputToPrinter && report.PrinterName == "")
                    {
                        msg = "One or more reports do not have a printer selected but have an Output Format of Printer." + System.Environment.NewLine + System.Environment.NewLine + "Do you want to select a printer now?";
                    }
                    else if (report.UseOpenPayslips && report.PrinterName == "")
                    {
                        msg = "Output has been set to OpenPayslips and no printer has been selected. Any employees without email addresses will be saved." + System.Environment.NewLine + System.Environment.NewLine + "Do you want to select a printer now?";
                    }
                    else if ((report.PrinterName == "") && !_controller.CurrentReport.IsRTIReport)
                    {
                        msg = "One or more reports do not have a printer selected but have a Distribution Type of Printer." + System.Environment.NewLine + System.Environment.NewLine + "Do you want to select a printer now?";
                    }

                    if (msg != string.Empty)
                    {
                        // The outcome of validation now rests on SelectPrinter. Answering No still
                        // returns true, so saving goes ahead without a printer. Only cancelling
                        // the printer dialog after answering Yes returns false.
                        return SelectPrinter(msg);
                    }
                }

                #endregion

                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Dirty flags are cleared on the control, the template and the template state before the
        /// add/edit child abandons its edit. Every other control is then disabled, except the
        /// add/edit child.
        /// </summary>
        public override void AbandonChanges()
        {
            this.IsDirty = false;
            _controller.ReportPackTemplate.IsDirty = false;
            this.SetReportPackTemplateDirtyState(false);

            ctlAddEditReportPacks.AbandonEdit();
            DisableControls(false, this, new List<Control> { ctlAddEditReportPacks });
        }

        public override void RefreshControl()
        {
            //Reload the control
            SetupReportingPackControl();
        }

        #endregion



        /// <summary>
        /// Returns true when any of the four report pack sections is expanded.
        /// </summary>
        private bool IsAPackExpanded()
        {
            if (aceReportPack1.Expanded || aceReportPack2.Expanded || aceReportPack3.Expanded ||
                aceReportPack4.Expanded)
            {
                return true;
            }
            return false;
        }


        #region Printer Selection

        /// <summary>
        /// With no prompt, no question is asked and the printer dialog opens at once. The result is
        /// false only when that dialog is cancelled.
        /// </summary>
        private bool SelectPrinter(string messagePrompt = null)
        {
            DialogResult reply = DialogResult.Yes;

            if (messagePrompt != null)
            {
                reply = MessageBox.Show(messagePrompt, "Bureau Dashboard",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }

            if (reply == DialogResult.Yes)
            {
                // With no installed printers the user is told, and true is returned so the save
                // can continue with blank printers.
                if (PrinterSettings.InstalledPrinters.Count > 0)
                {
                    PrinterSelection printerSelection = new PrinterSelection();

                    if (printerSelection.ShowDialog() == DialogResult.OK)
                    {
                        //Switch the active pack. Otherwise the OpenPayslip check later on will use the wrong pack
                        _controller.ActiveReportPack = _packToChangeTo;

                        // This finds the extended report group whose pack type matches the pack
                        // that was just made active.
                        ReportPackExtended activeReportPack =
                            _controller.ReportPackTemplate.ExtendedReportGroups.FirstOrDefault(report =>
                                report.ReportPackType == _controller.ActiveReportPack);

                        var selectedPrinter = printerSelection.SelectedPrinter;
                        // Only reports with an empty printer name are filled in, so printers
                        // already assigned are kept. Each changed report is marked dirty so it is
                        // saved.
                        foreach (ReportPackReport report in activeReportPack.Reports.Where(report => report.PrinterName == ""))
                        {
                            report.PrinterName = selectedPrinter;
                            report.IsDirty = true;
                            SetReportDirtyState(true);
                        }

                        // The printer box shows the chosen printer.
                        cboPrinter.Text = printerSelection.SelectedPrinter;
                    }
                    else
                    {
                        // Cancelling the printer dialog makes ValidateReport fail.
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("No printers detected on the system. Printers cannot be assigned to reports. Your changes will now be saved with no printers assigned to the reports."
                            , "Bureau Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }

            return true;
        }

        #endregion
        private void chkDefaultSubfolders_CheckedChanged(object sender, EventArgs e)
        {
            UseDefaultSubFolders(chkDefaultSubfolders.Checked);
        }
        /// <summary>
        /// The default subfolder path is split into folder names, and the output path is checked
        /// for any of them. For example, if the default subfolders were "\A\B" and the text were
        /// "C:\Out\A\B", the matched name is "A" and newExportPath becomes "C:\Out\". Ticking the
        /// box then gives "C:\Out\A\B", and unticking gives "C:\Out\".
        /// </summary>
        private void UseDefaultSubFolders(bool isUseDefaultSubFoldersTick = false)
        {
            string exportPath = txtOutputFolder.Text;
            string newExportPath = "";
            //If the path ends with \ then remove this
            exportPath = exportPath.EndsWith("\\") ? exportPath.Remove(exportPath.Length - 1) : exportPath;
            //Get Default sub folder values            
            string[] Getdefaultsubfolders = ConfigureReportingPackController.DefaultSubfoldersPackExportPath.Split(new[] { System.IO.Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
            //get the path as an array
            var exportpaths = exportPath.Split(System.IO.Path.DirectorySeparatorChar);
            //Check if the path already contains a subfolder path
            bool IsExportPathContainsSubFolder = exportpaths.Any(i => Getdefaultsubfolders.Contains(i));
            //Get the matched sub folder path            
            string GetSubFolderPath = exportpaths.Where(outputfolder => Getdefaultsubfolders.Contains(outputfolder)).FirstOrDefault();
            //Ignore if the last datapoint has sub folder path
            if (GetSubFolderPath != null && exportPath != ConfigureReportingPackController.DefaultPackExportPath)
            {
                // The cut is made at the last position of the matched folder name in the text box
                // value, which has the same prefix as the trimmed exportPath. No cut is made when
                // the path equals the default pack export path.
                newExportPath = exportPath.Substring(0, txtOutputFolder.Text.LastIndexOf(GetSubFolderPath));
            }
            //When the check box event is from user, apply default sub folders
            if (isUseDefaultSubFoldersTick)
            {
                if (IsExportPathContainsSubFolder)
                {
                    // The trailing separator is dropped because the default subfolder path is
                    // appended directly after it.
                    newExportPath = newExportPath.EndsWith("\\") ? newExportPath.Remove(newExportPath.Length - 1) : newExportPath;
                    txtOutputFolder.Text = newExportPath + ConfigureReportingPackController.DefaultSubfoldersPackExportPath;
                }
                else
                {
                    // When no default subfolder is present yet, the subfolders are added to the
                    // path with its trailing separator removed.
                    txtOutputFolder.Text = exportPath + ConfigureReportingPackController.DefaultSubfoldersPackExportPath;
                }
            }
            else
            {
                //Remove subfolder path from output folder
                if (!string.IsNullOrEmpty(newExportPath))
                {
                    // The folder text only changes when a subfolder was found and cut off;
                    // otherwise it is left as typed.
                    txtOutputFolder.Text = newExportPath;
                }
            }
        }
        #region Page Dirty Events

        /// <summary>
        /// This is skipped while the control or template is loading, so filling in the checkbox
        /// does not mark the pack dirty. The pack is only updated when the checkbox state differs
        /// from the stored value.
        /// </summary>
        private void chkDefaultSubfolders_CheckStateChanged(object sender, EventArgs e)
        {
            if (!_controller.UserControlLoading && !_controller.ReportPackTemplateLoading && _controller.CurrentReportPack.DefaultSubFolders != (chkDefaultSubfolders.CheckState == CheckState.Checked))
            {
                _controller.CurrentReportPack.DefaultSubFolders = chkDefaultSubfolders.CheckState == CheckState.Checked;
                this.SetReportPackDirtyState(true);
            }
        }
        /// <summary>
        /// The designer components are disposed only on an explicit dispose, and the base class
        /// then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
