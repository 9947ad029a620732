/*
 * Lets the user set a temporary assignee for each client in the selected office, either row by row
 * in the grid or for every row at once from the "reassign all" combo. LoadControl builds the grid
 * rows from the controller, mirrors each row's temporary assignee ID into _tempAssignedUsers keyed
 * by client number, and then snapshots that map into _savedTempAssignedUsers. The edit handlers
 * change the working map, and UpdateSaveButton compares it with the snapshot to set the dirty flag
 * and the Save button. SaveChanges copies the map back into the grid records before sending them
 * to the controller, then takes a new snapshot only if the update succeeds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models.Enums;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controls.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DaltaRen.UI.Controls
{
    public partial class TemporarilyReassignClientsControl : BureauUserControl
    {
        TemporarilyReassignClientsController _controller = new TemporarilyReassignClientsController();
        /// <summary>
        /// Working map from client number to temporary assignee ID. It is rebuilt whenever the grid
        /// source is rebuilt, and SaveChanges reads it as the source of IDs.
        /// </summary>
        private Dictionary<int, int> _tempAssignedUsers;
        /// <summary>
        /// Copy of the working map taken after loading and after each successful save; any
        /// difference from it counts as unsaved changes.
        /// </summary>
        private Dictionary<int, int> _savedTempAssignedUsers;
        private ControlParameters _parameters;
        /// <summary>
        /// Rebuilds the grid with every row set to an empty name and ID -1, the value
        /// UpdateAssignAllCombo treats as having no temporary assignee.
        /// </summary>
        private void ClearAllGridCombos()
        {
            Data.Models.User tempUser = new Data.Models.User { FullName = "", ID = -1 };
            SetupDashboardGrid(tempUser);
        }

        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            try
            {
                // Any exception while styling is swallowed, so a failed style leaves the row with
                // its default look.
                e.Appearance.ForeColor = Color.Black;
                e.Appearance.BackColor = isOdd ? Colours.TORRAZODarkWhite : Colours.TORRAZOLightWhite;
            }
            catch { }
        }

        protected override void GridView_FocusedRowChanged(GridView gridView, int row)
        {
            // Moving to another row puts focus back on the reassign column, so that row's combo is
            // the cell ready to edit.
            if (gridView.FocusedColumn != colTempReassignTo)
            {
                gridView.FocusedColumn = colTempReassignTo;
            }
        }

        private void AllEmployeesModified(object sender, EventArgs e)
        {
            try
            {
                //when all employees is changed:
                //- set all grid dropdowns to that same user
                ComboBoxEdit cmb = (ComboBoxEdit)sender;
                GridColumn grdColTempAssignedTo = gridDashboardView.Columns.ColumnByName("colTempReassignTo");
                
                // A non-empty choice reloads every row with that user and locks the column, so
                // rows can't be edited one by one while a bulk choice is active. An empty choice
                // unlocks the column and leaves the current values in place.
                if (cmb.SelectedItem.ToString() != "")
                {
                    // SetupDashboardGrid also rebuilds _tempAssignedUsers, so the bulk choice
                    // reaches SaveChanges through the map.
                    SetupDashboardGrid((Data.Models.User)cmb.SelectedItem);
                    grdColTempAssignedTo.OptionsColumn.AllowEdit = false;
                    grdColTempAssignedTo.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
                }
                else
                {
                    grdColTempAssignedTo.OptionsColumn.AllowEdit = true;
                    grdColTempAssignedTo.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
                }
                GridDashboard.Refresh();

                UpdateSaveButton();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void TempAssignedToModified(object sender, EventArgs e)
        {
            try
            {
                ComboBoxEdit cmb = (ComboBoxEdit)sender;
                Data.Models.User user = (Data.Models.User)cmb.SelectedItem;
                GridColumn grdColClientNo = gridDashboardView.Columns.ColumnByFieldName("ClientNo");

                // A client's ID is recorded only when exactly one row is selected. With no
                // selection, or with several, the map keeps its old value while the cell still
                // shows the new name.
                if (gridDashboardView.SelectedRowsCount == 1)
                {
                    int[] selRow = gridDashboardView.GetSelectedRows();
                    object clientId = gridDashboardView.GetRowCellValue(selRow[0], grdColClientNo);
                    // The client number in the row is the map key. The ID stored here is what
                    // SaveChanges later writes into the record.
                    _tempAssignedUsers[(int)clientId] = user.ID;
                }

                // Once any row has an assignee, the reassign-all combo is disabled.
                UpdateAssignAllCombo();
                UpdateSaveButton();



            }
            catch (Exception)
            {
                throw;
            }
        }

        private void ComboBox_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            try
            {
                // Replaces the chosen User object with its string form, so the grid's
                // TempAssignedTo field holds text; the ID reaches the map only through
                // TempAssignedToModified.
                if (e.Value != null)
                {
                    e.Value = e.Value.ToString();
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            CancelChanges();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // The control leaves for the client list only when the save succeeds; after a failed
            // save the user stays on the edits.
            if (SaveChanges())
            {
                SetActiveControl(BureauControlId.ClientList, _parameters);
            }
        }

        public TemporarilyReassignClientsControl(SelectionCriteria criteria, ControlParameters parameters)
                            : base(criteria)
        {

            try
            {
                // The designer must build the grid view before SetGridDefaults can configure it.
                InitializeComponent();
                _parameters = parameters;

                SetGridDefaults(gridDashboardView, false);
                
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void LoadControl()
        {
            try
            {
                
                this.hlpHelp.SetHelpKeyword(this, "Temporarily_Re-Assign_Clients.htm");
                
                // The map must exist before SetupDashboardGrid fills it. While
                // _savedTempAssignedUsers is still null, UpdateSaveButton returns early.
                _tempAssignedUsers = new Dictionary<int, int>();

                repositoryItemComboBox1.Items.AddRange(_controller.UserList());

                SetupDashboardGrid(null);

                SetUpHeaderAndFooter();

                // The snapshot is taken after the grid loads, so the loaded assignments do not
                // count as changes.
                _savedTempAssignedUsers = new Dictionary<int, int>(_tempAssignedUsers);

                UpdateSaveButton();
                Focus();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override bool SaveChanges()    {
            bool ret = false;
            try
            {
                List<GridDashboardRecord> source = (List<GridDashboardRecord>)GridDashboard.DataSource;
                foreach(var item in source)
                {
                    // Each record's ClientNo must be a key in the map. This holds because the map
                    // was built from this same list, but a missing key would throw.
                    item.TempAssignedToID = _tempAssignedUsers[item.ClientNo];
                }
                ret = _controller.UpdateTemporaryAssignments(source, SelectionCriteria);
                if (ret)
                {
                    // The snapshot is replaced only on success, so a failed update still leaves
                    // Save enabled.
                    _savedTempAssignedUsers = new Dictionary<int, int>(_tempAssignedUsers);
                }
                UpdateSaveButton();
            }
            catch (Exception)
            {
                throw;
            }
            
            return ret;
        }

        private void CancelChanges()
        {
            try
            {
                // SequenceEqual compares the key/value pairs in enumeration order. Yes saves and
                // leaves only if the save succeeds, No discards the edits and leaves, and Cancel
                // stays on the control.
                if (!_tempAssignedUsers.SequenceEqual(_savedTempAssignedUsers))
                {
                    DialogResult res = MessageBox.Show("You have made changes that have not been saved.\n\nDo you want to save?", "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    switch (res)
                    {
                        case DialogResult.Yes:
                            if (SaveChanges())
                            {
                                SetActiveControl(BureauControlId.ClientList, _parameters);
                            }
                            break;
                        case DialogResult.No:
                            _isDirty = false;
                            SetActiveControl(BureauControlId.ClientList, _parameters);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    SetActiveControl(BureauControlId.ClientList, _parameters);
                }
            }
            catch (Exception)
            {
                throw;
            }
            
        }

        private void SetUpHeaderAndFooter()
        {
            try
            {
                allEmployees.Properties.Items.Clear();
                allEmployees.Properties.Items.AddRange(_controller.UserList());
                // Save starts disabled. UpdateAssignAllCombo then sets whether the bulk combo is
                // available for the loaded assignments.
                _isDirty = false;
                cmdSave.Enabled = false;
                cmdCancel.Enabled = true;

                UpdateAssignAllCombo();

            }
            catch (Exception)
            {
                throw;
            }

        }

        private void SetupDashboardGrid(Data.Models.User tempAssignedTo = null)
        {
            try
            {
                // With a user given, every row takes that user's name and ID; for example, a user
                // with ID 7 gives TempAssignedToID 7 on all rows. Without one, each client's
                // current temporary assignee for the selected tax year, pay frequency and pay
                // period is loaded. The row list comes from the companies of the office stored in
                // the control parameters.
                GridDashboard.DataSource = _controller.CompanyList(_parameters.Parameters[ParameterKey.Office.GetDescription()])
                    .Select(cl => new GridDashboardRecord(cl.ID,
                        cl.FullName,
                        _controller.AssignedTo(cl.ID),
                        tempAssignedTo != null ? tempAssignedTo.FullName : _controller.TempAssignedTo(cl.ID, SelectionCriteria.Period.TaxYear, SelectionCriteria.Period.PayFrequencyChar, SelectionCriteria.Period.PayPeriod), 
                        tempAssignedTo != null ? tempAssignedTo.ID : _controller.TempAssignedToID(cl.ID, SelectionCriteria.Period.TaxYear, SelectionCriteria.Period.PayFrequencyChar, SelectionCriteria.Period.PayPeriod))).ToList();
                
                GridDashboard.Refresh();

                SetUpTempAssignmentDictionary();

                UpdateSaveButton();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void SetUpTempAssignmentDictionary()
        {
            try
            {
                // Clear and then Add means a duplicate ClientNo in the source throws instead of
                // overwriting.
                _tempAssignedUsers.Clear();
                List<GridDashboardRecord> source = (List<GridDashboardRecord>)GridDashboard.DataSource;
                foreach(GridDashboardRecord record in source)
                {
                    _tempAssignedUsers.Add(record.ClientNo, record.TempAssignedToID);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        private void UpdateAssignAllCombo()
        {
            // For the map {101:-1, 102:5}, client 102 counts as assigned, so the combo is reset to
            // index 0 and disabled. Setting SelectedIndex can raise SelectedIndexChanged, which
            // runs AllEmployeesModified.
            IEnumerable<KeyValuePair<int, int>> list = _tempAssignedUsers.Where(u => u.Value != -1);
            if (list.Count() > 0)
            {
                allEmployees.SelectedIndex = 0;
                allEmployees.Enabled = false;
                return;
            }
            // The combo is enabled only when every client has ID -1.
            allEmployees.Enabled = true;
        }

        private void UpdateSaveButton()
        {
            // The dirty flag is cleared before any check, so the early return leaves it false but
            // leaves the Save button as it was.
            _isDirty = false;
            
            try
            {
                if (_tempAssignedUsers == null || _savedTempAssignedUsers == null)
                {
                    return;
                }
                if (_tempAssignedUsers.SequenceEqual(_savedTempAssignedUsers))
                {
                    _isDirty = false;
                    cmdSave.Enabled = false;
                    return;
                }

                _isDirty = true;
                cmdSave.Enabled = true;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
