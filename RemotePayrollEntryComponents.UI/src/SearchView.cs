/*
 * Base user control for browsing a payroll period's employees, either in a DevExpress grid or as a
 * scrolling panel of cards, with a search box, command buttons, a hint line and loading and saving
 * overlays. Most data work is left to virtual hooks (ShowEmployees, LoadEmployees, DisplayGrid,
 * CreateCards, DisplayCards, GetEmployee, Save), which are empty or return a fixed value here. A
 * key release in the search box runs DoSearch, which may append a completion and then calls
 * SelectEmployees and DisplayEmployees; these draw whichever view IsGrid reports and refresh the
 * title and buttons. Switching views keeps the selected employee in step by UId, and
 * LoadScreenSettings and SaveScreenSettings read and write each screen's view mode and sort in the
 * account settings held by _dao. The _allowAction flag makes several buttons ignore a second click
 * while one action is still running.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.Log;
using RemotePayrollEntryComponents.UI.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Animation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace RemotePayrollEntryComponents.UI
{
    public partial class SearchView : UserControl, IEmployeeLeaversView, IRemoteEntryView
    {
        #region fields

        /// <summary>
        /// Source of the selected period, account settings, help mode and support launch. It stays
        /// null when the parameterless constructor is used, so InitView, LoadScreenSettings and the
        /// Support and Help buttons need the other constructor.
        /// </summary>
        protected IPayrollDao _dao;
        /// <summary>
        /// Period being shown. DoSearch returns at once while it is null, but AllowEdit,
        /// SelectEmployees and GetEmployees read it without a check, so they must not run before it
        /// is set.
        /// </summary>
        protected PayrollPeriod _payrollPeriod;
        /// <summary>
        /// Key of this screen's entry in the account's ScreenSettings list, and that entry. Both
        /// are set by LoadScreenSettings, and SaveScreenSettings does nothing until then.
        /// </summary>
        protected string _screenId = "";
        protected ScreenSettings _screenSettings;
        /// <summary>
        /// Title pattern. DisplayTitle replaces {0} with the count, e.g. showing 5 of 12 gives
        /// "Employees (5 of 12)" and 12 of 12 gives "Employees (12)".
        /// </summary>
        protected string _title = "Employees ({0})";
        /// <summary>
        /// Search type codes, used as combo item values and as ScreenSettings.SearchType;
        /// IsSearchMatch maps each code to one Employee field. The combo offers only Code, Surname,
        /// Forename1 and Department, so codes 4 and 5 arrive only through saved settings or
        /// subclasses.
        /// </summary>
        private const Int32 SEARCH_CODE = 1;
        private const Int32 SEARCH_SURNAME = 2;
        private const Int32 SEARCH_FORENAME1 = 3;
        private const Int32 SEARCH_FORENAME2 = 4;
        private const Int32 SEARCH_NINUMBER = 5;
        private const Int32 SEARCH_DEPARTMENT = 6;
        /// <summary>
        /// Placeholder shown in grey in an empty search box. DoSearch treats it as no search text,
        /// comparing both sides upper-cased.
        /// </summary>
        private const String SEARCH_DEFAULT = "Enter search text...";
        /// <summary>
        /// Completion suffix that DoSearch last appended and selected in the search box. It is
        /// empty when there is none, and txtSearch_Leave strips it off again if focus leaves.
        /// </summary>
        private string _autoPopulateText = "";
        /// <summary>
        /// Card drawn as selected. PositionCards picks the first visible employee card while this
        /// is null, and SelectCardControl swaps it.
        /// </summary>
        protected CardControl _selectedCardControl = null;
        /// <summary>
        /// All employee cards keyed by employee UId, as SelectEmployeeCard looks them up. It is
        /// null until built and again after ReCreateCards clears it.
        /// </summary>
        protected Hashtable _allEmployeeControls = null;
        /// <summary>
        /// Employee cards laid out by PositionCards and read by GetEmployeeList, in the
        /// SortedList's key order.
        /// </summary>
        protected SortedList _selectedEmployeeControls = null;
        
        /// <summary>
        /// Non-employee cards, which PositionCards places ahead of the employee cards.
        /// </summary>
        protected SortedList _actionControls = null;
        protected GridControl _employeesGrid;
        protected GridView _employeesGridView;
        /// <summary>
        /// Button editor with its buttons cleared and text editing disabled. It is built once in
        /// the DAO constructor and added to each grid's repository by SetGridDefaults.
        /// </summary>
        protected RepositoryItemButtonEdit _emptyGridEditor = null;
        /// <summary>
        /// Grid column holding the employee UId, used to map rows to cards and employees.
        /// _colEmployeesCodeSort is the extra column sorted along with Code, and _colLastSort is
        /// the last column SortGrid applied to the main grid.
        /// </summary>
        protected GridColumn _colEmployeesUId = null;
        protected GridColumn _colEmployeesCodeSort = null;
        protected GridColumn _colLastSort = null;
        protected DevExpress.Utils.SerializableAppearanceObject _serializableDateAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
        protected DevExpress.Utils.SerializableAppearanceObject _serializableDateAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
        protected DevExpress.Utils.SerializableAppearanceObject _serializableDateAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
        protected DevExpress.Utils.SerializableAppearanceObject _serializableDateAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
        /// <summary>
        /// Flags read by EnableButtons: _hasEmployees gates Edit and Delete; _allowEdit gates Add,
        /// Delete and both Save buttons; _allowCards gates the view switch and forces grid mode in
        /// LoadScreenSettings.
        /// </summary>
        protected bool _hasEmployees = true;
        protected bool _allowEdit = false;
        /// <summary>
        /// Cleared while a Save, Save And Close, Cancel or view-switch click runs, so a second
        /// click that arrives meanwhile is ignored, for example during the Application.DoEvents
        /// calls.
        /// </summary>
        protected bool _allowAction = true;
        protected bool _allowCards = true;
        protected int _maxCards = 200;
        /// <summary>
        /// Backing field for IsDirty. Set it through the property so the save buttons follow it.
        /// </summary>
        protected bool _isDirty = false;
        /// <summary>
        /// Overlays created on first use and docked over pnlContent.
        /// </summary>
        protected ProgressControl _loadingProgress = null;
        protected ProgressControl _savingProgress = null;
        /// <summary>
        /// True while DoSearch runs the search itself, so txtSearch_Leave does not strip the
        /// completion if focus moves during the redraw.
        /// </summary>
        protected bool _searching = false;

        #endregion
        #region Constructor

        /// <summary>
        /// Only builds the designer controls; _dao, the empty grid editor and the search combo
        /// items stay unset.
        /// </summary>
        public SearchView()
        {
            InitializeComponent();
        }

        public SearchView(IPayrollDao dao)
        {
            InitializeComponent();

            _dao = dao;

            // The empty editor must exist before any SetGridDefaults call, because that call
            // registers it in the grid.
            _emptyGridEditor = new RepositoryItemButtonEdit();
            _emptyGridEditor.Buttons.Clear();
            _emptyGridEditor.TextEditStyle = TextEditStyles.DisableTextEditor;

            // Fills the combo and puts the placeholder in the search box before any data loads.
            // ClearHint then empties the designer's "HINT - " text.
            SetUpSearchCombo();

            ClearHint();

        }

        /// <summary>
        /// In card mode this only moves cards to fit the new width, with refresh false so their
        /// content is not redrawn; nothing is done in grid mode.
        /// </summary>
        private void SearchView_Resize(object sender, EventArgs e)
        {
            if (pnlCards.Visible)
                PositionCards(false);
        }

        #endregion
        #region Init

        /// <summary>
        /// Shows the loading overlay under the "InitView" token and asks the subclass to show the
        /// DAO's selected period. It then hides the overlay with the same token, so only this call
        /// can close it.
        /// </summary>
        public void InitView()
        {
            ShowLoading("InitView");
            ShowEmployees(_dao.SelectedPayrollPeriod);
            ShowLoading("InitView", false);
        }

        /// <summary>
        /// The grid and the card panel are kept mutually exclusive. The getter reads the grid's
        /// Visible, which in WinForms is also false while any parent is hidden.
        /// </summary>
        protected bool IsGrid
        {
            get { return _employeesGrid.Visible; }
            set
            {
                SetVisible(_employeesGrid, value);
                SetVisible(pnlCards, !value);
            }
        }

        /// <summary>
        /// Setting it enables or disables both save buttons at once, still subject to _allowEdit.
        /// </summary>
        protected virtual bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                _isDirty = value;
                EnableSaveButtons(_isDirty);
            }
        }

        /// <summary>
        /// Editing is allowed for any status except Finalised; _payrollPeriod must be set.
        /// </summary>
        protected virtual bool AllowEdit()
        {
            return (_payrollPeriod.Status != PayrollStatus.Finalised);
        }

        /// <summary>
        /// Index 1 selects Surname, so surname is the default search field. HideTextEditor makes
        /// the combo a pick list only.
        /// </summary>
        protected virtual void SetUpSearchCombo()
        {
            cboSearch.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            cboSearch.Properties.Items.Clear();
            cboSearch.Properties.Items.Add(new ComboboxItem("Code", SEARCH_CODE));
            cboSearch.Properties.Items.Add(new ComboboxItem("Surname", SEARCH_SURNAME));
            cboSearch.Properties.Items.Add(new ComboboxItem("Forename1", SEARCH_FORENAME1));
            cboSearch.Properties.Items.Add(new ComboboxItem("Department", SEARCH_DEPARTMENT));
            cboSearch.SelectedIndex = 1;

            SetSearch(SEARCH_DEFAULT);
        }

        #endregion
        #region IRemoteEntryView

        /// <summary>
        /// In this base, unsaved changes are judged from IsDirty alone.
        /// </summary>
        public virtual bool HasChanges()
        {
            return IsDirty;
        }

        public virtual void ShowEmployees(PayrollPeriod payrollPeriod)
        {
        }

        protected virtual void LoadEmployees()
        {
        }

        /// <summary>
        /// Runs a substring match against every employee of the period, then redraws the current
        /// view without refocusing.
        /// </summary>
        protected virtual void SelectEmployees(int searchType, string searchText)
        {
            foreach (Employee emp in _payrollPeriod.Employees)
            {
                IsSearchMatch(searchType, searchText, emp, true);
            }

            DisplayEmployees(false);
        }

        /// <summary>
        /// Draws the grid or the cards according to IsGrid, then refreshes the title and buttons.
        /// Any exception is logged and shown in a message box instead of being passed up, so
        /// callers carry on.
        /// </summary>
        protected virtual void DisplayEmployees(bool refocus = false)
        {
            try
            {
                if (IsGrid)
                    DisplayGrid(refocus);
                else DisplayCards();

                RefreshScreen();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// The view-switch button always names the mode that is not showing: the grid shows "Card
        /// View" and the cards show "Grid View".
        /// </summary>
        protected virtual void RefreshScreen()
        {
            DisplayTitle();
            Utils.RefreshFont(this);
            if (IsGrid)
            {
                btnCardView.Text = "Card View";
                btnCardView.Image = Resources.ButtonCard;
            }
            else
            {
                btnCardView.Text = "Grid View";
                btnCardView.Image = Resources.ButtonGrid;
            }
        }

        /// <summary>
        /// Passes 0 of 0, which takes the showing == total branch and gives "Employees (0)" in the
        /// default colour.
        /// </summary>
        protected virtual void DisplayTitle()
        {
            DisplayTitle(0, 0, true);
        }

        /// <summary>
        /// Sets the given colour first and passes setColour false, so the default dark blue does
        /// not overwrite it.
        /// </summary>
        protected virtual void DisplayTitle(int showing, int total, Color color)
        {
            lblTitle.ForeColor = color;
            DisplayTitle(showing, total, false);
        }

        /// <summary>
        /// Uses Replace rather than string.Format, so only the literal {0} is touched and any other
        /// braces in _title stay as they are.
        /// </summary>
        protected virtual void DisplayTitle(int showing, int total, bool setColour = true)
        {
            if (setColour)
                lblTitle.ForeColor = Colours.BRAROZODarkBlue;

            if (showing == total)
                lblTitle.Text = _title.Replace("{0}", total.ToString());
            else
                lblTitle.Text = _title.Replace("{0}", showing + " of " + total);
        }

        /// <summary>
        /// Shares the "InitView" token with InitView, so HidePleaseWait can close an overlay that
        /// InitView opened, and InitView can close one opened here.
        /// </summary>
        public virtual void ShowPleaseWait()
        {
            ShowLoading("InitView");
        }

        public void HidePleaseWait()
        {
            ShowLoading("InitView", false);
        }

        /// <summary>
        /// Created hidden; ShowProgress later shows it and brings it in front of the content.
        /// </summary>
        protected virtual void CreateLoading()
        {
            _loadingProgress = new ProgressControl("Loading...");
            _loadingProgress.Dock = DockStyle.Fill;
            _loadingProgress.Visible = false;
            pnlContent.Controls.Add(_loadingProgress);
        }

        /// <summary>
        /// The caller string is an owner token, so nested users cannot close each other's overlay.
        /// For example, InitView shows it as "InitView"; a later ShowLoading("X") returns because
        /// the overlay is already visible, and ShowLoading("X", false) returns because X does not
        /// own it. Only ShowLoading("InitView", false) hides it.
        /// </summary>
        public void ShowLoading(string caller, bool show = true)
        {
            if (_loadingProgress == null)
                CreateLoading();

            if (show)
            {
                if (_loadingProgress.Visible) return;
                _loadingProgress.Caller = caller;
            }
            else
            {
                if (_loadingProgress.Caller != caller) return;
                _loadingProgress.Caller = "";
            }

            ShowProgress(ref _loadingProgress, show);
        }

        protected virtual void CreateSaving()
        {
            _savingProgress = new ProgressControl("Saving...");
            _savingProgress.Dock = DockStyle.Fill;
            _savingProgress.Visible = false;
            pnlContent.Controls.Add(_savingProgress);
            // The overlay is already hidden, so this call finds nothing to change in ShowProgress.
            ShowSaving(false);
        }

        /// <summary>
        /// Unlike ShowLoading, there is no owner token here: any hide call closes the overlay.
        /// </summary>
        public void ShowSaving(bool show = true)
        {
            if (_savingProgress == null)
                CreateSaving();

            ShowProgress(ref _savingProgress, show);
        }

        /// <summary>
        /// Does nothing if the overlay is already in the requested state. Showing sets the wait
        /// cursor, disables the buttons, raises the overlay, pumps messages so it paints, then
        /// sleeps 600 ms. Hiding sleeps 600 ms first, then lowers the overlay, pumps messages and
        /// restores the buttons and cursor. Each overlay therefore stays up for at least 1.2 s, and
        /// the sleeps block the UI thread.
        /// </summary>
        public void ShowProgress(ref ProgressControl progressControl, bool show = true)
        {
            if (progressControl.Visible != show)
            {
                if (show)
                {
                    Cursor = Cursors.WaitCursor;
                    EnableButtons(false);
                }
                else
                    System.Threading.Thread.Sleep(600);

                progressControl.Visible = show;

                if (show)
                    progressControl.BringToFront();
                else progressControl.SendToBack();

                Application.DoEvents();

                // When showing, this disables the buttons again after DoEvents; when hiding, it
                // re-enables them under the current flags.
                EnableButtons(!show);

                if (!show)
                {
                    Cursor = Cursors.Default;
                    EnableButtons();
                }

                if (show)
                    System.Threading.Thread.Sleep(600);
            }
        }


        /// <summary>
        /// Settings are stored and the control disposed only when DoSave allows it. A false result
        /// leaves the view open and untouched.
        /// </summary>
        public virtual bool Close()
        {
            if (DoSave())
            {
                SaveScreenSettings();
                Dispose();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Yes returns Save's result, No drops the changes and returns true, and Cancel returns
        /// false. With no changes it returns true without asking.
        /// </summary>
        public virtual bool DoSave()
        {
            if (HasChanges())
            {
                DialogResult dialogResult = MessageBox.Show("You have made changes to one or more employee records. Do you want to save them?", "Save Changes", MessageBoxButtons.YesNoCancel);

                if (dialogResult == DialogResult.Yes)
                    return Save();
                if (dialogResult == DialogResult.Cancel)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Order matters here. The data is reloaded before the cards are rebuilt from it, and the
        /// search runs last, without completion, so the current filter applies to the new cards and
        /// rows.
        /// </summary>
        public virtual void RefreshData()
        {
            LoadEmployees();
            ReCreateCards();
            DoSearch(false);
        }

        public virtual bool Valid()
        {
            return true;
        }

        public virtual bool Save()
        {
            return true;
        }

        #endregion
        #region Search

        /// <summary>
        /// Changing the search field reruns the search with the current text and no completion.
        /// </summary>
        private void cboSearch_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DoSearch(false, false);
        }

        /// <summary>
        /// Every key release searches, but completion is tried only for keys that IsControlKey does
        /// not list. So Backspace or Delete removes text without the completion being appended
        /// again.
        /// </summary>
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            bool autoPopulate = !IsControlKey(e.KeyCode);

            DoSearch(autoPopulate);
        }

        /// <summary>
        /// Lists keys that edit, move or toggle state rather than type a character. Keys.Next and
        /// Keys.Prior are Page Down and Page Up, and PrintScreen and Snapshot share one value, as
        /// do Return and Enter.
        /// </summary>
        private bool IsControlKey(Keys key)
        {
            if (key == Keys.Return || key == Keys.Enter) return true;
            if (key == Keys.Back) return true;
            if (key == Keys.ControlKey) return true;
            if (key == Keys.Insert || key == Keys.Delete) return true;
            if (key == Keys.Home || key == Keys.End) return true;
            if (key == Keys.CapsLock) return true;
            if (key == Keys.Shift || key == Keys.ShiftKey) return true;
            if (key == Keys.Next || key == Keys.Prior) return true;
            if (key == Keys.PrintScreen || key == Keys.Snapshot) return true;
            if (key == Keys.NumLock) return true;
            if (key == Keys.Pause) return true;
            if (key == Keys.Escape) return true;
            if (key == Keys.Alt) return true;
            if (key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right) return true;
            if (key == Keys.F1 || key == Keys.F2 || key == Keys.F3 || key == Keys.F4 || key == Keys.F5 ||
                key == Keys.F6 || key == Keys.F7 || key == Keys.F8 || key == Keys.F9 || key == Keys.F10 ||
                key == Keys.F11 || key == Keys.F12) return true;

            return false;
        }

        /// <summary>
        /// Skipped while DoSearch runs. Leaving with blank text restores the placeholder; otherwise
        /// an unaccepted completion is cut off the end. E.g. typed "sm" completed to "smith" with
        /// _autoPopulateText "ith": 5 - 3 = 2 keeps "sm".
        /// </summary>
        private void txtSearch_Leave(object sender, System.EventArgs e)
        {
            if (_searching) return;
            if (txtSearch.Text.Trim().Length == 0)
                SetSearch(SEARCH_DEFAULT);
            else if (0 < _autoPopulateText.Length)
            {
                if (txtSearch.Text.Length - _autoPopulateText.Length > 0)
                    txtSearch.Text = txtSearch.Text.Substring(0, txtSearch.Text.Length - _autoPopulateText.Length);
                _autoPopulateText = "";
            }
        }

        /// <summary>
        /// Clears the placeholder on entry, so typing starts in an empty box.
        /// </summary>
        private void txtSearch_Enter(object sender, System.EventArgs e)
        {
            if (txtSearch.Text == SEARCH_DEFAULT)
                SetSearch("");
        }

        /// <summary>
        /// Clears the text, keeps focus in the box and shows all employees again, since an empty
        /// search matches everyone.
        /// </summary>
        private void lblSearchCancel_Click(object sender, EventArgs e)
        {
            SetSearch("");
            txtSearch.Focus();
            DoSearch(false, false);
        }

        /// <summary>
        /// The placeholder is drawn in the cancel label's grey with the cancel "x" hidden. Real
        /// text uses the combo's colour, and the "x" shows only while there is text.
        /// </summary>
        private void SetSearch(string text)
        {
            if (text == SEARCH_DEFAULT)
            {
                txtSearch.Text = text;
                txtSearch.ForeColor = lblSearchCancel.ForeColor;
                SetVisible(lblSearchCancel, false);
                return;
            }

            txtSearch.Text = text;
            txtSearch.ForeColor = cboSearch.ForeColor;
            SetVisible(lblSearchCancel, 0 < text.Length);
        }

        /// <summary>
        /// Source for completion and for the Employees property.
        /// </summary>
        protected virtual List<Employee> GetEmployees()
        {
            return _payrollPeriod.Employees;
        }

        public List<Employee> Employees { get { return GetEmployees(); } }

        /// <summary>
        /// Completion looks only at the first employee, in GetEmployees order, whose field starts
        /// with the typed text. E.g. typed "sm" (searched as "SM") matching "Smith" appends "ith"
        /// to give "smith", selecting 3 characters from index 2 so the next key overwrites them. If
        /// the field is no longer than the typed text, nothing is appended. The filter still uses
        /// searchText, which holds only the typed text.
        /// </summary>
        protected void DoSearch(bool autoPopulate = false, bool leaverCardView = false)
        {
            // Nothing can be searched before a period is loaded.
            if (_payrollPeriod == null) return;

            // The cast requires every combo item to be a ComboboxItem whose Value converts to int,
            // as SetUpSearchCombo adds them.
            ComboboxItem item = (ComboboxItem)cboSearch.SelectedItem;
            int searchType = Convert.ToInt32(item.Value);

            string searchText = txtSearch.Text.ToUpper().Trim();
            if (searchText == SEARCH_DEFAULT.ToUpper())
                searchText = "";

            SetVisible(lblSearchCancel, 0 < searchText.Length);
            // Any earlier completion is forgotten before a new one may be added.
            _autoPopulateText = "";

            // auto populate search
            if (0 < searchText.Length)
            {
                if (autoPopulate)
                {
                    string result;
                    foreach (Employee emp in GetEmployees())
                    {
                        if (IsSearchMatch(searchType, searchText, emp, false, out result))
                        {
                            if (searchText.Length >= result.Length)
                                break;

                            string autoPopulate_text = result.Substring(searchText.Length);
                            txtSearch.Text += autoPopulate_text;

                            if (txtSearch.Text.Length - autoPopulate_text.Length >= 0)
                                txtSearch.SelectionStart = txtSearch.Text.Length - autoPopulate_text.Length;

                            if (autoPopulate_text.Length >= 0)
                                txtSearch.SelectionLength = autoPopulate_text.Length;

                            _autoPopulateText = autoPopulate_text;
                            break;
                        }
                    }
                }
            }

            // Set around the search because redrawing may move focus, which would fire
            // txtSearch_Leave and trim the completion.
            _searching = true;

            // do search
            SelectEmployees(searchType, searchText);
            // When leaverCardView is false, focus returns to the search box. The selection is then
            // set again so the completion stays selected after the search.
            if (!leaverCardView) txtSearch.Focus();

            if (txtSearch.Text.Length - _autoPopulateText.Length >= 0)
                txtSearch.SelectionStart = txtSearch.Text.Length - _autoPopulateText.Length;

            if (_autoPopulateText.Length >= 0)
                txtSearch.SelectionLength = _autoPopulateText.Length;

            _searching = false;
        }

        /// <summary>
        /// Convenience overload that discards the matched field text.
        /// </summary>
        protected virtual bool IsSearchMatch(int searchType, string search, Employee emp, bool fullSearch = true)
        {
            string result;
            return IsSearchMatch(searchType, search, emp, fullSearch, out result);
        }

        /// <summary>
        /// An empty search matches every employee, whatever the type. When there is text, an
        /// unknown type, such as 0 from new ScreenSettings, matches nothing. searchResult is the
        /// raw field value that completion uses.
        /// </summary>
        protected virtual bool IsSearchMatch(int searchType, string search, Employee emp, bool fullSearch, out string searchResult)
        {
            if (search.Length == 0)
            {
                searchResult = search;
                return true;
            }
            else
                switch (searchType)
                {
                    case SEARCH_CODE: return IsSearchMatch(search, emp.Code, fullSearch, out searchResult);
                    case SEARCH_SURNAME: return IsSearchMatch(search, emp.Surname, fullSearch, out searchResult);
                    case SEARCH_FORENAME1: return IsSearchMatch(search, emp.Forename, fullSearch, out searchResult);
                    case SEARCH_FORENAME2: return IsSearchMatch(search, emp.BasicDetails.Forename2, fullSearch, out searchResult);
                    case SEARCH_NINUMBER: return IsSearchMatch(search, emp.NINO, fullSearch, out searchResult);
                    case SEARCH_DEPARTMENT: return IsSearchMatch(search, emp.Dept, fullSearch, out searchResult);
                    default:
                        searchResult = "";
                        return false;
                }
        }

        /// <summary>
        /// search must already be upper case; only the field is upper-cased here. A null field
        /// never matches. With fullSearch the test is containment, so "MIT" matches "Smith";
        /// otherwise it is a prefix test, so "SM" matches and "MIT" does not.
        /// </summary>
        protected bool IsSearchMatch(string search, string text, bool fullSearch, out string searchResult)
        {
            if (text == null)
            {
                searchResult = "";
                return false;
            }

            searchResult = text;

            if (!fullSearch)
                return text.ToUpper().StartsWith(search);
            
            return (text.ToUpper().Contains(search));
        }

        #endregion
        #region Grid

        protected virtual void SyncColumnsOnEdit(GridView gridView, int row)
        {
        }

        /// <summary>
        /// With the even and odd appearance options off, the grid does not apply the even and odd
        /// colours set next; row colours come from the RowStyle hooks instead. Each call adds the
        /// shared editor and every handler again, so call it once per view.
        /// </summary>
        protected virtual void SetGridDefaults(GridView gridView, bool allowColumnMove = false)
        {
            gridView.OptionsView.EnableAppearanceEvenRow = false;
            gridView.OptionsView.EnableAppearanceOddRow = false;

            gridView.Appearance.EvenRow.BackColor = Color.FromArgb(224, 224, 224);
            gridView.Appearance.EvenRow.Options.UseBackColor = true;
            gridView.Appearance.OddRow.BackColor = Colours.RPEBlack;
            gridView.Appearance.OddRow.Options.UseBackColor = true;
            gridView.Appearance.FocusedRow.BackColor = Colours.SelectedCardBackColour;
            gridView.Appearance.FocusedRow.Options.UseBackColor = true;

            gridView.Appearance.HeaderPanel.Font = new Font(gridView.Appearance.HeaderPanel.Font.FontFamily, 10, gridView.Appearance.HeaderPanel.Font.Style);
            // Header, row, group and footer heights are all 36 px, with 10 pt fonts that keep each
            // existing family and style.
            gridView.ColumnPanelRowHeight = 36;

            gridView.Appearance.Row.Font = new Font(gridView.Appearance.Row.Font.FontFamily, 10, gridView.Appearance.Row.Font.Style);
            gridView.RowHeight = 36;

            gridView.Appearance.GroupRow.Font = new Font(gridView.Appearance.GroupRow.Font.FontFamily, 10, gridView.Appearance.GroupRow.Font.Style);
            gridView.Appearance.GroupFooter.Font = new Font(gridView.Appearance.GroupFooter.Font.FontFamily, 10, gridView.Appearance.GroupFooter.Font.Style);
            gridView.GroupRowHeight = 36;

            gridView.Appearance.FooterPanel.Font = new Font(gridView.Appearance.FooterPanel.Font.FontFamily, 10, gridView.Appearance.FooterPanel.Font.Style);
            gridView.FooterPanelHeight = 36;

            gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;

            gridView.OptionsCustomization.AllowColumnMoving = allowColumnMove;
            gridView.OptionsMenu.EnableColumnMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;

            gridView.GridControl.RepositoryItems.Add(_emptyGridEditor);

            gridView.RowClick += new RowClickEventHandler(GridView_RowClick);
            gridView.RowStyle += new RowStyleEventHandler(GridView_RowStyle);
            gridView.RowCellStyle += new RowCellStyleEventHandler(GridView_RowCellStyle);
            gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(GridView_FocusedRowChanged);
            gridView.DoubleClick += new EventHandler(GridView_DoubleClick);
            gridView.MouseDown += new MouseEventHandler(GridView_MouseDown);
            gridView.ShowingEditor += new CancelEventHandler(GridView_ShowingEditor);
            gridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(GridView_CustomRowCellEdit);
        }

        /// <summary>
        /// Negative handles, which XtraGrid uses for group rows and other non-data rows, are
        /// skipped. Parity comes from the low bit: handle 3 gives 3 &amp; 1 = 1, so it is odd.
        /// </summary>
        protected virtual void GridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (0 <= e.RowHandle)
            {
                bool isOdd = ((e.RowHandle & 1) != 0);
                GridView_RowStyle((GridView)sender, e, e.RowHandle, isOdd);
            }
        }

        protected virtual void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
        }

        /// <summary>
        /// Leaver takes precedence over new, so a row flagged as both is red. Every branch uses the
        /// same alternating background. A null column skips its test, and any conversion error is
        /// swallowed, leaving the appearance as the grid set it.
        /// </summary>
        protected virtual void GridView_RowStyleEmployee(GridView gridView, RowStyleEventArgs e, int row, bool isOdd, GridColumn columnIsLeaver, GridColumn columnIsNew)
        {
            try
            {
                if (columnIsLeaver != null && Convert.ToBoolean(gridView.GetRowCellValue(row, columnIsLeaver)) == true)
                {
                    e.Appearance.ForeColor = Colours.LeaverRed;
                    e.Appearance.BackColor = isOdd ? Colours.RPEDarkWhite : Colours.RPELightWhite;
                }
                else if (columnIsNew != null && Convert.ToBoolean(gridView.GetRowCellValue(row, columnIsNew)) == true)
                {
                    e.Appearance.ForeColor = Colours.NewEmployeeGreen;
                    e.Appearance.BackColor = isOdd ? Colours.RPEDarkWhite : Colours.RPELightWhite;
                }
                else
                {
                    e.Appearance.ForeColor = Color.Black;
                    e.Appearance.BackColor = isOdd ? Colours.RPEDarkWhite : Colours.RPELightWhite;
                }
            }
            catch
            { }
        }

        protected void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (0 <= e.RowHandle)
            {
                bool isOdd = ((e.RowHandle & 1) != 0);
                GridView_RowCellStyle((GridView)sender, e, e.Column, e.RowHandle, isOdd);
            }
        }

        protected virtual void GridView_RowCellStyle(GridView gridView, RowCellStyleEventArgs e, DevExpress.XtraGrid.Columns.GridColumn column, int row, bool isOdd)
        {
        }

        /// <summary>
        /// A click on a data row goes to the focused-row hook even when that row is already
        /// focused, so clicking it again reruns the hook.
        /// </summary>
        protected void GridView_RowClick(object sender, RowClickEventArgs e)
        {
            if (0 <= e.RowHandle)
                GridView_FocusedRowChanged((GridView)sender, e.RowHandle);
        }

        /// <summary>
        /// Hit-tests at the mouse position so that a double-click on a column header is not passed
        /// on, and passes it on only when a data row is focused. The cast to MouseEventArgs
        /// requires the grid to raise DoubleClick with mouse arguments.
        /// </summary>
        protected void GridView_DoubleClick(object sender, EventArgs e)
        {
            GridView gridView = (GridView)sender;

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hti = gridView.CalcHitInfo(gridView.GridControl.PointToClient(MousePosition));
            bool isLeftButton = ((MouseEventArgs)e).Button == MouseButtons.Left;
            if (!hti.InColumn && 0 <= gridView.FocusedRowHandle)
                GridView_DoubleClick(gridView, gridView.FocusedColumn, gridView.FocusedRowHandle, isLeftButton);
        }

        protected virtual void GridView_DoubleClick(GridView gridView, GridColumn column, int row, bool isLeftButton)
        {
        }

        protected void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            GridView gridView = (GridView)sender;

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hti = gridView.CalcHitInfo(gridView.GridControl.PointToClient(MousePosition));
            GridView_MouseDown(gridView, hti, hti.InColumn);
        }

        /// <summary>
        /// The base reacts only to header presses, which sort by the column that was hit.
        /// </summary>
        protected virtual void GridView_MouseDown(GridView gridView, DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hti, bool inHeader)
        {
            if (!inHeader) return;
            SortGrid(gridView, hti.Column);
        }

        /// <summary>
        /// Negative handles are not passed on, such as when focus moves to a group row or to no
        /// row.
        /// </summary>
        protected void GridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (0 <= e.FocusedRowHandle) GridView_FocusedRowChanged((GridView)sender, e.FocusedRowHandle);
        }

        protected virtual void GridView_FocusedRowChanged(GridView gridView, int row)
        {
        }

        protected void GridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            var gridView = sender as GridView;
            GridView_ShowingEditor(gridView, gridView.FocusedColumn, gridView.FocusedRowHandle, e);
        }

        protected virtual void GridView_ShowingEditor(GridView gridView, GridColumn column, int row, CancelEventArgs e)
        {
        }

        protected void GridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var gridView = sender as GridView;

            GridView_CustomRowCellEdit(gridView, e.Column, e.RowHandle, e);
        }

        protected virtual void GridView_CustomRowCellEdit(GridView gridView, GridColumn column, int row, CustomRowCellEditEventArgs e)
        {
        }

        /// <summary>
        /// Grid date editors hand key handling to the shared Utils date helpers, and show or clear
        /// the key hint as they gain and lose focus.
        /// </summary>
        protected virtual void GridView_DateBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            DateEdit dateEdit = (DateEdit)sender;
            Utils.GenericDate_HandleKeyPress(ref dateEdit, e);
        }

        protected virtual void GridView_DateBox_KeyUp(object sender, KeyEventArgs e)
        {
            DateEdit dateEdit = (DateEdit)sender;
            Utils.GenericDate_HandleKeyUp(ref dateEdit, e);
        }

        protected virtual void GridView_DateBox_Enter(object sender, EventArgs e)
        {
            ShowHint("Press 'Esc' key to Cancel changes, 'C' to Clear, 'T' for Today, 'L' for Last week, 'N' for Next week");
        }

        protected virtual void GridView_DateBox_Leave(object sender, EventArgs e)
        {
            ClearHint();
        }

        /// <summary>
        /// Assigns only when the value changes, so no redundant visibility change or layout is
        /// triggered.
        /// </summary>
        protected void SetVisible(Control control, bool visible)
        {
            if (control.Visible != visible) control.Visible = visible;
        }

        protected void SetPosition(Control control, int left, int top, int width, int height)
        {
            // flicker prevented by checking size changes
            if (control.Left != left) control.Left = left;
            if (control.Top != top) control.Top = top;
            if (control.Width != width) control.Width = width;
            if (control.Height != height) control.Height = height;
        }
        #endregion
        #region Button Events

        private void btnSupport_Click(object sender, EventArgs e)
        {
            Utils.LaunchSupportHub(_dao.SelectedPayrollPeriod, _dao.AccountSettings.Username);
        }

        protected virtual void btnHelp_Click(object sender, EventArgs e)
        {
            Utils.LaunchHelp(_dao.FileOnlyMode);
        }

        /// <summary>
        /// The _allowAction guard ignores a repeat click while Save runs; the result of Save is not
        /// checked here.
        /// </summary>
        protected virtual void btnSave_Click(object sender, EventArgs e)
        {
            if (!_allowAction)
                return;

            _allowAction = false;
            Save();
            _allowAction = true;
        }

        #endregion
        #region Hint

        protected virtual void ClearHint()
        {
            ShowHint("");
        }

        /// <summary>
        /// Empty text clears the label entirely instead of leaving the "HINT - " prefix.
        /// </summary>
        protected virtual void ShowHint(string text)
        {
            lblHint.Text = text.Length == 0 ? "" : "HINT - " + text;
        }

        #endregion
        #region Card View
        /// <summary>
        /// Switches the view, redraws with refocus, then carries the selection across by UId.
        /// Moving to the grid uses the selected card when its data is an EmployeeLeaverViewModel;
        /// moving to cards uses the focused row. _employeesGridView and _colEmployeesUId must be
        /// set.
        /// </summary>
        protected virtual void SetDisplayMode(bool isGrid)
        {
            IsGrid = isGrid;
            DisplayEmployees(true);

            if (IsGrid)
            {
                if (_selectedCardControl != null && _selectedCardControl.Data is EmployeeLeaverViewModel)
                    SelectEmployeeRow(((EmployeeLeaverViewModel)_selectedCardControl.Data).UId);
            }
            else if (0 <= _employeesGridView.FocusedRowHandle)
                SelectEmployeeCard(_employeesGridView.GetRowCellValue(_employeesGridView.FocusedRowHandle, _colEmployeesUId).ToString());
        }

        protected virtual void DisplayGrid(bool refocus)
        {

        }

        protected virtual void CreateCards()
        {
        }

        /// <summary>
        /// Only cards from the previous build are removed from the panel and disposed before the
        /// table is dropped; the selected one is left undisposed, as it stays referenced until
        /// another is selected. Action cards are kept. Does nothing when cards are disabled.
        /// </summary>
        protected virtual void ReCreateCards()
        {
            if (!_allowCards) return;

            if (_allEmployeeControls != null)
            {
                foreach (Control control in _allEmployeeControls.Values)
                {
                    pnlCards.Controls.Remove(control);
                    if (control != _selectedCardControl)
                        control.Dispose();
                }

                _allEmployeeControls.Clear();
                _allEmployeeControls = null;
            }

            // Runs with _allEmployeeControls null, whether it was just cleared or never built.
            this.CreateCards();
        }

        protected virtual void DisplayCards()
        {
        }

        protected void FocusRow(string emplyeeUId)
        {
            int rowFocused = _employeesGridView.FocusedRowHandle;
        }

        /// <summary>
        /// Lays cards out left to right and wraps when the next card would pass the usable width,
        /// which is the panel width less a vertical scroll bar and 1 px. E.g. width 826 with a 17
        /// px bar gives 808; 250 px cards go at 1, 261 and 521, then 781 + 250 &gt; 808 wraps to
        /// left 1 on the next row. Action cards come first, and visible employee cards continue the
        /// same flow.
        /// </summary>
        protected void PositionCards(bool refresh = true)
        {
            // Without employee cards nothing is placed, not even the action cards.
            if (_selectedEmployeeControls == null) return;

            int toppos = 1;
            int leftpos = 1;
            const int GapControls = 10;
            int width = pnlCards.Width - (SystemInformation.VerticalScrollBarWidth + 1);

            // Child positions in a scrolled panel are offset by the scroll position, so scrolling
            // back to the top first keeps the computed Top values measured from the top of the
            // content.
            if (0 != pnlCards.AutoScrollPosition.Y)
                pnlCards.AutoScrollPosition = new Point(0, 0);

            // empty card
            if (_actionControls != null)
            {
                List<CardControl> actionControls = _actionControls.Values.Cast<CardControl>().ToList();
                for (int i = 0; i < actionControls.Count; i++)
                {
                    CardControl ctlCard = actionControls[i];
                    ctlCard.Top = toppos;
                    ctlCard.Left = leftpos;
                    leftpos += ctlCard.Width + GapControls;
                    // The wrap test assumes the next card has this card's width.
                    if (width < leftpos + ctlCard.Width)
                    {
                        leftpos = 1;
                        toppos += ctlCard.Height + GapControls;
                    }
                    // The DoEvents after each card lets the panel repaint as cards move. When
                    // refresh is false, as on resize, card content is not redrawn.
                    if (refresh) ctlCard.RefreshCard();
                    Application.DoEvents();
                }
            }

            List<EmployeeCardControl> tempControls;
            tempControls = _selectedEmployeeControls.Values.Cast<EmployeeCardControl>().ToList();
            for (int i = 0; i < tempControls.Count; i++)
            {
                EmployeeCardControl ctlCard = tempControls[i];

                if (!ctlCard.Visible) continue;

                ctlCard.Top = toppos;
                ctlCard.Left = leftpos;
                leftpos += ctlCard.Width + GapControls;
                if (width < leftpos + ctlCard.Width)
                {
                    leftpos = 1;
                    toppos += ctlCard.Height + GapControls;
                }

                // With no selection, the first visible employee card becomes the selected one.
                if (_selectedCardControl == null)
                    _selectedCardControl = ctlCard;

                Application.DoEvents();
            }

            // This second pass refreshes employee data only after every card has been placed.
            tempControls = this._selectedEmployeeControls.Values.Cast<EmployeeCardControl>().ToList();
            for (int i = 0; i < tempControls.Count; i++)
            {
                EmployeeCardControl ctlCard = tempControls[i];

                if (!ctlCard.Visible) continue;

                if (refresh)
                    ctlCard.RefreshEmployee(true);
                Application.DoEvents();
            }

            // Makes sure the selected card is drawn as selected and holds focus.
            if (_selectedCardControl != null)
            {
                if (!_selectedCardControl.IsSelected)
                {
                    _selectedCardControl.IsSelected = true;
                    _selectedCardControl.RefreshCard();
                }

                _selectedCardControl.SetFocus();
            }
        }

        /// <summary>
        /// Selection events from every card go to the one selection method.
        /// </summary>
        protected void ctlCard_UCControlSelected(object sender, EventArgs e)
        {
            CardControl ctlCard = (CardControl)sender;
            SelectCardControl(ctlCard);
            ctlCard = null;
        }

        /// <summary>
        /// Selecting the card that is already selected does nothing. Otherwise the old card is
        /// unselected and redrawn before the new one is selected, redrawn and focused, so on this
        /// path only one card is drawn as selected at a time.
        /// </summary>
        protected void SelectCardControl(CardControl cardControl)
        {
            if (_selectedCardControl != cardControl)
            {
                if (_selectedCardControl != null)
                {
                    _selectedCardControl.IsSelected = false;
                    _selectedCardControl.RefreshCard();
                    _selectedCardControl = null;
                }

                _selectedCardControl = cardControl;
                _selectedCardControl.IsSelected = true;
                _selectedCardControl.RefreshCard();
                _selectedCardControl.SetFocus();
            }
        }

        protected virtual void ctlCard_UCControlDoubleClicked(object sender, System.EventArgs e)
        {
        }

        protected virtual void ctlCard_UCDataChanged(object sender, EventArgs e)
        {
            RefreshScreen();
        }

        protected virtual void ctlCard_UCControlDeleted(object sender, EventArgs e)
        {
        }

        protected virtual void ctlCard_UCRaiseHint(string text)
        {
            ShowHint(text);
        }

        /// <summary>
        /// Scans the rows in order for the UId and sets focus only if it changes. If no row
        /// matches, the first row is focused, provided there is one.
        /// </summary>
        protected virtual void SelectEmployeeRow(string employeeUId)
        {
            for (int i = 0; i < _employeesGridView.RowCount; i++)
                if (Convert.ToString(_employeesGridView.GetRowCellValue(i, _colEmployeesUId)) == employeeUId)
                {
                    if (_employeesGridView.FocusedRowHandle != i)
                        _employeesGridView.FocusedRowHandle = i;
                    return;
                }

            if (0 < _employeesGridView.RowCount)
                _employeesGridView.FocusedRowHandle = 0;
        }

        /// <summary>
        /// A UId with no card is ignored, and the current selection stays.
        /// </summary>
        protected virtual void SelectEmployeeCard(string employeeUId)
        {
            if (_allEmployeeControls.ContainsKey(employeeUId))
            {
                CardControl ctlCard = (CardControl)_allEmployeeControls[employeeUId];
                SelectCardControl(ctlCard);
                ctlCard = null;
            }
        }

        /// <summary>
        /// Guarded like the save buttons, so a second click during the redraw is dropped.
        /// </summary>
        private void btnCardView_Click(object sender, System.EventArgs e)
        {
            if (!_allowAction)
                return;

            _allowAction = false;
            SetDisplayMode(!IsGrid);
            _allowAction = true;
        }

        /// <summary>
        /// Grid mode lists the rows in the view's current order, looking each one up through
        /// GetEmployee. Card mode lists every card in _selectedEmployeeControls by key, whether it
        /// is visible or not.
        /// </summary>
        protected virtual List<Employee> GetEmployeeList()
        {
            List<Employee> emps = new List<Employee>();
            EmployeeLeaverViewModel emp;
            if (IsGrid)
            {
                for (int i = 0; i < _employeesGridView.RowCount; i++)
                {
                    string employeeUId = _employeesGridView.GetRowCellValue(i, _colEmployeesUId).ToString();
                    emp = GetEmployee(employeeUId);
                    emps.Add(emp.Employee);
                }
            }
            else
            {
                EmployeeCardControl ctlCard;
                foreach (Object obj in _selectedEmployeeControls.Values)
                {
                    ctlCard = (EmployeeCardControl)obj;
                    emp = (EmployeeLeaverViewModel)ctlCard.Data;
                    emps.Add(emp.Employee);
                }
            }

            return emps;
        }

        /// <summary>
        /// Returns null when no data row is focused in grid mode, or when no employee card is
        /// selected in card mode.
        /// </summary>
        protected virtual EmployeeLeaverViewModel GetSelectedEmployee()
        {
            if (IsGrid)
            {
                if (_employeesGridView.FocusedRowHandle >= 0)
                {
                    string employeeUId = _employeesGridView.GetRowCellValue(_employeesGridView.FocusedRowHandle, _colEmployeesUId).ToString();
                    return GetEmployee(employeeUId);
                }
            }
            else if (_selectedCardControl != null && _selectedCardControl is EmployeeCardControl)
            {
                return (EmployeeLeaverViewModel)_selectedCardControl.Data;
            }
            return null;
        }

        protected virtual EmployeeLeaverViewModel GetEmployee(string employeeUId)
        {
            return null;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            EmployeeAdd();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintInstructions();
        }

        protected virtual void EmployeeAdd() { }

        protected virtual void PrintInstructions()
        {
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            EmployeeEdit(null);
        }

        /// <summary>
        /// A null argument means the current selection is used; with none, a warning is shown. In
        /// this base, answering Yes only refreshes the screen.
        /// </summary>
        protected virtual void EmployeeEdit(EmployeeLeaverViewModel employee)
        {
            if (employee == null)
                employee = GetSelectedEmployee();

            if (employee == null)
            {
                MessageBox.Show("Please select an employee to edit", "Edit Employee", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("You have chosen to edit " + employee.Name + ". Do you want to continue?", "Edit Employee", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                RefreshScreen();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            EmployeeDelete(null);
        }

        /// <summary>
        /// Follows the same selection and warning rules as EmployeeEdit; in this base, answering
        /// Yes only refreshes the screen.
        /// </summary>
        protected virtual void EmployeeDelete(EmployeeLeaverViewModel employee)
        {
            if (employee == null)
                employee = GetSelectedEmployee();

            if (employee == null)
            {
                MessageBox.Show("Please select an employee to delete.", "Delete Employee", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("You have chosen to delete " + employee.Name + ". Do you want to continue?", "Delete Employee", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                RefreshScreen();
        }

        #endregion
        #region Sort / Group

        /// <summary>
        /// Clears the grouping and sets a caption in which {1} is the group value, then groups by
        /// the field. An empty field name only clears. When the view has columns, it must include
        /// one with that field name.
        /// </summary>
        protected virtual void SetGrouping(GridView gridView, string fieldName)
        {
            gridView.ClearGrouping();

            if (fieldName == "Code")
            {
                gridView.GroupFormat = "Code - {1}";
            }
            else if (fieldName == "Department")
            {
                gridView.GroupFormat = "Department - {1}";
            }
            else if (fieldName == "AccountGroup")
            {
                gridView.GroupFormat = "Account Group - {1}";
            }
            else
            {
                gridView.GroupFormat = "{1}";
            }

            if (0 < fieldName.Length && gridView.Columns.Count > 0)
                gridView.Columns[fieldName].GroupIndex = 0;
        }

        /// <summary>
        /// Clicking the main grid's last sorted column again flips its order: Ascending becomes
        /// descending, and any other state becomes ascending. Any other column starts ascending.
        /// Other grids compare against their first sorted column by field name.
        /// </summary>
        protected virtual void SortGrid(GridView gridView, GridColumn column)
        {
            bool ascending = true;

            if (gridView == _employeesGridView)
            {
                if (_colLastSort != null && _colLastSort == column)
                    ascending = column.SortOrder != DevExpress.Data.ColumnSortOrder.Ascending;
            }
            else if (0 < gridView.SortedColumns.Count && gridView.SortedColumns[0].FieldName == column.FieldName)
                ascending = gridView.SortedColumns[0].SortOrder != DevExpress.Data.ColumnSortOrder.Ascending;

            SortGrid(gridView, column, ascending);
        }

        /// <summary>
        /// Clears all sorting first, so only the chosen columns sort. For the main grid, sorting by
        /// Code gives _colEmployeesCodeSort its sort order first, in the same direction, and Code
        /// after it. Exceptions are swallowed, so a failure after ClearSorting leaves the grid
        /// unsorted. _colLastSort is updated only for the main grid.
        /// </summary>
        protected virtual void SortGrid(GridView gridView, GridColumn column, bool ascending)
        {
            if (gridView == null || column == null) return;

            try
            {
                gridView.ClearSorting();

                if (gridView == _employeesGridView)
                {
                    if (column.FieldName == "Code")
                        gridView.Columns[_colEmployeesCodeSort.FieldName].SortOrder = ascending ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending;

                    gridView.Columns[column.FieldName].SortOrder = ascending ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending;
                    _colLastSort = column;
                }
                else
                {
                    gridView.Columns[column.FieldName].SortOrder = ascending ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Edit needs employees, Add needs edit rights and Delete needs both, while the save
        /// buttons also need unsaved changes; the search controls follow enable alone. The closing
        /// DoEvents repaints at once.
        /// </summary>
        protected virtual void EnableButtons(bool enable = true)
        {
            btnCardView.Enabled = _allowCards && enable;
            btnAdd.Enabled = _allowEdit && enable;
            btnEdit.Enabled = _hasEmployees && enable;
            btnDelete.Enabled = _allowEdit && _hasEmployees && enable;
            EnableSaveButtons(enable && IsDirty);
            cboSearch.Enabled = enable;
            txtSearch.Enabled = enable;
            Application.DoEvents();
        }

        /// <summary>
        /// Both save buttons need _allowEdit as well as enable.
        /// </summary>
        protected virtual void EnableSaveButtons(bool enable = true)
        {
            btnSave.Enabled = _allowEdit && enable;
            btnSaveAndClose.Enabled = _allowEdit && enable;
            Application.DoEvents();
        }

        /// <summary>
        /// More than 20 employees selects grid mode by default, so 21 gives grid and 20 gives
        /// cards. This default applies only when no saved entry exists.
        /// </summary>
        protected void LoadScreenSettings(
            string screenId,
            int employeeCount,
            GridColumn sortColumn,
            bool loadSort = true,
            bool sortAscending = true
        )
        {
            this.LoadScreenSettings(screenId, (20 < employeeCount), sortColumn, loadSort, sortAscending);
        }

        /// <summary>
        /// Finds this screen's entry in the shared account settings by id, adding a default one if
        /// it is missing. A passed sort column replaces the saved one, so only the saved direction
        /// survives then. Disallowed cards force grid mode. The saved search is applied next; then,
        /// when loadSort is true, the saved column sorts if the main grid has it, otherwise the
        /// passed column and direction do. _payrollPeriod and _employeesGridView must be set.
        /// </summary>
        protected void LoadScreenSettings(
            string screenId,
            bool isGrid,
            GridColumn sortColumn,
            bool loadSort = true,
            bool sortAscending = true
        )
        {
            _screenId = screenId;

            if (_dao.AccountSettings.ScreenSettings == null)
                _dao.AccountSettings.ScreenSettings = new List<ScreenSettings>();

            _screenSettings = _dao.AccountSettings.ScreenSettings.Where(ss => ss.ScreenID == _screenId).FirstOrDefault();

            if (_screenSettings == null)
            {
                // New entries start with search type 0 and empty text, which SelectEmployees
                // treats as match-all because the empty-text check comes before the type switch.
                _screenSettings = new ScreenSettings(
                    _screenId,
                    isGrid,
                    sortColumn == null ? "UId" : sortColumn.FieldName,
                    sortAscending,
                    0,
                    ""
                );

                _dao.AccountSettings.ScreenSettings.Add(_screenSettings);
            }

            if (sortColumn != null)
                _screenSettings.SortColumn = sortColumn.FieldName;

            IsGrid = (_screenSettings.IsGrid || !_allowCards);
            SelectEmployees(_screenSettings.SearchType, _screenSettings.SearchText);

            if (loadSort)
            {
                if (0 < _employeesGridView.Columns.Where(cl => cl.FieldName == _screenSettings.SortColumn).Count())
                    SortGrid(
                        _employeesGridView,
                        _employeesGridView.Columns.Where(cl => cl.FieldName == _screenSettings.SortColumn).FirstOrDefault(),
                        _screenSettings.SortAscending
                    );
                else
                    SortGrid(_employeesGridView, sortColumn, sortAscending);
            }
        }

        /// <summary>
        /// Writes the current view mode and last sort into the shared settings object; with no last
        /// sort, the column is empty and the order ascending. Search type and text are left as they
        /// were.
        /// </summary>
        protected void SaveScreenSettings()
        {
            if (_screenSettings == null)
                return;

            _screenSettings.IsGrid = IsGrid;

            if (_colLastSort != null)
            {
                _screenSettings.SortColumn = _colLastSort.FieldName;
                _screenSettings.SortAscending = _colLastSort.SortOrder != DevExpress.Data.ColumnSortOrder.Descending;
            }
            else
            {
                _screenSettings.SortColumn = "";
                _screenSettings.SortAscending = true;
            }
        }

        /// <summary>
        /// Uses the same guard as Save; SaveAndClose only returns true in this base.
        /// </summary>
        private void btnSaveAndClose_Click(object sender, EventArgs e)
        {
            if (!_allowAction)
                return;

            _allowAction = false;
            SaveAndClose();
            _allowAction = true;
        }

        public virtual bool SaveAndClose()
        {
            return true;
        }

        /// <summary>
        /// Uses the same guard; Cancel does nothing in this base.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!_allowAction)
                return;

            _allowAction = false;
            Cancel();
            _allowAction = true;
        }

        public virtual void Cancel()
        {
        }

        /// <summary>
        /// The base shows a plain MessageBox with the given text and caption.
        /// </summary>
        public virtual void ShowErrorMessage(string message, string caption)
        {
            MessageBox.Show(message, caption);
        }
    }
}
