/*
 * Shows the analysis-level entries of one employee split as a grid, one row per payroll analysis
 * level, and keeps the user's choices apart from the loaded data until they are saved. Setup
 * stores the split, payroll and employee code and builds a DataTable of levels in LevelNo order,
 * each holding the id of the chosen entry or -1. For the Entry column, CustomRowCellEdit builds a
 * lookup of the level's departments or analysis entries. Its EditValueChanged handler records each
 * choice on a copy of the split kept in _unsavedEmployeeSplits, and choosing "<None>" clears the
 * later levels. Reads of a current value check those unsaved copies first and fall back to the
 * loaded split; Save later merges the copies into the splits of the employee it is given, and
 * ClearSplit discards one. The _isLoading flag stops change events from being recorded until Setup
 * has finished.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RemotePayrollEntryComponents.UI.Windows_Application
{
    /// <summary>
    /// The host builds it with the dirty-flag callback, calls Setup for each split to show, and
    /// calls Save with the employee to update; the control reaches the host only through that
    /// callback and the IAnalysisLevelControl members.
    /// </summary>
    public class EmployeeStandardCostingAnalysisLevels : UserControl, IAnalysisLevelControl
    {
        /// <summary>
        /// Column indexes shared by the DataTable from CreateEmployeeSplitAnalysisDataTable and the
        /// view's Columns collection, which both list ALID, LevelNo, AnalysisLevel and
        /// AnalysisLevelEntry in that order. GetAnalysisLevelFromRowHandle reads ALID_COL from a
        /// data row and SetGridDefaults sizes LEVEL_NO_COL, so reordering either list breaks those
        /// lookups.
        /// </summary>
        private const int ALID_COL = 0;
        private const int LEVEL_NO_COL = 1;
        private const int ANALYSIS_LEVEL_COL = 2;
        private const int ANALYSIS_LEVEL_ENTRY_COL = 3;

        #region Control Initialization
        ///<summary>
        /// Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard contructor.
        /// </summary>
        public EmployeeStandardCostingAnalysisLevels()
        {
            // Change events are ignored until Setup clears this flag at its end.
            _isLoading = true;
            InitializeComponent();
        }

        /// <summary>
        /// dirtyFlagMethod is invoked on each recorded user change; the chained parameterless
        /// constructor builds the controls before SetGridDefaults styles the view.
        /// </summary>
        public EmployeeStandardCostingAnalysisLevels( System.Action dirtyFlagMethod, Employee readOnlyEmployee )
            : this()
        {
            _isLoading = true;
            _dirtyFlagMethod = dirtyFlagMethod;
            _currentLoadedEmployee = readOnlyEmployee;
            // Grid defaults are applied only here, so a control built with the parameterless
            // constructor keeps the designer layout, including its new-item row and sortable
            // columns.
            SetGridDefaults( grdAnalysisLevelEntriesView );
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpAnalysisLevels = new DevExpress.XtraEditors.GroupControl();
            this.grdAnalysisLevelEntries = new DevExpress.XtraGrid.GridControl();
            this.grdAnalysisLevelEntriesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colALID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevelNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAnalysisLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAnalysisLevelEntry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            ( (System.ComponentModel.ISupportInitialize)( this.grpAnalysisLevels ) ).BeginInit();
            this.grpAnalysisLevels.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.grdAnalysisLevelEntries ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.grdAnalysisLevelEntriesView ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.repositoryItemDateEdit1 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.repositoryItemDateEdit1.CalendarTimeProperties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.repositoryItemCheckEdit1 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.repositoryItemCheckEdit2 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.repositoryItemHyperLinkEdit1 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // grpAnalysisLevels
            // 
            this.grpAnalysisLevels.Controls.Add( this.grdAnalysisLevelEntries );
            this.grpAnalysisLevels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpAnalysisLevels.Location = new System.Drawing.Point( 0, 0 );
            this.grpAnalysisLevels.Name = "grpAnalysisLevels";
            this.grpAnalysisLevels.Size = new System.Drawing.Size( 505, 370 );
            this.grpAnalysisLevels.TabIndex = 0;
            this.grpAnalysisLevels.Text = "Analysis Levels - {0}";
            // 
            // grdAnalysisLevelEntries
            // 
            this.grdAnalysisLevelEntries.Location = new System.Drawing.Point( 8, 27 );
            this.grdAnalysisLevelEntries.MainView = this.grdAnalysisLevelEntriesView;
            this.grdAnalysisLevelEntries.Name = "grdAnalysisLevelEntries";
            this.grdAnalysisLevelEntries.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemHyperLinkEdit1} );
            this.grdAnalysisLevelEntries.Size = new System.Drawing.Size( 490, 334 );
            this.grdAnalysisLevelEntries.TabIndex = 1;
            this.grdAnalysisLevelEntries.UseEmbeddedNavigator = true;
            this.grdAnalysisLevelEntries.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdAnalysisLevelEntriesView} );
            // 
            // grdAnalysisLevelEntriesView
            // 
            this.grdAnalysisLevelEntriesView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
            this.grdAnalysisLevelEntriesView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.grdAnalysisLevelEntriesView.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colALID,
            this.colLevelNo,
            this.colAnalysisLevel,
            this.colAnalysisLevelEntry} );
            this.grdAnalysisLevelEntriesView.GridControl = this.grdAnalysisLevelEntries;
            this.grdAnalysisLevelEntriesView.Name = "grdAnalysisLevelEntriesView";
            this.grdAnalysisLevelEntriesView.OptionsBehavior.KeepGroupExpandedOnSorting = false;
            this.grdAnalysisLevelEntriesView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.grdAnalysisLevelEntriesView.OptionsView.ColumnAutoWidth = false;
            this.grdAnalysisLevelEntriesView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.grdAnalysisLevelEntriesView.OptionsView.ShowFooter = true;
            this.grdAnalysisLevelEntriesView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler( this.grdAnalysisLevelEntriesView_RowCellStyle );
            this.grdAnalysisLevelEntriesView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler( this.grdAnalysisLevelEntriesView_CustomRowCellEdit );
            this.grdAnalysisLevelEntriesView.ShowingEditor += new System.ComponentModel.CancelEventHandler( this.grdAnalysisLevelEntriesView_ShowingEditor );
            // 
            // colALID
            // 
            this.colALID.Caption = "gridColumn1";
            this.colALID.FieldName = "ALID";
            this.colALID.Name = "colALID";
            this.colALID.Width = 20;
            // 
            // colLevelNo
            // 
            this.colLevelNo.Caption = "Level";
            this.colLevelNo.FieldName = "LevelNo";
            this.colLevelNo.Name = "colLevelNo";
            this.colLevelNo.OptionsColumn.AllowEdit = false;
            this.colLevelNo.OptionsColumn.AllowFocus = false;
            this.colLevelNo.OptionsColumn.ReadOnly = true;
            this.colLevelNo.Visible = true;
            this.colLevelNo.VisibleIndex = 0;
            // 
            // colAnalysisLevel
            // 
            this.colAnalysisLevel.Caption = "Description";
            this.colAnalysisLevel.FieldName = "AnalysisLevel";
            this.colAnalysisLevel.Name = "colAnalysisLevel";
            this.colAnalysisLevel.OptionsColumn.AllowEdit = false;
            this.colAnalysisLevel.OptionsColumn.AllowFocus = false;
            this.colAnalysisLevel.OptionsColumn.ReadOnly = true;
            this.colAnalysisLevel.Visible = true;
            this.colAnalysisLevel.VisibleIndex = 1;
            // 
            // colAnalysisLevelEntry
            // 
            this.colAnalysisLevelEntry.Caption = "Entry";
            this.colAnalysisLevelEntry.FieldName = "AnalysisLevelEntry";
            this.colAnalysisLevelEntry.Name = "colAnalysisLevelEntry";
            this.colAnalysisLevelEntry.Visible = true;
            this.colAnalysisLevelEntry.VisibleIndex = 2;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.DisplayValueChecked = "Yes";
            this.repositoryItemCheckEdit1.DisplayValueUnchecked = "No";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.DisplayValueChecked = "Yes";
            this.repositoryItemCheckEdit2.DisplayValueUnchecked = "No";
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // EmployeeStandardCostingAnalysisLevels
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.grpAnalysisLevels );
            this.Name = "EmployeeStandardCostingAnalysisLevels";
            this.Size = new System.Drawing.Size( 505, 370 );
            ( (System.ComponentModel.ISupportInitialize)( this.grpAnalysisLevels ) ).EndInit();
            this.grpAnalysisLevels.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.grdAnalysisLevelEntries ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.grdAnalysisLevelEntriesView ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.repositoryItemDateEdit1.CalendarTimeProperties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.repositoryItemDateEdit1 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.repositoryItemCheckEdit1 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.repositoryItemCheckEdit2 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.repositoryItemHyperLinkEdit1 ) ).EndInit();
            this.ResumeLayout( false );
        }
        #endregion Control Initialization

        /// <summary>
        /// Designer-created controls; the four columns bind by FieldName to the DataTable columns
        /// of the same names, and of the visible columns only colAnalysisLevelEntry allows editing.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl grpAnalysisLevels;
        private DevExpress.XtraGrid.GridControl grdAnalysisLevelEntries;
        private DevExpress.XtraGrid.Views.Grid.GridView grdAnalysisLevelEntriesView;
        private RepositoryItemDateEdit repositoryItemDateEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colALID;
        private DevExpress.XtraGrid.Columns.GridColumn colLevelNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAnalysisLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colAnalysisLevelEntry;

        /// <summary>
        /// Exposes the grid view itself, so callers can change its options or read its rows from
        /// outside the control.
        /// </summary>
        public GridView gridy
        {
            get { return grdAnalysisLevelEntriesView; }
        }

        /// <summary>
        /// Returns this instance so the interface can hand the control to a host container.
        /// </summary>
        public UserControl Control
        {
            get { return this; }
        }

        /// <summary>
        /// true makes the grid editable and false makes it read-only; ShowingEditor still cancels
        /// edits row by row on top of this setting.
        /// </summary>
        public void SetControlReadOnlyState( bool enabled )
        {
            grdAnalysisLevelEntriesView.OptionsBehavior.ReadOnly = !enabled;
        }

        /// <summary>
        /// Saves the unsavedEmployeeSplits to the employee.
        /// </summary>
        /// <param name="employee">The employee reference passed to modify.</param>
        public void Save( ref Employee employee )
        {
            // Merges each unsaved split copy into the split of employee that
            // MatchEmployeeSplitPredicate pairs it with; copies without analyses or without a
            // matching split are skipped. The unsaved list is not cleared here, so a second Save
            // applies the same values again.
            try {
                // Get unsaved splits to save
                if ( _unsavedEmployeeSplits != null ) {
                    foreach ( EmployeeSplit unsavedSplit in _unsavedEmployeeSplits ) {
                        if ( unsavedSplit.EmployeeSplitAnalyses != null ) {
                            // Get employee slipt to save
                            EmployeeSplit empSplitToSave = employee.EmployeeSplits?.FirstOrDefault( x => MatchEmployeeSplitPredicate( x, unsavedSplit ) );

                            // Confirm employee split found to save
                            if ( empSplitToSave != null ) {
                                // Update split analysis from loaded data that exists
                                if ( empSplitToSave.EmployeeSplitAnalyses != null ) {
                                    // Existing analyses keep their identity and only take AEID and
                                    // PDID from the unsaved analysis with the same ALID; an ALID
                                    // with no unsaved counterpart keeps its values.
                                    foreach ( EmployeeSplitAnalysis employeeSplitAnalysisToSave in empSplitToSave.EmployeeSplitAnalyses ) {
                                        EmployeeSplitAnalysis psExists = unsavedSplit.EmployeeSplitAnalyses.FirstOrDefault( x => x.ALID == employeeSplitAnalysisToSave.ALID );
                                        if ( psExists != null ) {
                                            employeeSplitAnalysisToSave.AEID = psExists.AEID;
                                            employeeSplitAnalysisToSave.PDID = psExists.PDID;
                                        }
                                    }
                                }

                                // A split loaded without analyses gets a list here so the append
                                // below has a target. The append adds unsaved analyses whose ALID
                                // the target lacks: target ALIDs {10, 20} with unsaved ALIDs {10,
                                // 30} update 10 above and append 30, giving {10, 20, 30}.
                                if ( empSplitToSave.EmployeeSplitAnalyses == null ) {
                                    empSplitToSave.EmployeeSplitAnalyses = new List<EmployeeSplitAnalysis>();
                                }
                                // Add any that are new
                                empSplitToSave.EmployeeSplitAnalyses.AddRange( unsavedSplit.EmployeeSplitAnalyses.Where( x =>
                                   unsavedSplit.EmployeeSplitAnalyses.Select( y => y.ALID ).Except( empSplitToSave.EmployeeSplitAnalyses.Select( z => z.ALID ) ).Contains( x.ALID ) ) );
                            }
                        }
                    }
                }
            }
            catch ( Exception ex ) {
                // Errors are logged and shown in a message box rather than rethrown, so Save
                // returns normally even if it stopped part way with some splits merged and others
                // not.
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }
        }

        /// <summary>
        /// _dirtyFlagMethod is the host callback from the constructor; _currentLoadedEmployeeSplit,
        /// _payroll and _employeeCode are set by Setup and read by the grid handlers, so those
        /// handlers depend on Setup having run.
        /// </summary>
        private Action _dirtyFlagMethod { get; set; }
        private string _employeeCode { get; set; }
        private EmployeeSplit _currentLoadedEmployeeSplit { get; set; }
        private Employee _currentLoadedEmployee { get; }
        private bool _isLoading { get; set; }
        private Payroll _payroll { get; set; }
        /// <summary>
        /// Copies of loaded splits carrying the user's choices, created on the first change and
        /// matched by MatchEmployeeSplitPredicate. Setup does not clear it, so switching to another
        /// split and back shows the earlier unsaved choices until ClearSplit removes them.
        /// </summary>
        private List<EmployeeSplit> _unsavedEmployeeSplits { get; set; }

        /// <summary>
        /// Can be called again for another split; each call rebuilds the data source while
        /// _isLoading is true. A null split gives the plain "Analysis" header and a table whose
        /// entries are all -1, and ShowingEditor then blocks every edit.
        /// </summary>
        public void Setup(EmployeeSplit employeeSplit, Payroll payroll, string employeeCode )
        {
            _isLoading = true;
            // Set header to analysis levels if new split
            if ((employeeSplit != null) && (employeeSplit.AccountGroup != null))
                grpAnalysisLevels.Text = string.Format("Analysis Levels - {0}", employeeSplit.AccountGroup);
            else
                grpAnalysisLevels.Text = "Analysis";
            _currentLoadedEmployeeSplit = employeeSplit;
            _payroll = payroll;
            _employeeCode = employeeCode;
            RefreshAnalysisLevelsDataSource();
            // Cleared only after the new table is bound, so value changes raised while binding are
            // not recorded as user edits.
            _isLoading = false;
        }

        /// <summary>
        /// Drops the unsaved copy matching employeeSplit, so Save no longer merges its choices and
        /// the next Setup shows the loaded values; the grid itself is not refreshed here.
        /// </summary>
        public void ClearSplit(EmployeeSplit employeeSplit)
        {
            try {
                // Remove any changes to the current loaded split.
                EmployeeSplit unsavedSplit = GetUnsavedEmployeeSplit( employeeSplit );
                if ( ( unsavedSplit != null ) && Utils.ListIsNotNullOrEmpty( _unsavedEmployeeSplits ) ) {
                    _unsavedEmployeeSplits.Remove( unsavedSplit );
                }
            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }
        }

        /// <summary>
        /// Replaces the whole data source with a fresh table; because the table reads values
        /// through the unsaved copies first, recorded choices reappear in it.
        /// </summary>
        private void RefreshAnalysisLevelsDataSource()
        {
            grdAnalysisLevelEntries.DataSource = CreateEmployeeSplitAnalysisDataTable( _currentLoadedEmployeeSplit, _payroll );
        }

        /// <summary>
        /// Two splits match when they share a positive ESID, or else a positive SplitNo. An unsaved
        /// split with ESID 0 and SplitNo 2 matches any split whose SplitNo is 2, and with both
        /// values 0 or below it matches nothing.
        /// </summary>
        private static bool MatchEmployeeSplitPredicate( EmployeeSplit x, EmployeeSplit unsavedSplit )
        {
            return ( ( x.ESID == unsavedSplit.ESID && unsavedSplit.ESID > 0 )
                || ( x.SplitNo == unsavedSplit.SplitNo && unsavedSplit.SplitNo > 0 ) );
        }

        /// <summary>
        /// The empSplit can contain -1's for any analysis levels that have changed since the employee was loaded
        /// </summary>
        /// <param name="emp"></param>
        /// <param name="payroll"></param>
        /// <returns></returns>
        private DataTable CreateEmployeeSplitAnalysisDataTable( EmployeeSplit emp, Payroll payroll )
        {
            // If an exception occurs, the table is still returned, holding whatever rows were
            // added before it.
            var result = new DataTable();
            try {
                result.Columns.Add( "ALID", typeof( long ) );
                result.Columns.Add( "LevelNo", typeof( int ) );
                result.Columns.Add( "AnalysisLevel", typeof( string ) );
                result.Columns.Add( "AnalysisLevelEntry", typeof( long ) );

                if ( payroll.AnalysisLevels != null ) {
                    // Rows are added in LevelNo order; the grid keeps that order, which
                    // ClearEntriesAfterRow and the above-row check rely on.
                    foreach ( var analysisLevel in payroll.AnalysisLevels.OrderBy( x => x.LevelNo ) ) {
                        // 'default -1 if not on loaded employee'
                        long selectedRowId = -1;

                        if ( emp != null ) {
                            // The unsaved copy takes priority over the loaded split, so choices
                            // made earlier in this session are shown.
                            var matchingEmpSplitAnalysis = GetCurrentEmployeeSplitAnalysisForLevel( emp, analysisLevel );
                            if ( matchingEmpSplitAnalysis != null ) {
                                string empSplitValue = "";
                                // The stored id depends on the level's use: AEID for division
                                // analysis, PDID for department, and the constant 1 for any other
                                // use, which matches the single item CustomRowCellEdit builds for
                                // an employee-code row.
                                if ( analysisLevel.LevelUse == AnalysisLevelUse.DivisionAnalysis ) {
                                    empSplitValue = matchingEmpSplitAnalysis.AEID.ToString();
                                }
                                else if ( analysisLevel.LevelUse == AnalysisLevelUse.Department ) {
                                    empSplitValue = matchingEmpSplitAnalysis.PDID.ToString();
                                }
                                else {
                                    empSplitValue = "1"; //EmployeeCode
                                }

                                // A null AEID or PDID formats as an empty string, so TryParse
                                // fails and sets selectedRowId to 0 rather than -1; a stored 7
                                // gives 7.
                                long.TryParse( empSplitValue, out selectedRowId );
                            }
                            else if ( analysisLevel.LevelUse == AnalysisLevelUse.EmployeeCode ) {
                                // An employee-code level with no stored analysis still selects its
                                // single entry.
                                selectedRowId = 1;
                            }
                        }

                        // The entry id is stored in a numeric column; the lookup matches it against
                        // the EntryId values of the dropdown items.
                        result.Rows.Add( analysisLevel.ALID, analysisLevel.LevelNo, analysisLevel.Description, selectedRowId );
                    }
                }
            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }
            return result;
        }

        /// <summary>
        /// Checks the unsaved copy of emp first and, unless unsavedChangesOnly is set, falls back
        /// to emp's own analyses. It returns the object from the list, so a caller that assigns to
        /// it changes that list's analysis. It returns null when emp is null or neither source has
        /// the level's ALID.
        /// </summary>
        private EmployeeSplitAnalysis GetCurrentEmployeeSplitAnalysisForLevel( EmployeeSplit emp, AnalysisLevel analysisLevel, bool unsavedChangesOnly = false )
        {
            EmployeeSplitAnalysis matchingEmpSplitAnalysis = null;

            try {
                if ( emp != null ) {
                    matchingEmpSplitAnalysis = GetUnsavedEmployeeSplitAnalysis( emp, analysisLevel.ALID );

                    if ( !unsavedChangesOnly && matchingEmpSplitAnalysis == null ) {
                        matchingEmpSplitAnalysis = emp.EmployeeSplitAnalyses?.FirstOrDefault( x => x.ALID == analysisLevel.ALID );
                    }
                }
            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }
            return matchingEmpSplitAnalysis;
        }

        /// <summary>
        /// Returns the analysis for analysisLevelId on the unsaved copy matching empSplit, or null
        /// when there is no such copy or no such analysis.
        /// </summary>
        private EmployeeSplitAnalysis GetUnsavedEmployeeSplitAnalysis( EmployeeSplit empSplit, long analysisLevelId )
        {
            EmployeeSplitAnalysis matchingEmpSplitAnalysis = null;

            try {
                EmployeeSplit unsavedSplit = GetUnsavedEmployeeSplit( empSplit );
                if ( unsavedSplit != null ) {
                    matchingEmpSplitAnalysis = unsavedSplit.EmployeeSplitAnalyses?.FirstOrDefault( x => x.ALID == analysisLevelId );
                }
            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }
            return matchingEmpSplitAnalysis;
        }

        /// <summary>
        /// Finds the unsaved copy that MatchEmployeeSplitPredicate pairs with empSplit; a null list
        /// gives null.
        /// </summary>
        private EmployeeSplit GetUnsavedEmployeeSplit( EmployeeSplit empSplit )
        {
            EmployeeSplit unsavedSplit = null;
            try {
                unsavedSplit = _unsavedEmployeeSplits?.FirstOrDefault( x => MatchEmployeeSplitPredicate( x, empSplit ) );
            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }
            return unsavedSplit;
        }

        /// <summary>
        /// Each catch block in the control logs the exception and then reports its message here in
        /// a modal message box.
        /// </summary>
        private void ShowErrorMessage( string message, string caption )
        {
            MessageBox.Show( message, caption );
        }

        #region GridView
        /// <summary>
        /// Columns[LEVEL_NO_COL] indexes the view's Columns collection, so it relies on
        /// InitializeComponent having added colALID before colLevelNo.
        /// </summary>
        private void SetGridDefaults( GridView gridView )
        {
            try {
                gridView.OptionsView.EnableAppearanceEvenRow = false;
                gridView.OptionsView.EnableAppearanceOddRow = false;

                //row hover
                gridView.Appearance.FocusedRow.BackColor = Colours.SelectedCardBackColour;
                gridView.Appearance.FocusedRow.Options.UseBackColor = true;

                //header font size
                gridView.Appearance.HeaderPanel.Font = new Font( gridView.Appearance.HeaderPanel.Font.FontFamily, 10, gridView.Appearance.HeaderPanel.Font.Style );
                gridView.ColumnPanelRowHeight = 15;

                //row font size
                gridView.Appearance.Row.Font = new Font( gridView.Appearance.Row.Font.FontFamily, 10, gridView.Appearance.Row.Font.Style );
                gridView.RowHeight = 15;

                //group font size
                gridView.Appearance.GroupRow.Font = new Font( gridView.Appearance.GroupRow.Font.FontFamily, 10, gridView.Appearance.GroupRow.Font.Style );
                gridView.Appearance.GroupFooter.Font = new Font( gridView.Appearance.GroupFooter.Font.FontFamily, 10, gridView.Appearance.GroupFooter.Font.Style );
                gridView.GroupRowHeight = 15;

                //footer font size
                gridView.Appearance.FooterPanel.Font = new Font( gridView.Appearance.FooterPanel.Font.FontFamily, 10, gridView.Appearance.FooterPanel.Font.Style );
                gridView.FooterPanelHeight = 15;

                //horizontal lines, no vertical lines
                gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
                gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;

                //no new item row
                gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.None;

                //column width
                gridView.Columns[LEVEL_NO_COL].MaxWidth = 75;
                // With auto width on, the Level column is capped at 75 and the other visible
                // columns share the remaining width.
                gridView.OptionsView.ColumnAutoWidth = true;

                gridView.OptionsCustomization.AllowColumnMoving = false;
                gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
                gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
                gridView.OptionsMenu.EnableColumnMenu = false;
                gridView.OptionsMenu.EnableFooterMenu = false;

                gridView.OptionsCustomization.AllowColumnResizing = false;
                gridView.OptionsView.ShowGroupPanel = false;
                grdAnalysisLevelEntries.UseEmbeddedNavigator = false;
                gridView.OptionsCustomization.AllowFilter = false;
                // Sorting and filtering are off, so row handles stay in the LevelNo order of the
                // data table.
                gridView.OptionsCustomization.AllowSort = false;
            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }
        }
        #endregion GridView

        #region GridView Events
        /// <summary>
        /// Notifies the host through the constructor callback; nothing happens when the
        /// parameterless constructor was used.
        /// </summary>
        private void SetDirtyFlag()
        {
            _dirtyFlagMethod?.Invoke();
        }

        /// <summary>
        /// Handles EditValueChanged of each lookup built in CustomRowCellEdit. The host is marked
        /// dirty and the choice recorded first, so even a "&lt;None&gt;" choice is kept as an
        /// analysis with a -1 id.
        /// </summary>
        private void AnalysisLevelEntrySelectionChanged( object sender, EventArgs e )
        {
            try {
                if ( _isLoading ) {
                    return;
                }
                SetDirtyFlag();

                // sender is the in-place LookUpEdit, and its selected row is the view-model item
                // carrying the level's ALID, use and chosen id.
                AnalysisLevelOrDepartmentEntryViewModel analysisLevelSelected = (AnalysisLevelOrDepartmentEntryViewModel)( sender as DevExpress.XtraEditors.LookUpEdit ).GetSelectedDataRow();
                //populate unsaved splits
                AddChangeToUnsavedSplits( _currentLoadedEmployeeSplit, analysisLevelSelected );

                //Clear entries after and set defaults
                if ( analysisLevelSelected.EntryId < 0 ) {
                    // Choosing "<None>" (EntryId -1) sets the focused row and each later row to
                    // -1, then resets the unsaved analyses of all higher levels. With three levels
                    // and level 2 focused (handle 1), handles 1 and 2 become -1 and level 3's
                    // unsaved analysis is reset.
                    ClearEntriesAfterRow( grdAnalysisLevelEntriesView.FocusedRowHandle );
                    ClearEntriesAfterAnalysisLevelOnUnsavedSplits( analysisLevelSelected.AnalysisLevelId );

                    // Pushes the editor's value into the data row and refreshes the row and footer
                    // after the cell changes above.
                    grdAnalysisLevelEntriesView.PostEditor();
                    grdAnalysisLevelEntriesView.UpdateCurrentRow();
                    grdAnalysisLevelEntriesView.UpdateSummary();
                }
            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }

        }
        /// <summary>
        /// Only unsaved analyses of the current split are changed, because the lookup passes
        /// unsavedChangesOnly. The copy made on the first change holds every loaded analysis, so
        /// higher levels already on the loaded split are reset too; employee-code levels are
        /// skipped because they carry neither id.
        /// </summary>
        private void ClearEntriesAfterAnalysisLevelOnUnsavedSplits( long analysisLevelId )
        {
            try {

                var analysisLevel = _payroll.AnalysisLevels.FirstOrDefault( x => x.ALID == analysisLevelId );
                if ( _unsavedEmployeeSplits != null && analysisLevel != null ) {
                    var followingAnalysisLevels = _payroll.AnalysisLevels.Where( x => x.LevelNo > analysisLevel.LevelNo );
                    if ( followingAnalysisLevels.Count() > 0 ) {
                        foreach ( var followingAnalysisLevel in followingAnalysisLevels ) {
                            var empSplitAnalysis = GetCurrentEmployeeSplitAnalysisForLevel( _currentLoadedEmployeeSplit, followingAnalysisLevel, true );
                            if ( empSplitAnalysis != null ) {
                                if ( followingAnalysisLevel.LevelUse == AnalysisLevelUse.Department ) {
                                    empSplitAnalysis.PDID = -1;
                                }
                                else if ( followingAnalysisLevel.LevelUse == AnalysisLevelUse.DivisionAnalysis ) {
                                    empSplitAnalysis.AEID = -1;
                                }
                            }
                        }
                    }
                }
            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }
        }
        private void ClearEntriesAfterRow( int rowHandle )
        {
            try {
                // The loop starts at the focused handle itself, so the focused row is also set to
                // -1, matching the "<None>" item just chosen.
                for ( int row = rowHandle; row < grdAnalysisLevelEntriesView.RowCount; row++ ) {
                    grdAnalysisLevelEntriesView.SetRowCellValue( row, colAnalysisLevelEntry, -1 );
                }
            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }
        }

        /// <summary>
        /// Records nothing when either argument is null. The id goes to AEID for a division
        /// analysis and to PDID for a department, leaving the other null; any other entry type
        /// leaves both null.
        /// </summary>
        private void AddChangeToUnsavedSplits( EmployeeSplit currentLoadedEmployeeSplit, AnalysisLevelOrDepartmentEntryViewModel data )
        {
            try {

                if ( currentLoadedEmployeeSplit != null && data != null ) {
                    // The match comes from the loaded split and is not edited in place:
                    // ChangeSplitAnalysis returns a new object keeping its ALID, ESID and SID, and
                    // AddSplitToUnsavedSplits applies the ids to the copy.
                    EmployeeSplitAnalysis matchingEmpSplitAnalysis = currentLoadedEmployeeSplit.EmployeeSplitAnalyses?.FirstOrDefault( x => x.ALID == data.AnalysisLevelId );

                    EmployeeSplitAnalysis newSplitAnalysis = null;
                    long? AEID = null;
                    long? PDID = null;

                    if ( data.EntryType == AnalysisLevelUse.DivisionAnalysis ) {
                        AEID = data.EntryId;
                    }
                    else if ( data.EntryType == AnalysisLevelUse.Department ) {
                        PDID = data.EntryId;
                    }
                    if ( matchingEmpSplitAnalysis == null ) {
                        newSplitAnalysis = CreateSplitAnalysis( AEID, data.AnalysisLevelId, currentLoadedEmployeeSplit.ESID, PDID, currentLoadedEmployeeSplit.SID );
                    }
                    else {
                        newSplitAnalysis = ChangeSplitAnalysis( matchingEmpSplitAnalysis, AEID, PDID );
                    }

                    AddSplitToUnsavedSplits( currentLoadedEmployeeSplit, data, newSplitAnalysis );
                }

            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }
        }

        /// <summary>
        /// Creates the list on first use, then reuses the copy matching the split or deep-copies
        /// the split. It overwrites AEID and PDID on the copy's analysis for the level, or appends
        /// unsavedAnalysisLevel when the copy has none. A new copy joins the list only after it is
        /// updated, so a failure part way leaves it out.
        /// </summary>
        private void AddSplitToUnsavedSplits( EmployeeSplit currentLoadedEmployeeSplit, AnalysisLevelOrDepartmentEntryViewModel data, EmployeeSplitAnalysis unsavedAnalysisLevel )
        {
            try {
                bool addSplit = false;
                if ( _unsavedEmployeeSplits == null ) {
                    _unsavedEmployeeSplits = new List<EmployeeSplit>();
                }
                var unsavedSplit = _unsavedEmployeeSplits.FirstOrDefault( x => MatchEmployeeSplitPredicate( x, currentLoadedEmployeeSplit ) );
                if ( unsavedSplit == null ) {
                    unsavedSplit = CopySplit( currentLoadedEmployeeSplit );
                    addSplit = true;
                }
                var analysisLvl = unsavedSplit.EmployeeSplitAnalyses?.FirstOrDefault( x => x.ALID == data.AnalysisLevelId );
                if ( analysisLvl != null ) {
                    analysisLvl.AEID = unsavedAnalysisLevel.AEID;
                    analysisLvl.PDID = unsavedAnalysisLevel.PDID;
                }
                else {
                    if ( unsavedSplit.EmployeeSplitAnalyses == null ) {
                        unsavedSplit.EmployeeSplitAnalyses = new List<EmployeeSplitAnalysis>();
                    }
                    unsavedSplit.EmployeeSplitAnalyses.Add( unsavedAnalysisLevel );
                }
                if ( addSplit ) {
                    _unsavedEmployeeSplits.Add( unsavedSplit );
                }
            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }
        }

        /// <summary>
        /// Builds a new split from the original's ids, split number, account group id and value,
        /// and builds a new analysis object for each original analysis, so later edits to the copy
        /// leave the original's analyses untouched. On failure it returns null or a partly filled
        /// copy.
        /// </summary>
        private EmployeeSplit CopySplit( EmployeeSplit employeeSplit )
        {
            EmployeeSplit copySplit = null;

            try {
                copySplit = new EmployeeSplit( employeeSplit.ESID, employeeSplit.EID, employeeSplit.SplitNo, employeeSplit.AGID, employeeSplit.SplitValue );

                if ( employeeSplit.EmployeeSplitAnalyses != null ) {
                    copySplit.EmployeeSplitAnalyses = new List<EmployeeSplitAnalysis>();
                    foreach ( var esa in employeeSplit.EmployeeSplitAnalyses ) {
                        copySplit.EmployeeSplitAnalyses.Add( CopySplitAnalysis( esa ) );
                    }
                }
            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }

            return copySplit;
        }

        private EmployeeSplitAnalysis CopySplitAnalysis( EmployeeSplitAnalysis esa )
        {
            return CreateSplitAnalysis( esa.AEID, esa.ALID, esa.ESID, esa.PDID, esa.SID );
        }

        /// <summary>
        /// Keeps the identity fields of esa but takes both ids from the arguments, so a null
        /// argument clears that id.
        /// </summary>
        private EmployeeSplitAnalysis ChangeSplitAnalysis( EmployeeSplitAnalysis esa, long? aeid, long? pdid )
        {
            return CreateSplitAnalysis( aeid, esa.ALID, esa.ESID, pdid, esa.SID );
        }
        /// <summary>
        /// Every analysis the control creates, copies or changes is built through this factory.
        /// </summary>
        private EmployeeSplitAnalysis CreateSplitAnalysis( long? aeid, long alid, long esid, long? pdid, string sid )
        {
            var newEmployeeSplitAnalysis = new EmployeeSplitAnalysis() {
                AEID = aeid,
                ALID = alid,
                ESID = esid,
                PDID = pdid,
                SID = sid
            };
            return newEmployeeSplitAnalysis;
        }

        /// <summary>
        /// Returns false for a null level, so a row whose level cannot be resolved is neither
        /// blocked as an employee-code row nor grayed.
        /// </summary>
        private bool IsUseEmployeeCodeRow( AnalysisLevel analysisLevel )
        {
            try {
                if ( analysisLevel != null ) {
                    return analysisLevel.LevelUse == AnalysisLevelUse.EmployeeCode;
                }
            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }
            return false;
        }

        /// <summary>
        /// Turns a row handle into a level through the hidden ALID cell; returns null for a missing
        /// row, an unparsable ALID or an ALID not in the payroll.
        /// </summary>
        private AnalysisLevel GetAnalysisLevelFromRowHandle( int focusedRowHandle )
        {
            AnalysisLevel analysisLevel = null;
            try {
                var row = (DataRowView)grdAnalysisLevelEntriesView.GetRow( focusedRowHandle );
                if ( row != null ) {
                    long alid = 0;
                    if ( long.TryParse( row[ALID_COL].ToString(), out alid ) ) {
                        analysisLevel = _payroll.AnalysisLevels?.FirstOrDefault( al => al.ALID.Equals( alid ) );
                    }
                }
            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }
            return analysisLevel;
        }

        /// <summary>
        /// Populates the empty cells instead of having to use a lookup that is built per row (much fast)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdAnalysisLevelEntriesView_CustomRowCellEdit( object sender, CustomRowCellEditEventArgs e )
        {
            // Fires for each Entry cell and builds a new lookup for the row's level each time.
            // Department levels list "<None>" (-1) and then the payroll's departments by PDID.
            // Employee-code levels list one item, id 1, showing _employeeCode, and other levels
            // list "<None>" and then the level's entries by AEID. With no split loaded, only
            // "<None>" or the employee code is offered.
            try {
                if ( e.Column.FieldName != colAnalysisLevelEntry.FieldName ) {
                    return;
                }

                if ( _payroll.AnalysisLevels != null ) {

                    List<AnalysisLevelOrDepartmentEntryViewModel> analysisLevelEntries = new List<AnalysisLevelOrDepartmentEntryViewModel>();
                    bool isEditExisting = _currentLoadedEmployeeSplit != null;

                    // A row whose level cannot be resolved gets a lookup with no items.
                    var analysisLevel = GetAnalysisLevelFromRowHandle( e.RowHandle );

                    if ( analysisLevel != null ) {
                        if ( analysisLevel.LevelUse == AnalysisLevelUse.Department ) {
                            analysisLevelEntries.Add( new AnalysisLevelOrDepartmentEntryViewModel( analysisLevel.LevelUse, -1, "<None>", analysisLevel.ALID ) );
                            if ( isEditExisting && _payroll.Departments != null ) {
                                _payroll.Departments.ForEach( dep => {
                                    analysisLevelEntries.Add( new AnalysisLevelOrDepartmentEntryViewModel( analysisLevel.LevelUse, dep.PDID, dep.Name, analysisLevel.ALID ) );
                                } );
                            }
                        }
                        else if ( analysisLevel.LevelUse == AnalysisLevelUse.EmployeeCode ) {
                            analysisLevelEntries.Add( new AnalysisLevelOrDepartmentEntryViewModel( analysisLevel.LevelUse, 1, _employeeCode, analysisLevel.ALID ) );
                        }
                        else {
                            analysisLevelEntries.Add( new AnalysisLevelOrDepartmentEntryViewModel( analysisLevel.LevelUse, -1, "<None>", analysisLevel.ALID ) );
                            if ( isEditExisting && analysisLevel.AnalysisLevelEntries != null ) {
                                analysisLevel.AnalysisLevelEntries.ForEach( ale => {
                                    analysisLevelEntries.Add( new AnalysisLevelOrDepartmentEntryViewModel( analysisLevel.LevelUse, ale.AEID, ale.Description, analysisLevel.ALID ) );
                                } );
                            }
                        }
                    }

                    var combo = new RepositoryItemLookUpEdit();
                    combo.DisplayMember = "Description";
                    // EntryId ties the lookup to the numeric AnalysisLevelEntry cell, so a stored
                    // id with no matching item, such as 0, shows the empty NullText.
                    combo.ValueMember = "EntryId";
                    combo.Columns.Add( new DevExpress.XtraEditors.Controls.LookUpColumnInfo( "Description", 0, "Level Entry" ) );
                    combo.NullText = "";//don't set text to 'row number' when no text is entered

                    combo.DataSource = analysisLevelEntries;
                    combo.EditValueChanged += this.AnalysisLevelEntrySelectionChanged;

                    e.RepositoryItem = combo;
                }
            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }
        }

        /// <summary>
        /// Cancel edits that are not allowed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdAnalysisLevelEntriesView_ShowingEditor( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // The checks run in this order and the first that applies cancels the editor: no split
            // loaded, an employee-code row, then an incomplete level directly above.
            GridView gridView = sender as GridView;
            var analysisLevel = GetAnalysisLevelFromRowHandle( gridView.FocusedRowHandle );

            //cancel if no employee loaded - this should be for edit only
            if ( _currentLoadedEmployeeSplit == null ) {
                e.Cancel = true;
                return;
            }

            //cancel if nth level is hidden ie. a readonly empCode
            if ( IsUseEmployeeCodeRow( analysisLevel ) ) {
                e.Cancel = true;
                return;
            }

            //cancel if the above levels are emptu
            if ( AnalysisEntryInAboveRowIsNotCompleted( analysisLevel ) ) {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Checks if the analysis level entry in the level above the current one has been made
        /// </summary>
        /// <param name="analysisLevel"></param>
        /// <returns></returns>
        private bool AnalysisEntryInAboveRowIsNotCompleted( AnalysisLevel analysisLevel )
        {
            // Only the level with the nearest lower LevelNo is checked, through the unsaved copy
            // first. It counts as incomplete when it has no analysis, or when AEID and PDID are
            // both null or negative, unless it is an employee-code level. With levels 1 (division)
            // and 2 (department), editing level 2 while level 1's AEID is -1 returns true, and the
            // first level returns false.
            try {
                if ( analysisLevel != null ) {
                    var analysisLevelsBefore = _payroll.AnalysisLevels.Where( x => x.LevelNo < analysisLevel.LevelNo ).OrderByDescending( x => x.LevelNo );
                    if ( analysisLevelsBefore.Count() > 0 ) {
                        EmployeeSplitAnalysis empSplitAnalysisBefore = GetCurrentEmployeeSplitAnalysisForLevel( _currentLoadedEmployeeSplit, analysisLevelsBefore.First() );
                        if ( empSplitAnalysisBefore == null ||
                            ( ( empSplitAnalysisBefore.AEID == null || empSplitAnalysisBefore.AEID < 0 ) && ( empSplitAnalysisBefore.PDID == null || empSplitAnalysisBefore.PDID < 0 ) ) ) {
                            var levelBefore = analysisLevelsBefore.First();
                            if ( levelBefore.LevelUse != AnalysisLevelUse.EmployeeCode ) {
                                return true;
                            }
                        }
                    }
                }
            }
            catch ( Exception ex ) {
                Log.Logger.LogException( ex );
                ShowErrorMessage( ex.Message, Utils.UnexpectedErrorMessage() );
            }
            return false;
        }

        /// <summary>
        /// Set employee code row button to regular gray row to make it obvious it is readonly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdAnalysisLevelEntriesView_RowCellStyle( object sender, RowCellStyleEventArgs e )
        {
            // Runs for each painted cell and resolves the level every time; only employee-code
            // rows get the gray background.
            AnalysisLevel analysisLevel = GetAnalysisLevelFromRowHandle( e.RowHandle );

            if ( IsUseEmployeeCodeRow( analysisLevel ) ) {
                e.Appearance.BackColor = Color.LightGray;
            }
        }
        #endregion GridView Events
    }
}
