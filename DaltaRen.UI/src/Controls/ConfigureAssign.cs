/*
 * Shows a grid of client records with a check column so the user can choose which clients to
 * assign, and forwards Save and Cancel to events. ControlInitialise must run first, since it
 * builds the designer controls; SetupClientsGrid then configures columns and wires selection, and
 * SetGridDataSource supplies the records. Each selection change rewrites the Selected flag on
 * every record and enables Save only while at least one row is selected. Subclasses override
 * DataLoad and use the progress timer helpers and the overwrite dialog while their work runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using System.Collections;
using DevExpress.XtraGrid.Columns;
using DaltaRen.UI.Grids;
using DevExpress.XtraGrid.Views.Grid;
using DaltaRen.Data.Models;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DaltaRen.UI.Controls.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DaltaRen.Data.Models.Enums;

namespace DaltaRen.UI.Controls
{
    public partial class ConfigureAssign : BureauUserControl
    {
        #region Fields and delegates

        public delegate void ConfigAssignEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Both events must have a subscriber before the matching button is clicked, or the click
        /// handler throws.
        /// </summary>
        public event ConfigAssignEventHandler SaveClicked;
        public event ConfigAssignEventHandler CancelClicked;
        /// <summary>
        /// Created in SetupClientsGrid; it ties grid row selection to the Selected field and raises
        /// SelectionChanged.
        /// </summary>
        private MultiSelectGridContainer _gridContainer;

        /// <summary>
        /// Created anew by each StartProgressTimer call and set to null by StopProgressTimer.
        /// </summary>
        protected System.Windows.Forms.Timer _tmrProgress;
        /// <summary>
        /// Copied into the progress panel on each timer tick, so code that changes it sees the new
        /// text shown within one interval.
        /// </summary>
        protected string _progressMessage;

        #endregion

        /// <summary>
        /// Builds no controls; InitializeComponent runs only from ControlInitialise.
        /// </summary>
        public ConfigureAssign()
        {

        }

        /// <summary>
        /// Row type for the grid; its property names match the FieldName values of the four
        /// designer columns.
        /// </summary>
        public class GridAssignRecord
        {
            public GridAssignRecord(int clientNo, string clientName, string assignedTo, bool selected = false)
            {
                ClientNo = clientNo;
                ClientName = clientName;
                AssignedTo = assignedTo;
                Selected = selected;
            }

            public int _clientNo { get; set; }
            public int ClientNo
            {
                get
                {
                    return _clientNo;
                }
                set
                {
                    _clientNo = value;
                }
            }

            public string _clientName { get; set; }
            public string ClientName
            {
                get
                {
                    return _clientName;
                }
                set
                {
                    _clientName = value;
                }
            }

            public string _assignedTo { get; set; }
            public string AssignedTo
            {
                get
                {
                    return _assignedTo;
                }
                set
                {
                    _assignedTo = value;
                }
            }

            public bool _selected { get; set; }
            public bool Selected
            {
                get
                {
                    return _selected;
                }
                set
                {
                    _selected = value;
                }
            }
        }

        /// <summary>
        /// Must be called before any other member that touches the controls, because until then the
        /// grid, labels and buttons are null.
        /// </summary>
        public void ControlInitialise(string helpFile)
        {
            InitializeComponent();
            SetHelpKeyword(helpFile);
            SetGridDefaults(gridAssignView, false);
        }

        /// <summary>
        /// Subclasses must override this; the base version always throws.
        /// </summary>
        public virtual void DataLoad()
        {
            throw new InvalidOperationException("Contoso - Data Load Not Implemented");
        }

        /// <summary>
        /// Columns are looked up by name, so sortByColumnName must name one of the four grid
        /// columns.
        /// </summary>
        public void SetupClientsGrid(string sortByColumnName = "ClientName")
        {
            // setup the client grid
            GridAssign.DataSource = typeof(ConfigureGroupsControl.GridAllCompanies);

            gridAssignView.OptionsView.ShowIndicator = false;

            // Only the check column stays editable, so clicks can change nothing but the
            // selection.
            gridAssignView.Columns["ClientNo"].OptionsColumn.AllowEdit = false;
            gridAssignView.Columns["ClientName"].OptionsColumn.AllowEdit = false;
            gridAssignView.Columns["AssignedTo"].OptionsColumn.AllowEdit = false;
            gridAssignView.Columns["Selected"].Caption = "Assign";

            gridAssignView.Columns[sortByColumnName].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

            // Both value edits and container selection changes end in Grid_EditValueChanged, which
            // rebuilds the Selected flags.
            gridAssignView.CellValueChanging += Grid_EditValueChanged;

            _gridContainer = new MultiSelectGridContainer(gridAssignView, "Selected");
            _gridContainer.Attach();

            _gridContainer.SelectionChanged += Grid_SelectionChanged;

            // select/unselect check boxes when check box selector is clicked
            gridAssignView.MouseDown += Grid_MouseDown;

            // A single click opens the editor, so a check box responds without first focusing the
            // cell.
            gridAssignView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;

            // Save stays off until a row is selected; Grid_EditValueChanged turns it back on.
            cmdSave.Enabled = false;
            cmdCancel.Enabled = true;
        }

        /// <summary>
        /// Hides the grid, its search box and its labels, leaving the bottom button panel visible.
        /// </summary>
        public void HideAssignClientsControl()
        {
            GridAssign.Visible = false;

            lblTitle.Visible = false;

            lblInstructionText.Visible = false;

            lblFind.Visible = false;
            searchControl1.Visible = false;
        }

        /// <summary>
        /// Items should be GridAssignRecord instances, because Grid_EditValueChanged casts each one
        /// to that type.
        /// </summary>
        public void SetGridDataSource(ArrayList List)
        {
            GridAssign.DataSource = List;
        }

        public void SetInstructionText(string InstructionText)
        {
            lblInstructionText.Text = InstructionText;
        }

        public void SetTitleText(string titleText)
        {
            lblTitle.Text = titleText;
        }

        /// <summary>
        /// Unknown column names are ignored, not treated as errors.
        /// </summary>
        public void SetGridColumnTitle(string columnName, string columnTitle)
        {
            if (gridAssignView.Columns[columnName] != null)
            {
                gridAssignView.Columns[columnName].Caption = columnTitle;
            }
        }

        /// <summary>
        /// Handles clicks on check cells itself so that one click toggles the box once.
        /// </summary>
        public void Grid_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                GridHitInfo info = gridAssignView.CalcHitInfo(e.Location);
                if (info.InRowCell)
                {
                    // make sure only allow check box clicks
                    if (info.Column.RealColumnEdit is RepositoryItemCheckEdit)
                    {
                        gridAssignView.FocusedColumn = info.Column;
                        gridAssignView.FocusedRowHandle = info.RowHandle;

                        // The editor is opened, toggled and closed at once so the new value is
                        // committed to the row before the handler returns.
                        gridAssignView.ShowEditor();
                        DevExpress.XtraEditors.CheckEdit editor = (DevExpress.XtraEditors.CheckEdit)gridAssignView.ActiveEditor;
                        if (editor == null) return;
                        editor.Toggle();

                        gridAssignView.CloseEditor();

                        // Marking the event handled stops the grid from processing the same click
                        // again and toggling the box back.
                        DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                    }
                }
            }
            catch
            {

            }
        }

        public void Grid_SelectionChanged(object sender, EventArgs e)
        {
            Grid_EditValueChanged(sender, e);
        }

        /// <summary>
        /// Rebuilds every record's Selected flag from the view's current selection rather than from
        /// the single edited cell.
        /// </summary>
        public void Grid_EditValueChanged(object sender, EventArgs e)
        {
            GridView view = (GridView)sender;

            // The grid's data source must be a list of GridAssignRecord items when this runs, or
            // the cast throws.
            IList list = (IList)view.DataSource;

            // Clearing every flag first means rows that were deselected end up false.
            list.Cast<GridAssignRecord>().ToList().ForEach(r => r.Selected = false);
            if (view.SelectedRowsCount > 0)
            {

                // Row handles follow the view's sort and filter, so each is mapped back to its
                // index in the list. Example: with rows sorted by name, the top row may be list
                // item 2, and that item gets Selected = true.
                foreach (int rowHandle in view.GetSelectedRows())
                {
                    ((GridAssignRecord)list[view.GetDataSourceRowIndex(rowHandle)]).Selected = true;
                }

                cmdSave.Enabled = true;
                cmdCancel.Enabled = true;
            }
            else
            {
                // Cancel is left as it is here; only Save depends on there being a selection.
                cmdSave.Enabled = false;
            }
        }

        #region Button Events

        /// <summary>
        /// cmdSave_Click: Click event handler for save button [virtual]
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        public virtual void cmdSave_Click(object sender, EventArgs e)
        {
            // With no subscriber the click throws instead of doing nothing.
            if(SaveClicked != null)
            {
                SaveClicked(sender, e);
            }
            else
            {
                throw new InvalidOperationException("Contoso - Save Click Not Implemented");
            }
        }

        public virtual void cmdCancel_Click(object sender, EventArgs e)
        {
            if (CancelClicked != null)
            {
                CancelClicked(sender, e);
            }
            else
            {
                throw new InvalidOperationException("Contoso - Cancel Click Not Implemented");
            }
        }

        #endregion

        #region Row Styles

        /// <summary>
        /// Grid Row Style: Sets the styles of the grid rows based on the isOdd value passed in
        /// </summary>
        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            try
            {
                e.Appearance.ForeColor = Color.Black;
                // Odd and even rows get alternating background colours, with black text on both.
                e.Appearance.BackColor = (isOdd ? Colours.RPEDarkWhite : Colours.RPELightWhite);
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// Moves focus back to the check column on every row change, so the focused cell is always
        /// the Assign box.
        /// </summary>
        protected override void GridView_FocusedRowChanged(GridView gridView, int row)
        {
            if (gridView.FocusedColumn != colSelected)
            {
                gridView.FocusedColumn = colSelected;
            }
        }

        /// <summary>
        /// Marks the control busy, shows the progress panel and disables Save until
        /// StopProgressTimer runs.
        /// </summary>
        protected void StartProgressTimer(string progressMessage, int interval = 500)
        {
            IsBusy = true;
            _progressMessage = progressMessage;

            ShowProgress(pnlProgress, pnlBottom, _progressMessage);

            // Each call makes a new timer; calling twice without stopping leaves the first one
            // still ticking.
            _tmrProgress = new Timer();
            _tmrProgress.Interval = interval;
            _tmrProgress.Enabled = true;

            _tmrProgress.Tick += tmrProgress_Tick;

            cmdSave.Enabled = false;
        }

        /// <summary>
        /// Must follow StartProgressTimer, since it uses _tmrProgress without checking for null.
        /// </summary>
        protected void StopProgressTimer()
        {
            _tmrProgress.Enabled = false;
            _tmrProgress.Tick -= tmrProgress_Tick;
            _tmrProgress = null;

            cmdSave.Enabled = true;

            IsBusy = false;
        }

        private void tmrProgress_Tick(object sender, EventArgs e)
        {
            UpdateProgress();
        }

        /// <summary>
        /// Subclasses can override this to show more than the stored message.
        /// </summary>
        protected virtual void UpdateProgress()
        {
            pnlProgress.Description = _progressMessage;
        }

        /// <summary>
        /// Clears the busy flag and shows the cancelling message at once, without waiting for the
        /// next tick.
        /// </summary>
        protected virtual void CancelProgress()
        {
            cmdCancel.Enabled = false;
            IsBusy = false;

            _progressMessage = "Cancelling ...";
            UpdateProgress();
        }

        /// <summary>
        /// Shows a modal overwrite prompt and returns the user's choice through the three ref
        /// flags.
        /// </summary>
        protected virtual void ShowOverwriteDialog(ref bool stopUpdate, ref bool updateAll, ref bool update, string item, string clientName, string itemName = "")
        {
            OverwriteSettings overwrite = new OverwriteSettings(item, clientName, itemName);

            Forms.GenericOverwriteForm genericOverwrite = new Forms.GenericOverwriteForm(ref overwrite);

            genericOverwrite.ShowDialog();

            // Example: Yes gives update true and the other two false; All gives updateAll and
            // update true; Cancel or Stop gives stopUpdate true and update false; any other result
            // leaves all three false.
            stopUpdate = (overwrite.Result == OverwriteResult.Cancel || overwrite.Result == OverwriteResult.Stop);
            updateAll = (overwrite.Result == OverwriteResult.All);
            update = (updateAll || overwrite.Result == OverwriteResult.Yes);

            genericOverwrite.Dispose();
            genericOverwrite = null;
        }

    }
}
