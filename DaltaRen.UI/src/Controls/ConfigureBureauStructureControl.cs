/*
 * Edits each bureau user's job title, reassign right and manager in one grid. The grid is bound
 * straight to the list that ConfigureBureauStructureController returns. The Reports To column
 * offers every user, with a blank entry first. Edits only mark the control dirty. SaveChanges
 * walks each user's chain of managers to rebuild the hierarchy path, then sends every user back
 * through UpdateUser, changed or not.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controller.Base;

namespace DaltaRen.UI.Controls
{
    /// <summary>
    /// The bureau's staff: job title, the right to reassign clients and who each one reports to.
    /// The reporting line is stored as the user's hierarchy path, e.g. "1:5:" for a user who
    /// reports to 5, who reports to 1.
    /// </summary>
    public class ConfigureBureauStructureControl : Base.BureauUserControl
    {
        private readonly ConfigureBureauStructureController _controller = new ConfigureBureauStructureController();
        private readonly DataGridView grdStructure = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        private readonly DataGridViewComboBoxColumn colReportsTo = new DataGridViewComboBoxColumn { DataPropertyName = "ReportsToID", HeaderText = "Reports To", DisplayMember = "FullName", ValueMember = "userID", Width = 200 };
        /// <summary>
        /// The rows the grid edits in place; SaveChanges reads the edited values from here rather
        /// than from the grid.
        /// </summary>
        private List<UserOrganisationDetails> _organisation;

        public ConfigureBureauStructureControl(SelectionCriteria criteria) : base(criteria)
        {
            grdStructure.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "FullName", HeaderText = "Name", ReadOnly = true, Width = 200 });
            grdStructure.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "JobTitle", HeaderText = "Job Title", Width = 200 });
            grdStructure.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "AllowedToReAssign", HeaderText = "Can Reassign" });
            grdStructure.Columns.Add(colReportsTo);
            // Only changes made while the control is not loading count as edits, so rebinding in
            // RefreshControl doesn't leave it dirty.
            grdStructure.CellValueChanged += (s, e) => { if (!IsLoading) IsDirty = true; };
            Controls.Add(grdStructure);
        }

        public override void LoadControl()
        {
            SetHelpKeyword("Bureau_Structure.htm");
            RefreshControl();
        }

        public override void RefreshControl()
        {
            _isLoading = true;
            _organisation = _controller.OrganisationalList();
            // A blank entry heads the manager list so that a user can be set to report to no one.
            List<UserOrganisationDetails> managers = new List<UserOrganisationDetails> { new UserOrganisationDetails { FullName = "" } };
            managers.AddRange(_organisation);
            colReportsTo.DataSource = managers;
            // Bound directly, so grid edits write straight into _organisation with no copy-back
            // step.
            grdStructure.DataSource = _organisation;
            IsDirty = false;
            _isLoading = false;
        }

        public override bool SaveChanges()
        {
            // Commits the cell still being edited, so its value is in _organisation before the
            // walk reads it.
            grdStructure.EndEdit();
            foreach (UserOrganisationDetails user in _organisation)
            {
                string hierarchy = "";
                // Starts at the direct manager and climbs, putting each ID in front, so the top of
                // the chain ends up first. Example: user 9 reports to 5, and 5 to 1, who reports
                // to no one; after 5 the path is "5:", after 1 it is "1:5:". A manager ID not
                // found in the list ends the walk, and a user with none gets "".
                for (UserOrganisationDetails manager = _organisation.FirstOrDefault(u => u.userID == user.ReportsToID); manager != null;
                     manager = _organisation.FirstOrDefault(u => u.userID == manager.ReportsToID))
                    hierarchy = manager.userID + ":" + hierarchy;
                _controller.UpdateUser(new UserSettings { UserID = user.userID, JobTitle = user.JobTitle, AllowReAssignment = user.AllowedToReAssign, OrganisationalHierarchy = hierarchy });
            }
            IsDirty = false;
            return true;
        }
    }
}
