/*
 * Builds the rows and column definitions of an employee payroll grid. One employee's values are
 * gathered from the timesheet's read-only fields and the employee's period data: adjustments,
 * hours, salaries, account groups, holidays, sickness and statutory payments. Each value is placed
 * into the first row for that employee that lacks the field's code, or into a new row when every
 * row already has it. The employee's rows are appended to `_allEmployees` only when all sections
 * are done. Columns are created as a "P|" parent with an optional "C|" child, linked both ways,
 * and kept in `_allColumns`; duplicate parent codes are ignored.
 */
using RemoteEntryPayrollModule;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Usercontrol for employee payroll datagridview, implements IEmployeePayrollView, IRemoteEntryView
    /// </summary>
    public partial class EmployeePayrollView : SearchView, IEmployeePayrollView, IRemoteEntryView
    {

        #region Method

        /// <summary>
        /// Create employee to grid
        /// </summary>
        /// <paramref name="employee">Employee obj</paramref>
        protected void CreateEmployee(Employee employee)
        {
            // Without a loaded timesheet no rows are built, so the employee is never added to
            // `_allEmployees`.
            if (null == _timeSheet) return;

            Payroll data = new Payroll();
            // `data` begins as an empty Payroll but is replaced by the SingleOrDefault result.
            // That result is null when no payroll has a period on the selected payroll date, and
            // SingleOrDefault throws if more than one payroll has one.
            if (Helpers.OriginalDataHelper.Singleton.Instance.originalDAO != null
                && Helpers.OriginalDataHelper.Singleton.Instance.originalDAO.AccountSettings != null
                && Helpers.OriginalDataHelper.Singleton.Instance.originalDAO.AccountSettings.Payrolls.Count > 0)
            {
                data = Helpers.OriginalDataHelper.Singleton.Instance.originalDAO.AccountSettings.Payrolls.Where(x => x.Periods.Where(o => o.PayrollDate == _dao.SelectedPayrollPeriod.PayrollDate).Count() > 0).SingleOrDefault();
            }

            TimesheetConfiguration config = new TimesheetConfiguration();
            if (null != data && null != data.Periods && data.Periods.Count > 0)
                config = data.Periods[0].TimesheetConfig;

            // The row list begins with one row for the employee. CreateEmployeeItem fills the
            // first row that lacks a field and appends rows as needed, so repeated entries for one
            // field spread over several rows of the same employee.
            List<EmployeePayrollViewModel> employeeVM = new List<EmployeePayrollViewModel>();
            employeeVM.Add(new EmployeePayrollViewModel(employee));

            // Read-only annual-salary fields get the employee's annual salary as both the current
            // and the original value, so these cells never differ from their original.
            foreach (TimesheetField timesheetField in _timeSheet.TimesheetFields.Where(tf => ElementType.SalaryAnnual == tf.Type && tf.ReadOnly))
            {
                CreateEmployeeItem(ref employeeVM, ref employee, GetFieldId(timesheetField), employee.AnnualSalary, null, employee.AnnualSalary, null, true);
            }

            // Read-only calculated-currency fields are filled the same way, with the standard
            // hourly rate as both current and original value.
            foreach (TimesheetField timesheetField in _timeSheet.TimesheetFields.Where(tf => ElementType.CalculatedCurrency == tf.Type && tf.ReadOnly))
            {
                CreateEmployeeItem(ref employeeVM, ref employee, GetFieldId(timesheetField), employee.StdHourlyRate, null, employee.StdHourlyRate, null, true);
            }

            if (employee.PeriodData == null)
            {
                // `nodata` is a member flag. This method only ever sets it to true and never
                // clears it, so it stays set for later employees built by this method.
                nodata = true;

                // Only the first split's account group is shown, and only when that split has one.
                if (employee.EmployeeSplits != null && employee.EmployeeSplits.Count > 0 && employee.EmployeeSplits[0].AccountGroup != null)
                    CreateEmployeeItem(ref employeeVM, ref employee, "AccountGroup", employee.EmployeeSplits[0].AccountGroup.Name, null, null, null, true);
            }
            else
            {
                //Reference the data from old caches
                Employee oldEmployee = Helpers.OriginalDataHelper.Singleton.Instance.GetOriginalEmployee(_dao.SelectedPayrollPeriod.PayrollDate, employee);
                // `oldPeriodData` is null when there is no original employee or it has no period
                // data. It is the source that every original-value lookup below searches.
                TimesheetPeriodData oldPeriodData = oldEmployee != null && oldEmployee.PeriodData != null ? oldEmployee.PeriodData : null;


                #region -- CreateEmployeeItem for adjustment --


                if (employee.PeriodData.Adjustments != null) // if not null
                {
                    // Only adjustments whose IsStandard matches the current view mode are shown.
                    // Grouping by field key lets `index` count occurrences of one field, so the
                    // nth entry is matched with the nth original entry for that field. For
                    // example, two adjustments for key K get index 0 and 1.
                    foreach (var searchGroup in employee.PeriodData.Adjustments.Where(td => td.IsStandard == IsStandard()).GroupBy(g => g.Field.UniqueIdentifierKey))
                    {
                        int index = 0;
                        foreach (EmployeeAdjustment adjustment in searchGroup.Where(td => td.IsStandard == IsStandard()))
                        {
                            //Find and match the idex of employee in original data
                            EmployeeAdjustment originalAdjustment = (EmployeeAdjustment)OriginalDataHelper.Singleton.Instance.GetOriginalValueByCriteria<EmployeeAdjustment>
                               (_dao, employee.EID.ToString(), adjustment, oldPeriodData,
                                "Adjustments", index, value => value.Field.UniqueIdentifierKey == adjustment.Field.UniqueIdentifierKey, IsStandard());

                            // When no original adjustment is found, the original value is passed
                            // as a null decimal, so the cell has no original to compare with.
                            CreateEmployeeItem(ref employeeVM, ref employee, GetFieldId(adjustment.Field), adjustment.Value, null, originalAdjustment != null ? originalAdjustment.Value : (decimal?)null, null, true);
                            ++index;
                        }
                    }
                }

                #endregion

                #region -- CreateEmployeeItem for hour --

                if (employee.PeriodData.Hours != null) // if not null
                {
                    // Hours are grouped and indexed like adjustments. Here the lookup criteria
                    // also filter originals by the standard flag, so originals from the other mode
                    // are never matched.
                    foreach (var searchGroup in employee.PeriodData.Hours.Where(td => td.IsStandard == IsStandard()).GroupBy(g => g.Field.UniqueIdentifierKey))
                    {
                        int index = 0;
                        foreach (EmployeeHour hour in searchGroup.Where(td => td.IsStandard == IsStandard()))
                        {
                            //Find and match the idex of employee in original data
                            EmployeeHour originalHour = (EmployeeHour)OriginalDataHelper.Singleton.Instance.GetOriginalValueByCriteria<EmployeeHour>
                               (_dao, employee.EID.ToString(), hour, oldPeriodData,
                                "Hours", index, td => td.IsStandard == IsStandard() && td.Field.UniqueIdentifierKey == hour.Field.UniqueIdentifierKey, IsStandard());

                            // Hours go in the parent cell and pay rate in the child cell of the
                            // same field. For example, 7.5 hours at 12.00 sets "P|id" to 7.5 and
                            // "C|id" to 12.00, with the original hours and rate beside them.
                            CreateEmployeeItem(ref employeeVM, ref employee, GetFieldId(hour.Field), hour.Hours, hour.PayRate, originalHour != null ? originalHour.Hours : (decimal?)null, originalHour != null ? originalHour.PayRate : (decimal?)null, true);
                            ++index;
                        }
                    }
                }

                #endregion

                #region -- CreateEmployeeItem for salary --

                if (employee.PeriodData.Salaries != null) // if not null
                {
                    foreach (var searchGroup in employee.PeriodData.Salaries.Where(ts => ts.IsStandard == IsStandard()).GroupBy(g => g.Field.UniqueIdentifierKey))
                    {
                        int index = 0;
                        foreach (EmployeeSalary salary in searchGroup.Where(td => td.IsStandard == IsStandard()))
                        {
                            // The salary's timesheet field is found by exact key. If none matches,
                            // the first field with the same product ID and element type is used.
                            // SingleOrDefault throws if two fields share the key.
                            TimesheetField field = _timeSheet.TimesheetFields.Where(tf => tf.UniqueIdentifierKey == salary.Field.UniqueIdentifierKey).SingleOrDefault();
                            if (null == field)
                            {
                                field = _timeSheet.TimesheetFields.Where(tf => tf.ProductID == salary.Field.ProductID && tf.Type == salary.Field.Type).FirstOrDefault();
                            }

                            //Find and match the idex of employee in original data
                            EmployeeSalary originalSalary = (EmployeeSalary)OriginalDataHelper.Singleton.Instance.GetOriginalValueByCriteria<EmployeeSalary>
                               (_dao, employee.EID.ToString(), salary, oldPeriodData,
                                "Salaries", 0, value => value.Field.UniqueIdentifierKey == salary.Field.UniqueIdentifierKey, IsStandard());

                            // A salary with no matching timesheet field is left out of the grid.
                            // The field's type picks the annual or the period amount, and the same
                            // choice is applied to the original salary so both values are of the
                            // same kind.
                            if (null != field)
                            {
                                CreateEmployeeItem(ref employeeVM, ref employee, GetFieldId(salary.Field),
                                    field.Type == ElementType.SalaryAnnual ? salary.AnnualSalary : salary.PeriodSalary,
                                    null,
                                    originalSalary != null ? (field.Type == ElementType.SalaryAnnual ? originalSalary.AnnualSalary : originalSalary.PeriodSalary) : (decimal ?)null,
                                    null,
                                    true);
                            }
                            ++index;
                        }
                    }
                }

                #endregion


                // The sections below run only when the view is not in standard mode.
                if (!IsStandard())
                {
                    // Account groups are shown only for the Workforce product type.
                    if (ProductCodeType.Workforce == GetProductType())
                    {
                        // If at least one entry is non-empty, every entry of AccountGroups is
                        // added. Each lands in the next row lacking "AccountGroup", so two groups
                        // take the first and second rows. Otherwise the first split's group is
                        // used as in the no-data case.
                        if (employee.PeriodData.AccountGroups != null && employee.PeriodData.AccountGroups.Where(x => x != "").Count() > 0)
                        {
                            // Dual Account 

                            foreach (String accGroup in employee.PeriodData.AccountGroups)
                                CreateEmployeeItem(ref employeeVM, ref employee, "AccountGroup", accGroup, null, null, null, true);
                        }
                        else
                        {
                            //Single Account first splits
                            if (employee.EmployeeSplits != null && employee.EmployeeSplits.Count > 0 && employee.EmployeeSplits[0].AccountGroup != null)
                                CreateEmployeeItem(ref employeeVM, ref employee, "AccountGroup", employee.EmployeeSplits[0].AccountGroup.Name, null, null, null, true);
                        }
                        
                    }

                    #region -- CreateEmployeeItem for holiday --

                    // Holidays are not grouped. Each holiday's original is found by field key
                    // alone, and CreateEmployeeHoliday then places it in a row by its own rules
                    // rather than through CreateEmployeeItem.
                    if (employee.PeriodData.Holidays != null) // if not null
                    {
                        foreach (EmployeeHoliday holiday in employee.PeriodData.Holidays)
                        {
                            EmployeeHoliday originalHoliday = (EmployeeHoliday)OriginalDataHelper.Singleton.Instance.GetOriginalValueByCriteria<EmployeeHoliday>
                               (_dao, employee.EID.ToString(), holiday, oldPeriodData,
                                "Holidays", 0, value => value.Field.UniqueIdentifierKey == holiday.Field.UniqueIdentifierKey, IsStandard());
                            CreateEmployeeHoliday(ref employeeVM, ref employee, holiday.Field, holiday, originalHoliday);
                        }
                    }

            #endregion

                    #region -- CreateEmployeeItem for sickness --

                    // Sickness entries are grouped and indexed like hours, with the start date in
                    // the parent cell and the end date in the child cell. Original dates are null
                    // when no match is found.
                    if (employee.PeriodData.Sickness != null) // if not null
                    {
                        foreach (var searchGroup in employee.PeriodData.Sickness.GroupBy(g => g.Field.UniqueIdentifierKey))
                        {
                            int index = 0;
                            foreach (EmployeeSickness sickness in searchGroup.ToList())
                            {
                                //Find and match the idex of employee in original data
                                EmployeeSickness originalSickness = (EmployeeSickness)OriginalDataHelper.Singleton.Instance.GetOriginalValueByCriteria<EmployeeSickness>
                                   (_dao, employee.EID.ToString(), sickness, oldPeriodData,
                                    "Sickness", index, value => value.Field.UniqueIdentifierKey == sickness.Field.UniqueIdentifierKey, IsStandard());

                                CreateEmployeeItem(ref employeeVM, ref employee, GetFieldId(sickness.Field),
                                    sickness.StartDate,
                                    sickness.EndDate,
                                    originalSickness != null ? originalSickness.StartDate : (DateTime ?)null,
                                    originalSickness != null ? originalSickness.EndDate : (DateTime ?)null,
                                    true);

                                ++index;
                            }
                        }
                    }

            #endregion

                    #region -- CreateEmployeeItem for statPayment --

                    // Statutory payments are grouped and indexed like adjustments and store a
                    // single value in the parent cell.
                    if (employee.PeriodData.StatPayments != null) // if not null
                    {
                        foreach (var searchGroup in employee.PeriodData.StatPayments.GroupBy(g => g.Field.UniqueIdentifierKey))
                        {
                            int index = 0;
                            foreach (EmployeeStatPayment statPayment in searchGroup.ToList())
                            {
                                //Find and match the idex of employee in original data
                                EmployeeStatPayment originalStatPayment = (EmployeeStatPayment)OriginalDataHelper.Singleton.Instance.GetOriginalValueByCriteria<EmployeeStatPayment>
                                   (_dao, employee.EID.ToString(), statPayment, oldPeriodData,
                                    "StatPayments", index, value => value.Field.UniqueIdentifierKey == statPayment.Field.UniqueIdentifierKey, IsStandard());

                                CreateEmployeeItem(ref employeeVM, ref employee, GetFieldId(statPayment.Field), statPayment.Value, null, originalStatPayment != null ? originalStatPayment.Value : (decimal?)null, null, true);

                                ++index;
                            }
                        }
                    }
                }

                #endregion

            }

            // Rows reach `_allEmployees` only after every section has run, in creation order with
            // the first row first. If an exception is thrown above, none of this employee's rows
            // are added.
            foreach (EmployeePayrollViewModel empVM in employeeVM)
            {
                _allEmployees.Add(empVM);
            }

        }

        /// <summary>
        /// Process holiday entry and put proper timesheetfield value to employeeVM
        /// </summary>
        /// <paramref name="employees">reference to EmployeePayrollViewModel List</paramref>
        /// <paramref name="employee">reference to timesheet field data</paramref>
        /// <paramref name="holiday">holiday obj</paramref>
        /// <paramref name="originalHoliday">Original holiday obj with no modificaa</paramref>
        private void CreateEmployeeHoliday(ref List<EmployeePayrollViewModel> employees, ref Employee employee, TimesheetField field, EmployeeHoliday holiday, EmployeeHoliday originalHoliday = null)
        {
            // Every write in this method overwrites defaults.
            bool overWriteDefault = true;
            // Only the first timesheet field of each holiday-related type is used. A type with no
            // field simply leaves its holiday values out.
            TimesheetField startDateField = _timeSheet.TimesheetFields.FirstOrDefault(tf => tf.Type == ElementType.Date);
            TimesheetField taxYearField = _timeSheet.TimesheetFields.FirstOrDefault(tf => tf.Type == ElementType.HolidayTaxYear);
            TimesheetField taxPeriodField = _timeSheet.TimesheetFields.FirstOrDefault(tf => tf.Type == ElementType.HolidayTaxPeriod);
            TimesheetField daysOrHoursField = _timeSheet.TimesheetFields.FirstOrDefault(tf => tf.Type == ElementType.HolidayDaysHours);

            EmployeePayrollViewModel emplVM = null;
            // The holiday goes into the first row with no value for the Date field. With no Date
            // field, `emplVM` stays null, so every holiday gets a new row of its own.
            if (null != startDateField)
            {
                emplVM = employees.FirstOrDefault(e => !e.Contains(GetFieldId(startDateField)));
            }

            if (null != emplVM)
            {
                if (null != startDateField)
                {
                    // Start and end dates share the Date field's column, with the start in the
                    // parent cell and the end in the child cell.
                    emplVM.SetData("P|" + GetFieldId(startDateField), holiday.StartDate, originalHoliday?.StartDate, overWriteDefault);
                    emplVM.SetData("C|" + GetFieldId(startDateField), holiday.EndDate, originalHoliday?.EndDate, overWriteDefault);                    
                }

                if (null != taxYearField)
                {
                    // In an existing row, the tax year is written only when the holiday has one,
                    // so an empty value does not overwrite the cell.
                    if(null != holiday.TaxYear)
                        emplVM.SetData("P|" + GetFieldId(taxYearField), holiday.TaxYear, originalHoliday?.TaxYear, overWriteDefault);

                    // Tax period is written only when the timesheet also has a tax period field.
                    if (null != holiday.TaxPeriod && null != taxPeriodField)
                        emplVM.SetData("P|" + GetFieldId(taxPeriodField), holiday.TaxPeriod, originalHoliday?.TaxPeriod, overWriteDefault);
                }

                if (null != daysOrHoursField)
                {
                    // The days-or-hours amount is written whenever its field exists, even if the
                    // value is null.
                    emplVM.SetData("P|" + GetFieldId(daysOrHoursField), holiday.HolidayNumberOfDaysOrHours, originalHoliday?.HolidayNumberOfDaysOrHours, overWriteDefault);
                }
            }
            else
            {
                // When every row already holds a holiday date, a new row is built from the
                // employee and filled from the same fields.
                EmployeePayrollViewModel eVM = new EmployeePayrollViewModel(employee);

                if (null != startDateField)
                {
                    eVM.SetData("P|" + GetFieldId(startDateField), holiday.StartDate, originalHoliday?.StartDate, overWriteDefault);
                    eVM.SetData("C|" + GetFieldId(startDateField), holiday.EndDate, originalHoliday?.EndDate, overWriteDefault);
                }

                if (null != taxYearField)
                {
                    eVM.SetData("P|" + GetFieldId(taxYearField), holiday.TaxYear, originalHoliday?.TaxYear, overWriteDefault);
                    eVM.SetData("C|" + GetFieldId(taxYearField), holiday.TaxPeriod, originalHoliday?.TaxPeriod, overWriteDefault);
                }

                if (null != daysOrHoursField)
                {
                    eVM.SetData("P|" + GetFieldId(daysOrHoursField), holiday.HolidayNumberOfDaysOrHours, originalHoliday?.HolidayNumberOfDaysOrHours, overWriteDefault);
                }

                // The new row joins the caller's list, which CreateEmployee later copies into
                // `_allEmployees`.
                employees.Add(eVM);
            }
        }

        /// <summary>
        /// Process employee data and put proper timesheetfield value to employeeVM
        /// </summary>
        protected void CreateEmployeeItem(ref List<EmployeePayrollViewModel> employees, ref Employee employee, string dataCode, object valueParent, object valueChild = null, object originalValueParent = null, object originalValueChild = null, bool overWriteDefault = false)
        {
            // Nothing is placed when both values are null, so a missing amount neither takes up a
            // row nor creates one.
            if (null == valueParent && null == valueChild) return;

            string dId = null;
            // Rows are scanned in order, and the first one without `dataCode` receives the values.
            // For example, a second hour entry for field K skips row 0, which already has K, and
            // goes to row 1, or to a new row if there is no row 1.
            foreach (EmployeePayrollViewModel vm in employees)
            {
                // `dId` ends up as the last row's DId, so any new row shares the identifier of the
                // employee's existing rows.
                dId = vm.DId;

                if (!vm.Contains(dataCode))
                {
                    // In an existing row, only non-null values are written, so a null child never
                    // clears an existing child cell.
                    if (valueParent != null) vm.SetData("P|" + dataCode, valueParent, originalValueParent, overWriteDefault);
                    if (valueChild != null) vm.SetData("C|" + dataCode, valueChild, originalValueChild, overWriteDefault);
                    // The method returns right after the first fill, so one call places its value
                    // into exactly one row.
                    return;
                }
            }

            // `dId` is still null only when the list is empty or the last row has no DId. In that
            // case the string of a default-constructed Guid is used.
            if (null == dId) dId = new Guid().ToString();
            EmployeePayrollViewModel employeeVM = new EmployeePayrollViewModel(employee);
            employeeVM.DId = dId;
            // A new row always gets the parent cell, even when `valueParent` is null and only the
            // child is non-null.
            employeeVM.SetData("P|" + dataCode, valueParent, originalValueParent, overWriteDefault);
            if (valueChild != null) employeeVM.SetData("C|" + dataCode, valueChild, originalValueChild, overWriteDefault);
            // Appending to the caller's list through the `ref` parameter lets later calls find
            // this row and fill it before creating another.
            employees.Add(employeeVM);
            employeeVM = null;
        }

        /// <summary>
        /// Convert input data to employee payroll view model and add employee payroll view model to employee payroll view model collection 
        /// </summary>
        /// <paramref name="code"></paramref>
        /// <paramref name="nameParent">parent setter</paramref>
        /// <paramref name="aliasParent">parent setter</paramref>
        /// <paramref name="extraTextParent">parent setter</paramref>
        /// <paramref name="readOnlyParent">parent setter</paramref>
        /// <paramref name="nameChild">child setter</paramref>
        /// <paramref name="aliasChild">child setter</paramref>
        /// <paramref name="extraTextChild">child setter</paramref>
        /// <paramref name="readOnlyChild">child setter</paramref>
        /// <paramref name="dataType">data type setter(s)</paramref>
        /// <paramref name="isAvailable"></paramref>
        /// <paramref name="isShown"></paramref>
        protected void CreateColumn(TimesheetField timesheetField, PayrollViewColumnType type, string code,
                                    string nameParent, string aliasParent, string extraTextParent, bool readOnlyParent,
                                    string nameChild, string aliasChild, string extraTextChild, bool readOnlyChild,
                                    PayrollViewDataType dataType, bool isAvailable, bool isShown, object[] values = null)
        {
            // A code whose parent column "P|code" already exists is ignored, so repeated calls for
            // the same field add no duplicate columns.
            if (0 < _allColumns.Where(cm => cm.Code == "P|" + code).Count()) return;
            PayrollViewModel payrollViewParentModel = CreateParentColumn(timesheetField, type, code, nameParent, aliasParent, extraTextParent, readOnlyParent, dataType, isAvailable, isShown, values);
            _allColumns.Add(payrollViewParentModel);
            // `nameChild` must not be null. An empty name means the column has no child, and a
            // non-empty one adds a linked "C|" column after the parent.
            if (0 < nameChild.Length) CreateChildColumn(timesheetField, type, code, nameChild, aliasChild, extraTextChild, readOnlyChild, dataType, isAvailable, isShown, values, payrollViewParentModel);
        }

        /// <summary>
        /// Helper to CreateColumn method
        /// Convert input data to employee payroll view model and add employee payroll view model to employee payroll view model collection 
        /// </summary>
        private PayrollViewModel CreateParentColumn(TimesheetField timesheetField, PayrollViewColumnType type, string code, string nameParent, string aliasParent, string extraTextParent, bool readOnlyParent, PayrollViewDataType dataType, bool isAvailable, bool isShown, object[] values)
        {
            // The parent column's code carries the "P|" prefix, matching the keys
            // CreateEmployeeItem writes into rows.
            return CreateColumn(timesheetField, type, "P|" + code, nameParent, aliasParent, extraTextParent, readOnlyParent, dataType, isAvailable, isShown, values);
        }

        /// <summary>
        /// Helper to CreateColumn method
        /// Convert input data to employee payroll view model and add employee payroll view model to employee payroll view model collection 
        /// </summary>
        /// <paramref name="parentColumn">to add to</paramref>
        private void CreateChildColumn(TimesheetField timesheetField, PayrollViewColumnType type, string code, string nameChild, string aliasChild, string extraTextChild, bool readOnlyChild, PayrollViewDataType dataType, bool isAvailable, bool isShown, object[] values, PayrollViewModel parentColumn)
        {
            // The child uses the "C|" prefix and the same field, type and values as its parent.
            PayrollViewModel payrollViewChildModel = CreateColumn(timesheetField, type, "C|" + code, nameChild, aliasChild, extraTextChild, readOnlyChild, dataType, isAvailable, isShown, values);
            // Parent and child are linked in both directions, and the child is added to
            // `_allColumns` after the parent so it follows it.
            parentColumn.Child = payrollViewChildModel;
            payrollViewChildModel.Parent = parentColumn;
            _allColumns.Add(payrollViewChildModel);
        }

        /// <summary>
        /// Helper to CreateColumn method
        /// Convert input data to employee payroll view model and add employee payroll view model to employee payroll view model collection 
        /// </summary>
        /// <returns>employee payroll view model</returns>
        protected PayrollViewModel CreateColumn(TimesheetField timesheetField, PayrollViewColumnType type, string code, string name, string alias, string extraText, bool readOnly, PayrollViewDataType dataType, bool isAvailable, bool isShown, object[] values = null)
        {
            // `name`, `alias` and `extraText` must not be null. A blank alias falls back to the
            // trimmed name, so alias "  " with name " Basic " gives "Basic". An unavailable column
            // gets " (Unavailable)" appended, so an empty extra text becomes "(Unavailable)", and
            // it is always read-only.
            return new PayrollViewModel
            {
                Field = timesheetField,
                Code = code,
                ColumnType = type,
                Name = name.Trim(),
                Alias = 0 < alias.Trim().Length ? alias.Trim() : name.Trim(),
                ExtraText = isAvailable ? extraText.Trim() : (extraText.Trim() + " (Unavailable)").Trim(),
                ReadOnly = readOnly || !isAvailable,
                DataType = dataType,
                Values = values,
                Shown = isShown
            };
        }

        /// <summary>
        /// Retrieve PayrollViewModel of specified type from collection of available columns
        /// </summary>
        /// <paramref name="type">enum PayrollViewColumnType</paramref>
        /// <returns>list of PayrollViewModel</returns>
        protected List<PayrollViewModel> GetAvailableColumns(PayrollViewColumnType type)
        {
            List<PayrollViewModel> result = new List<PayrollViewModel>();
            // Only columns of the given type with an empty ParentCode are returned. They are
            // copied into a new list, so callers can change that list without changing
            // `_allColumns`.
            foreach (PayrollViewModel column in _allColumns.Where(cm => cm.ColumnType == type && cm.ParentCode.Length == 0))
            {
                result.Add(column);
            }
            return result;
        }

        #endregion
    }
}
