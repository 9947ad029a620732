/*
 * Shows HMRC message audit records in a read-only grid for a chosen date range and view. The
 * constructor builds the controls, fills the view selector from HMRCMessageViews and sets both
 * date pickers to today. On Load, SetupGrid turns the selected view into a filter number held in
 * FilterSelection, and LoadGridDetails then queries the controller with the dates and that filter
 * and binds the mapped records. Picking another view, or pressing refresh after choosing dates,
 * repeats that path. _isManualChange is cleared while the code itself changes the grid.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.UI.Controls.Base;
using DaltaRen.Data.Models.Base;
using DaltaRen.Business;
using DaltaRen.Data.Models.Enums;
using DaltaRen.UI.Controls.EventArguments;
using DaltaRen.UI.Controls.Utility;
using DevExpress.Utils;
using DaltaRen.UI.Controller;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
#endregion

namespace DaltaRen.UI.Controls
{
    public partial class HMRCMessagesLogControl : BureauUserControl
    {
        #region Constants
        /// <summary>
        /// View IDs below 7 map straight to an HMRCMessageViews value; any ID of 7 or more is a
        /// user-defined view loaded from a saved layout file.
        /// </summary>
        private const int MaxSystemFilters = 7;
        /// <summary>
        /// Subfolder of the user view path where saved layouts are looked up as "&lt;view
        /// name&gt;.xml".
        /// </summary>
        private const string FolderName = "HMRCMessagesLog";
        #endregion

        #region Member Variables
        /// <summary>
        /// Cleared while SetupGrid and EnableGroupingAndFiltering change the grid, and set back to
        /// true when they finish.
        /// </summary>
        private bool _isManualChange = true;
        /// <summary>
        /// True when the last SetupGrid applied a user-defined layout; the next switch to a system
        /// view then resets grouping, column order and sorting.
        /// </summary>
        private bool _isUserView = false;
        private List<GridHMRCMessagesLogRecord> _list = new List<GridHMRCMessagesLogRecord>();
        /// <summary>
        /// Set by SetupGrid; its enum name goes to the controller query and its value is stored on
        /// each grid record.
        /// </summary>
        private HMRCMessageViews FilterSelection;
        private List<Company> _clientList = new List<Company>();
        private HMRCMessagesController _controller = new HMRCMessagesController();
        private ControlParameters _parameters;
        #endregion

        #region Constructors
        /// <summary>
        /// The grid is not filled here; the Load event does that once the view and filter are
        /// known.
        /// </summary>
        public HMRCMessagesLogControl(SelectionCriteria criteria, ControlParameters parameters) : base(criteria)
        {
            InitializeComponent();
            PopulateAddEditControl();
            InitialiseDateRange();
            _parameters = parameters;
            SetupHMRCMessageLogControls();          
            SetGridDefaults(grvHMRCMessagesLog, false);
        }
        #endregion

        #region Setup Methods and Utility Methods
        private void SetupHMRCMessageLogControls()
        {
            SetTitle();
            SetupHMRCMessageLogGrid();
            SetupHMRCMessageViews();
        }
        /// <summary>
        /// Sorting stays on but filtering is turned off; the ID column is still bound to RecordID,
        /// only hidden.
        /// </summary>
        private void SetupHMRCMessageLogGrid()
        {
            grvHMRCMessagesLog.OptionsView.ShowIndicator = false;
            grvHMRCMessagesLog.OptionsView.ShowGroupPanel = false;
            grvHMRCMessagesLog.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            grvHMRCMessagesLog.OptionsCustomization.AllowSort = true;
            grvHMRCMessagesLog.OptionsCustomization.AllowFilter = false;
            grvHMRCMessagesLog.Columns.ColumnByName("colRecordID").Visible = false;
        }
        private void SetupHMRCMessageViews()
        {
            ctlAddEditViews.ShowButtons(false, false, false, false);
        }
        private void SetTitle()
        {
            this.lblTitle.Text = "HMRC Messages Log";
        }
        private void LoadGridDetails()
        {         
            try
            {
                List<HMRCMessageAudit> messages = new List<HMRCMessageAudit>();

                // Taking .Date drops the time of day, so a start picker showing 10:15 gives 00:00
                // on that day, and the end day becomes 23:59 after the additions below.
                DateTime startDate = dteStartDate.Value.Date;
                DateTime endDate = dteEndDate.Value.Date;
                // The repository reads up to the midnight after the end day, so the whole of the
                // end day is included.
                endDate = endDate.AddHours(23);
                endDate = endDate.AddMinutes(59);

                messages.AddRange(_controller.GetHMRCMessages(startDate, endDate, Enum.GetName(typeof(HMRCMessageViews), FilterSelection)));
                _clientList = _controller.GetClients(SelectionCriteria);

                // Records without a company number get an empty client name; a number missing from
                // _clientList gives "<Unmatched>", so the client list has to be fetched just
                // before this mapping.
                _list = messages.Select(e => new GridHMRCMessagesLogRecord(e.ID,
                            e.CompanyNo, e.FormType, e.DateDownloaded, e.EmployeeName,
                            e.NINO, (!e.CompanyNo.HasValue ? "" : GetClientName(e.CompanyNo.Value)),
                            e.EmployeeCode, e.IsProcessed,
                            e.ProcessedDate, e.OperatorName, FilterSelection)).ToList();

                this.GridHMRCLogMessages.DataSource = _list;
                this.GridHMRCLogMessages.Refresh();
                // A fresh load leaves nothing unsaved in the control.
                SetFormDirtyState(false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Linear search of _clientList by ID; if two clients share an ID, the first one's FullName
        /// is used.
        /// </summary>
        private string GetClientName(Int32 companyID)
        {
            var result  = _clientList.Where(c => c.ID == companyID).FirstOrDefault();
            return (result != null) ? result.FullName : "<Unmatched>";
        }
        private void SetFormDirtyState(bool state)
        {
            _isDirty = state;
        }
        /// <summary>
        /// Re-enables search and grid, but EnableControls' defaults leave grouping and filtering
        /// switched off.
        /// </summary>
        public override void AbandonChanges()
        {
            this.ctlAddEditViews.AbandonEdit();
            this.IsDirty = false;
            this.EnableControls();
        }
        public override void RefreshControl()
        {
            this.LoadGridDetails();
        }
        /// <summary>
        /// Both pickers are capped at the current moment, so no future date can be chosen, and both
        /// start on today, so the first load covers today only.
        /// </summary>
        private void InitialiseDateRange()
        {
            DateTime deDate = DateTime.Now;
            dteStartDate.MaxDate = deDate;
            dteEndDate.MaxDate = deDate;
            dteStartDate.Value = deDate;
            dteEndDate.Value = deDate;
        }
        /// <summary>
        /// The views are built from the HMRCMessageViews members as BureauLogView items;
        /// SetAddEditListItem then selects the one named selectFilter.
        /// </summary>
        private void PopulateAddEditControl(string selectFilter = "")
        {
            //Create views for HMRCMessageViews
            var views = Extensions.GetViewListFromEnum<BureauLogView, HMRCMessageViews>();

            this.ctlAddEditViews.ItemSuffix = "s";
            this.ctlAddEditViews.ItemType = typeof(BureauLogView);
            this.ctlAddEditViews.Items = views.ToList<IAddEditItem>();
            this.ctlAddEditViews.ItemDescription = "View";

            this.SetAddEditListItem(selectFilter);
        }
        /// <summary>
        /// CurrentItem is read without a null check, so an item must already be selected. If no
        /// item has the given name, the selection stays unchanged.
        /// </summary>
        private void SetAddEditListItem(string listItemName)
        {
         
            if (this.ctlAddEditViews.CurrentItem.Name != listItemName)
            {
                foreach (IAddEditItem item in this.ctlAddEditViews.Items)
                {
                    if (item.Name == listItemName)
                    {
                        this.ctlAddEditViews.RefreshItems(null, item);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Example: system view ID 3 gives filterRef 3, Tag 3 and FilterSelection parsed from "3";
        /// a user view with ID 8 whose saved layout held filter "2" gives filterRef 2.
        /// </summary>
        private void SetupGrid()
        {
            // Indicate automatic change
            this._isManualChange = false;

            //Determine selected view
            bool isUserDefined = (this.ctlAddEditViews.CurrentItem.ID >= MaxSystemFilters);

            Int32 filterRef = 0;
            if (isUserDefined)
            {
                // Loading the saved layout stores its filter number in the grid's Tag, or 0 when
                // it holds none.
                LoadUserDefinedView(FolderName, this.ctlAddEditViews.CurrentItem.Name);
                if (this.grvHMRCMessagesLog.Tag != null)
                    filterRef = Convert.ToInt32(this.grvHMRCMessagesLog.Tag);
            }
            else
            {
                if (this._isUserView)
                {
                    // Reset the grid back to the default layout
                    this.grvHMRCMessagesLog.ClearGrouping();

                    // Column index 0 belongs to the hidden ID column, so the visible order starts
                    // at 1.
                    this.colDateDownloaded.VisibleIndex = 1;
                    this.colForm.VisibleIndex = 2;
                    this.colEmployeeName.VisibleIndex = 3;
                    this.colNINumber.VisibleIndex = 4;
                    this.colCompanyName.VisibleIndex = 5;
                    this.colEmployeeCode.VisibleIndex = 6;
                    this.colProcessed.VisibleIndex = 7;
                    this.colDateProcessed.VisibleIndex = 8;
                    this.colOperatorName.VisibleIndex = 9;


                    this.SortGrid(true);
                }

                filterRef = this.ctlAddEditViews.CurrentItem.ID;
                // The Tag records the active filter number so that a user view saved from here
                // stores it.
                this.grvHMRCMessagesLog.Tag = filterRef;
            }

            // Enum.TryParse accepts any numeric string, even one with no named member; if parsing
            // fails, FilterSelection is set to the enum's default value.
            Enum.TryParse(filterRef.ToString(), out FilterSelection);

            // Update flag
            this._isUserView = isUserDefined;

            // Indicate manual change
            this._isManualChange = true;
        }
        /// <summary>
        /// Runs inside BeginDataUpdate/EndDataUpdate so the grid re-sorts once; the sort is always
        /// by Date Downloaded, newest first.
        /// </summary>
        private void SortGrid(bool ascending = true)
        {
            this.grvHMRCMessagesLog.BeginDataUpdate();
            try
            {
                this.grvHMRCMessagesLog.ClearSorting();
                this.colDateDownloaded.SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
            }
            finally
            {
                this.grvHMRCMessagesLog.EndDataUpdate();
            }
        }
        #endregion 

        #region Events
        /// <summary>
        /// SetupGrid has to run before LoadGridDetails, because the query uses the FilterSelection
        /// it sets.
        /// </summary>
        private void HMRCMessagesLogControl_Load(object sender, EventArgs e)
        {
            this.hlpHelp.SetHelpKeyword(this, "HMRC_Messages_Log.htm"); 

             this.SetupGrid();
            this.LoadGridDetails();

            // Reset flags
            this._isLoading = false; // At this point we have finished loading form

            // Set focus to the control
            this.Focus();
        }
        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            try
            {
                e.Appearance.ForeColor = System.Drawing.Color.Black;
                // Rows alternate between two shades, and any exception raised while styling is
                // ignored.
                e.Appearance.BackColor = (isOdd) ? Colours.TORRAZODarkWhite : Colours.TORRAZOLightWhite;
            }
            catch { }
        }
        /// <summary>
        /// A new view first re-derives the filter, then reloads the data for it.
        /// </summary>
        private void ctlAddEditViews_OnSelectedItemChanged(object sender, AddEditEventArgs e)
        {
            this.SetupGrid();
            this.RefreshControl();
        }
        private void ctlAddEditViews_OnCheckParentDirty(object sender, AddEditEventArgs e)
        {
            // Return the parent dirty status
            e.IsDirty = this._isDirty;
        }
        /// <summary>
        /// When enable is false, the grid stays enabled only if enableGroupingAndFiltering is true.
        /// </summary>
        private void EnableControls(bool enable = true, bool enableGroupingAndFiltering = false)
        {
            this.lblFind.Enabled = enable;
            this.searchControl.Enabled = enable;
            this.GridHMRCLogMessages.Enabled = (enable ? true : enableGroupingAndFiltering);

            this.EnableGroupingAndFiltering(enableGroupingAndFiltering);
        }
        private void EnableGroupingAndFiltering(bool enable)
        {
            this._isManualChange = false;

            this.grvHMRCMessagesLog.OptionsCustomization.AllowGroup = enable;
            this.grvHMRCMessagesLog.OptionsCustomization.AllowFilter = enable;

            this.grvHMRCMessagesLog.OptionsView.ShowGroupPanel = enable;

            this._isManualChange = true;
        }
        /// <summary>
        /// If the layout file does not exist, the grid layout and Tag are left as they are.
        /// </summary>
        private void LoadUserDefinedView(string folder, string name)
        {
            string fullPath = this.GetUserViewPath(folder) + name + ".xml";

            fullPath = FileUtilities.GetFullPath(fullPath);

            if (FileUtilities.FileExists(fullPath, true) == true)
            {
                this.grvHMRCMessagesLog.RestoreLayoutFromXml(fullPath);

                Int32 fromFilters = 0;
                // A saved layout keeps its filter number in the active filter string; the number
                // moves to Tag and the string is cleared, so the grid does not apply it as a row
                // filter.
                if (Int32.TryParse(this.grvHMRCMessagesLog.ActiveFilterString, out fromFilters))
                {
                    this.grvHMRCMessagesLog.Tag = fromFilters;
                }
                else
                {
                    this.grvHMRCMessagesLog.Tag = 0;
                }

                this.grvHMRCMessagesLog.ActiveFilterString = "";
            }
        }
        protected override void GridView_FocusedRowChanged(GridView gridView, int row)
        {
        }
        private void grvHMRCMessagesLog_Layout(object sender, EventArgs e)
        {
        }
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // An end date before the start date is moved up to the start date, so the query then
            // covers that one day.
            if(dteEndDate.Value < dteStartDate.Value)
            {
                dteEndDate.Value = dteStartDate.Value;
            }
            RefreshControl();
        }
        #endregion
    }
}
