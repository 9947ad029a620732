/*
 * Lists a payroll period's employees in a grid or as cards, each with a Delete checkbox, and
 * removes the ticked ones from the payroll data on save. ShowEmployees wraps each employee of the
 * period in an EmployeeLeaverViewModel in _allEmployees, and each search copies the matching
 * entries into _selectedEmployees, which the grid binds to and which decides which cards are
 * visible. Because both lists hold the same view model objects, ticking a box in the grid or on a
 * card sets Deleted on the entry that Save later reads. Save asks for confirmation, queues the
 * ticked employees on the payroll's deletion lists, strips them from the period data and then
 * reloads the view. Cancel and SaveAndClose hand control back by raising ShowOptions.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RemoteEntryPayrollModule;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Dao;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RemotePayrollEntryComponents.UI
{
    public class DeleteEmployeeView : SearchView, IEmployeeLeaversView, IRemoteEntryView
    {
        protected DeleteEmployeePresenter _presenter;
        /// <summary>
        /// One view model per employee of the current period. The list is replaced each time
        /// LoadEmployees runs, and its Deleted flags are the only input the two save steps read.
        /// </summary>
        private List<EmployeeLeaverViewModel> _allEmployees;
        /// <summary>
        /// The entries of _allEmployees that match the current search, kept in _allEmployees order.
        /// This list is the grid's DataSource and decides which cards are visible.
        /// </summary>
        private List<EmployeeLeaverViewModel> _selectedEmployees;
        private System.Drawing.Color OriginalFieldBackColour;
        private System.Drawing.Color OriginalFieldForeColour;

        #region Events

        /// <summary>
        /// Cancel and SaveAndClose invoke this directly, so a handler must be attached before
        /// either is called.
        /// </summary>
        public event EventHandler ShowOptions;

        #endregion Events

        #region DeleteEmployeeView

        public DeleteEmployeeView(IPayrollDao dao) : base(dao)
        {
            InitializeComponent();
            _title = "Delete Employee";
            DisplayTitle(0, 0, Colours.LeaverRed);

            // The base class reaches the grid only through these shared fields, so they must be
            // set before SetGridDefaults and before any data is loaded.
            _employeesGrid = grdEmployees;
            _employeesGridView = grvEmployees;
            _colEmployeesUId = colEmployeesUId;
            _colEmployeesCodeSort = colEmployeesCodeSort;

            SetGridDefaults(grvEmployees, false);

            _presenter = new DeleteEmployeePresenter(this, dao);
        }

        /// <summary>
        /// Returns false only when the dialog answers Cancel. A No answer, a failed Valid() check,
        /// or an exception (which is logged and shown) all return true with nothing removed.
        /// </summary>
        public override bool Save()
        {
            bool res = true;
            try
            {
                if (Valid())
                {
                    string strMessage = "Are you sure you want to delete the selected employee(s)?";
                    string strTitle = "Delete employee";
                    var dialogResult = CustomMessageBox.Show(strMessage, strTitle, CustomMessageBox.eDialogButtons.YesNo, System.Drawing.SystemIcons.Question.ToBitmap());
                    if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Both data steps read the Deleted flags in _allEmployees, so they must
                        // run before RefreshView reloads the view. The payroll queue is filled
                        // first, then employees are stripped from the periods.
                        ShowSaving(true);
                        //Update PAYROLL collection deleted employees
                        AddToDeletedEmployeesOnPayroll();
                        DeleteEmployeesInDao();
                        RefreshView();

                        // Dirty is cleared only on the Yes path, so a No answer keeps the pending
                        // ticks.
                        this.IsDirty = false;
                    }
                    else if(dialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Logger.LogException(ex);
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }

            ShowSaving(false);
            return res;
        }

        private void RefreshView()
        {
            InitView();
            RefreshData();
        }

        /// <summary>
        /// Sets the employees in the Dao to not include those that should be deleted
        /// </summary>
        private void DeleteEmployeesInDao()
        {
            try
            {
                // First throws if no payroll in the account settings has this PID. The catch below
                // then logs the error and shows it, and no employees are removed.
                string pid = _dao.SelectedPayrollPeriod.PID;
                string ppid = _dao.SelectedPayrollPeriod.PPID.ToString();
                Payroll payroll = _dao.AccountSettings.Payrolls.First(p => p.PID == pid);

                var employeesToDelete = _allEmployees.Where(e => e.Deleted).ToList();

                // The selected period keeps only unticked employees. A ticked employee with EID 0
                // or less leaves only this period, because the list below takes only positive
                // EIDs.
                _dao.SelectedPayrollPeriod.Employees = _allEmployees.Where(e => !e.Deleted).Select(e => e.Employee).ToList();

                // ProductEIDs of ticked employees that already have a positive EID. The list is
                // nullable, so a ticked employee with a null ProductEID makes the filter below
                // match every employee whose ProductEID is null.
                List<int?> productEIDsToDeleteInOtherPeriods = _allEmployees.Where(
                                                        e => e.Deleted && e.Employee.EID > 0)
                                                        .Select(e => e.Employee.ProductEID).ToList();

                //Center data deletes
                foreach (var period in payroll.Periods)
                {
                    // Each period of the payroll gets a new filtered list. For example, with
                    // ProductEIDs {5, 9}, a period holding employees with ProductEIDs 5, 7 and 9
                    // keeps only 7.
                    period.Employees = period.Employees.Where(e => !productEIDsToDeleteInOtherPeriods.Contains(e.ProductEID)).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Logger.LogException(ex);
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Adds employees that have data into a collection to be deleted on submission of the payroll
        /// </summary>
        private void AddToDeletedEmployeesOnPayroll()
        {
            try
            {
                string pid = _dao.SelectedPayrollPeriod.PID;
                Payroll payroll = _dao.AccountSettings.Payrolls.First(p => p.PID == pid);

                //collect employees deleted
                var employeesDeleted = _allEmployees.Where(e => e.Deleted && e.EId > 0).ToList();

                //No list then initialise
                if (payroll.EmployeesDeletedOnSubmission == null)
                {
                    payroll.EmployeesDeletedOnSubmission = new List<string>();
                }
                //Update payroll with newly deleted employees
                payroll.EmployeesDeletedOnSubmission.AddRange(employeesDeleted.Select(e => e.Employee.EID.ToString()));

                //No list then initialise
                if (payroll.DeletedEmployees == null)
                {
                    payroll.DeletedEmployees = new List<Employee>();
                }
                //Update payroll with newly deleted employees
                payroll.DeletedEmployees.AddRange(employeesDeleted.Select(e => e.Employee));

                // Only the ID strings are made distinct, and first occurrences keep their order:
                // ["12","7"] plus ["7"] gives ["12","7"]. DeletedEmployees keeps every object that
                // was appended.
                payroll.EmployeesDeletedOnSubmission = payroll.EmployeesDeletedOnSubmission.Distinct().ToList();
            }
            catch (Exception ex)
            {
                Log.Logger.LogException(ex);
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Editing is switched on before loading, and dirty is cleared last so that loading leaves
        /// the view clean. When TimesheetConfig is null, the sort column is looked up with a null
        /// key.
        /// </summary>
        public override void ShowEmployees(PayrollPeriod payrollPeriod)
        {
            try
            {
                _payrollPeriod = payrollPeriod;
                this._allowEdit = true;
                colEmployeesDelete.OptionsColumn.AllowEdit = this._allowEdit;
                //populate the employees list in this view
                LoadEmployees();

                string employeeSortOrder = _payrollPeriod.TimesheetConfig != null ? _payrollPeriod.TimesheetConfig.EmployeeSortOrder.ToString() : null;
                LoadScreenSettings("DeleteEmployeeView", _allEmployees.Count, grvEmployees.Columns[employeeSortOrder], true, true);

                IsDirty = false;
            }
            catch (Exception ex)
            {
                Log.Logger.LogException(ex);
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        #endregion DeleteEmployeeView

        #region Methods

        /// <summary>
        /// Builds fresh lists on every call. If the period has no employee list, both lists stay
        /// empty and _hasEmployees is false. Cards are allowed only while the count is at most
        /// _maxCards.
        /// </summary>
        protected override void LoadEmployees()
        {
            _allEmployees = new List<EmployeeLeaverViewModel>();
            _selectedEmployees = new List<EmployeeLeaverViewModel>();

            if (_payrollPeriod.Employees != null)
            {
                foreach (Employee e in _payrollPeriod.Employees)
                {
                    _allEmployees.Add(new EmployeeLeaverViewModel(e));
                }
            }

            _hasEmployees = (0 < _allEmployees.Count);
            _allowCards = (_allEmployees.Count <= _maxCards);
        }

        /// <summary>
        /// Rebuilds the subset on each search with IsSearchMatch, then redraws with
        /// DisplayEmployees(false).
        /// </summary>
        protected override void SelectEmployees(int searchType, string searchText)
        {
            _selectedEmployees.Clear();

            foreach (EmployeeLeaverViewModel e in _allEmployees)
            {
                if (IsSearchMatch(searchType, searchText, e.Employee, true))
                {
                    _selectedEmployees.Add(e);
                }
            }

            DisplayEmployees(false);
        }

        /// <summary>
        /// Returns null when no entry has this UId, and throws if two entries share it.
        /// </summary>
        protected override EmployeeLeaverViewModel GetEmployee(string employeeUId)
        {
            return _allEmployees.Where(ee => ee.UId == employeeUId).SingleOrDefault();
        }

        /// <summary>
        /// The first figure counts leavers among the search matches, the second among all
        /// employees. For example, 10 employees with 3 leavers, of which a search matches 2, gives
        /// DisplayTitle(2, 3, …).
        /// </summary>
        protected override void DisplayTitle()
        {
            int total = _selectedEmployees.Where(ee => ee.IsLeaver).Count();
            int count = _allEmployees.Where(ee => ee.IsLeaver).Count();
            DisplayTitle(total, count, Colours.LeaverRed);
        }

        #endregion Methods

        #region Grid

        /// <summary>
        /// Wired to the Delete checkbox. PostEditor writes the checkbox value into Deleted before
        /// the row is read. The UId of the focused row finds the view model, and this handler only
        /// ever sets dirty, never clears it.
        /// </summary>
        private void chkEmployeesPayAgain_EditValueChanged(object sender, EventArgs e)
        {
            // save the change
            grvEmployees.PostEditor();

            RefreshScreen();

            string employeeUId = _employeesGridView.GetRowCellValue(grvEmployees.FocusedRowHandle, _colEmployeesUId).ToString();
            if (GetEmployee(employeeUId).IsDirty)
            {
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Left empty so the base class does not copy edits across columns for this view.
        /// </summary>
        protected override void SyncColumnsOnEdit(GridView gridView, int row)
        {
            //No syncing here. Leave as is.
        }

        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            GridView_RowStyleEmployee(gridView, e, row, isOdd, colEmployeesIsLeaver, colEmployeesIsNew);
        }

        /// <summary>
        /// The DataSource is assigned only when it differs, so the grid is not rebound on every
        /// search. RefreshData then shows changes made to the list in place.
        /// </summary>
        protected override void DisplayGrid(bool refocus)
        {
            if (grdEmployees.DataSource != _selectedEmployees)
            {
                grdEmployees.DataSource = _selectedEmployees;
            }

            grvEmployees.RefreshData();
        }

        #endregion Grid

        #region Cards

        /// <summary>
        /// Builds one card per employee only when _allowCards is set, keyed by UId. Hashtable.Add
        /// throws on a duplicate UId. DoEvents lets the UI repaint between cards.
        /// </summary>
        protected override void CreateCards()
        {
            ShowLoading("CreateCards", true);

            _allEmployeeControls = new Hashtable();
            _selectedEmployeeControls = new SortedList();

            if (_allowCards)
            {
                DeleteEmployeeCardControl ctlCard;
                foreach (EmployeeLeaverViewModel employee in _allEmployees)
                {
                    ctlCard = new DeleteEmployeeCardControl(employee);
                    ctlCard.AllowEdit = this._allowEdit;

                    ctlCard.UCControlSelected += new EventHandler(ctlCard_UCControlSelected);
                    ctlCard.UCDataChanged += new EventHandler(ctlCard_UCDataChanged);
                    this._allEmployeeControls.Add(employee.UId, ctlCard);
                    this.pnlCards.Controls.Add(ctlCard);
                    ctlCard = null;

                    System.Windows.Forms.Application.DoEvents();
                }
            }

            ShowLoading("CreateCards", false);
        }

        /// <summary>
        /// Cards are created on first display. Leavers come first, then the screen's sort column,
        /// and the sorted list is filled with keys 0, 1, 2… in that order. Each card's visibility
        /// is set from its membership in the search subset.
        /// </summary>
        protected override void DisplayCards()
        {
            if (_allEmployeeControls == null)
            {
                CreateCards();
            }

            this._selectedEmployeeControls.Clear();
            bool found;
            DeleteEmployeeCardControl control;
            foreach (var employee in _allEmployees.AsQueryable().OrderBy(ee => ee.IsLeaver ? 0 : 1).ThenBy(_screenSettings.SortColumn))
            {
                found = (0 < _selectedEmployees.Where(ee => ee.UId == employee.UId).Count());

                if (_allEmployeeControls.ContainsKey(employee.UId))
                {
                    control = (DeleteEmployeeCardControl)_allEmployeeControls[employee.UId];
                    if (Helpers.OriginalDataHelper.Singleton.Instance.originalDAO != null)
                    {
                        control.BindingContextChanged += new EventHandler(CollectionChanged);
                        control.Validated += new EventHandler(control_Validated);
                    }

                    if (found)
                    {
                        this._selectedEmployeeControls.Add(this._selectedEmployeeControls.Count, control);
                    }

                    SetVisible(control, found);
                    control = null;
                }
            }

            // Called after visibility is set so that only the cards left visible are placed.
            PositionCards(true);

            // OK to call these after controls have been positioned because
            // they don't do anything to alter their position

            foreach (var employee in _allEmployees.OrderBy(ee => ee.IsLeaver ? 0 : 1).ThenBy(ee => ee.Name))
            {
                control = (DeleteEmployeeCardControl)_allEmployeeControls[employee.UId];
                CollectionChanged(control, null);
            }
        }

        private void CollectionChanged(object sender, EventArgs e)
        {
            control_Validated((DeleteEmployeeCardControl)sender, null);
        }

        private void control_Validated(object sender, EventArgs e)
        {
        }

        #endregion Cards

        #region Sorting and Filtering

        /// <summary>
        /// The grid is sorted in the order the columns are set: Leaver descending first, then
        /// CodeSort when Code is chosen, then the chosen column, then Name ascending. For example,
        /// Code ascending gives Leaver↓, CodeSort↑, Code↑, Name↑. EndDataUpdate sits in finally, so
        /// the batch is always closed.
        /// </summary>
        protected override void SortGrid(GridView gridView, GridColumn column, bool ascending)
        {
            gridView.BeginDataUpdate();
            try
            {
                gridView.ClearSorting();

                //Always sort LEAVERS at the top
                gridView.Columns[colEmployeesLeaver.FieldName].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;

                if (column == colEmployeesCode)
                {
                    gridView.Columns[colEmployeesCodeSort.FieldName].SortOrder = ascending ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending;
                }

                gridView.Columns[column.FieldName].SortOrder = ascending ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending;

                //Always &THEN sort by name
                if (column.FieldName != colEmployeesName.FieldName)
                {
                    gridView.Columns[colEmployeesName.FieldName].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }

                _colLastSort = column;
            }
            finally
            {
                gridView.EndDataUpdate();
            }
        }

        #endregion Sorting and Filtering

        #region Buttons and Controls

        /// <summary>
        /// Any change reported by a card marks the view dirty.
        /// </summary>
        protected override void ctlCard_UCDataChanged(object sender, EventArgs e)
        {
            IsDirty = true;
        }

        #endregion Buttons and Controls

        /// <summary>
        /// Cell styling is passed to the shared helper with a blank view model. The cast requires
        /// _dao to be a PayrollDao, otherwise it throws InvalidCastException.
        /// </summary>
        protected override void GridView_RowCellStyle(GridView gridView, RowCellStyleEventArgs e, GridColumn column, int row, bool isOdd)
        {
            RemotePayrollEntryComponents.UI.Helpers.OriginalDataHelper.Singleton.Instance.
                GridCellCheck((PayrollDao)_dao, gridView, e, column, row, new EmployeeLeaverViewModel(new Employee()), false);
        }

        /// <summary>
        /// Changes are not reverted here; control is just handed back through ShowOptions.
        /// </summary>
        public override void Cancel()
        {
            this.ShowOptions.Invoke(this, null);
        }

        /// <summary>
        /// ShowOptions is raised even when Save returns false.
        /// </summary>
        public override bool SaveAndClose()
        {
            bool res = Save();
            this.ShowOptions.Invoke(this, null);
            return res;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkEmployeesDelete;
        private GridColumn colEmployeesDelete;
        private GridColumn colEmployeesDepartment;
        private GridColumn colEmployeesName;
        private GridColumn colEmployeesCode;
        private GridView grvEmployees;
        private GridControl grdEmployees;
        private System.Windows.Forms.BindingSource employeeBindingSource;
        private GridColumn colEmployeesUId;
        private GridColumn colEmployeesEId;
        private GridColumn colEmployeesIsNew;
        private GridColumn colEmployeesIsLeaver;
        private GridColumn colEmployeesLeaver;
        private GridColumn colEmployeesCodeSort;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Delete column binds to the Deleted field through chkEmployeesDelete. The Add, Edit
        /// and Delete buttons are hidden. The designer's binding source is replaced by
        /// _selectedEmployees the first time DisplayGrid runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdEmployees = new GridControl();
            this.employeeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grvEmployees = new GridView();
            this.colEmployeesUId = new GridColumn();
            this.colEmployeesEId = new GridColumn();
            this.colEmployeesIsNew = new GridColumn();
            this.colEmployeesIsLeaver = new GridColumn();
            this.colEmployeesLeaver = new GridColumn();
            this.colEmployeesCode = new GridColumn();
            this.colEmployeesCodeSort = new GridColumn();
            this.colEmployeesName = new GridColumn();
            this.colEmployeesDepartment = new GridColumn();
            this.colEmployeesDelete = new GridColumn();
            this.chkEmployeesDelete = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).BeginInit();
            this.pnlCommands.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvEmployees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmployeesDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSearchCancel
            // 
            this.lblSearchCancel.Appearance.BackColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.lblSearchCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblSearchCancel.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.lblSearchCancel.Appearance.Options.UseBackColor = true;
            this.lblSearchCancel.Appearance.Options.UseFont = true;
            this.lblSearchCancel.Appearance.Options.UseForeColor = true;
            this.lblSearchCancel.Appearance.Options.UseTextOptions = true;
            this.lblSearchCancel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            // 
            // cboSearch
            // 
            this.cboSearch.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.cboSearch.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.cboSearch.Properties.Appearance.Options.UseBackColor = true;
            this.cboSearch.Properties.Appearance.Options.UseForeColor = true;
            // 
            // txtSearch
            // 
            this.txtSearch.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.txtSearch.Properties.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.txtSearch.Properties.Appearance.Options.UseBackColor = true;
            this.txtSearch.Properties.Appearance.Options.UseForeColor = true;
            // 
            // btnHelp
            // 
            this.btnHelp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnHelp.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Appearance.Options.UseBackColor = true;
            this.btnHelp.Appearance.Options.UseFont = true;
            this.btnHelp.Appearance.Options.UseForeColor = true;
            this.btnHelp.Appearance.Options.UseTextOptions = true;
            this.btnHelp.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnHelp.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnHelp.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            // 
            // pnlCommands
            // 
            this.pnlCommands.Appearance.BackColor = System.Drawing.Color.FromArgb(51, 63, 72);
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
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(23, 87, 135);
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnSave.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnSave.Appearance.Options.UseBackColor = true;
            this.btnSave.Appearance.Options.UseFont = true;
            this.btnSave.Appearance.Options.UseForeColor = true;
            this.btnSave.Appearance.Options.UseTextOptions = true;
            this.btnSave.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnSave.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnSave.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnSave.Image = Properties.Resources.ButtonSave;
            this.btnSave.Location = new System.Drawing.Point(99, 7);
            // 
            // pnlCards
            // 
            this.pnlCards.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlCards.Appearance.Options.UseBackColor = true;
            // 
            // lblHint
            // 
            this.lblHint.Appearance.ForeColor = System.Drawing.Color.FromArgb(200, 16, 46);
            this.lblHint.Appearance.Options.UseForeColor = true;
            this.lblHint.Appearance.Options.UseTextOptions = true;
            this.lblHint.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // 
            // btnCardView
            // 
            this.btnCardView.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnCardView.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnCardView.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCardView.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnCardView.Appearance.Options.UseBackColor = true;
            this.btnCardView.Appearance.Options.UseBorderColor = true;
            this.btnCardView.Appearance.Options.UseFont = true;
            this.btnCardView.Appearance.Options.UseForeColor = true;
            this.btnCardView.Appearance.Options.UseTextOptions = true;
            this.btnCardView.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnCardView.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnCardView.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCardView.Image = Properties.Resources.ButtonCard;
            // 
            // btnDelete
            // 
            this.btnDelete.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnDelete.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnDelete.Appearance.Options.UseBackColor = true;
            this.btnDelete.Appearance.Options.UseFont = true;
            this.btnDelete.Appearance.Options.UseForeColor = true;
            this.btnDelete.Appearance.Options.UseTextOptions = true;
            this.btnDelete.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnDelete.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnDelete.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnDelete.Location = new System.Drawing.Point(440, 10);
            this.btnDelete.Visible = false;
            // 
            // btnAdd
            // 
            this.btnAdd.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAdd.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Appearance.Options.UseBackColor = true;
            this.btnAdd.Appearance.Options.UseFont = true;
            this.btnAdd.Appearance.Options.UseForeColor = true;
            this.btnAdd.Appearance.Options.UseTextOptions = true;
            this.btnAdd.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnAdd.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnAdd.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAdd.Location = new System.Drawing.Point(273, 10);
            this.btnAdd.Visible = false;
            // 
            // btnEdit
            // 
            this.btnEdit.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnEdit.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnEdit.Appearance.Options.UseBackColor = true;
            this.btnEdit.Appearance.Options.UseFont = true;
            this.btnEdit.Appearance.Options.UseForeColor = true;
            this.btnEdit.Appearance.Options.UseTextOptions = true;
            this.btnEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnEdit.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnEdit.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnEdit.Location = new System.Drawing.Point(358, 10);
            this.btnEdit.Visible = false;
            // 
            // btnSupport
            // 
            this.btnSupport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnSupport.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnSupport.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnSupport.Appearance.Options.UseBackColor = true;
            this.btnSupport.Appearance.Options.UseFont = true;
            this.btnSupport.Appearance.Options.UseForeColor = true;
            this.btnSupport.Appearance.Options.UseTextOptions = true;
            this.btnSupport.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnSupport.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnSupport.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            // 
            // btnPrint
            // 
            this.btnPrint.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnPrint.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnPrint.Appearance.Options.UseBackColor = true;
            this.btnPrint.Appearance.Options.UseFont = true;
            this.btnPrint.Appearance.Options.UseForeColor = true;
            this.btnPrint.Appearance.Options.UseTextOptions = true;
            this.btnPrint.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnPrint.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnPrint.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnPrint.Visible = false;
            // 
            // btnSaveAndClose
            // 
            this.btnSaveAndClose.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveAndClose.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnSaveAndClose.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnSaveAndClose.Appearance.Options.UseBackColor = true;
            this.btnSaveAndClose.Appearance.Options.UseFont = true;
            this.btnSaveAndClose.Appearance.Options.UseForeColor = true;
            this.btnSaveAndClose.Appearance.Options.UseTextOptions = true;
            this.btnSaveAndClose.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnSaveAndClose.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnSaveAndClose.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnSaveAndClose.Location = new System.Drawing.Point(186, 7);
            this.btnSaveAndClose.Visible = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCancel.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Appearance.Options.UseBackColor = true;
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.Appearance.Options.UseForeColor = true;
            this.btnCancel.Appearance.Options.UseTextOptions = true;
            this.btnCancel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnCancel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnCancel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancel.Location = new System.Drawing.Point(273, 7);
            this.btnCancel.Visible = true;
            // 
            // grdEmployees
            // 
            this.grdEmployees.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grdEmployees.Cursor = System.Windows.Forms.Cursors.Hand;
            this.grdEmployees.DataSource = this.employeeBindingSource;
            this.grdEmployees.Location = new System.Drawing.Point(0, 0);
            this.grdEmployees.MainView = this.grvEmployees;
            this.grdEmployees.Name = "grdEmployees";
            this.grdEmployees.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkEmployeesDelete});
            this.grdEmployees.Size = new System.Drawing.Size(826, 320);
            this.grdEmployees.TabIndex = 10;
            this.grdEmployees.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvEmployees});
            // 
            // employeeBindingSource
            // 
            this.employeeBindingSource.DataSource = typeof(EmployeeLeaverViewModel);
            // 
            // grvEmployees
            // 
            this.grvEmployees.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.grvEmployees.Appearance.SelectedRow.Options.UseFont = true;
            this.grvEmployees.Columns.AddRange(new GridColumn[] {
            this.colEmployeesUId,
            this.colEmployeesEId,
            this.colEmployeesIsNew,
            this.colEmployeesIsLeaver,
            this.colEmployeesLeaver,
            this.colEmployeesCode,
            this.colEmployeesCodeSort,
            this.colEmployeesName,
            this.colEmployeesDepartment,
            this.colEmployeesDelete});
            this.grvEmployees.GridControl = this.grdEmployees;
            this.grvEmployees.Name = "grvEmployees";
            this.grvEmployees.OptionsCustomization.AllowSort = false;
            this.grvEmployees.OptionsView.EnableAppearanceEvenRow = true;
            this.grvEmployees.OptionsView.EnableAppearanceOddRow = true;
            this.grvEmployees.OptionsView.ShowGroupPanel = false;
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
            // colEmployeesLeaver
            // 
            this.colEmployeesLeaver.Caption = "Leaver";
            this.colEmployeesLeaver.FieldName = "Leaver";
            this.colEmployeesLeaver.Name = "colEmployeesLeaver";
            // 
            // colEmployeesCode
            // 
            this.colEmployeesCode.Caption = "Code";
            this.colEmployeesCode.FieldName = "Code";
            this.colEmployeesCode.Name = "colEmployeesCode";
            this.colEmployeesCode.OptionsColumn.AllowEdit = false;
            this.colEmployeesCode.Visible = true;
            this.colEmployeesCode.VisibleIndex = 0;
            // 
            // colEmployeesCodeSort
            // 
            this.colEmployeesCodeSort.Caption = "CodeSort";
            this.colEmployeesCodeSort.FieldName = "CodeSort";
            this.colEmployeesCodeSort.Name = "colEmployeesCodeSort";
            // 
            // colEmployeesName
            // 
            this.colEmployeesName.Caption = "Name";
            this.colEmployeesName.FieldName = "Name";
            this.colEmployeesName.Name = "colEmployeesName";
            this.colEmployeesName.OptionsColumn.AllowEdit = false;
            this.colEmployeesName.Visible = true;
            this.colEmployeesName.VisibleIndex = 1;
            // 
            // colEmployeesDepartment
            // 
            this.colEmployeesDepartment.Caption = "Department";
            this.colEmployeesDepartment.FieldName = "Department";
            this.colEmployeesDepartment.Name = "colEmployeesDepartment";
            this.colEmployeesDepartment.OptionsColumn.AllowEdit = false;
            this.colEmployeesDepartment.Visible = true;
            this.colEmployeesDepartment.VisibleIndex = 2;
            // 
            // colEmployeesDelete
            // 
            this.colEmployeesDelete.Caption = "Delete";
            this.colEmployeesDelete.ColumnEdit = this.chkEmployeesDelete;
            this.colEmployeesDelete.FieldName = "Deleted";
            this.colEmployeesDelete.Name = "colEmployeesDelete";
            this.colEmployeesDelete.Visible = true;
            this.colEmployeesDelete.VisibleIndex = 3;
            // 
            // chkEmployeesDelete
            // 
            this.chkEmployeesDelete.AutoHeight = false;
            this.chkEmployeesDelete.Name = "chkEmployeesDelete";
            this.chkEmployeesDelete.EditValueChanged += new System.EventHandler(this.chkEmployeesPayAgain_EditValueChanged);
            // 
            // DeleteEmployeeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DeleteEmployeeView";
            ((System.ComponentModel.ISupportInitialize)(this.cboSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).EndInit();
            this.pnlCommands.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvEmployees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmployeesDelete)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
