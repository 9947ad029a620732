namespace Brarozo.Payroll.Components.EVC.UI
{
    partial class EVCEmployeeSARForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EVCEmployeeSARForm));
            this.TitleLabel = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.PayrollIdEdit = new DevExpress.XtraEditors.TextEdit();
            this.EmployerIdEdit = new DevExpress.XtraEditors.TextEdit();
            this.EVCPic = new System.Windows.Forms.PictureBox();
            this.ExportButton = new System.Windows.Forms.Button();
            this.PayrollIdLabel = new DevExpress.XtraEditors.LabelControl();
            this.EmployerIdLabel = new DevExpress.XtraEditors.LabelControl();
            this.DetailsPanel = new DevExpress.XtraEditors.PanelControl();
            this.DetailsLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.UnfactordGrid = new DevExpress.XtraGrid.GridControl();
            this.UnfactoredGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColumnUnfactoredName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnUnfactoredHourlyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnUnfactoredHours = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnUnfactoredGrossPay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FactoredGrid = new DevExpress.XtraGrid.GridControl();
            this.FactoredGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnHouseRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnMultiplier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnHours = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnGrossPay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PayPeriodsGrid = new DevExpress.XtraGrid.GridControl();
            this.PayPeriodGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColumnPayFrequency = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnPayPeriodNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnTaxYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnPayDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnFactoredPayments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnUnfactordPayments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnGrossEarnings = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnTaxDeductions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnNIDeductions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnStudentLoanDeductions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnPensionDeductions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnOtherDeductions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnNetEarnings = new DevExpress.XtraGrid.Columns.GridColumn();
            this.YTDNetEdit = new DevExpress.XtraEditors.TextEdit();
            this.YTDGrossEdit = new DevExpress.XtraEditors.TextEdit();
            this.RollingNetEdit = new DevExpress.XtraEditors.TextEdit();
            this.RollingGrossEdit = new DevExpress.XtraEditors.TextEdit();
            this.AnnualSalaryEdit = new DevExpress.XtraEditors.TextEdit();
            this.CurrencyEdit = new DevExpress.XtraEditors.TextEdit();
            this.MobileEdit = new DevExpress.XtraEditors.TextEdit();
            this.PostcodeEdit = new DevExpress.XtraEditors.TextEdit();
            this.EmployeeIdEdit = new DevExpress.XtraEditors.TextEdit();
            this.NINumberEdit = new DevExpress.XtraEditors.TextEdit();
            this.FullNameEdit = new DevExpress.XtraEditors.TextEdit();
            this.DeductionsGrid = new DevExpress.XtraGrid.GridControl();
            this.DeductionGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColumnDeductionName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnDeductionPercentage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnDeductionAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DateOfBirthEdit = new DevExpress.XtraEditors.TextEdit();
            this.MainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.PayPeriodGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.PayPeriodsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.PersonalDetailsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.PostcodeControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.EmployeeIdControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.MobileNumberControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.DateOfBirthControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.FullNameLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.NINumberControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.AnnualIncomeControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.CurrencyControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.AnnualSalaryControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.YTDGrossControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.RollingGrossControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.RollingNetControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.YTDNetControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.FactoredPaymentsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.FactoredPaymentsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.UnfactoredPaymentsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.UnfactoredPaymentsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.DeductionsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.DeductionsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.LogoPic = new System.Windows.Forms.PictureBox();
            this.MainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PayrollIdEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployerIdEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EVCPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsPanel)).BeginInit();
            this.DetailsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsLayoutControl)).BeginInit();
            this.DetailsLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UnfactordGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnfactoredGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactoredGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactoredGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PayPeriodsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PayPeriodGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YTDNetEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YTDGrossEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RollingNetEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RollingGrossEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnnualSalaryEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrencyEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PostcodeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeIdEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NINumberEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeductionsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeductionGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateOfBirthEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PayPeriodGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PayPeriodsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PersonalDetailsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PostcodeControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeIdControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileNumberControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateOfBirthControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullNameLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NINumberControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnnualIncomeControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrencyControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnnualSalaryControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YTDGrossControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RollingGrossControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RollingNetControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YTDNetControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactoredPaymentsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactoredPaymentsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnfactoredPaymentsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnfactoredPaymentsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeductionsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeductionsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPic)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.Font = new System.Drawing.Font("Open Sans", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.Location = new System.Drawing.Point(426, 18);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(330, 33);
            this.TitleLabel.TabIndex = 1;
            this.TitleLabel.Text = "Employee SAR Request (EVC)";
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(48)))), ((int)(((byte)(59)))));
            this.CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            this.CloseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CloseButton.ForeColor = System.Drawing.Color.White;
            this.CloseButton.Location = new System.Drawing.Point(1011, 651);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(160, 47);
            this.CloseButton.TabIndex = 2;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // MainPanel
            // 
            this.MainPanel.BackColor = System.Drawing.Color.White;
            this.MainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MainPanel.Controls.Add(this.PayrollIdEdit);
            this.MainPanel.Controls.Add(this.EmployerIdEdit);
            this.MainPanel.Controls.Add(this.EVCPic);
            this.MainPanel.Controls.Add(this.ExportButton);
            this.MainPanel.Controls.Add(this.PayrollIdLabel);
            this.MainPanel.Controls.Add(this.EmployerIdLabel);
            this.MainPanel.Controls.Add(this.DetailsPanel);
            this.MainPanel.Controls.Add(this.LogoPic);
            this.MainPanel.Controls.Add(this.TitleLabel);
            this.MainPanel.Controls.Add(this.CloseButton);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(1184, 711);
            this.MainPanel.TabIndex = 5;
            // 
            // PayrollIdEdit
            // 
            this.PayrollIdEdit.Location = new System.Drawing.Point(1011, 34);
            this.PayrollIdEdit.Name = "PayrollIdEdit";
            this.PayrollIdEdit.Properties.ReadOnly = true;
            this.PayrollIdEdit.Properties.UseReadOnlyAppearance = false;
            this.PayrollIdEdit.Size = new System.Drawing.Size(168, 22);
            this.PayrollIdEdit.TabIndex = 16;
            // 
            // EmployerIdEdit
            // 
            this.EmployerIdEdit.Location = new System.Drawing.Point(951, 6);
            this.EmployerIdEdit.Name = "EmployerIdEdit";
            this.EmployerIdEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.EmployerIdEdit.Properties.ReadOnly = true;
            this.EmployerIdEdit.Properties.UseReadOnlyAppearance = false;
            this.EmployerIdEdit.Size = new System.Drawing.Size(228, 22);
            this.EmployerIdEdit.TabIndex = 15;
            // 
            // EVCPic
            // 
            this.EVCPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.EVCPic.ErrorImage = global::Brarozo.Payroll.Components.EVC.UI.Properties.Resources.Employee_Verification_Title;
            this.EVCPic.Image = global::Brarozo.Payroll.Components.EVC.UI.Properties.Resources.Employee_Verification_Title;
            this.EVCPic.InitialImage = global::Brarozo.Payroll.Components.EVC.UI.Properties.Resources.Employee_Verification_Title;
            this.EVCPic.Location = new System.Drawing.Point(10, 651);
            this.EVCPic.Margin = new System.Windows.Forms.Padding(2);
            this.EVCPic.Name = "EVCPic";
            this.EVCPic.Size = new System.Drawing.Size(389, 48);
            this.EVCPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.EVCPic.TabIndex = 14;
            this.EVCPic.TabStop = false;
            // 
            // ExportButton
            // 
            this.ExportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ExportButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(48)))), ((int)(((byte)(59)))));
            this.ExportButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ExportButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            this.ExportButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.ExportButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExportButton.ForeColor = System.Drawing.Color.White;
            this.ExportButton.Location = new System.Drawing.Point(845, 651);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Size = new System.Drawing.Size(160, 47);
            this.ExportButton.TabIndex = 13;
            this.ExportButton.Text = "Preview";
            this.ExportButton.UseVisualStyleBackColor = false;
            this.ExportButton.Click += new System.EventHandler(this.PreviewButton_Click);
            // 
            // PayrollIdLabel
            // 
            this.PayrollIdLabel.Appearance.Font = new System.Drawing.Font("Open Sans", 9F);
            this.PayrollIdLabel.Appearance.Options.UseFont = true;
            this.PayrollIdLabel.Appearance.Options.UseTextOptions = true;
            this.PayrollIdLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PayrollIdLabel.Location = new System.Drawing.Point(951, 36);
            this.PayrollIdLabel.Name = "PayrollIdLabel";
            this.PayrollIdLabel.Size = new System.Drawing.Size(54, 17);
            this.PayrollIdLabel.TabIndex = 12;
            this.PayrollIdLabel.Text = "Payroll Id:";
            // 
            // EmployerIdLabel
            // 
            this.EmployerIdLabel.Appearance.Font = new System.Drawing.Font("Open Sans", 9F);
            this.EmployerIdLabel.Appearance.Options.UseFont = true;
            this.EmployerIdLabel.Appearance.Options.UseTextOptions = true;
            this.EmployerIdLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.EmployerIdLabel.Location = new System.Drawing.Point(876, 8);
            this.EmployerIdLabel.Name = "EmployerIdLabel";
            this.EmployerIdLabel.Size = new System.Drawing.Size(69, 17);
            this.EmployerIdLabel.TabIndex = 11;
            this.EmployerIdLabel.Text = "Employer Id:";
            // 
            // DetailsPanel
            // 
            this.DetailsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DetailsPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.DetailsPanel.Appearance.Options.UseBackColor = true;
            this.DetailsPanel.Controls.Add(this.DetailsLayoutControl);
            this.DetailsPanel.Location = new System.Drawing.Point(-1, 62);
            this.DetailsPanel.Name = "DetailsPanel";
            this.DetailsPanel.Size = new System.Drawing.Size(1184, 581);
            this.DetailsPanel.TabIndex = 10;
            // 
            // DetailsLayoutControl
            // 
            this.DetailsLayoutControl.AllowCustomization = false;
            this.DetailsLayoutControl.Controls.Add(this.UnfactordGrid);
            this.DetailsLayoutControl.Controls.Add(this.FactoredGrid);
            this.DetailsLayoutControl.Controls.Add(this.PayPeriodsGrid);
            this.DetailsLayoutControl.Controls.Add(this.YTDNetEdit);
            this.DetailsLayoutControl.Controls.Add(this.YTDGrossEdit);
            this.DetailsLayoutControl.Controls.Add(this.RollingNetEdit);
            this.DetailsLayoutControl.Controls.Add(this.RollingGrossEdit);
            this.DetailsLayoutControl.Controls.Add(this.AnnualSalaryEdit);
            this.DetailsLayoutControl.Controls.Add(this.CurrencyEdit);
            this.DetailsLayoutControl.Controls.Add(this.MobileEdit);
            this.DetailsLayoutControl.Controls.Add(this.PostcodeEdit);
            this.DetailsLayoutControl.Controls.Add(this.EmployeeIdEdit);
            this.DetailsLayoutControl.Controls.Add(this.NINumberEdit);
            this.DetailsLayoutControl.Controls.Add(this.FullNameEdit);
            this.DetailsLayoutControl.Controls.Add(this.DeductionsGrid);
            this.DetailsLayoutControl.Controls.Add(this.DateOfBirthEdit);
            this.DetailsLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailsLayoutControl.Location = new System.Drawing.Point(3, 3);
            this.DetailsLayoutControl.Name = "DetailsLayoutControl";
            this.DetailsLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(742, 144, 650, 400);
            this.DetailsLayoutControl.Root = this.MainLayoutControlGroup;
            this.DetailsLayoutControl.Size = new System.Drawing.Size(1178, 575);
            this.DetailsLayoutControl.TabIndex = 9;
            this.DetailsLayoutControl.Text = "layoutControl1";
            // 
            // UnfactordGrid
            // 
            this.UnfactordGrid.Location = new System.Drawing.Point(402, 392);
            this.UnfactordGrid.LookAndFeel.SkinName = "London Liquid Sky";
            this.UnfactordGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this.UnfactordGrid.MainView = this.UnfactoredGridView;
            this.UnfactordGrid.Name = "UnfactordGrid";
            this.UnfactordGrid.Size = new System.Drawing.Size(374, 174);
            this.UnfactordGrid.TabIndex = 25;
            this.UnfactordGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.UnfactoredGridView});
            // 
            // UnfactoredGridView
            // 
            this.UnfactoredGridView.ColumnPanelRowHeight = 40;
            this.UnfactoredGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColumnUnfactoredName,
            this.ColumnUnfactoredHourlyRate,
            this.ColumnUnfactoredHours,
            this.ColumnUnfactoredGrossPay});
            this.UnfactoredGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.UnfactoredGridView.GridControl = this.UnfactordGrid;
            this.UnfactoredGridView.Name = "UnfactoredGridView";
            this.UnfactoredGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.UnfactoredGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.UnfactoredGridView.OptionsCustomization.AllowColumnMoving = false;
            this.UnfactoredGridView.OptionsCustomization.AllowColumnResizing = false;
            this.UnfactoredGridView.OptionsCustomization.AllowFilter = false;
            this.UnfactoredGridView.OptionsCustomization.AllowGroup = false;
            this.UnfactoredGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.UnfactoredGridView.OptionsFind.ShowCloseButton = false;
            this.UnfactoredGridView.OptionsMenu.EnableColumnMenu = false;
            this.UnfactoredGridView.OptionsMenu.EnableFooterMenu = false;
            this.UnfactoredGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.UnfactoredGridView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.UnfactoredGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.UnfactoredGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.UnfactoredGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.UnfactoredGridView.OptionsMenu.ShowSplitItem = false;
            this.UnfactoredGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.UnfactoredGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.UnfactoredGridView.OptionsView.ShowDetailButtons = false;
            this.UnfactoredGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.UnfactoredGridView.OptionsView.ShowGroupPanel = false;
            this.UnfactoredGridView.OptionsView.ShowIndicator = false;
            this.UnfactoredGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.UnfactoredGridView.PaintStyleName = "Web";
            this.UnfactoredGridView.RowHeight = 40;
            this.UnfactoredGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.UnfactoredGridView_CustomColumnDisplayText);
            // 
            // ColumnUnfactoredName
            // 
            this.ColumnUnfactoredName.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnUnfactoredName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnUnfactoredName.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnUnfactoredName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnUnfactoredName.Caption = "Name";
            this.ColumnUnfactoredName.FieldName = "Name";
            this.ColumnUnfactoredName.MinWidth = 10;
            this.ColumnUnfactoredName.Name = "ColumnUnfactoredName";
            this.ColumnUnfactoredName.OptionsColumn.AllowEdit = false;
            this.ColumnUnfactoredName.OptionsColumn.ReadOnly = true;
            this.ColumnUnfactoredName.Visible = true;
            this.ColumnUnfactoredName.VisibleIndex = 0;
            this.ColumnUnfactoredName.Width = 130;
            // 
            // ColumnUnfactoredHourlyRate
            // 
            this.ColumnUnfactoredHourlyRate.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnUnfactoredHourlyRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnUnfactoredHourlyRate.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnUnfactoredHourlyRate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnUnfactoredHourlyRate.Caption = "Rate";
            this.ColumnUnfactoredHourlyRate.DisplayFormat.FormatString = "0.00";
            this.ColumnUnfactoredHourlyRate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnUnfactoredHourlyRate.FieldName = "HourlyRate";
            this.ColumnUnfactoredHourlyRate.MinWidth = 10;
            this.ColumnUnfactoredHourlyRate.Name = "ColumnUnfactoredHourlyRate";
            this.ColumnUnfactoredHourlyRate.OptionsColumn.AllowEdit = false;
            this.ColumnUnfactoredHourlyRate.OptionsColumn.FixedWidth = true;
            this.ColumnUnfactoredHourlyRate.OptionsColumn.ReadOnly = true;
            this.ColumnUnfactoredHourlyRate.Visible = true;
            this.ColumnUnfactoredHourlyRate.VisibleIndex = 1;
            // 
            // ColumnUnfactoredHours
            // 
            this.ColumnUnfactoredHours.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnUnfactoredHours.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnUnfactoredHours.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnUnfactoredHours.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnUnfactoredHours.Caption = "Hours";
            this.ColumnUnfactoredHours.DisplayFormat.FormatString = "0.00";
            this.ColumnUnfactoredHours.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnUnfactoredHours.FieldName = "Hours";
            this.ColumnUnfactoredHours.MinWidth = 10;
            this.ColumnUnfactoredHours.Name = "ColumnUnfactoredHours";
            this.ColumnUnfactoredHours.OptionsColumn.AllowEdit = false;
            this.ColumnUnfactoredHours.OptionsColumn.FixedWidth = true;
            this.ColumnUnfactoredHours.OptionsColumn.ReadOnly = true;
            this.ColumnUnfactoredHours.Visible = true;
            this.ColumnUnfactoredHours.VisibleIndex = 2;
            // 
            // ColumnUnfactoredGrossPay
            // 
            this.ColumnUnfactoredGrossPay.AppearanceCell.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.ColumnUnfactoredGrossPay.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.ColumnUnfactoredGrossPay.AppearanceCell.Options.UseFont = true;
            this.ColumnUnfactoredGrossPay.AppearanceCell.Options.UseForeColor = true;
            this.ColumnUnfactoredGrossPay.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnUnfactoredGrossPay.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnUnfactoredGrossPay.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnUnfactoredGrossPay.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnUnfactoredGrossPay.Caption = "Gross Pay";
            this.ColumnUnfactoredGrossPay.DisplayFormat.FormatString = "0.00";
            this.ColumnUnfactoredGrossPay.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnUnfactoredGrossPay.FieldName = "GrossPay";
            this.ColumnUnfactoredGrossPay.MinWidth = 10;
            this.ColumnUnfactoredGrossPay.Name = "ColumnUnfactoredGrossPay";
            this.ColumnUnfactoredGrossPay.OptionsColumn.AllowEdit = false;
            this.ColumnUnfactoredGrossPay.OptionsColumn.FixedWidth = true;
            this.ColumnUnfactoredGrossPay.OptionsColumn.ReadOnly = true;
            this.ColumnUnfactoredGrossPay.Visible = true;
            this.ColumnUnfactoredGrossPay.VisibleIndex = 3;
            this.ColumnUnfactoredGrossPay.Width = 100;
            // 
            // FactoredGrid
            // 
            this.FactoredGrid.Location = new System.Drawing.Point(9, 392);
            this.FactoredGrid.LookAndFeel.SkinName = "London Liquid Sky";
            this.FactoredGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this.FactoredGrid.MainView = this.FactoredGridView;
            this.FactoredGrid.Name = "FactoredGrid";
            this.FactoredGrid.Size = new System.Drawing.Size(375, 174);
            this.FactoredGrid.TabIndex = 24;
            this.FactoredGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.FactoredGridView});
            // 
            // FactoredGridView
            // 
            this.FactoredGridView.ColumnPanelRowHeight = 40;
            this.FactoredGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColumnName,
            this.ColumnHouseRate,
            this.ColumnMultiplier,
            this.ColumnHours,
            this.ColumnGrossPay});
            this.FactoredGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.FactoredGridView.GridControl = this.FactoredGrid;
            this.FactoredGridView.Name = "FactoredGridView";
            this.FactoredGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.FactoredGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.FactoredGridView.OptionsCustomization.AllowColumnMoving = false;
            this.FactoredGridView.OptionsCustomization.AllowColumnResizing = false;
            this.FactoredGridView.OptionsCustomization.AllowFilter = false;
            this.FactoredGridView.OptionsCustomization.AllowGroup = false;
            this.FactoredGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.FactoredGridView.OptionsFind.ShowCloseButton = false;
            this.FactoredGridView.OptionsMenu.EnableColumnMenu = false;
            this.FactoredGridView.OptionsMenu.EnableFooterMenu = false;
            this.FactoredGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.FactoredGridView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.FactoredGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.FactoredGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.FactoredGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.FactoredGridView.OptionsMenu.ShowSplitItem = false;
            this.FactoredGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.FactoredGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.FactoredGridView.OptionsView.ShowDetailButtons = false;
            this.FactoredGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.FactoredGridView.OptionsView.ShowGroupPanel = false;
            this.FactoredGridView.OptionsView.ShowIndicator = false;
            this.FactoredGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.FactoredGridView.PaintStyleName = "Web";
            this.FactoredGridView.RowHeight = 40;
            this.FactoredGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.FactoredGridView_CustomColumnDisplayText);
            // 
            // ColumnName
            // 
            this.ColumnName.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnName.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnName.Caption = "Name";
            this.ColumnName.FieldName = "Name";
            this.ColumnName.MinWidth = 10;
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.OptionsColumn.AllowEdit = false;
            this.ColumnName.OptionsColumn.FixedWidth = true;
            this.ColumnName.OptionsColumn.ReadOnly = true;
            this.ColumnName.Visible = true;
            this.ColumnName.VisibleIndex = 0;
            this.ColumnName.Width = 130;
            // 
            // ColumnHouseRate
            // 
            this.ColumnHouseRate.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnHouseRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnHouseRate.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnHouseRate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnHouseRate.Caption = "Rate";
            this.ColumnHouseRate.DisplayFormat.FormatString = "0.00";
            this.ColumnHouseRate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnHouseRate.FieldName = "HourlyRate";
            this.ColumnHouseRate.MinWidth = 10;
            this.ColumnHouseRate.Name = "ColumnHouseRate";
            this.ColumnHouseRate.OptionsColumn.AllowEdit = false;
            this.ColumnHouseRate.OptionsColumn.FixedWidth = true;
            this.ColumnHouseRate.OptionsColumn.ReadOnly = true;
            this.ColumnHouseRate.Visible = true;
            this.ColumnHouseRate.VisibleIndex = 1;
            this.ColumnHouseRate.Width = 60;
            // 
            // ColumnMultiplier
            // 
            this.ColumnMultiplier.Caption = "Multi (x)";
            this.ColumnMultiplier.DisplayFormat.FormatString = "0.00";
            this.ColumnMultiplier.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnMultiplier.FieldName = "Multiplier";
            this.ColumnMultiplier.Name = "ColumnMultiplier";
            this.ColumnMultiplier.OptionsColumn.AllowEdit = false;
            this.ColumnMultiplier.OptionsColumn.FixedWidth = true;
            this.ColumnMultiplier.OptionsColumn.ReadOnly = true;
            this.ColumnMultiplier.Visible = true;
            this.ColumnMultiplier.VisibleIndex = 2;
            this.ColumnMultiplier.Width = 70;
            // 
            // ColumnHours
            // 
            this.ColumnHours.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnHours.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnHours.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnHours.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnHours.Caption = "Hours";
            this.ColumnHours.DisplayFormat.FormatString = "0.00";
            this.ColumnHours.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnHours.FieldName = "Hours";
            this.ColumnHours.MinWidth = 10;
            this.ColumnHours.Name = "ColumnHours";
            this.ColumnHours.OptionsColumn.AllowEdit = false;
            this.ColumnHours.OptionsColumn.FixedWidth = true;
            this.ColumnHours.OptionsColumn.ReadOnly = true;
            this.ColumnHours.Visible = true;
            this.ColumnHours.VisibleIndex = 3;
            this.ColumnHours.Width = 60;
            // 
            // ColumnGrossPay
            // 
            this.ColumnGrossPay.AppearanceCell.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.ColumnGrossPay.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.ColumnGrossPay.AppearanceCell.Options.UseFont = true;
            this.ColumnGrossPay.AppearanceCell.Options.UseForeColor = true;
            this.ColumnGrossPay.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnGrossPay.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnGrossPay.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnGrossPay.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnGrossPay.Caption = "GrossPay";
            this.ColumnGrossPay.DisplayFormat.FormatString = "0.00";
            this.ColumnGrossPay.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnGrossPay.FieldName = "GrossPay";
            this.ColumnGrossPay.Name = "ColumnGrossPay";
            this.ColumnGrossPay.OptionsColumn.AllowEdit = false;
            this.ColumnGrossPay.OptionsColumn.FixedWidth = true;
            this.ColumnGrossPay.OptionsColumn.ReadOnly = true;
            this.ColumnGrossPay.Visible = true;
            this.ColumnGrossPay.VisibleIndex = 4;
            this.ColumnGrossPay.Width = 70;
            // 
            // PayPeriodsGrid
            // 
            this.PayPeriodsGrid.Location = new System.Drawing.Point(9, 147);
            this.PayPeriodsGrid.LookAndFeel.SkinName = "London Liquid Sky";
            this.PayPeriodsGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this.PayPeriodsGrid.MainView = this.PayPeriodGridView;
            this.PayPeriodsGrid.Name = "PayPeriodsGrid";
            this.PayPeriodsGrid.Size = new System.Drawing.Size(1160, 210);
            this.PayPeriodsGrid.TabIndex = 23;
            this.PayPeriodsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.PayPeriodGridView});
            // 
            // PayPeriodGridView
            // 
            this.PayPeriodGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.PayPeriodGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.PayPeriodGridView.ColumnPanelRowHeight = 40;
            this.PayPeriodGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColumnPayFrequency,
            this.ColumnPayPeriodNo,
            this.ColumnTaxYear,
            this.ColumnPayDate,
            this.ColumnFactoredPayments,
            this.ColumnUnfactordPayments,
            this.ColumnGrossEarnings,
            this.ColumnTaxDeductions,
            this.ColumnNIDeductions,
            this.ColumnStudentLoanDeductions,
            this.ColumnPensionDeductions,
            this.ColumnOtherDeductions,
            this.ColumnNetEarnings});
            this.PayPeriodGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.PayPeriodGridView.GridControl = this.PayPeriodsGrid;
            this.PayPeriodGridView.Name = "PayPeriodGridView";
            this.PayPeriodGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.PayPeriodGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.PayPeriodGridView.OptionsBehavior.Editable = false;
            this.PayPeriodGridView.OptionsCustomization.AllowColumnMoving = false;
            this.PayPeriodGridView.OptionsCustomization.AllowColumnResizing = false;
            this.PayPeriodGridView.OptionsCustomization.AllowFilter = false;
            this.PayPeriodGridView.OptionsCustomization.AllowGroup = false;
            this.PayPeriodGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.PayPeriodGridView.OptionsFilter.AllowFilterEditor = false;
            this.PayPeriodGridView.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.PayPeriodGridView.OptionsFind.AllowFindPanel = false;
            this.PayPeriodGridView.OptionsFind.ShowCloseButton = false;
            this.PayPeriodGridView.OptionsFind.ShowFindButton = false;
            this.PayPeriodGridView.OptionsMenu.EnableColumnMenu = false;
            this.PayPeriodGridView.OptionsMenu.EnableFooterMenu = false;
            this.PayPeriodGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.PayPeriodGridView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.PayPeriodGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.PayPeriodGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.PayPeriodGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.PayPeriodGridView.OptionsMenu.ShowSplitItem = false;
            this.PayPeriodGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.PayPeriodGridView.OptionsView.ShowDetailButtons = false;
            this.PayPeriodGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.PayPeriodGridView.OptionsView.ShowGroupPanel = false;
            this.PayPeriodGridView.OptionsView.ShowIndicator = false;
            this.PayPeriodGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.PayPeriodGridView.PaintStyleName = "Web";
            this.PayPeriodGridView.RowHeight = 40;
            this.PayPeriodGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.PayPeriodGridView_FocusedRowChanged);
            // 
            // ColumnPayFrequency
            // 
            this.ColumnPayFrequency.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnPayFrequency.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnPayFrequency.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnPayFrequency.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnPayFrequency.Caption = "Frequency";
            this.ColumnPayFrequency.FieldName = "PayFrequency";
            this.ColumnPayFrequency.MinWidth = 10;
            this.ColumnPayFrequency.Name = "ColumnPayFrequency";
            this.ColumnPayFrequency.OptionsColumn.AllowEdit = false;
            this.ColumnPayFrequency.OptionsColumn.ReadOnly = true;
            this.ColumnPayFrequency.Visible = true;
            this.ColumnPayFrequency.VisibleIndex = 0;
            this.ColumnPayFrequency.Width = 91;
            // 
            // ColumnPayPeriodNo
            // 
            this.ColumnPayPeriodNo.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnPayPeriodNo.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnPayPeriodNo.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnPayPeriodNo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnPayPeriodNo.Caption = "Period";
            this.ColumnPayPeriodNo.FieldName = "PeriodNo";
            this.ColumnPayPeriodNo.MinWidth = 10;
            this.ColumnPayPeriodNo.Name = "ColumnPayPeriodNo";
            this.ColumnPayPeriodNo.OptionsColumn.AllowEdit = false;
            this.ColumnPayPeriodNo.OptionsColumn.FixedWidth = true;
            this.ColumnPayPeriodNo.OptionsColumn.ReadOnly = true;
            this.ColumnPayPeriodNo.Visible = true;
            this.ColumnPayPeriodNo.VisibleIndex = 1;
            this.ColumnPayPeriodNo.Width = 60;
            // 
            // ColumnTaxYear
            // 
            this.ColumnTaxYear.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnTaxYear.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnTaxYear.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnTaxYear.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnTaxYear.Caption = "Tax Year";
            this.ColumnTaxYear.FieldName = "TaxYear";
            this.ColumnTaxYear.MinWidth = 10;
            this.ColumnTaxYear.Name = "ColumnTaxYear";
            this.ColumnTaxYear.OptionsColumn.AllowEdit = false;
            this.ColumnTaxYear.OptionsColumn.FixedWidth = true;
            this.ColumnTaxYear.OptionsColumn.ReadOnly = true;
            this.ColumnTaxYear.Visible = true;
            this.ColumnTaxYear.VisibleIndex = 2;
            this.ColumnTaxYear.Width = 70;
            // 
            // ColumnPayDate
            // 
            this.ColumnPayDate.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnPayDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnPayDate.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnPayDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnPayDate.Caption = "Pay Date";
            this.ColumnPayDate.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.ColumnPayDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ColumnPayDate.FieldName = "PayPeriodDetails.PayDate";
            this.ColumnPayDate.MinWidth = 10;
            this.ColumnPayDate.Name = "ColumnPayDate";
            this.ColumnPayDate.OptionsColumn.AllowEdit = false;
            this.ColumnPayDate.OptionsColumn.FixedWidth = true;
            this.ColumnPayDate.OptionsColumn.ReadOnly = true;
            this.ColumnPayDate.Visible = true;
            this.ColumnPayDate.VisibleIndex = 3;
            this.ColumnPayDate.Width = 95;
            // 
            // ColumnFactoredPayments
            // 
            this.ColumnFactoredPayments.AppearanceCell.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.ColumnFactoredPayments.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.ColumnFactoredPayments.AppearanceCell.Options.UseFont = true;
            this.ColumnFactoredPayments.AppearanceCell.Options.UseForeColor = true;
            this.ColumnFactoredPayments.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnFactoredPayments.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnFactoredPayments.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnFactoredPayments.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnFactoredPayments.Caption = "Factored";
            this.ColumnFactoredPayments.DisplayFormat.FormatString = "0.00";
            this.ColumnFactoredPayments.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnFactoredPayments.FieldName = "PayPeriodDetails.FactoredPaymentsTotalSum";
            this.ColumnFactoredPayments.Name = "ColumnFactoredPayments";
            this.ColumnFactoredPayments.OptionsColumn.AllowEdit = false;
            this.ColumnFactoredPayments.OptionsColumn.FixedWidth = true;
            this.ColumnFactoredPayments.OptionsColumn.ReadOnly = true;
            this.ColumnFactoredPayments.Visible = true;
            this.ColumnFactoredPayments.VisibleIndex = 4;
            this.ColumnFactoredPayments.Width = 80;
            // 
            // ColumnUnfactordPayments
            // 
            this.ColumnUnfactordPayments.AppearanceCell.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.ColumnUnfactordPayments.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.ColumnUnfactordPayments.AppearanceCell.Options.UseFont = true;
            this.ColumnUnfactordPayments.AppearanceCell.Options.UseForeColor = true;
            this.ColumnUnfactordPayments.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnUnfactordPayments.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnUnfactordPayments.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnUnfactordPayments.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnUnfactordPayments.Caption = "UnFactored";
            this.ColumnUnfactordPayments.DisplayFormat.FormatString = "0.00";
            this.ColumnUnfactordPayments.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnUnfactordPayments.FieldName = "PayPeriodDetails.UnfactoredPaymentsTotalSum";
            this.ColumnUnfactordPayments.Name = "ColumnUnfactordPayments";
            this.ColumnUnfactordPayments.OptionsColumn.AllowEdit = false;
            this.ColumnUnfactordPayments.OptionsColumn.FixedWidth = true;
            this.ColumnUnfactordPayments.OptionsColumn.ReadOnly = true;
            this.ColumnUnfactordPayments.Visible = true;
            this.ColumnUnfactordPayments.VisibleIndex = 5;
            this.ColumnUnfactordPayments.Width = 96;
            // 
            // ColumnGrossEarnings
            // 
            this.ColumnGrossEarnings.AppearanceCell.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.ColumnGrossEarnings.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.ColumnGrossEarnings.AppearanceCell.Options.UseFont = true;
            this.ColumnGrossEarnings.AppearanceCell.Options.UseForeColor = true;
            this.ColumnGrossEarnings.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnGrossEarnings.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnGrossEarnings.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnGrossEarnings.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnGrossEarnings.Caption = "Gross";
            this.ColumnGrossEarnings.DisplayFormat.FormatString = "0.00";
            this.ColumnGrossEarnings.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnGrossEarnings.FieldName = "PayPeriodDetails.GrossEarnings";
            this.ColumnGrossEarnings.MinWidth = 10;
            this.ColumnGrossEarnings.Name = "ColumnGrossEarnings";
            this.ColumnGrossEarnings.OptionsColumn.AllowEdit = false;
            this.ColumnGrossEarnings.OptionsColumn.FixedWidth = true;
            this.ColumnGrossEarnings.OptionsColumn.ReadOnly = true;
            this.ColumnGrossEarnings.OptionsFilter.AllowAutoFilter = false;
            this.ColumnGrossEarnings.OptionsFilter.AllowFilter = false;
            this.ColumnGrossEarnings.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.ColumnGrossEarnings.Visible = true;
            this.ColumnGrossEarnings.VisibleIndex = 6;
            this.ColumnGrossEarnings.Width = 100;
            // 
            // ColumnTaxDeductions
            // 
            this.ColumnTaxDeductions.AppearanceCell.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.ColumnTaxDeductions.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ColumnTaxDeductions.AppearanceCell.Options.UseFont = true;
            this.ColumnTaxDeductions.AppearanceCell.Options.UseForeColor = true;
            this.ColumnTaxDeductions.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnTaxDeductions.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnTaxDeductions.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnTaxDeductions.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnTaxDeductions.Caption = "Tax";
            this.ColumnTaxDeductions.DisplayFormat.FormatString = "0.00";
            this.ColumnTaxDeductions.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnTaxDeductions.FieldName = "PayPeriodDetails.TaxDeduction";
            this.ColumnTaxDeductions.Name = "ColumnTaxDeductions";
            this.ColumnTaxDeductions.OptionsColumn.AllowEdit = false;
            this.ColumnTaxDeductions.OptionsColumn.FixedWidth = true;
            this.ColumnTaxDeductions.OptionsColumn.ReadOnly = true;
            this.ColumnTaxDeductions.Visible = true;
            this.ColumnTaxDeductions.VisibleIndex = 7;
            this.ColumnTaxDeductions.Width = 96;
            // 
            // ColumnNIDeductions
            // 
            this.ColumnNIDeductions.AppearanceCell.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.ColumnNIDeductions.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ColumnNIDeductions.AppearanceCell.Options.UseFont = true;
            this.ColumnNIDeductions.AppearanceCell.Options.UseForeColor = true;
            this.ColumnNIDeductions.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnNIDeductions.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnNIDeductions.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnNIDeductions.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnNIDeductions.Caption = "NI";
            this.ColumnNIDeductions.DisplayFormat.FormatString = "0.00";
            this.ColumnNIDeductions.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnNIDeductions.FieldName = "PayPeriodDetails.NationalInsuranceDeduction";
            this.ColumnNIDeductions.Name = "ColumnNIDeductions";
            this.ColumnNIDeductions.OptionsColumn.AllowEdit = false;
            this.ColumnNIDeductions.OptionsColumn.FixedWidth = true;
            this.ColumnNIDeductions.OptionsColumn.ReadOnly = true;
            this.ColumnNIDeductions.Visible = true;
            this.ColumnNIDeductions.VisibleIndex = 8;
            this.ColumnNIDeductions.Width = 96;
            // 
            // ColumnStudentLoanDeductions
            // 
            this.ColumnStudentLoanDeductions.AppearanceCell.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.ColumnStudentLoanDeductions.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ColumnStudentLoanDeductions.AppearanceCell.Options.UseFont = true;
            this.ColumnStudentLoanDeductions.AppearanceCell.Options.UseForeColor = true;
            this.ColumnStudentLoanDeductions.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnStudentLoanDeductions.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnStudentLoanDeductions.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnStudentLoanDeductions.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnStudentLoanDeductions.Caption = "Student Loan";
            this.ColumnStudentLoanDeductions.DisplayFormat.FormatString = "0.00";
            this.ColumnStudentLoanDeductions.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnStudentLoanDeductions.FieldName = "PayPeriodDetails.StudentLoanDeduction";
            this.ColumnStudentLoanDeductions.Name = "ColumnStudentLoanDeductions";
            this.ColumnStudentLoanDeductions.OptionsColumn.AllowEdit = false;
            this.ColumnStudentLoanDeductions.OptionsColumn.FixedWidth = true;
            this.ColumnStudentLoanDeductions.OptionsColumn.ReadOnly = true;
            this.ColumnStudentLoanDeductions.Visible = true;
            this.ColumnStudentLoanDeductions.VisibleIndex = 9;
            this.ColumnStudentLoanDeductions.Width = 96;
            // 
            // ColumnPensionDeductions
            // 
            this.ColumnPensionDeductions.AppearanceCell.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.ColumnPensionDeductions.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ColumnPensionDeductions.AppearanceCell.Options.UseFont = true;
            this.ColumnPensionDeductions.AppearanceCell.Options.UseForeColor = true;
            this.ColumnPensionDeductions.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnPensionDeductions.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnPensionDeductions.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnPensionDeductions.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnPensionDeductions.Caption = "Pensions";
            this.ColumnPensionDeductions.DisplayFormat.FormatString = "0.00";
            this.ColumnPensionDeductions.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnPensionDeductions.FieldName = "PayPeriodDetails.PensionDeduction";
            this.ColumnPensionDeductions.Name = "ColumnPensionDeductions";
            this.ColumnPensionDeductions.OptionsColumn.AllowEdit = false;
            this.ColumnPensionDeductions.OptionsColumn.FixedWidth = true;
            this.ColumnPensionDeductions.OptionsColumn.ReadOnly = true;
            this.ColumnPensionDeductions.Visible = true;
            this.ColumnPensionDeductions.VisibleIndex = 10;
            this.ColumnPensionDeductions.Width = 96;
            // 
            // ColumnOtherDeductions
            // 
            this.ColumnOtherDeductions.AppearanceCell.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.ColumnOtherDeductions.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ColumnOtherDeductions.AppearanceCell.Options.UseFont = true;
            this.ColumnOtherDeductions.AppearanceCell.Options.UseForeColor = true;
            this.ColumnOtherDeductions.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnOtherDeductions.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnOtherDeductions.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnOtherDeductions.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnOtherDeductions.Caption = "Other";
            this.ColumnOtherDeductions.DisplayFormat.FormatString = "0.00";
            this.ColumnOtherDeductions.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnOtherDeductions.FieldName = "PayPeriodDetails.OtherDeductionsTotalSum";
            this.ColumnOtherDeductions.Name = "ColumnOtherDeductions";
            this.ColumnOtherDeductions.OptionsColumn.AllowEdit = false;
            this.ColumnOtherDeductions.OptionsColumn.FixedWidth = true;
            this.ColumnOtherDeductions.OptionsColumn.ReadOnly = true;
            this.ColumnOtherDeductions.Visible = true;
            this.ColumnOtherDeductions.VisibleIndex = 11;
            this.ColumnOtherDeductions.Width = 72;
            // 
            // ColumnNetEarnings
            // 
            this.ColumnNetEarnings.AppearanceCell.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.ColumnNetEarnings.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.ColumnNetEarnings.AppearanceCell.Options.UseFont = true;
            this.ColumnNetEarnings.AppearanceCell.Options.UseForeColor = true;
            this.ColumnNetEarnings.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnNetEarnings.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnNetEarnings.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnNetEarnings.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnNetEarnings.Caption = "Net";
            this.ColumnNetEarnings.DisplayFormat.FormatString = "0.00";
            this.ColumnNetEarnings.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnNetEarnings.FieldName = "PayPeriodDetails.NetEarnings";
            this.ColumnNetEarnings.Name = "ColumnNetEarnings";
            this.ColumnNetEarnings.OptionsColumn.AllowEdit = false;
            this.ColumnNetEarnings.OptionsColumn.FixedWidth = true;
            this.ColumnNetEarnings.OptionsColumn.ReadOnly = true;
            this.ColumnNetEarnings.Visible = true;
            this.ColumnNetEarnings.VisibleIndex = 12;
            this.ColumnNetEarnings.Width = 105;
            // 
            // YTDNetEdit
            // 
            this.YTDNetEdit.Location = new System.Drawing.Point(1002, 58);
            this.YTDNetEdit.Name = "YTDNetEdit";
            this.YTDNetEdit.Properties.ReadOnly = true;
            this.YTDNetEdit.Properties.UseReadOnlyAppearance = false;
            this.YTDNetEdit.Size = new System.Drawing.Size(167, 22);
            this.YTDNetEdit.StyleController = this.DetailsLayoutControl;
            this.YTDNetEdit.TabIndex = 18;
            // 
            // YTDGrossEdit
            // 
            this.YTDGrossEdit.Location = new System.Drawing.Point(750, 58);
            this.YTDGrossEdit.Name = "YTDGrossEdit";
            this.YTDGrossEdit.Properties.ReadOnly = true;
            this.YTDGrossEdit.Properties.UseReadOnlyAppearance = false;
            this.YTDGrossEdit.Size = new System.Drawing.Size(167, 22);
            this.YTDGrossEdit.StyleController = this.DetailsLayoutControl;
            this.YTDGrossEdit.TabIndex = 17;
            // 
            // RollingNetEdit
            // 
            this.RollingNetEdit.Location = new System.Drawing.Point(1002, 90);
            this.RollingNetEdit.Name = "RollingNetEdit";
            this.RollingNetEdit.Properties.ReadOnly = true;
            this.RollingNetEdit.Properties.UseReadOnlyAppearance = false;
            this.RollingNetEdit.Size = new System.Drawing.Size(167, 22);
            this.RollingNetEdit.StyleController = this.DetailsLayoutControl;
            this.RollingNetEdit.TabIndex = 16;
            // 
            // RollingGrossEdit
            // 
            this.RollingGrossEdit.Location = new System.Drawing.Point(750, 90);
            this.RollingGrossEdit.Name = "RollingGrossEdit";
            this.RollingGrossEdit.Properties.ReadOnly = true;
            this.RollingGrossEdit.Properties.UseReadOnlyAppearance = false;
            this.RollingGrossEdit.Size = new System.Drawing.Size(167, 22);
            this.RollingGrossEdit.StyleController = this.DetailsLayoutControl;
            this.RollingGrossEdit.TabIndex = 15;
            // 
            // AnnualSalaryEdit
            // 
            this.AnnualSalaryEdit.Location = new System.Drawing.Point(1002, 26);
            this.AnnualSalaryEdit.Name = "AnnualSalaryEdit";
            this.AnnualSalaryEdit.Properties.ReadOnly = true;
            this.AnnualSalaryEdit.Properties.UseReadOnlyAppearance = false;
            this.AnnualSalaryEdit.Size = new System.Drawing.Size(167, 22);
            this.AnnualSalaryEdit.StyleController = this.DetailsLayoutControl;
            this.AnnualSalaryEdit.TabIndex = 14;
            // 
            // CurrencyEdit
            // 
            this.CurrencyEdit.Location = new System.Drawing.Point(750, 26);
            this.CurrencyEdit.Name = "CurrencyEdit";
            this.CurrencyEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CurrencyEdit.Properties.ReadOnly = true;
            this.CurrencyEdit.Properties.UseReadOnlyAppearance = false;
            this.CurrencyEdit.Size = new System.Drawing.Size(167, 22);
            this.CurrencyEdit.StyleController = this.DetailsLayoutControl;
            this.CurrencyEdit.TabIndex = 13;
            // 
            // MobileEdit
            // 
            this.MobileEdit.Location = new System.Drawing.Point(442, 90);
            this.MobileEdit.Name = "MobileEdit";
            this.MobileEdit.Properties.ReadOnly = true;
            this.MobileEdit.Properties.UseReadOnlyAppearance = false;
            this.MobileEdit.Size = new System.Drawing.Size(215, 22);
            this.MobileEdit.StyleController = this.DetailsLayoutControl;
            this.MobileEdit.TabIndex = 12;
            // 
            // PostcodeEdit
            // 
            this.PostcodeEdit.Location = new System.Drawing.Point(241, 90);
            this.PostcodeEdit.Name = "PostcodeEdit";
            this.PostcodeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.PostcodeEdit.Properties.ReadOnly = true;
            this.PostcodeEdit.Properties.UseReadOnlyAppearance = false;
            this.PostcodeEdit.Size = new System.Drawing.Size(116, 22);
            this.PostcodeEdit.StyleController = this.DetailsLayoutControl;
            this.PostcodeEdit.TabIndex = 10;
            // 
            // EmployeeIdEdit
            // 
            this.EmployeeIdEdit.Location = new System.Drawing.Point(84, 26);
            this.EmployeeIdEdit.Name = "EmployeeIdEdit";
            this.EmployeeIdEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.EmployeeIdEdit.Properties.ReadOnly = true;
            this.EmployeeIdEdit.Properties.UseReadOnlyAppearance = false;
            this.EmployeeIdEdit.Size = new System.Drawing.Size(573, 22);
            this.EmployeeIdEdit.StyleController = this.DetailsLayoutControl;
            this.EmployeeIdEdit.TabIndex = 7;
            // 
            // NINumberEdit
            // 
            this.NINumberEdit.Location = new System.Drawing.Point(84, 90);
            this.NINumberEdit.Name = "NINumberEdit";
            this.NINumberEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.NINumberEdit.Properties.ReadOnly = true;
            this.NINumberEdit.Properties.UseReadOnlyAppearance = false;
            this.NINumberEdit.Size = new System.Drawing.Size(72, 22);
            this.NINumberEdit.StyleController = this.DetailsLayoutControl;
            this.NINumberEdit.TabIndex = 6;
            // 
            // FullNameEdit
            // 
            this.FullNameEdit.Location = new System.Drawing.Point(84, 58);
            this.FullNameEdit.Name = "FullNameEdit";
            this.FullNameEdit.Properties.ReadOnly = true;
            this.FullNameEdit.Properties.UseReadOnlyAppearance = false;
            this.FullNameEdit.Size = new System.Drawing.Size(273, 22);
            this.FullNameEdit.StyleController = this.DetailsLayoutControl;
            this.FullNameEdit.TabIndex = 4;
            // 
            // DeductionsGrid
            // 
            this.DeductionsGrid.Location = new System.Drawing.Point(794, 392);
            this.DeductionsGrid.LookAndFeel.SkinName = "London Liquid Sky";
            this.DeductionsGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this.DeductionsGrid.MainView = this.DeductionGridView;
            this.DeductionsGrid.Name = "DeductionsGrid";
            this.DeductionsGrid.Size = new System.Drawing.Size(375, 174);
            this.DeductionsGrid.TabIndex = 25;
            this.DeductionsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DeductionGridView});
            // 
            // DeductionGridView
            // 
            this.DeductionGridView.ColumnPanelRowHeight = 40;
            this.DeductionGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColumnDeductionName,
            this.ColumnDeductionPercentage,
            this.ColumnDeductionAmount});
            this.DeductionGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.DeductionGridView.GridControl = this.DeductionsGrid;
            this.DeductionGridView.Name = "DeductionGridView";
            this.DeductionGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.DeductionGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.DeductionGridView.OptionsCustomization.AllowColumnMoving = false;
            this.DeductionGridView.OptionsCustomization.AllowColumnResizing = false;
            this.DeductionGridView.OptionsCustomization.AllowFilter = false;
            this.DeductionGridView.OptionsCustomization.AllowGroup = false;
            this.DeductionGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.DeductionGridView.OptionsFind.ShowCloseButton = false;
            this.DeductionGridView.OptionsMenu.EnableColumnMenu = false;
            this.DeductionGridView.OptionsMenu.EnableFooterMenu = false;
            this.DeductionGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.DeductionGridView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.DeductionGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.DeductionGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.DeductionGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.DeductionGridView.OptionsMenu.ShowSplitItem = false;
            this.DeductionGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.DeductionGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.DeductionGridView.OptionsView.ShowDetailButtons = false;
            this.DeductionGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.DeductionGridView.OptionsView.ShowGroupPanel = false;
            this.DeductionGridView.OptionsView.ShowIndicator = false;
            this.DeductionGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.DeductionGridView.PaintStyleName = "Web";
            this.DeductionGridView.RowHeight = 40;
            this.DeductionGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.DeductionGridView_CustomColumnDisplayText);
            // 
            // ColumnDeductionName
            // 
            this.ColumnDeductionName.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnDeductionName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnDeductionName.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnDeductionName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnDeductionName.Caption = "Name";
            this.ColumnDeductionName.FieldName = "Name";
            this.ColumnDeductionName.MinWidth = 10;
            this.ColumnDeductionName.Name = "ColumnDeductionName";
            this.ColumnDeductionName.OptionsColumn.AllowEdit = false;
            this.ColumnDeductionName.OptionsColumn.ReadOnly = true;
            this.ColumnDeductionName.Visible = true;
            this.ColumnDeductionName.VisibleIndex = 0;
            this.ColumnDeductionName.Width = 198;
            // 
            // ColumnDeductionPercentage
            // 
            this.ColumnDeductionPercentage.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnDeductionPercentage.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnDeductionPercentage.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnDeductionPercentage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnDeductionPercentage.Caption = "Percentage";
            this.ColumnDeductionPercentage.DisplayFormat.FormatString = "0.00";
            this.ColumnDeductionPercentage.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnDeductionPercentage.FieldName = "Percentage";
            this.ColumnDeductionPercentage.MinWidth = 10;
            this.ColumnDeductionPercentage.Name = "ColumnDeductionPercentage";
            this.ColumnDeductionPercentage.OptionsColumn.AllowEdit = false;
            this.ColumnDeductionPercentage.OptionsColumn.FixedWidth = true;
            this.ColumnDeductionPercentage.OptionsColumn.ReadOnly = true;
            this.ColumnDeductionPercentage.Visible = true;
            this.ColumnDeductionPercentage.VisibleIndex = 1;
            this.ColumnDeductionPercentage.Width = 100;
            // 
            // ColumnDeductionAmount
            // 
            this.ColumnDeductionAmount.AppearanceCell.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.ColumnDeductionAmount.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ColumnDeductionAmount.AppearanceCell.Options.UseFont = true;
            this.ColumnDeductionAmount.AppearanceCell.Options.UseForeColor = true;
            this.ColumnDeductionAmount.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnDeductionAmount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnDeductionAmount.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnDeductionAmount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnDeductionAmount.Caption = "Amount";
            this.ColumnDeductionAmount.DisplayFormat.FormatString = "0.00";
            this.ColumnDeductionAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnDeductionAmount.FieldName = "Amount";
            this.ColumnDeductionAmount.MinWidth = 10;
            this.ColumnDeductionAmount.Name = "ColumnDeductionAmount";
            this.ColumnDeductionAmount.OptionsColumn.AllowEdit = false;
            this.ColumnDeductionAmount.OptionsColumn.FixedWidth = true;
            this.ColumnDeductionAmount.OptionsColumn.ReadOnly = true;
            this.ColumnDeductionAmount.Visible = true;
            this.ColumnDeductionAmount.VisibleIndex = 2;
            this.ColumnDeductionAmount.Width = 100;
            // 
            // DateOfBirthEdit
            // 
            this.DateOfBirthEdit.Location = new System.Drawing.Point(442, 58);
            this.DateOfBirthEdit.Name = "DateOfBirthEdit";
            this.DateOfBirthEdit.Properties.DisplayFormat.FormatString = "d";
            this.DateOfBirthEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.DateOfBirthEdit.Properties.EditFormat.FormatString = "d";
            this.DateOfBirthEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.DateOfBirthEdit.Properties.ReadOnly = true;
            this.DateOfBirthEdit.Properties.UseReadOnlyAppearance = false;
            this.DateOfBirthEdit.Size = new System.Drawing.Size(215, 22);
            this.DateOfBirthEdit.StyleController = this.DetailsLayoutControl;
            this.DateOfBirthEdit.TabIndex = 9;
            // 
            // MainLayoutControlGroup
            // 
            this.MainLayoutControlGroup.AppearanceGroup.BackColor = System.Drawing.Color.White;
            this.MainLayoutControlGroup.AppearanceGroup.Options.UseBackColor = true;
            this.MainLayoutControlGroup.AppearanceItemCaption.BackColor = System.Drawing.Color.White;
            this.MainLayoutControlGroup.AppearanceItemCaption.Options.UseBackColor = true;
            this.MainLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.MainLayoutControlGroup.GroupBordersVisible = false;
            this.MainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.PayPeriodGroup,
            this.PersonalDetailsGroup,
            this.AnnualIncomeControlGroup,
            this.FactoredPaymentsGroup,
            this.UnfactoredPaymentsGroup,
            this.DeductionsGroup});
            this.MainLayoutControlGroup.Name = "Root";
            this.MainLayoutControlGroup.OptionsItemText.TextToControlDistance = 5;
            this.MainLayoutControlGroup.Size = new System.Drawing.Size(1178, 575);
            this.MainLayoutControlGroup.TextVisible = false;
            // 
            // PayPeriodGroup
            // 
            this.PayPeriodGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.PayPeriodsItem});
            this.PayPeriodGroup.Location = new System.Drawing.Point(0, 121);
            this.PayPeriodGroup.Name = "PayPeriodGroup";
            this.PayPeriodGroup.OptionsItemText.TextToControlDistance = 5;
            this.PayPeriodGroup.Size = new System.Drawing.Size(1178, 245);
            this.PayPeriodGroup.Text = "Pay Period Payments";
            // 
            // PayPeriodsItem
            // 
            this.PayPeriodsItem.Control = this.PayPeriodsGrid;
            this.PayPeriodsItem.Location = new System.Drawing.Point(0, 0);
            this.PayPeriodsItem.Name = "PayPeriodsItem";
            this.PayPeriodsItem.Size = new System.Drawing.Size(1170, 220);
            this.PayPeriodsItem.Text = "Pay Periods";
            this.PayPeriodsItem.TextSize = new System.Drawing.Size(0, 0);
            this.PayPeriodsItem.TextVisible = false;
            // 
            // PersonalDetailsGroup
            // 
            this.PersonalDetailsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.PostcodeControlItem,
            this.EmployeeIdControlItem,
            this.MobileNumberControlItem,
            this.DateOfBirthControlItem,
            this.FullNameLayoutItem,
            this.NINumberControlItem});
            this.PersonalDetailsGroup.Location = new System.Drawing.Point(0, 0);
            this.PersonalDetailsGroup.Name = "PersonalDetailsGroup";
            this.PersonalDetailsGroup.OptionsItemText.TextToControlDistance = 5;
            this.PersonalDetailsGroup.Size = new System.Drawing.Size(666, 121);
            this.PersonalDetailsGroup.Text = "Personal Details";
            // 
            // PostcodeControlItem
            // 
            this.PostcodeControlItem.Control = this.PostcodeEdit;
            this.PostcodeControlItem.Location = new System.Drawing.Point(157, 64);
            this.PostcodeControlItem.Name = "PostcodeControlItem";
            this.PostcodeControlItem.Size = new System.Drawing.Size(201, 32);
            this.PostcodeControlItem.Text = "Postcode";
            this.PostcodeControlItem.TextSize = new System.Drawing.Size(70, 13);
            // 
            // EmployeeIdControlItem
            // 
            this.EmployeeIdControlItem.Control = this.EmployeeIdEdit;
            this.EmployeeIdControlItem.Location = new System.Drawing.Point(0, 0);
            this.EmployeeIdControlItem.Name = "EmployeeIdControlItem";
            this.EmployeeIdControlItem.Size = new System.Drawing.Size(658, 32);
            this.EmployeeIdControlItem.Text = "EVC Identifier";
            this.EmployeeIdControlItem.TextSize = new System.Drawing.Size(70, 13);
            // 
            // MobileNumberControlItem
            // 
            this.MobileNumberControlItem.Control = this.MobileEdit;
            this.MobileNumberControlItem.Location = new System.Drawing.Point(358, 64);
            this.MobileNumberControlItem.Name = "MobileNumberControlItem";
            this.MobileNumberControlItem.Size = new System.Drawing.Size(300, 32);
            this.MobileNumberControlItem.Text = "Mobile Number";
            this.MobileNumberControlItem.TextSize = new System.Drawing.Size(70, 13);
            // 
            // DateOfBirthControlItem
            // 
            this.DateOfBirthControlItem.Control = this.DateOfBirthEdit;
            this.DateOfBirthControlItem.Location = new System.Drawing.Point(358, 32);
            this.DateOfBirthControlItem.Name = "DateOfBirthControlItem";
            this.DateOfBirthControlItem.Size = new System.Drawing.Size(300, 32);
            this.DateOfBirthControlItem.Text = "Date Of Birth";
            this.DateOfBirthControlItem.TextSize = new System.Drawing.Size(70, 13);
            // 
            // FullNameLayoutItem
            // 
            this.FullNameLayoutItem.Control = this.FullNameEdit;
            this.FullNameLayoutItem.CustomizationFormText = "Surname";
            this.FullNameLayoutItem.Location = new System.Drawing.Point(0, 32);
            this.FullNameLayoutItem.Name = "FullNameLayoutItem";
            this.FullNameLayoutItem.Size = new System.Drawing.Size(358, 32);
            this.FullNameLayoutItem.Text = "Full Name";
            this.FullNameLayoutItem.TextSize = new System.Drawing.Size(70, 13);
            // 
            // NINumberControlItem
            // 
            this.NINumberControlItem.Control = this.NINumberEdit;
            this.NINumberControlItem.Location = new System.Drawing.Point(0, 64);
            this.NINumberControlItem.Name = "NINumberControlItem";
            this.NINumberControlItem.Size = new System.Drawing.Size(157, 32);
            this.NINumberControlItem.Text = "NI Number";
            this.NINumberControlItem.TextSize = new System.Drawing.Size(70, 13);
            // 
            // AnnualIncomeControlGroup
            // 
            this.AnnualIncomeControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.CurrencyControlItem,
            this.AnnualSalaryControlItem,
            this.YTDGrossControlItem,
            this.RollingGrossControlItem,
            this.RollingNetControlItem,
            this.YTDNetControlItem});
            this.AnnualIncomeControlGroup.Location = new System.Drawing.Point(666, 0);
            this.AnnualIncomeControlGroup.Name = "AnnualIncomeControlGroup";
            this.AnnualIncomeControlGroup.OptionsItemText.TextToControlDistance = 5;
            this.AnnualIncomeControlGroup.Size = new System.Drawing.Size(512, 121);
            this.AnnualIncomeControlGroup.Text = "Annual Income";
            // 
            // CurrencyControlItem
            // 
            this.CurrencyControlItem.Control = this.CurrencyEdit;
            this.CurrencyControlItem.Location = new System.Drawing.Point(0, 0);
            this.CurrencyControlItem.Name = "CurrencyControlItem";
            this.CurrencyControlItem.Size = new System.Drawing.Size(252, 32);
            this.CurrencyControlItem.Text = "Currency";
            this.CurrencyControlItem.TextSize = new System.Drawing.Size(70, 13);
            // 
            // AnnualSalaryControlItem
            // 
            this.AnnualSalaryControlItem.Control = this.AnnualSalaryEdit;
            this.AnnualSalaryControlItem.Location = new System.Drawing.Point(252, 0);
            this.AnnualSalaryControlItem.Name = "AnnualSalaryControlItem";
            this.AnnualSalaryControlItem.Size = new System.Drawing.Size(252, 32);
            this.AnnualSalaryControlItem.Text = "Annual Salary";
            this.AnnualSalaryControlItem.TextSize = new System.Drawing.Size(70, 13);
            // 
            // YTDGrossControlItem
            // 
            this.YTDGrossControlItem.Control = this.YTDGrossEdit;
            this.YTDGrossControlItem.Location = new System.Drawing.Point(0, 32);
            this.YTDGrossControlItem.Name = "YTDGrossControlItem";
            this.YTDGrossControlItem.Size = new System.Drawing.Size(252, 32);
            this.YTDGrossControlItem.Text = "YTD (Gross)";
            this.YTDGrossControlItem.TextSize = new System.Drawing.Size(70, 13);
            // 
            // RollingGrossControlItem
            // 
            this.RollingGrossControlItem.Control = this.RollingGrossEdit;
            this.RollingGrossControlItem.CustomizationFormText = "Rolling (Gross)";
            this.RollingGrossControlItem.Location = new System.Drawing.Point(0, 64);
            this.RollingGrossControlItem.Name = "RollingGrossControlItem";
            this.RollingGrossControlItem.Size = new System.Drawing.Size(252, 32);
            this.RollingGrossControlItem.Text = "Rolling (Gross)";
            this.RollingGrossControlItem.TextSize = new System.Drawing.Size(70, 13);
            // 
            // RollingNetControlItem
            // 
            this.RollingNetControlItem.Control = this.RollingNetEdit;
            this.RollingNetControlItem.Location = new System.Drawing.Point(252, 64);
            this.RollingNetControlItem.Name = "RollingNetControlItem";
            this.RollingNetControlItem.Size = new System.Drawing.Size(252, 32);
            this.RollingNetControlItem.Text = "Rolling (Net)";
            this.RollingNetControlItem.TextSize = new System.Drawing.Size(70, 13);
            // 
            // YTDNetControlItem
            // 
            this.YTDNetControlItem.Control = this.YTDNetEdit;
            this.YTDNetControlItem.Location = new System.Drawing.Point(252, 32);
            this.YTDNetControlItem.Name = "YTDNetControlItem";
            this.YTDNetControlItem.Size = new System.Drawing.Size(252, 32);
            this.YTDNetControlItem.Text = "YTD (Net)";
            this.YTDNetControlItem.TextSize = new System.Drawing.Size(70, 13);
            // 
            // FactoredPaymentsGroup
            // 
            this.FactoredPaymentsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.FactoredPaymentsItem});
            this.FactoredPaymentsGroup.Location = new System.Drawing.Point(0, 366);
            this.FactoredPaymentsGroup.Name = "FactoredPaymentsGroup";
            this.FactoredPaymentsGroup.OptionsItemText.TextToControlDistance = 5;
            this.FactoredPaymentsGroup.Size = new System.Drawing.Size(393, 209);
            this.FactoredPaymentsGroup.Text = "Factored Payments";
            // 
            // FactoredPaymentsItem
            // 
            this.FactoredPaymentsItem.Control = this.FactoredGrid;
            this.FactoredPaymentsItem.Location = new System.Drawing.Point(0, 0);
            this.FactoredPaymentsItem.Name = "FactoredPaymentsItem";
            this.FactoredPaymentsItem.Size = new System.Drawing.Size(385, 184);
            this.FactoredPaymentsItem.Text = "Factored Payments";
            this.FactoredPaymentsItem.TextSize = new System.Drawing.Size(0, 0);
            this.FactoredPaymentsItem.TextVisible = false;
            // 
            // UnfactoredPaymentsGroup
            // 
            this.UnfactoredPaymentsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.UnfactoredPaymentsItem});
            this.UnfactoredPaymentsGroup.Location = new System.Drawing.Point(393, 366);
            this.UnfactoredPaymentsGroup.Name = "UnfactoredPaymentsGroup";
            this.UnfactoredPaymentsGroup.OptionsItemText.TextToControlDistance = 5;
            this.UnfactoredPaymentsGroup.Size = new System.Drawing.Size(392, 209);
            this.UnfactoredPaymentsGroup.Text = "Unfactored Payments";
            // 
            // UnfactoredPaymentsItem
            // 
            this.UnfactoredPaymentsItem.Control = this.UnfactordGrid;
            this.UnfactoredPaymentsItem.Location = new System.Drawing.Point(0, 0);
            this.UnfactoredPaymentsItem.Name = "UnfactoredPaymentsItem";
            this.UnfactoredPaymentsItem.Size = new System.Drawing.Size(384, 184);
            this.UnfactoredPaymentsItem.Text = "UnFactoredPayments";
            this.UnfactoredPaymentsItem.TextSize = new System.Drawing.Size(0, 0);
            this.UnfactoredPaymentsItem.TextVisible = false;
            // 
            // DeductionsGroup
            // 
            this.DeductionsGroup.CustomizationFormText = "Deductions";
            this.DeductionsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.DeductionsItem});
            this.DeductionsGroup.Location = new System.Drawing.Point(785, 366);
            this.DeductionsGroup.Name = "DeductionsGroup";
            this.DeductionsGroup.OptionsItemText.TextToControlDistance = 5;
            this.DeductionsGroup.Size = new System.Drawing.Size(393, 209);
            this.DeductionsGroup.Text = "Deductions";
            // 
            // DeductionsItem
            // 
            this.DeductionsItem.Control = this.DeductionsGrid;
            this.DeductionsItem.CustomizationFormText = "Deductions";
            this.DeductionsItem.Location = new System.Drawing.Point(0, 0);
            this.DeductionsItem.Name = "DeductionsItem";
            this.DeductionsItem.Size = new System.Drawing.Size(385, 184);
            this.DeductionsItem.Text = "Deductions";
            this.DeductionsItem.TextSize = new System.Drawing.Size(0, 0);
            this.DeductionsItem.TextVisible = false;
            // 
            // LogoPic
            // 
            this.LogoPic.ErrorImage = global::Brarozo.Payroll.Components.EVC.UI.Properties.Resources.Employee_Verification_Title;
            this.LogoPic.Image = global::Brarozo.Payroll.Components.EVC.UI.Properties.Resources.EPWIRIS;
            this.LogoPic.InitialImage = global::Brarozo.Payroll.Components.EVC.UI.Properties.Resources.Employee_Verification_Title;
            this.LogoPic.Location = new System.Drawing.Point(11, 18);
            this.LogoPic.Margin = new System.Windows.Forms.Padding(2);
            this.LogoPic.Name = "LogoPic";
            this.LogoPic.Size = new System.Drawing.Size(73, 33);
            this.LogoPic.TabIndex = 7;
            this.LogoPic.TabStop = false;
            // 
            // EVCEmployeeSARForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 711);
            this.Controls.Add(this.MainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LookAndFeel.SkinName = "Office 2013 Dark Gray";
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1200, 768);
            this.MinimumSize = new System.Drawing.Size(1200, 700);
            this.Name = "EVCEmployeeSARForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BRAROZO Employee Verification - SAR Request";
            this.Load += new System.EventHandler(this.EVCEmployeeSARForm_Load);
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PayrollIdEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployerIdEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EVCPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsPanel)).EndInit();
            this.DetailsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DetailsLayoutControl)).EndInit();
            this.DetailsLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UnfactordGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnfactoredGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactoredGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactoredGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PayPeriodsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PayPeriodGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YTDNetEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YTDGrossEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RollingNetEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RollingGrossEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnnualSalaryEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrencyEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PostcodeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeIdEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NINumberEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeductionsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeductionGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateOfBirthEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PayPeriodGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PayPeriodsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PersonalDetailsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PostcodeControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeIdControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileNumberControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateOfBirthControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullNameLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NINumberControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnnualIncomeControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrencyControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnnualSalaryControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YTDGrossControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RollingGrossControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RollingNetControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YTDNetControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactoredPaymentsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactoredPaymentsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnfactoredPaymentsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnfactoredPaymentsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeductionsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeductionsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPic)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.PictureBox LogoPic;
        private DevExpress.XtraEditors.PanelControl DetailsPanel;
        private DevExpress.XtraLayout.LayoutControl DetailsLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup MainLayoutControlGroup;
        private DevExpress.XtraEditors.TextEdit YTDNetEdit;
        private DevExpress.XtraEditors.TextEdit YTDGrossEdit;
        private DevExpress.XtraEditors.TextEdit RollingNetEdit;
        private DevExpress.XtraEditors.TextEdit RollingGrossEdit;
        private DevExpress.XtraEditors.TextEdit AnnualSalaryEdit;
        private DevExpress.XtraEditors.TextEdit CurrencyEdit;
        private DevExpress.XtraEditors.TextEdit MobileEdit;
        private DevExpress.XtraEditors.TextEdit PostcodeEdit;
        private DevExpress.XtraEditors.TextEdit EmployeeIdEdit;
        private DevExpress.XtraEditors.TextEdit NINumberEdit;
        private DevExpress.XtraEditors.TextEdit FullNameEdit;
        private DevExpress.XtraLayout.LayoutControlItem NINumberControlItem;
        private DevExpress.XtraLayout.LayoutControlItem EmployeeIdControlItem;
        private DevExpress.XtraLayout.LayoutControlItem FullNameLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem DateOfBirthControlItem;
        private DevExpress.XtraLayout.LayoutControlItem MobileNumberControlItem;
        private DevExpress.XtraLayout.LayoutControlItem PostcodeControlItem;
        private DevExpress.XtraLayout.LayoutControlGroup AnnualIncomeControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem CurrencyControlItem;
        private DevExpress.XtraLayout.LayoutControlItem AnnualSalaryControlItem;
        private DevExpress.XtraLayout.LayoutControlItem RollingGrossControlItem;
        private DevExpress.XtraLayout.LayoutControlItem RollingNetControlItem;
        private DevExpress.XtraLayout.LayoutControlItem YTDGrossControlItem;
        private DevExpress.XtraLayout.LayoutControlItem YTDNetControlItem;
        private DevExpress.XtraLayout.LayoutControlGroup PayPeriodGroup;
        private DevExpress.XtraEditors.LabelControl EmployerIdLabel;
        private DevExpress.XtraGrid.GridControl PayPeriodsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView PayPeriodGridView;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnPayFrequency;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnPayPeriodNo;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnTaxYear;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnGrossEarnings;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnPayDate;
        private DevExpress.XtraLayout.LayoutControlItem PayPeriodsItem;
        private DevExpress.XtraLayout.LayoutControlGroup PersonalDetailsGroup;
        private DevExpress.XtraEditors.LabelControl PayrollIdLabel;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnTaxDeductions;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnNetEarnings;
        private System.Windows.Forms.Button ExportButton;
        private System.Windows.Forms.PictureBox EVCPic;
        private DevExpress.XtraEditors.TextEdit PayrollIdEdit;
        private DevExpress.XtraEditors.TextEdit EmployerIdEdit;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnStudentLoanDeductions;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnNIDeductions;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnPensionDeductions;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnFactoredPayments;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnUnfactordPayments;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnOtherDeductions;
        private DevExpress.XtraGrid.GridControl UnfactordGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView UnfactoredGridView;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnUnfactoredName;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnUnfactoredHourlyRate;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnUnfactoredHours;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnUnfactoredGrossPay;
        private DevExpress.XtraGrid.GridControl FactoredGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView FactoredGridView;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnHouseRate;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnHours;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnGrossPay;
        private DevExpress.XtraLayout.LayoutControlGroup FactoredPaymentsGroup;
        private DevExpress.XtraLayout.LayoutControlItem FactoredPaymentsItem;
        private DevExpress.XtraLayout.LayoutControlGroup UnfactoredPaymentsGroup;
        private DevExpress.XtraLayout.LayoutControlItem UnfactoredPaymentsItem;
        private DevExpress.XtraGrid.GridControl DeductionsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView DeductionGridView;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnDeductionName;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnDeductionPercentage;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnDeductionAmount;
        private DevExpress.XtraLayout.LayoutControlGroup DeductionsGroup;
        private DevExpress.XtraLayout.LayoutControlItem DeductionsItem;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnMultiplier;
        private DevExpress.XtraEditors.TextEdit DateOfBirthEdit;
    }
}
