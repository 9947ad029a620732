/*
 * Filters the employee list for display, styles and controls the payroll grids, and validates and
 * saves timesheet values for the selected payroll period. SelectEmployees copies matching,
 * non-deleted rows from _allEmployees into _selectedEmployees, which DisplayGrid binds to
 * grdEmployees. Valid rebuilds _validationErrors, and GridView_RowCellStyle reads that list to
 * colour failing cells. Save calls Valid first and stops if it fails. Otherwise SaveEmployee
 * rebuilds each employee's PeriodData from view-model values stored under "P|" and "C|" keys, and
 * _dao.SavePayrollPeriod then persists the period. When that succeeds, the dirty flags are
 * cleared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RemotePayrollEntryComponents.Log;
using RemotePayrollEntryComponents.UI.Helpers;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using RemoteEntryWebModels;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.Utils;

namespace RemotePayrollEntryComponents.UI
{
    public partial class EmployeePayrollView : SearchView, IEmployeePayrollView, IRemoteEntryView
    {
        #region Override Methods - Search Selection, Displaying
        protected override void SelectEmployees(int searchType, string searchText)
        {
            // Clearing first makes each search replace the previous selection. Deleted rows are
            // skipped before the match test, so they never reappear whatever the search text.
            _selectedEmployees.Clear();
            foreach (EmployeePayrollViewModel pwEmp in _allEmployees.Where(ee => !ee.Deleted))
            {
                if (IsSearchMatch(searchType, searchText, pwEmp.Employee))
                {
                    _selectedEmployees.Add(pwEmp);
                }
            }
            DisplayEmployees();
        }
        protected override void DisplayGrid(bool refocus)
        {
            // The grid is rebound only when it points at a different list. When SelectEmployees
            // has changed the same list in place, RefreshData alone makes the grid show the new
            // contents.
            if (grdEmployees.DataSource != _selectedEmployees)
            {
                grdEmployees.DataSource = _selectedEmployees;
            }
            grvEmployees.RefreshData();
        }
        protected override void DisplayTitle()
        {
            // Both totals count distinct DId values, so several rows for one employee count once.
            // For example, three selected rows where two share a DId give a displayed total of 2.
            int displayedTotal = _selectedEmployees.DistinctBy(ee => ee.DId).Count();
            int employeeTotal = _allEmployees.DistinctBy(ee => ee.DId).Count();
            _title = "Payroll Entry - ";
            if (_template != null)
            {
                _title += _template.Name;
            }
            else
            {
                _title += "Default";
            }
            DisplayTitle(displayedTotal, employeeTotal);
        }
        #endregion

        #region Public Grid Events - Control Events Definition + DataBind
        protected void chkEmployeesCheckBox_EditValueChanged(object sender, EventArgs e)
        {
        }

        protected void dteEmployeesDateBox_EditValueChanged(object sender, EventArgs e)
        {
        }

        protected void dteEmployeesDateBox_Leave(object sender, EventArgs e)
        {
            // PostEditor commits the value still held in the open date editor to the row before
            // the refresh. Without it, RefreshScreen would repaint from the old value.
            grvEmployees.PostEditor();
            RefreshScreen();
            ClearHint();
        }

        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            // Employee rows are coloured by the shared helper using the leaver and new-starter
            // columns. The other grids alternate two background colours. Any exception raised
            // while styling is ignored, so painting carries on.
            try
            {
                if (gridView == grvEmployees)
                {
                    GridView_RowStyleEmployee(gridView, e, row, isOdd, colEmployeesIsLeaver, colEmployeesIsNew);
                }
                else
                {
                    e.Appearance.BackColor = isOdd ? Colours.RPEDarkWhite : Colours.RPELightWhite;
                }
            }
            catch { }
        }
        protected override void GridView_RowCellStyle(GridView gridView, RowCellStyleEventArgs e, GridColumn column, int row, bool isOdd)
        {
            if (gridView == grvEmployees)
            {
                // The row's UId and the column name form the key looked up in _validationErrors.
                // Only Item1 is compared, so entries whose third item is true are highlighted as
                // well, even though Valid does not count them as failures.
                string employeeUId = Convert.ToString(grvEmployees.GetRowCellValue(row, colEmployeesUId));
                string validationKey = BuildValidationKey(employeeUId, column.Name);
                if (_validationErrors.Select(x => x.Item1).Contains(validationKey))
                {
                    e.Appearance.BackColor = Color.Pink;
                }
            }
            else if (gridView == grvPayRates) 
            {
                // A pay-rate row with a null hours value gets a dark background here. The same
                // null test is used in GridView_ShowingEditor and GridView_CustomRowCellEdit, so
                // that cell cannot be edited and uses the empty editor.
                if (column == colPayRatesHoursShown && grvPayRates.GetRowCellValue(row, colPayRatesHoursShown) == null)
                {
                    e.Appearance.BackColor = Colours.RPEDarkWhite;
                }
            }
            // Cell checks against the original data run only when the helper holds a DAO. They
            // cover the name column and any column whose name matches the Code of an entry in
            // _allColumns, and they pass along the view model found by the row's UId.
            if (OriginalDataHelper.Singleton.Instance.originalDAO != null)
            {
                if (e.Column.Name.Equals("colEmployeesName") || _allColumns.Where(x => x.Code == e.Column.Name).ToList().Count > 0)
                {
                    EmployeePayrollViewModel pwEmployee = _allEmployees.Where(x => x.UId == _employeesGridView.GetRowCellValue(row, "UId").ToString()).ToList()[0];
                    OriginalDataHelper.Singleton.Instance.GridCellCheck((RemotePayrollEntryComponents.Dao.PayrollDao)_dao, gridView, e, column, row, pwEmployee, nodata);
                }
            }
        }

        protected override void GridView_ShowingEditor(GridView gridView, GridColumn column, int row, System.ComponentModel.CancelEventArgs e)
        {
            // Because this is an else-if chain, a pay-rates column at visible index 0 is governed
            // only by _canShowEdit. The null-hours test below applies to the other pay-rates
            // columns.
            if (gridView != grvEmployees && column.VisibleIndex == 0)
            {
                e.Cancel = !_canShowEdit;
            }
            else if (gridView == grvPayRates)
            {
                if (column == colPayRatesHoursShown && grvPayRates.GetRowCellValue(row, colPayRatesHoursShown) == null)
                {
                    e.Cancel = true;
                }
            }
        }

        protected override void GridView_CustomRowCellEdit(GridView gridView, GridColumn column, int row, CustomRowCellEditEventArgs e)
        {
            if (gridView == grvPayRates)
            {
                if (column == colPayRatesHoursShown && grvPayRates.GetRowCellValue(row, colPayRatesHoursShown) == null)
                {
                    e.RepositoryItem = _emptyGridEditor;
                }
            }
        }

        protected override void GridView_FocusedRowChanged(GridView gridView, int row)
        {
            // In the pay element, variation and rate grids, focus landing on the name column is
            // moved to the Shown column of the same grid. Focus in the employee grid is left where
            // it is.
            if (gridView != grvEmployees)
            {
                if (gridView == grvPayElements)
                {
                    if (gridView.FocusedColumn == colPayElementsName)
                    {
                        gridView.FocusedColumn = colPayElementsShown;
                    }
                }
                else if (gridView == grvPayVariations)
                {
                    if (gridView.FocusedColumn == colPayVariationsName)
                    {
                        gridView.FocusedColumn = colPayVariationsShown;
                    }
                }
                else if (gridView == grvPayRates)
                {
                    if (gridView.FocusedColumn == colPayRatesName)
                    {
                        gridView.FocusedColumn = colPayRatesShown;
                    }
                }
            }
        }
        protected override void GridView_DoubleClick(GridView gridView, GridColumn column, int row, bool isLeftButton)
        {
            // An authorised period ignores double-clicks entirely, so neither the Shown toggle nor
            // adding and removing rows can happen.
            if (_dao.SelectedPayrollPeriod.Status == PayrollStatus.Authorised)
            {
                return;
            }
            if (gridView == grvPayElements)
            {
                // The row's current Shown value is inverted before the call. A row that is showing
                // therefore hides its code column, and a hidden one shows it.
                bool isShowing = !Convert.ToBoolean(grvPayElements.GetRowCellValue(row, colPayElementsShown));
                ShowColumn(gridView, colPayElementsCode, isShowing);
            }
            else if (gridView == grvPayVariations)
            {
                bool isShowing = !Convert.ToBoolean(grvPayVariations.GetRowCellValue(row, colPayVariationsShown));
                ShowColumn(gridView, colPayVariationsCode, isShowing);
            }
            else if (gridView == grvPayRates)
            {
                bool isShowing = !Convert.ToBoolean(grvPayRates.GetRowCellValue(row, colPayRatesShown));
                ShowColumn(gridView, colPayRatesCode, isShowing);
            }
            else if (isLeftButton)
            {
                if (colEmployeesAdd.Visible)
                {
                    AddEmployeeRow();
                }
            }
            else
            {
                if (colEmployeesRemove.Visible)
                {
                    RemoveEmployeeRow();
                }
            }
        }
        #endregion

        #region Public Save and Validation Methods
        public override bool Valid()
        {
            // With validation turned off, every save is treated as valid and _validationErrors is
            // left as it was.
            if (!_validationEnabled)
            {
                return true;
            }

            // A new list is made on every run, so errors from an earlier run disappear once their
            // cause is fixed.
            _validationErrors = new List<Tuple<string, string, bool>>();

            // update each employee
            foreach (Employee employee in _dao.SelectedPayrollPeriod.Employees)
            {
                // Employees come from the DAO's selected period, while the period passed on is
                // _payrollPeriod. ValidEmployee reads neither period field beyond local variables.
                ValidEmployee(_payrollPeriod, employee);
            }

            // update grid
            grvEmployees.RefreshData();

            if (_validationErrors != null)
            {
                // Only entries whose third item is false make validation fail. For example, one
                // entry with true and one with false gives false; two entries both with true gives
                // true.
                return (_validationErrors.Count(x => !x.Item3) == 0);
            }
            else
            {
                return true;
            }
        }
        protected virtual void ValidEmployee(PayrollPeriod payrollPeriod, Employee employee)
        {
            string periodId = payrollPeriod.PID;
            long payrollPeriodId = payrollPeriod.PPID;
            long employeeId = employee.EID;
            // DoEvents lets the window keep processing messages during the loop over every field
            // of every row.
            Application.DoEvents();

            string timesheetFieldId;
            object valueP;
            object valueC;

            // Only this employee's rows that hold data and are not deleted are checked. Read-only
            // fields are never validated.
            foreach (EmployeePayrollViewModel timesheetEmployee in _allEmployees.Where(ee => ee.Employee == employee && ee.HasData() && !ee.Deleted))
            {
                foreach (TimesheetField timesheetField in _timeSheet.TimesheetFields.Where(tf => !tf.ReadOnly))
                {
                    try
                    {
                        // Each field's entered value sits under "P|" plus its PFID and its second
                        // value under "C|". For date types, P is the start and C the end.
                        timesheetFieldId = timesheetField.PFID.ToString();
                        valueP = timesheetEmployee.GetData("P|" + timesheetFieldId);
                        valueC = timesheetEmployee.GetData("C|" + timesheetFieldId);

                        ValidTimeSheetField(timesheetEmployee, timesheetField, valueP, valueC);
                    }
                    catch (Exception ex)
                    {
                        // A failure on one field is logged and shown, and the loop then moves on
                        // to the next field. One bad value does not stop the rest of the employee
                        // from being checked.
                        Logger.LogException(ex);
                        MessageBox.Show("Error saving timsheet item '" + timesheetField.ColumnAlias + "', " + ex.Message);
                    }
                    valueP = null;
                    valueC = null;
                    Application.DoEvents();
                }
            }
        }
        /// <summary>
        /// This overload validates a single cell given its column name. The part after '|' is
        /// taken, so "P|12" and "C|12" both become field 12. Convert.ToInt32 throws on a
        /// non-numeric id. SingleOrDefault yields null when no field has that PFID and throws when
        /// more than one does.
        /// </summary>
        protected virtual void ValidTimeSheetField(EmployeePayrollViewModel timesheetEmployee, string columnName)
        {
            string timesheetFieldId = columnName;
            if (timesheetFieldId.Contains("|"))
            {
                timesheetFieldId = timesheetFieldId.Split('|')[1];
            }
            object valueP = timesheetEmployee.GetData("P|" + timesheetFieldId);
            object valueC = timesheetEmployee.GetData("C|" + timesheetFieldId);
            TimesheetField timesheetField = _timeSheet.TimesheetFields.Where(tf => tf.PFID == Convert.ToInt32(timesheetFieldId)).SingleOrDefault();
            ValidTimeSheetField(timesheetEmployee, timesheetField, valueP, valueC);
        }
        protected virtual void ValidTimeSheetField(EmployeePayrollViewModel timesheetEmployee, TimesheetField timesheetField, object valueP, object valueC)
        {
            string timesheetFieldId = timesheetField.PFID.ToString();

            // Earlier errors for this row and field are removed first, so re-validating one cell
            // replaces its previous result instead of adding to it.
            RemoveValidationErrors(timesheetEmployee.UId, timesheetFieldId);

            // Date and Sickness fields check P against C as a date range. Every other type,
            // including any not listed, checks P against the field's MaxValue.
            if (timesheetField.Type == ElementType.User ||
                timesheetField.Type == ElementType.System ||
                timesheetField.Type == ElementType.Calculated)          // adjustments
            {
                ValidTimeSheetDecimal(timesheetEmployee.UId, timesheetFieldId, valueP, timesheetField.MaxValue);
            }
            else if (timesheetField.Type == ElementType.Quantity)       // quantity
            {
                ValidTimeSheetDecimal(timesheetEmployee.UId, timesheetFieldId, valueP, timesheetField.MaxValue);
            }
            else if (timesheetField.Type == ElementType.Date)           // date
            {
                ValidTimeSheetDate(timesheetEmployee.UId, timesheetFieldId, valueP, valueC);
            }
            else if (timesheetField.Type == ElementType.Sickness)       //sickness
            {
                ValidTimeSheetDate(timesheetEmployee.UId, timesheetFieldId, valueP, valueC);
            }
            else if (timesheetField.Type == ElementType.Salary)         // salary
            {
                ValidTimeSheetDecimal(timesheetEmployee.UId, timesheetFieldId, valueP, timesheetField.MaxValue);
            }
            else if (timesheetField.Type == ElementType.Rate)           // rate
            {
                ValidTimeSheetDecimal(timesheetEmployee.UId, timesheetFieldId, valueP, timesheetField.MaxValue);
            }
            else                                                        // other
            {
                ValidTimeSheetDecimal(timesheetEmployee.UId, timesheetFieldId, valueP, timesheetField.MaxValue);
            }

            valueP = null;
            valueC = null;
            Application.DoEvents();
        }

        /// <summary>
        /// A null value or a MaxValue of 0 skips the check and counts as valid, so 0 means no
        /// limit. A value equal to the maximum passes. For example, with maximum 40, a value of
        /// 42.5 records "Max value = 40" and returns false. A non-numeric value makes
        /// Convert.ToDecimal throw.
        /// </summary>
        protected virtual bool ValidTimeSheetDecimal(string employeeUId, string timesheetFieldId, object value, double maxValue)
        {
            bool isValid = false;

            if (value != null && maxValue != 0)
            {
                decimal actMaxValue = Convert.ToDecimal(maxValue);
                isValid = Convert.ToDecimal(value) <= actMaxValue;
                if (!isValid)
                {
                    AddValidationError(employeeUId, timesheetFieldId, "Max value = " + maxValue.ToString());
                }
            }
            else
            {
                isValid = true;
            }

            return isValid;
        }
        protected virtual bool ValidTimeSheetDate(string employeeUId, string timesheetFieldId, object dateFrom, object dateTo)
        {
            bool isValid = true;

            // Convert.ToDateTime returns DateTime.MinValue for null, which equals
            // default(DateTime) and is turned into null. An empty cell is therefore treated as no
            // date. Taking .Date drops the time, so a start and end on the same day always pass.
            DateTime? dtFrom = Convert.ToDateTime(dateFrom).Date;
            if (dtFrom == default(DateTime))
            {
                dtFrom = null;
            }
            DateTime? dtTo = Convert.ToDateTime(dateTo).Date;
            if (dtTo == default(DateTime))
            {
                dtTo = null;
            }

            // When only one date is present, an error is recorded but isValid stays true. Only the
            // entry in _validationErrors records the problem. When both dates are present and the
            // start is later, for example a start on the 10th and an end on the 8th, false is
            // returned.
            if (dtFrom != null || dtTo != null)
            {
                if (dtFrom == null)
                {
                    AddValidationError(employeeUId, timesheetFieldId, "Start Date required", true, false);
                }
                else if (dtTo == null)
                {
                    AddValidationError(employeeUId, timesheetFieldId, "End Date required", false, false);
                }
                else
                {
                    isValid = dtFrom <= dtTo;
                    if (!isValid)
                    {
                        AddValidationErrors(employeeUId, timesheetFieldId, "Start Date cannot be after End Date");
                    }
                }
            }
            else
            {
                isValid = true;
            }
            return isValid;
        }

        public override bool Save()
        {
            // isSaved stays false on every path except a successful SavePayrollPeriod call,
            // including invalid data and any exception.
            bool isSaved = false;
            try
            {
                // check for all valid
                if (Valid())
                {
                    // Nothing is written unless every row passes validation. A failed check leaves
                    // PeriodData untouched and shows the message below instead.
                    ShowSaving(true);

                    #region Save Employees
                    foreach (Employee employee in _dao.SelectedPayrollPeriod.Employees)
                    {
                        SaveEmployee(_payrollPeriod, employee);
                    }
                    #endregion

                    // The employees' PeriodData has been rebuilt in memory by the loop above. This
                    // call sends the whole period to the DAO in one step.
                    isSaved = _dao.SavePayrollPeriod(_payrollPeriod);

                    if (isSaved)
                    {
                        // set all employee rows as not dirty
                        foreach (EmployeePayrollViewModel ee in _allEmployees.Where(ee => ee.IsDirty))
                        {
                            ee.IsDirty = false;
                        }

                        IsDirty = false;
                    }
                }
                else
                {
                    MessageBox.Show("Errors were found during save. Please correct the highlighted fields then try again", "Save", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch(Exception ex)
            {
                RemotePayrollEntryComponents.Log.Logger.LogException(ex);
                MessageBox.Show(ex.ToString());
            }
            // This call sits after the try/catch rather than inside it. Because the catch does not
            // rethrow, the saving indicator is turned off whether the save was valid, invalid or
            // failed.
            ShowSaving(false);
            return isSaved;
        }

        protected void SaveEmployee(PayrollPeriod payrollPeriod, Employee employee)
        {
            // These identifiers are stamped onto every adjustment, hour, salary and other record
            // built below.
            string periodId = payrollPeriod.PID;
            long payrollPeriodId = payrollPeriod.PPID;
            long employeeId = employee.EID;
            Application.DoEvents();

            string timesheetFieldId;
            object valueP;
            object valueC;

            TimesheetPeriodData employeeTimesheetData = null;
            // clear employee record
            if (employee.PeriodData != null)
            {
                // Entries created in the current mode (IsStandard()) are removed before being
                // rebuilt from the grid. Saving twice therefore does not duplicate them, and
                // entries from the other mode are kept. AccountGroups is reset outright in both
                // modes.
                employeeTimesheetData = employee.PeriodData;
                employeeTimesheetData.AccountGroups = new List<string>();

                if (employeeTimesheetData.Adjustments != null)
                {
                    employeeTimesheetData.Adjustments.RemoveAll(ta => ta.IsStandard == IsStandard());
                }
                if (employeeTimesheetData.Hours != null)
                {
                    employeeTimesheetData.Hours.RemoveAll(th => th.IsStandard == IsStandard());
                }
                if (employeeTimesheetData.Salaries != null)
                {
                    employeeTimesheetData.Salaries.RemoveAll(ts => ts.IsStandard == IsStandard());
                }

                // Holidays, sickness and stat payments are cleared only outside standard mode. A
                // standard save keeps them as they are.
                if (!IsStandard())
                {
                    if (employeeTimesheetData.Holidays != null)
                    {
                        employeeTimesheetData.Holidays.Clear();
                    }
                    if (employeeTimesheetData.Sickness != null)
                    {
                        employeeTimesheetData.Sickness.Clear();
                    }
                    if (employeeTimesheetData.StatPayments != null)
                    {
                        employeeTimesheetData.StatPayments.Clear();
                    }
                }
            }

            Application.DoEvents();
            foreach (EmployeePayrollViewModel timesheetEmployee in _allEmployees.Where(ee => ee.Employee == employee && ee.HasData() && !ee.Deleted))
            {
                bool savedHolidayOrStatSickness = false;

                foreach (TimesheetField timesheetField in _timeSheet.TimesheetFields.Where(tf => !tf.ReadOnly))
                {
                    try
                    {
                        timesheetFieldId = GetFieldId(timesheetField);
                        valueP = timesheetEmployee.GetData("P|" + timesheetFieldId);
                        valueC = timesheetEmployee.GetData("C|" + timesheetFieldId);

                        // A field is written when its P value is present. A Quantity field is also
                        // written when only its C (rate) value is present. PeriodData is created
                        // only at that point, so an employee with nothing entered gets no new
                        // period data.
                        if (!IsTimeSheetValueNull(valueP) || (timesheetField.Type == ElementType.Quantity && !IsTimeSheetValueNull(valueC)))
                        {
                            if (employee.PeriodData == null)
                            {
                                employee.PeriodData = new TimesheetPeriodData();
                            }
                            employeeTimesheetData = employee.PeriodData;

                            if (employeeTimesheetData.AccountGroups == null)
                            {
                                employeeTimesheetData.AccountGroups = new List<string>();
                            }
                            // The row's account group is appended once per field written. A row
                            // with three filled fields therefore adds its group three times.
                            if (timesheetEmployee.GetData("P|AccountGroup") != null)
                            {
                                employeeTimesheetData.AccountGroups.Add(timesheetEmployee.GetData("P|AccountGroup").ToString());
                            }

                            if (timesheetField.Type == ElementType.User ||
                                timesheetField.Type == ElementType.System ||
                                timesheetField.Type == ElementType.Calculated)          // adjustments
                            {
                                SaveEmployeeAdjustment(employeeTimesheetData, timesheetField, periodId, payrollPeriodId, employeeId, valueP);
                            }
                            else if (timesheetField.Type == ElementType.Quantity)       // quantity
                            {
                                SaveEmployeeHours(employeeTimesheetData, timesheetField, periodId, payrollPeriodId, employeeId, valueP, valueC);
                            }
                            else if (timesheetField.Type == ElementType.Date ||
                                timesheetField.Type == ElementType.Holday ||
                                timesheetField.Type == ElementType.Paid ||
                                timesheetField.Type == ElementType.Unpaid)           // date
                            {
                                // The Date, Holiday, Paid and Unpaid fields are saved together in
                                // one call for each row. The flag makes the first matching field
                                // trigger it and the rest skip it.
                                if (!savedHolidayOrStatSickness)
                                {
                                    // For each of these types, the first field of that type in the
                                    // timesheet supplies the values. A missing type contributes
                                    // null.
                                    TimesheetField timesheetFieldDate = _timeSheet.TimesheetFields.Where(tf => tf.Type == ElementType.Date).FirstOrDefault();
                                    object valueDatePaidP = timesheetFieldDate != null ? timesheetEmployee.GetData("P|" + GetFieldId(timesheetFieldDate)) : null;
                                    object valueDatePaidC = timesheetFieldDate != null ? timesheetEmployee.GetData("C|" + GetFieldId(timesheetFieldDate)) : null;

                                    TimesheetField timesheetFieldPaid = _timeSheet.TimesheetFields.Where(tf => tf.Type == ElementType.Paid).FirstOrDefault();
                                    object valuePaid = timesheetFieldPaid != null ? timesheetEmployee.GetData(GetFieldId(timesheetFieldPaid)) : null;

                                    TimesheetField timesheetFieldUnpaid = _timeSheet.TimesheetFields.Where(tf => tf.Type == ElementType.Unpaid).FirstOrDefault();
                                    object valueUnpaid = timesheetFieldUnpaid != null ? timesheetEmployee.GetData(GetFieldId(timesheetFieldUnpaid)) : null;

                                    TimesheetField timesheetFieldHoliday = _timeSheet.TimesheetFields.Where(tf => tf.Type == ElementType.Holday).FirstOrDefault();
                                    object valueHoliday = timesheetFieldHoliday != null ? timesheetEmployee.GetData(GetFieldId(timesheetFieldHoliday)) : null;

                                    SaveEmployeeHolidays(employeeTimesheetData, timesheetField, periodId, payrollPeriodId, employeeId, valueDatePaidP, valueDatePaidC, valuePaid, valueUnpaid, valueHoliday);
                                    savedHolidayOrStatSickness = true;
                                }
                            }
                            else if (timesheetField.Type == ElementType.Sickness)       //sickness
                            {
                                SaveEmployeeSickness(employeeTimesheetData, timesheetField, periodId, payrollPeriodId, employeeId, valueP, valueC);
                            }
                            else if (timesheetField.Type == ElementType.Salary)         // salary
                            {
                                // Salary (annual salary) fields pass their value as the annual
                                // salary and rate (period salary) fields pass it as the period
                                // salary. The other argument is left null.
                                SaveEmployeeSalaries(employeeTimesheetData, timesheetField, periodId, payrollPeriodId, employeeId, valueP, null);
                            }
                            else if (timesheetField.Type == ElementType.Rate)           // rate
                            {
                                // Rate fields reuse the salary saver, with their value in the last
                                // argument and null in the one before it.
                                SaveEmployeeSalaries(employeeTimesheetData, timesheetField, periodId, payrollPeriodId, employeeId, null, valueP);
                            }
                            else                                                        // other
                            {
                                // Any type not matched above, including unlisted ones, is saved as
                                // a stat payment.
                                SaveEmployeeStatPayments(employeeTimesheetData, timesheetField, periodId, payrollPeriodId, employeeId, valueP);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                        MessageBox.Show("Error saving timsheet item '" + timesheetField.ColumnAlias + "', " + ex.Message);
                    }
                    valueP = null;
                    valueC = null;
                    Application.DoEvents();
                }
                valueP = null;
                valueC = null;
                Application.DoEvents();

                // employee dates changed only when not Holidays or Sickness
                if (IsStandard())
                {
                    // When PeriodData is null, employee.PeriodData?.DateChanged is null, which
                    // compares unequal to DateTime.MinValue. The branch is taken and a new
                    // TimesheetPeriodData is created. With several rows for one employee, the last
                    // row's DateChanged is the one kept.
                    if (timesheetEmployee.DateChanged != DateTime.MinValue || employee.PeriodData?.DateChanged != DateTime.MinValue)
                    {
                        if (employee.PeriodData == null)
                        {
                            employee.PeriodData = new TimesheetPeriodData();
                        }
                        employee.PeriodData.DateChanged = timesheetEmployee.DateChanged;
                    }
                }
            }

            // instructions
            SaveInstructions(employee);
        }
        /// <summary>
        /// Convert.ToDecimal turns a null value into 0. IsStandard tags the entry so the next
        /// SaveEmployee in the same mode removes it again before rebuilding.
        /// </summary>
        protected void SaveEmployeeAdjustment(TimesheetPeriodData employeeTimesheetData, TimesheetField timesheetField, string payrollId, long payrollPeriodId, long employeeId, object value)
        {
            if (employeeTimesheetData.Adjustments == null)
            {
                employeeTimesheetData.Adjustments = new List<EmployeeAdjustment>();
            }

            EmployeeAdjustment employeeAdjustment = new EmployeeAdjustment(payrollId, payrollPeriodId, timesheetField.PFID, employeeId, Convert.ToDecimal(value));
            employeeAdjustment.Field = timesheetField;
            employeeAdjustment.IsStandard = IsStandard();
            employeeTimesheetData.Adjustments.Add(employeeAdjustment);
        }
        protected void SaveEmployeeHours(TimesheetPeriodData employeeTimesheetData, TimesheetField timesheetField, string payrollId, long payrollPeriodId, long employeeId, object valueHours, object valueRate)
        {
            // When employeeTimesheetData is null, a new instance is created and assigned only to
            // the parameter. The caller's reference is not changed.
            if (employeeTimesheetData == null || employeeTimesheetData.Hours == null)
            {
                if (employeeTimesheetData == null)
                {
                    employeeTimesheetData = new TimesheetPeriodData();
                }
                employeeTimesheetData.Hours = new List<EmployeeHour>();
            }

            #region Save
            // Hours come from the P value and rate from the C value, and cost is always left null.
            // Missing values stay null rather than becoming 0. For example, P "7.5" with an empty
            // C gives hours 7.5 and a null rate.
            decimal? hours = null;
            decimal? rate = null;
            decimal? cost = null;

            if (valueHours != null)
            {
                hours = Convert.ToDecimal(valueHours);
            }
            if (valueRate != null)
            {
                rate = Convert.ToDecimal(valueRate);
            }

            EmployeeHour employeeHour = new EmployeeHour(payrollId, payrollPeriodId, timesheetField.PFID, employeeId, cost, rate, hours);
            employeeHour.Field = timesheetField;
            employeeHour.IsStandard = IsStandard();
            employeeTimesheetData.Hours.Add(employeeHour);
            #endregion
        }
        #endregion
    }
}
