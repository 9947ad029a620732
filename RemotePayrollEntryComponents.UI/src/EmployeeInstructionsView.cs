/*
 * Shows each employee of a payroll period with an editable payroll instruction, as a grid or as
 * cards, and saves the edits back through the DAO. ShowEmployees stores the period and works out
 * edit rights. LoadEmployees wraps every employee in a view model in _allEmployees, and
 * SelectEmployees copies the search matches into _selectedEmployees, which the grid binds to and
 * the cards follow. Edits set IsDirty through the grid editor's Leave handler or the card
 * data-changed handler. Save pushes every view model's changes and then saves the whole period.
 * PrintInstructions writes the selected employees' non-blank instructions to XML beside a copied
 * stylesheet and opens that file in the browser read from the registry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.Log;
using RemoteEntryWebModels;
using Microsoft.Win32;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Grid and card view for payroll instructions. Search, title, card layout and screen settings
    /// come from SearchView, and this class supplies the instruction-specific loading, display and
    /// saving.
    /// </summary>
    public class EmployeeInstructionsView : SearchView, IEmployeeInstructionsView
    {
        protected EmployeeInstructionsPresenter _presenter;

        /// <summary>
        /// Every employee loaded for the period, plus deleted employees in payroll mode. Save and
        /// the card set are built from this list.
        /// </summary>
        private List<EmployeeInstructionViewModel> _allEmployees;
        /// <summary>
        /// The current search matches, as the same view-model instances held in _allEmployees. The
        /// grid binds straight to this list, and the report reads it.
        /// </summary>
        private List<EmployeeInstructionViewModel> _selectedEmployees;

        /// <summary>
        /// Colours of the first card instruction box that is checked, captured once so
        /// changed-value highlighting can be undone later.
        /// </summary>
        private Color OriginalFieldBackColour;
        private Color OriginalFieldForeColour;
        /// <summary>
        /// When true, LoadEmployees also lists the account's deleted employees so their
        /// instructions can still be entered.
        /// </summary>
        readonly private bool _payrollMode;

        //required for designer support - basically you can ignore this, don't delete it!
        private IContainer components = null;
        private GridColumn colEmployeesInstruction;
        private GridColumn colEmployeesDepartment;
        private GridColumn colEmployeesName;
        private GridColumn colEmployeesCode;
        private GridView grvEmployees;
        private GridControl grdEmployees;
        private BindingSource employeeBindingSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtEmployeesInstruction;

        private GridColumn colEmployeesUId;
        private GridColumn colEmployeesEId;
        private GridColumn colEmployeesIsNew;
        private GridColumn colEmployeesIsLeaver;
        /// <summary>
        /// Hidden column used as the real sort key whenever the visible Code column is sorted (see
        /// SortGrid).
        /// </summary>
        private GridColumn colEmployeesCodeSort;

        /// <summary>
        /// The designer controls must exist before the base-class grid fields and defaults below
        /// can refer to them.
        /// </summary>
        public EmployeeInstructionsView(IPayrollDao dao, bool payrollMode = false) : base(dao)
        {
            this.InitializeComponent();

            _title = "Payroll Instructions ({0})";
            // Starts the title at zero of zero until employees are loaded.
            DisplayTitle(0, 0);
            _employeesGrid = grdEmployees;
            _employeesGridView = grvEmployees;

            // Hands the key columns to the base class so its shared search and sort code can find
            // the row UId and the code sort field.
            _colEmployeesUId = colEmployeesUId;
            _colEmployeesCodeSort = colEmployeesCodeSort;

            this.SetGridDefaults(grvEmployees);
            _payrollMode = payrollMode;

            // The presenter is created last, after the grid and the mode flag are ready.
            _presenter = new EmployeeInstructionsPresenter(this, dao);
        }

        /// <summary>
        /// Returns true only when validation passes and SavePayrollPeriod succeeds. An invalid
        /// screen or any exception returns false, and exceptions are logged and shown to the user.
        /// </summary>
        public override Boolean Save()
        {
            Boolean retVal = false;

            try
            {
                if (Valid())
                {
                    ShowSaving(true);
                    // Each view model first writes its edited instruction back to its Employee, so
                    // the period saved below carries the changes.
                    foreach (EmployeeInstructionViewModel employee in _allEmployees)
                    {
                        employee.Save();
                    }

                    retVal = _dao.SavePayrollPeriod(_payrollPeriod);
                    // IsDirty is cleared only when SavePayrollPeriod succeeds.
                    if (retVal)
                        this.IsDirty = false;
                }

            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(e.ToString());
            }
            // Runs after the try block, so the saving indicator is cleared even when validation
            // fails or an exception is caught.
            ShowSaving(false);

            return retVal;
        }

        /// <summary>
        /// Entry point when a period is shown. Buttons are disabled while loading, and the dirty
        /// flag is reset because freshly loaded data has no unsaved edits.
        /// </summary>
        public override void ShowEmployees(PayrollPeriod payrollPeriod)
        {
            try
            {
                EnableButtons(false);

                _payrollPeriod = payrollPeriod;
                // Edit rights are fixed per period. They drive the grid's instruction column here
                // and the cards' AllowEdit in CreateCards.
                _allowEdit = AllowEdit();

                colEmployeesInstruction.OptionsColumn.AllowEdit = _allowEdit;
                this.LoadEmployees();

                // The configured sort order's name is used as a grid column field name. It stays
                // null when the period has no timesheet config.
                var sortColumn = _payrollPeriod.TimesheetConfig != null ? _payrollPeriod.TimesheetConfig.EmployeeSortOrder.ToString() : null;
                LoadScreenSettings("EmployeeInstructionsView", _allEmployees.Count, grvEmployees.Columns[sortColumn]);

                this.IsDirty = false;
                EnableButtons();
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// The buttons depend on the flags set in LoadEmployees and ShowEmployees. Passing false
        /// disables them all, whatever those flags say.
        /// </summary>
        protected override void EnableButtons(Boolean enable = true)
        {
            btnCardView.Enabled = _allowCards & enable;
            btnAdd.Enabled = _allowEdit & enable;
            btnEdit.Enabled = _hasEmployees & enable;
            btnDelete.Enabled = _allowEdit & _hasEmployees & enable;
            btnPrint.Enabled = _allowEdit & _hasEmployees & enable;

            // The print button appears only in file-only DAO mode. Otherwise it is hidden even
            // when it is enabled.
            if (_dao.FileOnlyMode)
                btnPrint.Visible = true;
            else
                btnPrint.Visible = false;

            // Save buttons are live only while enabled and there are unsaved edits.
            this.EnableSaveButtons(enable && this.IsDirty);
            this.cboSearch.Enabled = enable;
            this.txtSearch.Enabled = enable;

            // Lets the UI repaint the new button states before the caller goes on with longer
            // work.
            Application.DoEvents();
        }

        /// <summary>
        /// Rebuilds both lists from scratch. _selectedEmployees stays empty until SelectEmployees
        /// fills it.
        /// </summary>
        protected override void LoadEmployees()
        {
            _allEmployees = new List<EmployeeInstructionViewModel>();
            _selectedEmployees = new List<EmployeeInstructionViewModel>();

            if (_payrollPeriod.Employees != null)
            {
                foreach (Employee employee in _payrollPeriod.Employees)
                {
                    _allEmployees.Add(new EmployeeInstructionViewModel(employee));
                }
            }

            // Need to include deleted employees (SERV-2223)
            if (_payrollMode)
            {
                // Only the first payroll in the account settings supplies the deleted employees.
                var payroll = _dao.AccountSettings.Payrolls.First();
                if (payroll.DeletedEmployees != null)
                {
                    foreach (Employee emp in payroll.DeletedEmployees)
                    {
                        // A missing EmploymentDetails is created so that the Notes line below can
                        // be set.
                        if (emp.EmploymentDetails == null)
                            emp.EmploymentDetails = new EmployeeEmploymentDetails();

                        // The note marks the employee as deleted. For example, code " E12 " with
                        // surname "Surname" and forename "First" gives "E12 Surname First - has
                        // been deleted".
                        emp.EmploymentDetails.Notes = string.Format("{0} {1} {2} - has been deleted", emp.Code.Trim(), emp.Surname, emp.Forename);
                        _allEmployees.Add(new EmployeeInstructionViewModel(emp));
                    }                    
                }
            }

            // These flags feed EnableButtons and CreateCards. For example, if _maxCards is 200,
            // then 201 employees turn the card view off.
            _hasEmployees = _allEmployees.Count > 0;
            _allowCards = (_allEmployees.Count <= _maxCards);
        }

        /// <summary>
        /// Clears and refills the selected list in place, so the grid, which is bound to this same
        /// list instance, only needs a refresh in DisplayEmployees.
        /// </summary>
        protected override void SelectEmployees(Int32 searchType, String searchText)
        {
            _selectedEmployees.Clear();

            foreach (EmployeeInstructionViewModel employee in _allEmployees)
            {
                if (this.IsSearchMatch(searchType, searchText, employee.Employee, true))
                {
                    _selectedEmployees.Add(employee);
                }
            }

            DisplayEmployees();
        }

        /// <summary>
        /// Looks up the view model by UId across all employees, not just the filtered ones. It
        /// returns null when none matches, and SingleOrDefault throws if two share a UId.
        /// </summary>
        protected virtual EmployeeInstructionViewModel GetEmployee(String employeeUId)
        {
            return _allEmployees.Where(ee => ee.UId == employeeUId).SingleOrDefault();
        }

        protected override void DisplayTitle()
        {
            Int32 filteredQty = _selectedEmployees.Count();
            Int32 totalQty = _allEmployees.Count();

            DisplayTitle(filteredQty, totalQty);
        }

        /// <summary>
        /// Row colouring is delegated to the shared employee styling, which uses the IsLeaver and
        /// IsNew columns.
        /// </summary>
        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            GridView_RowStyleEmployee(gridView, e, row, isOdd, colEmployeesIsLeaver, colEmployeesIsNew);
        }

        /// <summary>
        /// Keeps focus on the instruction column whenever the row changes, so typing goes straight
        /// into the one editable cell.
        /// </summary>
        protected override void GridView_FocusedRowChanged(GridView gridView, Int32 row)
        {
            if (gridView.FocusedColumn != colEmployeesInstruction)
            {
                gridView.FocusedColumn = colEmployeesInstruction;
            }
        }

        protected override void DisplayGrid(Boolean refocus)
        {
            // Rebinds only when the source list has changed. RefreshData then shows added or
            // removed items and edited values in the same list.
            if (grdEmployees.DataSource != _selectedEmployees)
            {
                grdEmployees.DataSource = _selectedEmployees;
            }

            grvEmployees.RefreshData();
        }

        /// <summary>
        /// Builds one card per employee, not just per match. DisplayCards then shows or hides them,
        /// so a new search does not recreate the controls.
        /// </summary>
        protected override void CreateCards()
        {
            ShowLoading("CreateCards");

            // Cards are keyed by employee UId, and Hashtable.Add throws if two employees share a
            // UId.
            this._allEmployeeControls = new Hashtable();
            this._selectedEmployeeControls = new SortedList();

            if (_allowCards)
            {
                EmployeeInstructionCardControl ctlCard;

                foreach (EmployeeInstructionViewModel employee in _allEmployees)
                {
                    ctlCard = new EmployeeInstructionCardControl(employee);
                    ctlCard.AllowEdit = this._allowEdit;
                    ctlCard.UCControlSelected += new EventHandler(ctlCard_UCControlSelected);
                    ctlCard.UCControlDoubleClicked += new EventHandler(ctlCard_UCControlDoubleClicked);
                    ctlCard.UCDataChanged += new EventHandler(ctlCard_UCDataChanged);
                        

                    this._allEmployeeControls.Add(employee.UId, ctlCard);
                    this.pnlCards.Controls.Add(ctlCard);
                    ctlCard = null;

                    // Lets the UI stay responsive while a large number of cards are created one by
                    // one.
                    Application.DoEvents();
                }
            }
            ShowLoading("CreateCards", false);
        }

        /// <summary>
        /// Cards are created lazily on first display. Each call then re-sorts all employees by the
        /// saved sort column and shows only those in the current selection.
        /// </summary>
        protected override void DisplayCards()
        {
            if (_allEmployeeControls == null)
                CreateCards();

            _selectedEmployeeControls.Clear();

            Boolean selected;
            EmployeeInstructionCardControl ctlCard;

            foreach (EmployeeInstructionViewModel employee in Utils.OrderBy(_allEmployees.AsQueryable(), _screenSettings.SortColumn))
            {
                selected = _selectedEmployees.Where(ee => ee.UId == employee.UId).Count() > 0;

                if (_allEmployeeControls.ContainsKey(employee.UId))
                {
                    ctlCard = (EmployeeInstructionCardControl)_allEmployeeControls[employee.UId];
                    // The changed-value check is wired up only when the original-data helper holds
                    // an original DAO.
                    if (Helpers.OriginalDataHelper.Singleton.Instance.originalDAO != null)
                    {
                        ctlCard.Validated += new EventHandler(control_Validated);
                    }
                    if (selected)
                        _selectedEmployeeControls.Add(_selectedEmployeeControls.Count,ctlCard);

                    SetVisible(ctlCard, selected);
                    ctlCard = null;
                }
            }

            PositionCards();
        }

        /// <summary>
        /// Re-checks one card's instruction text against the original data through the helper. When
        /// the helper reports false, the box goes back to the captured default colours.
        /// </summary>
        private void control_Validated(object sender, EventArgs e)
        {
            var ctlCard = (EmployeeInstructionCardControl) sender;
            // Finds the instruction text box inside the card by its control name.
            var txtInstruction = Helpers.OriginalDataHelper.FlattenChildren(ctlCard).Where(x => x.Name == "txtInstruction").ToList()[0];

            // An empty Color means nothing has been captured yet, so the first card checked
            // provides the default colours.
            if (OriginalFieldBackColour.IsEmpty)
            {
                OriginalFieldBackColour = txtInstruction.BackColor;
                OriginalFieldForeColour = txtInstruction.ForeColor;
            }

            if (!Helpers.OriginalDataHelper.Singleton.Instance.InputFieldValidatedCheck((PayrollDao)_dao, ctlCard.employee.Employee, "Instruction",
                 txtInstruction.Text, txtInstruction))
            {
                txtInstruction.BackColor = OriginalFieldBackColour;
                txtInstruction.ForeColor = OriginalFieldForeColour;
            }
        }

        /// <summary>
        /// Sorting is applied inside Begin and EndDataUpdate, so the grid recalculates once. The
        /// finally block ends the update even on an early return.
        /// </summary>
        protected override void SortGrid(GridView gridView, GridColumn column, Boolean ascending)
        {
            if (gridView == null || gridView.Columns == null || gridView.Columns.Count == 0) return;

            gridView.BeginDataUpdate();

            try
            {
                if (gridView.Columns.Count == 0)
                {
                    return;
                }

                gridView.ClearSorting();

                // The Code column sorts by its hidden CodeSort companion first, with Code itself
                // as the next key.
                if (column == colEmployeesCode)
                    gridView.Columns[colEmployeesCodeSort.FieldName].SortOrder = ascending ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending;

                gridView.Columns[column.FieldName].SortOrder = ascending ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending;
                // Name breaks ties in ascending order unless Name is the chosen column. For
                // example, sorting by Department descending gives Department descending, then Name
                // ascending.
                if (column.FieldName != colEmployeesName.FieldName)
                {                    
                    gridView.Columns[colEmployeesName.FieldName].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
                // Stored so the base class knows which column was sorted last.
                _colLastSort = column;
            }
            finally
            {
                gridView.EndDataUpdate();
            }
        }

        /// <summary>
        /// Commits the editor, trims the stored instruction and marks the view dirty if that
        /// employee's model reports changes. It never clears IsDirty.
        /// </summary>
        private void txtEmployeesInstruction_Leave(object sender, EventArgs e)
        {
            // PostEditor must come first, or the cell read below would still hold the value from
            // before the edit.
            grvEmployees.PostEditor();
            // For example, "  pay bonus " is stored back as "pay bonus".
            grvEmployees.SetRowCellValue(grvEmployees.FocusedRowHandle, colEmployeesInstruction, Convert.ToString(grvEmployees.GetRowCellValue(grvEmployees.FocusedRowHandle, colEmployeesInstruction)).Trim());
            var uid = ((object)_employeesGridView.GetRowCellValue(grvEmployees.FocusedRowHandle, _colEmployeesUId)).ToString();
            if(GetEmployee(uid).IsDirty)
                IsDirty = true;
        }

        private void txtEmployeesInstruction_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Card edits mark the view dirty only when the card's view model reports a change.
        /// </summary>
        protected override void ctlCard_UCDataChanged(object sender, EventArgs e)
        {
            if (((EmployeeInstructionViewModel)((CardControl)sender).Data).IsDirty)
                this.IsDirty = true;
        }

        /// <summary>
        /// Cell colouring against the original data runs only when the helper has an original DAO.
        /// A blank view model is passed to the helper along with the cell.
        /// </summary>
        protected override void GridView_RowCellStyle(GridView gridView, RowCellStyleEventArgs e, GridColumn column, Int32 row, bool isOdd)
        {
            if (Helpers.OriginalDataHelper.Singleton.Instance.originalDAO != null)
            {
                _employeesGridView.GetRowCellValue(row, "EId");
                Helpers.OriginalDataHelper.Singleton.Instance.GridCellCheck((PayrollDao)_dao, gridView, e, column, row, new EmployeeInstructionViewModel(new Employee()), false);
            }
        }

        /// <summary>
        /// When the view gains focus, every visible card is re-checked, so the changed-value
        /// colours are refreshed.
        /// </summary>
        private void EmployeeInstructionsView_Enter(object sender, EventArgs e)
        {

            if (_selectedEmployeeControls == null) return;
            if (_selectedEmployeeControls.Keys == null) return;

            foreach (var selectedEmployee in _selectedEmployeeControls.Keys)
            {
                var empCardObject = (Control)_selectedEmployeeControls[selectedEmployee];
                control_Validated(empCardObject, null);                
            }
        }

        /// <summary>
        /// Opens the generated XML with the browser path, quoting the document path so spaces
        /// survive. Nothing is launched if preparation failed or no browser path was found.
        /// </summary>
        protected override void PrintInstructions()
        {
            String defaultBrowser;
            String docLocation;

            if (PrepareReport(out defaultBrowser, out docLocation) && !String.IsNullOrWhiteSpace(defaultBrowser))
            {
                Process.Start(defaultBrowser, "\"" + docLocation + "\"");
            }
        }

        /// <summary>
        /// Returns false with both outputs set to empty on any failure. A missing report file gets
        /// a friendlier message than other errors.
        /// </summary>
        private Boolean PrepareReport(out string defaultBrowser, out string docLocation)
        {
            try
            {
                //Variables -
                String xslDoc = "RPE_Payroll_Instructions.xsl";
                // The stylesheet ships in the xml-xsl folder under the startup path. Output goes
                // to a per-company RPE folder under XML.
                String xmlDir = Application.StartupPath + @"\xml-xsl";
                String saveLocation = Application.StartupPath + @"\XML\" + _payrollPeriod.CompanyRefNo + @"\RPE";
                XDocument xmlDoc = CreateReportXML();

                if (!Directory.Exists(saveLocation))
                { Directory.CreateDirectory(saveLocation); }

                // An existing stylesheet copy is replaced with the shipped one. If the delete or
                // copy fails, the error is ignored and the older copy is used.
                if (File.Exists(saveLocation + @"\" + xslDoc))
                {
                    try
                    {
                        File.Delete(saveLocation + @"\" + xslDoc);
                        File.Copy(xmlDir + @"\" + xslDoc, saveLocation + @"\" + xslDoc);
                    }
                    catch
                    {//Unable to delete the old xsl file - continue processing to produce the output with current/old file
                    }
                }
                else
                    File.Copy(xmlDir + @"\" + xslDoc, saveLocation + @"\" + xslDoc);

                // The XML file name includes the company reference, so each company has one report
                // file that is overwritten on every print.
                docLocation = saveLocation + @"\RPE_Payroll_Instructions - " + _payrollPeriod.CompanyRefNo + ".xml";
                defaultBrowser = GetSystemDefaultBrowser();

                xmlDoc.Save(docLocation);

                return true;
            }
            catch (FileNotFoundException fnf)
            {
                Logger.LogException(fnf);
                MessageBox.Show("Report files cannot be found", "Payroll Instruction Report", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                defaultBrowser = String.Empty;
                docLocation = String.Empty;
                return false;
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(e.ToString());
                defaultBrowser = String.Empty;
                docLocation = String.Empty;
                return false;
            }
        }

        /// <summary>
        /// Builds the report from the selected employees only, keeping those with a non-blank
        /// instruction. They are sorted by surname, then first and second forename.
        /// </summary>
        private XDocument CreateReportXML()
        {
            String Title = "Payroll Instructions for ";

            XElement report = new XElement(
                "RPEInstructions",
                "",
                new XElement("Company", _payrollPeriod.Name),
                new XElement("ReportTitle", Title + Utils.PayFrequencyTag(_payrollPeriod.PayFrequency) + " " + _payrollPeriod.PeriodNo),
                new XElement("PrintedDate", DateTime.Now.ToString("dd/MM/yyyy")),
                new XElement("PrintedTime", DateTime.Now.ToString("HH:mm:ss")),
                new XElement("PageNo", 1),

                _selectedEmployees
                    .Where(emp => !string.IsNullOrWhiteSpace(emp.Instruction))                
                    .OrderBy(emp => emp.Surname)
                    .ThenBy(emp => emp.Forename1)
                    .ThenBy(emp => emp.Forename2)
                    .Select(emp => new XElement(
                        "Employee",
                        new XElement("Code", emp.Code),
                        new XElement("Name", (emp.Surname + " " + emp.Forename1 + " " + emp.Forename2)),
                        new XElement("Instruction", emp.Instruction)
                    ))
            );

            // The processing instruction names the stylesheet by a relative path, which is why
            // PrepareReport copies it into the same folder as the XML.
            return new XDocument(
                new XProcessingInstruction(
                    "xml-stylesheet", "type=\"text/xsl\" href=\"RPE_Payroll_Instructions.xsl\""
                ),
                report
            );
        }

        /// <summary>
        /// Returns the path of the executable registered to open HTTP links, or an empty string
        /// when the lookup throws. The key is closed in the finally block.
        /// </summary>
        private string GetSystemDefaultBrowser()
        {
            String defaultBrowser = String.Empty;
            RegistryKey key = null;

            try
            {
                key = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);

                // The command is lower-cased and its quotes are removed.
                defaultBrowser = key.GetValue(null).ToString().ToLower().Replace("\"", "");
                // Anything after the executable is cut off. For example, "c:\apps\browser.exe --
                // %1" becomes "c:\apps\browser.exe".
                if (!defaultBrowser.EndsWith("exe"))
                    defaultBrowser = defaultBrowser.Substring(0, defaultBrowser.LastIndexOf(".exe") + 4);

                /*
                 * Because of some obscure reason, if chrome is the default browser, no html link click event is fired.
                 * Therefore by else, if chrome, we need to force ie otherwise xml won't be processed
                 */
                if (defaultBrowser.Contains("chrome"))
                {
                    // When the default command path contains "chrome", the executable registered
                    // under the App Paths entry read here is used instead.
                    key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\IEXPLORE.EXE", false);

                    // This path is upper-cased rather than lower-cased. If it is blank the user is
                    // warned, and the blank value is what is returned.
                    defaultBrowser = key.GetValue(null).ToString().ToUpper().Replace("\"", "");

                    if (string.IsNullOrWhiteSpace(defaultBrowser))
                    {
                        // IE unavailable - don't stop; just try and open with chrome
                        MessageBox.Show("Unable to display your report, please ensure you have Internet Explorer installed.");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (key != null) key.Close();
            }

            return defaultBrowser;
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, then lets the base class
            // release its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdEmployees = new DevExpress.XtraGrid.GridControl();
            this.employeeBindingSource = new System.Windows.Forms.BindingSource();
            this.grvEmployees = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colEmployeesUId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesEId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesIsNew = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesIsLeaver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesCodeSort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesDepartment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesInstruction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtEmployeesInstruction = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            
            ((System.ComponentModel.ISupportInitialize)(this.cboSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).BeginInit();            
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).BeginInit();
            this.pnlCommands.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvEmployees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmployeesInstruction)).BeginInit();
            this.SuspendLayout();

            this.lblSearchCancel.Appearance.BackColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.lblSearchCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearchCancel.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.lblSearchCancel.Appearance.Options.UseBackColor = true;
            this.lblSearchCancel.Appearance.Options.UseFont = true;
            this.lblSearchCancel.Appearance.Options.UseForeColor = true;
            this.lblSearchCancel.Appearance.Options.UseTextOptions = true;
            this.lblSearchCancel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            this.cboSearch.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.cboSearch.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.cboSearch.Properties.Appearance.Options.UseBackColor = true;
            this.cboSearch.Properties.Appearance.Options.UseForeColor = true;

            this.txtSearch.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.txtSearch.Properties.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.txtSearch.Properties.Appearance.Options.UseBackColor = true;
            this.txtSearch.Properties.Appearance.Options.UseForeColor = true;
            
            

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

            
            this.pnlCommands.Appearance.BackColor = System.Drawing.Color.FromArgb(51, 63, 72);
            this.pnlCommands.Appearance.Options.UseBackColor = true;

            this.pnlContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlContent.Appearance.Options.UseBackColor = true;
            this.pnlContent.Controls.Add(this.grdEmployees);
            this.pnlContent.Controls.SetChildIndex(this.pnlCards, 0);
            this.pnlContent.Controls.SetChildIndex(this.grdEmployees, 0);

            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;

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
            
            this.pnlCards.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlCards.Appearance.Options.UseBackColor = true;

            this.lblHint.Appearance.ForeColor = System.Drawing.Color.FromArgb(200, 16, 46);
            this.lblHint.Appearance.Options.UseForeColor = true;
            this.lblHint.Appearance.Options.UseTextOptions = true;
            this.lblHint.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;

            this.btnCardView.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnCardView.Appearance.BorderColor = Color.Transparent;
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
            this.btnDelete.Location = new System.Drawing.Point(434, 10);
            this.btnDelete.Visible = false;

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
            this.btnAdd.Location = new System.Drawing.Point(263, 10);
            this.btnAdd.Visible = false;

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
            this.btnEdit.Location = new System.Drawing.Point(349, 10);
            this.btnEdit.Visible = false;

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

            this.grdEmployees.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdEmployees.Cursor = System.Windows.Forms.Cursors.Hand;
            this.grdEmployees.DataSource = this.employeeBindingSource;
            this.grdEmployees.Location = new System.Drawing.Point(1, 1);
            this.grdEmployees.MainView = this.grvEmployees;
            this.grdEmployees.Name = "grdEmployees";
            this.grdEmployees.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.txtEmployeesInstruction});
            this.grdEmployees.Size = new System.Drawing.Size(824, 318);
            this.grdEmployees.TabIndex = 10;
            this.grdEmployees.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvEmployees});
            // 
            // employeeBindingSource
            // 
            this.employeeBindingSource.DataSource = typeof(RemotePayrollEntryComponents.UI.EmployeeInstructionViewModel);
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
            this.colEmployeesCode,
            this.colEmployeesCodeSort,
            this.colEmployeesName,
            this.colEmployeesDepartment,
            this.colEmployeesInstruction});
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
            // colEmployeesCode
            // 
            this.colEmployeesCode.Caption = "Code";
            this.colEmployeesCode.FieldName = "Code";
            this.colEmployeesCode.Name = "colEmployeesCode";
            this.colEmployeesCode.OptionsColumn.AllowEdit = false;
            this.colEmployeesCode.Visible = true;
            this.colEmployeesCode.VisibleIndex = 0;
            this.colEmployeesCode.Width = 150;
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
            this.colEmployeesName.Width = 150;
            // 
            // colEmployeesDepartment
            // 
            this.colEmployeesDepartment.Caption = "Department";
            this.colEmployeesDepartment.FieldName = "Department";
            this.colEmployeesDepartment.Name = "colEmployeesDepartment";
            this.colEmployeesDepartment.OptionsColumn.AllowEdit = false;
            this.colEmployeesDepartment.Visible = true;
            this.colEmployeesDepartment.VisibleIndex = 2;
            this.colEmployeesDepartment.Width = 150;
            // 
            // colEmployeesInstruction
            // 
            this.colEmployeesInstruction.Caption = "Payroll Instruction";
            this.colEmployeesInstruction.ColumnEdit = this.txtEmployeesInstruction;
            this.colEmployeesInstruction.FieldName = "Instruction";
            this.colEmployeesInstruction.Name = "colEmployeesInstruction";
            this.colEmployeesInstruction.Visible = true;
            this.colEmployeesInstruction.VisibleIndex = 3;
            this.colEmployeesInstruction.Width = 360;
            // 
            // txtEmployeesInstruction
            // 
            this.txtEmployeesInstruction.AutoHeight = false;
            this.txtEmployeesInstruction.Name = "txtEmployeesInstruction";
            this.txtEmployeesInstruction.EditValueChanged += new System.EventHandler(this.txtEmployeesInstruction_EditValueChanged);
            this.txtEmployeesInstruction.Leave += new System.EventHandler(this.txtEmployeesInstruction_Leave);
            // 
            // EmployeeInstructionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EmployeeInstructionsView";            
            this.Enter += new System.EventHandler(this.EmployeeInstructionsView_Enter);
                        
            ((System.ComponentModel.ISupportInitialize)(this.cboSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).EndInit();            
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).EndInit();
            this.pnlCommands.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvEmployees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmployeesInstruction)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
