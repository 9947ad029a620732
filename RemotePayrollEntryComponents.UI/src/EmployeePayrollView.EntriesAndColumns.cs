/*
 * Converts values entered in the employee grid into holiday, sickness, salary and statutory
 * payment records on an employee's timesheet period data. It also rebuilds the generated
 * "Holiday:" and "Sick:" sentences in the employee's employment notes while keeping the user's own
 * text. The rest manages the payroll columns of the employee grid, each tagged with its
 * PayrollViewModel. Ticking a row's Shown box in the pay element, variation or rate lists sets the
 * Shown flag of matching models in _allColumns and then calls SyncGrids. AddColumn and
 * RemoveColumn create or drop grid columns, found by Id or Code through ColumnExists, and the drag
 * handlers keep a rate column beside its linked column.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using RemoteEntryWebModels;
using RemoteEntryPayrollModule;
using RemotePayrollEntryComponents.Dao;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;

namespace RemotePayrollEntryComponents.UI
{
    public partial class EmployeePayrollView : SearchView, IEmployeePayrollView, IRemoteEntryView
    {


        #region Employee Entry Methods

        #region Timesheets

        /// <summary>
        /// Adds one EmployeeHoliday for the given field to the period data, but only when
        /// IsStandard() is false; otherwise nothing is recorded. The Holidays list is created on
        /// first use. Each call appends a new entry and never checks for an existing one, so
        /// calling it twice for the same field gives two records.
        /// </summary>
        protected void SaveEmployeeHolidays(TimesheetPeriodData employeeTimesheetData, TimesheetField timesheetField, string payrollId, long payrollPeriodId, long employeeId, object valueStartDate, object valueEndDate, object valueHolidayPayYear, object valueHolidayPayPeriod, object valueHolidayNbOfDayOrHours)
        {
            if (!IsStandard())
            {
                if (employeeTimesheetData.Holidays == null)
                {
                    employeeTimesheetData.Holidays = new List<EmployeeHoliday>();
                }
                DateTime? vHolidayStartDate = null;
                DateTime? vHolidayEndDate = null;
                // Convert.ToDateTime returns DateTime.MinValue for a null value, so the MinValue
                // test below turns an empty date cell into a null date. Date drops any time of
                // day.
                vHolidayStartDate = Convert.ToDateTime(valueStartDate).Date;
                if (vHolidayStartDate == DateTime.MinValue)
                {
                    vHolidayStartDate = null;
                }
                vHolidayEndDate = Convert.ToDateTime(valueEndDate).Date;
                if (vHolidayEndDate == DateTime.MinValue)
                {
                    vHolidayEndDate = null;
                }
                EmployeeHoliday employeeHoliday = new EmployeeHoliday(payrollId, payrollPeriodId, timesheetField.PFID, employeeId, vHolidayStartDate, vHolidayEndDate);
                // A year of zero or less is stored as null: an input of 0 gives a null TaxYear,
                // and 3 gives 3. Convert.ToInt16 throws OverflowException for values outside the
                // short range.
                if (valueHolidayPayYear != null)
                {
                    short vHolidayPayYear = Convert.ToInt16(valueHolidayPayYear);
                    employeeHoliday.TaxYear = (vHolidayPayYear <= 0 ? new short?() : vHolidayPayYear);
                }
                // Unlike the year, the period is stored exactly as converted, so 0 is kept as 0
                // rather than becoming null.
                if (valueHolidayPayPeriod != null)
                {
                    short vHolidayPayPeriod = Convert.ToInt16(valueHolidayPayPeriod);
                    employeeHoliday.TaxPeriod = vHolidayPayPeriod;
                }
                // Left unset when no count was entered; otherwise any numeric or numeric string
                // value is converted to decimal.
                if (valueHolidayNbOfDayOrHours != null)
                {
                    decimal vHolidayNbOfDayOrHours = Convert.ToDecimal(valueHolidayNbOfDayOrHours);
                    employeeHoliday.HolidayNumberOfDaysOrHours = vHolidayNbOfDayOrHours;
                }
                employeeHoliday.Field = timesheetField;
                employeeTimesheetData.Holidays.Add(employeeHoliday);
            }
        }

        /// <summary>
        /// Follows the same pattern as the holiday method, with only a start and an end date. It
        /// records nothing in standard mode, and a null or MinValue date becomes null.
        /// </summary>
        protected void SaveEmployeeSickness(TimesheetPeriodData employeeTimesheetData, TimesheetField timesheetField, string payrollId, long payrollPeriodId, long employeeId, object valueStartDate, object valueEndDate)
        {
            if (!IsStandard())
            {
                if (employeeTimesheetData.Sickness == null)
                {
                    employeeTimesheetData.Sickness = new List<EmployeeSickness>();
                }
                DateTime? vSicknessStartDate = null;
                DateTime? vSicknessEndDate = null;
                vSicknessStartDate = Convert.ToDateTime(valueStartDate).Date;
                if (vSicknessStartDate == DateTime.MinValue)
                {
                    vSicknessStartDate = null;
                }
                vSicknessEndDate = Convert.ToDateTime(valueEndDate).Date;
                if (vSicknessEndDate == DateTime.MinValue)
                {
                    vSicknessEndDate = null;
                }
                EmployeeSickness employeeSickness = new EmployeeSickness(payrollId, payrollPeriodId, timesheetField.PFID, employeeId, vSicknessStartDate, vSicknessEndDate);
                employeeSickness.Field = timesheetField;
                employeeTimesheetData.Sickness.Add(employeeSickness);
            }
        }

        /// <summary>
        /// Unlike the holiday, sickness and statutory payment methods, this one records salaries in
        /// standard mode too. It stores the mode on the record instead. A null annual or period
        /// value stays null rather than becoming zero.
        /// </summary>
        protected void SaveEmployeeSalaries(TimesheetPeriodData employeeTimesheetData, TimesheetField timesheetField, string payrollId, long payrollPeriodId, long employeeId, object valueAnnual, object valuePeriod)
        {
            if (employeeTimesheetData.Salaries == null)
            {
                employeeTimesheetData.Salaries = new List<EmployeeSalary>();
            }
            decimal? vSalaryAnnual = null;
            decimal? vSalaryPeriod = null;
            if (valueAnnual != null)
            {
                vSalaryAnnual = Convert.ToDecimal(valueAnnual);
            }
            if (valuePeriod != null)
            {
                vSalaryPeriod = Convert.ToDecimal(valuePeriod);
            }
            EmployeeSalary employeeSalary = new EmployeeSalary(payrollId, payrollPeriodId, timesheetField.PFID, employeeId, vSalaryAnnual, vSalaryPeriod);
            employeeSalary.Field = timesheetField;
            // Marks each salary record with the view's current mode so later processing can tell
            // which mode produced it.
            employeeSalary.IsStandard = IsStandard();
            employeeTimesheetData.Salaries.Add(employeeSalary);
        }

        /// <summary>
        /// Only records in non-standard mode. The payment type is taken from the field itself, and
        /// Convert.ToDecimal turns a null value into 0, so an empty cell is stored as a zero
        /// payment.
        /// </summary>
        protected void SaveEmployeeStatPayments(TimesheetPeriodData employeeTimesheetData, TimesheetField timesheetField, string payrollId, long payrollPeriodId, long employeeId, object value)
        {
            if (!IsStandard())
            {
                if (employeeTimesheetData.StatPayments == null)
                {
                    employeeTimesheetData.StatPayments = new List<EmployeeStatPayment>();
                }
                EmployeeStatPayment employeeStatPayment = new EmployeeStatPayment(payrollId, payrollPeriodId, timesheetField.PFID, employeeId, timesheetField.Type, Convert.ToDecimal(value));
                employeeStatPayment.Field = timesheetField;
                employeeTimesheetData.StatPayments.Add(employeeStatPayment);
            }
        }

        /// <summary>
        /// Treats a cell as empty when it is null or is a DateTime equal to DateTime.MinValue,
        /// matched through the upper-cased runtime type name "DATETIME". Every other type counts as
        /// filled, including a decimal 0.
        /// </summary>
        protected bool IsTimeSheetValueNull(object value)
        {
            if (value == null)
            {
                return true;
            }
            switch (value.GetType().Name.ToUpper())
            {
                case "DATETIME":
                    return (Convert.ToDateTime(value) == DateTime.MinValue);
                case "DECIMAL":
                    return false;
                default:
                    return false;
            }
        }
        #endregion

        #region Employee Instructions
        /// <summary>
        /// Build the Instruction text (Note field) from Employee Period Data -  
        /// Holiday & Sickness
        /// </summary>
        private void SaveInstructions(Employee employee)
        {
            // The notes are rebuilt in two stages. First, any earlier generated "Holiday:" and
            // "Sick:" sentences are cut out, leaving the user's own text. Then fresh sentences are
            // appended from the period data. For example, "Call first. Holiday: A to B." becomes
            // "Call first." and then gets the current holiday list added again.
            string instructionNotes = "";
            bool startholiday = false; bool startsick = false;
            //Get the existing Instructions in Employment Details-Note and Clear anything
            //generated previously..
            if (employee.EmploymentDetails != null)
            {
                // A null note is handled as empty text, so the clearing and appending below never
                // work on null.
                instructionNotes = employee.EmploymentDetails.Notes ?? "";

                // Each call removes only the first occurrence of the marker, from the marker
                // through the next full stop.
                instructionNotes = ClearGeneratedInstruction(instructionNotes, "Holiday:", ".");
                instructionNotes = ClearGeneratedInstruction(instructionNotes, "Sick:", ".");
                instructionNotes = instructionNotes.Trim();
                // Ends the user's text with a full stop so the appended "Holiday:" section starts
                // as its own sentence and can be found again by the clearing step.
                if (instructionNotes.Length > 0 && !instructionNotes.EndsWith("."))
                    instructionNotes = instructionNotes + ".";
            }

            //Generate the listing of Instruction for Employee holiday and Sickness and append to the notes
            if (employee.PeriodData != null)
            {
                if (employee.PeriodData.Holidays != null)
                {
                    // Entries with neither a start nor an end date are skipped. If every entry is
                    // undated, no "Holiday:" sentence is written at all.
                    if (employee.PeriodData.Holidays.Where(hl => hl.StartDate.HasValue || hl.EndDate.HasValue).Count() > 0)
                    {
                        instructionNotes += "Holiday: ";
                        startholiday = false;
                        // Orders by start date. A missing start date sorts before any real date,
                        // so an open-start entry is listed first.
                        foreach (EmployeeHoliday hl in employee.PeriodData.Holidays.Where(hl => hl.StartDate.HasValue || hl.EndDate.HasValue).OrderBy(hl => hl.StartDate))
                        {
                            // The flag is false only on the first pass, so the first date range
                            // has no leading ", " and every later one does.
                            instructionNotes += GenerateInstructionDates(hl.StartDate, hl.EndDate, !startholiday);
                            startholiday = true;
                        }
                        instructionNotes += ".";
                    }
                }
                // Builds the sickness sentence the same way as the holiday one and appends it
                // after it. That order keeps "Holiday:" before "Sick:" in the final text.
                if (employee.PeriodData.Sickness != null)
                {
                    if (employee.PeriodData.Sickness.Where(sk => sk.StartDate.HasValue || sk.EndDate.HasValue).Count() > 0)
                    {
                        instructionNotes += "Sick: ";
                        startsick = false;
                        foreach (EmployeeSickness sk in employee.PeriodData.Sickness.Where(sk => sk.StartDate.HasValue || sk.EndDate.HasValue).OrderBy(sk => sk.StartDate))
                        {
                            instructionNotes += GenerateInstructionDates(sk.StartDate, sk.EndDate, !startsick);
                            startsick = true;
                        }
                        instructionNotes += ".";
                    }
                }
            }

            //Space after each full stop and collapse double spaces.
            instructionNotes = instructionNotes.Replace(".", ". ");
            // Replacing every "." with ". " leaves double spaces wherever a space already followed
            // a full stop. The loop collapses them: "Note.  Holiday: A to B. " becomes "Note.
            // Holiday: A to B. ", and a final Trim removes the trailing space.
            while (instructionNotes.Contains("  "))
                instructionNotes = instructionNotes.Replace("  ", " ");

            //Save to Employee Employment Details - Note
            if (employee.EmploymentDetails == null)
            {
                // Creates the employment details when they are missing, so the generated text
                // always has somewhere to be stored.
                employee.EmploymentDetails = new EmployeeEmploymentDetails();
            }
            instructionNotes = instructionNotes.Trim();
            // If the employee had no note and nothing was generated, the note stays null rather
            // than becoming an empty string, so an untouched employee sees no change.
            if (employee.EmploymentDetails.Notes == null && instructionNotes.Length == 0)
                instructionNotes = null;
            // Assigns only when the text actually differs, so setting the property does not run
            // when nothing changed.
            if (employee.EmploymentDetails.Notes != instructionNotes)
            {
                employee.EmploymentDetails.Notes = instructionNotes;
            }
        }

        /// <summary>
        /// Formats one date range as "dd/MM/yyyy to dd/MM/yyyy", using "?" for a missing side. An
        /// entry with only a start date yields "&lt;start&gt; to ?". Every entry except the first
        /// is prefixed with ", ".
        /// </summary>
        private string GenerateInstructionDates(DateTime? fromDate, DateTime? toDate, bool isFirstEntry)
        {
            return (isFirstEntry ? "" : ", ") + (fromDate.HasValue ? fromDate.Value.ToString("dd/MM/yyyy") : "?") + " to " + (toDate.HasValue ? toDate.Value.ToString("dd/MM/yyyy") : "?");
        }

        /// <summary>
        /// Removes the span from the first startText through the first endText after it, including
        /// the endText. If no endText follows, it removes everything to the end of the string. For
        /// example, "Call. Sick: A to B. More" with "Sick:" becomes "Call. " plus " More". When
        /// startText is absent, the only change is trimming leading white space.
        /// </summary>
        private string ClearGeneratedInstruction(string current, string startText, string endText)
        {
            int startPos = current.IndexOf(startText);
            int endPos;
            string newStr;

            if (current.IndexOf(startText) >= 0)
            {
                // Searches from the marker's position, so a full stop earlier in the user's text
                // is never taken as the end of the generated section.
                endPos = current.IndexOf(endText, startPos);
                if (endPos < 0)
                {
                    endPos = current.Length;
                }
                else
                {
                    // Extends the removed span past the end marker so the generated sentence's own
                    // full stop is removed too.
                    endPos += endText.Length;
                }
                newStr = current.Substring(0, startPos);
                newStr += current.Substring(endPos);
                current = newStr;
            }
            return current.TrimStart();
        }

        #endregion

        #endregion


        #region Payroll events

        #region Column Methods

        /// <summary>
        /// Scans the employee grid's columns that carry a PayrollViewModel in Tag. Fixed columns
        /// without a Tag are skipped. "id" compares the model's Id as a string and "code" compares
        /// its Code. The result is the AbsoluteIndex of the first match, and callers use it to
        /// index grvEmployees.Columns. It returns -1 when nothing matches or when type is neither
        /// "id" nor "code".
        /// </summary>
        protected int ColumnExists(string type, string value)
        {
            foreach (GridColumn column in grvEmployees.Columns)
            {
                if (column.Tag != null)
                {
                    if (type == "id")
                    {
                        if (((PayrollViewModel)column.Tag).Id.ToString() == value)
                        {
                            return column.AbsoluteIndex;
                        }
                    }
                    else if (type == "code")
                    {
                        if (((PayrollViewModel)column.Tag).Code == value)
                        {
                            return column.AbsoluteIndex;
                        }
                    }
                }
            }
            return -1;
        }

        #region Sync Code/Description/Icon/Hours to Employee Grid

        /// <summary>
        /// Applies a Shown checkbox change to the focused row of a list grid, then calls SyncGrids
        /// once.
        /// </summary>
        protected void ShowColumn(GridView gridView, GridColumn columnCode, bool show)
        {
            ShowColumn(gridView, columnCode, gridView.FocusedRowHandle, show);
            SyncGrids();
        }

        protected void ShowColumn(GridView gridView, GridColumn columnCode, int row, bool show)
        {
            // The row's code cell names the payroll column whose Shown state is being changed.
            var code = gridView.GetRowCellValue(row, columnCode).ToString();
            ShowColumn(code, show);
        }

        /// <summary>
        /// Updates the Shown flag on every model whose own code, parent code or child code matches.
        /// Non-rate models always follow the request. Rate models are linked one way. Take a rate X
        /// whose child is an hours column Y. Showing X leaves Y hidden, and hiding X also hides Y.
        /// Showing Y also shows X, but hiding Y leaves X shown.
        /// </summary>
        protected void ShowColumn(string code, bool show)
        {
            foreach (var column in _allColumns.Where(ee => ee.Code == code || ee.ParentCode == code || ee.ChildCode == code))
            {
                if (column.ColumnType == PayrollViewColumnType.RateType)
                {
                    if (!(show == false && column.ChildCode == code) &&
                        !(show == true && column.ParentCode == code))
                    {
                        column.Shown = show;
                    }
                }
                else
                {
                    column.Shown = show;
                }
            }
        }

        #endregion

        /// <summary>
        /// Routes to AddColumn or RemoveColumn, and passes back whether the grid actually changed.
        /// </summary>
        protected bool ShowColumn(PayrollViewModel column, bool show)
        {
            if (show)
            {
                return AddColumn(column);
            }
            return RemoveColumn(column);
        }

        /// <summary>
        /// Adds a grid column for the model if none with its Id exists yet. The column's name and
        /// field name are the model's Code, its Tag is the model itself, and it is 120 wide with an
        /// editor chosen by DataType. If the column already exists, only its caption is refreshed.
        /// The result is true only when a column was added or its caption changed.
        /// </summary>
        protected bool AddColumn(PayrollViewModel column)
        {
            bool columnDone = false;
            // A column is editable only when the model is not read-only and the view as a whole
            // allows editing.
            bool allowEdit = (!column.ReadOnly && _allowEdit);
            int columnIndex = ColumnExists("id", column.Id.ToString());

            if (columnIndex < 0)
            {
                GridColumn gridColumn = new GridColumn();
                GridGroupSummaryItem sumGroupItem = null;
                string format = "";

                gridColumn.Name = column.Code;
                gridColumn.Caption = column.Description;
                gridColumn.Tag = column;
                gridColumn.Visible = true;
                gridColumn.OptionsColumn.AllowEdit = !column.ReadOnly;
                gridColumn.FieldName = column.Code;
                gridColumn.Width = 120;
                gridColumn.OptionsColumn.AllowEdit = allowEdit;
                // Date columns get the date editor only when editable. Read-only date columns keep
                // the grid's default display.
                if (column.DataType == PayrollViewDataType.DateType)
                {
                    gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
                    if (allowEdit)
                        gridColumn.ColumnEdit = dteEmployeesDateBox;
                }
                else if (column.DataType == PayrollViewDataType.DecimalType)
                {
                    // Decimal columns use the two-decimal numeric editor whether or not they are
                    // editable. That editor's mask is also reused as the display format for the
                    // totals below.
                    gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
                    if (allowEdit)
                    {
                        if (column.HasParent)
                        {
                            gridColumn.ColumnEdit = numEmployees2DPNumericBox;
                            format = numEmployees2DPNumericBox.Mask.EditMask;
                        }
                        else
                        {
                            gridColumn.ColumnEdit = numEmployees2DPNumericBox;
                            format = numEmployees2DPNumericBox.Mask.EditMask;
                        }
                    }
                    else
                    {
                        gridColumn.ColumnEdit = numEmployees2DPNumericBox;
                        format = numEmployees2DPNumericBox.Mask.EditMask;
                    }
                    // Adds a footer total for the column. If the mask were "n2", the display
                    // format would become "{0:n2}".
                    GridColumnSummaryItem sumItem = new GridColumnSummaryItem();
                    sumItem.FieldName = gridColumn.FieldName;
                    sumItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    sumItem.DisplayFormat = "{0:" + format + "}";
                    gridColumn.Summary.Add(sumItem);

                    // Builds a matching group footer sum for this column. It is added to the
                    // view's GroupSummary only after the column itself has been added.
                    sumGroupItem = new DevExpress.XtraGrid.GridGroupSummaryItem();
                    sumGroupItem.FieldName = gridColumn.FieldName;
                    sumGroupItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    sumGroupItem.DisplayFormat = "{0:" + format + "}";
                    sumGroupItem.ShowInGroupColumnFooter = gridColumn;
                }

                else if (column.DataType == PayrollViewDataType.SingleListType)
                {
                    // Single-choice columns get a lookup editor over the model's Values, bound by
                    // their Display and Value members. Typing is disabled, so a value can only be
                    // picked from the list, and one click opens it. Values is copied to a list
                    // when the column is created, so later changes to the model's Values do not
                    // reach this editor.
                    gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;

                    RepositoryItemLookUpEdit lookupEdit = new RepositoryItemLookUpEdit();
                    lookupEdit.DisplayMember = "Display";
                    lookupEdit.ValueMember = "Value";
                    lookupEdit.Columns.Add(new LookUpColumnInfo("Display", 0, "") { AllowSort = DefaultBoolean.False });
                    lookupEdit.NullText = "";
                    lookupEdit.DataSource = column.Values.ToList();
                    lookupEdit.BestFitMode = BestFitMode.BestFit;
                    lookupEdit.PopupBorderStyle = PopupBorderStyles.Simple;
                    lookupEdit.ShowFooter = false;
                    // The popup is at least as wide as the column, less the width of a vertical
                    // scroll bar.
                    lookupEdit.PopupFormMinSize = new Size(gridColumn.Width - SystemInformation.VerticalScrollBarWidth, 20);
                    lookupEdit.ShowHeader = false;
                    lookupEdit.ShowLines = false;
                    lookupEdit.TextEditStyle = TextEditStyles.DisableTextEditor;
                    lookupEdit.ShowDropDown = ShowDropDown.SingleClick;
                    // Choices made in this lookup are written back to the row's employee model
                    // through EmployeesLookup_EditValueChanged.
                    lookupEdit.EditValueChanged += new EventHandler(EmployeesLookup_EditValueChanged);

                    gridColumn.ColumnEdit = lookupEdit;
                }

                else
                {
                    // All other data types are stored as strings and get the text editor only when
                    // editable.
                    gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;

                    if (allowEdit)
                    {
                        gridColumn.ColumnEdit = txtEmployeesTextBox;
                    }
                }

                // Adds the column before its group summary, because the summary points at this
                // column through ShowInGroupColumnFooter.
                grvEmployees.Columns.Add(gridColumn);
                if (sumGroupItem != null)
                    grvEmployees.GroupSummary.Add(sumGroupItem);

                // A rate column with a parent is placed straight after that parent when the parent
                // is already on the grid. With the parent at absolute index 7, the new column
                // moves to 8.
                if (column.ColumnType == PayrollViewColumnType.RateType && column.HasParent)
                {
                    int parentIndex = ColumnExists("code", column.ParentCode);
                    if (0 <= parentIndex)
                    {
                        gridColumn.AbsoluteIndex = parentIndex + 1;
                    }
                }
                columnDone = true;
            }
            else
            {
                // For an existing column only the caption can change, and the method reports true
                // only when it differed.
                var gridColumn = grvEmployees.Columns[columnIndex];
                if (gridColumn.Caption != column.Description)
                {
                    gridColumn.Caption = column.Description;
                    columnDone = true;
                }
            }

            return columnDone;
        }

        /// <summary>
        /// Pushes the lookup's new value into the grid with PostEditor. It then finds the focused
        /// row's employee model by its UId column and stores the value under the focused column's
        /// name, which is the payroll Code. Single throws when zero or several employees share the
        /// UId. That exception, like any other here, is caught and logged, so the edit is not
        /// recorded.
        /// </summary>
        private void EmployeesLookup_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                TextEdit txt = (TextEdit)sender;
                grvEmployees.PostEditor();


                // This is the central point for all value changes to payroll columns
                string uid = Convert.ToString(grvEmployees.GetRowCellValue(grvEmployees.FocusedRowHandle, colEmployeesUId));
                EmployeePayrollViewModel rowData = _selectedEmployees.Where(ee => ee.UId == uid).Single();
                // A cleared lookup passes null rather than an empty string to SetData.
                string value = txt.EditValue != null ? txt.EditValue.ToString() : null;
                rowData.SetData(grvEmployees.FocusedColumn.Name, value);
                // Only ever sets the view's dirty flag, never clears it, so one unchanged edit
                // cannot undo an earlier change.
                if (rowData.IsDirty)
                {
                    IsDirty = true;
                }


                grvEmployees.UpdateTotalSummary();
            }
            catch (Exception error)
            {
                RemotePayrollEntryComponents.Log.Logger.LogException(error);
            }
        }

        /// <summary>
        /// Drops the grid column found by the model's Id and returns true only when one was
        /// removed.
        /// </summary>
        protected bool RemoveColumn(PayrollViewModel column)
        {
            bool columnDone = false;
            int columnIndex = ColumnExists("id", column.Id.ToString());

            if (0 < columnIndex)
            {
                grvEmployees.Columns.Remove(grvEmployees.Columns[columnIndex]);
                columnDone = true;
            }
            return columnDone;
        }

        #endregion


        #region Employee Grid Header
        /// <summary>
        /// Applies the pay element checkbox's new state to the focused row's code.
        /// </summary>
        protected void chkPayElementsShown_CheckedChanged(object sender, EventArgs e)
        {
            ShowColumn(grvPayElements, colPayElementsCode, (sender as CheckEdit).Checked);
        }

        protected void chkPayVariationsShown_CheckedChanged(object sender, EventArgs e)
        {
            ShowColumn(grvPayVariations, colPayVariationsCode, (sender as CheckEdit).Checked);
        }

        protected void chkPayRatesShown_CheckedChanged(object sender, EventArgs e)
        {
            ShowColumn(grvPayRates, colPayRatesCode, (sender as CheckEdit).Checked);
        }

        /// <summary>
        /// An hours checkbox is honoured only when the focused rate row actually has an hours code.
        /// </summary>
        protected void chkPayRatesHoursShown_CheckedChanged(object sender, EventArgs e)
        {
            if (grvPayRates.GetRowCellValue(grvPayRates.FocusedRowHandle, colPayRatesHoursCode) != null)
            {
                ShowColumn(grvPayRates, colPayRatesHoursCode, (sender as CheckEdit).Checked);
            }
        }

        #endregion

        #region Misc

        /// <summary>
        /// Works out whether every row of a list grid is shown, so the header checkbox can mirror
        /// it. For the focused row it uses the checkbox's own Checked state, because that cell may
        /// not hold the new value yet. Other rows are read from the grid. An empty grid counts as
        /// all shown, and the header value is written only when it differs.
        /// </summary>
        protected void Column_HeaderSync(GridView gridView, GridColumn column, CheckEdit checkBox, CheckEditViewInfo checkBoxInfo)
        {
            bool currentState = true;

            for (int row = 0; row < gridView.DataRowCount; row++)
            {
                if (row == gridView.FocusedRowHandle)
                {
                    if (checkBox.Checked == true)
                    {
                        continue;
                    }
                    else
                    {
                        currentState = false;
                        break;
                    }
                }
                else
                {
                    if ((bool)gridView.GetRowCellValue(row, column) == false)
                    {
                        currentState = false;
                        break;
                    }
                }
            }
            if ((bool)checkBoxInfo.EditValue != currentState)
            {
                checkBoxInfo.EditValue = currentState;
            }
        }

        #endregion

        #region Employee Grid Events

        /// <summary>
        /// Handles a column drag on the employee grid. A negative drop index means the column was
        /// dragged off the grid, so its model is marked hidden. Otherwise the linked column is
        /// moved to stay beside the dragged one. Any exception is swallowed, and SyncGrids still
        /// runs in the finally block.
        /// </summary>
        protected void grvEmployees_DragObjectDrop(object sender, DragObjectDropEventArgs e)
        {
            if (!e.DropInfo.Valid)
            {
                return;
            }

            try
            {
                PayrollViewModel column = (PayrollViewModel)((GridColumn)e.DragObject).Tag;

                if (e.DropInfo.Index < 0)
                {
                    // Column Removed
                    ShowColumn(column.Code, false);
                }
                else
                {
                    // When a child column is dropped, its parent is moved to the drop index, less
                    // one if the parent currently sits before that index. This keeps the parent
                    // directly in front of the child.
                    if (column.HasParent)
                    {
                        int parentIndex = ColumnExists("code", column.ParentCode);
                        int columnIndex = e.DropInfo.Index;

                        if (grvEmployees.Columns[parentIndex].AbsoluteIndex < columnIndex)
                        {
                            columnIndex--;
                        }
                        grvEmployees.Columns[parentIndex].AbsoluteIndex = columnIndex;
                    }
                    else if (column.HasChild)
                    {
                        int childIndex = ColumnExists("code", column.ChildCode);
                        int columnIndex = e.DropInfo.Index;

                        if (columnIndex < grvEmployees.Columns[childIndex].AbsoluteIndex)
                        {
                            columnIndex++;
                        }
                        grvEmployees.Columns[childIndex].AbsoluteIndex = columnIndex;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                SyncGrids();
            }
        }

        /// <summary>
        /// Rejects drops at any position from 0 up to the department column's visible index, so the
        /// fixed leading columns stay first. With the department at visible index 2, drops at 0, 1
        /// and 2 are refused.
        /// </summary>
        protected void grvEmployees_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            if (0 <= e.DropInfo.Index && e.DropInfo.Index <= colEmployeesDepartment.VisibleIndex)
            {
                e.DropInfo.Valid = false;
            }
        }

        #endregion

        #region Sync Code/Description/Icon/Hours to Employee Grid

        #region CHECKBOX HANDLING

        /// <summary>
        /// Draws the pay element grid's Shown header as a select-all checkbox.
        /// </summary>
        protected void grvPayElements_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            GridView_CustomDrawColumnHeader(e, colPayElementsShown, _chkPayElementsAll, _chkPayElementsAllInfo);
        }

        protected void grvPayVariations_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            GridView_CustomDrawColumnHeader(e, colPayVariationsShown, _chkPayVariationsAll, _chkPayVariationsAllInfo);
        }

        protected void grvPayRates_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            GridView_CustomDrawColumnHeader(e, colPayRatesShown, _chkPayRatesAll, _chkPayRatesAllInfo);
        }

        /// <summary>
        /// Custom draws only the Shown column's header, and only once its checkbox info exists. The
        /// header's inner elements, such as its caption, are cleared before the background is
        /// painted. A centred checkbox is then drawn, and Handled stops the grid's default header
        /// drawing.
        /// </summary>
        protected void GridView_CustomDrawColumnHeader(ColumnHeaderCustomDrawEventArgs e, GridColumn column, RepositoryItemCheckEdit checkBox, CheckEditViewInfo checkBoxInfo)
        {
            if (e.Column != column)
                return;
            if (checkBoxInfo == null) return;

            e.Info.InnerElements.Clear();
            e.Painter.DrawObject(e.Info);
            GridView_Column_DrawCheckBox(checkBox, checkBoxInfo, e.Graphics, e.Bounds, (bool)checkBoxInfo.EditValue);
            e.Handled = true;
        }

        /// <summary>
        /// Draws a 14×14 box centred in the header. For a header 80 wide starting at x = 0, the box
        /// starts at x = 33. It also writes the state into the info object that the click handler
        /// later reads.
        /// </summary>
        protected void GridView_Column_DrawCheckBox(RepositoryItemCheckEdit checkBox, CheckEditViewInfo checkBoxInfo, Graphics g, Rectangle r, bool isChecked)
        {
            checkBoxInfo.EditValue = isChecked;
            ControlPaint.DrawCheckBox(g, new Rectangle(r.X + (r.Width - 14) / 2, r.Y + (r.Height - 14) / 2, 14, 14), isChecked ? ButtonState.Checked : ButtonState.Normal);
        }

        /// <summary>
        /// Clicks anywhere on the list grid are passed on, and the handler works out whether the
        /// Shown header was hit.
        /// </summary>
        protected void grdPayElements_Click(object sender, EventArgs e)
        {
            Grid_HeaderCheckBoxClick(grdPayElements, grvPayElements, colPayElementsCode, colPayElementsName, colPayElementsShown, _chkPayElementsAllInfo);
        }

        protected void grdPayVariations_Click(object sender, EventArgs e)
        {
            Grid_HeaderCheckBoxClick(grdPayVariations, grvPayVariations, colPayVariationsCode, colPayVariationsName, colPayVariationsShown, _chkPayVariationsAllInfo);
        }

        protected void grdPayRates_Click(object sender, EventArgs e)
        {
            Grid_HeaderCheckBoxClick(grdPayRates, grvPayRates, colPayRatesCode, colPayRatesName, colPayRatesShown, _chkPayRatesAllInfo);
        }

        /// <summary>
        /// Hit-tests the current mouse position, and acts only when the Shown column's header was
        /// clicked. It flips the header state, then calls ShowColumn for every row whose Shown cell
        /// differs from the new state. SyncGrids then runs once at the end rather than once per
        /// row.
        /// </summary>
        protected void Grid_HeaderCheckBoxClick(DevExpress.XtraGrid.GridControl grid, GridView gridView, GridColumn columnCode, GridColumn columnName, GridColumn columnShow, CheckEditViewInfo checkBoxInfo)
        {

            GridHitInfo hitInfo = gridView.CalcHitInfo(grid.PointToClient(Control.MousePosition));
            if (hitInfo.InColumn && hitInfo.Column == columnShow)
            {
                bool newValue = !(bool)checkBoxInfo.EditValue;
                checkBoxInfo.EditValue = newValue;

                for (int row = 0; row < gridView.DataRowCount; row++)
                {
                    if ((bool)gridView.GetRowCellValue(row, columnShow) != newValue)
                    {
                        ShowColumn(gridView, columnCode, row, newValue);
                    }
                }
                SyncGrids();
            }
        }

        #endregion

        #endregion

        #endregion

    }

}
