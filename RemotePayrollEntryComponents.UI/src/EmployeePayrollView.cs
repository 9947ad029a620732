/*
 * Provides the payroll-entry screen, where an employee grid's columns are generated from the
 * selected payroll period's timesheet configuration, with side grids listing the element,
 * variation and rate columns available for display. The constructor wires the designer controls
 * into the inherited search-view fields, configures the date and numeric editors, and creates the
 * presenter. ShowEmployees is the load path: it resets the employee lists, reads the period's
 * timesheet, rebuilds columns, grouping and sort through CreateGridFromTimesheet, then restores
 * saved screen settings. IsStandard is the hook that switches between add/remove-row mode and the
 * change-date mode; here it returns false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RemoteEntryWebModels;
using System.Linq;

using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using RemoteEntryPayrollModule;
using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.Log;

namespace RemotePayrollEntryComponents.UI
{
    public partial class EmployeePayrollView : SearchView, IEmployeePayrollView, IRemoteEntryView
    {
        protected EmployeePayrollPresenter _presenter;
        /// <summary>
        /// Each list starts null and only gets an instance when ShowEmployees runs, so code reading
        /// it earlier must allow for null.
        /// </summary>
        protected List<EmployeePayrollViewModel> _allEmployees;
        protected List<EmployeePayrollViewModel> _selectedEmployees;
        protected List<EmployeePayrollViewModel> _allEmployeesOrig;
        /// <summary>
        /// Column view models built from the timesheet fields; a non-null value means a grid was
        /// already built, which CreateGridFromTimesheet checks before rebuilding.
        /// </summary>
        protected List<PayrollViewModel> _allColumns;
        protected List<EmployeePayrollViewModel> allEmployeesStore;
        protected bool nodata = false;
        /// <summary>
        /// View infos for the select-all check boxes, created by SetGridSelectAll from the matching
        /// repository items below, with their initial value set to unchecked.
        /// </summary>
        protected CheckEditViewInfo _chkPayElementsAllInfo = null;
        protected CheckEditViewInfo _chkPayVariationsAllInfo = null;
        protected CheckEditViewInfo _chkPayRatesAllInfo = null;
        protected bool _canShowEdit = false;
        /// <summary>
        /// Taken from the payroll period in ReadTimeSheet; while it is null, the grid-building code
        /// that reads its grouping and sort settings must not run.
        /// </summary>
        protected TimesheetConfiguration _timeSheet = null;
        protected TimesheetConfiguration _template = null;
        protected List<string> accountGroups = new List<string>();
        /// <summary>
        /// Cleared at the end of every successful CreateGridFromTimesheet call.
        /// </summary>
        protected bool _hasTemplateChanged = false;

        /// <summary>
        /// Select-all check boxes for the three column-list grids; each is passed by ref to
        /// SetGridSelectAll together with its view-info field.
        /// </summary>
        protected RepositoryItemCheckEdit _chkPayElementsAll = new RepositoryItemCheckEdit();
        protected RepositoryItemCheckEdit _chkPayVariationsAll = new RepositoryItemCheckEdit();
        protected RepositoryItemCheckEdit _chkPayRatesAll = new RepositoryItemCheckEdit();

        protected bool _validationEnabled = true;
        protected List<Tuple<string, string, bool>> _validationErrors = new List<Tuple<string, string, bool>>();

        private IContainer components;
        protected RepositoryItemCheckEdit chkEmployeesCheckBox;
        protected RepositoryItemDateEdit dteEmployeesDateBox;
        protected GridView grvEmployees;
        protected GridControl grdEmployees;
        protected BindingSource employeeBindingSource;
        protected BindingSource payElementBindingSource;
        protected BindingSource payVariationBindingSource;
        protected RepositoryItemTextEdit txtEmployeesTextBox;
        protected RepositoryItemTextEdit numEmployeesNumericBox;
        protected RepositoryItemButtonEdit btnEmployeesAdd;
        protected GridColumn colEmployeesUId;
        protected GridColumn colEmployeesIsNew;
        protected GridColumn colEmployeesIsLeaver;
        protected GridColumn colEmployeesDepartment;
        protected GridColumn colEmployeesName;
        protected GridColumn colEmployeesCode;
        protected GridColumn colEmployeesEId;
        protected GridColumn colEmployeesAdd;
        protected GridColumn colEmployeesRemove;
        protected RepositoryItemButtonEdit btnEmployeesRemove;
        protected XtraScrollableControl pnlShowConfig;
        protected XtraScrollableControl pnlConfig;
        protected RepositoryItemCheckEdit chkPayElementsShown;
        protected GridColumn colPayElementsShown;
        protected RepositoryItemTextEdit txtPayElementsAlias;
        protected GridColumn colPayElementsAlias;
        protected GridColumn colPayElementsName;
        protected GridColumn colPayElementsCode;
        protected GridView grvPayElements;
        protected RepositoryItemCheckEdit chkPayVariationsShown;
        protected GridColumn colPayVariationsShown;
        protected RepositoryItemTextEdit txtPayVariationsAlias;
        protected GridColumn colPayVariationsAlias;
        protected GridColumn colPayVariationsName;
        protected GridColumn colPayVariationsCode;
        protected GridView grvPayVariations;
        protected RepositoryItemCheckEdit chkPayRatesHoursShown;
        protected GridColumn colPayRatesHoursShown;
        protected GridColumn colPayRatesHoursCode;
        protected RepositoryItemCheckEdit chkPayRatesShown;
        protected GridColumn colPayRatesShown;
        protected RepositoryItemTextEdit txtPayRatesAlias;
        protected GridColumn colPayRatesAlias;
        protected GridColumn colPayRatesName;
        protected GridColumn colPayRatesCode;
        protected GridView grvPayRates;
        protected LabelControl lblConfig;
        protected XtraScrollableControl pnlShowTemplates;
        protected XtraScrollableControl pnlTemplates;
        protected LabelControl lblTemplates;
        protected ComboBoxEdit cboGroup;
        protected GridColumn colEmployeesDId;
        protected GridColumn colEmployeesTimeStamp;
        protected LabelControl lblGroup;
        protected SimpleButton btnSaveConfig;
        protected GridControl grdPayRates;
        protected GridControl grdPayVariations;
        protected GridControl grdPayElements;
        private GridColumn colEmployeesAccountGroup;
        protected XtraScrollableControl pnlTemplatesButtons;
        public RepositoryItemTextEdit numEmployees2DPNumericBox;
        private RepositoryItemTextEdit numEmployees3DPNumericBox;
        private GridColumn colEmployeesCodeSort;
        private ToolTipController ttpController;
        private CheckEdit chkDisplayDateChange;
        private GridColumn colChangeDate;
        private DateEdit dteDateChanged;
        private LabelControl lblDateChanged;
        protected RepositoryItemDateEdit dteEmployeesChangedDateBox;

        /// <summary>
        /// Does no initialization: InitializeComponent is not called and the presenter stays null,
        /// so the control fields are usable only after the dao constructor runs.
        /// </summary>
        public EmployeePayrollView()
        {
        }

        public EmployeePayrollView(IPayrollDao dao) : base(dao)
        {
            try
            {
               
                // Must run first, because every statement below uses controls that it creates.
                InitializeComponent();

                _screenId = "EmployeePayrollView";
                _title = "";
                DisplayTitle(0, 0, true);

                // Hands this view's employee grid and its key columns to the inherited fields, so
                // that shared search-view code works on this screen's controls.
                _employeesGrid = grdEmployees;
                _employeesGridView = grvEmployees;
                _colEmployeesUId = colEmployeesUId;
                _colEmployeesCodeSort = colEmployeesCodeSort;

                SetGridDefaults(grvEmployees, true);
                SetGridDefaults(grvPayElements,false);
                SetGridDefaults(grvPayVariations, false);
                SetGridDefaults(grvPayRates,false);
                
                // Each column-list grid gets its own select-all check box, set up as a standard
                // check edit with true and false as its checked and unchecked values.
                SetGridSelectAll(grvPayElements, ref _chkPayElementsAll, ref _chkPayElementsAllInfo);
                SetGridSelectAll(grvPayVariations, ref _chkPayVariationsAll, ref _chkPayVariationsAllInfo);
                SetGridSelectAll(grvPayRates, ref _chkPayRatesAll, ref _chkPayRatesAllInfo);

                // Lets the tooltip controller show hints over the employee grid.
                ttpController.AddClientControl(grdEmployees);
                
                //setup datepicker
                dteEmployeesDateBox.NullDate = DateTime.MinValue;
                // With NullDate set to DateTime.MinValue, a cell holding that value is treated as
                // empty and shown as blank text.
                dteEmployeesDateBox.NullText = "";
                dteEmployeesDateBox.Enter += GridView_DateBox_Enter;
                dteEmployeesDateBox.KeyPress += GridView_DateBox_KeyPress;
                dteEmployeesDateBox.KeyUp += GridView_DateBox_KeyUp;
                dteEmployeesDateBox.Leave += dteEmployeesDateBox_Leave;
                dteEmployeesDateBox.EditValueChanged += dteEmployeesDateBox_EditValueChanged;

                //create and swap buttons in repository
                dteEmployeesDateBox.Buttons.Clear();
                // Replaces the default drop-down with a single glyph button that shows the
                // calendar image; its enabled and visible flags take _allowEdit as it stands when
                // the constructor runs.
                dteEmployeesDateBox.Buttons.AddRange(new[]
                {
                    new DevExpress.XtraEditors.Controls.EditorButton(
                        DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph,
                        "",
                        -1,
                        _allowEdit,
                        _allowEdit,
                        false,
                        DevExpress.XtraEditors.ImageLocation.MiddleCenter,
                        Properties.Resources.CalendarButton,
                        new KeyShortcut(Keys.None),
                        _serializableDateAppearanceObject1,
                        _serializableDateAppearanceObject2,
                        _serializableDateAppearanceObject3,
                        _serializableDateAppearanceObject4,
                        "",
                        null,
                        null,
                        true)
                });

                // The time part of the calendar keeps only one combo-style button.
                dteEmployeesDateBox.CalendarTimeProperties.Buttons.Clear();
                dteEmployeesDateBox.CalendarTimeProperties.Buttons.AddRange(new[]
                {
                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
                });

                // Applies the same blank-null rule, key handlers and calendar button to both the
                // employee date editor and the changed-date editor.
                SetupDatePicker(dteEmployeesDateBox);
                SetupDatePicker(dteEmployeesChangedDateBox);

                // setup math box
                this.numEmployees2DPNumericBox.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                // Numeric mask with thousands separators and exactly two decimals, so 1234.5 is
                // shown as 1,234.50; UseMaskAsDisplayFormat keeps that format when the cell is not
                // being edited.
                this.numEmployees2DPNumericBox.Mask.EditMask = "###,###,##0.00";
                this.numEmployees2DPNumericBox.Mask.UseMaskAsDisplayFormat = true;

                // setup math box
                this.numEmployees3DPNumericBox.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                // Same pattern with three decimals, so 1234.5 is shown as 1,234.500.
                this.numEmployees3DPNumericBox.Mask.EditMask = "###,###,##0.000";
                this.numEmployees3DPNumericBox.Mask.UseMaskAsDisplayFormat = true;

                SetUpGroupCombo();
                 
                // The first argument is true only when the control is wider than 1500.
                ShowPanels(1500 < Width, false);
                
                // The presenter receives this view and the dao once the controls are configured,
                // so any calls it makes back into the view find them ready.
                _presenter = new EmployeePayrollPresenter(this, dao);

                //disable add and remove buttons if payroll is submitted
                foreach (GridColumn c in grvEmployees.Columns.Where(c => c.ColumnEditName == "btnEmployeesAdd" || c.ColumnEditName == "btnEmployeesRemove").ToList())
                {
                    (c.ColumnEdit as RepositoryItemButtonEdit).Buttons.First().Enabled =
                        _dao.SelectedPayrollPeriod.Status == PayrollStatus.Submitted ? false : true;

                }
            }
            catch (Exception e)
            {
                // Any failure during construction is only logged, so the view can still be shown
                // with a partly configured layout.
                Logger.LogException(e);
            }
        }

        /// <summary>
        /// Gives a date repository item the same blank-null display, key handlers, calendar glyph
        /// button and combo time button as the employee date box, except that the glyph button here
        /// is always enabled and visible.
        /// </summary>
        private void SetupDatePicker(RepositoryItemDateEdit dteDateBox)
        {
            dteDateBox.NullDate = DateTime.MinValue;
            dteDateBox.NullText = "";
            dteDateBox.Enter += GridView_DateBox_Enter;
            dteDateBox.KeyPress += GridView_DateBox_KeyPress;
            dteDateBox.KeyUp += GridView_DateBox_KeyUp;

            //create and swap buttons in repository
            dteDateBox.Buttons.Clear();
            dteDateBox.Buttons.AddRange(new[]
                {
                    new DevExpress.XtraEditors.Controls.EditorButton(
                        DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph,
                        "",
                        -1,
                        true,
                        true,
                        false,
                        DevExpress.XtraEditors.ImageLocation.MiddleCenter,
                        Properties.Resources.CalendarButton,
                        new KeyShortcut(Keys.None),
                        _serializableDateAppearanceObject1,
                        _serializableDateAppearanceObject2,
                        _serializableDateAppearanceObject3,
                        _serializableDateAppearanceObject4,
                        "",
                        null,
                        null,
                        true)
                });

            dteDateBox.CalendarTimeProperties.Buttons.Clear();
            dteDateBox.CalendarTimeProperties.Buttons.AddRange(new[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });

        }

        /// <summary>
        /// Derived views return true to switch to change-date mode; with false, ReadTimeSheet shows
        /// the add and remove columns.
        /// </summary>
        protected virtual bool IsStandard()
        {
            return false;
        }
        
        /// <summary>
        /// Configures a check edit as a two-state box holding true or false and builds a view info
        /// for it, which starts unchecked; exceptions are logged and the ref arguments keep
        /// whatever they held before the failure.
        /// </summary>
        protected void SetGridSelectAll(GridView gridView, ref RepositoryItemCheckEdit checkBox, ref CheckEditViewInfo checkBoxInfo)
        {
            try
            {
                checkBox.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
                checkBox.ReadOnly = false;
                checkBox.ValueChecked = true;
                checkBox.ValueUnchecked = false;

                grvPayElements.GridControl.RepositoryItems.Add(checkBox);

                checkBoxInfo = (CheckEditViewInfo)checkBox.CreateViewInfo();
                checkBoxInfo.EditValue = false;

            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
        }

        /// <summary>
        /// Loads a payroll period into the screen: it records the period, sets up template buttons,
        /// builds columns from the period's timesheet, fills the employee rows and restores saved
        /// layout settings, in that order.
        /// </summary>
        public override void ShowEmployees(PayrollPeriod payrollPeriod)
        {
            try
            {
                _payrollPeriod = payrollPeriod;
                // The add and remove columns follow the edit permission here, but ReadTimeSheet
                // runs later and sets them again whenever a timesheet exists, so its setting is
                // the one that remains.
                _allowEdit = AllowEdit();
                colEmployeesAdd.Visible = _allowEdit;
                colEmployeesRemove.Visible = _allowEdit;
                
                // Both lists are replaced rather than cleared, so any earlier references to the
                // old lists no longer see updates.
                _allEmployees = new List<EmployeePayrollViewModel>();
                _selectedEmployees = new List<EmployeePayrollViewModel>();

                IsGrid = true;
                CreateTemplateButtons();
                ReadTimeSheet(_payrollPeriod);
                CreateTimeSheetEmployees();
                // Saved screen settings are loaded after the columns are built, so they apply to
                // the freshly generated columns.
                LoadScreenSettings(_screenId, true, _colLastSort, false, true);

                //hide account group for hrmis
                if (GetProductType() == ProductCodeType.HRMIS)
                {
                    // CreateGridFromTimesheet adds an automatic account-group column for HRMIS,
                    // and this hides the standard account-group column in its place; the indexer
                    // lookup relies on a column with the "P|AccountGroup" field name existing.
                    grvEmployees.Columns["P|AccountGroup"].Visible = false;
                }

                // Building the grid and loading data set no user change, so the screen starts
                // unmodified.
                IsDirty = false;
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
        }

        /// <summary>
        /// Without a timesheet the user only gets an error message box and no columns are built;
        /// with one, the grid is built and the mode-specific controls are set according to
        /// IsStandard.
        /// </summary>
        protected void ReadTimeSheet(PayrollPeriod payrollPeriod)
        {
            try
            {
                _timeSheet = payrollPeriod.TimesheetConfig;
                if (_timeSheet == null)
                {
                    MessageBox.Show("No Timesheet has been downloaded for this period", "Remote Payroll Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    CreateGridFromTimesheet(_timeSheet.TimesheetFields);

                    if (IsStandard())
                    {           
                            colEmployeesAdd.Visible = colEmployeesRemove.Visible = false;
                            SetVisible(chkDisplayDateChange, true);
                            chkDisplayDateChange.Enabled = _timeSheet.DisplayEnterChangeDate;
                            // Both a null and a default DateTime on the period are shown as an
                            // empty date editor instead of the minimum date.
                            dteDateChanged.EditValue = (_payrollPeriod.DateChanged == null || _payrollPeriod.DateChanged == default(DateTime)) ? (DateTime?) null : _payrollPeriod.DateChanged;
                            // In both modes the change-date controls start hidden; the check box
                            // is what later reveals them.
                            SetChangeDateElementsVisibility(false);
                    }
                    else
                    {
                            colEmployeesAdd.Visible = colEmployeesRemove.Visible = true;
                            SetVisible(chkDisplayDateChange, false);
                            SetChangeDateElementsVisibility(false);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                // Besides logging, the user is shown the exception message.
                ShowErrorMessage(e.Message, Utils.UnexpectedErrorMessage());
            }
        }

        /// <summary>
        /// Shows or hides the change-date column, editor and label together, then recomputes the
        /// grid layout, which depends on the check box state and not on the value passed in.
        /// </summary>
        private void SetChangeDateElementsVisibility(bool value)
        {
            colChangeDate.Visible = value;
            dteDateChanged.Visible = value;
            lblDateChanged.Visible = value;
            CalculateGridPosition();
        }

        /// <summary>
        /// Lays out the employee grid area from the change-date check box; SetPosition is called
        /// with the control, then left, top, width and height.
        /// </summary>
        private void CalculateGridPosition()
        {
            if (!chkDisplayDateChange.Checked)
            {
                // With the check box cleared, the grid starts at the top and uses the config
                // panel's left edge as its width and the panel's full height.
                SetPosition(grdEmployees, grdEmployees.Left, 0, pnlShowConfig.Left, pnlShowConfig.Height);
                return;
            }
            else
            {
                // With the check box ticked, the label and date editor share the top row, the
                // editor placed 5 beyond the label's width.
                SetPosition(lblDateChanged, grdEmployees.Left, 0, lblDateChanged.Width, lblDateChanged.Height);
                SetPosition(dteDateChanged, lblDateChanged.Width + 5, 0, dteDateChanged.Width, dteDateChanged.Height);
                // The grid moves down by the label and editor heights added together; for example,
                // an editor 20 high and a label 13 high put the grid at top 33 with height equal
                // to the panel height minus 33.
                int gridReposition = dteDateChanged.Height + lblDateChanged.Height;
                SetPosition(grdEmployees, grdEmployees.Left, gridReposition, pnlShowConfig.Left, pnlShowConfig.Height - gridReposition);
            }
        }

        /// <summary>
        /// Rebuilds the employee grid columns from timesheet fields, fills the three column-list
        /// grids, and applies the timesheet's grouping, sub-total and sort rules; when isTemplate
        /// is true, the period timesheet's own fields are added after the template's fields.
        /// </summary>
        protected void CreateGridFromTimesheet(List<TimesheetField> fields, bool isTemplate = false)
        {
            try
            {
                // SyncGridColumns runs only when a previous column list exists, that is on a
                // rebuild, and always before that list is replaced.
                if (_allColumns != null)
                {
                    SyncGridColumns(true);
                }

                _allColumns = new List<PayrollViewModel>();
                CreateColumnsFromTimesheet(fields, true);

                if (GetProductType() == ProductCodeType.HRMIS)
                {
                    //create an account group automatically
                    var ag = new TimesheetField();
                    ag.ColumnAlias = "AccountGroup2";
                    ag.Visible = true;
                    ag.Overwrite = true;
                    ag.ReadOnly = true;
                    ag.PFID = 99999;
                    // The account-group column is created read-only, visible and of string type,
                    // with the "P|AccountGroup" field name that ShowEmployees later looks up.
                    PayrollViewModel vm = CreateColumn(null, PayrollViewColumnType.ElementType, "P|AccountGroup", "AccountGroup2", "AccountGroup2", "", true, PayrollViewDataType.StringType, true, true);
                    _allColumns.Add(vm);
                }

                if (isTemplate)
                {
                    CreateColumnsFromTimesheet(_timeSheet.TimesheetFields, false);
                }

                // Each side grid is bound to the available columns of one type: elements,
                // variations or rates.
                grdPayElements.DataSource = GetAvailableColumns(PayrollViewColumnType.ElementType);
                grdPayVariations.DataSource = GetAvailableColumns(PayrollViewColumnType.VariationType);
                grdPayRates.DataSource = GetAvailableColumns(PayrollViewColumnType.RateType);

                // Account-group grouping uses the account-group column, company grouping uses the
                // department column, and any other setting passes an empty field name.
                if (_timeSheet.EmployeeGroupOrder == EmployeeGrouping.byAccountGroup)
                {
                    SetGrouping(grvEmployees, colEmployeesAccountGroup.FieldName);
                }
                else if (_timeSheet.EmployeeGroupOrder == EmployeeGrouping.byCompany)
                {
                    SetGrouping(grvEmployees, colEmployeesDepartment.FieldName);
                }
                else
                {
                    SetGrouping(grvEmployees, "");
                }

                //show grid sub-totals when enabled
                grvEmployees.OptionsView.GroupFooterShowMode = _timeSheet.DisplaySubTotals ? GroupFooterShowMode.VisibleAlways : GroupFooterShowMode.Hidden;

                ShowGrid(true);

                //sort order
                if (_timeSheet.EmployeeSortOrder == EmployeeSortOrder.byCode)
                {
                    SortGrid(grvEmployees, colEmployeesCode, true);
                }
                else
                {
                    SortGrid(grvEmployees, colEmployeesName, true);
                }

                _hasTemplateChanged = false;

            }
            catch (Exception e)
            {
                // A failure here is only logged, so the grid can be left with a partial column
                // set.
                Logger.LogException(e);
            }
        }

    }
}
