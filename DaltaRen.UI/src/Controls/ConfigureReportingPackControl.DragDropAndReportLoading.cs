/*
 * Lets the user move reports between the available-report list boxes and the four report pack list
 * boxes by drag and drop, and loads a report pack template into the control. Pressing on an item
 * stores _dragStartPoint. Moving more than 5 pixels with the left button held starts a drag and
 * records the source list in AvailReportListbox or ReportPackListbox. The drop handler on the
 * other side reads that field to decide whether to add or remove the source's selected items.
 * SetupReportingPackControl prepares the control, calls LoadReportPackTemplate, and then sets
 * which parts show in template mode, client mode and view-only mode. Adding, removing and
 * selecting reports go through _controller, which holds the loaded template, the active pack and
 * the current report.
 */
using System;
using System.Windows.Forms;
using DaltaRen.UI.Controller;
using System.Collections.Generic;
using DaltaRen.Data.Models;
using System.Drawing;
using DaltaRen.Data.Models.Enums;
using DaltaRen.Business.Models;
using DevExpress.XtraBars.Navigation;
using System.Linq;
using DevExpress.XtraEditors;

namespace DaltaRen.UI.Controls
{
    public partial class ConfigureReportingPackControl : UI.Controls.Base.BureauUserControl
    {
        #region Event Handlers

        #region List Boxes QLAC

        /// <summary>
        /// Drop target for reports dragged out of a pack. It acts only when a pack list's MouseMove
        /// has set ReportPackListbox, so a drag from one available list to another does nothing
        /// here. The pack list's SelectedItems are what get removed; the drag data itself is not
        /// read.
        /// </summary>
        private void lstPayslips_DragDrop(object sender, DragEventArgs e)
        {
            ListBoxControl lb = sender as ListBoxControl;
            Point point = new Point(e.X, e.Y);
            point = lb.PointToClient(point);

            if (ReportPackListbox != null)
            {
                // SelectedIndex is saved and put back after the removal so the highlight stays at
                // the same position. For example, with index 2 selected, index 2 is reselected and
                // now holds the item that followed the removed one.
                int index = ReportPackListbox.SelectedIndex;
                RemoveReportsFromPack(ReportPackListbox.SelectedItems);
                ReportPackListbox.SelectedIndex = index;
                // Clearing the marker here, and again when DoDragDrop returns in the source's
                // MouseMove, keeps a later drop from acting on an old source.
                ReportPackListbox = null;
            }
        }

        private void lstPayslips_DragOver(object sender, DragEventArgs e)
        {
            // Each DragOver in this control accepts any drag as a move. Whether the drop actually
            // changes anything is decided only in the DragDrop handler.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Same removal path as the payslips list: a pack's selection dropped on any available list
        /// leaves the pack, whichever list receives it.
        /// </summary>
        private void lstSummaries_DragDrop(object sender, DragEventArgs e)
        {
            ListBoxControl lb = sender as ListBoxControl;
            Point point = new Point(e.X, e.Y);
            point = lb.PointToClient(point);

            if (ReportPackListbox != null)
            {
                int index = ReportPackListbox.SelectedIndex;
                RemoveReportsFromPack(ReportPackListbox.SelectedItems);
                ReportPackListbox.SelectedIndex = index;
                ReportPackListbox = null;
            }
        }

        private void lstSummaries_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Records where the mouse went down so MouseMove can tell a drag from a click; a press
        /// outside any item sets _dragStartPoint to Point.Empty, which blocks the drag.
        /// </summary>
        private void lstSummaries_MouseDown(object sender, MouseEventArgs e)
        {
            ListBoxControl clb = sender as ListBoxControl;

            _dragStartPoint = new Point(e.X, e.Y);
            int index = clb.IndexFromPoint(_dragStartPoint);
            if (index == -1)
            {
                _dragStartPoint = Point.Empty;
                return;
            }
        }

        /// <summary>
        /// Starts a drag only while the left button is held and the press landed on an item, once
        /// the pointer has moved more than 5 pixels on either axis. From (10,10), a move to (15,15)
        /// does nothing because 5 is not more than 5, while (14,16) starts the drag because 6 &gt;
        /// 5.
        /// </summary>
        private void lstSummaries_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _dragStartPoint != Point.Empty)
            {
                if (Math.Abs(e.X - _dragStartPoint.X) > 5 || Math.Abs(e.Y - _dragStartPoint.Y) > 5)
                {
                    // AvailReportListbox marks the drag source for the pack lists' DragDrop
                    // handlers. Only the sender is passed as drag data, so the reports to add are
                    // read from this list's SelectedItems.
                    AvailReportListbox = lstSummaries;
                    // DoDragDrop does not return until the drop completes or is cancelled. The
                    // target's DragDrop handler therefore runs while the marker is still set, and
                    // the marker is cleared afterwards even when the drag is cancelled.
                    AvailReportListbox.DoDragDrop(sender, DragDropEffects.Move);
                    AvailReportListbox = null;
                }
            }
        }

