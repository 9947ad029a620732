/*
 * Shows a ModulrErrorsUI's Errors in a read-only grid bound directly to that BindingList, so
 * errors added or cleared there appear while the form is open. A cell double-click hands the row's
 * error back through RaiseOnFixError.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI
{
    /// <summary>
    /// Lists the errors held by ModulrErrorsUI; double-clicking a row asks the host to fix it.
    /// </summary>
    public class ModulrErrorsForm : Form
    {
        private readonly ModulrErrorsUI errorUI;

        private DataGridView errorsDataGridView;
        private Button closeButton;

        public ModulrErrorsForm(ModulrErrorsUI errorUI)
        {
            InitializeComponent();

            this.errorUI = errorUI;
            errorsDataGridView.DataSource = errorUI.Errors;
        }

        private void ErrorsDataGridView_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            var row = errorsDataGridView.CurrentRow;
            // CurrentRow is null when the grid is empty. DataBoundItem is the ModulrError itself
            // because the grid is bound straight to the list.
            if (row != null) errorUI.RaiseOnFixError((ModulrError)row.DataBoundItem);
        }

        private void InitializeComponent()
        {
            errorsDataGridView = new DataGridView
            {
                Name = "errorsDataGridView", Location = new Point(12, 12), Size = new Size(665, 275),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, MultiSelect = false,
                AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            errorsDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ReferenceCode", HeaderText = "Reference", Width = 100 });
            errorsDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Description", HeaderText = "Error Source", Width = 160 });
            errorsDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Message", HeaderText = "Error Description", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            errorsDataGridView.CellContentDoubleClick += ErrorsDataGridView_CellContentDoubleClick;
            closeButton = new Button { Name = "closeButton", Text = "&Close", Location = new Point(594, 293), Size = new Size(83, 33), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            closeButton.Click += (s, e) => Close();

            BackColor = Color.White;
            ClientSize = new Size(689, 338);
            Controls.Add(errorsDataGridView);
            Controls.Add(closeButton);
            Name = "ModulrErrorsForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Faster Payments Errors";
        }
    }
}
