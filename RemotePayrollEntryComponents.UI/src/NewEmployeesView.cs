/*
 * Lists the new employees of a payroll period as either a grid or a panel of cards, filtered by a
 * search. ShowEmployees stores the period and LoadEmployees wraps each employee flagged
 * IsNewEmployee in an EmployeeLeaverViewModel. SelectEmployees refills _selectedEmployees with the
 * search matches; the grid binds to that list, and DisplayCards uses it to show or hide cards
 * built for every employee. Add and edit go out to listeners through the AddEmployee event, while
 * delete removes the employee from the period and puts it back if Save fails. The _allowAction
 * flag stops a second add, edit or delete from starting while one is running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Dao;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Passes itself to a NewEmployeesPresenter built at the end of the constructor, once the grid
    /// is wired up.
    /// </summary>
    public class NewEmployeesView : SearchView, INewEmployeesView, IRemoteEntryView
    {
        #region Fields (3)
        private NewEmployeesPresenter _presenter;
        /// <summary>
        /// Every new employee of the current period; LoadEmployees replaces this list with a new
        /// instance on each load.
        /// </summary>
        private List<EmployeeLeaverViewModel> _allEmployees;
        /// <summary>
        /// The search matches within _allEmployees; SelectEmployees clears and refills this same
        /// instance rather than replacing it.
        /// </summary>
        private List<EmployeeLeaverViewModel> _selectedEmployees;
        #endregion Fields

        public NewEmployeesView(IPayrollDao dao) : base (dao)
        {
            InitializeComponent();
            _title = "New Employees ({0})";
            DisplayTitle(0, 0, Colours.NewEmployeeGreen);

            // Hands the designer's grid, view and key columns to inherited fields so shared
            // search-view code works on this grid.
            _employeesGrid = grdEmployees;
            _employeesGridView = grvEmployees;
            _colEmployeesUId = colEmployeesUId;
            _colEmployeesCodeSort = colEmployeesCodeSort;

            SetGridDefaults(grvEmployees, false);
            _presenter = new NewEmployeesPresenter(this, dao);
        }

        #region Methods ()

        /// <summary>
        /// Disposes each child control first, then the view itself.
        /// </summary>
        public void DisposeControl()
        {
            if (Controls != null)
            {
                foreach (var control in Controls)
                {
                    ((Control)control).Dispose();
                }
            }

            Dispose();
        }

        #region Save/Load

        /// <summary>
        /// Screen settings are saved only when DoSave succeeds; a false from DoSave goes straight
        /// back to the caller.
        /// </summary>
        public override bool Close()
        {
            if (DoSave()) {
                SaveScreenSettings();
                return true;
            }

            return false;
        }

        public override void ShowEmployees(PayrollPeriod payrollPeriod)
        {
            // Any failure while loading is logged and shown in a message box instead of being
            // thrown to the caller.
            try {
                _payrollPeriod = payrollPeriod;
                _allowEdit = AllowEdit();

                LoadEmployees();

                // The sort order's ToString text is used as a field name to pick a column from
                // grvEmployees.Columns; with no TimesheetConfig the name is null.
                string employeeSortOrder = _payrollPeriod.TimesheetConfig != null ? _payrollPeriod.TimesheetConfig.EmployeeSortOrder.ToString() : null;

                LoadScreenSettings("NewEmployeesView", _allEmployees.Count, grvEmployees.Columns[employeeSortOrder], true, true);
            } catch (Exception ex) {
                Log.Logger.LogException(ex);
                MessageBox.Show(ex.ToString());
            }
        }

        protected override void LoadEmployees()
        {
            // When the period has no Employees list, both lists stay empty and _hasEmployees
            // becomes false.
            _allEmployees = new List<EmployeeLeaverViewModel>();
            _selectedEmployees = new List<EmployeeLeaverViewModel>();

            if (_payrollPeriod.Employees != null) {
                foreach (var employee in GetEmployees()) {
                    _allEmployees.Add(new EmployeeLeaverViewModel(employee));
                }
            }
            _hasEmployees = 0 < _allEmployees.Count;

            // Cards are built only for small sets: if _maxCards were 50, then 50 new employees
            // allow cards and 51 do not.
            _allowCards = _allEmployees.Count <= _maxCards;
        }

        protected override List<Employee> GetEmployees()
        {
            // Only employees flagged IsNewEmployee reach this view; LoadEmployees calls this only
            // after checking that Employees is not null.
            return _payrollPeriod.Employees.Where(ee => ee.IsNewEmployee).ToList();
        }
        #endregion Save/Load

        #region Selecting
        protected override void SelectEmployees(int searchType, string searchText)
        {
            // Clearing in place keeps the list instance the grid is bound to, so DisplayGrid needs
            // only a refresh.
            _selectedEmployees.Clear();

            foreach (var employee in _allEmployees) {
                if (IsSearchMatch(searchType, searchText, employee.Employee, true)) {
                    _selectedEmployees.Add(employee);
                }
            }

            DisplayEmployees(false);
        }
        #endregion Selecting

        #region Display
        protected override void DisplayTitle()
        {
            // Feeds both counts to the title, e.g. 3 matches out of 10 new employees.
            var selectedEmployees = _selectedEmployees.Count();
            var allEmployees = _allEmployees.Count();
            DisplayTitle(selectedEmployees, allEmployees, Colours.NewEmployeeGreen);
        }

        protected override void DisplayGrid(bool refocus)
        {
            // The DataSource is reassigned only when LoadEmployees has created a new list;
            // otherwise RefreshData picks up changes made in place by SelectEmployees.
            if (grdEmployees.DataSource != _selectedEmployees)
            {
                grdEmployees.DataSource = _selectedEmployees;
            }

            grvEmployees.RefreshData();
        }

        protected override void CreateCards()
        {
            ShowLoading("CreateCards", true);

            // All three collections are rebuilt, so cards from an earlier build are dropped along
            // with the panel's controls below.
            _allEmployeeControls = new Hashtable();
            _selectedEmployeeControls = new SortedList();
            _actionControls = new SortedList();

            ClearAllCards(pnlCards);
            // With cards disabled the panel and collections stay empty, and DisplayCards then
            // finds no card for any employee.
            if (_allowCards) {
                if (_allowEdit) {
                    // The add card goes into the panel before any employee card.
                    CreateAddNewCard(pnlCards, _actionControls);
                }
                // Cards are built for all employees, not only the matches; DisplayCards later
                // decides which ones are visible.
                BuildEmployeeCards(pnlCards, _allEmployeeControls, _allEmployees, _allowEdit, true);
            }

            ShowLoading("CreateCards", false);
        }

        public void ClearAllCards(Control container)
        {
            // Walks backwards because each Remove shifts the indexes of the controls after it;
            // each removed control is also disposed.
            for (int i = container.Controls.Count - 1; i >= 0; i--) {
                Control control = container.Controls[i];
                container.Controls.Remove(control);
                control.Dispose();
                control = null;
            }
        }

        public void CreateAddNewCard(Control container, SortedList actionControls)
        {
            try {
                AddCardControl ucCardEmpty = new AddCardControl();
                ucCardEmpty.UCControlSelected += ctlCard_UCAddControlSelected;
                container.Controls.Add(ucCardEmpty);
                // SortedList.Add throws on a duplicate key, so a second "Add" card in the same
                // list ends in the catch below and is only logged.
                actionControls.Add("Add", ucCardEmpty);
                ucCardEmpty = null;
                Application.DoEvents();
            } catch (Exception ex) {
                Log.Logger.LogError("Error In NewEmployeesView.CreateAddNewCard", "", false);
                Log.Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Cards are keyed by employee UId in the Hashtable; a duplicate UId makes Hashtable.Add
        /// throw, and this method does not catch it.
        /// </summary>
        public void BuildEmployeeCards(Control container, Hashtable allEmployeeControls, List<EmployeeLeaverViewModel> employees, bool allowEdit, bool addEvents)
        {
            foreach (var employee in employees) {
                var card = new EmployeeCardControl(employee);
                card.AllowClose = allowEdit;

                if (addEvents) {
                    SetEventsForCards(card);
                }

                allEmployeeControls.Add(employee.UId, card);
                container.Controls.Add(card);
                card = null;
                // Runs the message queue after each card is added.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Links selection, double-click, delete and data-change events from the card to this
        /// view's handlers.
        /// </summary>
        public void SetEventsForCards(EmployeeCardControl employeeCard)
        {
            employeeCard.UCControlSelected += ctlCard_UCControlSelected;
            employeeCard.UCControlDoubleClicked += ctlCard_UCControlDoubleClicked;
            employeeCard.UCControlDeleted += ctlCard_UCControlDeleted;
            employeeCard.UCDataChanged += ctlCard_UCDataChanged;
        }

        #region CardControl events
        private void ctlCard_UCAddControlSelected(object sender, EventArgs e)
        {
            // The add card follows the same _allowAction gate as the Add command.
            EmployeeAdd();
        }
        #endregion CardControl events

        protected override void DisplayCards()
        {
            // Cards are created on first display, and again only after something resets
            // _allEmployeeControls to null.
            if (_allEmployeeControls == null) {
                CreateCards();
            }

            _selectedEmployeeControls.Clear();
            // Selected cards get keys 0, 1, 2 and so on in sort order, so the SortedList keeps
            // them in display order; cards of non-matches are hidden.
            foreach (var employee in _allEmployees.AsQueryable().OrderBy(_screenSettings.SortColumn)) {
                bool isSelected = 0 < _selectedEmployees.Where(ee => ee.UId == employee.UId).Count();

                if (_allEmployeeControls.ContainsKey(employee.UId)) {
                    var card = (EmployeeCardControl) _allEmployeeControls[employee.UId];

                    if (isSelected) {
                        _selectedEmployeeControls.Add(_selectedEmployeeControls.Count, card);
                    }
                    SetVisible(card, isSelected);
                    card = null;
                }
            }

            PositionCards(true);
        }
        #endregion Display

        #region Grid
        protected override void SortGrid(GridView gridView, GridColumn column, bool ascending)
        {
            // With no view or no columns the sort is skipped and the view is left as it is.
            if (gridView == null || gridView.Columns == null || gridView.Columns.Count == 0) {
                return;
            }

            // EndDataUpdate sits in finally so the view resumes updating even after the early
            // return or an exception.
            gridView.BeginDataUpdate();

            try
            {
                if (gridView.Columns.Count == 0)
                    return;

                gridView.ClearSorting();

                // Sorting by Code sets the hidden CodeSort column first, ahead of Code itself.
                if (column == colEmployeesCode) {
                    gridView.Columns[colEmployeesCodeSort.FieldName].SortOrder = ascending ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending;
                }
                gridView.Columns[column.FieldName].SortOrder = ascending ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending;
                // Surname, Forename1 and Forename2 follow as ascending tie-breakers unless one of
                // them is the chosen column; e.g. Department descending gives Department, Surname,
                // Forename1, Forename2.
                if (column.FieldName != colEmployeesSurname.FieldName) {
                    gridView.Columns[colEmployeesSurname.FieldName].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
                if (column.FieldName != colEmployeesForename1.FieldName) {
                    gridView.Columns[colEmployeesForename1.FieldName].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
                if (column.FieldName != colEmployeesForename2.FieldName) {
                    gridView.Columns[colEmployeesForename2.FieldName].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }

                // Stores the requested column, not CodeSort, even when sorting by Code.
                _colLastSort = column;
            } finally {
                gridView.EndDataUpdate();
            }
        }

        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            // Row styling is driven by the IsLeaver and IsNew columns.
            GridView_RowStyleEmployee(gridView, e, row, isOdd, colEmployeesIsLeaver, colEmployeesIsNew);
        }

        protected override void GridView_DoubleClick(GridView gridView, GridColumn column, int row, bool isLeftButton)
        {
            // Double-clicking any row or column edits the current selection, whichever mouse
            // button was used.
            EmployeeEdit(null);
        }
        #endregion Grid

        #region Edit
        /// <summary>
        /// Carries both adds and edits; the flag passed in EmployeeEditEventArgs tells listeners
        /// which one it is.
        /// </summary>
        public event EventHandler<EmployeeEditEventArgs> AddEmployee;
        public void RaiseAddNewEmployee(Employee newEmployee)
        {
            try {
                // With no subscribers nothing happens, including no blank Employee being created.
                if (AddEmployee != null) {
                    var addingNewEmployee = false;
                    List<Employee> employeeList;
                    // A null argument means a new blank Employee sent in a one-item list; an
                    // existing employee is sent with the list from GetEmployeeList.
                    if (newEmployee == null) {
                        addingNewEmployee = true;
                        newEmployee = new Employee();
                        employeeList = new List<Employee>() { newEmployee };
                    } else {
                        employeeList = GetEmployeeList();
                    }

                    AddEmployee(this, new EmployeeEditEventArgs(newEmployee, employeeList, addingNewEmployee));
                }
            } catch (Exception ex) {
                // Exceptions thrown by handlers are logged and swallowed, so EmployeeAdd and
                // EmployeeEdit always get to reset _allowAction.
                Log.Logger.LogException(ex);
            }
        }

        protected override void EmployeeAdd()
        {
            if (!_allowAction) {
                return;
            }

            // The flag is cleared during the raise so that a second add, edit or delete is ignored
            // while this one is running.
            _allowAction = false;
            RaiseAddNewEmployee(null);
            _allowAction = true;
        }

        protected override void EmployeeEdit(EmployeeLeaverViewModel employee)
        {
            if (!_allowAction) {
                return;
            }

            _allowAction = false;
            if (employee == null) {
                // With no employee passed in, the current grid or card selection is used.
                employee = GetSelectedEmployee();
            }

            if (employee == null) {
                MessageBox.Show("Please select an employee to edit", "Edit Employee", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } else {
                RaiseAddNewEmployee(employee.Employee);
            }
            _allowAction = true;
        }

        protected override void EmployeeDelete(EmployeeLeaverViewModel employee)
        {
            if (!_allowAction) {
                return;
            }

            _allowAction = false;
            if (employee == null) {
                employee = GetSelectedEmployee();
            }

            if (employee == null) {
                MessageBox.Show("Please select an employee to delete.", "Delete Employee", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } else if (MessageBox.Show("You have chosen to delete " + employee.Name + ". Do you want to continue?", "Delete Employee", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                // The employee is removed from the period before Save so that the saved data no
                // longer contains it; local lists and the panel change only after Save succeeds.
                _payrollPeriod.Employees.Remove(employee.Employee);

                if (Save()) {
                    _allEmployees.Remove(employee);
                    pnlCards.Controls.Remove(_selectedCardControl);
                    _allEmployeeControls.Remove(_selectedCardControl);
                } else {
                    // A failed save puts the employee back into the payroll period.
                    _payrollPeriod.Employees.Add(employee.Employee);
                }

                // The selected card is cleared whether the save worked or not.
                _selectedCardControl = null;

                // Rerunning the search rebuilds the matches and display after the removal or the
                // rollback.
                DoSearch(false, false);
            }
            _allowAction = true;
        }

        protected override void ctlCard_UCControlDoubleClicked(object sender, EventArgs e)
        {
            // Card events ignore the sender and act on the current selection.
            EmployeeEdit(null);
        }

        protected override void ctlCard_UCControlDeleted(object sender, EventArgs e)
        {
            EmployeeDelete(null);
        }

        protected override EmployeeLeaverViewModel GetEmployee(string employeeUId)
        {
            // SingleOrDefault gives null when no employee has this UId and throws if two share it.
            return _allEmployees.Where(ee => ee.UId == employeeUId).SingleOrDefault();
        }
        #endregion Edit

        #endregion Methods

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds employeeBindingSource, which InitializeComponent creates inside it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.employeeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grdEmployees = new DevExpress.XtraGrid.GridControl();
            this.grvEmployees = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colEmployeesUId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesEId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesIsNew = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesIsLeaver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesCodeSort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesSurname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesForename1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesForename2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesDepartment = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.cboSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).BeginInit();
            this.pnlCommands.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.employeeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvEmployees)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSearchCancel
            // 
            this.lblSearchCancel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.lblSearchCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblSearchCancel.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.lblSearchCancel.Appearance.Options.UseBackColor = true;
            this.lblSearchCancel.Appearance.Options.UseFont = true;
            this.lblSearchCancel.Appearance.Options.UseForeColor = true;
            this.lblSearchCancel.Appearance.Options.UseTextOptions = true;
            this.lblSearchCancel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            // 
            // cboSearch
            // 
            this.cboSearch.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.cboSearch.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.cboSearch.Properties.Appearance.Options.UseBackColor = true;
            this.cboSearch.Properties.Appearance.Options.UseForeColor = true;
            // 
            // txtSearch
            // 
            this.txtSearch.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.txtSearch.Properties.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.txtSearch.Properties.Appearance.Options.UseBackColor = true;
            this.txtSearch.Properties.Appearance.Options.UseForeColor = true;
            // 
            // btnHelp
            // 
            this.btnHelp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnHelp.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Appearance.Options.UseBackColor = true;
            this.btnHelp.Appearance.Options.UseFont = true;
            this.btnHelp.Appearance.Options.UseForeColor = true;
            this.btnHelp.Appearance.Options.UseTextOptions = true;
            this.btnHelp.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnHelp.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnHelp.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            // 
            // pnlCommands
            // 
            this.pnlCommands.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(63)))), ((int)(((byte)(72)))));
            this.pnlCommands.Appearance.Options.UseBackColor = true;
            // 
            // pnlContent
            // 
            this.pnlContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlContent.Appearance.Options.UseBackColor = true;
            this.pnlContent.Controls.Add(this.grdEmployees);
            this.pnlContent.Controls.SetChildIndex(this.pnlCards, 0);
            this.pnlContent.Controls.SetChildIndex(this.grdEmployees, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(186)))), ((int)(((byte)(84)))));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnSave.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnSave.Appearance.Options.UseBackColor = true;
            this.btnSave.Appearance.Options.UseFont = true;
            this.btnSave.Appearance.Options.UseForeColor = true;
            this.btnSave.Appearance.Options.UseTextOptions = true;
            this.btnSave.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnSave.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnSave.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnSave.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonSave;
            this.btnSave.Visible = false;
            // 
            // pnlCards
            // 
            this.pnlCards.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlCards.Appearance.Options.UseBackColor = true;
            // 
            // lblHint
            // 
            this.lblHint.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(16)))), ((int)(((byte)(46)))));
            this.lblHint.Appearance.Options.UseForeColor = true;
            this.lblHint.Appearance.Options.UseTextOptions = true;
            this.lblHint.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // 
            // btnCardView
            // 
            this.btnCardView.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnCardView.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnCardView.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnCardView.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnCardView.Appearance.Options.UseBackColor = true;
            this.btnCardView.Appearance.Options.UseBorderColor = true;
            this.btnCardView.Appearance.Options.UseFont = true;
            this.btnCardView.Appearance.Options.UseForeColor = true;
            this.btnCardView.Appearance.Options.UseTextOptions = true;
            this.btnCardView.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnCardView.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnCardView.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnCardView.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonCard;
            // 
            // btnDelete
            // 
            this.btnDelete.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnDelete.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnDelete.Appearance.Options.UseBackColor = true;
            this.btnDelete.Appearance.Options.UseFont = true;
            this.btnDelete.Appearance.Options.UseForeColor = true;
            this.btnDelete.Appearance.Options.UseTextOptions = true;
            this.btnDelete.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnDelete.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnDelete.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnDelete.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonRemove;
            // 
            // btnAdd
            // 
            this.btnAdd.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnAdd.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Appearance.Options.UseBackColor = true;
            this.btnAdd.Appearance.Options.UseFont = true;
            this.btnAdd.Appearance.Options.UseForeColor = true;
            this.btnAdd.Appearance.Options.UseTextOptions = true;
            this.btnAdd.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnAdd.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnAdd.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnAdd.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonAdd;
            // 
            // btnEdit
            // 
            this.btnEdit.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnEdit.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnEdit.Appearance.Options.UseBackColor = true;
            this.btnEdit.Appearance.Options.UseFont = true;
            this.btnEdit.Appearance.Options.UseForeColor = true;
            this.btnEdit.Appearance.Options.UseTextOptions = true;
            this.btnEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnEdit.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnEdit.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            // 
            // btnSupport
            // 
            this.btnSupport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnSupport.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnSupport.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnSupport.Appearance.Options.UseBackColor = true;
            this.btnSupport.Appearance.Options.UseFont = true;
            this.btnSupport.Appearance.Options.UseForeColor = true;
            this.btnSupport.Appearance.Options.UseTextOptions = true;
            this.btnSupport.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnSupport.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnSupport.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            // 
            // btnPrint
            // 
            this.btnPrint.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnPrint.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnPrint.Appearance.Options.UseBackColor = true;
            this.btnPrint.Appearance.Options.UseFont = true;
            this.btnPrint.Appearance.Options.UseForeColor = true;
            this.btnPrint.Appearance.Options.UseTextOptions = true;
            this.btnPrint.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnPrint.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnPrint.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnPrint.Visible = false;
            // 
            // employeeBindingSource
            // 
            this.employeeBindingSource.DataSource = typeof(RemotePayrollEntryComponents.UI.EmployeeLeaverViewModel);
            // 
            // grdEmployees
            // 
            this.grdEmployees.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdEmployees.Cursor = System.Windows.Forms.Cursors.Hand;
            this.grdEmployees.DataSource = this.employeeBindingSource;
            this.grdEmployees.Location = new System.Drawing.Point(1, 1);
            this.grdEmployees.MainView = this.grvEmployees;
            this.grdEmployees.Name = "grdEmployees";
            this.grdEmployees.Size = new System.Drawing.Size(824, 318);
            this.grdEmployees.TabIndex = 3;
            this.grdEmployees.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvEmployees});
            // 
            // grvEmployees
            // 
            this.grvEmployees.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEmployeesUId,
            this.colEmployeesEId,
            this.colEmployeesIsNew,
            this.colEmployeesIsLeaver,
            this.colEmployeesCode,
            this.colEmployeesCodeSort,
            this.colEmployeesSurname,
            this.colEmployeesForename1,
            this.colEmployeesForename2,
            this.colEmployeesDepartment});
            this.grvEmployees.GridControl = this.grdEmployees;
            this.grvEmployees.Name = "grvEmployees";
            this.grvEmployees.OptionsBehavior.Editable = false;
            this.grvEmployees.OptionsCustomization.AllowSort = false;
            this.grvEmployees.OptionsView.ShowGroupPanel = false;
            this.grvEmployees.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colEmployeesSurname, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colEmployeesUId
            // 
            this.colEmployeesUId.Caption = "UId";
            this.colEmployeesUId.FieldName = "UId";
            this.colEmployeesUId.Name = "colEmployeesUId";
            // 
            // colEmployeesEId
            // 
            this.colEmployeesEId.Caption = "EId";
            this.colEmployeesEId.FieldName = "EId";
            this.colEmployeesEId.Name = "colEmployeesEId";
            // 
            // colEmployeesIsNew
            // 
            this.colEmployeesIsNew.Caption = "IsNew";
            this.colEmployeesIsNew.FieldName = "IsNew";
            this.colEmployeesIsNew.Name = "colEmployeesIsNew";
            // 
            // colEmployeesIsLeaver
            // 
            this.colEmployeesIsLeaver.Caption = "IsLeaver";
            this.colEmployeesIsLeaver.FieldName = "IsLeaver";
            this.colEmployeesIsLeaver.Name = "colEmployeesIsLeaver";
            // 
            // colEmployeesCode
            // 
            this.colEmployeesCode.FieldName = "Code";
            this.colEmployeesCode.Name = "colEmployeesCode";
            this.colEmployeesCode.Visible = true;
            this.colEmployeesCode.VisibleIndex = 4;
            // 
            // colEmployeesCodeSort
            // 
            this.colEmployeesCodeSort.Caption = "CodeSort";
            this.colEmployeesCodeSort.FieldName = "CodeSort";
            this.colEmployeesCodeSort.Name = "colEmployeesCodeSort";
            // 
            // colEmployeesSurname
            // 
            this.colEmployeesSurname.FieldName = "Surname";
            this.colEmployeesSurname.Name = "colEmployeesSurname";
            this.colEmployeesSurname.Visible = true;
            this.colEmployeesSurname.VisibleIndex = 0;
            // 
            // colEmployeesForename1
            // 
            this.colEmployeesForename1.Caption = "Forename 1";
            this.colEmployeesForename1.FieldName = "Forename1";
            this.colEmployeesForename1.Name = "colEmployeesForename1";
            this.colEmployeesForename1.Visible = true;
            this.colEmployeesForename1.VisibleIndex = 1;
            // 
            // colEmployeesForename2
            // 
            this.colEmployeesForename2.Caption = "Forename 2";
            this.colEmployeesForename2.FieldName = "Forename2";
            this.colEmployeesForename2.Name = "colEmployeesForename2";
            this.colEmployeesForename2.Visible = true;
            this.colEmployeesForename2.VisibleIndex = 2;
            // 
            // colEmployeesDepartment
            // 
            this.colEmployeesDepartment.FieldName = "Department";
            this.colEmployeesDepartment.Name = "colEmployeesDepartment";
            this.colEmployeesDepartment.Visible = true;
            this.colEmployeesDepartment.VisibleIndex = 3;
            // 
            // NewEmployeesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NewEmployeesView";
            ((System.ComponentModel.ISupportInitialize)(this.cboSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).EndInit();
            this.pnlCommands.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.employeeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvEmployees)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Form Designer generated code
        #endregion Component Designer generated code

        /// <summary>
        /// Serves as the grid's first DataSource, until DisplayGrid binds _selectedEmployees
        /// directly.
        /// </summary>
        private System.Windows.Forms.BindingSource employeeBindingSource;
        private System.ComponentModel.IContainer components;

        protected DevExpress.XtraGrid.GridControl grdEmployees;

        protected DevExpress.XtraGrid.Views.Grid.GridView grvEmployees;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesUId;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesEId;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesIsNew;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesIsLeaver;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesCode;
        /// <summary>
        /// Has no Visible setting, unlike Code, and is used only as the sort key placed ahead of
        /// Code in SortGrid.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesCodeSort;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesSurname;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesForename1;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesForename2;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesDepartment;
    }
}
