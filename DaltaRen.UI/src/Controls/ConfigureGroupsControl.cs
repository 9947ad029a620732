/*
 * Lets a user edit which companies belong to each company group, with an add/edit strip for
 * choosing the group and two list boxes for its companies. The left list shows available companies
 * that are outside the group, and the right list shows the group's members. Companies move between
 * the lists by the arrow buttons, by double-click or by drag and drop. Each move changes only
 * in-memory lists until a save hands the whole membership to the controller. On save, the
 * membership is compared with a snapshot taken at load time, and one audit row is written for each
 * company added or removed. availableCompanies must be loaded before a group's members, because
 * the members shown on the right are filtered against it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DaltaRen.UI.Controller;
using DaltaRen.Data.Models;
using DaltaRen.Data.Interfaces;
using DaltaRen.UI.Controls.Base;
using DaltaRen.UI.Controls.EventArguments;
using DaltaRen.UI.Controls.Utility;
using DevExpress.XtraGrid.Views.Grid;
using DaltaRen.UI.Components;
using System.Drawing;
using DaltaRen.Business.Utility;
using DaltaRen.UI.Invocation;
using System.Data.OleDb;
using DaltaRen.UI.Audit;

namespace DaltaRen.UI.Controls
{
	public class ConfigureGroupsControl : BureauUserControl
	{
		/// <summary>
		/// Equals the index the list boxes report when no item is selected or under the pointer;
		/// OnNoSave also compares a group ID with it.
		/// </summary>
		const int notSelected = -1;
		private ClientGroupsController controller = new ClientGroupsController();
		/// <summary>
		/// The group being shown or edited; it is set by the add/edit events and by
		/// SetupAddEditGroupsControl, and it can be null when no groups exist.
		/// </summary>
		private CompanyGroup currentGroup;
		/// <summary>
		/// Set by OnCopy and cleared by the next OnAdd, which then skips reloading members so the
		/// copied group is saved with the membership currently in memory.
		/// </summary>
		private bool copiedCompany;
		/// <summary>
		/// The group ID whose members are loaded. It becomes 0 after a delete, and RefreshControl
		/// reloads only when it is nonzero.
		/// </summary>
		private int selectedGroupID;
		/// <summary>
		/// The working membership. MoveCompany edits it and the saves send it to the controller.
		/// </summary>
		List<Company> companiesInGroup = new List<Company>();
		/// <summary>
		/// Baseline from the last load, one CloneObject result per member; SaveChanges compares
		/// against it to build the audit rows.
		/// </summary>
		List<Company> companiesInGroupOrig = new List<Company>();
        /// <summary>
        /// Members shown in the right list: in-group companies that also appear in
        /// availableCompanies and are not CIS companies; the other members stay in companiesInGroup
        /// and are saved as they are.
        /// </summary>
        List<Company> accessibleCompaniesInGroup = new List<Company>();
		/// <summary>
		/// Backs the left list and is recomputed on every refresh; MoveCompany looks up the company
		/// being added here by ID.
		/// </summary>
		List<Company> companiesNotInGroup = new List<Company>();
		List<Company> availableCompanies = new List<Company>();
		/// <summary>
		/// The list box that last had a mouse press or move; the drop handlers compare it with
		/// themselves to ignore a drop back onto the same list.
		/// </summary>
		private DevExpress.XtraEditors.ListBoxControl Source;
		/// <summary>
		/// Point.Empty means no drag is armed, because the last press did not land on an item.
		/// </summary>
		private Point _dragStartPoint = Point.Empty;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.Views.Grid.GridView grdAllCompaniesView;
		private DevExpress.XtraGrid.Views.Grid.GridView grdSelectedCompaniesView;
		private DaltaRen.UI.Components.BureauSimpleButton cmdRemove;
		private System.Windows.Forms.BindingSource gridSelectedCompaniesBindingSource;
		private System.Windows.Forms.BindingSource gridAllCompaniesBindingSource;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraEditors.PanelControl pnlNavigation;
		private DevExpress.XtraEditors.PanelControl pnlButtons;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DaltaRen.UI.Controls.Utility.AddEditControl ctlAddEditGroups;
		private DevExpress.XtraEditors.LabelControl lblFind;
		private DevExpress.XtraEditors.SearchControl txtSearch;
		private DevExpress.XtraEditors.SearchControl txtSearch2;
		private DaltaRen.UI.Components.BureauSimpleButton cmdCancel;
		private DaltaRen.UI.Components.BureauSimpleButton cmdSave;
		private DaltaRen.UI.Components.BureauSimpleButton cmdAdd;
		private DevExpress.XtraEditors.LabelControl lblTitle;
		private DevExpress.XtraEditors.ListBoxControl lstCompanies;
		private DevExpress.XtraEditors.ListBoxControl lstSelectedCompanies;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblSelected;
		private DevExpress.XtraLayout.LayoutControl layoutControl2;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;

		public ConfigureGroupsControl(SelectionCriteria criteria)
			: base(criteria)
		{
			InitializeComponent();
		}

		#region Event Handlers

		private void cmdAdd_Click(object sender, EventArgs e)
		{
			MoveCompany(true);
		}

		private void cmdRemove_Click(object sender, EventArgs e)
		{
			MoveCompany(false);
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			SaveChanges();
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			CancelChanges();
		}

		/// <summary>
		/// Copies the text into the second search box, whose client is the right list, so one
		/// search text filters both lists.
		/// </summary>
		private void txtSearch_TextChanged(object sender, EventArgs e)
		{
			txtSearch2.Text = txtSearch.Text;
		}

		/// <summary>
		/// Archived members are drawn in italics; other members are drawn grey when the list is
		/// disabled and black otherwise. A selected row first gets a ControlLight fill. e.Item is
		/// cast to int and treated as the company ID.
		/// </summary>
		private void lstSelectedCompanies_DrawItem(Object sender, ListBoxDrawItemEventArgs e)
		{
			try
			{
				SuspendLayout();

				Brush selectedBrush = new SolidBrush(BackColor);
				Brush disabledSelectedBrush = SystemBrushes.FromSystemColor(SystemColors.ControlLight);
				Brush defaultTextBrush = new SolidBrush(SystemColors.WindowText);
				Brush disabledtextBrush = SystemBrushes.FromSystemColor(SystemColors.ControlDark);

				string text = (sender as ListBoxControl).GetItemText(e.Index);

				if ((e.State & DrawItemState.Selected) != 0)
				{
					e.Cache.FillRectangle(disabledSelectedBrush, e.Bounds);
				}

				if (IsArchivedCompany((int)e.Item))
				{
					Brush brush = (lstSelectedCompanies.Enabled) ? defaultTextBrush : disabledtextBrush;
					e.Cache.DrawString(text, new Font(e.Appearance.Font.Name, e.Appearance.Font.Size, FontStyle.Italic), brush, e.Bounds, e.Appearance.GetStringFormat());
					e.Handled = true;
					return;
				}
				else
				{
					if (!lstSelectedCompanies.Enabled)
					{
						e.Cache.DrawString(text, e.Appearance.Font, new SolidBrush(SystemColors.ButtonShadow), e.Bounds, e.Appearance.GetStringFormat());
						e.Handled = true;
						return;
					}
					else
					{
						e.Cache.DrawString(text, e.Appearance.Font, new SolidBrush(Color.Black), e.Bounds, e.Appearance.GetStringFormat());
						e.Handled = true;
						return;
					}
				}
			}
			catch { throw; }
			finally { ResumeLayout(false); }
		}

		/// <summary>
		/// A drag starts only once the pointer moves more than 5 pixels on either axis from the
		/// press point: a press at (10,10) then a move to (16,10) gives 6 &gt; 5 and starts it,
		/// while a move to (14,14) does not.
		/// </summary>
		private void lstCompanies_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Source = sender as ListBoxControl;
			//if the button state is Left and the point exists where the mouse if clicked
			if (e.Button == System.Windows.Forms.MouseButtons.Left && _dragStartPoint != Point.Empty)
			{
				//check to see if the mouse is in the desired rectangle area
				if (Math.Abs(e.X - _dragStartPoint.X) > 5 || Math.Abs(e.Y - _dragStartPoint.Y) > 5)
				{
					//the actual DragDrop process starts it's source as the current listbox
					Source.DoDragDrop(sender, DragDropEffects.Move);
				}
			}
		}

		/// <summary>
		/// Records the press point and clears it when the press missed every item, so a drag cannot
		/// start from empty space.
		/// </summary>
		private void lstCompanies_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Source = sender as ListBoxControl;
			_dragStartPoint = new Point(e.X, e.Y);
			int index = Source.IndexFromPoint(_dragStartPoint);
			if (index == notSelected)
				_dragStartPoint = Point.Empty;
		}

		private void lstCompanies_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			//while dragging, set the cursor to move
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// A drop coming from the right list removes that list's selected company. The object
		/// passed to DoDragDrop is not read; MoveCompany works from the current selection.
		/// </summary>
		private void lstCompanies_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (Source != lstCompanies)
			{
				MoveCompany(false);
			}
		}

		/// <summary>
		/// The EventArgs is cast to MouseEventArgs so that right-button double-clicks can be
		/// ignored.
		/// </summary>
		private void lstCompanies_DoubleClick(object sender, EventArgs e)
		{
			//Add items to the group if the user double clicks.
			if (((MouseEventArgs)e).Button != MouseButtons.Right)
			{ cmdAdd_Click(sender, e); }
		}

        private void lstSelectedCompanies_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Source = sender as ListBoxControl;
            //if the button state is Left and the point exists where the mouse if clicked
            if (e.Button == System.Windows.Forms.MouseButtons.Left && _dragStartPoint != Point.Empty)
            {
                //check to see if the mouse is in the desired rectangle area
                if (Math.Abs(e.X - _dragStartPoint.X) > 5 || Math.Abs(e.Y - _dragStartPoint.Y) > 5)
                {
                    //the actual DragDrop process starts it's source as the current listbox
                    Source.DoDragDrop(sender, DragDropEffects.Move);
                }
            }
        }

		private void lstSelectedCompanies_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            //while dragging, set the cursor to move
            e.Effect = DragDropEffects.Move;
        }

        private void lstSelectedCompanies_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Source = sender as ListBoxControl;
            _dragStartPoint = new Point(e.X, e.Y);
            int index = Source.IndexFromPoint(_dragStartPoint);
            if (index == notSelected)
                _dragStartPoint = Point.Empty;
        }

        /// <summary>
        /// A drop coming from the left list adds that list's selected company to the group.
        /// </summary>
        private void lstSelectedCompanies_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (Source != lstSelectedCompanies)
            {
                MoveCompany(true);
            }
        }

        private void lstSelectedCompanies_DoubleClick(object sender, EventArgs e)
        {
            //Remove items from the group if the user double clicks.
            if (((MouseEventArgs)e).Button != MouseButtons.Right)
            { MoveCompany(false); }
        }

		/// <summary>
		/// e.Item carries the newly added group. For a plain add, its members are reloaded from the
		/// store; for a copy, the in-memory lists are kept. Either way the group is then saved and
		/// the group list is re-sorted. Save and Cancel are then turned off and the other controls
		/// enabled again.
		/// </summary>
		private void AddEditGroups_OnAdd(object sender, AddEditEventArgs e)
		{
			if (sender is AddEditControl)
			{
				if (e.Item != null)
				{
					currentGroup = (CompanyGroup)e.Item;

					if (!copiedCompany)
						LoadSelectedGroupDetails();
					else
						copiedCompany = false;

					SaveChanges();
					ReOrderGroupsList();

				}
				DisableControls(false, this, sender as AddEditControl);

				//Need to disable companies if they move the group to another view
				if (lstSelectedCompanies.ItemCount == 0)
					cmdRemove.Enabled = false;
				SetFormDirtyState(false);
			}

		}

		/// <summary>
		/// When the control reports both EditMode and AddMode, the members of e.Item are reloaded,
		/// which drops any company moves made during the add. The copy flag is always cleared.
		/// </summary>
		private void AddEditGroups_OnCancel(object sender, AddEditEventArgs e)
		{
			if (sender is AddEditControl)
			{
				AddEditControl control = sender as AddEditControl;
				copiedCompany = false;
				if (control.EditMode && control.AddMode)
				{
					currentGroup = (CompanyGroup)e.Item;
					LoadSelectedGroupDetails();
				}
				DisableControls(false, this, control);
				SetFormDirtyState(false);
			}
		}

		/// <summary>
		/// Passes the current group back to the add/edit control through e.Item, and flags the copy
		/// so the next OnAdd keeps the current membership.
		/// </summary>
		private void AddEditGroups_OnCopy(object sender, AddEditEventArgs e)
		{
			if (sender is AddEditControl)
			{
				e.Item = currentGroup;
				copiedCompany = true;
			}
		}

		/// <summary>
		/// After the controller deletes the group, the whole add/edit control is rebuilt from the
		/// store.
		/// </summary>
		private void AddEditGroups_OnDelete(object sender, AddEditEventArgs e)
		{
			if ((sender is AddEditControl) && (e.Item != null))
			{
				CompanyGroup group = (CompanyGroup)e.Item;
				DeleteGroup(group);

				AddEditControl control = (AddEditControl)sender;
				DisableControls(false, this, control);
				SetupAddEditGroupsControl();
			}
		}

		/// <summary>
		/// A plain add, unlike a copy, starts from empty membership lists so the new group has no
		/// members. Every control except the add/edit control is disabled until the edit ends, and
		/// the screen is marked dirty.
		/// </summary>
		private void AddEditGroups_OnEditing(object sender, AddEditEventArgs e)
		{
			if (sender is AddEditControl)
			{
				AddEditControl control = (AddEditControl)sender;
				if (control.AddMode && !control.CopyMode)
				{
					companiesInGroup = new List<Company>();
					accessibleCompaniesInGroup = new List<Company>();
					RefreshGroupLists(null);
				}

				DisableControls(true, this, control);
				currentGroup = (CompanyGroup)e.Item;
				SetFormDirtyState(true);
				ctlAddEditGroups.Focus();

			}
		}

		/// <summary>
		/// Persists e.Item with the working membership straight through the controller, then
		/// re-sorts the group list by name and re-enables the controls.
		/// </summary>
		private void AddEditGroups_OnSave(object sender, AddEditEventArgs e)
		{
			if (sender is AddEditControl)
			{
				if (e.Item != null)
				{
					CompanyGroup group = (CompanyGroup)e.Item;
					controller.SaveGroup(group, companiesInGroup);
					SetFormDirtyState(false);
				}

				ReOrderGroupsList();

				AddEditControl control = (AddEditControl)sender;
				DisableControls(false, this, control);
				SetFormDirtyState(false);
			}
		}

		/// <summary>
		/// Selecting another group reloads both lists for it.
		/// </summary>
		private void AddEditGroups_OnSelectedItemChanged(object sender, AddEditEventArgs e)
		{
			if (e.Item != null)
			{
				currentGroup = (CompanyGroup)e.Item;
				if (currentGroup != null)
					LoadSelectedGroupDetails();
			}
		}

		/// <summary>
		/// Lets the add/edit control ask whether this screen has unsaved changes.
		/// </summary>
		private void AddEditGroups_OnCheckParentDirty(object sender, AddEditEventArgs e)
		{
			e.IsDirty = _isDirty;
		}

		/// <summary>
		/// The user chose not to save, so the members are reloaded from the store unless the
		/// current group's ID is notSelected.
		/// </summary>
		private void AddEditGroups_OnNoSave(object sender, AddEditEventArgs e)
		{
			if (currentGroup.ID != notSelected)
				LoadSelectedGroupDetails();
			SetFormDirtyState(false);
		}

		#endregion

		/// <summary>
		/// Walks the control tree recursively. Subtrees under an AddEditControl are neither changed
		/// nor entered, and a control named "pnlAddEdit" always stays enabled; every other control
		/// gets Enabled set to !disable.
		/// </summary>
		private void DisableControls(bool disable, Control controlParam, Control controlToIgnore)
		{
			foreach (Control subControl in controlParam.Controls)
			{
				if (!(subControl is AddEditControl))
				{
					if (subControl.Name != "pnlAddEdit")
					{
						subControl.Enabled = !disable;
					}
					else
						subControl.Enabled = true;
					DisableControls(disable, subControl, controlToIgnore);
				}
			}
		}

		/// <summary>
		/// Rejects the save when more than one item has the current item's Name; the current item
		/// counts itself, so items "A", "B", "A" with "A" current give a count of 2.
		/// </summary>
		public override bool SaveChanges()
		{
			if (ctlAddEditGroups.Items.Where(i => i.Name == ctlAddEditGroups.CurrentItem.Name).Count() > 1)
			{
				MessageBox.Show("Cannot have duplicate Group Name", "Duplicate Group Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			List<Company> compAdded = new List<Company>();
			List<Company> compDeleted = new List<Company>();
			// Members are matched by lower-cased FullName, not by ID. With original {Acme, Beta}
			// and working {acme, Gamma}, Beta is recorded as removed and Gamma as added, and Acme
			// counts as unchanged.
			foreach (Company comp in companiesInGroupOrig)
			{
				if (companiesInGroup.Find(comp2 => comp.FullName.ToLower() == comp2.FullName.ToLower()) == null)
				{
					compDeleted.Add(comp);
				}
			}
			foreach (Company comp in companiesInGroup)
			{
				if (companiesInGroupOrig.Find(comp2 => comp.FullName.ToLower() == comp2.FullName.ToLower()) == null)
				{
					compAdded.Add(comp);
				}
			}
			// The full membership is saved first, then the audit rows are written.
			controller.SaveGroup(currentGroup, companiesInGroup);

            // One connection serves every audit row and is disposed when the block ends.
            using (OleDbConnection connection = ConnectionHelper.GetConnection(InvocationProperties.InvocationProviderCategories.DashboardLog))
            {
                if (compAdded != null && compAdded.Count > 0)
                    foreach (Company c in compAdded)
                    {
                        Audit.Audit a = new Audit.Audit();
                        // Added companies use action 1 and removed ones use action 2 (set below).
                        // Both kinds carry the group name as metadata, plus client-name and
                        // group-name data entries.
                        a.AuditTypeID = 1;
                        a.AuditActionID = 1;
                        a.Metadata = currentGroup.Name;
                        a.Data.Add(new Audit.AuditData() { AuditID = -1, AuditField = "clientname", AuditFrom = c.FullName });
                        a.Data.Add(new Audit.AuditData() { AuditID = -1, AuditField = "groupname", AuditFrom = currentGroup.Name });
                        a.Save(connection);
                    }
                if (compDeleted != null && compDeleted.Count > 0)
                    foreach (Company c in compDeleted)
                    {
                        Audit.Audit a = new Audit.Audit();
                        a.AuditTypeID = 1;
                        a.AuditActionID = 2;
                        a.Metadata = currentGroup.Name;
                        a.Data.Add(new Audit.AuditData() { AuditID = -1, AuditField = "clientname", AuditFrom = c.FullName });
                        a.Data.Add(new Audit.AuditData() { AuditID = -1, AuditField = "groupname", AuditFrom = currentGroup.Name });
                        a.Save(connection);
                    }
            }

			// Reloading from the store also resets the baseline, so the next save compares against
			// what was just saved.
			selectedGroupID = currentGroup.ID;
			LoadSelectedGroupDetails();
			SetFormDirtyState(false);
			return true;
		}

		/// <summary>
		/// _isLoading is cleared only after the group control and both lists are built.
		/// </summary>
		private void ConfigureGroupsControl_Load(object sender, EventArgs e)
		{
			SetupAddEditGroupsControl();
			//Need to do this when control loads for the first time
			_isLoading = false;
		}

		/// <summary>
		/// Reloads the groups from the controller and lists them sorted by Name. If the controller
		/// yields null it returns early and leaves the lists as they were. With no current item,
		/// the control switches to add-only mode and every other control is disabled.
		/// </summary>
		private void SetupAddEditGroupsControl()
		{
			SetHelpKeyword("Groups.htm");

			controller.PopulateGroups();

			if (controller.CompanyGroups == null)
				return;

			List<CompanyGroup> activeGroups = new List<CompanyGroup>();
			activeGroups = controller.CompanyGroups.OrderBy(c => c.Name).ToList();

			ctlAddEditGroups.Items = activeGroups.ToList<IAddEditItem>();
			ctlAddEditGroups.ItemDescription = "Group";
			ctlAddEditGroups.ItemType = typeof(CompanyGroup);
			currentGroup = (CompanyGroup)ctlAddEditGroups.CurrentItem;

			//Need to put the control in Add mode if there is no item
			if (currentGroup == null)
			{
				currentGroup = (CompanyGroup)ctlAddEditGroups.CurrentItem;
				ctlAddEditGroups.SetAddOnlyMode(true);
				AddEditControl control = this.ctlAddEditGroups;
				DisableControls(true, this, control);
			}
			LoadGroupDetails();

			Focus();
		}

		/// <summary>
		/// Available companies are loaded first, because PopulateCompaniesInGroup filters the
		/// members against them.
		/// </summary>
		private void LoadGroupDetails()
		{
			PopulateAllAvailableCompanies();
			LoadSelectedGroupDetails();
			SetFormDirtyState(false);
		}

		private void LoadSelectedGroupDetails()
		{
			PopulateCompaniesInGroup();
			RefreshGroupLists(null);
		}

		/// <summary>
		/// The right list is bound before the left one, because the left-list refresh updates the
		/// count label from lstSelectedCompanies.ItemCount.
		/// </summary>
		private void RefreshGroupLists(Company selectedCompany = null)
		{
			PopulateSelectedGroupCompanies(selectedCompany);
			PopulateAvailableGroupCompanies(selectedCompany);
			SetGroupNavigationState();
		}

		/// <summary>
		/// Keeps only available companies whose ID is not in the group and that are neither CIS nor
		/// archived. Entries read "FullName (ID)", for example "Acme Ltd (42)", sorted by FullName.
		/// After a move, the moved company is selected if it is in this list; otherwise the old
		/// index is restored, so after adding the item at index 3, the next company takes index 3
		/// and is selected.
		/// </summary>
		private void PopulateAvailableGroupCompanies(Company selectedCompany = null)
		{
			int selectedIndex = lstCompanies.SelectedIndex;

			//Not going to populate the controller or check security as i'm already passing through a list of companies
			//to choose from based on security.
			companiesNotInGroup = availableCompanies.Where(c => !companiesInGroup.Any(y => y.ID == c.ID) && c.CISCompany == false && c.Archived == false).ToList();

			var companiesNotInGroupDg = companiesNotInGroup.Select(c => new dg<string, int, string>(string.Format("{0} ({1})", c.FullName, c.ID), c.ID, c.FullName)).OrderBy(c => c.FullName).ToList();

			lstCompanies.DataSource = companiesNotInGroupDg;
			lstCompanies.DisplayMember = "Displayed";
			lstCompanies.ValueMember = "ID";

			if (selectedCompany != null)
			{
				lstCompanies.SelectedIndex = companiesNotInGroupDg.FindIndex(x => x != null && x.ID == selectedCompany.ID);
				if (lstCompanies.SelectedIndex == notSelected)
					lstCompanies.SelectedIndex = selectedIndex;
			}

			lstCompanies.Refresh();

			UpdateSelectedClientsCount();
		}

		private void PopulateSelectedGroupCompanies(Company selectedCompany = null)
		{
			int selectedIndex = lstSelectedCompanies.SelectedIndex;

			// Each entry is built from the "FullName (ID)" text, the ID and the FullName, and
			// entries are ordered by FullName. The selection is restored the same way as in the
			// left list.
			var selectedGroupsDg = accessibleCompaniesInGroup.Select(c => new dg<string, int, string>(string.Format("{0} ({1})", c.FullName, c.ID), c.ID, c.FullName)).OrderBy(c => c.FullName).ToList<dg<string, int, string>>();

			lstSelectedCompanies.DataSource = selectedGroupsDg;
			lstSelectedCompanies.DisplayMember = "Displayed";
			lstSelectedCompanies.ValueMember = "ID";

			if (selectedCompany != null)
			{
				lstSelectedCompanies.SelectedIndex = selectedGroupsDg.FindIndex(x => x != null && x.ID == selectedCompany.ID);
				if (lstSelectedCompanies.SelectedIndex == notSelected)
					lstSelectedCompanies.SelectedIndex = selectedIndex;
			}

			lstSelectedCompanies.Refresh();
		}

		/// <summary>
		/// Override entry point that does the same work as the Load handler.
		/// </summary>
		public override void LoadControl()
		{
			SetHelpKeyword("Groups.htm");
			SetupAddEditGroupsControl();
			_isLoading = false;
			Focus();
		}

		private void PopulateAllAvailableCompanies()
		{
			availableCompanies = controller.PopulateAvailableCompanies(SelectionCriteria);
		}

		/// <summary>
		/// When currentGroup is null, the earlier selectedGroupID is used, for example 0 after a
		/// delete. The baseline is rebuilt from a CloneObject of each member so that later edits to
		/// the working list leave it alone.
		/// </summary>
		private void PopulateCompaniesInGroup()
		{
			if (currentGroup != null)
				selectedGroupID = currentGroup.ID;
			companiesInGroup = controller.PopulateCompanyGroupCompanies(selectedGroupID);
			companiesInGroupOrig = new List<Company>();
			if (companiesInGroup != null && companiesInGroup.Count > 0)
				foreach (Company c in companiesInGroup)
				{
					companiesInGroupOrig.Add(c.CloneObject());
				}
            accessibleCompaniesInGroup = companiesInGroup.Where(c => availableCompanies.Any(a => a.ID == c.ID) && !c.CISCompany).ToList();
		}

		/// <summary>
		/// An add needs a selection in the left list and a remove needs one in the right list; with
		/// neither, the lists are still refreshed and the screen is marked dirty. Single throws
		/// unless the ID matches exactly one company. A remove drops every entry with that ID from
		/// both membership lists.
		/// </summary>
		private void MoveCompany(bool addToCompanyGroupList = false)
		{
			Company companyBeingMoved = null;
			//Need to move the Company to/from the list of companies within a group
            if (addToCompanyGroupList && lstCompanies.SelectedIndex != notSelected)
			{
				dynamic company = lstCompanies.SelectedItem;

				companyBeingMoved = companiesNotInGroup.Single(c => c.ID == company.ID);
				companiesInGroup.Add(companyBeingMoved);
                accessibleCompaniesInGroup.Add(companyBeingMoved);
			}
			else if (!addToCompanyGroupList && lstSelectedCompanies.SelectedIndex != notSelected)
			{
				dynamic company = lstSelectedCompanies.SelectedItem;

				companyBeingMoved = companiesInGroup.Single(c => c.ID == company.ID);
                companiesInGroup.RemoveAll(c => c.ID == company.ID);
				accessibleCompaniesInGroup.RemoveAll(c => c.ID == company.ID);
			}

			RefreshGroupLists(companyBeingMoved);

			SetFormDirtyState(true);
		}

		/// <summary>
		/// Each arrow button is enabled only while its source list has items.
		/// </summary>
		private void SetGroupNavigationState()
		{
			cmdAdd.Enabled = (lstCompanies.ItemCount > 0);
			cmdRemove.Enabled = (lstSelectedCompanies.ItemCount > 0);
		}

		/// <summary>
		/// For example, three members give "3 Selected Client(s)".
		/// </summary>
		private void UpdateSelectedClientsCount()
		{
			lblSelected.Text = string.Format("{0} Selected Client(s)", lstSelectedCompanies.ItemCount);
		}

		private void MoveTaskDragDrop(bool addCompanyToSelected, Company companyToMove)
		{
			SetFormDirtyState(true);
			if (addCompanyToSelected)
			{
				companiesInGroup.Add(companyToMove);
			}
			else
			{
				MoveCompany(false);
			}
		}

		/// <summary>
		/// Abandons the add/edit control's pending edit and clears the base IsDirty flag.
		/// </summary>
		public override void AbandonChanges()
		{
			ctlAddEditGroups.AbandonEdit();
			IsDirty = false;
		}

		/// <summary>
		/// On Yes, everything is rebuilt from the store, which drops all unsaved moves and edits.
		/// </summary>
		private void CancelChanges()
		{
			DialogResult result = MessageBox.Show("Do you want to discard unsaved changes?", "Cancel Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (result == DialogResult.Yes)
			{
				SetFormDirtyState(false);
				SetupAddEditGroupsControl();
			}
		}

		/// <summary>
		/// selectedGroupID is set to 0, so RefreshControl will not reload the deleted group.
		/// </summary>
		private void DeleteGroup(CompanyGroup group)
		{
			controller.DeleteGroup(group);
			ctlAddEditGroups.CurrentItem = null;
			selectedGroupID = 0;
		}

		#region ChangesMethod

		/// <summary>
		/// Keeps the dirty flag and the Save and Cancel buttons in step; a clean screen cannot be
		/// saved or cancelled.
		/// </summary>
		private void SetFormDirtyState(bool state)
		{
			_isDirty = state;
			cmdSave.Enabled = state;
			cmdCancel.Enabled = state;
		}

		#endregion



		/// <summary>
		/// Single throws unless the ID occurs exactly once in companiesInGroup.
		/// </summary>
		private bool IsArchivedCompany(int companyID)
		{
			Company group = companiesInGroup.Single(c => c.ID == companyID);
			return group.Archived;
		}

		/// <summary>
		/// Re-sorting by Name puts a renamed group in its place, and currentGroup is passed along
		/// so it stays selected.
		/// </summary>
		private void ReOrderGroupsList()
		{
			List<IAddEditItem> groups = ctlAddEditGroups.Items;

			//Update the group name if required
			groups = groups.OrderBy(c => c.Name).ToList();
			ctlAddEditGroups.RefreshItems(groups, currentGroup);
		}

		/// <summary>
		/// Reloads the available companies and members only when a group ID is set.
		/// </summary>
		public override void RefreshControl()
		{
			if (selectedGroupID != 0)
			{
				LoadGroupDetails();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and wires every handler. The table layout splits its width into 46.354
		/// + 7.292 + 46.354 = 100 percent: two equal lists with the arrow panel between them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureGroupsControl));
			DevExpress.XtraLayout.ColumnDefinition columnDefinition1 = new DevExpress.XtraLayout.ColumnDefinition();
			DevExpress.XtraLayout.ColumnDefinition columnDefinition2 = new DevExpress.XtraLayout.ColumnDefinition();
			DevExpress.XtraLayout.ColumnDefinition columnDefinition3 = new DevExpress.XtraLayout.ColumnDefinition();
			DevExpress.XtraLayout.RowDefinition rowDefinition1 = new DevExpress.XtraLayout.RowDefinition();
			this.grdAllCompaniesView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.grdSelectedCompaniesView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.cmdRemove = new DaltaRen.UI.Components.BureauSimpleButton();
			this.gridSelectedCompaniesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gridAllCompaniesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.lstCompanies = new DevExpress.XtraEditors.ListBoxControl();
			this.lstSelectedCompanies = new DevExpress.XtraEditors.ListBoxControl();
			this.pnlNavigation = new DevExpress.XtraEditors.PanelControl();
			this.cmdAdd = new DaltaRen.UI.Components.BureauSimpleButton();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
			this.cmdCancel = new DaltaRen.UI.Components.BureauSimpleButton();
			this.cmdSave = new DaltaRen.UI.Components.BureauSimpleButton();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.txtSearch = new DevExpress.XtraEditors.SearchControl();
			this.lblFind = new DevExpress.XtraEditors.LabelControl();
			this.ctlAddEditGroups = new DaltaRen.UI.Controls.Utility.AddEditControl();
			this.txtSearch2 = new DevExpress.XtraEditors.SearchControl();
			this.lblTitle = new DevExpress.XtraEditors.LabelControl();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblSelected = new System.Windows.Forms.Label();
			this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.grdAllCompaniesView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdSelectedCompaniesView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSelectedCompaniesBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridAllCompaniesBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstCompanies)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstSelectedCompanies)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlNavigation)).BeginInit();
			this.pnlNavigation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSearch2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
			this.layoutControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlProgress
			// 
			this.pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pnlProgress.Appearance.Options.UseBackColor = true;
			this.hlpHelp.SetHelpNavigator(this.pnlProgress, System.Windows.Forms.HelpNavigator.Topic);
			this.hlpHelp.SetShowHelp(this.pnlProgress, true);
			this.pnlProgress.Size = new System.Drawing.Size(822, 692);
			// 
			// imgListCancel
			// 
			this.imgListCancel.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListCancel.ImageStream")));
			this.imgListCancel.Images.SetKeyName(0, "82641-cancel-v1.png");
			this.imgListCancel.Images.SetKeyName(1, "82641-cancel-disabled-v1.png");
			// 
			// imgListSave
			// 
			this.imgListSave.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSave.ImageStream")));
			this.imgListSave.Images.SetKeyName(0, "82641-save-v1.png");
			this.imgListSave.Images.SetKeyName(1, "82641-save-disabled-v1.png");
			// 
			// imgListLeftArrow
			// 
			this.imgListLeftArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListLeftArrow.ImageStream")));
			this.imgListLeftArrow.Images.SetKeyName(0, "82643-left-arrow-v3.png");
			this.imgListLeftArrow.Images.SetKeyName(1, "82643-left-arrow-disabled-v3.png");
			// 
			// imgListRightArrow
			// 
			this.imgListRightArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListRightArrow.ImageStream")));
			this.imgListRightArrow.Images.SetKeyName(0, "82643-right-arrow-v3.png");
			this.imgListRightArrow.Images.SetKeyName(1, "82643-right-arrow-disabled-v3.png");
			// 
			// imgListBack
			// 
			this.imgListBack.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListBack.ImageStream")));
			this.imgListBack.Images.SetKeyName(0, "82641-back-v2.png");
			// 
			// imgListUpArrow
			// 
			this.imgListUpArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListUpArrow.ImageStream")));
			this.imgListUpArrow.Images.SetKeyName(0, "83643-move-task-up-disabled-v3.png");
			this.imgListUpArrow.Images.SetKeyName(1, "83643-move-task-up-v3.png");
			// 
			// imgListDownArrow
			// 
			this.imgListDownArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListDownArrow.ImageStream")));
			this.imgListDownArrow.Images.SetKeyName(0, "83643-move-task-down-v3.png");
			this.imgListDownArrow.Images.SetKeyName(1, "83643-move-task-down-disabled-v3.png");
			// 
			// imgListMarkComplete
			// 
			this.imgListMarkComplete.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListMarkComplete.ImageStream")));
			this.imgListMarkComplete.Images.SetKeyName(0, "82643-mark-task-complete-v1.png");
			this.imgListMarkComplete.Images.SetKeyName(1, "82643-mark-task-complete-disabled-v1.png");
			// 
			// imgListMarkNotRequired
			// 
			this.imgListMarkNotRequired.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListMarkNotRequired.ImageStream")));
			this.imgListMarkNotRequired.Images.SetKeyName(0, "82643-mark-task-not-required-v1.png");
			this.imgListMarkNotRequired.Images.SetKeyName(1, "82643-mark-task-not-required-disabled-v1.png");
			// 
			// imgListRun
			// 
			this.imgListRun.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListRun.ImageStream")));
			this.imgListRun.Images.SetKeyName(0, "83644-run-v1.png");
			this.imgListRun.Images.SetKeyName(1, "83644-run-disabled-v1.png");
			// 
			// imgListApplyToClients
			// 
			this.imgListApplyToClients.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListApplyToClients.ImageStream")));
			this.imgListApplyToClients.Images.SetKeyName(0, "83643-apply-to-clients-v1.png");
			this.imgListApplyToClients.Images.SetKeyName(1, "83643-apply-to-clients-disabled-v1.png");
			// 
			// hlpHelp
			// 
			this.hlpHelp.HelpNamespace = "C:\\Program Files\\Microsoft Visual Studio 11.0\\Common7\\IDE\\HelpFiles\\Bureau_Efficiencies.chm";
			// 
			// grdAllCompaniesView
			// 
			this.grdAllCompaniesView.Name = "grdAllCompaniesView";
			// 
			// grdSelectedCompaniesView
			// 
			this.grdSelectedCompaniesView.Name = "grdSelectedCompaniesView";
			// 
			// cmdRemove
			// 
			this.cmdRemove.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cmdRemove.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.cmdRemove.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.cmdRemove.Image = ((System.Drawing.Image)(resources.GetObject("cmdRemove.Image")));
			this.cmdRemove.ImageIndex = 0;
			this.cmdRemove.ImageList = this.imgListLeftArrow;
			this.cmdRemove.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.cmdRemove.Location = new System.Drawing.Point(5, 213);
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.Size = new System.Drawing.Size(42, 37);
			this.cmdRemove.TabIndex = 2;
			this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
			// 
			// layoutControl1
			// 
			this.layoutControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.layoutControl1.Controls.Add(this.lstCompanies);
			this.layoutControl1.Controls.Add(this.lstSelectedCompanies);
			this.layoutControl1.Controls.Add(this.pnlNavigation);
			this.layoutControl1.Location = new System.Drawing.Point(20, 120);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1070, 220, 450, 400);
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new System.Drawing.Size(783, 476);
			this.layoutControl1.TabIndex = 46;
			this.layoutControl1.Text = "layoutControl1";
			// 
			// lstCompanies
			// 
			this.lstCompanies.AllowDrop = true;
			this.lstCompanies.Cursor = System.Windows.Forms.Cursors.Default;
			this.lstCompanies.Location = new System.Drawing.Point(2, 2);
			this.lstCompanies.Name = "lstCompanies";
			this.lstCompanies.Size = new System.Drawing.Size(359, 472);
			this.lstCompanies.StyleController = this.layoutControl1;
			this.lstCompanies.TabIndex = 44;
			this.lstCompanies.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstCompanies_DragDrop);
			this.lstCompanies.DragOver += new System.Windows.Forms.DragEventHandler(this.lstCompanies_DragOver);
			this.lstCompanies.DoubleClick += new System.EventHandler(this.lstCompanies_DoubleClick);
			this.lstCompanies.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstCompanies_MouseDown);
			this.lstCompanies.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstCompanies_MouseMove);
			// 
			// lstSelectedCompanies
			// 
			this.lstSelectedCompanies.AllowDrop = true;
			this.lstSelectedCompanies.Cursor = System.Windows.Forms.Cursors.Default;
			this.lstSelectedCompanies.Location = new System.Drawing.Point(422, 2);
			this.lstSelectedCompanies.Name = "lstSelectedCompanies";
			this.lstSelectedCompanies.Size = new System.Drawing.Size(359, 472);
			this.lstSelectedCompanies.StyleController = this.layoutControl1;
			this.lstSelectedCompanies.TabIndex = 43;
			this.lstSelectedCompanies.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.lstSelectedCompanies_DrawItem);
			this.lstSelectedCompanies.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstSelectedCompanies_DragDrop);
			this.lstSelectedCompanies.DragOver += new System.Windows.Forms.DragEventHandler(this.lstSelectedCompanies_DragOver);
			this.lstSelectedCompanies.DoubleClick += new System.EventHandler(this.lstSelectedCompanies_DoubleClick);
			this.lstSelectedCompanies.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstSelectedCompanies_MouseDown);
			this.lstSelectedCompanies.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstSelectedCompanies_MouseMove);
			// 
			// pnlNavigation
			// 
			this.pnlNavigation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlNavigation.Controls.Add(this.cmdAdd);
			this.pnlNavigation.Controls.Add(this.cmdRemove);
			this.pnlNavigation.Location = new System.Drawing.Point(365, 2);
			this.pnlNavigation.Name = "pnlNavigation";
			this.pnlNavigation.Size = new System.Drawing.Size(53, 472);
			this.pnlNavigation.TabIndex = 42;
			// 
			// cmdAdd
			// 
			this.cmdAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cmdAdd.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.cmdAdd.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.cmdAdd.Image = ((System.Drawing.Image)(resources.GetObject("cmdAdd.Image")));
			this.cmdAdd.ImageIndex = 0;
			this.cmdAdd.ImageList = this.imgListRightArrow;
			this.cmdAdd.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.cmdAdd.Location = new System.Drawing.Point(5, 161);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(42, 35);
			this.cmdAdd.TabIndex = 3;
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem2,
            this.layoutControlItem1});
			this.layoutControlGroup1.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "Root";
			columnDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
			columnDefinition1.Width = 46.354239095165255D;
			columnDefinition2.SizeType = System.Windows.Forms.SizeType.Percent;
			columnDefinition2.Width = 7.291521809669494D;
			columnDefinition3.SizeType = System.Windows.Forms.SizeType.Percent;
			columnDefinition3.Width = 46.354239095165255D;
			this.layoutControlGroup1.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
            columnDefinition1,
            columnDefinition2,
            columnDefinition3});
			rowDefinition1.Height = 100D;
			rowDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
			this.layoutControlGroup1.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
            rowDefinition1});
			this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup1.Size = new System.Drawing.Size(783, 476);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.pnlNavigation;
			this.layoutControlItem3.Location = new System.Drawing.Point(363, 0);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.OptionsTableLayoutItem.ColumnIndex = 1;
			this.layoutControlItem3.Size = new System.Drawing.Size(57, 476);
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.lstSelectedCompanies;
			this.layoutControlItem2.Location = new System.Drawing.Point(420, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.OptionsTableLayoutItem.ColumnIndex = 2;
			this.layoutControlItem2.Size = new System.Drawing.Size(363, 476);
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.lstCompanies;
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(363, 476);
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
			this.pnlButtons.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
			this.pnlButtons.Appearance.Options.UseBackColor = true;
			this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlButtons.Controls.Add(this.cmdCancel);
			this.pnlButtons.Controls.Add(this.cmdSave);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 612);
			this.pnlButtons.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
			this.pnlButtons.LookAndFeel.UseDefaultLookAndFeel = false;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(822, 80);
			this.pnlButtons.TabIndex = 42;
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.cmdCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.cmdCancel.Appearance.ForeColor = System.Drawing.Color.White;
			this.cmdCancel.Appearance.Options.UseBackColor = true;
			this.cmdCancel.Appearance.Options.UseFont = true;
			this.cmdCancel.Appearance.Options.UseForeColor = true;
			this.cmdCancel.Appearance.Options.UseTextOptions = true;
			this.cmdCancel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.cmdCancel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.cmdCancel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.cmdCancel.AppearanceHovered.ForeColor = System.Drawing.Color.White;
			this.cmdCancel.AppearanceHovered.Options.UseForeColor = true;
			this.cmdCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
			this.cmdCancel.ImageIndex = 0;
			this.cmdCancel.ImageList = this.imgListCancel;
			this.cmdCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.cmdCancel.Location = new System.Drawing.Point(730, 10);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(89, 71);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdSave
			// 
			this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSave.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.cmdSave.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.cmdSave.Appearance.ForeColor = System.Drawing.Color.White;
			this.cmdSave.Appearance.Options.UseBackColor = true;
			this.cmdSave.Appearance.Options.UseFont = true;
			this.cmdSave.Appearance.Options.UseForeColor = true;
			this.cmdSave.Appearance.Options.UseTextOptions = true;
			this.cmdSave.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.cmdSave.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.cmdSave.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.cmdSave.AppearanceHovered.ForeColor = System.Drawing.Color.White;
			this.cmdSave.AppearanceHovered.Options.UseForeColor = true;
			this.cmdSave.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.cmdSave.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.cmdSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdSave.Image")));
			this.cmdSave.ImageIndex = 0;
			this.cmdSave.ImageList = this.imgListSave;
			this.cmdSave.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.cmdSave.Location = new System.Drawing.Point(649, 10);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(75, 71);
			this.cmdSave.TabIndex = 4;
			this.cmdSave.Text = "Save";
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new System.Drawing.Point(0, 0);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(0, 13);
			this.labelControl4.TabIndex = 0;
			// 
			// panelControl3
			// 
			this.panelControl3.Location = new System.Drawing.Point(0, 0);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Size = new System.Drawing.Size(200, 100);
			this.panelControl3.TabIndex = 0;
			// 
			// txtSearch
			// 
			this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSearch.Client = this.lstCompanies;
			this.txtSearch.Location = new System.Drawing.Point(599, 63);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
			this.txtSearch.Properties.Client = this.lstCompanies;
			this.txtSearch.Size = new System.Drawing.Size(200, 20);
			this.txtSearch.TabIndex = 71;
			this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
			// 
			// lblFind
			// 
			this.lblFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblFind.Location = new System.Drawing.Point(575, 66);
			this.lblFind.Name = "lblFind";
			this.lblFind.Size = new System.Drawing.Size(20, 13);
			this.lblFind.TabIndex = 72;
			this.lblFind.Text = "Find";
			// 
			// ctlAddEditGroups
			// 
			this.ctlAddEditGroups.AddMode = false;
			this.ctlAddEditGroups.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.ctlAddEditGroups.Appearance.Options.UseBackColor = true;
			this.ctlAddEditGroups.CopyMode = false;
			this.ctlAddEditGroups.CurrentItem = null;
			this.ctlAddEditGroups.EditMode = false;
			this.ctlAddEditGroups.IsDirty = false;
			this.ctlAddEditGroups.ItemDescription = null;
			this.ctlAddEditGroups.Items = null;
			this.ctlAddEditGroups.ItemSuffix = " Name";
			this.ctlAddEditGroups.ItemType = null;
			this.ctlAddEditGroups.Location = new System.Drawing.Point(20, 58);
			this.ctlAddEditGroups.Name = "ctlAddEditGroups";
			this.ctlAddEditGroups.Size = new System.Drawing.Size(425, 31);
			this.ctlAddEditGroups.TabIndex = 49;
			this.ctlAddEditGroups.OnAdd += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditGroups_OnAdd);
			this.ctlAddEditGroups.OnEditing += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditGroups_OnEditing);
			this.ctlAddEditGroups.OnSave += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditGroups_OnSave);
			this.ctlAddEditGroups.OnCancel += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditGroups_OnCancel);
			this.ctlAddEditGroups.OnDelete += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditGroups_OnDelete);
			this.ctlAddEditGroups.OnCopy += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditGroups_OnCopy);
			this.ctlAddEditGroups.OnSelectedItemChanged += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditGroups_OnSelectedItemChanged);
			this.ctlAddEditGroups.OnCheckParentDirty += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditGroups_OnCheckParentDirty);
			this.ctlAddEditGroups.OnNoSave += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditGroups_OnNoSave);
			// 
			// txtSearch2
			// 
			this.txtSearch2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSearch2.Client = this.lstSelectedCompanies;
			this.txtSearch2.Location = new System.Drawing.Point(623, 63);
			this.txtSearch2.Name = "txtSearch2";
			this.txtSearch2.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtSearch2.Properties.Appearance.Options.UseBackColor = true;
			this.txtSearch2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
			this.txtSearch2.Properties.Client = this.lstSelectedCompanies;
			this.txtSearch2.Size = new System.Drawing.Size(10, 20);
			this.txtSearch2.TabIndex = 73;
			this.txtSearch2.TabStop = false;
			// 
			// lblTitle
			// 
			this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F);
			this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
			this.lblTitle.Appearance.Options.UseFont = true;
			this.lblTitle.Appearance.Options.UseForeColor = true;
			this.lblTitle.Location = new System.Drawing.Point(20, 10);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(190, 33);
			this.lblTitle.TabIndex = 75;
			this.lblTitle.Text = "Configure Groups";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(2, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(417, 20);
			this.label1.TabIndex = 76;
			this.label1.Text = "Available Clients";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.Location = new System.Drawing.Point(10, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(360, 13);
			this.label3.TabIndex = 77;
			this.label3.Text = "label3";
			// 
			// lblSelected
			// 
			this.lblSelected.BackColor = System.Drawing.Color.Transparent;
			this.lblSelected.Location = new System.Drawing.Point(423, 2);
			this.lblSelected.Name = "lblSelected";
			this.lblSelected.Size = new System.Drawing.Size(358, 20);
			this.lblSelected.TabIndex = 77;
			this.lblSelected.Text = "label4";
			// 
			// layoutControl2
			// 
			this.layoutControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.layoutControl2.AutoScroll = false;
			this.layoutControl2.Controls.Add(this.lblSelected);
			this.layoutControl2.Controls.Add(this.label1);
			this.layoutControl2.Location = new System.Drawing.Point(20, 103);
			this.layoutControl2.Name = "layoutControl2";
			this.layoutControl2.Root = this.layoutControlGroup2;
			this.layoutControl2.Size = new System.Drawing.Size(783, 14);
			this.layoutControl2.TabIndex = 78;
			this.layoutControl2.Text = "layoutControl2";
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.CaptionImagePadding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup2.GroupBordersVisible = false;
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem5});
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup2.Size = new System.Drawing.Size(783, 24);
			this.layoutControlGroup2.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.lblSelected;
			this.layoutControlItem4.Location = new System.Drawing.Point(421, 0);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(362, 24);
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextVisible = false;
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.label1;
			this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(421, 24);
			this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem5.TextVisible = false;
			// 
			// ConfigureGroupsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl2);
			this.Controls.Add(this.lblFind);
			this.Controls.Add(this.txtSearch);
			this.Controls.Add(this.txtSearch2);
			this.Controls.Add(this.ctlAddEditGroups);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.layoutControl1);
			this.Controls.Add(this.pnlButtons);
			this.hlpHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Name = "ConfigureGroupsControl";
			this.hlpHelp.SetShowHelp(this, true);
			this.Size = new System.Drawing.Size(822, 692);
			this.Load += new System.EventHandler(this.ConfigureGroupsControl_Load);
			this.Controls.SetChildIndex(this.pnlProgress, 0);
			this.Controls.SetChildIndex(this.pnlButtons, 0);
			this.Controls.SetChildIndex(this.layoutControl1, 0);
			this.Controls.SetChildIndex(this.lblTitle, 0);
			this.Controls.SetChildIndex(this.ctlAddEditGroups, 0);
			this.Controls.SetChildIndex(this.txtSearch2, 0);
			this.Controls.SetChildIndex(this.txtSearch, 0);
			this.Controls.SetChildIndex(this.lblFind, 0);
			this.Controls.SetChildIndex(this.layoutControl2, 0);
			((System.ComponentModel.ISupportInitialize)(this.grdAllCompaniesView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdSelectedCompaniesView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSelectedCompaniesBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridAllCompaniesBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lstCompanies)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstSelectedCompanies)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlNavigation)).EndInit();
			this.pnlNavigation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSearch2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
			this.layoutControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#region Designer

        /// <summary>
        /// Holds a number and a client name set in the constructor; each public property reads and
        /// writes a private auto-property.
        /// </summary>
        public class GridAllCompanies
        {
            public GridAllCompanies(int no, string client)
            {
                this.No = no;
                this.Client = client;
            }

            int _no { get; set; }
            public int No
            {
                get { return this._no; }
                set { this._no = value; }
            }

            string _client { get; set; }
            public string Client
            {
                get { return this._client; }
                set { this._client = value; }
            }
        }

        /// <summary>
        /// Same shape as GridAllCompanies: a number and a client name passed through private
        /// auto-properties.
        /// </summary>
        public class GridSelectedCompanies
        {
            public GridSelectedCompanies(int no, string client)
            {
                this.No = no;
                this.Client = client;
            }

            int _no { get; set; }
            public int No
            {
                get { return this._no; }
                set { this._no = value; }
            }

            string _client { get; set; }
            public string Client
            {
                get { return this._client; }
                set { this._client = value; }
            }
        }
        #endregion

	}
}
