/*
 * Turns timesheet field definitions into payroll grid columns, shows or hides those columns, and
 * builds the employee rows the grid displays. CreateColumnsFromTimesheet picks a column shape for
 * each field from its ElementType and from IsStandard(), and marks a column selected when the
 * current _timeSheet holds a field with the same PFID. ShowGrid then walks
 * _timeSheet.TimesheetFields, works out each column's code, and applies the Shown flag stored in
 * _allColumns before calling SyncGrids. CreateTimeSheetEmployees fills allEmployeesStore from the
 * payroll period, adds extra rows for account-group splits in the Employee product, and sets each
 * row's AccountGroupDisplay.
 */
using RemoteEntryPayrollModule;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Log;
using RemotePayrollEntryComponents.UI.Windows_Application;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace RemotePayrollEntryComponents.UI
{
    public partial class EmployeePayrollView : SearchView, IEmployeePayrollView, IRemoteEntryView
    {

        #region methods
    
        #region protected methods

        #region EmployeePayrollView methods

        /// <summary>
        /// Passes each field to CreateColumn with a column type, a data type and up to two caption
        /// parts, so date ranges and non-fixed rates get two parts. A field gets no column when its
        /// type's branch is gated on IsStandard() being false and the view is standard. In standard
        /// mode only Variation, Rate, YearToDate and Standard (the last gated on IsStandard() or
        /// ReadOnly) produce columns. The isShown argument is forwarded unchanged to every column.
        /// </summary>
        protected void CreateColumnsFromTimesheet(List<TimesheetField> fields, bool isShown)
        {
            
            // Build column definitions from the time sheet selected element types
            bool fieldIsSelected = false;
            // Stays true once any single field is missing from _timeSheet, even if that field's
            // branch creates no column.
            bool templateFieldNotFoundForThisPeriod = false;

            if (fields != null)
            {
                foreach (TimesheetField field in fields)
                {
                    // With no TimesheetFields on the current timesheet, every field counts as
                    // unselected, so the template notice below fires whenever a template is set.
                    if (this._timeSheet.TimesheetFields == null)
                    {
                        fieldIsSelected = false;
                    }
                    else
                    {
                        fieldIsSelected = this._timeSheet.TimesheetFields.Where(tf => tf.PFID == field.PFID).Count() > 0;
                    }

                    // If TimesheetPreset (template) fields not found in this payroll period,
                    //  keep track of any set up in the template and alert user. 
                    if(fieldIsSelected == false)
                    {
                        // This flag is set before the type checks, so a field that is later
                        // skipped for this view still counts toward the template notice.
                        templateFieldNotFoundForThisPeriod = true;
                    }

                    // PermanentVariation and PermanentVariationAccum are variations only outside
                    // standard mode. In standard mode they fail this test and fall past every
                    // later branch, so they get no column.
                    if (field.Type == ElementType.Variation || 
                        (IsStandard() == false && field.Type == ElementType.PermanentVariation) ||
                        (IsStandard() == false && field.Type == ElementType.PermanentVariationAccum))
                    {
                        /// Variations and Permanent Variations = "V";
                        CreateColumn(field, 
                            PayrollViewColumnType.VariationType, GetFieldId(field),
                            field.ColumnAlias, "", "", field.ReadOnly,
                            "", "", "", false,
                            PayrollViewDataType.DecimalType, fieldIsSelected, isShown, null);
                    }
                    else if (field.Type == ElementType.Rate)
                    {
                        /// Calculator Rate = "C";
                        if (field.FixedRate)
                        {
                            // A fixed rate gets a single editable value column and an empty second
                            // part.
                            CreateColumn(field, 
                                PayrollViewColumnType.RateType, GetFieldId(field), 
                                field.ColumnAlias, "","", field.ReadOnly,
                                "", "", "", false,
                                PayrollViewDataType.DecimalType, fieldIsSelected, isShown, null);   
                        }
                        else
                        {
                            // A non-fixed rate gets a second part captioned "Rate" under the same
                            // alias, read-only whenever the field is.
                            CreateColumn(field, 
                                PayrollViewColumnType.RateType, GetFieldId(field),
                                field.ColumnAlias, "", "", field.ReadOnly, 
                                field.ColumnAlias, "", "Rate", field.ReadOnly,
                                PayrollViewDataType.DecimalType, fieldIsSelected, isShown, null);
                        }
                    }
                    else if (field.Type == ElementType.Shape)
                    {
                        /// Date and Occurance Date Ranges == "D";
                        if (IsStandard() == false)
                        {
                            // Shape fields are handled exactly like DateRange below: a date column
                            // split into "(From)" and "(To)" parts.
                            CreateColumn(field, 
                                PayrollViewColumnType.ElementType, GetFieldId(field),
                                field.ColumnAlias, "", "(From)", field.ReadOnly, 
                                field.ColumnAlias, "", "(To)", field.ReadOnly, 
                                PayrollViewDataType.DateType, fieldIsSelected, isShown, null);
                        }
                    }
                    else if (field.Type == ElementType.DateRange)
                    {
                        if (IsStandard() == false)
                        {
                            /// Date and Occurance Date Ranges == "D";
                            CreateColumn(field, 
                                PayrollViewColumnType.ElementType, GetFieldId(field),
                                field.ColumnAlias, "", "(From)", field.ReadOnly, 
                                field.ColumnAlias, "", "(To)", field.ReadOnly, 
                                PayrollViewDataType.DateType, fieldIsSelected, isShown, null);
                        }
                    }
                    else if (field.Type == ElementType.RecurringOccurrenceVariation || 
                        field.Type == ElementType.OnceOffOccurrenceVariation || 
                        field.Type == ElementType.SubstituteRate ||
                        field.Type == ElementType.Accumulator || 
                        field.Type == ElementType.Balance)
                    {
                        /// Occurrence Variations, Substitute Rates, 
                        ///     Accumulators (BF/CF values) and Balances == "A";
                        if (IsStandard() == false)
                        {
                            // These five types share one plain decimal column and appear only
                            // outside standard mode.
                            CreateColumn(field, PayrollViewColumnType.ElementType,
                                GetFieldId(field), field.ColumnAlias, "", "", field.ReadOnly,
                                "", "", "", false,
                                PayrollViewDataType.DecimalType, fieldIsSelected, isShown, null);
                        }
                    }
                    else if (field.Type == ElementType.YearToDate)
                    {
                        // Year-to-date columns are created in both standard and non-standard
                        // views.
                        CreateColumn(field, PayrollViewColumnType.ElementType,
                            GetFieldId(field), field.ColumnAlias, "", "", field.ReadOnly,
                            "", "", "", false,
                            PayrollViewDataType.DecimalType, fieldIsSelected, isShown, null);
                    }
                    else if (field.Type == ElementType.Standard)
                    {
                        // A Standard field is skipped in a non-standard view unless it is
                        // read-only.
                        if (IsStandard() || field.ReadOnly == true)
                        {
                            CreateColumn(field, PayrollViewColumnType.ElementType,
                                GetFieldId(field), field.ColumnAlias, "", "", field.ReadOnly,
                                "", "", "", false,
                                PayrollViewDataType.DecimalType, fieldIsSelected, isShown, null);
                        }
                    }
                    else if (field.Type == ElementType.NULL_YearToDateReadOnly)
                    {
                        if (IsStandard() == false)
                        {
                            CreateColumn(field, PayrollViewColumnType.ElementType,
                                GetFieldId(field), field.ColumnAlias, "", "", field.ReadOnly,
                                "", "", "", false,
                                PayrollViewDataType.DecimalType, fieldIsSelected, isShown, null);
                        }
                    }
                    else if (field.Type == ElementType.OpeningPaymentPeriod)
                    {
                        if (IsStandard() == false)
                        {
                            int yeartodateyear =
                                this._payrollPeriod.PayrollDate.Year;
                            int nextyeartodateyear = yeartodateyear + 1;
                            // Offers three values: 0 shown as "<blank>", then two financial years.
                            // If PayrollDate falls in year Y, the values are Y labelled "Y/Y+1"
                            // and Y+1 labelled "Y+1/Y+2". The first Format call has no
                            // placeholders, so its year arguments are ignored.
                            RepositoryItemComboBoxIntItem[] items =
                                new RepositoryItemComboBoxIntItem[]
                                {
                                        new RepositoryItemComboBoxIntItem(0, string.Format("<blank>",
                                            yeartodateyear, nextyeartodateyear)),
                                        new RepositoryItemComboBoxIntItem(yeartodateyear, string.Format("{0}/{1}",
                                            yeartodateyear, nextyeartodateyear)),
                                        new RepositoryItemComboBoxIntItem(nextyeartodateyear, string.Format("{0}/{1}",
                                            nextyeartodateyear, (nextyeartodateyear + 1))),
                                };
                            // SingleListType together with the items array makes this a drop-down
                            // column; every other branch passes null for the items.
                            CreateColumn(field, PayrollViewColumnType.ElementType,
                                GetFieldId(field), field.ColumnAlias, "", "", field.ReadOnly,
                                "", "", "", false,
                                PayrollViewDataType.SingleListType, fieldIsSelected, isShown, items);
                        }
                    }
                    else if (field.Type == ElementType.NULL_CommunityServiceHourToDate)
                    {
                        if (IsStandard() == false)
                        {
                            CreateColumn(field, PayrollViewColumnType.ElementType,
                                GetFieldId(field), field.ColumnAlias, "", "", field.ReadOnly,
                                "", "", "", false,
                                PayrollViewDataType.DecimalType, fieldIsSelected, isShown, null);
                        }
                    }
                    else if (IsStandard() == false)
                    {
                        // Any ElementType not named above falls here and gets a plain decimal
                        // column, but only outside standard mode.
                        CreateColumn(field, PayrollViewColumnType.ElementType,
                            GetFieldId(field), field.ColumnAlias, "", "", field.ReadOnly,
                            "", "", "", false,
                            PayrollViewDataType.DecimalType, fieldIsSelected, isShown, null);
                    }
                }
            }

            // The notice is shown once per call, after all columns are built, and only when a
            // template is loaded.
            if (this._template != null && templateFieldNotFoundForThisPeriod)
            {
                MessageBox.Show("One or more pay elements configured in the " +
                    this._template.Name + " template cannot be used this period.", "View Template",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);    
            }
        }

        
        /// <summary>
        /// Visits fields in DisplayNo order, so columns are shown or hidden in their display
        /// sequence. A column with no matching entry in _allColumns is left as it is.
        /// </summary>
        protected void ShowGrid(bool showAll = true)
        {
            try
            {
                // Show or hide columns fetched
                string code = "";
                // A null TimesheetFields makes OrderBy throw, which the catch below logs, so no
                // column changes and SyncGrids is not reached.
                foreach (TimesheetField field in this._timeSheet.TimesheetFields.OrderBy(tf => tf.DisplayNo))
                    { 
                    if (field.Type == RemoteEntryWebModels.ElementType.Rate)
                        { 
                        // A Rate field's column code depends on ShowRate, "C|" or "P|" followed by
                        // the field id. For example, a rate with id X and ShowRate true is looked
                        // up as "C|X".
                        code = ((field.ShowRate ? "C|" : "P|") + GetFieldId(field));
                        }
                    else
                        {
                        code = "P|" + GetFieldId(field);
                        }

                    // SingleOrDefault throws if two columns share a code. That ends the loop early
                    // and skips SyncGrids, with the exception only logged.
                    PayrollViewModel payrollViewModel = _allColumns.Where(cm => cm.Code == code).SingleOrDefault();

                    if (payrollViewModel != null)
                    {
                        ShowColumn(code, payrollViewModel.Shown);
                    }
                }


                // Runs once after all visibility changes, so the grids are synchronised against
                // the final column set.
                SyncGrids();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Null arguments make the overload below fall back to the period's employees and to
        /// _allEmployees.
        /// </summary>
        protected virtual void CreateTimeSheetEmployees()
        {
            CreateTimeSheetEmployees(null, null);
        }

        /// <summary>
        /// Any exception, including a null _payrollPeriod, is logged by the catch rather than
        /// passed to the caller, so a failure can leave the store partly built.
        /// </summary>
        protected virtual void CreateTimeSheetEmployees(List<Employee> employees, List<EmployeePayrollViewModel> allEmployeesStoreVar)
        {
            try
            {
                

                // A period without an employee list leaves allEmployeesStore and _hasEmployees
                // untouched.
                if (this._payrollPeriod.Employees == null)
                {
                    return;
                }

                if (employees == null)
                {
                    employees = this._payrollPeriod.Employees;
                }

                // When no list is passed, allEmployeesStore is the same list object as
                // _allEmployees, so rows added to _allEmployees below also appear in the store.
                if (allEmployeesStoreVar == null)
                {
                    this.allEmployeesStore = this._allEmployees;
                }
                else
                {
                    this.allEmployeesStore = allEmployeesStoreVar;
                }

                foreach (Employee employee in employees)
                {
                    CreateEmployee(employee);
                }

                // Make lists of additional employees to add
                int numberOfEmployees = this.allEmployeesStore == null ? 0 : this.allEmployeesStore.Count;
                // The count is read once before the loop, and the loop runs by index. Rows
                // appended to _allEmployees during the loop are therefore not visited here, and no
                // enumerator is invalidated, but the later foreach loops do see them.
                for (int empIndex = 0; empIndex < numberOfEmployees; empIndex++)
                {
                    EmployeePayrollViewModel emp = this.allEmployeesStore[empIndex];
                    if (GetProductType() == ProductCodeType.Employee)
                    {
                        // First check if we have more than one split and it doesn't exist in our employee list split,
                        // we don't need to show the first, so skip
                        List<EmployeePayrollViewModel> moreTimesheetsToCreate = new List<EmployeePayrollViewModel>();
                        // For several splits, only split 0 is considered. A row is added only when
                        // the employee row has no "P|AccountGroup" value yet, no row in the store
                        // with the same Code already carries that group's name, and the split has
                        // an account group.
                        if (emp.Employee.EmployeeSplits != null && emp.Employee.EmployeeSplits.Count > 1)
                        {
                            // Add timesheet to employees more splits than just the initial one
                            for (int empSplitIndex = 0; empSplitIndex < emp.Employee.EmployeeSplits.Count; empSplitIndex++)
                            {
                                // Only the first split is processed
                                if (empSplitIndex != 0) { break; }
                                // The null check here is redundant; acctGrp is simply the first
                                // split's AccountGroup, possibly null.
                                AccountGroup acctGrp = emp.Employee.EmployeeSplits[empSplitIndex].AccountGroup == null ? null : emp.Employee.EmployeeSplits[empSplitIndex].AccountGroup;
                                // The null test on acctGrp is needed inside the lambda, because
                                // this Where runs before the acctGrp != null condition further
                                // down the same expression.
                                if (this.allEmployeesStore.Where(x => x.Code == emp.Code
                                    && x.GetData("P|AccountGroup") != null && x.GetData("P|AccountGroup").ToString().Equals(acctGrp == null ? null : acctGrp.Name))
                                    .Count() == 0
                                    && emp.GetData("P|AccountGroup") == null
                                    && acctGrp != null) 
                                {
                                    Employee theEmployee = emp.Employee;
                                    CreateEmployeeItem(ref moreTimesheetsToCreate, ref theEmployee,
                                        "AccountGroup", acctGrp.Name, null, null, null, true);
                                }
                            }

                            // moreTimesheetsToCreate is created fresh for each employee, so only
                            // that employee's new rows are appended.
                            foreach (EmployeePayrollViewModel x in moreTimesheetsToCreate)
                            {
                                this._allEmployees.Add(x);
                            }

                            // A multi-split employee skips the single-split handling below, even
                            // when it is new.
                            continue;
                        }

                        // Add timesheet to employees with a split of 1
                        if (emp.IsNew)
                        {
                            Employee theEmp = emp.Employee;
                            // Only rows marked IsNew with no account group data get an extra row
                            // for the first split's group.
                            if ((emp.GetData("P|AccountGroup") == null) 
                                && theEmp.EmployeeSplits != null
                                && theEmp.EmployeeSplits.Count > 0
                                && theEmp.EmployeeSplits[0].AccountGroup != null) 
                            {
                                    CreateEmployeeItem(ref moreTimesheetsToCreate, ref theEmp,
                                        "AccountGroup", theEmp.EmployeeSplits[0].AccountGroup.Name, null, null, null, true);
                                    foreach (EmployeePayrollViewModel x in moreTimesheetsToCreate)
                                    {
                                        this._allEmployees.Add(x);
                                    }
                            }
                        }

                    }
                    else
                    {
                        // Outside the Employee product, the display group comes straight from
                        // Employee.AccountGroup and no extra rows are created.
                        emp.AccountGroupDisplay = emp.Employee.AccountGroup;
                    }
                }

                if (ProductCodeType.Employee == GetProductType())
                {
                    // Temporary hack to fix timesheet split accountgroup name not getting copied from load.
                    foreach (EmployeePayrollViewModel x in this.allEmployeesStore)
                    {
                        // A stored "P|AccountGroup" value always wins over an existing
                        // AccountGroupDisplay. The first split's name is used only when the
                        // display is still null.
                        if (x.GetData("P|AccountGroup") != null)
                        {
                            x.AccountGroupDisplay = x.GetData("P|AccountGroup").ToString();
                        }
                        else
                        {
                            if (x.AccountGroupDisplay == null
                                && x.Employee.EmployeeSplits != null
                                && x.Employee.EmployeeSplits.Count > 0
                                && x.Employee.EmployeeSplits[0].AccountGroup != null)
                            {
                                x.AccountGroupDisplay = x.Employee.EmployeeSplits[0].AccountGroup.Name;
                            }
                        }
                        
                    }
                }

                // Clears IsDirty on every row, including those added above, so the display values
                // set during loading do not mark rows as edited. A null store throws here and is
                // logged by the catch.
                foreach (EmployeePayrollViewModel x in this.allEmployeesStore)
                    {
                    x.IsDirty = false;
                    }

                if (this.allEmployeesStore != null)
                {
                    // _hasEmployees turns false when the store is empty, including after a reload
                    // that empties it.
                    this._hasEmployees = (0 < this.allEmployeesStore.Count);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failed load leaves whatever rows were
                // already created.
                RemotePayrollEntryComponents.Log.Logger.LogException(ex);
            }
        }

        #endregion

        #endregion

        #endregion
    }
    
}
