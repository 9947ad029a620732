/*
 * Detects and highlights payroll values the user has edited by comparing them with an original
 * copy of the payroll data, which is held in the Singleton's originalDAO. Grid cell-style handlers
 * call GridCellCheck, which chooses a comparison by the runtime type name of the row's model
 * object and either compares the values itself or passes them to HasEmployeeFieldChanged. Form
 * controls go through InputFieldValidatedCheck, which first reads and normalises the control's own
 * value. Both find the original employee through GetOriginalEmployee, and every path ends in
 * CheckValueHasChanged; a changed cell or control is then painted with the changed colour pair.
 * originalDAO must be set before any check can report a change, and while it is null the checks
 * return false or null.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Dao;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RemotePayrollEntryComponents.UI.Helpers
{
    /// <summary>
    /// Outer holder for the changed-cell colours, the grid field names and the static control
    /// helpers; all comparison logic lives in the nested Singleton.
    /// </summary>
    public class OriginalDataHelper
    {
        /// <summary>
        /// This foreground and the background below are the only styling applied to a changed
        /// value, both to grid cells through e.Appearance and to form controls directly.
        /// </summary>
        public static readonly Color GRID_CELL_CHANGED_FORCOLOR = Color.FromArgb(0, 0, 0);
        public static readonly Color GRID_CELL_CHANGED_BACKCOLOR = Color.FromArgb(255, 191, 191);
        public const String GRID_FIELD_EMPLOYEE_GUID = "UId";
        /// <summary>
        /// GridCellCheck reads the employee id from the grid column with this field name in the row
        /// passed to it.
        /// </summary>
        public const String GRID_FIELD_EMPLOYEEID = "EId";
        /// <summary>
        /// Single shared instance whose methods all read the same _origDao, so setting originalDAO
        /// once affects every later check from any caller.
        /// </summary>
        public sealed class Singleton
        {
            private PayrollDao _origDao { get; set; }
            /// <summary>
            /// Created by the static initializer; the constructor is private, so Instance is the
            /// only way to reach it.
            /// </summary>
            static readonly Singleton instance = new Singleton();
            private Singleton() { }
            public static Singleton Instance
            {
                get { return instance; }
            }
            /// <summary>
            /// Setting this to null turns the checks off: HasEmployeeFieldChanged and GridCellCheck
            /// then return false, and GetOriginalValueByCriteria returns null.
            /// </summary>
            public PayrollDao originalDAO
            {
                get
                {
                    return _origDao;
                }
                set
                {
                    _origDao = value;
                }
            }
            /// <summary>
            /// Finds the original copy of the employee in the selected period, reads the original
            /// value of the named field, and normalises both sides for a few special fields before
            /// passing them to CheckValueHasChanged. It returns false when there is no original
            /// data, no empId or no matching employee, but true when field is blank. It throws when
            /// _dao is null or when the original data has no payroll for the selected date.
            /// </summary>
            public bool HasEmployeeFieldChanged(PayrollDao _dao, String empId, String empCode, String field, Object currentVal)
            {
                if (_origDao == null)
                {
                    return false;
                }
                else
                {
                    if (_dao == null) { throw new Exception("the main DAO Model is null"); }
                    if (empId == null || empId.Trim().Equals("")) { return false; }
                    if (field == null || field.Trim().Equals("")) { return true; }

                    // These are the original payrolls that have a period on the selected period's
                    // PayrollDate; only the first one, and the date of its first period, is used
                    // below.
                    List<Payroll> payrolls = _origDao.AccountSettings.Payrolls.Where(x => x.Periods.Where(y => y.PayrollDate == _dao.SelectedPayrollPeriod.PayrollDate).Count() > 0).ToList();
                    Employee emp = null;
                    if (_dao.SelectedPayrollPeriod.Employees != null)
                    {
                        // The current employee is picked either by a positive EID whose text
                        // equals empId or by a non-blank Code equal to empCode. If neither
                        // matches, FirstOrDefault passes null, GetOriginalEmployee returns null,
                        // and the result is false.
                        if (payrolls != null && payrolls.Count > 0 && payrolls[0].Periods != null && payrolls[0].Periods.Count > 0)
                        {
                            //get original employee from the employee list based on employeeid that selected from main dao
                            emp = GetOriginalEmployee(PayrollDate: payrolls[0].Periods[0].PayrollDate,
                                                          employee:_dao.SelectedPayrollPeriod.Employees.FirstOrDefault(x => (x.EID>0 && x.EID.ToString() == empId ) || (!String.IsNullOrWhiteSpace(x.Code) && x.Code == empCode)));
                            if (emp == null)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Original data that exists but has no payroll for this date is
                            // treated as an error, not as "unchanged".
                            throw new Exception("Unable to find the selected payroll period in the original data");
                        }
                    }
                    else
                    {
                        return false;
                    }
                    string origVal =null;
                    // field is lower-cased, so grid field names and column names match without
                    // regard to case; each case maps the field to the property that holds its
                    // original value.
                    switch (field.ToLower())
                    {
                        // Both spellings read the employee's Dept property.
                        case "department":
                        case "dept":
                            origVal = Utils.GetPropValue(emp, "Dept") == null ? null : Utils.GetPropValue(emp, "Dept").ToString().Trim();
                            break;
                        case "forename1":
                            origVal = Utils.GetPropValue(emp, "Forename") == null ? null : Utils.GetPropValue(emp, "Forename").ToString().Trim();
                            break;
                        case "forename2":
                            origVal = Utils.GetPropValue(emp, "Forename2") == null ? null : Utils.GetPropValue(emp, "Forename2").ToString().Trim();
                            break;
                        // An instruction maps to EmploymentDetails.Notes; when EmploymentDetails
                        // is null, origVal stays null, so any non-empty current value counts as
                        // changed.
                        case "instruction":
                            if (emp.EmploymentDetails == null) { break; }
                            origVal = Utils.GetPropValue(emp.EmploymentDetails, "Notes") == null ? null : Utils.GetPropValue(emp.EmploymentDetails, "Notes").ToString().Trim();
                            break;
                        // Rebuilds the display name as "Surname Forename", followed by a space and
                        // the first character of BasicDetails.Forename2 when that is non-empty.
                        // Example: Smith, John, Paul gives "Smith John P"; with an empty Forename2
                        // the result is "Smith John".
                        case "name":
                        case "colemployeesname":
                            string forename = emp.Forename == null ? null : emp.Forename.ToString().Trim();
                            string forename2 = emp.BasicDetails != null && emp.BasicDetails.Forename2 != null && !emp.BasicDetails.Forename2.ToString().Equals("") ? " " + (emp.BasicDetails.Forename2.Length > 1 ? emp.BasicDetails.Forename2.Substring(0, 1) : emp.BasicDetails.Forename2) : "";
                            string surname = emp.Surname == null ? null : emp.Surname.ToString().Trim();
                            if (surname == null) { surname = ""; }
                            if (forename2 == null) { forename2 = ""; }
                            if (forename == null) { forename = ""; }
                            origVal = surname.ToString() + " " + forename.ToString() + forename2.ToString();
                            break;
                        case "leavedate":
                            if (emp.EmploymentDetails == null) { break; }
                            origVal = Utils.GetPropValue(emp.EmploymentDetails, "EndDate") == null ? null : Utils.GetPropValue(emp.EmploymentDetails, "EndDate").ToString().Trim();
                            break;
                        // Both sides become the strings "True" or "False", so a bool original and
                        // a grid showing "Yes" can compare equal. A missing EmploymentDetails or a
                        // null LeaverPayAgain counts as "False". Example: an original of true and
                        // a cell of "yes " both become "True", so the value is unchanged.
                        case "payagain":
                            if (emp.EmploymentDetails != null)
                            {
                                origVal = Utils.GetPropValue(emp.EmploymentDetails, "LeaverPayAgain") == null ? null : Utils.GetPropValue(emp.EmploymentDetails, "LeaverPayAgain").ToString().Trim();
                                if(origVal == null) { origVal = "False"; }
                            }
                            else
                            {
                                origVal = "False";
                            }
                            if (currentVal!=null)
                            {
                                //format the grid value for bool
                                if (currentVal.ToString().ToLower().Trim().Equals("yes") || currentVal.ToString().ToLower().Trim().Equals("true"))
                                {
                                    currentVal = "True";
                                }
                                else
                                {
                                    currentVal = "False";
                                }
                            }
                            else
                            {
                                currentVal = "False";
                            }
                            break;
                        // Any other field is read from the employee by the field name itself, and
                        // both sides become trimmed strings, so "5 " and "5" compare equal.
                        default:
                            origVal = Utils.GetPropValue(emp, field) == null ? null : Utils.GetPropValue(emp, field).ToString().Trim();
                            currentVal = currentVal == null ? null : currentVal.ToString().Trim();
                            break;
                    }


                    // CheckValueHasChanged compares with object Equals, so both values must have
                    // the same type to be equal; the string conversions above provide that for
                    // these fields.
                    return CheckValueHasChanged(origVal, currentVal);
                }
            }
            /// <summary>
            /// Keeps failOnNullcompare false, so a cell that has neither a model object nor a value
            /// is treated as unchanged.
            /// </summary>
            public bool GridCellCheck(PayrollDao _dao, GridView gridView, RowCellStyleEventArgs e, GridColumn column, int row, Object modelObject, bool nodata)
            {
                return GridCellCheck(_dao, gridView, e, column, row, modelObject, nodata, false);
            }

            /// <summary>
            /// Decides whether one grid cell differs from the original data and, if it does, paints
            /// it through e.Appearance and returns true. The compared cell value is read through
            /// e.RowHandle, while the employee id and some field values are read from the separate
            /// row argument, so the two are expected to refer to the same row.
            /// </summary>
            public bool GridCellCheck(PayrollDao _dao, GridView gridView, RowCellStyleEventArgs e, GridColumn column, int row, Object modelObject, bool nodata, Boolean failOnNullcompare)
            {
                if (originalDAO == null)
                {
                    return false;
                }
                else
                {
                    if (_dao == null) { throw new Exception("the main DAO Model is null"); }
                    
                    String empId = null;
                    String val = null;
                    bool changed = false;
                    Object currentRow = gridView.GetRow(e.RowHandle);
                    Object currentVal = e.Column.View.GetRowCellValue(e.RowHandle, column);
                    // A column counts as numeric only when its type name is exactly Decimal; in
                    // such columns a 0 is treated as empty below.
                    bool isNumeric = (e.Column.ColumnType != null && e.Column.ColumnType.Name == "Decimal") ? true : false;

                    Object empIdVal = gridView.GetRowCellValue(row, GRID_FIELD_EMPLOYEEID);
                    if (empIdVal != null) { empId = empIdVal.ToString(); }

                    // With no model object, any value counts as a change, except "0" in a Decimal
                    // column or "0.0" in any column. Example: a new row with a Decimal cell of 0
                    // is unchanged, while 12.5 is changed.
                    if (modelObject == null && currentVal != null)
                    {
                        if ((!isNumeric || !currentVal.ToString().Equals("0")) && (!currentVal.ToString().Equals("0.0")))
                        {
                            changed = true;
                        }
                    }
                    else if (modelObject == null && currentVal == null && !failOnNullcompare)
                    {
                        // When both the model object and the cell are null, the cell is unchanged
                        // unless failOnNullcompare asks for such cells to be flagged.
                        changed = false;
                    }
                    else if (modelObject == null && currentVal == null && failOnNullcompare)
                    {
                        changed = true;
                    }
                    else
                    {
                        // The comparison is chosen by the exact runtime type name of the model
                        // object, so any type not listed below goes to the default case.
                        String modelObjName = modelObject.GetType().Name.ToString();
                        switch (modelObjName)
                        {

                            //Leaver details
                            case "EmployeeLeaverViewModel":
                                // Leaver and instruction rows need the employee id, because
                                // HasEmployeeFieldChanged uses it to match the original employee.
                                if (empId == null) { throw new Exception("Employee ID could not be found in the current row (" + row + ")"); }
                                
                                EmployeeLeaverViewModel empLeaverModel = (EmployeeLeaverViewModel)modelObject;
                                // The trimmed cell text under the column's FieldName is compared,
                                // and the same FieldName serves as the field key in
                                // HasEmployeeFieldChanged.
                                val = gridView.GetRowCellValue(row, column.FieldName) == null ? null : gridView.GetRowCellValue(row, column.FieldName).ToString().Trim();
                                changed = HasEmployeeFieldChanged(_dao, empId, empLeaverModel.Code, column.FieldName, val);
                                break;
                            case "EmployeePayrollViewModel":
                                EmployeePayrollViewModel empViewModel = (EmployeePayrollViewModel)modelObject;
                                //employee name, risk area that appears together both in payroll and leaver
                                if (e.Column.Name.Equals("colEmployeesName"))
                                {
                                    // The name column is compared with the rebuilt "Surname
                                    // Forename Initial" original before the IsNew test, so it is
                                    // checked on every row.
                                    changed = HasEmployeeFieldChanged(_dao, empId, empViewModel.Code, "colEmployeesName", e.Column.View.GetRowCellValue(e.RowHandle, column));
                                    break;
                                }
                                else if (!gridView.GetRowCellValue(e.RowHandle, "IsNew").ToString().ToLower().Equals("false")) { break; } //if existing record

                                // Only rows whose IsNew cell reads "false" get here; other rows
                                // stay unchanged. The original value comes from the view model's
                                // own backup, stored under the column name with "_ORIG" appended,
                                // for example colX becomes colX_ORIG.
                                Object origVal = empViewModel.GetData(e.Column.Name + "_ORIG"); //get val from backup list

                                //convert null values to zero if numeric
                                if (isNumeric)
                                {
                                    // In Decimal columns both sides are parsed to decimal, with
                                    // null as zero, so null against 0 is unchanged, and 10.0
                                    // against 10 compares equal because decimal equality ignores
                                    // scale.
                                    origVal = origVal != null ? decimal.Parse(origVal.ToString()) : decimal.Zero;
                                    currentVal = currentVal != null ? decimal.Parse(currentVal.ToString()) : decimal.Zero;
                                }

                                changed = CheckValueHasChanged(origVal, currentVal);
                                break;

                            //For Hour tab
                            case "EmployeeHour":
                                // Hour rows compare only the colHours and colAmount cells against
                                // the model's Hours and PayRate, both as decimals with null or
                                // blank counting as 0; when the row property is null, the cell
                                // stays unchanged.
                                RemoteEntryWebModels.EmployeeHour hourModel = (RemoteEntryWebModels.EmployeeHour)modelObject;
                                if (e.Column.Name.Equals("colHours"))
                                {
                                    if (Utils.GetPropValue(currentRow, "Hours") != null)
                                    {
                                        decimal? hourVal = hourModel != null && hourModel.Hours.HasValue ? hourModel.Hours : 0;
                                        // Example: model Hours of null and a row Hours of "0" give
                                        // 0 against 0, so unchanged; model Hours of 7.5 and a row
                                        // Hours of 8 are changed.
                                        var intVal = decimal.Parse(Utils.GetPropValue(currentRow, "Hours") != null && !Utils.GetPropValue(currentRow, "Hours").ToString().Equals("") ? Utils.GetPropValue(currentRow, "Hours").ToString() : "0");
                                        if (hourVal != intVal)
                                        {
                                            changed = true;
                                        }
                                    }
                                }
                                if (e.Column.Name.Equals("colAmount"))
                                {
                                    if (Utils.GetPropValue(currentRow, "Amount") != null)
                                    {
                                        // The Amount cell is compared with the model's PayRate.
                                        decimal? amountVal = hourModel != null && hourModel.PayRate.HasValue ? hourModel.PayRate : 0;
                                        var intVal = decimal.Parse(Utils.GetPropValue(currentRow, "Amount") != null && !Utils.GetPropValue(currentRow, "Amount").ToString().Equals("") ? Utils.GetPropValue(currentRow, "Amount").ToString() : "0");
                                        if (amountVal != intVal)
                                        {
                                            changed = true;
                                        }
                                    }
                                }
                                break;
                            case "EmployeeAdjustment":
                                // Adjustment rows check only colAmount, and only when the row's
                                // PayDedName is non-null; the model's Value and the cell are both
                                // parsed as decimals, with null as 0.
                                RemoteEntryWebModels.EmployeeAdjustment empAdj = (RemoteEntryWebModels.EmployeeAdjustment)modelObject;
                                if (e.Column.Name.Equals("colAmount"))
                                {
                                    if (Utils.GetPropValue(currentRow, "PayDedName") != null)
                                    {
                                        decimal intVal = decimal.Parse(empAdj != null && !(empAdj.Value == null) ? empAdj.Value.ToString() : "0");
                                        decimal newAdjValue = decimal.Parse(currentVal != null ? currentVal.ToString() : "0") ;
                                        if (newAdjValue != intVal)
                                        {
                                            changed = true;
                                        }
                                    }
                                }
                                break;
                            case "EmployeeInstructionViewModel":

                                if (empId == null) { throw new Exception("Employee ID could not be found in the current row (" + row + ")"); }
                                EmployeeInstructionViewModel EmpInstructionModel = (EmployeeInstructionViewModel)modelObject;
                                val = gridView.GetRowCellValue(row, column.FieldName) == null ? null : gridView.GetRowCellValue(row, column.FieldName).ToString().Trim();
                                changed = HasEmployeeFieldChanged(_dao, empId, EmpInstructionModel.Code, column.FieldName, val);
                                break;
                            // For shared parental pay rows, the add and remove command columns and
                            // any unlisted column never count as changed; the four listed columns
                            // map to model properties.
                            case "EmployeeStatutorySharedParentalDetails":
                                List<String> excludedColumns = new List<String>();
                                excludedColumns.Add("colAddStatPayment");
                                excludedColumns.Add("colRemoveStatPayment");

                                RemoteEntryWebModels.EmployeeStatutorySharedParentalDetails empShPP = (RemoteEntryWebModels.EmployeeStatutorySharedParentalDetails)modelObject;

                                String fieldname = "";
                                if (excludedColumns.Contains(column.Name))
                                {
                                    changed = false;
                                    break;
                                }
                                
                                switch (column.Name)
                                {
                                    case "colFirstDayToHaveShPP":
                                        // Returns straight away without painting, as the default
                                        // case does.
                                        return false;
                                    case "colNumberOfWeeksToPay":
                                        fieldname = "NumberOfWeeksToPay";
                                        break;
                                    case "colPartnersForename":
                                        fieldname = "PartnersForename";
                                        break;
                                    case "colPartnersSurname":
                                        fieldname = "PartnersSurname";
                                        break;
                                    case "colPartnersNINumber":
                                        fieldname = "PartnersNiNumber";
                                        break;
                                    default:
                                        return false;
                                }
                                // The model's value counts only when the model has
                                // FirstDayToHaveStatPayment; otherwise the original is "", so any
                                // non-empty cell is a change. The strings are compared untrimmed,
                                // so "Lee " against "Lee" is a change.
                                if (empShPP != null && empShPP.FirstDayToHaveStatPayment.HasValue) { val = Utils.GetPropValue(empShPP, fieldname) == null ? "" : Utils.GetPropValue(empShPP, fieldname).ToString(); }
                                else { val = ""; }
                                if ((currentVal != null ? currentVal.ToString() : "") != val) { changed = true; }
                                break;
                            default:
                                // Any other model type is cast to EmployeePayrollViewModel and
                                // compared through HasEmployeeFieldChanged using its Code.
                                if (empId == null) { throw new Exception("Employee ID could not be found in the current row (" + row + ")"); }

                                EmployeePayrollViewModel empPayViewModel = (EmployeePayrollViewModel)modelObject;
                                val = gridView.GetRowCellValue(row, column.FieldName) == null ? null : gridView.GetRowCellValue(row, column.FieldName).ToString().Trim();
                                changed = HasEmployeeFieldChanged(_dao, empId, empPayViewModel.Code, column.FieldName, val);
                                break;
                        }
                    }
                    
                    // Only changed cells are restyled; unchanged cells keep whatever appearance
                    // the event already carries.
                    if (changed)
                    {
                        e.Appearance.ForeColor = GRID_CELL_CHANGED_FORCOLOR;
                        e.Appearance.BackColor = GRID_CELL_CHANGED_BACKCOLOR;
                        return changed;
                    }

                    return false;
                }
            }
            /// <summary>
            /// Reads a List&lt;TSource&gt; from mainObject's mainProperty and filters it with func.
            /// It then keeps the items that either have no IsStandard property or whose IsStandard
            /// equals isStandard, and returns the item at returnIndex. It returns null when there
            /// is no original data, when empId is blank, when mainObject or the list is missing, or
            /// when the index is out of range. Example: three func matches, two of which survive
            /// the IsStandard filter, with returnIndex 2 give null.
            /// </summary>
            public object GetOriginalValueByCriteria<TSource>(IPayrollDao _dao, String empId, Object currentVal, Object mainObject, String mainProperty, int returnIndex,Func<TSource, bool> func, bool isStandard)
            {
                
                if (_origDao == null)
                {
                    return null;
                }
                else
                {
                    if (_dao == null) { throw new Exception("the main DAO Model is null"); }
                    if (empId == null || empId.Trim().Equals("")) { return null; }
                    if (mainObject == null || mainProperty == null || mainProperty.Equals("")) { return null; }

                    // The cast needs the property to hold exactly a List<TSource>; any other
                    // collection type throws InvalidCastException.
                    List<TSource> data = (List<TSource>)Utils.GetPropValue(mainObject, mainProperty);
                    if (data == null) { return null; }
                    

                    var matches = data.Where(func);
                    // IsStandard is read by name and unboxed to bool, so it must hold a bool on
                    // every item that has the property.
                    var standardMatches = matches.Where(x => !Utils.HasProperty(x.GetType(), "IsStandard") || (bool)Utils.GetPropValue(x, "IsStandard") == isStandard).ToList();
                    // The bounds check counts the matches after the IsStandard filter.
                    if (standardMatches.Count == 0 || standardMatches.Count <= returnIndex)
                    {
                        return null;
                    }
                    else
                    {
                        //try to find a match by isStandard - first match returned
                        return (TSource)standardMatches[returnIndex];
                    }

                }
            }
            /// <summary>
            /// Null, empty text, and the literal "01/01/0001 00:00:00" (how DateTime.MinValue
            /// prints under a day/month/year culture) all count as no value. Two no-values are
            /// unchanged, one no-value against a value is changed, and otherwise object Equals
            /// decides. Because Equals depends on type, "5" against 5, or 5m against 5.0 as a
            /// double, count as changed. Example: "" against null gives false, and "A" against null
            /// gives true.
            /// </summary>
            public bool CheckValueHasChanged(Object origVal, Object currentVal)
            {
                if (IsObjectNullOrEmpty(currentVal) || currentVal.ToString().Equals("01/01/0001 00:00:00")) { currentVal = null; }
                if (IsObjectNullOrEmpty(origVal) || origVal.ToString().Equals("01/01/0001 00:00:00")) { origVal = null; }

                if (!IsObjectNullOrEmpty(currentVal) || !IsObjectNullOrEmpty(origVal))
                {
                    if (currentVal == null && origVal != null)
                    {
                        return true;
                    }
                    else if (currentVal != null && origVal == null)
                    {
                        return true;
                    }
                    else if (currentVal != null && origVal != null && (!currentVal.Equals(origVal)))
                    {
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// Empty means null or a ToString() of exactly ""; text made only of whitespace is not
            /// empty.
            /// </summary>
            public static bool IsObjectNullOrEmpty(Object val)
            {
                if (val == null)
                {
                    return true;
                }
                else if (val.ToString().Equals(""))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            /// <summary>
            /// Returns the ProductID of the account group whose name matches exactly, with case, in
            /// the original payroll for that date, or null for a blank or unknown name. Two groups
            /// with the same name make SingleOrDefault throw InvalidOperationException.
            /// </summary>
            public Nullable<long> GetAccountGroupIdByName(DateTime payrollDate, String accountGroupName)
            {
                if (accountGroupName != null && !accountGroupName.Equals(""))
                {
                    var ynOrignalAcctGroups = Singleton.Instance.GetOriginalPayroll(payrollDate).AccountGroups;
                    var result = (ynOrignalAcctGroups?.Where(d => d.Name.Equals(accountGroupName)));
                    if (result != null && result.Count() > 0)
                    {
                        return result.SingleOrDefault().ProductID;
                    }
                }
                return null;
            }

            /// <summary>
            /// Same name-to-ProductID lookup as for account groups, over Departments. Two
            /// departments with the same name make SingleOrDefault throw.
            /// </summary>
            public Nullable<long> GetDepartmentIdByName(DateTime payrollDate, String departmentName)
            {
                if (departmentName != null && !departmentName.Equals(""))
                {
                    //get the departments based on the selected payroll COLUMN since the payroll date depends on selected condition (payroll,period,monthkey)
                    var ynOrignalDepartments = Singleton.Instance.GetOriginalPayroll(payrollDate).Departments;
                    var result = (ynOrignalDepartments?.Where(d => d.Name.Equals(departmentName)));
                    if (result != null && result.Count() > 0)
                    {
                        return result.SingleOrDefault().ProductID;
                    }
                }
                return null;
            }
            /// <summary>
            /// Returns the single original payroll that has a period on PayrollDate, or null when
            /// there is no original data or no match. If two payrolls share that date,
            /// SingleOrDefault throws InvalidOperationException.
            /// </summary>
            public Payroll GetOriginalPayroll(DateTime PayrollDate)
            {
                IQueryable<Payroll> payrolls = null;
                //Find the payroll that the employee belongs to
                if (_origDao != null && _origDao.AccountSettings != null && _origDao.AccountSettings.Payrolls != null && _origDao.AccountSettings.Payrolls.Count > 0)
                {
                    payrolls = _origDao.AccountSettings.Payrolls.Where(x => x.Periods.Where(o => o.PayrollDate == PayrollDate).Count() > 0).AsQueryable();
                    if (payrolls != null && payrolls.Count() > 0)
                    {
                        return payrolls.SingleOrDefault();
                    }
                }
                return null;
            }
            /// <summary>
            /// Searches only Periods[0] of the first payroll that has a period on PayrollDate,
            /// whatever that period's own date. It tries three keys in turn: a non-blank Code, then
            /// a positive EID, then the joined Surname+Forename, and moves on whenever a key does
            /// not give exactly one employee. The last key tried decides: one match is returned,
            /// several give the first, and none gives null. Example: Code matches twice and EID
            /// exactly once, so the EID match is returned.
            /// </summary>
            public Employee GetOriginalEmployee(DateTime PayrollDate, Employee employee)
            {
                IQueryable<Payroll> payrolls = null;
                IEnumerable<Employee> employees = null;
                if (employee == null) { return null; }
                //Find the payroll that the employee belongs to
                if (_origDao != null && _origDao.AccountSettings != null && _origDao.AccountSettings.Payrolls != null && _origDao.AccountSettings.Payrolls.Count > 0)
                {
                    payrolls = _origDao.AccountSettings.Payrolls.Where(x => x.Periods.Where(o => o.PayrollDate == PayrollDate).Count() > 0).AsQueryable();
                    if (payrolls != null && payrolls.Count() > 0 && payrolls.ToList()[0].Periods.Count > 0)
                    {
                        employees = payrolls.ToList()[0].Periods[0].Employees.Where(x => (!String.IsNullOrWhiteSpace(x.Code) && x.Code == employee.Code));
                        if (employees != null && employees.Count() != 1)
                        {
                            employees = payrolls.ToList()[0].Periods[0].Employees.Where(x => x.EID>0 && (x.EID == employee.EID));
                            if (employees != null && employees.Count() != 1)
                            {
                                employees = payrolls.ToList()[0].Periods[0].Employees.Where(x => (!String.IsNullOrWhiteSpace(x.Surname + x.Forename) && ((x.Surname + x.Forename) == (employee.Surname + employee.Forename))));
                            }
                        }
                    }
                }
                if (employees != null && employees.Count() == 1)
                {
                    return employees.SingleOrDefault();
                }
                else if (employees != null && employees.Count() > 1)
                {
                    return employees.ToList()[0];
                }

                return null;
            }

            /// <summary>
            /// Compares one form control with the original employee's field and paints the control
            /// when they differ. For a control with a non-empty Tag, the passed currentVal is
            /// replaced by a value read from the control according to its editor type. An untagged
            /// control falls back to HasEmployeeFieldChanged with the currentVal supplied. A null
            /// currentEmployee returns true without painting, and a missing original employee
            /// returns false.
            /// </summary>
            public bool InputFieldValidatedCheck(PayrollDao _dao, Employee currentEmployee, String field, Object currentVal, Control control)
            {
                bool _changed = false;
                if (currentEmployee == null) { return true; }
                if (control.Tag != null && !control.Tag.ToString().Equals(""))
                {
                    List<String> excludedValues = new List<String>();
                    // numericOnly starts from the control's own setting, and some combo cases
                    // override it; when it is true, both sides are later parsed to decimal, with
                    // "0", "0.00" and blank meaning 0.
                    bool numericOnly = DevExpressHelper.IsControlNumericOnly(control);
                    switch (control.GetType().Name)
                    {
                        case "TextEdit":
                            if (numericOnly)
                            {
                                excludedValues.Add("0.00");
                                excludedValues.Add("0");
                            }
                            // Numeric text boxes showing "0" or "0.00" count as empty, so they
                            // match a missing original value.
                            currentVal = control.Text != null && excludedValues.Contains(control.Text.ToString().Trim().ToLower()) ? "" : control.Text.ToString();
                            break;
                        case "ComboBoxEdit":
                            switch (((DevExpress.XtraEditors.ComboBoxEdit)control).Name)
                            {
                                // The item's Value, with its spaces removed, is parsed as a
                                // PaymentMethod without regard to case, so "A B" is parsed as
                                // "AB"; an unknown name gives the enum's default through
                                // ParseEnum.
                                case "cboPaymentMethod":
                                    currentVal = Utils.GetPropValue(((DevExpress.XtraEditors.ComboBoxEdit)control).SelectedItem, "Value");
                                    if (currentVal != null)
                                    {
                                        currentVal = ParseEnum<PaymentMethod>(currentVal != null ? currentVal.ToString().Replace(" ", "") : null);
                                    }
                                    break;
                                // The student loan Value is parsed to int and a null becomes ""; a
                                // failed parse is swallowed and leaves the raw Value in
                                // currentVal.
                                case "cboStudentLoan":
                                    currentVal = Utils.GetPropValue(((DevExpress.XtraEditors.ComboBoxEdit)control).SelectedItem, "Value");
                                    try
                                    {
                                        if (currentVal != null) { currentVal = int.Parse(currentVal.ToString()); }
                                        else { currentVal = ""; }
                                    }
                                    catch { }
                                    break;
                                // The holiday type comes from the item's Display text through its
                                // enum description, and the "<Blank>" item means no value.
                                case "cboHolidayDayorHolidayHours":
                                    String holidayItemValue = Utils.GetPropValue(((DevExpress.XtraEditors.ComboBoxEdit)control).SelectedItem, "Display") as String;
                                    if (holidayItemValue != "<Blank>")
                                    {
                                        currentVal = enums.GetValueFromDescription<RemoteEntryWebModels.HolidayType>(holidayItemValue);
                                    }
                                    else
                                    {
                                        currentVal = "";
                                    }
                                    break;
                                // Normal hours are compared as a nullable double; the original is
                                // mapped onto the same combo's ranges further down, under the
                                // employmentdetails.normalhoursworked field.
                                case "cboNormalHoursperWeek":
                                    currentVal = Utils.GetPropValue(((DevExpress.XtraEditors.ComboBoxEdit)control).SelectedItem, "Value") as Nullable<double>;
                                    numericOnly = false;
                                    break;
                                // Department combos compare the ProductID inside the selected
                                // item's Value, taken as int?, and force the decimal comparison. A
                                // ProductID that is not an int leaves currentVal as it was passed
                                // in.
                                case "cboDepartment":
                                    Nullable<int> selItemVal = Utils.GetPropValue(Utils.GetPropValue(((DevExpress.XtraEditors.ComboBoxEdit)control).SelectedItem, "Value"), "ProductID") as Nullable<int>;
                                    if (selItemVal.HasValue) { currentVal = selItemVal.Value; }
                                    numericOnly = true;
                                    break;
                                // Any other combo must hold TabControlSelection items, since
                                // SelectedItem is cast to that type; a double Value switches the
                                // comparison to numeric.
                                default:
                                    currentVal = Utils.GetPropValue(((DevExpress.XtraEditors.ComboBoxEdit)control).SelectedItem, "Value");
                                    RemoteEntryWebModels.TabControlSelection comboBoxEditObjectTypeTCS = (RemoteEntryWebModels.TabControlSelection)((DevExpress.XtraEditors.ComboBoxEdit)control).SelectedItem;
                                    if (comboBoxEditObjectTypeTCS != null && comboBoxEditObjectTypeTCS.Value!=null && comboBoxEditObjectTypeTCS.Value.GetType().Name.ToLower().Equals("double"))
                                    {
                                        numericOnly = true;
                                    }                                    
                                    break;
                            }
                            // For every combo, an original value whose text is exactly "<blank>"
                            // in lower case is later treated as empty.
                            excludedValues.Add("<blank>");
                            break;
                        case "DateEdit":
                            // currentVal becomes the editor's DateTime with its time of day, and
                            // object Equals compares that time too when the original is also a
                            // DateTime.
                            if (control != null)
                            {
                                DateTime DEVal = ((DateEdit)control).DateTime;
                                DateTime newDt = DEVal.AddHours(0);
                                newDt = newDt.AddMinutes(0);
                                currentVal = newDt.AddSeconds(0);                                
                            }
                            break;
                        case "CheckEdit":
                            DevExpress.XtraEditors.CheckEdit cbo = control as DevExpress.XtraEditors.CheckEdit;
                            // An unticked or indeterminate box becomes null, meaning no value.
                            currentVal = cbo.EditValue is bool b && b ? cbo.EditValue : (bool?)null;
                            break;
                    }

                    // The original employee is found through the selected period's date.
                    Employee xmlEmployee = GetOriginalEmployee(_dao.SelectedPayrollPeriod.PayrollDate, currentEmployee);
                    if (xmlEmployee == null) { return false; }

                    //get the original field value
                    Object origEmployeeVal = Utils.GetPropValue(xmlEmployee, field);

                    //get top most parent in field
                    String[] fieldarr = field.Split('.');
                    // For a dotted field, top becomes the second-to-last segment and bottom the
                    // last. Example: "StatutoryDetails.SharedParentalDetails.PartnersSurname"
                    // gives top "SharedParentalDetails" and bottom "PartnersSurname"; a field
                    // without dots gives the whole field for both.
                    string top = fieldarr[0];
                    string bottom = fieldarr[fieldarr.Count() - 1];
                    if (fieldarr.Count() > 1)
                    {
                        top = fieldarr[fieldarr.Count() - 2];
                    }

                    //match ssp shared parental pay
                    if (origEmployeeVal==null && top == "SharedParentalDetails")
                    {
                        // When the lookup gave null for a shared parental field, the value is read
                        // by its last segment from the first SharedParentalDetails entry.
                        if (xmlEmployee.StatutoryDetails != null && xmlEmployee.StatutoryDetails.SharedParentalDetails != null)
                        {
                            origEmployeeVal = Utils.GetPropValue(xmlEmployee.StatutoryDetails.SharedParentalDetails.FirstOrDefault(), bottom);
                        }
                    }

                    if (control.GetType().Name == "CheckEdit")
                    {
                        // Off-payroll worker: an unticked box counts as false and is compared with
                        // EmploymentDetails.OffPayrollWorker.
                        if (control.Name == "chkOffPayrollWorker")
                        {
                            currentVal = currentVal == null ? false : currentVal;
                            origEmployeeVal = xmlEmployee.EmploymentDetails.OffPayrollWorker;
                        }

                        //Deal with the bool check boxes for Worker Details
                        if (Enum.IsDefined(typeof(DayOfWeek), control.Name.Remove(0, 3)))
                        {
                            // For boxes whose name, after three prefix characters, is a DayOfWeek
                            // name such as Monday, the original is whether the SSP qualifying days
                            // contain that day. A false original becomes null so that it matches
                            // an unticked box.
                            DayOfWeek tempDayOfWeek = enums.GetValueFromDescription<DayOfWeek>(control.Name.Remove(0, 3));

                            if (Comparer.GetObjectValue(xmlEmployee, "StatutoryDetails.WorkingPatterns.SSPQualifyingDays") is List<DayOfWeek>)
                                origEmployeeVal = xmlEmployee.StatutoryDetails.WorkingPatterns.SSPQualifyingDays.Contains(tempDayOfWeek);

                            if (origEmployeeVal is bool b2 && b2 == false)
                                origEmployeeVal = null;
                        }
                    }

                    // A null, blank or excluded original becomes "", so it lines up with an empty
                    // current value in CheckValueHasChanged.
                    origEmployeeVal = origEmployeeVal == null || excludedValues.Contains(origEmployeeVal.ToString()) || (origEmployeeVal.ToString().Trim() == "") ? "" : origEmployeeVal;
                    // Example: an original of null becomes "" and then "0", giving 0m, and a box
                    // showing "0.00" becomes "" and then "0", giving 0m, so the two are equal.
                    // Non-numeric text makes decimal.Parse throw FormatException.
                    if (numericOnly)
                    {
                        origEmployeeVal = origEmployeeVal == null || excludedValues.Contains(origEmployeeVal.ToString()) || origEmployeeVal.ToString().Trim().Equals("") ? "0" : origEmployeeVal;
                        currentVal = (currentVal.ToString()) != null && excludedValues.Contains(currentVal.ToString().Trim().ToLower()) || (currentVal.ToString().Trim().Equals("")) ? "0" : currentVal.ToString();

                        currentVal = decimal.Parse(currentVal.ToString());
                        origEmployeeVal = decimal.Parse(origEmployeeVal.ToString());
                    }
                    else if (field.ToLower().ToString().Equals("departmentid"))
                    {
                        if (currentVal != origEmployeeVal)
                        {
                            // The current department name and the original employee's Dept are
                            // both turned into ProductIDs; the original stays as read when Dept is
                            // blank or not found.
                            currentVal = GetDepartmentIdByName(_dao.SelectedPayrollPeriod.PayrollDate, currentVal == null ? null : currentVal.ToString());

                            if (xmlEmployee.Dept != null && !xmlEmployee.Dept.Equals(""))
                            {
                                Nullable<long> val = GetDepartmentIdByName(_dao.SelectedPayrollPeriod.PayrollDate, xmlEmployee.Dept);
                                if (val.HasValue)
                                {
                                    origEmployeeVal = val;
                                }
                            }
                        }
                    }
                    else if (field.ToLower().ToString().Equals("dept") || field.ToLower().ToString().Equals("department"))
                    {
                        // For a Dept or Department field, the current name becomes an ID and is
                        // compared with the original DepartmentId, so both sides are IDs.
                        currentVal = GetDepartmentIdByName(_dao.SelectedPayrollPeriod.PayrollDate, currentVal == null ? null : currentVal.ToString());
                        origEmployeeVal = xmlEmployee.DepartmentId;
                    }
                    else if (field.ToLower().ToString().Equals("accountgroupid"))
                    {
                        // Account groups use the same name-to-ProductID mapping on both sides as
                        // departments do.
                        currentVal = GetAccountGroupIdByName(_dao.SelectedPayrollPeriod.PayrollDate, currentVal == null ? null : currentVal.ToString());
                        if (xmlEmployee.AccountGroup != null && !xmlEmployee.AccountGroup.Equals(""))
                        {
                            Nullable<long> val = GetAccountGroupIdByName(_dao.SelectedPayrollPeriod.PayrollDate, xmlEmployee.AccountGroup);
                            if (val.HasValue)
                            {
                                origEmployeeVal = val;
                            }
                        }
                    }else if(field.ToLower().ToString().Equals("employmentdetails.normalhoursworked"))
                    {
                        // The original decimal is mapped to the combo item whose range holds it,
                        // and that item's Value, as double?, is compared with the selected Value;
                        // an original that is not a decimal picks item 0.
                        origEmployeeVal = Utils.GetPropValue(FindComboBoxRangeValue((ComboBoxEdit)control, origEmployeeVal as Nullable<decimal>), "Value") as Nullable<double>;
                    }
                    

                    _changed = CheckValueHasChanged(origEmployeeVal, currentVal);

                }
                else
                {
                    // An EID of 0 gives "0", which matches no employee by EID because a positive
                    // EID is required there, so the Code decides the match.
                    _changed = HasEmployeeFieldChanged(_dao, currentEmployee.EID.ToString(), currentEmployee.Code, field, currentVal);
                }
                // Only changed controls are painted here; unchanged controls are not reset.
                if (_changed)
                {
                    control.BackColor = GRID_CELL_CHANGED_BACKCOLOR;
                    control.ForeColor = GRID_CELL_CHANGED_FORCOLOR;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns every descendant of control, with each level's deeper descendants placed before
        /// the level itself; the control itself is not included. Example: a form holding panel P,
        /// which holds text box T, gives [T, P].
        /// </summary>
        public static IQueryable<Control> FlattenChildren(Control control)
        {
            var children = control.Controls.Cast<Control>();
            return children.SelectMany(c => FlattenChildren(c)).Concat(children).AsQueryable();
        }
        /// <summary>
        /// Parses without regard to case; any failure, including a null or unknown name, gives
        /// default(T), which is the enum's zero value.
        /// </summary>
        public static T ParseEnum<T>(string value)
        {
            try
            {
                return (T)Enum.Parse(typeof(T), value, true);
            }
            catch
            {
                return default(T);
            }
        }
        /// <summary>
        /// Maps a number onto combo items with ascending thresholds. Null picks item 0, zero picks
        /// item 1 when there are at least two items, and otherwise the walk returns the item just
        /// before the first Value greater than value. Example: Values null, 0, 10, 20 with value 15
        /// give the item of 10, while 25 gives the last item.
        /// </summary>
        public static object FindComboBoxRangeValue(ComboBoxEdit comboBoxEditControl, decimal? value)
        {
            object Result = null;

            if (!value.HasValue)
            {
                return comboBoxEditControl.Properties.Items[0];
            }

            if (value == 0 && comboBoxEditControl.Properties.Items.Count > 1)
            {
                return comboBoxEditControl.Properties.Items[1];
            }

            foreach (object item in comboBoxEditControl.Properties.Items)
            {
                // The cast needs Value to be a boxed double or null, and any other type throws
                // InvalidCastException; a null Value is never greater, so such an item can become
                // Result.
                double? itemValue = (double?)Utils.GetPropValue(item, "Value");

                if (itemValue > (double?)value)
                {
                    return Result;
                }

                Result = item;
            }

            return Result;
        }
    }
}