        /// <summary>
        /// Removes the dragged pack selection when it is dropped on the BACS list, with the same
        /// selection-restoring steps as the other available lists.
        /// </summary>
        private void lstBACS_DragDrop(object sender, DragEventArgs e)
        {
            ListBoxControl lb = sender as ListBoxControl;
            Point point = new Point(e.X, e.Y);
            point = lb.PointToClient(point);

            if (ReportPackListbox != null)
            {
                int index = ReportPackListbox.SelectedIndex;
                RemoveReportsFromPack(ReportPackListbox.SelectedItems);
                ReportPackListbox.SelectedIndex = index;
                ReportPackListbox = null;
            }
        }

        private void lstBACS_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Writes the same _dragStartPoint field as every other list. Only the most recent press,
        /// on whichever list, is measured by the next MouseMove.
        /// </summary>
        private void lstBACS_MouseDown(object sender, MouseEventArgs e)
        {
            ListBoxControl clb = sender as ListBoxControl;

            _dragStartPoint = new Point(e.X, e.Y);
            int index = clb.IndexFromPoint(_dragStartPoint);
            if (index == -1)
            {
                _dragStartPoint = Point.Empty;
                return;
            }
        }

        /// <summary>
        /// Names lstBACS directly rather than using sender, so this handler always marks the BACS
        /// list as the source.
        /// </summary>
        private void lstBACS_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _dragStartPoint != Point.Empty)
            {
                if (Math.Abs(e.X - _dragStartPoint.X) > 5 || Math.Abs(e.Y - _dragStartPoint.Y) > 5)
                {
                    AvailReportListbox = lstBACS;
                    AvailReportListbox.DoDragDrop(sender, DragDropEffects.Move);
                    AvailReportListbox = null;
                }
            }
        }

        /// <summary>
        /// Drop on the advanced list removes the dragged pack selection only when the drag started
        /// in a pack list.
        /// </summary>
        private void lstAdvanced_DragDrop(object sender, DragEventArgs e)
        {
            ListBoxControl lb = sender as ListBoxControl;
            Point point = new Point(e.X, e.Y);
            point = lb.PointToClient(point);

            if (ReportPackListbox != null)
            {
                int index = ReportPackListbox.SelectedIndex;
                RemoveReportsFromPack(ReportPackListbox.SelectedItems);
                ReportPackListbox.SelectedIndex = index;
                ReportPackListbox = null;
            }
        }

        private void lstAdvanced_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Press tracking for the advanced list. A press on empty space leaves no start point, so
        /// no drag can begin from it.
        /// </summary>
        private void lstAdvanced_MouseDown(object sender, MouseEventArgs e)
        {
            ListBoxControl clb = sender as ListBoxControl;

            _dragStartPoint = new Point(e.X, e.Y);
            int index = clb.IndexFromPoint(_dragStartPoint);
            if (index == -1)
            {
                _dragStartPoint = Point.Empty;
                return;
            }
        }

        /// <summary>
        /// Marks lstAdvanced as the source of reports to add to a pack.
        /// </summary>
        private void lstAdvanced_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _dragStartPoint != Point.Empty)
            {
                if (Math.Abs(e.X - _dragStartPoint.X) > 5 || Math.Abs(e.Y - _dragStartPoint.Y) > 5)
                {
                    AvailReportListbox = lstAdvanced;
                    AvailReportListbox.DoDragDrop(sender, DragDropEffects.Move);
                    AvailReportListbox = null;
                }
            }
        }

        /// <summary>
        /// Drop on the multi-period list removes the dragged pack selection when a pack list is the
        /// source.
        /// </summary>
        private void lstMultiPeriod_DragDrop(object sender, DragEventArgs e)
        {
            ListBoxControl lb = sender as ListBoxControl;
            Point point = new Point(e.X, e.Y);
            point = lb.PointToClient(point);

            if (ReportPackListbox != null)
            {
                int index = ReportPackListbox.SelectedIndex;
                RemoveReportsFromPack(ReportPackListbox.SelectedItems);
                ReportPackListbox.SelectedIndex = index;
                ReportPackListbox = null;
            }
        }

        private void lstMultiPeriod_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Press tracking for the multi-period list, using the shared start point.
        /// </summary>
        private void lstMultiPeriod_MouseDown(object sender, MouseEventArgs e)
        {
            ListBoxControl clb = sender as ListBoxControl;

            _dragStartPoint = new Point(e.X, e.Y);
            int index = clb.IndexFromPoint(_dragStartPoint);
            if (index == -1)
            {
                _dragStartPoint = Point.Empty;
                return;
            }
        }

        /// <summary>
        /// Marks lstMultiPeriod as the source of reports to add to a pack.
        /// </summary>
        private void lstMultiPeriod_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _dragStartPoint != Point.Empty)
            {
                if (Math.Abs(e.X - _dragStartPoint.X) > 5 || Math.Abs(e.Y - _dragStartPoint.Y) > 5)
                {
                    AvailReportListbox = lstMultiPeriod;
                    AvailReportListbox.DoDragDrop(sender, DragDropEffects.Move);
                    AvailReportListbox = null;
                }
            }
        }

        /// <summary>
        /// Drop on the miscellaneous list removes the dragged pack selection when a pack list is
        /// the source.
        /// </summary>
        private void lstMiscellaneous_DragDrop(object sender, DragEventArgs e)
        {
            ListBoxControl lb = sender as ListBoxControl;
            Point point = new Point(e.X, e.Y);
            point = lb.PointToClient(point);

            if (ReportPackListbox != null)
            {
                int index = ReportPackListbox.SelectedIndex;
                RemoveReportsFromPack(ReportPackListbox.SelectedItems);
                ReportPackListbox.SelectedIndex = index;
                ReportPackListbox = null;
            }
        }

        private void lstMiscellaneous_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Press tracking for the miscellaneous list, using the shared start point.
        /// </summary>
        private void lstMiscellaneous_MouseDown(object sender, MouseEventArgs e)
        {
            ListBoxControl clb = sender as ListBoxControl;

            _dragStartPoint = new Point(e.X, e.Y);
            int index = clb.IndexFromPoint(_dragStartPoint);
            if (index == -1)
            {
                _dragStartPoint = Point.Empty;
                return;
            }
        }

        /// <summary>
        /// Marks lstMiscellaneous as the source of reports to add to a pack.
        /// </summary>
        private void lstMiscellaneous_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _dragStartPoint != Point.Empty)
            {
                if (Math.Abs(e.X - _dragStartPoint.X) > 5 || Math.Abs(e.Y - _dragStartPoint.Y) > 5)
                {
                    AvailReportListbox = lstMiscellaneous;
                    AvailReportListbox.DoDragDrop(sender, DragDropEffects.Move);
                    AvailReportListbox = null;
                }
            }
        }

        /// <summary>
        /// Drop on the year-end list removes the dragged pack selection when a pack list is the
        /// source.
        /// </summary>
        private void lstYearEnd_DragDrop(object sender, DragEventArgs e)
        {
            ListBoxControl lb = sender as ListBoxControl;
            Point point = new Point(e.X, e.Y);
            point = lb.PointToClient(point);

            if (ReportPackListbox != null)
            {
                int index = ReportPackListbox.SelectedIndex;
                RemoveReportsFromPack(ReportPackListbox.SelectedItems);
                ReportPackListbox.SelectedIndex = index;
                ReportPackListbox = null;
            }
        }

        private void lstYearEnd_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Press tracking for the year-end list, using the shared start point.
        /// </summary>
        private void lstYearEnd_MouseDown(object sender, MouseEventArgs e)
        {
            ListBoxControl clb = sender as ListBoxControl;

            _dragStartPoint = new Point(e.X, e.Y);
            int index = clb.IndexFromPoint(_dragStartPoint);
            if (index == -1)
            {
                _dragStartPoint = Point.Empty;
                return;
            }
        }

        /// <summary>
        /// Marks lstYearEnd as the source of reports to add to a pack.
        /// </summary>
        private void lstYearEnd_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _dragStartPoint != Point.Empty)
            {
                if (Math.Abs(e.X - _dragStartPoint.X) > 5 || Math.Abs(e.Y - _dragStartPoint.Y) > 5)
                {
                    AvailReportListbox = lstYearEnd;
                    AvailReportListbox.DoDragDrop(sender, DragDropEffects.Move);
                    AvailReportListbox = null;
                }
            }
        }

        /// <summary>
        /// Drop target for reports from an available list. It acts only when AvailReportListbox is
        /// set, so a drag between two pack lists, or within one, does nothing. AddReportsToPack
        /// receives only the source's selection; this list is not passed on.
        /// </summary>
        private void lstReportPack1SelectedReports_DragDrop(object sender, DragEventArgs e)
        {
            ListBoxControl lb = sender as ListBoxControl;
            Point point = new Point(e.X, e.Y);
            point = lb.PointToClient(point);

            if (AvailReportListbox != null)
            {
                AddReportsToPack(AvailReportListbox.SelectedItems);
                AvailReportListbox = null;
            }
        }

        private void lstReportPack1SelectedReports_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Press tracking for pack 1, so its selected reports can be dragged back to an available
        /// list.
        /// </summary>
        private void lstReportPack1SelectedReports_MouseDown(object sender, MouseEventArgs e)
        {
            ListBoxControl clb = sender as ListBoxControl;

            _dragStartPoint = new Point(e.X, e.Y);
            int index = clb.IndexFromPoint(_dragStartPoint);
            if (index == -1)
            {
                _dragStartPoint = Point.Empty;
                return;
            }
        }

        /// <summary>
        /// Marks pack 1 in ReportPackListbox so that the available lists' DragDrop handlers remove
        /// its selected reports.
        /// </summary>
        private void lstReportPack1SelectedReports_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _dragStartPoint != Point.Empty)
            {
                if (Math.Abs(e.X - _dragStartPoint.X) > 5 || Math.Abs(e.Y - _dragStartPoint.Y) > 5)
                {
                    ReportPackListbox = lstReportPack1SelectedReports;
                    ReportPackListbox.DoDragDrop(sender, DragDropEffects.Move);
                    ReportPackListbox = null;
                }
            }
        }

        /// <summary>
        /// Adds the selection from an available list when it is dropped on pack 2; a drop from
        /// another pack is ignored.
        /// </summary>
        private void lstReportPack2SelectedReports_DragDrop(object sender, DragEventArgs e)
        {
            ListBoxControl lb = sender as ListBoxControl;
            Point point = new Point(e.X, e.Y);
            point = lb.PointToClient(point);

            if (AvailReportListbox != null)
            {
                AddReportsToPack(AvailReportListbox.SelectedItems);
                AvailReportListbox = null;
            }
        }

        private void lstReportPack2SelectedReports_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Press tracking for pack 2, using the shared start point.
        /// </summary>
        private void lstReportPack2SelectedReports_MouseDown(object sender, MouseEventArgs e)
        {
            ListBoxControl clb = sender as ListBoxControl;

            _dragStartPoint = new Point(e.X, e.Y);
            int index = clb.IndexFromPoint(_dragStartPoint);
            if (index == -1)
            {
                _dragStartPoint = Point.Empty;
                return;
            }
        }

        /// <summary>
        /// Marks pack 2 as the source of reports to remove.
        /// </summary>
        private void lstReportPack2SelectedReports_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _dragStartPoint != Point.Empty)
            {
                if (Math.Abs(e.X - _dragStartPoint.X) > 5 || Math.Abs(e.Y - _dragStartPoint.Y) > 5)
                {
                    ReportPackListbox = lstReportPack2SelectedReports;
                    ReportPackListbox.DoDragDrop(sender, DragDropEffects.Move);
                    ReportPackListbox = null;
                }
            }
        }

        /// <summary>
        /// Adds the selection from an available list when it is dropped on pack 3; a drop from
        /// another pack is ignored.
        /// </summary>
        private void lstReportPack3SelectedReports_DragDrop(object sender, DragEventArgs e)
        {
            ListBoxControl lb = sender as ListBoxControl;
            Point point = new Point(e.X, e.Y);
            point = lb.PointToClient(point);

            if (AvailReportListbox != null)
            {
                AddReportsToPack(AvailReportListbox.SelectedItems);
                AvailReportListbox = null;
            }
        }

        private void lstReportPack3SelectedReports_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Press tracking for pack 3, using the shared start point.
        /// </summary>
        private void lstReportPack3SelectedReports_MouseDown(object sender, MouseEventArgs e)
        {
            ListBoxControl clb = sender as ListBoxControl;

            _dragStartPoint = new Point(e.X, e.Y);
            int index = clb.IndexFromPoint(_dragStartPoint);
            if (index == -1)
            {
                _dragStartPoint = Point.Empty;
                return;
            }
        }

        /// <summary>
        /// Marks pack 3 as the source of reports to remove.
        /// </summary>
        private void lstReportPack3SelectedReports_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _dragStartPoint != Point.Empty)
            {
                if (Math.Abs(e.X - _dragStartPoint.X) > 5 || Math.Abs(e.Y - _dragStartPoint.Y) > 5)
                {
                    ReportPackListbox = lstReportPack3SelectedReports;
                    ReportPackListbox.DoDragDrop(sender, DragDropEffects.Move);
                    ReportPackListbox = null;
                }
            }
        }

        /// <summary>
        /// Adds the selection from an available list when it is dropped on pack 4; a drop from
        /// another pack is ignored.
        /// </summary>
        private void lstReportPack4SelectedReports_DragDrop(object sender, DragEventArgs e)
        {
            ListBoxControl lb = sender as ListBoxControl;
            Point point = new Point(e.X, e.Y);
            point = lb.PointToClient(point);

            if (AvailReportListbox != null)
            {
                AddReportsToPack(AvailReportListbox.SelectedItems);
                AvailReportListbox = null;
            }
        }

        private void lstReportPack4SelectedReports_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Press tracking for pack 4, using the shared start point.
        /// </summary>
        private void lstReportPack4SelectedReports_MouseDown(object sender, MouseEventArgs e)
        {
            ListBoxControl clb = sender as ListBoxControl;

            _dragStartPoint = new Point(e.X, e.Y);
            int index = clb.IndexFromPoint(_dragStartPoint);
            if (index == -1)
            {
                _dragStartPoint = Point.Empty;
                return;
            }
        }

        /// <summary>
        /// Marks pack 4 as the source of reports to remove.
        /// </summary>
        private void lstReportPack4SelectedReports_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _dragStartPoint != Point.Empty)
            {
                if (Math.Abs(e.X - _dragStartPoint.X) > 5 || Math.Abs(e.Y - _dragStartPoint.Y) > 5)
                {
                    ReportPackListbox = lstReportPack4SelectedReports;
                    ReportPackListbox.DoDragDrop(sender, DragDropEffects.Move);
                    ReportPackListbox = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// Prepares the whole control: it resets the dirty flag, builds the accordion, list events
        /// and add/edit control, loads a template, and then shows or hides parts for template,
        /// client and view-only modes.
        /// </summary>
        private void SetupReportingPackControl()
        {
            _isDirty = false;
            SetInitialStateOfAccordionControl();
            AttachListBoxEvents();
            SetupAddEditControl();
            
            // In template mode, the template picked in ctlAddEditReportPacks is loaded by ID.
            // Otherwise the first entry of ReportPackTemplates is loaded with its company ID and
            // the name from GetCompanyName.
            if (ctlAddEditReportPacks.CurrentItem != null)
            {
                if(_controller.TemplateMode)
                    LoadReportPackTemplate(ctlAddEditReportPacks.CurrentItem.ID);
                else
                    LoadReportPackTemplate(_controller.ReportPackTemplates[0].ID, _controller.ReportPackTemplates[0].CompanyID, _controller.GetCompanyName(_controller.ReportPackTemplates[0].CompanyID));
            }
            else
            {
                // With no current item, ID 0 is loaded with the default companyID of -1 and an
                // empty companyName.
                LoadReportPackTemplate(0);
            }

            // Template mode shows the template picker and Apply to Clients. Client mode shows the
            // client name, taken from the loaded template or blank if none is loaded, and the
            // email fields.
            ctlAddEditReportPacks.Visible = _controller.TemplateMode;
            cmdApplyToClients.Visible = _controller.TemplateMode;
            lblClientName.Visible = !_controller.TemplateMode;
            lblClientName.Text = _controller.ReportPackTemplate != null ? _controller.ReportPackTemplate.CompanyName : "";
            lblEmailAddress.Visible = !_controller.TemplateMode;
            txtEmailAddress.Visible = !_controller.TemplateMode;

            // In template mode the first row of tableLayoutPanel1 is collapsed to zero height.
            if (_controller.TemplateMode)
                this.tableLayoutPanel1.RowStyles[0].Height = 0;

            // Save starts disabled after a load, and Cancel is offered only outside template mode.
            cmdSave.Enabled = false;
            cmdCancel.Enabled = !_controller.TemplateMode;
            // In view-only mode the Cancel button becomes Back, with its own image list and a
            // different title.
            if (_controller.ViewOnly)
            {
                cmdCancel.Text = "Back";
                cmdCancel.ImageList = imgListBack;
                lblTitle.Text = "Report Packs";
            }
            else
                cmdCancel.ImageList = imgListCancel;

            // The loading flags are cleared only after every control above has been set up.
            _controller.UserControlLoading = false;
            _isLoading = false;
            // Binds pack 1's list to a new list built from the Reports of the PayrollReports
            // group, which is found with FirstOrDefault on ExtendedReportGroups.
            lstReportPack1SelectedReports.DataSource = _controller.ReportPackTemplate.ExtendedReportGroups.FirstOrDefault(x => x.ReportPackType == ReportPackType.PayrollReports).Reports.ToList();
            lastOutputFolder = "";
            this.Focus();
        }

        /// <summary>
        /// Loads a template into _controller and rebuilds the pack and report-type controls.
        /// companyID and companyName are used only outside template mode.
        /// </summary>
        private void LoadReportPackTemplate(int id, int companyID = -1, string companyName = "")
        {
            // ReportPackTemplateLoading stays true for the whole load and is reset near the end.
            // CurrentReport is cleared first so that no report from the previous template stays
            // selected.
            _controller.ReportPackTemplateLoading = true;
            _controller.CurrentReport = null;

            if(_controller.TemplateMode)
                _controller.ReportPackTemplate = _controller.LoadReportPackTemplate(id);
            else
            {
                _controller.ReportPackTemplate = _controller.LoadReportPackTemplate(id, companyID, companyName);
                // Outside template mode the loaded template is saved straight away, before the
                // copy below is taken.
                _controller.SaveReportPackTemplate();
            }

            // OrigReportPackTemplate holds the result of Clone() taken right after loading, before
            // any edits are made in the control.
            _controller.OrigReportPackTemplate = (ReportPackTemplateExtended)_controller.ReportPackTemplate.Clone();

            // PayrollReports is made the active pack before the pack and report-type controls are
            // built.
            _controller.ActiveReportPack = ReportPackType.PayrollReports;
            SetupReportPackControls();         

            SetupReportTypeControls();

            SetDirtyState();
            _controller.ReportPackTemplateLoading = false;
            // _isDirty is set back to false after SetDirtyState, so a fresh load does not count as
            // unsaved changes.
            _isDirty = false;
        }

        /// <summary>
        /// Adds dragged reports to a pack. It does nothing in view-only mode, and nothing unless a
        /// pack section is expanded and _controller.CurrentReport passes ValidateReport.
        /// </summary>
        private void AddReportsToPack(DevExpress.XtraEditors.BaseListBoxControl.SelectedItemCollection selectedReports)
        {
            if (_controller.ViewOnly) return;

            if(IsAPackExpanded() && ValidateReport(_controller.CurrentReport))
            {
                // _addingOrRemovingReport is true only while the controller changes the pack and
                // the pack controls are refreshed.
                _addingOrRemovingReport = true;
                if (_controller.AddSelectedReportsToPack(selectedReports))
                {
                        
                        // The controls are refreshed only when AddSelectedReportsToPack returns
                        // true; false is passed here, while removal passes true.
                        UpdateReportPackControls(false);
                }

                _addingOrRemovingReport = false;
                // Once the checks above pass, the pack is marked dirty and the settings section is
                // expanded, even when the controller reports no change.
                SetReportPackDirtyState(true);
                aceSelectedReportSettings.Expanded = true;
            }        
        }

        /// <summary>
        /// Removes dragged reports from a pack through the controller. It does nothing in view-only
        /// mode, and unlike adding it needs no expanded pack or validation.
        /// </summary>
        private void RemoveReportsFromPack(DevExpress.XtraEditors.BaseListBoxControl.SelectedItemCollection selectedReports)
        {
            if (_controller.ViewOnly) return;

            // _skipIndexChangeCheck is set here and is not reset in this method.
            _skipIndexChangeCheck = true;
            _addingOrRemovingReport = true;

            if (_controller.RemoveSelectedReportsFromPack(selectedReports))
            {
                UpdateReportPackControls(true);
            }

            _addingOrRemovingReport = false;
            // The pack is marked dirty whether or not RemoveSelectedReportsFromPack reported a
            // change.
            SetReportPackDirtyState(true);
        }

        /// <summary>
        /// Makes all four pack lists show each bound report by its Name property.
        /// </summary>
        private void SetupSelectedReportGrid()
        {
            lstReportPack1SelectedReports.DisplayMember = "Name";
            lstReportPack2SelectedReports.DisplayMember = "Name";
            lstReportPack3SelectedReports.DisplayMember = "Name";
            lstReportPack4SelectedReports.DisplayMember = "Name";
        }

        /// <summary>
        /// Sets CurrentReport from the selected report and then enables or disables the pack
        /// settings for that report's section.
        /// </summary>
        private void EnableDisableReportSettings(bool val, ReportPackReport selectedReport = null)
        {
            // With no report the section is Unknown; otherwise E32ReportTypeToEnum maps the
            // report's type to a section.
            ReportSection selSection = selectedReport == null ? ReportSection.Unknown : _controller.E32ReportTypeToEnum(selectedReport.ReportType);
            if (selectedReport != null)
            {
                // The report is looked up by ReportID in the current pack, so CurrentReport is the
                // pack's own entry, or null if none matches. IsRTIReport is set only when an entry
                // is found.
                _controller.CurrentReport = _controller.CurrentReportPack.Reports.FirstOrDefault(rpt => rpt.ReportID == selectedReport.ReportID);
                if(_controller.CurrentReport != null)
                    _controller.CurrentReport.IsRTIReport = _controller.IsReportRTIType(selectedReport.ReportID);
            }
            else
                _controller.CurrentReport = null;
            // The same val, section and report are passed on, so a null report reaches
            // EnableDisableReportPack with ReportSection.Unknown.
            EnableDisableReportPack(val, selSection, selectedReport);
        }
        #endregion
    }
}
