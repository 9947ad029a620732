/*
 * Shows a grid of client records that the user ticks to unassign and, for ticked rows, can
 * reassign to another user; Save and Cancel are passed on to subscribers. ControlInitialise builds
 * the controls, and SetupClientsGrid then wires a multi-select container on the "Selected" field,
 * a user lookup editor on the "ReAssignedTo" column, and the mouse and change handlers. Those
 * handlers index UnassignClientrecordslist by data source row index, so the list must match the
 * grid's rows in order. Grid_EditValueChanged copies the grid selection into each record's
 * Selected flag and drives the Save button, the Select All caption and _isDirty. The progress
 * helpers show a panel whose text a timer refreshes.
 */
using System.Linq;
using DaltaRen.Business;
using DaltaRen.UI.Components;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controls.Base;
using DaltaRen.UI.Forms;
using DaltaRen.UI.Grids;
using DevExpress.Data;
using DevExpress.Utils.Behaviors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DaltaRen.UI.Controls
{

	public partial class ConfigureUnAssign : BureauUserControl
	{
		public delegate void ConfigUnAssignEventHandler(object sender, System.EventArgs e);

		/// <summary>
		/// Raised by cmdSave_Click; if nothing subscribes, clicking Save throws.
		/// </summary>
		public event ConfigUnAssignEventHandler SaveClicked;
		public event ConfigUnAssignEventHandler CancelClicked;

		/// <summary>
		/// Created by StartProgressTimer and set to null by StopProgressTimer, so StopProgressTimer
		/// needs a timer that is still running.
		/// </summary>
		protected System.Windows.Forms.Timer _tmrProgress;
		protected string _progressMessage;
		/// <summary>
		/// Lookup editor for the "ReAssignedTo" column; its values are user IDs and 0 stands for
		/// the "&lt;blank&gt;" entry.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit _ctlReassignTo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
		private MultiSelectGridContainer _gridContainer;
		private AssignClients _controller = new AssignClients();
		public System.Collections.Generic.List<GridUnAssignRecord> UnassignClientrecordslist;

		/// <summary>
		/// Must run before any other member, because it creates the designer controls that the rest
		/// of the class uses.
		/// </summary>
		public void ControlInitialise(string helpFile)
		{
			InitializeComponent();
			SetHelpKeyword(helpFile);
			SetGridDefaults(gridUnAssignView, false);
		}

		/// <summary>
		/// The base version always throws, so a derived control must override it before calling it.
		/// </summary>
		public virtual void DataLoad()
		{
			throw new System.InvalidOperationException("Corvex - Data Load Not Implemented");
		}

		/// <summary>
		/// sortByColumnName must be the field name of one of the view's columns.
		/// </summary>
		public void SetupClientsGrid(string sortByColumnName = "ClientName")
		{
			GridUnAssign.DataSource = typeof(ConfigureGroupsControl.GridAllCompanies);
			// The lookup's DataSource is set here, before PopulateColumns further down, which
			// builds the lookup's columns from it; without that data the "UserID" column lookup
			// would find nothing.
			populateReassignComboData();

			gridUnAssignView.OptionsView.ShowIndicator = false;

			gridUnAssignView.Columns["ClientNo"].OptionsColumn.AllowEdit = false;
			gridUnAssignView.Columns["ClientName"].OptionsColumn.AllowEdit = false;
			gridUnAssignView.Columns["UnAssignedFrom"].OptionsColumn.AllowEdit = false;

			gridUnAssignView.Columns[sortByColumnName].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

			// GridLocalizer.Active is static, so this replacement affects every grid in the
			// process, not only this one.
			GridLocalizer.Active = new CustomGridLocalizer();

			// Selection changes from the container and cell edits both end in
			// Grid_EditValueChanged.
			_gridContainer = new MultiSelectGridContainer(gridUnAssignView, "Selected");
			_gridContainer.Attach();
			gridUnAssignView.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;

			_gridContainer.SelectionChanged += Grid_SelectionChanged;
			gridUnAssignView.CellValueChanging += Grid_EditValueChanged;

			gridUnAssignView.MouseDown += Grid_MouseDown;

			// Editors open on mouse-up, which lets Grid_MouseDown toggle check cells on mouse-down
			// first.
			gridUnAssignView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;

			_ctlReassignTo.ValueMember = "UserID";
			_ctlReassignTo.DisplayMember = "UserName";
			_ctlReassignTo.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFit;
			_ctlReassignTo.DropDownRows = 7;
			_ctlReassignTo.ShowHeader = false;
			_ctlReassignTo.ShowFooter = false;
			_ctlReassignTo.ShowLines = false;
			// An empty value shows the same text as the ID-0 entry in the list.
			_ctlReassignTo.NullText = cReAssignToNone;

			_ctlReassignTo.EditValueChanged += ReAssignedTo_EditValueChanged;
			_ctlReassignTo.Leave += _ctlReassignTo_Leave;

			_ctlReassignTo.Columns.Clear();
			_ctlReassignTo.PopulateColumns();

			// Only the user name shows in the drop-down; UserID stays the stored value.
			_ctlReassignTo.Columns["UserID"].Visible = false;

			gridUnAssignView.Columns["ReAssignedTo"].ColumnEdit = _ctlReassignTo;

			// Save stays off until Grid_EditValueChanged sees at least one selected row.
			cmdSave.Enabled = false;
			cmdCancel.Enabled = true;
		}

		/// <summary>
		/// Focusing a new column that is not in the view takes focus away from the reassign cell.
		/// </summary>
		void _ctlReassignTo_Leave(object sender, System.EventArgs e)
		{
			gridUnAssignView.FocusedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		}

		private void populateReassignComboData()
		{
			_ctlReassignTo.DataSource = PopulateReassignTo();
		}

		private const string cReAssignToNone = "<blank>";

		/// <summary>
		/// Puts a "&lt;blank&gt;" entry with ID 0 first, then the users sorted by FullName; for
		/// example, users Bo (7) and Al (3) give [&lt;blank&gt;,0], [Al,3], [Bo,7].
		/// </summary>
		private System.Collections.Generic.List<ReAssignedClientsTo> PopulateReassignTo()
		{
			System.Collections.Generic.List<ReAssignedClientsTo> reassigntolist = new System.Collections.Generic.List<ReAssignedClientsTo>();

			reassigntolist.Add(new ReAssignedClientsTo() { UserName = cReAssignToNone, UserID = 0 });

			foreach (DaltaRen.Data.Models.User _user in _controller.UserList().OrderBy(u => u.FullName))
			{
				reassigntolist.Add(new ReAssignedClientsTo() { UserName = _user.FullName, UserID = _user.ID });
			}

			return reassigntolist;
		}

		/// <summary>
		/// When every data row is selected (for example 5 of 5), the chosen user is copied to all
		/// selected records; otherwise PostEditor writes it only to the cell being edited.
		/// </summary>
		private void ReAssignedTo_EditValueChanged(object sender, System.EventArgs e)
		{
			var submitter = sender as DevExpress.XtraEditors.LookUpEdit;
			int selectedUserID = (int)submitter.GetColumnValue("UserID");
			if (gridUnAssignView.SelectedRowsCount == gridUnAssignView.DataRowCount)
			{
				ReAssignAllClients(selectedUserID);
			}

			_isDirty = true;

			gridUnAssignView.PostEditor();
		}

		/// <summary>
		/// Gathers the client numbers of the selected rows, then sets ReAssignedTo on every record
		/// whose ClientNo matches, so records that share a number all change; RefreshData redraws
		/// rows that were changed outside the grid.
		/// </summary>
		private void ReAssignAllClients(int p_UserID)
		{
			var SelectedClientNos = new System.Collections.Generic.List<int>();

			// Walks every selected row handle, including rows above the focused row.
			foreach (int rowHandle in gridUnAssignView.GetSelectedRows())
			{
				int rowindex = gridUnAssignView.GetDataSourceRowIndex(rowHandle);

				SelectedClientNos.Add(UnassignClientrecordslist[rowindex].ClientNo);
			}

			foreach (GridUnAssignRecord record in UnassignClientrecordslist)
			{
				if (SelectedClientNos.Contains(record.ClientNo))
				{
					record.ReAssignedTo = p_UserID;
				}
			}

			gridUnAssignView.RefreshData();
		}

		/// <summary>
		/// One click on a check cell toggles it at once, and clicks on a lookup cell in an unticked
		/// row are swallowed, so reassigning works only on ticked rows. Any exception is ignored.
		/// </summary>
		public void Grid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				GridHitInfo hitInfo = gridUnAssignView.CalcHitInfo(e.Location);
				if (hitInfo.InRowCell)
				{
					if (hitInfo.Column.RealColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)
					{
						gridUnAssignView.FocusedColumn = hitInfo.Column;
						gridUnAssignView.FocusedRowHandle = hitInfo.RowHandle;
						gridUnAssignView.ShowEditor();

						DevExpress.XtraEditors.CheckEdit edit = gridUnAssignView.ActiveEditor as DevExpress.XtraEditors.CheckEdit;
						if (edit == null)
						{
							return;
						}
						// CloseEditor commits the toggled value, and marking the event handled
						// keeps the grid from handling the same click again.
						edit.Toggle();
						gridUnAssignView.CloseEditor();
						DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
					}
					// This test also runs after a check cell has been handled, but it only matches
					// lookup columns.
					if (hitInfo.Column.RealColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit && !IsUnassignRowCheck(gridUnAssignView, hitInfo.RowHandle))
					{
						DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
					}
				}
			}
			catch
			{
				;
			}
		}

		public void Grid_SelectionChanged(object sender, System.EventArgs e)
		{
			Grid_EditValueChanged(sender, e);
		}

		public void Grid_EditValueChanged(object sender, System.EventArgs e)
		{
			// The sender must be the GridView; the selection path passes the container's sender
			// through unchanged.
			GridView view = (GridView)sender;

			// All flags are cleared before the selected rows set them again, so the list always
			// mirrors the grid's current selection.
			UnassignClientrecordslist.ForEach(r => r.Selected = false);

			if (view.SelectedRowsCount > 0)
			{
				foreach (int rowIndex in view.GetSelectedRows())
				{
					UnassignClientrecordslist[view.GetDataSourceRowIndex(rowIndex)].Selected = true;
				}
				SetReassignToBlank(view);
				ChangeSelectAllButtonTextLabel(view);
				cmdSave.Enabled = true;
				_isDirty = true;
			}
			else
			{
				SetReassignToBlank(view);
				ChangeSelectAllButtonTextLabel(view);
				cmdSave.Enabled = false;
				_isDirty = false;
			}
		}

		private void ChangeSelectAllButtonTextLabel(GridView p_gridview)
		{
			// For example, 4 selected of 4 gives "Unselect All" and 3 of 4 gives "Select All"; an
			// empty grid (0 of 0) also gives "Unselect All".
			cmdSelectAll.Text = (p_gridview.SelectedRowsCount == p_gridview.DataRowCount) ? "Unselect All" : "Select All";
		}

		/// <summary>
		/// If the focused row is not ticked, its reassignment is reset to 0, the "&lt;blank&gt;"
		/// entry.
		/// </summary>
		private void SetReassignToBlank(GridView p_gridview)
		{
			if (!IsUnassignRowCheck(p_gridview, p_gridview.FocusedRowHandle))
			{
				p_gridview.SetRowCellValue(p_gridview.FocusedRowHandle, p_gridview.Columns["ReAssignedTo"], 0);
			}
		}

		private bool IsUnassignRowCheck(GridView view, int row)
		{
			DevExpress.XtraGrid.Columns.GridColumn colSelected = view.Columns["Selected"];
			// The cast needs a bool in the cell; a null value would throw.
			return (bool)view.GetRowCellValue(row, colSelected);
		}

		/// <summary>
		/// Chooses the action from the button's caption. Unselecting resets each selected row's
		/// reassignment to 0 before clearing its selection.
		/// </summary>
		private void cmdSelectAll_Click(object sender, System.EventArgs e)
		{
			if (cmdSelectAll.Text == "Select All")
			{
				cmdSelectAll.Text = "Unselect All";
				gridUnAssignView.SelectAll();
				cmdSave.Enabled = true;
			}
			else
			{
				cmdSelectAll.Text = "Select All";

				if (gridUnAssignView.SelectedRowsCount > 0)
				{
					foreach (int rowIndex in gridUnAssignView.GetSelectedRows())
					{
						gridUnAssignView.SetRowCellValue(rowIndex, gridUnAssignView.Columns["ReAssignedTo"], 0);
						gridUnAssignView.UnselectRow(rowIndex);
					}
				}

				cmdSave.Enabled = false;
			}
		}

		/// <summary>
		/// One grid row; ReAssignedTo holds a UserID from the lookup list, where 0 means none.
		/// </summary>
		public class GridUnAssignRecord
		{
			public GridUnAssignRecord(int clientNo, string clientName, string assignedFrom, int reassignTo, bool selected)
			{
				ClientNo = clientNo;
				ClientName = clientName;
				UnAssignedFrom = assignedFrom;
				ReAssignedTo = reassignTo;
				Selected = selected;
			}

			public int _tempAssignedToID { get; set; }
			public int TempAssignedToID
			{
				get
				{
					return _tempAssignedToID;
				}
				set
				{
					_tempAssignedToID = value;
				}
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

			public string _unassignedfrom { get; set; }
			public string UnAssignedFrom
			{
				get
				{
					return _unassignedfrom;
				}
				set
				{
					_unassignedfrom = value;
				}
			}

			public int _reassignedTo { get; set; }
			public int ReAssignedTo
			{
				get
				{
					return _reassignedTo;
				}
				set
				{
					_reassignedTo = value;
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
		/// Replaces only the customization form's column caption; every other string comes from the
		/// base localizer.
		/// </summary>
		public class CustomGridLocalizer : DevExpress.XtraGrid.Localization.GridLocalizer
		{
			public override string GetLocalizedString(DevExpress.XtraGrid.Localization.GridStringId id)
			{
				if (id == DevExpress.XtraGrid.Localization.GridStringId.CustomizationFormColumns)
				{
					return "Unassign";
				}

				return base.GetLocalizedString(id);
			}
		}

		public class ReAssignedClientsTo
		{
			public string UserName { get; set; }
			public int UserID { get; set; }
		}

		public virtual void cmdSave_Click(object sender, System.EventArgs e)
		{
			if (SaveClicked != null)
			{
				SaveClicked(sender, e);
			}
			else
			{
				throw new System.InvalidOperationException("Corvex - Save Click Not Implemented");
			}
		}

		/// <summary>
		/// If nothing subscribes to CancelClicked, clicking Cancel throws.
		/// </summary>
		public virtual void cmdCancel_Click(object sender, System.EventArgs e)
		{
			if (CancelClicked != null)
			{
				CancelClicked(sender, e);
			}
			else
			{
				throw new System.InvalidOperationException("Corvex - Cancel Click Not Implemented");
			}
		}

		/// <summary>
		/// The bottom panel and its buttons stay visible.
		/// </summary>
		public void HideUnAssignClientsControl()
		{
			GridUnAssign.Visible = false;
			lblTitle.Visible = false;
			lblInstructionText.Visible = false;

			lblFind.Visible = false;
			searchControl1.Visible = false;
		}

		public void SetInstructionText(string InstructionText)
		{
			lblInstructionText.Text = InstructionText;
		}

		public void SetTitleText(string titleText)
		{
			lblTitle.Text = titleText;
		}

		public void SetGridColumnTitle(string columnName, string columnTitle)
		{
			if (gridUnAssignView.Columns[columnName] != null)
			{
				gridUnAssignView.Columns[columnName].Caption = columnTitle;
			}
		}

		/// <summary>
		/// Rows alternate between two colours by isOdd; any exception while styling is ignored.
		/// </summary>
		protected override void GridView_RowStyle(GridView gridView, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e, int row, bool isOdd)
		{
			try
			{
				e.Appearance.ForeColor = System.Drawing.Color.Black;
				e.Appearance.BackColor = isOdd ? Colours.RPEDarkWhite : Colours.RPELightWhite;
			}
			catch
			{
				;
			}
		}

		/// <summary>
		/// Keeps focus on the Selected column whenever the row changes, so keyboard moves land on
		/// the check cell.
		/// </summary>
		protected override void GridView_FocusedRowChanged(GridView gridView, int row)
		{
			if (gridView.FocusedColumn != colSelected)
			{
				gridView.FocusedColumn = colSelected;
			}
		}

		/// <summary>
		/// Every interval milliseconds (500 by default) the tick copies _progressMessage to the
		/// panel, so a later change to the message shows on the next tick. Each call creates a new
		/// timer, so pair each call with one StopProgressTimer.
		/// </summary>
		protected void StartProgressTimer(string progressMessage, int interval = 500)
		{
			IsBusy = true;
			_progressMessage = progressMessage;
			ShowProgress(pnlProgress, pnlBottom, _progressMessage);
			_tmrProgress = new System.Windows.Forms.Timer();
			_tmrProgress.Interval = interval;
			_tmrProgress.Enabled = true;
			_tmrProgress.Tick += new System.EventHandler(tmrProgress_Tick);
			cmdSave.Enabled = false;
		}

		protected void StopProgressTimer()
		{
			_tmrProgress.Enabled = false;
			_tmrProgress.Tick -= new System.EventHandler(tmrProgress_Tick);
			_tmrProgress = null;
			// Save is turned back on whatever the grid's selection is.
			cmdSave.Enabled = true;
			IsBusy = false;
		}

		private void tmrProgress_Tick(object sender, System.EventArgs e)
		{
			UpdateProgress();
		}

		protected virtual void UpdateProgress()
		{
			pnlProgress.Description = _progressMessage;
		}

		/// <summary>
		/// Shows "Cancelling ..." at once instead of waiting for a tick; the timer keeps running.
		/// </summary>
		protected virtual void CancelProgress()
		{
			cmdCancel.Enabled = false;
			IsBusy = false;
			_progressMessage = "Cancelling ...";
			UpdateProgress();
		}

		protected virtual void ShowOverwriteDialog(ref bool stopUpdate, ref bool updateAll, ref bool update, string item, string clientName, string itemName = "")
		{
			var settings = new DaltaRen.Data.Models.OverwriteSettings(item, clientName, itemName);
			GenericOverwriteForm overwrite = new GenericOverwriteForm(ref settings);
			overwrite.ShowDialog();
			// Cancel or CloseWindow stops the update. OverwriteAll sets both updateAll and update,
			// and OverwriteOne sets only update; any other result leaves all three false.
			stopUpdate = ((settings.Result == DaltaRen.Data.Models.Enums.OverwriteResult.Cancel) || (settings.Result == DaltaRen.Data.Models.Enums.OverwriteResult.CloseWindow));
			updateAll = (settings.Result == DaltaRen.Data.Models.Enums.OverwriteResult.OverwriteAll);
			update = ((updateAll) || (settings.Result == DaltaRen.Data.Models.Enums.OverwriteResult.OverwriteOne));
			overwrite.Dispose();
			overwrite = null;
		}
	}
}
