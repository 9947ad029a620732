/*
 * Hosts the standard-costing editors for one employee. Setup picks an account-group editor (a grid
 * when the payroll allows several account groups, otherwise a combo box) and, when the payroll
 * uses analysis levels, adds an analysis-level editor beside it. Selection and deletion events
 * from the account-group editor reload the analysis-level editor for the chosen split. When
 * OriginalDataHelper holds an original DAO, both grids are restyled so that cells differing from
 * the stored original employee are coloured. SaveEmployeeSplits writes both editors back into the
 * caller's employee.
 */
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.Log;
using RemotePayrollEntryComponents.UI.Helpers;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RemotePayrollEntryComponents.UI.Windows_Application
{
    public class EmployeeStandardCosting : UserControl
    {
        #region Properties

        /// <summary>
        /// Built in Setup as either the grid or the combo variant; the analysis-level cell styling
        /// casts it back to the concrete type matching _payroll.MultipleAccountGroupsEnabled.
        /// </summary>
        private IAccountGroupControl _accountGroupsControl { get; set; }
        /// <summary>
        /// Stays null unless the payroll has analysis levels and UseAnalysislevels is set; the
        /// event handlers and SaveEmployeeSplits check for that.
        /// </summary>
        private IAnalysisLevelControl _analysisLevelControl { get; set; }
        /// <summary>
        /// Handed to each child editor at construction; it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private Action _dirtyFlagMethod { get; set; }
        /// <summary>
        /// Assigned only at the end of a successful Setup, so an early return or an exception
        /// leaves it unset.
        /// </summary>
        private Payroll _payroll { get; set; }
        private Employee _employee { get; set; }
        private PayrollDao _dao { get; set; }
        #endregion
        #region Constructor

        public EmployeeStandardCosting()
        {
            InitializeComponent();
        }

        public EmployeeStandardCosting(Action dirtyFlagMethod) : this()
        {
            _dirtyFlagMethod = dirtyFlagMethod;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns true only when the payroll has account groups and either has analysis levels or
        /// allows multiple account groups; for example, two account groups, no analysis levels and
        /// multiple groups disabled gives false.
        /// </summary>
        public bool CostingConfigured(Payroll payroll)
        {
            if (payroll == null) return false;

            return payroll.AccountGroups.ListIsNotNullOrEmpty() &&
                   (payroll.AnalysisLevels.ListIsNotNullOrEmpty() || payroll.MultipleAccountGroupsEnabled);
        }

        /// <summary>
        /// Setup does not consult CostingConfigured; it applies its own checks. The enabled
        /// argument is passed unchanged to each editor's SetControlReadOnlyState.
        /// </summary>
        public void Setup(PayrollDao dao, Employee employee, Payroll payroll, bool enabled)
        {
            try
            {
                _employee = employee;
                _dao = dao;



                // With no account groups, no child controls are added and the analysis-level
                // editor is never created.
                if (payroll.AccountGroups == null || payroll.AccountGroups.Count == 0)
                {
                    return;
                }
                if (payroll.MultipleAccountGroupsEnabled)
                {
                    _accountGroupsControl = new EmployeeStandardCostingAccGrps(_dirtyFlagMethod);
                    // Cell comparison styling is wired only when an original DAO exists, so
                    // without one the grids show no change colouring.
                    if (OriginalDataHelper.Singleton.Instance.originalDAO != null)
                    {
                        ((EmployeeStandardCostingAccGrps)_accountGroupsControl).gridy.RowCellStyle +=
                           EmployeeStandardCostingAccGrps_RowCellStyle;

                    }
                }
                else
                {
                    _accountGroupsControl = new EmployeeStandardCostingAccGrpsCbo(_dirtyFlagMethod);
                }
                // The employee's splits are expanded through the DAO before the editor receives
                // them.
                _accountGroupsControl.Setup(_dao.ExpandEmployeeSplitsClasses(employee, payroll), payroll);
                // These subscriptions must follow the editor's Setup call so the analysis-level
                // editor can be refreshed on later selection changes.
                _accountGroupsControl.EmployeeSplitSelectionChanged += _accountGroupsControl_EmployeeSplitSelectionChanged;
                _accountGroupsControl.EmployeeSplitSelectionDeleted += _accountGroupsControl_EmployeeSplitSelectionDeleted;
                _accountGroupsControl.Control.Location = new Point(0, 27);
                _accountGroupsControl.Control.Anchor = AnchorStyles.Left;

                _accountGroupsControl.SetControlReadOnlyState(enabled);
                Controls.Add(_accountGroupsControl.Control);
                if (payroll.AnalysisLevels != null && payroll.AnalysisLevels.Count > 0 &&
                    payroll.UseAnalysislevels)
                {
                    _analysisLevelControl = new EmployeeStandardCostingAnalysisLevels(_dirtyFlagMethod, employee);
                    _analysisLevelControl.Setup(
                        employee.EmployeeSplits?.OrderBy(x => x.SplitNo).FirstOrDefault(), payroll, employee.Code);
                    _analysisLevelControl.Control.Location = new Point(300, 0);
                    _analysisLevelControl.Control.Anchor = AnchorStyles.Right;
                    _analysisLevelControl.SetControlReadOnlyState(enabled);

                    if (OriginalDataHelper.Singleton.Instance.originalDAO != null)
                    {
                        ((EmployeeStandardCostingAnalysisLevels)_analysisLevelControl).gridy.RowCellStyle +=
                           EmployeeStandardCostingAnalysisLevels_RowCellStyle;

                    }


                    Controls.Add(_analysisLevelControl.Control);
                }
                _payroll = payroll;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported in a message box, and _payroll is then left
                // unassigned.
                Logger.LogException(ex);
                ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage());
            }
        }

        /// <summary>
        /// Colours account-group grid cells that differ from the original employee. Row items are
        /// read as ESID, ALID, AGID and split value in positions 0 to 3.
        /// </summary>
        private void EmployeeStandardCostingAccGrps_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            try
            {
                OriginalDataHelper.Singleton orginalDataHelper = OriginalDataHelper.Singleton.Instance;
                var grcell = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).GetRow(e.RowHandle);
                System.Data.DataRow drv = (System.Data.DataRow)Utils.GetPropValue(grcell, "Row");
                if (drv == null)
                {
                    if (e.Column.Name.Equals("colAccountGroup") || e.Column.Name.Equals("colSplitValue"))
                    {
                        return;
                    }
                }
                if (drv.ItemArray == null || drv.ItemArray.Count() < 4)
                {
                    return;
                }
                long esid = -1;
                long alid = -1;
                long agid = -1;
                decimal splitvalue = -1;
                // long.TryParse and decimal.TryParse write 0 when parsing fails, so the -1
                // starting values never survive to the comparisons.
                long.TryParse(drv.ItemArray[0].ToString(), out esid);
                long.TryParse(drv.ItemArray[1].ToString(), out alid);
                long.TryParse(drv.ItemArray[2].ToString(), out agid);
                decimal.TryParse(drv.ItemArray[3].ToString(), out splitvalue);
                Employee ori = orginalDataHelper.GetOriginalEmployee(_dao.SelectedPayrollPeriod.PayrollDate, _employee);
                if (ori == null)
                {
                    return;
                }
                // Original splits are matched on ESID. A row whose ESID has no original split
                // falls through to the unconditional colouring below, because it is treated as
                // new.
                var orisplit = ori.EmployeeSplits.Where(s => s.ESID == esid);
                if (orisplit != null)
                {
                    if (orisplit.Count() > 0)
                    {
                        EmployeeSplit split = orisplit.ToList()[0];
                        // Only the account-group and split-value columns are compared; other
                        // columns of a matched row keep their default look.
                        switch (e.Column.Name)
                        {
                            case "colAccountGroup":
                                if (orginalDataHelper.CheckValueHasChanged(split.AccountGroup.AGID, agid))
                                {
                                    e.Appearance.ForeColor = OriginalDataHelper.GRID_CELL_CHANGED_FORCOLOR;
                                    e.Appearance.BackColor = OriginalDataHelper.GRID_CELL_CHANGED_BACKCOLOR;

                                }
                                break;
                            case "colSplitValue":
                                if (orginalDataHelper.CheckValueHasChanged(split.SplitValue, splitvalue))
                                {
                                    e.Appearance.ForeColor = OriginalDataHelper.GRID_CELL_CHANGED_FORCOLOR;
                                    e.Appearance.BackColor = OriginalDataHelper.GRID_CELL_CHANGED_BACKCOLOR;

                                }
                                break;
                        }
                        return;
                    }
                }

                e.Appearance.ForeColor = OriginalDataHelper.GRID_CELL_CHANGED_FORCOLOR;
                e.Appearance.BackColor = OriginalDataHelper.GRID_CELL_CHANGED_BACKCOLOR;

            }
            catch (Exception)
            {
                // Styling errors are discarded without logging, so a failed comparison leaves the
                // cell unstyled.
                return;
            }
        }

        /// <summary>
        /// Colours the analysis-level entry column when it differs from the original split for the
        /// currently selected account group. Row items are read as ALID, level number, entry label
        /// and entry id in positions 0 to 3.
        /// </summary>
        private void EmployeeStandardCostingAnalysisLevels_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            try
            {
                OriginalDataHelper.Singleton orginalDataHelper = OriginalDataHelper.Singleton.Instance;


                // // Color that area of user takes if condition is satisfied
                if (e.Column.Name.Equals("colAnalysisLevelEntry"))
                {
                    // Check whether there are actually some changes made to properties
                    //of Employee Stantdard Cost object


                    var grcell = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).GetRow(e.RowHandle);

                    System.Data.DataRow drv = (System.Data.DataRow)Utils.GetPropValue(grcell, "Row");
                    if (drv == null) return;
                    long agid = -1;
                    long orgid = -1;
                    long levelNo = -1;
                    long alid = -1;
                    long.TryParse(drv.ItemArray[0].ToString(), out alid);
                    long.TryParse(drv.ItemArray[1].ToString(), out levelNo);
                    long.TryParse(drv.ItemArray[3].ToString(), out orgid);
                    string entryfield = drv.ItemArray[2].ToString();
                    Employee ori = orginalDataHelper.GetOriginalEmployee(_dao.SelectedPayrollPeriod.PayrollDate, _employee);
                    // The AGID comes from the first selected grid row, or row 0 when nothing is
                    // selected, in grid mode. In combo mode it comes from the AccountGroup
                    // selected in the child named cboAccountGroups.
                    if (_payroll.MultipleAccountGroupsEnabled)
                    {
                        int selectedRowHandle = ((EmployeeStandardCostingAccGrps)_accountGroupsControl).gridy.GetSelectedRows().Count() > 0 ? ((EmployeeStandardCostingAccGrps)_accountGroupsControl).gridy.GetSelectedRows().ToList()[0] : 0;
                        if (selectedRowHandle < 0) return; // the user has not chosen account group
                        System.Data.DataRow drv1 = (System.Data.DataRow)Utils.GetPropValue(((EmployeeStandardCostingAccGrps)_accountGroupsControl).gridy.GetRow(selectedRowHandle), "Row");
                        long.TryParse(drv1.ItemArray[2].ToString(), out agid);
                    }
                    else
                    {
                        DevExpress.XtraEditors.ComboBoxEdit cboAccountGroups = (DevExpress.XtraEditors.ComboBoxEdit)OriginalDataHelper.FlattenChildren((EmployeeStandardCostingAccGrpsCbo)_accountGroupsControl.Control).Where(x => x.Name == "cboAccountGroups").SingleOrDefault();
                        agid = ((AccountGroup)(cboAccountGroups.SelectedItem)).AGID;
                    }
                    if (agid == -1) return;
                    // When the original employee has no splits, or none for this AGID, the entry
                    // is treated as new and highlighted.
                    if (ori == null || ori.EmployeeSplits == null || ori.EmployeeSplits.Count() == 0)
                    {

                        highlightGridChange(e, entryfield);
                        return;


                    }
                    var names = ori.EmployeeSplits.Where(w => w.AGID == agid);
                    if (names == null || names.Count() == 0)
                    {

                        highlightGridChange(e, entryfield);
                        return;


                    }

                    // Original analyses match on a positive equal ALID or on the analysis level's
                    // LevelNo. SingleOrDefault throws when more than one original split shares the
                    // AGID, and the catch then logs the exception.
                    var analysislevels = names.SingleOrDefault().EmployeeSplitAnalyses.Where(x => x.ALID > 0 && x.ALID == alid || (x.AnalysisLevel != null && x.AnalysisLevel.LevelNo == levelNo));
                    if (analysislevels == null || analysislevels.Count() == 0)
                    {
                        // The analysis levels changes have been made and
                        // the original entry code was not empty
                        if (long.TryParse(drv.ItemArray[3].ToString(), out orgid))
                        {
                            highlightGridChange(e, entryfield);

                        }
                        return;
                    }

                    bool dirty = false;
                    AnalysisLevelUse leveluse = _payroll.AnalysisLevels.SingleOrDefault(x => x.ALID == analysislevels.SingleOrDefault().ALID).LevelUse;
                    // The level's use selects the id to compare: AEID for default and PDID for
                    // usedepartment. Any other use never marks the cell as changed.
                    switch (leveluse.ToString().ToLower())
                    {
                        case "default":
                            if (analysislevels.SingleOrDefault().AEID != orgid)
                            {
                                dirty = true;
                            }
                            break;
                        case "usedepartment":
                            if (analysislevels.SingleOrDefault().PDID != orgid)
                            {
                                dirty = true;
                            }
                            break;
                    }
                    if (dirty)
                    {
                        highlightGridChange(e, entryfield);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Applies the change colours only to the entry column, and never when the trimmed,
        /// lower-cased label is "employee code", so " Employee Code " is left plain.
        /// </summary>
        private void highlightGridChange(DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e, string field)
        {
            if (e.Column.Name.Equals("colAnalysisLevelEntry") && !field.ToLower().Trim().Equals("employee code"))
            {
                e.Appearance.ForeColor = OriginalDataHelper.GRID_CELL_CHANGED_FORCOLOR;
                e.Appearance.BackColor = OriginalDataHelper.GRID_CELL_CHANGED_BACKCOLOR;
            }
        }

        /// <summary>
        /// The deleted split is cleared from the analysis-level editor, which is then reset with no
        /// split selected.
        /// </summary>
        void _accountGroupsControl_EmployeeSplitSelectionDeleted(object sender, EmployeeSplitSelectionEventArgs e)
        {
            if (_analysisLevelControl != null)
            {
                _analysisLevelControl.ClearSplit(e.EmployeeSplit);
                _analysisLevelControl.Setup(null, _payroll, _employee.Code);
            }
        }

        /// <summary>
        /// The split is expanded through the DAO before the analysis-level editor loads it.
        /// </summary>
        void _accountGroupsControl_EmployeeSplitSelectionChanged(object sender, EmployeeSplitSelectionEventArgs e)
        {
            if (_analysisLevelControl != null)
            {
                _dao.ExpandEmployeeSplit(_payroll, e.EmployeeSplit);
                _analysisLevelControl.Setup(e.EmployeeSplit, _payroll, _employee.Code);
            }
        }

        /// <summary>
        /// Account-group splits are written first, then analysis levels. Each step is skipped when
        /// its editor was never created.
        /// </summary>
        public void SaveEmployeeSplits(ref Employee employee)
        {
            _accountGroupsControl?.SaveEmployeeSplits(ref employee);
            _analysisLevelControl?.Save(ref employee);
        }

        private void ShowErrorMessage(string message, string caption)
        {
            MessageBox.Show(message, caption);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EmployeeStandardCosting";
            this.Size = new System.Drawing.Size(960, 466);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components;
        #endregion

    }
}
