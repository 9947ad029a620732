/*
 * Shows employers in a grid and lets the user switch each one's opt-in flag from a per-row action
 * button. The constructor builds the designer controls, applies branding and grid colours, then
 * binds the grid to the controller's employer list. An action click reads the focused row's
 * employer, confirms with the user, and asks the controller to apply the change; on success the
 * grid is rebound so the new status and button text show. A search box with placeholder text
 * filters the grid by employer name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Brarozo.Payroll.Components.EVC.Models;
using Brarozo.Payroll.Components.EVC.Models.Properties;

namespace Brarozo.Payroll.Components.EVC.UI
{
    public partial class EVCManagementForm : XtraForm
    {
        private readonly EVCManagementController _controller;
        const string SearchPlaceholderText = "Search...";

        public EVCManagementForm(EVCManagementController controller)
        {
            _controller = controller;
            // Must run first, since the branding and grid steps below touch the controls it
            // creates.
            InitializeComponent();
            InitializeBranding();
            InitializeGrid();
            Populate();
        }

        private void Populate()
        {
            EmployersGrid.DataSource = _controller.Employers;
        }

        private void InitializeBranding()
        {
            // Branded builds keep the designer images, title and icon; otherwise all four are
            // cleared.
            if (Settings.Default.IsBranded)
                return;
            EmployeeVerificationLogo.Image = null;
            BRAROZOLogoPicture.Image = null;
            this.Text = "Employee Verification";
            this.Icon = null;
        }

        private void InitializeGrid()
        {
            var backColour = BRAROZOColours.BRAROZOBackColour;
            var foreColour = BRAROZOColours.BRAROZOFontDarkColour;
            SetRowStyle(EmployersGridView.Appearance.Empty, backColour, foreColour);
            SetRowStyle(EmployersGridView.Appearance.SelectedRow, backColour, foreColour);
            // Takes the selected row's back colour, which the line above has just set to
            // backColour, so these two calls must stay in this order.
            SetRowStyle(EmployersGridView.Appearance.FocusedRow, EmployersGridView.Appearance.SelectedRow.BackColor, foreColour);
            SetRowStyle(EmployersGridView.Appearance.HeaderPanel, backColour, foreColour);
            SetRowStyle(EmployersGridView.Appearance.Row, backColour, foreColour);
            SetRowStyle(EmployersGridView.Appearance.Preview, backColour, foreColour);
            SetRowStyle(EmployersGridView.Appearance.OddRow, backColour, foreColour);
            SetRowStyle(EmployersGridView.Appearance.EvenRow, backColour, foreColour);
            SetRowStyle(EmployersGridView.Appearance.HideSelectionRow, backColour, foreColour);
            EmployersGridView.UserCellPadding = new System.Windows.Forms.Padding(10, 2, 10, 2);
        }

        /// <summary>
        /// When foreColour is null only the back colour is applied and the ForeColor option stays
        /// off; every call in this class passes both colours.
        /// </summary>
        private void SetRowStyle(AppearanceObject row, Color backColour, Color? foreColour = null)
        {
            row.BackColor = backColour;
            row.Options.UseBackColor = true;

            if (foreColour == null)
                return;
            row.ForeColor = foreColour.Value;
            row.Options.UseForeColor = true;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdAction_Click(object sender, EventArgs e)
        {
            var employer = (EVCEmployer)EmployersGridView.GetRow(EmployersGridView.FocusedRowHandle);
            // Rebinding is done only when the switch went through, so a cancelled or failed change
            // leaves the grid as it was.
            if(SwitchOptIn(employer))
            {
                //force refresh employers grid data source
                var textFilter = EmployersGridView.FindFilterText;
                // Setting the data source to null and back resets the find text and focus, so both
                // are saved first and restored after the rebind.
                var focussedRowHandle = EmployersGridView.FocusedRowHandle;
                EmployersGrid.DataSource = null;
                EmployersGrid.DataSource = _controller.Employers;
                EmployersGridView.FindFilterText = textFilter;
                EmployersGridView.FocusedRowHandle = focussedRowHandle;
            }
        }

        private bool SwitchOptIn(EVCEmployer employer)
        {
            if(employer.WROptIn)
            {
                if (MessageBox.Show("Opting out " + employer.Name + " will delete all of its employees data from the Employee Verification Connector." + Environment.NewLine + Environment.NewLine + "Would you like to continue?", "Employee Verification Connector", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return false;
            } 
            else
            {
                if (MessageBox.Show("Opting in " + employer.Name + " will send all of its employees verification data to the Employee Verification Connector during future FPS submissions." + Environment.NewLine + Environment.NewLine + "Would you like to continue?", "Employee Verification Connector", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return false;
            }

            // Flipped before the controller dialog so the employer carries the target state; for
            // example, an opted-in employer goes to false, and a Yes result shows "out of" and
            // removes that employer's cached files.
            employer.WROptIn = !employer.WROptIn;

            if(_controller.ShowOptInDialog(employer) == DialogResult.Yes)
            {
                MessageBox.Show("You have Successfully Opted " + employer.Name + " " + (employer.WROptIn ? "in to" : "out of") + " the Employee Verification Connector", "Employee Verification Connector", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if(!employer.WROptIn)
                    CacheUtility.DeleteFilesForEmployer(employer.EmployerId);
                return true;
            }

            // Any result other than Yes restores the flag, so the employer object again matches
            // its unchanged state.
            employer.WROptIn = !employer.WROptIn;
            if(_controller.HasError 
                && MessageBox.Show("A problem occured setting the opt in status of " + employer.Name + "." + Environment.NewLine + Environment.NewLine + "Would you like to view the issues found?", "Employee Verification Connector", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
            {
                // Shown only when the user asks to see them and the controller reports an error.
                new EVCErrorsForm(_controller.PublisherErrors).ShowDialog();
            }
            return false;
        }

        #region events

        private void EVCManagementForm_Load(object sender, EventArgs e)
        {
            this.Visible = true;
        }

        private void grdMainView_MouseMove(object sender, MouseEventArgs e)
        {
            var view = sender as GridView;
            if (view != null)
            {
                var hitInfo = view.CalcHitInfo(e.X, e.Y);
                // Only the Action column gets the hand cursor, marking it as the one clickable
                // column.
                if (hitInfo.Column == this.ActionColumn)
                    view.GridControl.Cursor = Cursors.Hand;
                else
                    view.GridControl.Cursor = Cursors.Default;
            }
        }

        private void grdMainView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column == this.ActionColumn)
            {
                // Each Action cell gets its own editor so its button caption can show that row's
                // value.
                e.RepositoryItem = GetRowButtonEdit(this.ActionButton, e.CellValue);
            }
        }

        private RepositoryItemButtonEdit GetRowButtonEdit(RepositoryItemButtonEdit buttonEdit, object value)
        {
            // A copy is made because changing the caption on the shared ActionButton would change
            // it for every row; Assign carries over its colours and click handler.
            var rowStyle = new RepositoryItemButtonEdit();
            rowStyle.Assign(buttonEdit);
            // The cell value is the row's OptInOptOutButtonText field, which becomes the button's
            // caption.
            rowStyle.Buttons[0].Caption = value.ToString();
            return rowStyle;
        }

        private void txtSearch_EditValueChanged(object sender, EventArgs e)
        {
            // Filtering starts at three characters: "ab" clears the filter, while "abc" becomes a
            // LIKE '%abc%' on the name column. The placeholder check stops "Search..." from
            // filtering when Leave puts it back.
            if (SearchTextbox.Text.Length > 2 && SearchTextbox.Text != SearchPlaceholderText)
            {
                // Single quotes are doubled so a name such as O'Brien stays a valid string literal
                // in the filter criteria.
                var nameColInfo = new ColumnFilterInfo("[" + EmployerNameColumn.FieldName + "] LIKE '%" + SearchTextbox.Text.Replace("'", "''") + "%'", "");
                EmployersGridView.ActiveFilter.Add(EmployerNameColumn, nameColInfo);
            }
            else
            {
                EmployersGridView.ActiveFilterCriteria = null;
            }
        }

        private void txtSearch_Enter(object sender, EventArgs e)
        {
            if (SearchTextbox.Text != SearchPlaceholderText)
                return;

            // Clearing the text also fires EditValueChanged, which removes any filter because the
            // length is now zero.
            SearchTextbox.Text = "";
            SearchTextbox.ForeColor = SystemColors.WindowText;
        }

        private void txtSearch_Leave(object sender, EventArgs e)
        {
            // Typed text is kept; only a box left without text gets the placeholder and the grey
            // colour back.
            if (SearchTextbox.Text.IsSupplied())
                return;

            SearchTextbox.Text = SearchPlaceholderText;
            SearchTextbox.ForeColor = SystemColors.InactiveCaption;
        }

        #endregion
    }
}
