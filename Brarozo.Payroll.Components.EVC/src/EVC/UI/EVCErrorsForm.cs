/*
 * Shows a read-only grid of error pairs, with each dictionary key in the "Error Source" column and
 * each value in the "Error Description" column. The constructor builds the designer controls,
 * recolours every grid appearance state, binds the errors, and removes logos, icon and brand name
 * when the default settings say the product is unbranded. The Close button only closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarozo.Payroll.Components.EVC.Models.Properties;

namespace Brarozo.Payroll.Components.EVC.UI
{
    public partial class EVCErrorsForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// A null dictionary makes ToList throw before the form is shown.
        /// </summary>
        public EVCErrorsForm(IDictionary<string, string> errors)
        {
            // This must run first, since every control used below is created inside it.
            InitializeComponent();

            InitializeColourScheme();

            // ToList makes a List of KeyValuePair rows whose Key and Value properties match the
            // column field names set in the designer. For example, {"EmployeeId": "Missing"} gives
            // one row with source EmployeeId and description Missing. The list is a copy, so later
            // changes to the dictionary don't reach the grid.
            ErrorsGrid.DataSource = errors.ToList();
            // Adds 10 pixels of padding left and right and 2 pixels above and below each cell.
            ErrorGridView.UserCellPadding = new Padding(10, 2, 10, 2);

            // When unbranded, both logos and the window icon are cleared and the title loses the
            // brand name.
            if (!(Settings.Default.IsBranded))
            {
                EmployeeVerificationLogoPicture.Image = null;
                this.BRAROZOLogoPicture.Image = null;
                this.Text = "Employee Verification";
                this.Icon = null;

            }

        }


        /// <summary>
        /// Every row state gets the same back colour, so selected, focused and plain rows look
        /// alike. Each Use flag below must be true, or the skin keeps its own colour for that
        /// state.
        /// </summary>
        private void InitializeColourScheme()
        {
            var backColour = BRAROZOColours.BRAROZOBackColour;
            var fontColour = BRAROZOColours.BRAROZOFontDarkColour;

            this.ErrorGridView.Appearance.Empty.BackColor = backColour;
            this.ErrorGridView.Appearance.SelectedRow.BackColor = backColour;
            // These copy SelectedRow's colour, so they must stay after the line that sets it.
            this.ErrorGridView.Appearance.FocusedCell.BackColor = this.ErrorGridView.Appearance.SelectedRow.BackColor;
            this.ErrorGridView.Appearance.FocusedRow.BackColor = this.ErrorGridView.Appearance.SelectedRow.BackColor;
            this.ErrorGridView.Appearance.HeaderPanel.BackColor = backColour;
            this.ErrorGridView.Appearance.Row.BackColor = backColour;
            this.ErrorGridView.Appearance.Preview.BackColor = backColour;
            this.ErrorGridView.Appearance.OddRow.BackColor = backColour;
            this.ErrorGridView.Appearance.EvenRow.BackColor = backColour;
            this.ErrorGridView.Appearance.HideSelectionRow.BackColor = backColour;

            this.ErrorGridView.Appearance.Empty.Options.UseBackColor = true;
            this.ErrorGridView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.ErrorGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.ErrorGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.ErrorGridView.Appearance.Row.Options.UseBackColor = true;
            this.ErrorGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.ErrorGridView.Appearance.Preview.Options.UseBackColor = true;
            this.ErrorGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.ErrorGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.ErrorGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;

            // Empty gets no fore colour, since that area has no cell text.
            this.ErrorGridView.Appearance.FocusedCell.ForeColor = fontColour;
            this.ErrorGridView.Appearance.FocusedRow.ForeColor = fontColour;
            this.ErrorGridView.Appearance.HeaderPanel.ForeColor = fontColour;
            this.ErrorGridView.Appearance.Row.ForeColor = fontColour;
            this.ErrorGridView.Appearance.SelectedRow.ForeColor = fontColour;
            this.ErrorGridView.Appearance.Preview.ForeColor = fontColour;
            this.ErrorGridView.Appearance.OddRow.ForeColor = fontColour;
            this.ErrorGridView.Appearance.EvenRow.ForeColor = fontColour;
            this.ErrorGridView.Appearance.HideSelectionRow.ForeColor = fontColour;

            this.ErrorGridView.Appearance.FocusedCell.Options.UseForeColor = true;
            this.ErrorGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.ErrorGridView.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.ErrorGridView.Appearance.Row.Options.UseForeColor = true;
            this.ErrorGridView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.ErrorGridView.Appearance.Preview.Options.UseForeColor = true;
            this.ErrorGridView.Appearance.OddRow.Options.UseForeColor = true;
            this.ErrorGridView.Appearance.EvenRow.Options.UseForeColor = true;
            this.ErrorGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
        }

        /// <summary>
        /// Close runs the normal WinForms close path, and the designer's Dispose releases the
        /// components container.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
