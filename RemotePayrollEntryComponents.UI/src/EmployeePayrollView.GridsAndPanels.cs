/*
 * Handles edits and layout in the payroll entry screen: employee grid cells read and write their
 * values through EmployeePayrollViewModel objects found by the row's UId, marking the view dirty
 * when a model reports changes. Three configuration grids (pay elements, variations and rates)
 * mirror the Shown and Alias state kept in _allColumns; renaming a row there updates every related
 * column model and then resyncs all grids. ShowPanels and CalculateConfigElementsPositions lay out
 * the collapsible template and configuration panels with pixel arithmetic, and FitColumns
 * stretches unfixed employee columns to fill the grid width. Adding and removing employee rows
 * changes _allEmployees, then calls DoSearch to rebuild the grid before refocusing a row.
 */
#region ***** Using statements *****

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using RemotePayrollEntryComponents.Dao;
using RemoteEntryPayrollModule;
using RemotePayrollEntryComponents.Log;
using Microsoft.Win32;
using RemoteEntryWebModels;
#endregion

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Implementation of <c>IEmployeePayrollView</c> to provide a concrete view for
    /// the Remote Entry Employee Payroll component.
    /// </summary>
    public partial class EmployeePayrollView : SearchView, IEmployeePayrollView, IRemoteEntryView
    {
        #region ***** Event Handlers *****
        #region - record field -

        /// <summary>
        /// Commits the text editor's value to the focused employee row. PostEditor runs first so
        /// the grid holds the typed value. The row's UId then selects exactly one model in
        /// _selectedEmployees, and the focused column's Name is the field key. If there is no
        /// match, or more than one, Single throws and the exception is only logged.
        /// </summary>
        protected void txtEmployeesTextBox_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var textBox = (TextEdit)sender;
                this.grvEmployees.PostEditor();
                string uid = Convert.ToString(this.grvEmployees.GetRowCellValue(this.grvEmployees.FocusedRowHandle, this.colEmployeesUId));
                EmployeePayrollViewModel employee = this._selectedEmployees.Where(ee => ee.UId == uid).Single();
                employee.SetData(this.grvEmployees.FocusedColumn.Name, textBox.EditValue.ToString());
                if (employee.IsDirty) this.IsDirty = true;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }
        #endregion
        #region - record navigation -

        /// <summary>
        /// Same flow as the text handler, but for numeric cells: a cleared editor passes null to
        /// SetData instead of a string. UpdateTotalSummary then recalculates the footer totals so
        /// they include the new number.
        /// </summary>
        protected void numEmployeesNumericBox_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var textBox = (TextEdit)sender;
                this.grvEmployees.PostEditor();
                string uid = Convert.ToString(this.grvEmployees.GetRowCellValue(this.grvEmployees.FocusedRowHandle, this.colEmployeesUId));
                EmployeePayrollViewModel employee = this._selectedEmployees.Where(ee => ee.UId == uid).Single();
                employee.SetData(this.grvEmployees.FocusedColumn.Name, textBox.EditValue != null ? textBox.EditValue.ToString() : null);
                if (employee.IsDirty) this.IsDirty = true;
                this.grvEmployees.UpdateTotalSummary();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }
        #endregion
        #endregion
        #region ***** Employee grid *****

        /// <summary>
        /// Supplies and stores unbound column values from the employee view models rather than from
        /// the grid's data source. The column Name is the key into GetData and SetData.
        /// </summary>
        protected void grvEmployees_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            try
            {
                if (e.Column != null)
                {
                    // The event gives a data-source index, so it is converted to a row handle
                    // before reading the UId cell.
                    int rowHandle = grvEmployees.GetRowHandle(e.ListSourceRowIndex);
                    string uid = Convert.ToString(grvEmployees.GetRowCellValue(rowHandle, colEmployeesUId));
                    EmployeePayrollViewModel employee = this._selectedEmployees.Where(ee => ee.UId == uid).Single();
                    // On a read request the cell shows the model's value. On a write the value
                    // goes into the model and marks the view dirty when the model changed, runs
                    // field validation when _validationEnabled is set, and redraws the row so
                    // dependent cells show the new state.
                    if (e.IsGetData)
                        e.Value = employee.GetData(e.Column.Name);
                    else if (e.IsSetData)
                    {
                        employee.SetData(e.Column.Name, e.Value);
                        if (employee.IsDirty) this.IsDirty = true;
                        if (_validationEnabled) ValidTimeSheetField(employee, e.Column.Name);

                        grvEmployees.RefreshRow(rowHandle);
                    }
                    employee = null;
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        #endregion

        #region ***** Config grids *****

        /// <summary>
        /// Brings every view in line with _allColumns. The employee grid's columns are shown or
        /// hidden first, then each config grid's Shown checkboxes. Pay rates is synced twice, once
        /// for rate codes and once for hours codes. Only the first pass updates the "all" checkbox,
        /// because the hours pass passes null for it.
        /// </summary>
        protected void SyncGrids()
        {
            this.SyncGridColumns();
            this.SyncGrid(this.grvPayElements, this.colPayElementsCode, this.colPayElementsShown, this._chkPayElementsAllInfo, true);
            this.SyncGrid(this.grvPayVariations, this.colPayVariationsCode, this.colPayVariationsShown, this._chkPayVariationsAllInfo, true);
            this.SyncGrid(this.grvPayRates, this.colPayRatesCode, this.colPayRatesShown, this._chkPayRatesAllInfo, true);
            this.SyncGrid(this.grvPayRates, this.colPayRatesHoursCode, this.colPayRatesHoursShown, null, true);
        }

        /// <summary>
        /// Applies each column model's Shown flag to the employee grid. With hideAll the flag is
        /// cleared on the model itself, so the hidden state persists into later syncs.
        /// </summary>
        protected void SyncGridColumns(bool hideAll = false)
        {
            foreach (var column in this._allColumns)
            {
                if (hideAll) column.Shown = false;
                this.ShowColumn(column, column.Shown);
            }
            this.grvEmployees.RefreshData();
        }

        /// <summary>
        /// For each data row the code cell is looked up in _allColumns, and the row's Shown cell is
        /// rewritten only when it differs, to avoid needless edits. Each non-null code must exist
        /// in _allColumns, because First throws otherwise.
        /// </summary>
        protected void SyncGrid(GridView gridView, GridColumn column, GridColumn columnShow, CheckEditViewInfo checkInfo, bool refreshGrid)
        {
            string code;
            // The "all" checkbox starts checked only when the grid has rows; any row whose column
            // is hidden unchecks it. For example, three rows with one hidden give false, and zero
            // rows give false.
            bool isChecked = 0 < gridView.DataRowCount;
            bool gridColumnShown = false;
            for (int rowHandle = 0; rowHandle < gridView.DataRowCount; rowHandle++)
            {
                object tempObject = gridView.GetRowCellValue(rowHandle, column);
                if (tempObject != null)
                {
                    code = tempObject.ToString();
                    gridColumnShown = this._allColumns.First(ee => ee.Code == code).Shown;
                    if (!gridColumnShown) isChecked = false;
                    if (Convert.ToBoolean(gridView.GetRowCellValue(rowHandle, columnShow)) != gridColumnShown)
                        gridView.SetRowCellValue(rowHandle, columnShow, gridColumnShown);
                }
            }
            // The checkbox is written only when its value would change.
            if (checkInfo != null && Convert.ToBoolean(checkInfo.EditValue) != isChecked) checkInfo.EditValue = isChecked;
            if (refreshGrid) gridView.RefreshData();
        }

        /// <summary>
        /// Clears _canShowEdit when the sender grid loses focus.
        /// </summary>
        protected void GridView_LostFocus(object sender, EventArgs e)
        {
            this._canShowEdit = false;
        }

        /// <summary>
        /// Propagates the alias to the matching column models on every edit, so the employee grid
        /// headers follow the typing.
        /// </summary>
        protected void txtPayElementsName_EditValueChanged(object sender, EventArgs e)
        {
            var textBox = (TextEdit)sender;
            this.UpdateColumnName(this.grvPayElements, this.colPayElementsCode, textBox.Text);
        }

        /// <summary>
        /// When the field is left blank, the text falls back to the row's Name cell and is
        /// propagated again, so an alias is never left empty. The edit is then posted to the grid
        /// and the hint cleared.
        /// </summary>
        protected void txtPayElementsName_Leave(object sender, EventArgs e)
        {
            var textBox = (TextEdit)sender;
            if (textBox.Text.Trim().Length == 0)
            {
                textBox.Text = this.grvPayElements.GetRowCellValue(this.grvPayElements.FocusedRowHandle, this.colPayElementsName).ToString();
                this.UpdateColumnName(this.grvPayElements, this.colPayElementsCode, textBox.Text);
            }
            this.grvPayElements.PostEditor();
            this.ClearHint();
        }

        /// <summary>
        /// Same live alias update as for pay elements, applied to the pay variations grid.
        /// </summary>
        protected void txtPayVariationsName_EditValueChanged(object sender, EventArgs e)
        {
            var textBox = (TextEdit)sender;
            this.UpdateColumnName(this.grvPayVariations, this.colPayVariationsCode, textBox.Text);
        }

        /// <summary>
        /// Restores a blank variation name from the row's Name cell, then posts the edit and clears
        /// the hint.
        /// </summary>
        protected void txtPayVariationsName_Leave(object sender, EventArgs e)
        {
            var textBox = (TextEdit)sender;
            if (textBox.Text.Trim().Length == 0)
            {
                textBox.Text = this.grvPayVariations.GetRowCellValue(this.grvPayVariations.FocusedRowHandle, this.colPayVariationsName).ToString();
                this.UpdateColumnName(this.grvPayVariations, this.colPayVariationsCode, textBox.Text);
            }
            this.grvPayVariations.PostEditor();
            this.ClearHint();
        }

        /// <summary>
        /// Same live alias update, applied to the pay rates grid.
        /// </summary>
        protected void txtPayRatesName_EditValueChanged(object sender, EventArgs e)
        {
            var textBox = (TextEdit)sender;
            this.UpdateColumnName(this.grvPayRates, this.colPayRatesCode, textBox.Text);
        }

        /// <summary>
        /// Restores a blank rate name from the row's Name cell, then posts the edit and clears the
        /// hint.
        /// </summary>
        protected void txtPayRatesName_Leave(object sender, EventArgs e)
        {
            var textBox = (TextEdit)sender;
            if (textBox.Text.Trim().Length == 0)
            {
                textBox.Text = this.grvPayRates.GetRowCellValue(this.grvPayRates.FocusedRowHandle, this.colPayRatesName).ToString();
                this.UpdateColumnName(this.grvPayRates, this.colPayRatesCode, textBox.Text);
            }
            this.grvPayRates.PostEditor();
            this.ClearHint();
        }

        /// <summary>
        /// Gives newName to every column model tied to the focused row's code. That covers the
        /// model with that Code and any model naming it as ParentCode or ChildCode, so linked
        /// columns share one alias. A full SyncGrids follows. Errors, including a null code cell,
        /// are logged instead of thrown.
        /// </summary>
        protected void UpdateColumnName(GridView gridView, GridColumn columnCode, string newName)
        {
            try
            {
                string code = gridView.GetRowCellValue(gridView.FocusedRowHandle, columnCode).ToString();
                foreach (PayrollViewModel payroll in this._allColumns.Where(ee => ee.Code == code || ee.ParentCode == code || ee.ChildCode == code))
                {
                    // Alias is assigned only when it differs, which skips redundant property sets.
                    if (payroll.Alias != newName) payroll.Alias = newName;
                }
                this.SyncGrids();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        protected void txtPayElementsName_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Escape reverts the text to the editor's value from before the edit.
        /// </summary>
        protected void txtPayElementsName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                var textBox = (TextEdit)sender;
                textBox.Text = Convert.ToString(textBox.OldEditValue);
            }
        }

        #endregion

        /// <summary>
        /// Lays out the screen for the requested panel states. The template toggle and pnlContent
        /// are placed first, because pnlContent's height ends at the toggle's top. The
        /// configuration side is handled next. CalculateGridPosition runs last so the employee grid
        /// fits the final content area.
        /// </summary>
        protected void ShowPanels(bool showConfig, bool showTemplates)
        {
            try
            {
                if (showTemplates)
                {
                    // Change ArrowUp image to ArrowDown one
                    this.SetVisible(this.pnlTemplates, true);
                    this.pnlShowTemplates.BackgroundImage = Properties.Resources.ArrowDown;
                    // When templates are shown, the toggle sits directly above pnlTemplates. When
                    // they are hidden it sits directly above lblHint.
                    this.SetPosition(this.pnlShowTemplates,
                        this.pnlShowTemplates.Left,
                        this.pnlTemplates.Top - this.pnlShowTemplates.Height,
                        this.pnlShowTemplates.Width,
                        this.pnlShowTemplates.Height);
                }
                else
                {
                    this.SetVisible(this.pnlTemplates, false);
                    this.pnlShowTemplates.BackgroundImage = Properties.Resources.ArrowUp;
                    this.SetPosition(this.pnlShowTemplates,
                        this.pnlShowTemplates.Left,
                        this.lblHint.Top - this.pnlShowTemplates.Height,
                        this.pnlShowTemplates.Width,
                        this.pnlShowTemplates.Height);
                }
                // pnlContent keeps its top edge and stretches down to meet the template toggle.
                this.SetPosition(this.pnlContent,
                    this.pnlContent.Left,
                    this.pnlContent.Top,
                    this.pnlContent.Width,
                    this.pnlShowTemplates.Top - this.pnlContent.Top);
                if (showConfig)
                {
                    this.SetVisible(this.lblConfig, true);
                    this.SetVisible(this.pnlConfig, true);
                    this.SetVisible(this.chkDisplayDateChange, this.IsStandard());
                    // The arrow image shows the direction a click will move the panel: right while
                    // open, left while collapsed.
                    this.pnlShowConfig.BackgroundImage = Properties.Resources.ArrowRight;
                    // Positions inside an auto-scrolling panel are relative to the scrolled
                    // origin, so scrolling back to the top first keeps the Top values set below
                    // absolute.
                    if (this.pnlConfig.AutoScrollPosition.Y != 0)
                        this.pnlConfig.AutoScrollPosition = new Point(0, 0);
                    // Reserves a scrollbar width when the panel is shorter than three
                    // minimum-height grids with 10 px gaps plus the save button. For example,
                    // header 20 and row 18 give a minimum of 56. The threshold is then 66*3 + 23 =
                    // 221 for a 23 px button, so a 200 px panel narrows the grids.
                    var minGridViewHeight = this.grvPayElements.ColumnPanelRowHeight + (this.grvPayElements.RowHeight * 2);
                    var vsbWidth = this.pnlConfig.Height < ((minGridViewHeight + 10) * 3) + this.btnSaveConfig.Height ?
                        SystemInformation.VerticalScrollBarWidth + 3 : 0;
                    // The open toggle sits just left of pnlConfig inside pnlContent.
                    this.SetPosition(this.pnlShowConfig,
                        this.pnlContent.Width - this.pnlConfig.Width - this.pnlShowConfig.Width,
                        this.pnlShowConfig.Top,
                        this.pnlShowConfig.Width,
                        this.pnlShowConfig.Height);
                    this.SetPosition(this.lblConfig,
                        this.pnlContent.Left + this.pnlConfig.Left,
                        this.lblTitle.Top,
                        this.lblConfig.Width,
                        this.lblConfig.Height);
                    // The three grids split the panel height left after 30 px and the button plus
                    // 32 px, using integer division. For example, a 400 px panel and 23 px button
                    // give (400-30-55)/3 = 105. The result is never below the minimum height.
                    int gridViewHeight =
                        ((this.pnlConfig.Height - 30 - (this.btnSaveConfig.Height + 32)) / 3);

                    if (gridViewHeight < minGridViewHeight) gridViewHeight = minGridViewHeight;

                    this.SetPosition(this.grdPayElements,
                        0,
                        0,
                        this.pnlConfig.Width - vsbWidth,
                        gridViewHeight);
                    this.SetPosition(this.grdPayVariations,
                        0,
                        this.grdPayElements.Top + this.grdPayElements.Height + 10,
                        this.pnlConfig.Width - vsbWidth,
                        gridViewHeight);
                    this.SetPosition(this.grdPayRates,
                        0,
                        this.grdPayVariations.Top + this.grdPayVariations.Height + 10,
                        this.pnlConfig.Width - vsbWidth,
                        gridViewHeight);
                    // The save button is bottom-aligned in the panel, but never overlaps the last
                    // grid; its top is at least 10 px below grdPayRates.
                    var btnSaveConfigTop = this.pnlConfig.Height - this.btnSaveConfig.Height;
                    if (btnSaveConfigTop < this.grdPayRates.Top + this.grdPayRates.Height + 10)
                        btnSaveConfigTop = this.grdPayRates.Top + this.grdPayRates.Height + 10;
                    this.SetPosition(this.btnSaveConfig,
                        this.pnlConfig.Width - vsbWidth - this.btnSaveConfig.Width,
                        btnSaveConfigTop,
                        this.btnSaveConfig.Width,
                        this.btnSaveConfig.Height);

                    // The group combo's bottom lines up with the save button's bottom, and its
                    // label sits directly above it.
                    this.SetPosition(this.cboGroup,
                        0,
                        this.btnSaveConfig.Top + this.btnSaveConfig.Height - this.cboGroup.Height,
                        this.cboGroup.Width,
                        this.cboGroup.Height);

                    this.SetPosition(this.lblGroup,
                        0,
                        this.cboGroup.Top - this.lblGroup.Height,
                        this.lblGroup.Width,
                        this.lblGroup.Height);

                    // Recomputes the grid, button and group positions set above, using a threshold
                    // that also counts the group controls and date checkbox, so its values are the
                    // ones that remain.
                    this.CalculateConfigElementsPositions();
                }
                else // (!showConfig)
                {
                    this.SetVisible(this.lblConfig, false);
                    this.SetVisible(this.pnlConfig, false);
                    // When collapsed, the toggle sits against the right edge of pnlContent.
                    this.pnlShowConfig.BackgroundImage = Properties.Resources.ArrowLeft;
                    // Position the Show Config button
                    this.SetPosition(this.pnlShowConfig,
                        this.pnlContent.Width - this.pnlShowConfig.Width,
                        this.pnlShowConfig.Top,
                        this.pnlShowConfig.Width,
                        this.pnlShowConfig.Height);
                }
                this.CalculateGridPosition();
            }
            catch (Exception ex)
            {

                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Stacks the three config grids from the top, then places the save button, group combo,
        /// label and, for standard layouts, the date checkbox along the bottom. Each bottom control
        /// is pushed down through AssertPosition when the panel is too short, leaving the rest to
        /// scrolling.
        /// </summary>
        private void CalculateConfigElementsPositions()
        {
            if (this.pnlConfig.AutoScrollPosition.Y != 0)
                this.pnlConfig.AutoScrollPosition = new Point(0, 0);
            var gridViewHeight =
                ((this.pnlConfig.Height - 30 - (this.btnSaveConfig.Height + 32)) / 3);
            var minGridViewHeight = this.grvPayElements.ColumnPanelRowHeight + (this.grvPayElements.RowHeight * 2);
            if (gridViewHeight < minGridViewHeight) gridViewHeight = minGridViewHeight;
            int vsbWidth;
            // Height of the group controls under the grids, with the checkbox and its 5 px gap. It
            // is added to the three grid slots to decide whether a vertical scrollbar width must
            // be reserved.
            int minGroupCondtitonsPosition = this.cboGroup.Height + this.lblGroup.Height + (this.chkDisplayDateChange.Height + 5);
            vsbWidth = this.pnlConfig.Height < ((gridViewHeight + 10) * 3) + minGroupCondtitonsPosition ?
                    SystemInformation.VerticalScrollBarWidth + 3 : 0;

            this.SetPosition(this.grdPayElements,
                0,
                0,
                this.pnlConfig.Width - vsbWidth,
                gridViewHeight);
            this.SetPosition(this.grdPayVariations,
                0,
                this.grdPayElements.Top + this.grdPayElements.Height + 10,
                this.pnlConfig.Width - vsbWidth,
                gridViewHeight);
            this.SetPosition(this.grdPayRates,
                0,
                this.grdPayVariations.Top + this.grdPayVariations.Height + 10,
                this.pnlConfig.Width - vsbWidth,
                gridViewHeight);

            // Lowest allowed button top: it keeps the checkbox, label and combo below the grids,
            // with the button's bottom level with the combo's. For example, grid bottom 335,
            // checkbox 20, label 15, combo 22 and button 23 give 379. A 380 px panel would want
            // 357, so 379 is used.
            int minBtnSaveConfigTop = this.grdPayRates.Top + this.grdPayRates.Height + 10 + this.chkDisplayDateChange.Height + this.lblGroup.Height + this.cboGroup.Height - this.btnSaveConfig.Height;
            int btnSaveConfigTop = AssertPosition(this.pnlConfig.Height - this.btnSaveConfig.Height, minBtnSaveConfigTop);
            this.SetPosition(this.btnSaveConfig,
                this.pnlConfig.Width - vsbWidth - this.btnSaveConfig.Width,
                btnSaveConfigTop,
                this.btnSaveConfig.Width,
                this.btnSaveConfig.Height);

            // The combo's minimum top is the grid bottom plus 10 plus the checkbox and label
            // heights. Otherwise the combo is bottom-aligned in the panel.
            minBtnSaveConfigTop = this.grdPayRates.Top + this.grdPayRates.Height + 10 + this.chkDisplayDateChange.Height + this.lblGroup.Height;
            int cboGroupTop = AssertPosition(this.pnlConfig.Height - this.cboGroup.Height, minBtnSaveConfigTop);
            this.SetPosition(this.cboGroup,
                0,
                cboGroupTop,
                this.cboGroup.Width,
                this.cboGroup.Height);

            // The minimum shrinks by the label height so the label can sit directly above the
            // combo.
            minBtnSaveConfigTop -= this.lblGroup.Height;
            int lblGroupTop = AssertPosition(this.cboGroup.Top - this.lblGroup.Height, minBtnSaveConfigTop);
            this.SetPosition(this.lblGroup,
                0,
                lblGroupTop,
                this.lblGroup.Width,
                this.lblGroup.Height);

            // The date checkbox is positioned only for standard layouts, 5 px above the label. Its
            // minimum is the label's minimum less its own height.
            if (this.IsStandard())
            {
                minBtnSaveConfigTop -= this.chkDisplayDateChange.Height;
                int chkDisplayDateChangeTop = AssertPosition(this.lblGroup.Top - this.chkDisplayDateChange.Height - 5, minBtnSaveConfigTop);
                this.SetPosition(this.chkDisplayDateChange,
                    0,
                    chkDisplayDateChangeTop,
                    this.chkDisplayDateChange.Width,
                    this.chkDisplayDateChange.Height);
            }
        }

        /// <summary>
        /// Clamps from below: returns minPosition when position is smaller, so a control is never
        /// placed above its computed floor.
        /// </summary>
        private int AssertPosition(int position, int minPosition)
        {
            if (position < minPosition) return minPosition;
            return position;
        }

        /// <summary>
        /// Scales the visible unfixed columns so that, together with the fixed ones, they fill the
        /// column panel. For example, panel 1000, fixed 200 and unfixed 400 give a factor of 2, so
        /// a 150 px column becomes 300.
        /// </summary>
        protected void FitColumns()
        {
            int unfixedColumnsWidth = 0;
            int fixedColumnsWidth = 0;
            foreach (GridColumn gridColumn in this.grvEmployees.Columns.Where(cm => cm.Visible))
            {
                if (gridColumn.Fixed == FixedStyle.None)
                    unfixedColumnsWidth += gridColumn.Width;
                else
                    fixedColumnsWidth += gridColumn.Width;
            }
            GridViewInfo info = this.grvEmployees.GetViewInfo() as GridViewInfo;
            decimal scaleFactor = 1;
            // If no visible column is unfixed, unfixedColumnsWidth is zero and the scale factor
            // stays at 1.
            if (unfixedColumnsWidth != 0)
                scaleFactor = ((decimal)info.ViewRects.ColumnPanelWidth - fixedColumnsWidth) / Convert.ToDecimal(unfixedColumnsWidth);
            // Fixed and hidden columns keep their widths; only visible unfixed ones are rescaled,
            // with rounding through Convert.ToInt32.
            foreach (GridColumn gridColumn in this.grvEmployees.Columns)
            {
                if (gridColumn.Visible && gridColumn.Fixed == FixedStyle.None)
                    gridColumn.Width = Convert.ToInt32((decimal)gridColumn.Width * scaleFactor);
            }

            // Any gap between the panel width and the total column width, as reported by the view
            // info, goes to the last visible column, absorbing rounding remainders.
            if (this.grvEmployees.VisibleColumns.Count > 0)
                this.grvEmployees.VisibleColumns[this.grvEmployees.VisibleColumns.Count - 1].Width += (info.ViewRects.ColumnPanelWidth - info.ViewRects.ColumnTotalWidth);
        }

        protected void btnEmployeesAdd_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            AddEmployeeRow();
        }

        /// <summary>
        ///     When adding a new row, if product type is piece rates then insert a new row
        ///     NEXT TO the highlighted row, otherwise at the end
        /// </summary>
        protected EmployeePayrollViewModel AddEmployeeRow(bool forceCreate = false, bool insertNextToEmployee = false)
        {
            try
            {
                // Negative row handles are not data rows, so a real employee row must be focused.
                if (0 <= this.grvEmployees.FocusedRowHandle)
                {
                    EmployeePayrollViewModel employee = this._allEmployees.Where(ee => ee.UId == Convert.ToString(this.grvEmployees.GetRowCellValue(this.grvEmployees.FocusedRowHandle, this.colEmployeesUId))).FirstOrDefault();
                    // forceCreate skips the confirmation prompt.
                    if (forceCreate || MessageBox.Show("Do you want to add a new row for " + employee.Name + "?", "Add", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Piece-rate periods are detected from the period's product code,
                        // lower-cased and trimmed. The focused row's "P|AccountGroup" value is
                        // carried into an AccountGroup item for the new row.
                        if (this._dao.SelectedPayrollPeriod.ProductCode != null && ProductCodes.Contains(ProductCodeType.PieceRates, this._dao.SelectedPayrollPeriod.ProductCode.ToLower().Trim()))
                        {
                            var subItem = this.grvEmployees.GetRowCellValue(this.grvEmployees.FocusedRowHandle, "P|AccountGroup") != null ? this.grvEmployees.GetRowCellValue(this.grvEmployees.FocusedRowHandle, "P|AccountGroup").ToString() : null;
                            EmployeePayrollViewModel newEmployee = this.CreateNewEmployeeRow(employee);
                            // When the source employee already has period data, the item is
                            // created on the new row's Employee. Otherwise empty
                            // TimesheetPeriodData is attached to the source employee first, and
                            // the item is created on that Employee.
                            if (employee.Employee.PeriodData != null)
                            {
                                Employee newEmployeeData = newEmployee.Employee;
                                this.CreateEmployeeItem(ref this._allEmployees, ref newEmployeeData, "AccountGroup", subItem, null, null, null, true);
                            }
                            else
                            {
                                employee.Employee.PeriodData = new TimesheetPeriodData();
                                Employee employeeData = employee.Employee;
                                this.CreateEmployeeItem(ref this._allEmployees, ref employeeData, "AccountGroup", subItem, null, null, null, true);
                            }
                        }
                        else
                        {
                            this.CreateNewEmployeeRow(employee);
                        }
                        // Any confirmed add marks the view dirty, whichever branch ran.
                        this.IsDirty = true;
                    }
                }
                else
                {
                    MessageBox.Show("Please select an employee to add a new row to.", "Add", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
            return null;
        }

        protected void btnEmployeesRemove_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            RemoveEmployeeRow();
        }

        /// <summary>
        /// Builds a second row for the same Employee, copying DId and the account group display,
        /// and flags it dirty so it is saved. DoSearch must run before SelectEmployeeRow, because
        /// the new row only reaches the grid once the search rebuilds it.
        /// </summary>
        public EmployeePayrollViewModel CreateNewEmployeeRow(EmployeePayrollViewModel employee)
        {
            EmployeePayrollViewModel newEmployee = new EmployeePayrollViewModel(employee.Employee);
            newEmployee.DId = employee.DId;
            newEmployee.AccountGroupDisplay = employee.AccountGroupDisplay;
            newEmployee.IsDirty = true;
            this._allEmployees.Add(newEmployee);

            this.DoSearch();
            this.SelectEmployeeRow(newEmployee.UId);
            return newEmployee;
        }

        /// <summary>
        /// Removes the focused row, but the last live row of an employee within an account group is
        /// not deleted. A row is live when it is in allEmployeesStore, has the same Employee and
        /// AccountGroupDisplay, and is not marked Deleted.
        /// </summary>
        protected void RemoveEmployeeRow()
        {
            try
            {
                var employee = this._allEmployees.Where(ee => ee.UId == Convert.ToString(this.grvEmployees.GetRowCellValue(this.grvEmployees.FocusedRowHandle, this.colEmployeesUId))).SingleOrDefault();
                // With exactly one such row, the user may instead reset it. The model is swapped
                // for a fresh one built from the period's Employee with the same EID, keeping only
                // the AccountGroup value and display.
                if (allEmployeesStore.Where(ee => ee.Employee == employee.Employee && !ee.Deleted && ee.AccountGroupDisplay == employee.AccountGroupDisplay).Count() == 1)
                {
                    if (MessageBox.Show("You cannot remove the last row for " + employee.Name + "." + Environment.NewLine + Environment.NewLine +
                        "Would you like to just clear the payroll data instead?", "Remove", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Employee tempEmployee = this._dao.SelectedPayrollPeriod.Employees.Where(ee => ee.EID == employee.EId).FirstOrDefault();
                        string newEmployeeAccountGroupDisplay = employee.AccountGroupDisplay;

                        // The old model is dropped before the new one is added, so the employee
                        // and group still have a single row afterwards.
                        this._allEmployees.Remove(employee);

                        string newEmployeeSubItem = null;
                        if (employee.GetData("AccountGroup") != null)
                        {
                            newEmployeeSubItem = employee.GetData("AccountGroup").ToString();
                        }

                        var newEmployee = new EmployeePayrollViewModel(tempEmployee);
                        if (newEmployeeSubItem != null) newEmployee.SetData("AccountGroup", newEmployeeSubItem);
                        newEmployee.AccountGroupDisplay = newEmployeeAccountGroupDisplay;
                        this._allEmployees.Add(newEmployee);

                        this.DoSearch();
                        this.SelectEmployeeRow(newEmployee.UId);
                        newEmployee = null;

                        this.IsDirty = true;
                    }
                }
                else
                {
                    // Deletion is soft: the Deleted flag is set and DoSearch rebuilds the grid, so
                    // the row stays in _allEmployees. For example, an employee with two rows in
                    // one group takes this branch.
                    if (MessageBox.Show("Do you want to delete the selected row for " + employee.Name + "?", "Remove", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        employee.Deleted = true;
                        this.DoSearch();
                        this.IsDirty = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }
    }
}
