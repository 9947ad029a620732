/*
 * Shows a payroll period's employees as grid rows or cards, where a leave date and a pay-again
 * tick can be edited. ShowEmployees stores the period and the edit permission, LoadEmployees wraps
 * each employee in a view model, and screen settings are then applied. SelectEmployees filters
 * _allEmployees into _selectedEmployees, which is bound to the grid and decides which cards are
 * visible. Grid and card edits raise IsDirty, and Save calls Save on every view model and then
 * sends the whole period through the dao. SyncColumnsOnEdit keeps the two editable columns
 * consistent, and when an original-data dao is set, card fields are re-coloured by a comparison
 * check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Log;
using RemotePayrollEntryComponents.UI.Helpers;
using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.UI.Properties;

namespace RemotePayrollEntryComponents.UI
{
  /// <summary>
  /// Fields such as _payrollPeriod, _dao, _allowEdit and _maxCards are inherited from SearchView,
  /// which also drives searching and switching between grid and cards.
  /// </summary>
  public class EmployeeLeaversView : SearchView, IEmployeeLeaversView, IRemoteEntryView
  {
    protected EmployeeLeaversPresenter         _presenter;
    /// <summary>
    /// Holds one view model per employee in the period and is rebuilt by LoadEmployees. It is the
    /// source for cards, titles, UId lookups and Save, so edits made under a filter are still
    /// saved.
    /// </summary>
    private   List<EmployeeLeaverViewModel>    _allEmployees;
    /// <summary>
    /// Holds the search result and is bound as the grid's DataSource. SelectEmployees clears and
    /// refills this same list object, so DisplayGrid only rebinds after LoadEmployees replaces it.
    /// </summary>
    private   List<EmployeeLeaverViewModel>    _selectedEmployees;

    /// <summary>
    /// These are captured once, from the first card's leave date control while the colour is still
    /// empty, and are used to undo highlighting when the comparison check returns false.
    /// </summary>
    private Color OriginalFieldBackColour;
    private Color OriginalFieldForeColour;

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkEmployeesPayAgain;
    private DevExpress.XtraGrid.Columns.GridColumn colEmployeesPayAgain;
    private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit dteEmployeesLeaveDate;
    private DevExpress.XtraGrid.Columns.GridColumn colEmployeesLeaveDate;
    private DevExpress.XtraGrid.Columns.GridColumn colEmployeesDepartment;
    private DevExpress.XtraGrid.Columns.GridColumn colEmployeesName;
    private DevExpress.XtraGrid.Columns.GridColumn colEmployeesCode;
    private DevExpress.XtraGrid.Views.Grid.GridView grvEmployees;
    private DevExpress.XtraGrid.GridControl grdEmployees;
    private DevExpress.XtraGrid.Columns.GridColumn colEmployeesUId;
    private DevExpress.XtraGrid.Columns.GridColumn colEmployeesEId;
    private DevExpress.XtraGrid.Columns.GridColumn colEmployeesIsNew;
    private DevExpress.XtraGrid.Columns.GridColumn colEmployeesIsLeaver;
    private DevExpress.XtraGrid.Columns.GridColumn colEmployeesLeaver;
    private DevExpress.XtraGrid.Columns.GridColumn colEmployeesCodeSort;
    private System.Windows.Forms.BindingSource employeeBindingSource;

    /// <summary>
    /// InitializeComponent must run first so the grid, columns and editors exist before they are
    /// handed to the base fields; the presenter is created last, after the view is fully set up.
    /// </summary>
    public EmployeeLeaversView(IPayrollDao dao) : base(dao)
    {
      InitializeComponent();

      _title         = "Leavers ({0})";
      DisplayTitle(0, 0, Colours.LeaverRed);

      _employeesGrid = grdEmployees;
      _employeesGridView = grvEmployees;
      _colEmployeesUId = colEmployeesUId;
      _colEmployeesCodeSort = colEmployeesCodeSort;
      
      // An empty leave date reads back as DateTime.MinValue, which every handler below treats as
      // "no leave date". The designer's NullDate of zero ticks is the same value.
      this.dteEmployeesLeaveDate.NullDate = DateTime.MinValue;
      this.dteEmployeesLeaveDate.NullText = "";

      this.dteEmployeesLeaveDate.Enter       += GridView_DateBox_Enter;
      this.dteEmployeesLeaveDate.Leave       += GridView_DateBox_Leave;
      this.dteEmployeesLeaveDate.KeyPress    += GridView_DateBox_KeyPress;
      this.dteEmployeesLeaveDate.KeyUp       += GridView_DateBox_KeyUp;

      // The designer's combo button is replaced with a glyph button that shows the calendar image.
      this.dteEmployeesLeaveDate.Buttons.Clear();
      this.dteEmployeesLeaveDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Resources.CalendarButton, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), _serializableDateAppearanceObject1, _serializableDateAppearanceObject2, _serializableDateAppearanceObject3, _serializableDateAppearanceObject4, "", null, null, true)});
      this.dteEmployeesLeaveDate.CalendarTimeProperties.Buttons.Clear();
      this.dteEmployeesLeaveDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});

      SetGridDefaults(grvEmployees, false);

      _presenter     = new EmployeeLeaversPresenter(this, dao);
    }

    #region Overrides

    /// <summary>
    /// Returns true only when Valid passes and SavePayrollPeriod reports success. Any exception is
    /// logged and shown and gives false, and ShowSaving(false) is reached on every path because the
    /// catch takes all exceptions.
    /// </summary>
    public override bool Save()
    {
      bool saved = false;

      try
      {
        if (Valid()) {
          ShowSaving(true);

          foreach (EmployeeLeaverViewModel employee in _allEmployees)
            employee.Save();

          saved   = _dao.SavePayrollPeriod(_payrollPeriod);

          // Cleared only when the save call reports success. An invalid form leaves the
          // flag as it was.
          if (saved)
            IsDirty = false;
        }
      }
      catch (Exception x)
      {
        Logger.LogException(x);
        MessageBox.Show(x.ToString());
      }

      ShowSaving(false);

      return saved;
    }

    /// <summary>
    /// Edit permission is set on the two editable columns before the rows load. Cards get the same
    /// flag in CreateCards.
    /// </summary>
    public override void ShowEmployees(PayrollPeriod payrollPeriod)
    {
      try
      {
        _payrollPeriod = payrollPeriod;

        _allowEdit     = AllowEdit();

        colEmployeesLeaveDate.OptionsColumn.AllowEdit = _allowEdit;
        colEmployeesPayAgain. OptionsColumn.AllowEdit = _allowEdit;

        LoadEmployees();

        // When the period has no timesheet config, the column name stays null.
        string sortColumn = null;
        if (_payrollPeriod.TimesheetConfig != null)
          sortColumn = _payrollPeriod.TimesheetConfig.EmployeeSortOrder.ToString();
        LoadScreenSettings("EmployeeLeaversView", _allEmployees.Count, grvEmployees.Columns[sortColumn], true, true);

        // A period that has just loaded starts the view clean.
        IsDirty = false;
      }
      catch (Exception x)
      {
        Logger.LogException(x);
        MessageBox.Show(x.ToString());
      }
    }

    /// <summary>
    /// Both lists are replaced, so a null Employees collection leaves them empty and _hasEmployees
    /// false. For example, with _maxCards at 200 and 250 employees, _allowCards is false and
    /// CreateCards builds no cards.
    /// </summary>
    protected override void LoadEmployees()
    {
      _allEmployees      = new List<EmployeeLeaverViewModel>();
      _selectedEmployees = new List<EmployeeLeaverViewModel>();

      if (_payrollPeriod.Employees != null) {
        foreach (Employee employee in _payrollPeriod.Employees) {
          _allEmployees.Add(new EmployeeLeaverViewModel(employee));
        }
      }

      _hasEmployees = 0 < _allEmployees.Count;
      _allowCards   = _allEmployees.Count <= _maxCards;
    }

    /// <summary>
    /// The list is refilled in place so the grid's binding to it stays valid.
    /// </summary>
    protected override void SelectEmployees(int searchType, string searchText)
    {
      _selectedEmployees.Clear();

      foreach (EmployeeLeaverViewModel employee in _allEmployees) {
        if (IsSearchMatch(searchType, searchText, employee.Employee, true))
          _selectedEmployees.Add(employee);
      }

      DisplayEmployees(false);
    }

    /// <summary>
    /// SingleOrDefault returns null when no view model has the UId and throws when two share it.
    /// The callers in this class dereference the result directly.
    /// </summary>
    protected override EmployeeLeaverViewModel GetEmployee(string employeeUId)
    {
      return _allEmployees.Where(ee => ee.UId == employeeUId).SingleOrDefault();
    }

    /// <summary>
    /// Counts leavers among the shown rows and among all rows. For example, 3 leavers shown out of
    /// 7 in total gives DisplayTitle(3, 7, ...).
    /// </summary>
    protected override void DisplayTitle()
    {
      int select = _selectedEmployees.Where(ee => ee.IsLeaver).Count();
      int leaver =     _allEmployees.Where(ee => ee.IsLeaver).Count();

      DisplayTitle(select, leaver, Colours.LeaverRed);

    }

    #endregion

    #region Event Handling

    /// <summary>
    /// A pay-again change is kept only when the focused row has a leave date later than MinValue;
    /// otherwise the editor is closed instead of posted.
    /// </summary>
    private void chkEmployeesPayAgain_EditValueChanged(object sender, EventArgs e)
    {
      if (DateTime.MinValue < Convert.ToDateTime(grvEmployees.GetRowCellValue(grvEmployees.FocusedRowHandle, colEmployeesLeaveDate)))
      {
        // Posting first puts the new value into the view model before RefreshScreen and the
        // IsDirty check read it.
        grvEmployees.PostEditor();

        RefreshScreen();

        string employeeUId = grvEmployees.GetRowCellValue(grvEmployees.FocusedRowHandle, _colEmployeesUId).ToString();
        // The view is only ever set dirty here, never cleared.
        if (GetEmployee(employeeUId).IsDirty)
          IsDirty  = true;
      }
      else
      {
        grvEmployees.HideEditor();
      }
    }

    /// <summary>
    /// The old value is read before PostEditor and the new one after it, so SyncColumnsOnEdit runs
    /// only on a real change. The title is redrawn every time because the leaver count may change.
    /// </summary>
    private void dteEmployeesLeaveDate_Leave(object sender, EventArgs e)
    {
      GridView_DateBox_Leave(sender, e);

      string employeeUId = grvEmployees.GetRowCellValue(grvEmployees.FocusedRowHandle, _colEmployeesUId).ToString();
      EmployeeLeaverViewModel employee = GetEmployee(employeeUId);

      DateTime oldValue   = Convert.ToDateTime(grvEmployees.GetRowCellValue(grvEmployees.FocusedRowHandle, colEmployeesLeaveDate));
      grvEmployees.PostEditor();

      DateTime newValue   = Convert.ToDateTime(grvEmployees.GetRowCellValue(grvEmployees.FocusedRowHandle, colEmployeesLeaveDate));
      if (!oldValue.Equals(newValue))
      {
        SyncColumnsOnEdit(grvEmployees, grvEmployees.FocusedRowHandle);
      }
     
     DisplayTitle();

      if (employee.IsDirty)
        IsDirty  = true;
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Clearing the leave date unticks pay again. Setting a leave date on a row whose IsNew is true
    /// ticks pay again. For example, a new starter given a leave date becomes ticked, and removing
    /// that date unticks them.
    /// </summary>
    protected override void SyncColumnsOnEdit(GridView gridView, int row)
    {
      if (Convert.ToDateTime(gridView.GetRowCellValue(row, colEmployeesLeaveDate)) == DateTime.MinValue)
      {
        if (Convert.ToBoolean(gridView.GetRowCellValue(row, colEmployeesPayAgain)))
        {
          gridView.SetRowCellValue(row, colEmployeesPayAgain, false);
        }
      }
      else
      {
        if (Convert.ToBoolean(gridView.GetRowCellValue(row, colEmployeesIsNew)))
        {
          gridView.SetRowCellValue(row, colEmployeesPayAgain, true);
        }
      }
    }

    protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
    {
      GridView_RowStyleEmployee(gridView, e, row, isOdd, colEmployeesIsLeaver, colEmployeesIsNew);
    }

    /// <summary>
    /// When the focused row changes, focus moves to the leave date column unless it is already
    /// there, or it is on pay again and the row has a leave date.
    /// </summary>
    protected override void GridView_FocusedRowChanged(GridView gridView, int row)
    {
      if (gridView.FocusedColumn != colEmployeesLeaveDate)
        if (gridView.FocusedColumn != colEmployeesPayAgain ||
            DateTime.MinValue >= Convert.ToDateTime(gridView.GetRowCellValue(row, colEmployeesLeaveDate))
           )
        {
          gridView.FocusedColumn = colEmployeesLeaveDate;
        }
    }

    /// <summary>
    /// The grid is rebound only when the list reference has changed, and the refocus argument is
    /// not used.
    /// </summary>
    protected override void DisplayGrid(bool refocus)
    {
      if (grdEmployees.DataSource != _selectedEmployees)
        grdEmployees.DataSource = _selectedEmployees;

      // This refresh statement is overkill. It will call RefreshRow for all rows.
      grvEmployees.RefreshData();     
    }

    /// <summary>
    /// Builds one card per employee, keyed by UId; Hashtable.Add throws on a duplicate UId.
    /// Application.DoEvents lets the UI update between cards. When _allowCards is false, the map is
    /// left empty.
    /// </summary>
    protected override void CreateCards()
    {
      ShowLoading("CreateCards", true);

      _allEmployeeControls  = new Hashtable();
      _selectedEmployeeControls = new SortedList();

      EmployeeLeaverCardControl cardControl;

      if (_allowCards)
      {
        foreach (EmployeeLeaverViewModel employee in _allEmployees)
        {
          cardControl            = new EmployeeLeaverCardControl(employee);
          cardControl.AllowEdit  = _allowEdit;

          cardControl.UCControlSelected += ctlCard_UCControlSelected;
          cardControl.UCDataChanged     += ctlCard_UCDataChanged;

          _allEmployeeControls.Add(employee.UId, cardControl);
          pnlCards.Controls.Add(cardControl);

          cardControl            = null;

          Application.DoEvents();
        }
      }
      ShowLoading("CreateCards", false);
    }

    /// <summary>
    /// Cards are created lazily on first display. They are ordered with leavers first and then by
    /// the saved sort column.
    /// </summary>
    protected override void DisplayCards()
    {
      if (_allEmployeeControls == null)
        CreateCards();

      _selectedEmployeeControls.Clear();

      bool          selected;
      EmployeeLeaverCardControl cardControl;
      foreach (EmployeeLeaverViewModel employee in _allEmployees.AsQueryable().OrderBy(ee => (ee.IsLeaver ? 0 : 1)).ThenBy(_screenSettings.SortColumn))
      {
        // Each selected card is added to the SortedList under the current count, giving keys 0, 1,
        // 2 and so on, so PositionCards sees them in sort order.
        selected    = 0 < _selectedEmployees.Where(ee => ee.UId == employee.UId).Count();

        if (_allEmployeeControls.ContainsKey(employee.UId))
        {
          cardControl = (EmployeeLeaverCardControl) _allEmployeeControls[employee.UId];
          if (OriginalDataHelper.Singleton.Instance.originalDAO != null)
          {
            cardControl.BindingContextChanged += CollectionChanged;
            cardControl.Validated += control_Validated;
          }
          if (selected)
            _selectedEmployeeControls.Add(_selectedEmployeeControls.Count, cardControl);

          SetVisible(cardControl, selected);

          cardControl = null;
        }
      }

      PositionCards(true);

      // Runs the colour check on every card. When no cards exist, the Hashtable returns null and
      // control_Validated returns at once.
      foreach (EmployeeLeaverViewModel employee in _allEmployees.OrderBy(ee => (ee.IsLeaver ? 0 : 1)).ThenBy(ee => ee.Name))
      {
        cardControl = (EmployeeLeaverCardControl)_allEmployeeControls[employee.UId];
        CollectionChanged(cardControl, null);
      }


    }

    private void CollectionChanged(object sender, EventArgs e)
    {
      control_Validated((EmployeeLeaverCardControl)sender, null);
    }

    /// <summary>
    /// Finds the card's leave date and pay-again child controls by name. ToList()[0] throws if
    /// either control is missing.
    /// </summary>
    private void control_Validated(object sender, EventArgs e)
    {
      if (sender == null) return;

      EmployeeLeaverCardControl control = (EmployeeLeaverCardControl)sender;
      if (control == null || !control.HasChildren) return;
      var all = OriginalDataHelper.FlattenChildren(control);
      if (all == null) return;
      if (all.Count() == 0) return;

      var leaveDateCtrl = all.Where(x => x.Name == "dteLeaveDate").ToList()[0];

      if (this.OriginalFieldBackColour.IsEmpty)
      {
        this.OriginalFieldBackColour = leaveDateCtrl.BackColor;
        this.OriginalFieldForeColour = leaveDateCtrl.ForeColor;
      }

      // A non-blank date gets a midnight time part appended, so the value compared has both date
      // and time; blank text stays blank.
      var value = leaveDateCtrl.Text + ((leaveDateCtrl.Text != null && !leaveDateCtrl.Text.Trim().Equals("")) ? " 00:00:00" : "");

      if (!OriginalDataHelper.Singleton.Instance.InputFieldValidatedCheck((PayrollDao)_dao, control.employee.Employee, "LeaveDate", value, leaveDateCtrl))
      {
        leaveDateCtrl.BackColor = this.OriginalFieldBackColour;
        leaveDateCtrl.ForeColor = this.OriginalFieldForeColour;       
      }


      var checkCtrl = OriginalDataHelper.FlattenChildren(control).Where(x => x.Name == "chkPayAgain").ToList()[0];

      if (!OriginalDataHelper.Singleton.Instance.InputFieldValidatedCheck((PayrollDao)_dao, control.employee.Employee, "PayAgain", checkCtrl.Text, checkCtrl))
      {
        checkCtrl.BackColor = this.OriginalFieldBackColour;
        checkCtrl.ForeColor = this.OriginalFieldForeColour;
      }


    }

    /// <summary>
    /// Sorts inside BeginDataUpdate and EndDataUpdate so the grid redraws once. Sort columns are
    /// applied in the order they are set.
    /// </summary>
    protected override void SortGrid(DevExpress.XtraGrid.Views.Grid.GridView gridView, GridColumn column, bool ascending)
    {
      if (gridView == null || gridView.Columns == null || gridView.Columns.Count == 0) return;

      gridView.BeginDataUpdate();

      try
      {
        if (gridView.Columns.Count == 0)
          return;

        gridView.ClearSorting();
        // Leavers always sort first. For example, sorting by Department descending gives Leaver
        // descending, then Department descending, then Name ascending.
        gridView.Columns[colEmployeesLeaver.FieldName].SortOrder = ColumnSortOrder.Descending;
        // Sorting by Code also sorts by CodeSort.
        if (column == colEmployeesCode)
          gridView.Columns[colEmployeesCodeSort.FieldName].SortOrder = ascending ? ColumnSortOrder.Ascending : ColumnSortOrder.Descending;
        gridView.Columns[column.FieldName].SortOrder = ascending ? ColumnSortOrder.Ascending : ColumnSortOrder.Descending;
        // Name is the final tie-breaker unless Name is itself the chosen column.
        if (column.FieldName != colEmployeesName.FieldName)
          gridView.Columns[colEmployeesName.FieldName].SortOrder = ColumnSortOrder.Ascending;

        // Remembers the chosen column for later sorts.
        _colLastSort = column;
      }
      finally
      {
        gridView.EndDataUpdate();
      }
    }

    /// <summary>
    /// A card whose view model is dirty re-runs the search so the lists and visibility reflect the
    /// edit, and the view is marked dirty in every case.
    /// </summary>
    protected override void ctlCard_UCDataChanged(object sender, EventArgs e)
    {
      if (sender != null && ((EmployeeLeaverViewModel)((CardControl)sender).Data).IsDirty)
        DoSearch(false, true);

      this.IsDirty = true;
    }

    protected override void GridView_RowCellStyle(DevExpress.XtraGrid.Views.Grid.GridView gridView, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e, DevExpress.XtraGrid.Columns.GridColumn column, int row, bool isOdd)
    {
      // A new blank view model is built for each styled cell.
      OriginalDataHelper.Singleton.Instance.GridCellCheck((PayrollDao)_dao, gridView, e, column, row, new EmployeeLeaverViewModel(new Employee()), false);
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.grdEmployees = new DevExpress.XtraGrid.GridControl();
      this.employeeBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.grvEmployees = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.colEmployeesUId = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colEmployeesEId = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colEmployeesIsNew = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colEmployeesIsLeaver = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colEmployeesLeaver = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colEmployeesCode = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colEmployeesCodeSort = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colEmployeesName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colEmployeesDepartment = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colEmployeesLeaveDate = new DevExpress.XtraGrid.Columns.GridColumn();
      this.dteEmployeesLeaveDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
      this.colEmployeesPayAgain = new DevExpress.XtraGrid.Columns.GridColumn();
      this.chkEmployeesPayAgain = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.cboSearch.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).BeginInit();
      this.pnlCommands.SuspendLayout();
      this.pnlContent.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdEmployees)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.employeeBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grvEmployees)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dteEmployeesLeaveDate)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dteEmployeesLeaveDate.CalendarTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkEmployeesPayAgain)).BeginInit();
      this.SuspendLayout();
      // 
      // lblSearchCancel
      // 
      this.lblSearchCancel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
      this.lblSearchCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSearchCancel.Appearance.ForeColor = System.Drawing.Color.Gray;
      this.lblSearchCancel.Appearance.Options.UseBackColor = true;
      this.lblSearchCancel.Appearance.Options.UseFont = true;
      this.lblSearchCancel.Appearance.Options.UseForeColor = true;
      this.lblSearchCancel.Appearance.Options.UseTextOptions = true;
      this.lblSearchCancel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      // 
      // cboSearch.Properties
      // 
      this.cboSearch.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
      this.cboSearch.Properties.Appearance.ForeColor = System.Drawing.Color.White;
      this.cboSearch.Properties.Appearance.Options.UseBackColor = true;
      this.cboSearch.Properties.Appearance.Options.UseForeColor = true;
      // 
      // txtSearch.Properties
      // 
      this.txtSearch.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
      this.txtSearch.Properties.Appearance.ForeColor = System.Drawing.Color.Gray;
      this.txtSearch.Properties.Appearance.Options.UseBackColor = true;
      this.txtSearch.Properties.Appearance.Options.UseForeColor = true;
      // 
      // btnHelp
      // 
      this.btnHelp.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.btnHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
      this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(16)))), ((int)(((byte)(46)))));
      this.lblTitle.Appearance.Options.UseFont = true;
      this.lblTitle.Appearance.Options.UseForeColor = true;
      // 
      // btnSave
      // 
      this.btnSave.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.btnSave.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSave.Appearance.ForeColor = System.Drawing.Color.White;
      this.btnSave.Appearance.Options.UseBackColor = true;
      this.btnSave.Appearance.Options.UseFont = true;
      this.btnSave.Appearance.Options.UseForeColor = true;
      this.btnSave.Appearance.Options.UseTextOptions = true;
      this.btnSave.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.btnSave.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.btnSave.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.btnSave.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonSave;
      this.btnSave.Location = new System.Drawing.Point(99, 7);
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
      this.btnCardView.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
      this.btnDelete.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnDelete.Appearance.ForeColor = System.Drawing.Color.White;
      this.btnDelete.Appearance.Options.UseBackColor = true;
      this.btnDelete.Appearance.Options.UseFont = true;
      this.btnDelete.Appearance.Options.UseForeColor = true;
      this.btnDelete.Appearance.Options.UseTextOptions = true;
      this.btnDelete.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.btnDelete.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.btnDelete.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.btnDelete.Location = new System.Drawing.Point(440, 10);
      this.btnDelete.Visible = false;
      // 
      // btnAdd
      // 
      this.btnAdd.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.btnAdd.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnAdd.Appearance.ForeColor = System.Drawing.Color.White;
      this.btnAdd.Appearance.Options.UseBackColor = true;
      this.btnAdd.Appearance.Options.UseFont = true;
      this.btnAdd.Appearance.Options.UseForeColor = true;
      this.btnAdd.Appearance.Options.UseTextOptions = true;
      this.btnAdd.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.btnAdd.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.btnAdd.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.btnAdd.Location = new System.Drawing.Point(273, 10);
      this.btnAdd.Visible = false;
      // 
      // btnEdit
      // 
      this.btnEdit.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.btnEdit.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnEdit.Appearance.ForeColor = System.Drawing.Color.White;
      this.btnEdit.Appearance.Options.UseBackColor = true;
      this.btnEdit.Appearance.Options.UseFont = true;
      this.btnEdit.Appearance.Options.UseForeColor = true;
      this.btnEdit.Appearance.Options.UseTextOptions = true;
      this.btnEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.btnEdit.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.btnEdit.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.btnEdit.Location = new System.Drawing.Point(358, 10);
      this.btnEdit.Visible = false;
      // 
      // btnSupport
      // 
      this.btnSupport.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.btnSupport.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
      this.btnPrint.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
      // grdEmployees
      // 
      this.grdEmployees.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.grdEmployees.Cursor = System.Windows.Forms.Cursors.Hand;
      this.grdEmployees.DataSource = this.employeeBindingSource;
      this.grdEmployees.Location = new System.Drawing.Point(0, 0);
      this.grdEmployees.MainView = this.grvEmployees;
      this.grdEmployees.Name = "grdEmployees";
      this.grdEmployees.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkEmployeesPayAgain,
            this.dteEmployeesLeaveDate});
      this.grdEmployees.Size = new System.Drawing.Size(826, 320);
      this.grdEmployees.TabIndex = 10;
      this.grdEmployees.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvEmployees});
      // 
      // employeeBindingSource
      // 
      this.employeeBindingSource.DataSource = typeof(RemotePayrollEntryComponents.UI.EmployeeLeaverViewModel);
      // 
      // grvEmployees
      // 
      this.grvEmployees.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.grvEmployees.Appearance.SelectedRow.Options.UseFont = true;
      this.grvEmployees.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEmployeesUId,
            this.colEmployeesEId,
            this.colEmployeesIsNew,
            this.colEmployeesIsLeaver,
            this.colEmployeesLeaver,
            this.colEmployeesCode,
            this.colEmployeesCodeSort,
            this.colEmployeesName,
            this.colEmployeesDepartment,
            this.colEmployeesLeaveDate,
            this.colEmployeesPayAgain});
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
      // colEmployeesLeaveDate
      // 
      this.colEmployeesLeaveDate.Caption = "Leave Date";
      this.colEmployeesLeaveDate.ColumnEdit = this.dteEmployeesLeaveDate;
      this.colEmployeesLeaveDate.FieldName = "LeaveDate";
      this.colEmployeesLeaveDate.Name = "colEmployeesLeaveDate";
      this.colEmployeesLeaveDate.Visible = true;
      this.colEmployeesLeaveDate.VisibleIndex = 3;
      // 
      // dteEmployeesLeaveDate
      // 
      this.dteEmployeesLeaveDate.AutoHeight = false;
      this.dteEmployeesLeaveDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.dteEmployeesLeaveDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.dteEmployeesLeaveDate.Name = "dteEmployeesLeaveDate";
      this.dteEmployeesLeaveDate.NullDate = new System.DateTime(((long)(0)));
      this.dteEmployeesLeaveDate.Leave += new System.EventHandler(this.dteEmployeesLeaveDate_Leave);
      // 
      // colEmployeesPayAgain
      // 
      this.colEmployeesPayAgain.Caption = "Pay Again";
      this.colEmployeesPayAgain.ColumnEdit = this.chkEmployeesPayAgain;
      this.colEmployeesPayAgain.FieldName = "PayAgain";
      this.colEmployeesPayAgain.Name = "colEmployeesPayAgain";
      this.colEmployeesPayAgain.Visible = true;
      this.colEmployeesPayAgain.VisibleIndex = 4;
      // 
      // chkEmployeesPayAgain
      // 
      this.chkEmployeesPayAgain.AutoHeight = false;
      this.chkEmployeesPayAgain.Name = "chkEmployeesPayAgain";
      this.chkEmployeesPayAgain.EditValueChanged += new System.EventHandler(this.chkEmployeesPayAgain_EditValueChanged);
      // 
      // EmployeeLeaversView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "EmployeeLeaversView";
      ((System.ComponentModel.ISupportInitialize)(this.cboSearch.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).EndInit();
      this.pnlCommands.ResumeLayout(false);
      this.pnlContent.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grdEmployees)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.employeeBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grvEmployees)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dteEmployeesLeaveDate.CalendarTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dteEmployeesLeaveDate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkEmployeesPayAgain)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

  }
}
