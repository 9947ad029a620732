using System.ComponentModel;
using System.Windows.Forms;
using Brarozo.Payroll.Components.EVC.UI.Properties;

namespace Brarozo.Payroll.Components.EVC.UI
{
    partial class EVCErrorsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EVCErrorsForm));
            this.EmployersBindingSource = new BindingSource(components);
            this.TitleLabel = new Label();
            this.CloseButton = new Button();
            this.EmployeeVerificationLogoPicture = new PictureBox();
            this.DisplayPanel = new Panel();
            this.BRAROZOLogoPicture = new PictureBox();
            this.ErrorsGrid = new DevExpress.XtraGrid.GridControl();
            this.ErrorGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SourceColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DescriptionMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            ((ISupportInitialize)(this.EmployersBindingSource)).BeginInit();
            ((ISupportInitialize)(this.EmployeeVerificationLogoPicture)).BeginInit();
            this.DisplayPanel.SuspendLayout();
            ((ISupportInitialize)(this.BRAROZOLogoPicture)).BeginInit();
            ((ISupportInitialize)(this.ErrorsGrid)).BeginInit();
            ((ISupportInitialize)(this.ErrorGridView)).BeginInit();
            ((ISupportInitialize)(this.DescriptionMemoEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // EmployersBindingSource
            // 
            this.EmployersBindingSource.AllowNew = false;
            // 
            // TitleLabel
            // 
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.Font = new System.Drawing.Font("Open Sans", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.Location = new System.Drawing.Point(255, 8);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(327, 33);
            this.TitleLabel.TabIndex = 1;
            this.TitleLabel.Text = "Employee Verification Issues";
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.CloseButton.BackColor = System.Drawing.Color.FromArgb(36, 48, 59);
            this.CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(80, 89, 98);
            this.CloseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 153, 255);
            this.CloseButton.FlatStyle = FlatStyle.Flat;
            this.CloseButton.ForeColor = System.Drawing.Color.White;
            this.CloseButton.Location = new System.Drawing.Point(666, 317);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(160, 47);
            this.CloseButton.TabIndex = 2;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // EmployeeVerificationLogoPicture
            // 
            this.EmployeeVerificationLogoPicture.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.EmployeeVerificationLogoPicture.ErrorImage = Resources.Employee_Verification_Title;
            this.EmployeeVerificationLogoPicture.Image = Resources.Employee_Verification_Title;
            this.EmployeeVerificationLogoPicture.InitialImage = Resources.Employee_Verification_Title;
            this.EmployeeVerificationLogoPicture.Location = new System.Drawing.Point(11, 316);
            this.EmployeeVerificationLogoPicture.Margin = new Padding(2);
            this.EmployeeVerificationLogoPicture.Name = "EmployeeVerificationLogoPicture";
            this.EmployeeVerificationLogoPicture.Size = new System.Drawing.Size(389, 48);
            this.EmployeeVerificationLogoPicture.SizeMode = PictureBoxSizeMode.StretchImage;
            this.EmployeeVerificationLogoPicture.TabIndex = 3;
            this.EmployeeVerificationLogoPicture.TabStop = false;
            // 
            // DisplayPanel
            // 
            this.DisplayPanel.BackColor = System.Drawing.Color.White;
            this.DisplayPanel.BorderStyle = BorderStyle.FixedSingle;
            this.DisplayPanel.Controls.Add(this.BRAROZOLogoPicture);
            this.DisplayPanel.Controls.Add(this.ErrorsGrid);
            this.DisplayPanel.Controls.Add(this.TitleLabel);
            this.DisplayPanel.Controls.Add(this.EmployeeVerificationLogoPicture);
            this.DisplayPanel.Controls.Add(this.CloseButton);
            this.DisplayPanel.Dock = DockStyle.Fill;
            this.DisplayPanel.Location = new System.Drawing.Point(0, 0);
            this.DisplayPanel.Name = "DisplayPanel";
            this.DisplayPanel.Size = new System.Drawing.Size(838, 379);
            this.DisplayPanel.TabIndex = 5;
            // 
            // BRAROZOLogoPicture
            // 
            this.BRAROZOLogoPicture.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.BRAROZOLogoPicture.ErrorImage = Resources.Employee_Verification_Title;
            this.BRAROZOLogoPicture.Image = Resources.EPWIRIS;
            this.BRAROZOLogoPicture.InitialImage = Resources.Employee_Verification_Title;
            this.BRAROZOLogoPicture.Location = new System.Drawing.Point(753, 8);
            this.BRAROZOLogoPicture.Margin = new Padding(2);
            this.BRAROZOLogoPicture.Name = "BRAROZOLogoPicture";
            this.BRAROZOLogoPicture.Size = new System.Drawing.Size(73, 33);
            this.BRAROZOLogoPicture.TabIndex = 7;
            this.BRAROZOLogoPicture.TabStop = false;
            // 
            // ErrorsGrid
            // 
            this.ErrorsGrid.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.ErrorsGrid.Location = new System.Drawing.Point(11, 55);
            this.ErrorsGrid.LookAndFeel.SkinName = "London Liquid Sky";
            this.ErrorsGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ErrorsGrid.MainView = this.ErrorGridView;
            this.ErrorsGrid.Name = "ErrorsGrid";
            this.ErrorsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.DescriptionMemoEdit});
            this.ErrorsGrid.Size = new System.Drawing.Size(814, 247);
            this.ErrorsGrid.TabIndex = 6;
            this.ErrorsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ErrorGridView});
            // 
            // ErrorGridView
            // 
            this.ErrorGridView.ColumnPanelRowHeight = 40;
            this.ErrorGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.SourceColumn,
            this.DescriptionColumn});
            this.ErrorGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.ErrorGridView.GridControl = this.ErrorsGrid;
            this.ErrorGridView.Name = "ErrorGridView";
            this.ErrorGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.ErrorGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.ErrorGridView.OptionsFind.ShowCloseButton = false;
            this.ErrorGridView.OptionsMenu.EnableColumnMenu = false;
            this.ErrorGridView.OptionsMenu.EnableFooterMenu = false;
            this.ErrorGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.ErrorGridView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.ErrorGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.ErrorGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.ErrorGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.ErrorGridView.OptionsMenu.ShowSplitItem = false;
            this.ErrorGridView.OptionsSelection.MultiSelect = true;
            this.ErrorGridView.OptionsView.ShowDetailButtons = false;
            this.ErrorGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.ErrorGridView.OptionsView.ShowGroupPanel = false;
            this.ErrorGridView.OptionsView.ShowIndicator = false;
            this.ErrorGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.ErrorGridView.PaintStyleName = "Web";
            this.ErrorGridView.RowHeight = 40;
            // 
            // SourceColumn
            // 
            this.SourceColumn.AppearanceCell.Options.UseTextOptions = true;
            this.SourceColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.SourceColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.SourceColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.SourceColumn.Caption = "Error Source";
            this.SourceColumn.FieldName = "Key";
            this.SourceColumn.MinWidth = 10;
            this.SourceColumn.Name = "SourceColumn";
            this.SourceColumn.OptionsColumn.AllowEdit = false;
            this.SourceColumn.OptionsColumn.ReadOnly = true;
            this.SourceColumn.Visible = true;
            this.SourceColumn.VisibleIndex = 0;
            this.SourceColumn.Width = 312;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.DescriptionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.DescriptionColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.DescriptionColumn.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.DescriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.DescriptionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.DescriptionColumn.Caption = "Error Description";
            this.DescriptionColumn.ColumnEdit = this.DescriptionMemoEdit;
            this.DescriptionColumn.FieldName = "Value";
            this.DescriptionColumn.MinWidth = 10;
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.OptionsColumn.AllowEdit = false;
            this.DescriptionColumn.OptionsColumn.FixedWidth = true;
            this.DescriptionColumn.OptionsColumn.ReadOnly = true;
            this.DescriptionColumn.Visible = true;
            this.DescriptionColumn.VisibleIndex = 1;
            this.DescriptionColumn.Width = 600;
            // 
            // DescriptionMemoEdit
            // 
            this.DescriptionMemoEdit.Name = "DescriptionMemoEdit";
            // 
            // EVCErrorsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(838, 379);
            this.Controls.Add(this.DisplayPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LookAndFeel.SkinName = "Office 2013 Dark Gray";
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 500);
            this.MinimumSize = new System.Drawing.Size(800, 400);
            this.Name = "EVCErrorsForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "BRAROZO Employee Verification";
            ((ISupportInitialize)(this.EmployersBindingSource)).EndInit();
            ((ISupportInitialize)(this.EmployeeVerificationLogoPicture)).EndInit();
            this.DisplayPanel.ResumeLayout(false);
            this.DisplayPanel.PerformLayout();
            ((ISupportInitialize)(this.BRAROZOLogoPicture)).EndInit();
            ((ISupportInitialize)(this.ErrorsGrid)).EndInit();
            ((ISupportInitialize)(this.ErrorGridView)).EndInit();
            ((ISupportInitialize)(this.DescriptionMemoEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BindingSource EmployersBindingSource;
        private Label TitleLabel;
        private Button CloseButton;
        private PictureBox EmployeeVerificationLogoPicture;
        private Panel DisplayPanel;
        private DevExpress.XtraGrid.GridControl ErrorsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView ErrorGridView;
        private DevExpress.XtraGrid.Columns.GridColumn SourceColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DescriptionColumn;
        private PictureBox BRAROZOLogoPicture;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit DescriptionMemoEdit;
    }
}
