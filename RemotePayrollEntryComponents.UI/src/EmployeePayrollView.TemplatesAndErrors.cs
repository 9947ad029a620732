/*
 * Manages saved timesheet templates for the employee payroll grid, along with grouping and sorting
 * of employees, per-cell validation errors with their tooltips, and change-date edits.
 * SaveTemplate records the grid's grouping, sort and visible pay columns into _template and hands
 * it to _presenter. CreateTemplateButtons reloads the configurations from _dao and builds one card
 * per template; each card's select and delete events lead to LoadTemplate or DeleteTemplate.
 * Validation errors are kept in _validationErrors as (key, message, maxValueWarning) tuples, and
 * the tooltip handler reads them back by key. Edits to either change date set IsDirty only when
 * the stored value actually differs.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

using RemoteEntryWebModels;
using RemoteEntryPayrollModule;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

// ReSharper disable PossibleNullReferenceException
// ReSharper disable VirtualMemberCallInContructor
// ReSharper disable CheckNamespace

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// This is where the employee pay information goes
    /// Both Hours and Non Hours
    /// </summary>
    public partial class EmployeePayrollView : SearchView, IEmployeePayrollView
    {
        #region Calculation Support

        #region Save Template

        /// <summary>
        /// The buttons and title are rebuilt only when SaveTemplate returns true, which it does not
        /// when the user cancels the naming dialog.
        /// </summary>
        protected void btnSaveConfig_Click(object sender, EventArgs e)
        {
            if (SaveTemplate())
            {
                CreateTemplateButtons();
                DisplayTitle();
            }
        }

        /// <summary>
        /// With no open template, the user is asked for a name and a new configuration is created.
        /// It uses the current view's type and the period's pay frequency, and gets a negative TID
        /// below every existing one that is -1 or less.
        /// </summary>
        protected bool SaveTemplate()
        {
            if (_template == null)
            {
                AddTemplate frmAdd = new AddTemplate("");

                frmAdd.ShowDialog();

                if (frmAdd.DialogResult != DialogResult.OK)
                {
                    return false;
                }

                _template = new TimesheetConfiguration()
                {
                    Name = frmAdd.TemplateName,
                    ConfigurationType = IsStandard() ? TimesheetConfigurationType.Standard : TimesheetConfigurationType.Availability,
                    PayFrequency = _payrollPeriod.PayFrequency,
                    TID = -1
                };

                // The list is sorted ascending, so the first item has the smallest TID. For
                // existing TIDs -2 and -1, the new TID goes from -1 to -3, and the next item (-1)
                // is not at or below -3, so the loop stops. For existing TIDs 1 and 2, the first
                // check already fails and the new TID stays -1.
                var templates = _dao.LoadAvailableTimesheetConfigurationsForSelectedPeriod(_payrollPeriod).OrderBy(tc => tc.TID).ToList();

                foreach (TimesheetConfiguration item in templates)
                {
                    if (item.TID <= _template.TID)
                    {
                        _template.TID = item.TID - 1;
                    }
                    else
                    {
                        // exit as all other templates will have higher IDs
                        break;
                    }
                }

            }

            // Only the first grouped column counts. Grouping by account group gives GroupAccount,
            // and any other grouping, or none at all, gives GroupDepartment.
            if (0 < grvEmployees.GroupCount)
            {
                if (grvEmployees.GroupedColumns[0].FieldName == colEmployeesAccountGroup.FieldName)
                {
                    _template.EmployeeGroupOrder = EmployeeGrouping.GroupAccount;
                }
                else
                {
                    _template.EmployeeGroupOrder = EmployeeGrouping.GroupDepartment;
                }
            }
            else
            {
                _template.EmployeeGroupOrder = EmployeeGrouping.GroupDepartment;
            }

            // Any sort on the code column, in either direction, saves EmployeeCode. Every other
            // state saves EmployeeName.
            if (grvEmployees.Columns[colEmployeesCode.FieldName].SortOrder != ColumnSortOrder.None)
            {
                _template.EmployeeSortOrder = EmployeeSortOrder.EmployeeCode;
            }
            else
            {
                _template.EmployeeSortOrder = EmployeeSortOrder.EmployeeName;
            }

            int displayNo = 1;

            // The field list is emptied so this save holds only the columns currently shown, with
            // none left over from a previous save of the same template.
            if (_template.TimesheetFields != null)
            {
                //  Clear the Timesheet Fields
                _template.TimesheetFields.Clear();
            }

            // Columns are walked in on-screen order, and only those to the right of the Department
            // column are saved. Hidden columns have VisibleIndex -1, so they are left out whenever
            // Department is visible. Each saved column's Tag must hold a PayrollViewModel.
            foreach (GridColumn col in grvEmployees.Columns.OrderBy(cm => cm.VisibleIndex))
            {
                if (colEmployeesDepartment.VisibleIndex < col.VisibleIndex)
                {
                    //  Add the field for saving
                    PayrollViewModel payrollViewModel = (PayrollViewModel)col.Tag;

                    // Child columns are skipped before displayNo is advanced, so the saved fields
                    // are numbered 1, 2, 3 with no gaps.
                    if (payrollViewModel.HasParent)
                    {
                        continue;
                    }

                    TimesheetField field = payrollViewModel.Field;

                    field.ColumnAlias = payrollViewModel.Alias;
                    field.DisplayNo = displayNo;
                    _template.AddField(field);
                    displayNo += 1;
                }
            }

            // The save is handed to the presenter, and true is returned after that call without
            // checking any result from it.
            _presenter.SaveTemplate(_template);
            return true;
        }

        #endregion

        #region Load Template

        /// <summary>
        /// Picking a different template first goes through DoSave, and the switch is dropped if
        /// DoSave returns false. Picking the template that is already open skips DoSave and
        /// rebuilds the grid from it again.
        /// </summary>
        protected void LoadTemplate(TimesheetConfiguration template)
        {
            if (!ReferenceEquals(template, _template) && !DoSave())
            {
                return;
            }

            _template = template;

            // A null template stands for the Default card, which rebuilds the grid from the
            // timesheet's own fields with the template flag false.
            if (_template == null)
            {
                // Standard
                CreateGridFromTimesheet(_timeSheet.TimesheetFields, false);
            }
            else
            {
                // Template
                CreateGridFromTimesheet(_template.TimesheetFields, true);
            }

            DisplayTitle();
        }

        #endregion

        /// <summary>
        /// Only _template and the title change here; the grid keeps the columns it currently shows.
        /// </summary>
        protected void CloseTemplate()
        {
            // Close and don't save any pending changes
            _template = null;
            DisplayTitle();
        }

        protected void DeleteTemplate(TimesheetConfiguration template)
        {
            // If the template being deleted is the open one, matched by TID, it is closed first,
            // so _template does not refer to the deleted configuration. The cards are then rebuilt
            // from the DAO.
            if (MessageBox.Show("You have chosen to delete the " + template.Name + " template. Do you want to continue?", "Delete Template",  MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                if (_template != null && _template.TID == template.TID)
                {
                    CloseTemplate();
                }

                _dao.DeleteTimesheetConfig(_payrollPeriod, template);
                CreateTemplateButtons();
            }
        }

        #region Create Buttons

        // ReSharper disable PossibleMultipleEnumeration
        protected void CreateTemplateButtons()
        {
            // Cards are laid out left to right from x = 0. The Default card always comes first,
            // with a null Tag and no close option, followed by saved configurations of the current
            // view's type in name order.
            int left = 0;

            pnlTemplatesButtons.Controls.Clear();

            CreateTemplateButton("Default", null, ref left, false);

            TimesheetConfigurationType type = IsStandard() ? TimesheetConfigurationType.Standard : TimesheetConfigurationType.Availability;

            foreach (TimesheetConfiguration timesheetConfig in _dao.LoadAvailableTimesheetConfigurationsForSelectedPeriod(_payrollPeriod).Where(tc => tc.ConfigurationType == type).OrderBy(tc => tc.Name))
            {
                CreateTemplateButton(timesheetConfig.Name, timesheetConfig, ref left, true);
            }

            Utils.RefreshFont(pnlTemplatesButtons);
        }
        // ReSharper restore PossibleMultipleEnumeration

        protected void CreateTemplateButton(string name, object tag, ref int left, bool allowClose)
        {
            // Each card carries its configuration in Tag, and both of its events are wired to this
            // view's handlers.
            TemplateCardControl ctlTemplate = new TemplateCardControl();
            ctlTemplate.TemplateName = name;
            ctlTemplate.Tag = tag;
            ctlTemplate.Location = new Point(left, 0);
            ctlTemplate.AllowClose = allowClose;
            ctlTemplate.UCControlSelected += ctlTemplate_UCControlSelected;
            ctlTemplate.UCControlDeleted += ctlTemplate_UCControlDeleted;
            pnlTemplatesButtons.Controls.Add(ctlTemplate);
            // Each next card starts 10 pixels after the previous one; cards 120 wide land at x =
            // 0, 130 and 260.
            left += (ctlTemplate.Width + 10);
            ctlTemplate = null;
        }

        #endregion

        #region Events
        /// <summary>
        /// A card with a null Tag is the Default card, so LoadTemplate receives null and restores
        /// the standard layout.
        /// </summary>
        protected void ctlTemplate_UCControlSelected(object sender, EventArgs e)
        {
            TemplateCardControl ctlTemplate = (TemplateCardControl)sender;
            TimesheetConfiguration template = null;

            if (ctlTemplate.Tag != null)
            {
                template = (TimesheetConfiguration)ctlTemplate.Tag;
            }

            LoadTemplate(template);
        }

        protected virtual void ctlTemplate_UCControlDeleted(object sender, EventArgs e)
        {
            TemplateCardControl ctlTemplate = (TemplateCardControl)sender;
            // Only cards created with AllowClose true carry a configuration in Tag.
            TimesheetConfiguration template =  (TimesheetConfiguration) ctlTemplate.Tag;
            DeleteTemplate(template);
        }

        #region Show Panels

        /// <summary>
        /// Each toggle flips one panel's visibility and passes the other panel's current state
        /// through unchanged.
        /// </summary>
        protected void pnlShowConfig_Click(object sender, EventArgs e)
        {
            ShowPanels(!pnlConfig.Visible, pnlTemplates.Visible);
        }

        protected void pnlShowTemplates_Click(object sender, EventArgs e)
        {
            ShowPanels(pnlConfig.Visible, !pnlTemplates.Visible);
        }

        /// <summary>
        /// Resizing re-applies the current visibility so ShowPanels can lay the panels out again
        /// for the new size.
        /// </summary>
        protected void EmployeePayrollView_Resize(object sender, EventArgs e)
        {
            ShowPanels(pnlConfig.Visible, pnlTemplates.Visible);
        }
        #endregion

        #endregion

        #endregion

        #region Setup

        protected override void EmployeeAdd()
        {
            AddEmployeeRow(false, false);
        }

        /// <summary>
        /// The employee argument is not used; RemoveEmployeeRow decides which row is removed.
        /// </summary>
        protected override void EmployeeDelete(EmployeeLeaverViewModel employee)
        {
            RemoveEmployeeRow();
        }
        #endregion

        #region Grouping

        /// <summary>
        /// Each combo item pairs a caption with the grid field name that SetGrouping receives.
        /// "None" maps to an empty string. HideTextEditor limits the user to choosing from the
        /// list.
        /// </summary>
        protected virtual void SetUpGroupCombo()
        {

            cboGroup.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            cboGroup.Properties.Items.Clear();
         
            cboGroup.Properties.Items.Add(new ComboboxItem("None", string.Empty));
            cboGroup.Properties.Items.Add(new ComboboxItem("Code", colEmployeesCode.FieldName));
            cboGroup.Properties.Items.Add(new ComboboxItem("Department", colEmployeesDepartment.FieldName));
            cboGroup.Properties.Items.Add(new ComboboxItem("Account Group", colEmployeesAccountGroup.FieldName));
           
           cboGroup.SelectedIndex = 0;

        }

        #region BugEvents

        /// <summary>
        /// A null value becomes an empty string and any other value becomes its string form.
        /// Handled is set so the editor keeps this value as parsed.
        /// </summary>
        private void repositoryItemComboBox_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            //Quick fix to mitigate a grid grouping issue
            if (e.Value == null)
            {
                e.Value = "";
            }
            else
            {
                e.Value = e.Value.ToString();
            }
            e.Handled = true;
        }

        /// <summary>
        /// Editing is cancelled only for the column whose field name is "AccountGroup"; every other
        /// column opens its editor normally.
        /// </summary>
        private void view_ShowingEditor(object sender, DevExpress.Xpf.Grid.ShowingEditorEventArgs e)
        {
            //Disable the grid column grouping editing where it gets the onscreen column headings wrong
            if (e.Column.FieldName == "AccountGroup")
            {
                e.Cancel = true;
            }

        }

        #endregion

        protected void cboGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item's Value, a field name or an empty string, is passed on as the
            // grouping field.
            SetGrouping(grvEmployees, Convert.ToString((cboGroup.SelectedItem as ComboboxItem).Value));
        }

        /// <summary>
        /// After the base class groups the view, the account group column is hidden. The combo is
        /// then moved to the item whose Value matches fieldName. If no item matches, the combo is
        /// left as it is.
        /// </summary>
        protected override void SetGrouping(GridView gridView, string fieldName)
        {
            base.SetGrouping(gridView, fieldName);
            colEmployeesAccountGroup.Visible = false;

            foreach (ComboboxItem cbi  in cboGroup.Properties.Items)
            {
                if (cbi.Value.ToString() == fieldName)
                {
                    // Assigning SelectedItem can raise cboGroup_SelectedIndexChanged, which calls
                    // back into this method with the same field. On that pass the item is already
                    // selected, so the loop ends without assigning it again.
                    if (ReferenceEquals(cboGroup.SelectedItem, cbi))
                    {
                        break;
                    }

                    cboGroup.SelectedItem = cbi;                  
                    break;
                }
            }
        }

        protected override void SortGrid(GridView gridView, GridColumn column, bool ascending)
        {
            if (gridView == null)
            {
                return;
            }

            // On views other than the employee grid, only columns with VisibleIndex 1 or lower are
            // passed on to the base sort; all others are ignored.
            if (gridView != grvEmployees)
            {
                if (column.VisibleIndex <= 1)
                {
                    base.SortGrid(gridView, column, ascending);
                }

                return;
            }

            // BeginDataUpdate and EndDataUpdate wrap all the sort changes in try/finally, so the
            // grid refreshes once, including after the early return when the view has no columns.
            gridView.BeginDataUpdate();
            
            try
            {
                if (gridView.Columns.Count == 0)
                {
                    return;
                }

                gridView.ClearSorting();

                // Sorting by code also sets the matching direction on the colEmployeesCodeSort
                // column, in addition to the code column itself.
                if (column == colEmployeesCode)
                {
                    gridView.Columns[colEmployeesCodeSort.FieldName].SortOrder = (ascending ? ColumnSortOrder.Ascending : ColumnSortOrder.Descending);
                }

                GridColumn columnUnSort = gridView.Columns[column.FieldName];

                if (columnUnSort != null)
                {
                    columnUnSort.SortOrder = (ascending ? ColumnSortOrder.Ascending : ColumnSortOrder.Descending);                  
                }

                // When the DId column exists, name, DId and timestamp are each set ascending after
                // the chosen column. Any of them that is the chosen column is skipped, so its
                // chosen direction is kept.
                if (gridView.Columns[colEmployeesDId.FieldName] != null)
                {
                    if (column.FieldName != colEmployeesName.FieldName)
                    {
                        gridView.Columns[colEmployeesName.FieldName].SortOrder = ColumnSortOrder.Ascending;
                    }

                    if (column.FieldName != colEmployeesDId.FieldName)
                    {
                        gridView.Columns[colEmployeesDId.FieldName].SortOrder = ColumnSortOrder.Ascending;
                    }

                    if (column.FieldName != colEmployeesTimeStamp.FieldName)
                    {
                        gridView.Columns[colEmployeesTimeStamp.FieldName].SortOrder = ColumnSortOrder.Ascending;
                    }
                }

                _colLastSort = column;
            }
            finally
            {
                gridView.EndDataUpdate();
            }
        }
        #endregion

        #region pnlShowConfig Events
        private void pnlShowConfig_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void pnlShowConfig_MouseUp(object sender, MouseEventArgs e)
        {
        }

        // ReSharper disable UnusedParameter.Local
        private void pnlShowConfig_MouseMove(object sender, MouseEventArgs e)
        // ReSharper restore UnusedParameter.Local
        {
        }
        #endregion

        #region Validation

        /// <summary>
        /// A positive PFID identifies a piece-pay field. Any other field is identified by its
        /// DisplayNo, so PFID 7 gives "7", and PFID 0 with DisplayNo 3 gives "3".
        /// </summary>
        protected string GetFieldId(TimesheetField field)
        {
            if (field.PFID > 0)
            {
                return field.PFID.ToString(); // Piece Pay
            }

            return field.DisplayNo.ToString();
        }

        /// <summary>
        /// Keys have the form "employeeUId.fieldId"; employee "E12" with field "P|3" gives
        /// "E12.P|3".
        /// </summary>
        protected string BuildValidationKey(string employeeUId, string timesheetFieldId)
        {
            return employeeUId + "." + timesheetFieldId;
        }

        protected string BuildValidationKey(string employeeUId, string timesheetFieldId, bool parent)
        {
            // The P| or C| prefix keeps a parent error and a child error for the same employee and
            // field under separate keys.
            string id = parent ? "P|" : "C|";
            return BuildValidationKey(employeeUId, id + timesheetFieldId);
        }

        /// <summary>
        /// By default only the parent entry is added. Passing child true as well adds two entries
        /// that differ only in their prefix.
        /// </summary>
        protected void AddValidationErrors(string employeeUId, string timesheetFieldId, string error, bool parent = true, bool child = false, bool maxValueWarning = false)
        {
            if (parent)
            {
                AddValidationError(employeeUId, timesheetFieldId, error, true, maxValueWarning);
            }

            if (child)
            {
                AddValidationError(employeeUId, timesheetFieldId, error, false, maxValueWarning);
            }
        }

        protected void AddValidationError(string employeeUId, string timesheetFieldId, string error, bool parent = true, bool maxValueWarning = false)
        {
            string key = BuildValidationKey(employeeUId, timesheetFieldId, parent);

            // The first error stored under a key is kept, and later messages for the same key are
            // ignored until it is removed.
            if (!_validationErrors.Select(x => x.Item1).Contains(key))
            {
                _validationErrors.Add(new Tuple<string, string, bool>(key, error, maxValueWarning));
            }
        }

        /// <summary>
        /// Unlike adding, removal clears both the parent and child entries by default.
        /// </summary>
        protected void RemoveValidationErrors(string employeeUId, string timesheetFieldId, bool parent = true, bool child = true)
        {
            if (parent)
            {
                RemoveValidationError(employeeUId, timesheetFieldId, true);
            }

            if (child)
            {
                RemoveValidationError(employeeUId, timesheetFieldId, false);
            }
        }

        protected void RemoveValidationError(string employeeUId, string timesheetFieldId, bool parent)
        {
            string key = BuildValidationKey(employeeUId, timesheetFieldId, parent);

            if (_validationErrors.Select(x => x.Item1).Contains(key))
            {
                // RemoveAll drops every tuple with the key.
                _validationErrors.RemoveAll(x => x.Item1 == key);
            }
        }

        #endregion

        #region Datagrid Tool Tip Display

        private void ttpController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Tooltips are produced only over the employees grid, and only while at least one
            // validation error is stored.
            if (e.SelectedControl != grdEmployees)
            {
                return;
            }

            if (_validationErrors.Count == 0)
            {
                return;
            }

            string toolTipText = string.Empty;

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = grvEmployees.CalcHitInfo(e.ControlMousePosition);

            if (hitInfo.InRow && hitInfo.Column != null)
            {
                // The lookup key is built from the row's UId and the hit column's Name using the
                // two-argument overload, which adds no P|/C| prefix itself. When no entry matches,
                // e.Info stays unset and no tooltip appears.
                string employeeUId = grvEmployees.GetRowCellValue(hitInfo.RowHandle, colEmployeesUId).ToString();

                if (_validationErrors.Select(x => x.Item1).Contains(BuildValidationKey(employeeUId, hitInfo.Column.Name)))
                {
                    toolTipText = _validationErrors.First(x => x.Item1 == BuildValidationKey(employeeUId, hitInfo.Column.Name)).Item2;

                    SuperToolTipSetupArgs args2 = new SuperToolTipSetupArgs();
                    args2.Title.Text = string.Empty;
                    args2.Contents.Text = toolTipText;
                    e.Info = new ToolTipControlInfo();
                    // The object identity combines hit area, row handle and field name, so each
                    // cell counts as a separate tooltip target.
                    e.Info.Object = hitInfo.HitTest + hitInfo.RowHandle.ToString() + hitInfo.Column.FieldName;
                    e.Info.ToolTipType = ToolTipType.SuperTip;
                    e.Info.SuperTip = new SuperToolTip();
                    e.Info.SuperTip.Setup(args2);
                }
            }
        }

        #endregion

        #region Change Date

        private void dteEmployeesChangedDateBox_Leave(object sender, EventArgs e)
        {
            string uId = _employeesGridView.GetRowCellValue(grvEmployees.FocusedRowHandle, _colEmployeesUId).ToString();
            GetEmployeePayrollViewModel(uId);
            
            // The cell is read before and after PostEditor commits the editor's value to the row,
            // so IsDirty is set only when the date really changed.
            DateTime oldValue = Convert.ToDateTime(grvEmployees.GetRowCellValue(grvEmployees.FocusedRowHandle, colChangeDate));
            grvEmployees.PostEditor();
            DateTime newValue = Convert.ToDateTime(grvEmployees.GetRowCellValue(grvEmployees.FocusedRowHandle, colChangeDate));

            if (!oldValue.Equals(newValue))
            {
                IsDirty = true;
            }
        }

        protected EmployeePayrollViewModel GetEmployeePayrollViewModel(string employeeUId)
        {
            // Returns null when no employee has this UId. SingleOrDefault throws if more than one
            // does.
            return _allEmployees.Where(ee => ee.UId == employeeUId).SingleOrDefault();
        }

        private void chkDisplayDateChange_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox affects the change-date elements only in the standard view.
            if (IsStandard())
            {
                SetChangeDateElementsVisibility(chkDisplayDateChange.Checked);
            }
        }

        private void dteDateChanged_EditValueChanged(object sender, EventArgs e)
        {
            // An empty or whitespace-only box is stored as DateTime.MinValue, not null. Clearing a
            // period whose date was null therefore counts as a change and sets IsDirty.
            DateTime newValue = string.IsNullOrWhiteSpace(dteDateChanged.Text) ? DateTime.MinValue : Convert.ToDateTime(dteDateChanged.Text);

            DateTime? oldValue = _payrollPeriod.DateChanged;
            _payrollPeriod.DateChanged = newValue;

            if (!oldValue.Equals(newValue))
            {
                IsDirty = true;
            }
        }

        private void CopyProperties(Object src, Object dest)
        {
            // Only a public field named "Field" on the source is copied, and only into a writable
            // property of the same name on the destination.
            foreach (var srcProperty in src.GetType().GetFields().Where(p => p.Name == "Field"))
            {
                var dstField = dest.GetType().GetProperty(srcProperty.Name);
                if (null != dstField && dstField.CanWrite)
                {
                    dstField.SetValue(dest, srcProperty.GetValue(src), null);
                }
            }
        }
        #endregion

        #region Unknown
        private void employeeBindingSource_CurrentChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region Get ProductType
        public ProductCodeType GetProductType()
        {
            if (_dao.SelectedPayrollPeriod.ProductCode != null)
            {
                // The product code is lowercased and trimmed before lookup. A null code or any
                // code not listed as Enterprise gives Premium.
                if (ProductCodes.Contains(ProductCodeType.Enterprise, _dao.SelectedPayrollPeriod.ProductCode.ToLower().Trim()))
                {
                    return ProductCodeType.Enterprise;
                }
            }
            return ProductCodeType.Premium;
        }
        #endregion
        private void dteEmployeesDateBox_Closed(object sender, ClosedEventArgs e)
        {
            // Focus goes back to the employees grid once the date dropdown closes.
            _employeesGrid.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer-created components are disposed only on an explicit dispose, before the
            // base class cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
