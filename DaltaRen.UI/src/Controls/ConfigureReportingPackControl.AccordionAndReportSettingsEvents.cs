/*
 * Handles the accordion and report-settings events of the reporting pack configuration control.
 * The pack elements' Click handlers record the target pack in _packToChangeTo, and the pack
 * accordion's ElementClick handler reads it. That handler validates the current report and the
 * active pack, then switches _controller.ActiveReportPack, rebinds that pack's report list and
 * repopulates the pack settings; if validation fails it sets e.Handled to stop the expand. The
 * settings-pane handlers copy editor values onto _controller.CurrentReport and mark the report
 * dirty, and most of them do nothing while the controller reports it is loading.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Enums;
using DevExpress.XtraEditors;
using DaltaRen.Business;
using DaltaRen.Data;
using DaltaRen.Business.Models;
using DaltaRen.UI.Controller;

namespace DaltaRen.UI.Controls
{
    public partial class ConfigureReportingPackControl : Base.BureauUserControl
    {
        #region Accordion Report Back Events
        /// <summary>
        /// Gatekeeper for expanding or collapsing a pack. Setting e.Handled to true suppresses the
        /// accordion's own expand or collapse, so an invalid report keeps the user on the current
        /// pack. Returning without setting it lets the click proceed normally.
        /// </summary>
        private void acReportPacks_ElementClick(object sender, DevExpress.XtraBars.Navigation.ElementClickEventArgs e)
        {
            // if we are not loading
            if (_controller.UserControlLoading || _controller.ReportPackTemplateLoading)
                return;

            // Maps the pending pack to whether its accordion element is already open. Any value
            // outside the four pack cases leaves this false.
            var packAccordionOpen = false;
            switch (_packToChangeTo)
            {
                case ReportPackType.ReportPack1:
                    packAccordionOpen = aceReportPack1.Expanded;
                    break;

                case ReportPackType.ReportPack2:
                    packAccordionOpen = aceReportPack2.Expanded;
                    break;

                case ReportPackType.ReportPack3:
                    packAccordionOpen = aceReportPack3.Expanded;
                    break;

                case ReportPackType.ReportPack4:
                    packAccordionOpen = aceReportPack4.Expanded;
                    break;
            }

            // Clicking the pack that is already active and open is a collapse request. It is
            // allowed, and the settings accordions are folded too, only if the current report
            // validates; otherwise the collapse is blocked.
            if (_packToChangeTo == _controller.ActiveReportPack && packAccordionOpen)
            {
                if (ValidateReport(_controller.CurrentReport))
                {
                    CollapseAllSettingsAccordionControls();
                    return;
                }
                e.Handled = true;
                return;
            }

            // Switching packs needs the current report to validate first, then the whole active
            // pack. The order means report errors are reported before pack errors, and a failure
            // at either step cancels the switch.
            if (!ValidateReport(_controller.CurrentReport))
            {
                e.Handled = true;
                return;
            }

            if (!ValidateReportPack(_controller.ActiveReportPack, false))
            {
                e.Handled = true;
                return;
            }

            // set the active report pack to the selected pack
            _controller.ActiveReportPack = _packToChangeTo;
            // Rebinds the chosen pack's list to a fresh List copy of its group's reports from the
            // template, so the list shows the template's current contents. An unrecognised pack
            // leaves lstReports null and skips the selection step below.
            ListBoxControl lstReports;
            switch (_packToChangeTo)
            {
                case ReportPackType.ReportPack1:
                    lstReports = lstReportPack1SelectedReports;
                    lstReportPack1SelectedReports.DataSource = _controller.ReportPackTemplate.ExtendedReportGroups
                        .FirstOrDefault(x => x.ReportPackType == ReportPackType.ReportPack1).Reports.ToList();
                    break;

                case ReportPackType.ReportPack2:
                    lstReports = lstReportPack2SelectedReports;
                    lstReportPack2SelectedReports.DataSource = _controller.ReportPackTemplate.ExtendedReportGroups
                        .FirstOrDefault(x => x.ReportPackType == ReportPackType.ReportPack2).Reports.ToList();
                    break;

                case ReportPackType.ReportPack3:
                    lstReports = lstReportPack3SelectedReports;
                    lstReportPack3SelectedReports.DataSource = _controller.ReportPackTemplate.ExtendedReportGroups
                        .FirstOrDefault(x => x.ReportPackType == ReportPackType.ReportPack3).Reports.ToList();
                    break;

                case ReportPackType.ReportPack4:
                    lstReports = lstReportPack4SelectedReports;
                    lstReportPack4SelectedReports.DataSource = _controller.ReportPackTemplate.ExtendedReportGroups
                        .FirstOrDefault(x => x.ReportPackType == ReportPackType.ReportPack4).Reports.ToList();
                    break;
                default:
                    lstReports = null;
                    break;
            }

            // Setting the index to -1 and then 0 forces a selection change even when item 0 was
            // already selected, so the first report is reselected. This is skipped while a report
            // is being added or removed, so that operation's own selection is kept. Settings are
            // enabled only when the list has at least one item.
            if (lstReports != null && !_addingOrRemovingReport)
            {
                lstReports.SelectedIndex = -1;
                lstReports.SelectedIndex = 0;
                EnableDisableReportSettings(lstReports.ItemCount > 0, (ReportPackReport)lstReports.SelectedItem);
            }

            PopulatePackSettings(_controller.CurrentReportPack);
            // An element that is already expanded keeps its default handling suppressed, so
            // clicking it again after a successful switch leaves it open. A collapsed element
            // expands normally.
            e.Handled = e.Element.Expanded;

            // change the colours of the accordion
            foreach (var accordionControlElement in acReportPacks.Elements)
                accordionControlElement.Appearance.Normal.BackColor = System.Drawing.Color.FromArgb(51, 63, 72);
            // Every element is first reset to the dark base colour, so only the clicked element
            // keeps the highlight colour.
            e.Element.Appearance.Normal.BackColor = System.Drawing.Color.FromArgb(23, 87, 135);
        }

        /// <summary>
        /// Runs after any expand or collapse. It focuses the first ListBoxControl found in the
        /// first expanded element's content, and the return stops after that single control. If
        /// nothing is expanded, focus is not changed.
        /// </summary>
        private void acAccordionControl_ExpandStateChanged(object sender, DevExpress.XtraBars.Navigation.ExpandStateChangedEventArgs e)
        {
            var accordionControl = (DevExpress.XtraBars.Navigation.AccordionControl)sender;
            // If it's expanded, return all focus to listbox 
            foreach (DevExpress.XtraBars.Navigation.AccordionControlElement element in accordionControl.Elements.Where(el => el.Expanded))
            {
                foreach (var child in element.ContentContainer.Controls.OfType<ListBoxControl>())
                {
                    child.Focus();
                    return;
                }
            }
        }

        private void acAvailableReports_ElementClick(object sender, DevExpress.XtraBars.Navigation.ElementClickEventArgs e)
        {
            // change the colours of the accordion
            foreach (var accordionControlElement in acAvailableReports.Elements)
                accordionControlElement.Appearance.Normal.BackColor = System.Drawing.Color.FromArgb(51, 63, 72);
            // Same highlight rule as the pack accordion, with no validation: reset all elements,
            // then colour the clicked one.
            e.Element.Appearance.Normal.BackColor = System.Drawing.Color.FromArgb(23, 87, 135);
        }

        /// <summary>
        /// The settings accordion responds only while some pack is expanded. This check comes
        /// before the loading check, so clicks are blocked even during loading.
        /// </summary>
        private void acReportPackSettings_ElementClick(object sender, DevExpress.XtraBars.Navigation.ElementClickEventArgs e)
        {
            if (!IsAPackExpanded())
            {
                e.Handled = true;
                return;
            }

            // if we are not loading
            if (_controller.UserControlLoading || _controller.ReportPackTemplateLoading)
                return;

            // change the colours of the accordion
            foreach (var accordionControlElement in acReportPackSettings.Elements)
                accordionControlElement.Appearance.Normal.BackColor = System.Drawing.Color.FromArgb(51, 63, 72);
            e.Element.Appearance.Normal.BackColor = System.Drawing.Color.FromArgb(23, 87, 135);
        }
        #endregion Accordion Report Back Events

        #region Extended Accordion Clicks

        /// <summary>
        /// Only records which pack was clicked; acReportPacks_ElementClick reads this value to
        /// decide the switch.
        /// </summary>
        private void aceReportPack1_Click(object sender, EventArgs e)
        {
            _packToChangeTo = ReportPackType.ReportPack1;
        }

        private void aceReportPack2_Click(object sender, EventArgs e)
        {
            _packToChangeTo = ReportPackType.ReportPack2;
        }

        private void aceReportPack3_Click(object sender, EventArgs e)
        {
            _packToChangeTo = ReportPackType.ReportPack3;
        }

        private void aceReportPack4_Click(object sender, EventArgs e)
        {
            _packToChangeTo = ReportPackType.ReportPack4;
        }

        #endregion Extended Accordion Clicks

        #region Report Settings Pane Event Handlers
        private void cboSortBy_EditValueChanged(object sender, EventArgs e)
        {
            // The enum is parsed from the displayed description text. The assignment is skipped
            // when the value is unchanged, so reselecting the same option does not mark the report
            // dirty.
            var value = cboSortBy.Text.GetEnumValueFromDescription<ReportOrderBy>();
            if (_controller.UserControlLoading || _controller.ReportPackTemplateLoading || _controller.CurrentReport == null ||
                _controller.CurrentReport.SortBy == value) return; 
            _controller.CurrentReport.SortBy = value;
            SetReportDirtyState(true);
        }

        private void cboDetailLevel_EditValueChanged(object sender, EventArgs e)
        {
            // Same pattern as sort order: parse from the description and write only on a real
            // change, so the dirty flag reflects actual edits.
            var value = cboDetailLevel.Text.GetEnumValueFromDescription<ReportDetailLevel>();
            if (_controller.UserControlLoading || _controller.ReportPackTemplateLoading || _controller.CurrentReport == null ||
                _controller.CurrentReport.DetailLevel == value) return;
            _controller.CurrentReport.DetailLevel = value;
            SetReportDirtyState(true);
        }

        /// <summary>
        /// Syncs every output flag on the current report with its item's check state in the checked
        /// combo. Items are matched by their description text, and a flag is written and the report
        /// marked dirty only when it differs.
        /// </summary>
        private void cboOutputFormat_EditValueChanged(object sender, EventArgs e)
        {
            if (_controller.CurrentReport == null || _controller.ReportPackTemplateLoading || _controller.UserControlLoading)
                return;

            // Printer, Excel, Excel data only, Word, Open Payslips and MEPW are looked up only
            // when present in the item list, because the list may leave them out.
            if (cboOutputFormat.Properties.Items.Contains(ReportOutputOption.Printer.GetDescription()))
            {
                var outputPrinter = cboOutputFormat.Properties.Items
                    .FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.Printer.GetDescription())
                    .CheckState == CheckState.Checked;
                if (_controller.CurrentReport.OutputToPrinter != outputPrinter)
                {
                    _controller.CurrentReport.OutputToPrinter = outputPrinter;
                    SetReportDirtyState(true);
                }
            }

            // PDF is read without a Contains check. The stored value is compared with the checked
            // state first and reassigned only when they differ.
            if (_controller.CurrentReport.OutputToPDF != (cboOutputFormat.Properties.Items
                    .FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.AdobePDF.GetDescription())
                    .CheckState == CheckState.Checked))
            {
                _controller.CurrentReport.OutputToPDF = cboOutputFormat.Properties.Items
                    .FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.AdobePDF.GetDescription())
                    .CheckState == CheckState.Checked;
                SetReportDirtyState(true);
            }

            if (cboOutputFormat.Properties.Items.Contains(ReportOutputOption.MSExcel.GetDescription()))
            {
                var excelOption = cboOutputFormat.Properties.Items
                    .FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.MSExcel.GetDescription())
                    .CheckState == CheckState.Checked;

                if (_controller.CurrentReport.OutputToExcel != excelOption)
                {
                    _controller.CurrentReport.OutputToExcel = excelOption;
                    SetReportDirtyState(true);
                }
            }

            if (cboOutputFormat.Properties.Items.Contains(ReportOutputOption.ExcelDataOnly.GetDescription()))
            {
                var rawExcelOption = cboOutputFormat.Properties.Items
                    .FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.ExcelDataOnly.GetDescription())
                    .CheckState == CheckState.Checked;

                if (_controller.CurrentReport.OutputToExcelDataOnly != rawExcelOption)
                {
                    _controller.CurrentReport.OutputToExcelDataOnly = rawExcelOption;
                    SetReportDirtyState(true);
                }
            }

            if (cboOutputFormat.Properties.Items.Contains(ReportOutputOption.MSWord.GetDescription()))
            {
                var wordOption = cboOutputFormat.Properties.Items
                    .FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.MSWord.GetDescription())
                    .CheckState == CheckState.Checked;

                if (_controller.CurrentReport.OutputToWord != wordOption)
                {
                    _controller.CurrentReport.OutputToWord = wordOption;
                    SetReportDirtyState(true);
                }
            }

            // UseOpenSpace is read without a Contains check, like PDF.
            if (_controller.CurrentReport.UseOpenSpace != (cboOutputFormat.Properties.Items
                    .FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.UseOpenSpace.GetDescription())
                    .CheckState == CheckState.Checked))
            {
                _controller.CurrentReport.UseOpenSpace = cboOutputFormat.Properties.Items
                    .FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.UseOpenSpace.GetDescription())
                    .CheckState == CheckState.Checked;
                SetReportDirtyState(true);
            }

            if (cboOutputFormat.Properties.Items.Contains(ReportOutputOption.UseOpenPayslips.GetDescription()))
            {
                var sendMyePayslipOption = cboOutputFormat.Properties.Items
                    .FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.UseOpenPayslips.GetDescription())
                    .CheckState == CheckState.Checked;

                if (_controller.CurrentReport.UseOpenPayslips != sendMyePayslipOption)
                {
                    _controller.CurrentReport.UseOpenPayslips = sendMyePayslipOption;
                    SetReportDirtyState(true);
                }
            }

            // The UseMEPW item drives the UseMyePayWindow flag.
            if (cboOutputFormat.Properties.Items.Contains(ReportOutputOption.UseMEPW.GetDescription()))
            {
                var sendMyePayWindow = cboOutputFormat.Properties.Items
                    .FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.UseMEPW.GetDescription())
                    .CheckState == CheckState.Checked;

                if (_controller.CurrentReport.UseMyePayWindow != sendMyePayWindow)
                {
                    _controller.CurrentReport.UseMyePayWindow = sendMyePayWindow;
                    SetReportDirtyState(true);
                }
            }

        }

        /// <summary>
        /// Detaching before attaching keeps exactly one ItemCheck subscription on the popup's
        /// internal list, however many times the popup opens.
        /// </summary>
        private void cboOutputFormat_Popup(object sender, EventArgs e)
        {
            cboOutputFormat.InternalListBox.ItemCheck -= InternalListBox_ItemCheck;
            cboOutputFormat.InternalListBox.ItemCheck += InternalListBox_ItemCheck;
        }

        /// <summary>
        /// Keeps UseMEPW and UseOpenPayslips mutually exclusive. When either item becomes Checked,
        /// the other item is disabled, and unchecking it enables the other again. For example,
        /// ticking UseMEPW greys out UseOpenPayslips until UseMEPW is cleared.
        /// </summary>
        private void InternalListBox_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (sender is CheckedListBoxControl control)
            {
                if (control.Items[e.Index].Value.ToString() == ReportOutputOption.UseMEPW.GetDescription())
                    control.Items[ReportOutputOption.UseOpenPayslips.GetDescription()].Enabled =
                        control.Items[e.Index].CheckState != CheckState.Checked;
                else if (control.Items[e.Index].Value.ToString() == ReportOutputOption.UseOpenPayslips.GetDescription())
                    control.Items[ReportOutputOption.UseMEPW.GetDescription()].Enabled =
                        control.Items[e.Index].CheckState != CheckState.Checked;
            }
            // Marks the report dirty on every check change, with no loading guard and no
            // comparison against the report's stored values.
            SetReportDirtyState(true);
        }

        /// <summary>
        /// Marks the report dirty as soon as an item is about to change, without checking the
        /// loading state.
        /// </summary>
        private void InternalListBox_ItemChecking(object sender, DevExpress.XtraEditors.Controls.ItemCheckingEventArgs e)
        {
            SetReportDirtyState(true);
        }

        #endregion Report Setting Pane Event Handlers

    }
}
