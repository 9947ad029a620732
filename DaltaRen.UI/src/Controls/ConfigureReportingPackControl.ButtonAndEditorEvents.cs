/*
 * Handles the reporting-pack screen's button clicks and editor changes, copying each edited value
 * into the controller's current report or current report pack and then setting the matching dirty
 * state. Most value handlers return early in three cases: while the control or a template is
 * loading, when there is no current report, or when the stored value already matches, so filling
 * the editors in code does not flag changes. Add buttons and double-clicks on the category lists
 * go through AddReportsToPack. Remove buttons and double-clicks on the four pack lists go through
 * RemoveReportsFromPack and then restore the selected position. Selection changes in the pack
 * lists validate the current report first, and Save, Cancel and the no-save event persist or
 * reload the template before leaving for the parent screen outside template mode.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DaltaRen.Business.Models;
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controls.Base;
using DaltaRen.UI.Controls.EventArguments;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace DaltaRen.UI.Controls
{
    public partial class ConfigureReportingPackControl : BureauUserControl
    {
        /// <summary>
        /// Item 0 of the check list maps to print, item 1 to email and item 2 to save. For example,
        /// ticking only Save sets DistributionSave true and the other two false, then fills the
        /// output folder.
        /// </summary>
        private void cboMultiDistribType_EditValueChanged(object sender, EventArgs e)
        {
            // m_blnPopulatingDistributionControl is also checked, so ticks applied while the
            // distribution editor is being filled are not copied back into the pack.
            if (_controller.CurrentReport == null || _controller.ReportPackTemplateLoading ||
                _controller.UserControlLoading || m_blnPopulatingDistributionControl)
                return;

            // If all three ticks already equal the pack's flags, nothing is stored and no dirty
            // state is raised.
            if (_controller.CurrentReportPack.DistributionPrint ==
                (cboMultiDistribType.Properties.Items[0].CheckState == CheckState.Checked) &&
                _controller.CurrentReportPack.DistributionEmail ==
                (cboMultiDistribType.Properties.Items[1].CheckState == CheckState.Checked) &&
                _controller.CurrentReportPack.DistributionSave ==
                (cboMultiDistribType.Properties.Items[2].CheckState == CheckState.Checked)) return;

            _controller.CurrentReportPack.DistributionPrint =
                cboMultiDistribType.Properties.Items[0].CheckState == CheckState.Checked;
            _controller.CurrentReportPack.DistributionEmail =
                cboMultiDistribType.Properties.Items[1].CheckState == CheckState.Checked;
            _controller.CurrentReportPack.DistributionSave = cboMultiDistribType.Properties.Items[2].CheckState ==
                                                             CheckState.Checked;

            SetReportDirtyState(true);

            // The current non-empty folder is kept in lastOutputFolder so it can come back later.
            // For example, with "C:\Out" shown, clearing every tick blanks the box, and ticking
            // Email again restores "C:\Out".
            if (txtOutputFolder.Text != "") { lastOutputFolder = txtOutputFolder.Text; }

            if (_controller.CurrentReportPack.DistributionSave || _controller.CurrentReportPack.DistributionEmail)
            {
                // Saving or emailing needs a folder, so an empty remembered folder falls back to
                // DefaultPackExportPath.
                txtOutputFolder.Text = lastOutputFolder == ""
                    ? ConfigureReportingPackController.DefaultPackExportPath
                    : lastOutputFolder;
            }
            else
            {
                // With neither save nor email ticked, the folder, zip password and the three zip
                // and subfolder options are cleared.
                txtOutputFolder.Text = "";
                txtZipPassword.Text = "";
                chkZipPack.CheckState = CheckState.Unchecked;
                chkShowZipPassword.CheckState = CheckState.Unchecked;
                chkDefaultSubfolders.CheckState = CheckState.Unchecked;
            }

            // This runs after the flags are stored, so the enabled state of the pack settings
            // follows the new distribution choice.
            EnableDisableReportPackSettingsDependingOnDistribType(_controller.CurrentReportPack);
        }

        private void cboPrinter_EditValueChanged(object sender, EventArgs e)
        {
            // A null current report is skipped, because the printer name belongs to the selected
            // report, not to the pack.
            if (_controller.UserControlLoading || _controller.ReportPackTemplateLoading ||
                _controller.CurrentReport == null || _controller.CurrentReport.PrinterName == cboPrinter.Text) return;
            _controller.CurrentReport.PrinterName = cboPrinter.Text;
            SetReportDirtyState(true);
        }

        private void chkZipPack_CheckStateChanged(object sender, EventArgs e)
        {
            if (_controller.UserControlLoading || _controller.ReportPackTemplateLoading ||
                _controller.CurrentReportPack.Zipped == (chkZipPack.CheckState == CheckState.Checked)) return;
            _controller.CurrentReportPack.Zipped = chkZipPack.CheckState == CheckState.Checked;
            SetReportPackDirtyState(true);
        }

        private void cmdAdvancedAddReports_Click(object sender, EventArgs e)
        {
            // Each add button passes its own category list's current selection to the shared
            // AddReportsToPack.
            AddReportsToPack(lstAdvanced.SelectedItems);
        }

        private void cmdBACSAddReports_Click(object sender, EventArgs e)
        {
            AddReportsToPack(lstBACS.SelectedItems);
        }

        private void cmdBACSBrowse_Click(object sender, EventArgs e)
        {
            // The dialog only starts in the typed folder when that folder exists on disk;
            // otherwise it keeps its previous SelectedPath.
            if (Directory.Exists(txtBACSOutput.Text.Trim()))
            {
                folderBrowserDialog1.SelectedPath = txtBACSOutput.Text.Trim();
            }
            var dr = folderBrowserDialog1.ShowDialog();
            if (dr == DialogResult.OK)
            {
                txtBACSOutput.Text = folderBrowserDialog1.SelectedPath;
                // The chosen folder is stored only if it passes the same guards as
                // txtBACSOutput_EditValueChanged and the folder exists.
                if (!_controller.UserControlLoading && !_controller.ReportPackTemplateLoading &&
                    _controller.CurrentReport != null &&
                    _controller.CurrentReport.BACSOutputFolder != txtBACSOutput.Text &&
                    Directory.Exists(txtBACSOutput.Text))
                {
                    _controller.CurrentReport.BACSOutputFolder = txtBACSOutput.Text;
                    SetReportDirtyState(true);
                }
            }
        }

        private void cmdMultiPeriodAddReports_Click(object sender, EventArgs e)
        {
            AddReportsToPack(lstMultiPeriod.SelectedItems);
        }

        private void cmdMiscellaneousAddReports_Click(object sender, EventArgs e)
        {
            AddReportsToPack(lstMiscellaneous.SelectedItems);
        }

        private void cmdOutputFolderBrowse_Click(object sender, EventArgs e)
        {
            // Like the BACS browse, this starts the dialog in the typed folder only if that folder
            // exists.
            if (Directory.Exists(txtOutputFolder.Text.Trim()))
            {
                folderBrowserDialog1.SelectedPath = txtOutputFolder.Text.Trim();
            }
            var dr = folderBrowserDialog1.ShowDialog();
            if (dr == DialogResult.OK)
            {
                txtOutputFolder.Text = folderBrowserDialog1.SelectedPath;
                if (_controller.CurrentReportPack.OutputFolder != txtOutputFolder.Text)
                {
                    // The stored path is trimmed, while the comparison above uses the untrimmed
                    // text.
                    _controller.CurrentReportPack.OutputFolder = txtOutputFolder.Text.Trim();
                    SetReportPackDirtyState(true);
                }
                // After any confirmed pick, even one that leaves the path unchanged, the
                // default-subfolders option is unticked.
                chkDefaultSubfolders.CheckState = CheckState.Unchecked;
            }
        }

        private void cmdPayslipsAddReports_Click(object sender, EventArgs e)
        {
            AddReportsToPack(lstPayslips.SelectedItems);
        }

        private void cmdReportPack1RemoveReports_Click(object sender, EventArgs e)
        {
            // The selected index is read before removal and set again afterwards. For example,
            // removing the item at index 2 leaves index 2 selected, which now holds the item that
            // followed it.
            int index = lstReportPack1SelectedReports.SelectedIndex;
            RemoveReportsFromPack(lstReportPack1SelectedReports.SelectedItems);
            lstReportPack1SelectedReports.SelectedIndex = index;
        }

        private void cmdReportPack2RemoveReports_Click(object sender, EventArgs e)
        {
            int index = lstReportPack2SelectedReports.SelectedIndex;
            RemoveReportsFromPack(lstReportPack2SelectedReports.SelectedItems);
            lstReportPack2SelectedReports.SelectedIndex = index;
        }

        private void cmdReportPack3RemoveReports_Click(object sender, EventArgs e)
        {
            int index = lstReportPack3SelectedReports.SelectedIndex;
            RemoveReportsFromPack(lstReportPack3SelectedReports.SelectedItems);
            lstReportPack3SelectedReports.SelectedIndex = index;
        }

        private void cmdReportPack4RemoveReports_Click(object sender, EventArgs e)
        {
            int index = lstReportPack4SelectedReports.SelectedIndex;
            RemoveReportsFromPack(lstReportPack4SelectedReports.SelectedItems);
            lstReportPack4SelectedReports.SelectedIndex = index;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // The control leaves for the parent screen only when SaveChanges reports success.
            if (SaveChanges())
                ShowParentScreenIfNeeded();
        }

        private void cmdSummariesAddReports_Click(object sender, EventArgs e)
        {
            AddReportsToPack(lstSummaries.SelectedItems);
        }

        private void cmdYearEndAddReports_Click(object sender, EventArgs e)
        {
            AddReportsToPack(lstYearEnd.SelectedItems);
        }

        private void lstYearEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void scrScrollBar_Click(object sender, EventArgs e)
        {
            // The sender is always a list box's vertical scrollbar, because AttachScrollBar wires
            // only those. A click moves focus to the list box that owns it.
            var scrScrollBar = (DevExpress.XtraEditors.VScrollBar) sender;
            scrScrollBar.Parent.Focus();
        }

        private void lstPayslips_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a category list acts the same as its add button.
            AddReportsToPack(lstPayslips.SelectedItems);
        }

        private void lstSummaries_DoubleClick(object sender, EventArgs e)
        {
            AddReportsToPack(lstSummaries.SelectedItems);
        }

        private void lstBACS_DoubleClick(object sender, EventArgs e)
        {
            AddReportsToPack(lstBACS.SelectedItems);
        }

        private void lstMultiPeriod_DoubleClick(object sender, EventArgs e)
        {
            AddReportsToPack(lstMultiPeriod.SelectedItems);
        }

        private void lstMiscellaneous_DoubleClick(object sender, EventArgs e)
        {
            AddReportsToPack(lstMiscellaneous.SelectedItems);
        }

        private void lstYearEnd_DoubleClick(object sender, EventArgs e)
        {
            AddReportsToPack(lstYearEnd.SelectedItems);
        }

        private void lstAdvanced_DoubleClick(object sender, EventArgs e)
        {
            AddReportsToPack(lstAdvanced.SelectedItems);
        }

        private void lstReportPack1SelectedReports_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a pack list acts the same as its remove button, including keeping
            // the selected position.
            int index = lstReportPack1SelectedReports.SelectedIndex;
            RemoveReportsFromPack(lstReportPack1SelectedReports.SelectedItems);
            lstReportPack1SelectedReports.SelectedIndex = index;
        }

        private void lstReportPack2SelectedReports_DoubleClick(object sender, EventArgs e)
        {
            int index = lstReportPack2SelectedReports.SelectedIndex;
            RemoveReportsFromPack(lstReportPack2SelectedReports.SelectedItems);
            lstReportPack2SelectedReports.SelectedIndex = index;
        }

        private void lstReportPack3SelectedReports_DoubleClick(object sender, EventArgs e)
        {
            int index = lstReportPack3SelectedReports.SelectedIndex;
            RemoveReportsFromPack(lstReportPack3SelectedReports.SelectedItems);
            lstReportPack3SelectedReports.SelectedIndex = index;
        }

        private void lstReportPack4SelectedReports_DoubleClick(object sender, EventArgs e)
        {
            int index = lstReportPack4SelectedReports.SelectedIndex;
            RemoveReportsFromPack(lstReportPack4SelectedReports.SelectedItems);
            lstReportPack4SelectedReports.SelectedIndex = index;
        }


        private void lstReportPack1SelectedReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler also skips while _isLoading is set. Outside the listed states, moving
            // the selection first checks the report being left, which is still
            // _controller.CurrentReport.
            if (!_addingOrRemovingReport && !_controller.ReportPackTemplateLoading && !_controller.UserControlLoading &&
                !_skipIndexChangeCheck && !_isLoading)
            {
                if (ValidateReport(_controller.CurrentReport))
                {
                    // The settings stay enabled only if the list still holds items, and they show
                    // the newly selected report, which may be null.
                    EnableDisableReportSettings(lstReportPack1SelectedReports.ItemCount != 0,
                        (ReportPackReport) lstReportPack1SelectedReports.SelectedItem);
                }
                else
                {
                    // If the current report fails validation, the selection goes back to
                    // _lastSelectedIndex. _skipIndexChangeCheck is set so that the selection
                    // change raised by this revert skips validation when it re-enters the handler.
                    _skipIndexChangeCheck = true;
                    lstReportPack1SelectedReports.SelectedIndex = _lastSelectedIndex;
                    _skipIndexChangeCheck = false;
                }
            }
            // The flag is cleared on every exit, and the index is recorded so the next failed
            // validation has a position to return to.
            _skipIndexChangeCheck = false;
            _lastSelectedIndex = lstReportPack1SelectedReports.SelectedIndex;
        }

        private void lstReportPack2SelectedReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Works the same way as the pack 1 handler, using this list's items and
            // _lastSelectedIndex.
            if (!_addingOrRemovingReport && !_controller.ReportPackTemplateLoading && !_controller.UserControlLoading &&
                !_skipIndexChangeCheck)
            {
                if (ValidateReport(_controller.CurrentReport))
                {
                    EnableDisableReportSettings(lstReportPack2SelectedReports.ItemCount != 0,
                        (ReportPackReport) lstReportPack2SelectedReports.SelectedItem);
                }
                else
                {
                    _skipIndexChangeCheck = true;
                    lstReportPack2SelectedReports.SelectedIndex = _lastSelectedIndex;
                    _skipIndexChangeCheck = false;
                }
            }
            _skipIndexChangeCheck = false;
            _lastSelectedIndex = lstReportPack2SelectedReports.SelectedIndex;
        }

        private void lstReportPack3SelectedReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Works the same way as the pack 1 handler, for the third pack list.
            if (!_addingOrRemovingReport && !_controller.ReportPackTemplateLoading && !_controller.UserControlLoading &&
                !_skipIndexChangeCheck)
            {
                if (ValidateReport(_controller.CurrentReport))
                {
                    EnableDisableReportSettings(lstReportPack3SelectedReports.ItemCount != 0,
                        (ReportPackReport) lstReportPack3SelectedReports.SelectedItem);
                }
                else
                {
                    _skipIndexChangeCheck = true;
                    lstReportPack3SelectedReports.SelectedIndex = _lastSelectedIndex;
                    _skipIndexChangeCheck = false;
                }
            }
            _skipIndexChangeCheck = false;
            _lastSelectedIndex = lstReportPack3SelectedReports.SelectedIndex;
        }

        private void lstReportPack4SelectedReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Works the same way as the pack 1 handler, for the fourth pack list.
            if (!_addingOrRemovingReport && !_controller.ReportPackTemplateLoading && !_controller.UserControlLoading &&
                !_skipIndexChangeCheck)
            {
                if (ValidateReport(_controller.CurrentReport))
                {
                    EnableDisableReportSettings(lstReportPack4SelectedReports.ItemCount != 0,
                        (ReportPackReport) lstReportPack4SelectedReports.SelectedItem);
                }
                else
                {
                    _skipIndexChangeCheck = true;
                    lstReportPack4SelectedReports.SelectedIndex = _lastSelectedIndex;
                    _skipIndexChangeCheck = false;
                }
            }
            _skipIndexChangeCheck = false;
            _lastSelectedIndex = lstReportPack4SelectedReports.SelectedIndex;
        }

        private void txtBACSOutput_EditValueChanged(object sender, EventArgs e)
        {
            // A typed BACS folder is stored whether or not it exists; only the browse path checks
            // Directory.Exists.
            if (_controller.UserControlLoading || _controller.ReportPackTemplateLoading ||
                _controller.CurrentReport == null ||
                _controller.CurrentReport.BACSOutputFolder == txtBACSOutput.Text) return;
            _controller.CurrentReport.BACSOutputFolder = txtBACSOutput.Text;
            SetReportDirtyState(true);
        }

        private void memEmailBody_EditValueChanged(object sender, EventArgs e)
        {
            // The raw text is compared but the trimmed text is stored. So typing "Hi " stores
            // "Hi", and the pack is marked dirty on each such keystroke.
            if (_controller.UserControlLoading || _controller.ReportPackTemplateLoading ||
                _controller.CurrentReportPack.EmailBody == memEmailBody.Text) return;
            _controller.CurrentReportPack.EmailBody = memEmailBody.Text.Trim();
            SetReportPackDirtyState(true);
        }

        private void memSignature_EditValueChanged(object sender, EventArgs e)
        {
            if (_controller.UserControlLoading || _controller.ReportPackTemplateLoading ||
                _controller.CurrentReportPack.EmailSignature == memSignature.Text) return;
            _controller.CurrentReportPack.EmailSignature = memSignature.Text.Trim();
            SetReportPackDirtyState(true);
        }

        private void spnCopies_EditValueChanged(object sender, EventArgs e)
        {
            // The spin value is cast to int, so any fractional part is dropped before it is
            // compared and stored.
            if (_controller.UserControlLoading || _controller.ReportPackTemplateLoading ||
                _controller.CurrentReport == null || _controller.CurrentReport.NumberOfCopies == (int) spnCopies.Value)
                return;

            _controller.CurrentReport.NumberOfCopies = (int) spnCopies.Value;
            SetReportDirtyState(true);
        }

        private void txtEmailReplyTo_EditValueChanged(object sender, EventArgs e)
        {
            if (_controller.UserControlLoading || _controller.ReportPackTemplateLoading ||
                _controller.CurrentReportPack.EmailReplyToAddress == txtEmailReplyTo.Text) return;
            _controller.CurrentReportPack.EmailReplyToAddress = txtEmailReplyTo.Text.Trim();
            SetReportPackDirtyState(true);
        }

        private void txtEmailSubject_EditValueChanged(object sender, EventArgs e)
        {
            if (_controller.UserControlLoading || _controller.ReportPackTemplateLoading ||
                _controller.CurrentReportPack.EmailSubject == txtEmailSubject.Text) return;
            _controller.CurrentReportPack.EmailSubject = txtEmailSubject.Text.Trim();
            SetReportPackDirtyState(true);
        }

        private void txtOutputFolder_EditValueChanged(object sender, EventArgs e)
        {
            if (_controller.UserControlLoading || _controller.ReportPackTemplateLoading ||
                _controller.CurrentReportPack.OutputFolder == txtOutputFolder.Text) return;

            // The folder is stored before EnableDefaultSubfoldersOption runs, because that method
            // is given the updated pack.
            _controller.CurrentReportPack.OutputFolder = txtOutputFolder.Text.Trim();
            chkDefaultSubfolders.Enabled = EnableDefaultSubfoldersOption(_controller.CurrentReportPack);

            // An empty folder always disables the default-subfolders option, whatever the helper
            // returned.
            if (txtOutputFolder.Text == "")
            {
                chkDefaultSubfolders.Enabled = false;
            }

            // A disabled option is also unticked, so the pack never keeps a tick that cannot be
            // seen.
            if (!chkDefaultSubfolders.Enabled) chkDefaultSubfolders.CheckState = CheckState.Unchecked;

            // The option also stays ticked only while the folder text contains
            // DefaultSubfoldersPackExportPath. Editing the path away from it unticks the box.
            if (!txtOutputFolder.Text.Contains(ConfigureReportingPackController.DefaultSubfoldersPackExportPath))
            {
                chkDefaultSubfolders.CheckState = CheckState.Unchecked;
            }

            SetReportPackDirtyState(true);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Yes saves and leaves the screen when the save succeeds. No reloads the template from
            // its stored state and then leaves. Cancel stays on the screen.
            if (_controller.ReportPackTemplate.IsDirty)
            {
                var dr = MessageBox.Show("You have made changes that have not been saved. Do you want to save?",
                    "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (dr == DialogResult.Yes)
                {
                    if (SaveChanges())
                        ShowParentScreenIfNeeded();
                }
                else if (dr == DialogResult.No)
                {
                    LoadReportPackTemplate(_controller.ReportPackTemplate.ID,
                        _controller.ReportPackTemplate.CompanyID, _controller.ReportPackTemplate.CompanyName);
                    // ReportPackTemplateLoading is raised around EnableDisableReportSettings. The
                    // handlers in this file return while that flag is set, so editor changes made
                    // while the settings are applied are not treated as user edits.
                    _controller.ReportPackTemplateLoading = true;
                    EnableDisableReportSettings(lstReportPack1SelectedReports.ItemCount != 0,
                        (ReportPackReport) lstReportPack1SelectedReports.SelectedItem);
                    _controller.ReportPackTemplateLoading = false;
                    cmdSave.Enabled = false;
                    // After discarding changes, Save is disabled, and Cancel stays enabled only
                    // outside template mode.
                    cmdCancel.Enabled = !_controller.TemplateMode;
                    ShowParentScreenIfNeeded();
                }
            }
            else
            {
                // With nothing to save, Cancel leaves the screen only outside template mode; in
                // template mode it does nothing.
                if (!_controller.TemplateMode)
                    ShowParentScreenIfNeeded();
            }
        }

        /// <summary>
        /// In view-only mode the screen returns to the client list; otherwise it returns to client
        /// configuration. In template mode it stays put.
        /// </summary>
        private void ShowParentScreenIfNeeded()
        {
            if (!_controller.TemplateMode)
            {
                if (_controller.ViewOnly)
                    SetActiveControl(BureauControlId.ClientList, -1, false);
                else
                    SetActiveControl(BureauControlId.ConfigureClientConfig, -1, false);
            }
        }

        private void cmdApplyToClients_Click(object sender, EventArgs e)
        {
            int id = _controller.ReportPackTemplate.ID;
            // The template's ID is passed so the assign screen opens for this template.
            SetActiveControl(BureauControlId.ConfigureAssignReportPacks, _controller.ReportPackTemplate.ID, false);
        }

        private void txtZipPassword_EditValueChanged(object sender, EventArgs e)
        {
            // The zip password is stored trimmed and marks the pack dirty. Like the other text
            // handlers, it compares the untrimmed text.
            if (_controller.UserControlLoading || _controller.ReportPackTemplateLoading ||
                _controller.CurrentReportPack.ZipPassword == txtZipPassword.Text) return;
            _controller.CurrentReportPack.ZipPassword = txtZipPassword.Text.Trim();
            SetReportPackDirtyState(true);
        }

        private void txtEmailAddress_EditValueChanged(object sender, EventArgs e)
        {
            // In template mode the email address is ignored, as well as during loading.
            if (_controller.TemplateMode || _controller.UserControlLoading || _controller.ReportPackTemplateLoading ||
                _controller.CurrentReportPack.EmailAddress == txtEmailAddress.Text) return;
            _controller.CurrentReportPack.EmailAddress = txtEmailAddress.Text.Trim();
            SetReportPackDirtyState(true);
        }

        private void ctlAddEditReportPacks_OnNoSave(object sender, AddEditEventArgs e)
        {
            // Every dirty flag is cleared first: the template, each extended group and every
            // report in it. SetDirtyState then shows a clean state before the template is reloaded
            // from storage.
            _controller.ReportPackTemplate.IsDirty = false;

            foreach (var extendedReport in _controller.ReportPackTemplate.ExtendedReportGroups)
            {
                extendedReport.IsDirty = false;
                foreach (var report in extendedReport.Reports)
                {
                    report.IsDirty = false;
                }
            }

            SetDirtyState();
            LoadReportPackTemplate(_controller.ReportPackTemplate.ID, _controller.ReportPackTemplate.CompanyID,
                _controller.ReportPackTemplate.CompanyName);
            // As in the Cancel "No" branch, the loading flag suppresses the editor handlers while
            // the settings are re-applied.
            _controller.ReportPackTemplateLoading = true;
            EnableDisableReportSettings(lstReportPack1SelectedReports.ItemCount != 0,
                (ReportPackReport) lstReportPack1SelectedReports.SelectedItem);
            _controller.ReportPackTemplateLoading = false;
        }

        /// <summary>
        /// Wires the scrollbar focus behaviour for all eleven list boxes: the seven category lists
        /// and the four pack lists.
        /// </summary>
        private void AttachListBoxEvents()
        {
            AttachScrollBar(lstPayslips);
            AttachScrollBar(lstSummaries);
            AttachScrollBar(lstBACS);
            AttachScrollBar(lstMultiPeriod);
            AttachScrollBar(lstMiscellaneous);
            AttachScrollBar(lstYearEnd);
            AttachScrollBar(lstAdvanced);
            AttachScrollBar(lstReportPack1SelectedReports);
            AttachScrollBar(lstReportPack2SelectedReports);
            AttachScrollBar(lstReportPack3SelectedReports);
            AttachScrollBar(lstReportPack4SelectedReports);
        }

        private void AttachScrollBar(ListBoxControl lstListBox)
        {
            // Only the first vertical scrollbar found among the list's child controls gets the
            // click handler; the loop stops there.
            foreach (Control ctl in lstListBox.Controls)
            {
                if (ctl is DevExpress.XtraEditors.VScrollBar)
                {
                    ctl.Click += scrScrollBar_Click;
                    break;
                }
            }
        }

        private void chkUseClientEmailAddress_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one has no loading guard. Every toggle stores the
            // flag and marks both the template and the pack dirty.
            CheckEdit UseClientEmailAddressInput = (CheckEdit) sender;
            TextEdit EmailAddressInput = txtEmailAddress;
            _controller.CurrentReportPack.UseClientEmailAddress = UseClientEmailAddressInput.Checked;
            _controller.ReportPackTemplate.IsDirty = true;
            _controller.CurrentReportPack.IsDirty = true;
            SetDirtyState();

            if (UseClientEmailAddressInput.Checked)
            {
                // A CompanyID of -1 skips the lookup, so ticking the box then only stores the flag
                // and leaves the address box as it was.
                if (_controller.CompanyID != -1)
                {
                    useClientEmailAddressChecked(UseClientEmailAddressInput, EmailAddressInput);
                }
            }
            else
            {
                // Unticking gives the address box back to the user, keeping whatever address it
                // holds.
                EmailAddressInput.Enabled = true;
            }
        }

        private void useClientEmailAddressChecked(CheckEdit UseClientEmailAddressInput, TextEdit EmailAddressInput)
        {
            // The address box is disabled before the lookup. If the lookup throws, the exception
            // is caught and ignored, and the box stays disabled.
            EmailAddressInput.Enabled = false;
            try
            {
                string EmailAddress = _controller.LookupClientEmailAddress(_controller.CompanyID);

                if (!string.IsNullOrEmpty(EmailAddress))
                {
                    string CurrentEmailAddress = EmailAddressInput.Text.Trim();

                    if (CurrentEmailAddress.ToLower() != EmailAddress.ToLower())
                    {
                        _controller.ReportPackTemplate.IsDirty = true;
                        _controller.CurrentReportPack.IsDirty = true;
                        _controller.CurrentReportPack.EmailAddress = EmailAddress;
                    }

                    EmailAddressInput.Text = EmailAddress;
                }
                else
                {
                    // When the client has no address on record, the option is reverted in both the
                    // checkbox and the pack, and the box is enabled again.
                    MessageBox.Show("The clients email address is currently blank. The email can be ameneded in the " +
                                    "Payroll application. This option will now be unselected");

                    UseClientEmailAddressInput.Checked = false;
                    EmailAddressInput.Enabled = true;
                    _controller.CurrentReportPack.UseClientEmailAddress = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void lstPayslips_MouseDown(object sender, MouseEventArgs e)
        {
            var listbox = sender as ListBoxControl;
            // The press point is kept as the drag origin. A press that misses every item resets it
            // to Point.Empty, which the move handler treats as no drag.
            _dragStartPoint = new Point(e.X, e.Y);

            var index = listbox.IndexFromPoint(_dragStartPoint);
            if (index == -1)
            {
                _dragStartPoint = Point.Empty;
            }
        }

        private void lstPayslips_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _dragStartPoint != Point.Empty)
            {
                // A drag starts only when the left button is held and the mouse has moved more
                // than 5 pixels on either axis. For example, from (10,10) a move to (17,11) starts
                // a drag, but a move to (14,14) does not.
                if (Math.Abs(e.X - _dragStartPoint.X) > 5 || Math.Abs(e.Y - _dragStartPoint.Y) > 5)
                {
                    // lstPayslips is recorded as AvailReportListbox, and a move drag starts with
                    // the sender list as its data.
                    AvailReportListbox = lstPayslips;
                    AvailReportListbox.DoDragDrop(sender, DragDropEffects.Move);
                }
            }
        }
    }
}
