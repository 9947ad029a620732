/*
 * Shows the errors held by an MEPWErrorsUI in a read-only grid and sends a double-clicked row back
 * to that object as a fix request. The constructor builds the controls, then binds the grid
 * directly to the owner's Errors list and sorts it, so the grid shows that shared list rather than
 * the designer's binding source. IsClosed is set when the form closes, which lets the owner decide
 * whether to reuse the window or create a new one.
 */
#region Using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brarozo.Payroll.Components.PublisherCore;

#endregion

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI
{
    public class MEPWErrorsForm : Form
    {
        private readonly MEPWErrorsUI errorUI;

        private IContainer components;
        private DataGridView errorsDataGridView;
        private Button closeButton;
        private Button printButton;
        private BindingSource responseErrorBindingSource;
        private PictureBox brarozoPictureBox;
        private PictureBox logoPictureBox;
        private DataGridViewTextBoxColumn sourceTypeColumn;
        private DataGridViewTextBoxColumn sourceIdColumn;
        private DataGridViewTextBoxColumn descriptionColumn;
        private DataGridViewTextBoxColumn messageColumn;

        public MEPWErrorsForm(MEPWErrorsUI errorUI)
        {
            InitializeComponent();

            this.errorUI = errorUI;

            // errorUI must be assigned before this call, because Fill reads its Errors list.
            Fill();
        }

        public bool IsClosed { get; private set; }

        /// <summary>
        /// This reacts only to double-clicks on cell content. The bound item is cast to MEPWError,
        /// which holds because the grid is bound to a list of that type.
        /// </summary>
        private void ErrorsDataGridView_CellContentDoubleClick(object sender,
            DataGridViewCellEventArgs e)
        {
            // Get the current row of the data grid view
            var selectedErrorDataGridViewRow = (sender as DataGridView).CurrentRow;

            // Is the row which has been selected to display valid?
            if (selectedErrorDataGridViewRow.IsNotNull())
            {
                // Get the error bound to the selected row
                var error = (MEPWError)selectedErrorDataGridViewRow.DataBoundItem;

                // And then raise OnFixError event in the Errors form UI
                errorUI.RaiseOnFixError(error);
            }
        }

        private void Fill()
        {
            // This replaces the designer binding. The Sort below depends on this list supporting
            // sorting, which a DataGridView requires of its data source.
            errorsDataGridView.DataSource = errorUI.Errors;

            // Default sort by the second column, which is "Code"
            errorsDataGridView.Sort(errorsDataGridView.Columns[1], System.ComponentModel.ListSortDirection.Ascending);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Close the errors form UI
            Close();
        }

        private void PrintButton_Click(object sender, EventArgs e)
        {
        }

        private void MEPWErrorsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            IsClosed = true;
        }

        private void MEPWErrorsForm_Activated(object sender, EventArgs e)
        {
            // Together with Deactivate, this keeps the window on top only while it is active, so
            // other windows can cover it once focus moves away.
            TopMost = true;
        }

        private void MEPWErrorsForm_Deactivate(object sender, EventArgs e)
        {
            TopMost = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(MEPWErrorsForm));
            errorsDataGridView = new DataGridView();
            sourceTypeColumn = new DataGridViewTextBoxColumn();
            sourceIdColumn = new DataGridViewTextBoxColumn();
            descriptionColumn = new DataGridViewTextBoxColumn();
            messageColumn = new DataGridViewTextBoxColumn();
            responseErrorBindingSource = new BindingSource(components);
            closeButton = new Button();
            printButton = new Button();
            brarozoPictureBox = new PictureBox();
            logoPictureBox = new PictureBox();
            ((ISupportInitialize)errorsDataGridView).BeginInit();
            ((ISupportInitialize)responseErrorBindingSource).BeginInit();
            ((ISupportInitialize)brarozoPictureBox).BeginInit();
            ((ISupportInitialize)logoPictureBox).BeginInit();
            SuspendLayout();
            // 
            // errorsDataGridView
            // 
            errorsDataGridView.AllowUserToAddRows = false;
            errorsDataGridView.AllowUserToDeleteRows = false;
            errorsDataGridView.AllowUserToOrderColumns = true;
            errorsDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            errorsDataGridView.AutoGenerateColumns = false;
            errorsDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            errorsDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            errorsDataGridView.Columns.AddRange(new DataGridViewColumn[] { sourceTypeColumn, sourceIdColumn, descriptionColumn, messageColumn });
            errorsDataGridView.DataSource = responseErrorBindingSource;
            errorsDataGridView.Location = new Point(12, 12);
            errorsDataGridView.MultiSelect = false;
            errorsDataGridView.Name = "errorsDataGridView";
            errorsDataGridView.ReadOnly = true;
            errorsDataGridView.RowHeadersWidth = 51;
            errorsDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            errorsDataGridView.Size = new Size(665, 275);
            errorsDataGridView.TabIndex = 0;
            errorsDataGridView.CellContentDoubleClick += new DataGridViewCellEventHandler(ErrorsDataGridView_CellContentDoubleClick);
            // 
            // sourceTypeColumn
            // 
            sourceTypeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            sourceTypeColumn.DataPropertyName = "SourceType";
            sourceTypeColumn.HeaderText = "Error Type";
            sourceTypeColumn.MinimumWidth = 110;
            sourceTypeColumn.Name = "sourceTypeColumn";
            sourceTypeColumn.ReadOnly = true;
            sourceTypeColumn.Visible = false;
            sourceTypeColumn.Width = 110;
            // 
            // sourceIdColumn
            // 
            sourceIdColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            sourceIdColumn.DataPropertyName = "SourceId";
            sourceIdColumn.HeaderText = "Code";
            sourceIdColumn.MinimumWidth = 50;
            sourceIdColumn.Name = "sourceIdColumn";
            sourceIdColumn.ReadOnly = true;
            sourceIdColumn.Visible = false;
            sourceIdColumn.Width = 50;
            // 
            // descriptionColumn
            // 
            descriptionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            descriptionColumn.DataPropertyName = "Description";
            descriptionColumn.HeaderText = "Error Source";
            descriptionColumn.MinimumWidth = 70;
            descriptionColumn.Name = "descriptionColumn";
            descriptionColumn.ReadOnly = true;
            descriptionColumn.Width = 140;
            // 
            // messageColumn
            // 
            messageColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            messageColumn.DataPropertyName = "Message";
            messageColumn.HeaderText = "Error Description";
            messageColumn.MinimumWidth = 140;
            messageColumn.Name = "messageColumn";
            messageColumn.ReadOnly = true;
            // 
            // responseErrorBindingSource
            // 
            responseErrorBindingSource.DataSource = typeof(MEPWError);
            // No Sort here: Mono refuses one on this unsortable designer list; Fill() sorts the grid.
            // 
            // closeButton
            // 
            closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            closeButton.Location = new Point(594, 293);
            closeButton.Name = "closeButton";
            closeButton.Size = new Size(83, 33);
            closeButton.TabIndex = 1;
            closeButton.Text = "&Close";
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += new EventHandler(CloseButton_Click);
            // 
            // printButton
            // 
            printButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            printButton.Location = new Point(497, 293);
            printButton.Name = "printButton";
            printButton.Size = new Size(80, 33);
            printButton.TabIndex = 2;
            printButton.Text = "&Print";
            printButton.UseVisualStyleBackColor = true;
            printButton.Visible = false;
            printButton.Click += new EventHandler(PrintButton_Click);
            // 
            // brarozoPictureBox
            // 
            brarozoPictureBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            brarozoPictureBox.Image = Properties.Resources.EPWIRIS;
            brarozoPictureBox.Location = new Point(12, 300);
            brarozoPictureBox.Name = "brarozoPictureBox";
            brarozoPictureBox.Size = new Size(74, 26);
            brarozoPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            brarozoPictureBox.TabIndex = 6;
            brarozoPictureBox.TabStop = false;
            // 
            // logoPictureBox
            // 
            logoPictureBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            logoPictureBox.Image = Properties.Resources.EPWTitleSmall;
            logoPictureBox.Location = new Point(122, 300);
            logoPictureBox.Name = "logoPictureBox";
            logoPictureBox.Size = new Size(197, 25);
            logoPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            logoPictureBox.TabIndex = 5;
            logoPictureBox.TabStop = false;
            // 
            // MEPWErrorsForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(689, 338);
            Controls.Add(brarozoPictureBox);
            Controls.Add(logoPictureBox);
            Controls.Add(printButton);
            Controls.Add(closeButton);
            Controls.Add(errorsDataGridView);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(549, 298);
            Name = "MEPWErrorsForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "myePayWindow Errors";
            TopMost = true;
            Activated += new EventHandler(MEPWErrorsForm_Activated);
            Deactivate += new EventHandler(MEPWErrorsForm_Deactivate);
            FormClosed += new FormClosedEventHandler(MEPWErrorsForm_FormClosed);
            ((ISupportInitialize)errorsDataGridView).EndInit();
            ((ISupportInitialize)responseErrorBindingSource).EndInit();
            ((ISupportInitialize)brarozoPictureBox).EndInit();
            ((ISupportInitialize)logoPictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
