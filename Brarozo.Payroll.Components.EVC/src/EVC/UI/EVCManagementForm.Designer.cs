namespace Brarozo.Payroll.Components.EVC.UI
{
    partial class EVCManagementForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EVCManagementForm));
            this.EmployersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.TitleLabel = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            this.EmployeeVerificationLogo = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SearchTextbox = new DevExpress.XtraEditors.TextEdit();
            this.BRAROZOLogoPicture = new System.Windows.Forms.PictureBox();
            this.EmployersGrid = new DevExpress.XtraGrid.GridControl();
            this.EmployersGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.EmployerNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PAYERefColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EmployeeCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StatusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ActionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ActionButton = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.OptInLastChangedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.EmployersBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeVerificationLogo)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchTextbox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BRAROZOLogoPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployersGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployersGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionButton)).BeginInit();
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
            this.TitleLabel.Location = new System.Drawing.Point(346, 8);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(291, 33);
            this.TitleLabel.TabIndex = 1;
            this.TitleLabel.Text = "Management Dashboard";
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.BackColor = System.Drawing.Color.FromArgb(36, 48, 59);
            this.CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(80, 89, 98);
            this.CloseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 153, 255);
            this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CloseButton.ForeColor = System.Drawing.Color.White;
            this.CloseButton.Location = new System.Drawing.Point(811, 401);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(160, 47);
            this.CloseButton.TabIndex = 2;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // EmployeeVerificationLogo
            // 
            this.EmployeeVerificationLogo.ErrorImage = global::Brarozo.Payroll.Components.EVC.UI.Properties.Resources.Employee_Verification_Title;
            this.EmployeeVerificationLogo.Image = global::Brarozo.Payroll.Components.EVC.UI.Properties.Resources.Employee_Verification_Title;
            this.EmployeeVerificationLogo.InitialImage = global::Brarozo.Payroll.Components.EVC.UI.Properties.Resources.Employee_Verification_Title;
            this.EmployeeVerificationLogo.Location = new System.Drawing.Point(11, 398);
            this.EmployeeVerificationLogo.Margin = new System.Windows.Forms.Padding(2);
            this.EmployeeVerificationLogo.Name = "EmployeeVerificationLogo";
            this.EmployeeVerificationLogo.Size = new System.Drawing.Size(389, 48);
            this.EmployeeVerificationLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.EmployeeVerificationLogo.TabIndex = 3;
            this.EmployeeVerificationLogo.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.SearchTextbox);
            this.panel1.Controls.Add(this.BRAROZOLogoPicture);
            this.panel1.Controls.Add(this.EmployersGrid);
            this.panel1.Controls.Add(this.TitleLabel);
            this.panel1.Controls.Add(this.EmployeeVerificationLogo);
            this.panel1.Controls.Add(this.CloseButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(984, 461);
            this.panel1.TabIndex = 5;
            // 
            // SearchTextbox
            // 
            this.SearchTextbox.EditValue = "Search...";
            this.SearchTextbox.Location = new System.Drawing.Point(827, 19);
            this.SearchTextbox.MinimumSize = new System.Drawing.Size(100, 30);
            this.SearchTextbox.Name = "SearchTextbox";
            this.SearchTextbox.Properties.Appearance.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.SearchTextbox.Properties.Appearance.Options.UseForeColor = true;
            this.SearchTextbox.Size = new System.Drawing.Size(144, 22);
            this.SearchTextbox.TabIndex = 8;
            this.SearchTextbox.EditValueChanged += new System.EventHandler(this.txtSearch_EditValueChanged);
            this.SearchTextbox.Enter += new System.EventHandler(this.txtSearch_Enter);
            this.SearchTextbox.Leave += new System.EventHandler(this.txtSearch_Leave);
            // 
            // BRAROZOLogoPicture
            // 
            this.BRAROZOLogoPicture.ErrorImage = global::Brarozo.Payroll.Components.EVC.UI.Properties.Resources.Employee_Verification_Title;
            this.BRAROZOLogoPicture.Image = global::Brarozo.Payroll.Components.EVC.UI.Properties.Resources.EPWIRIS;
            this.BRAROZOLogoPicture.InitialImage = global::Brarozo.Payroll.Components.EVC.UI.Properties.Resources.Employee_Verification_Title;
            this.BRAROZOLogoPicture.Location = new System.Drawing.Point(11, 10);
            this.BRAROZOLogoPicture.Margin = new System.Windows.Forms.Padding(2);
            this.BRAROZOLogoPicture.Name = "BRAROZOLogoPicture";
            this.BRAROZOLogoPicture.Size = new System.Drawing.Size(73, 33);
            this.BRAROZOLogoPicture.TabIndex = 7;
            this.BRAROZOLogoPicture.TabStop = false;
            // 
            // EmployersGrid
            // 
            this.EmployersGrid.Location = new System.Drawing.Point(11, 55);
            this.EmployersGrid.LookAndFeel.SkinName = "London Liquid Sky";
            this.EmployersGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this.EmployersGrid.MainView = this.EmployersGridView;
            this.EmployersGrid.Name = "EmployersGrid";
            this.EmployersGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ActionButton});
            this.EmployersGrid.Size = new System.Drawing.Size(960, 329);
            this.EmployersGrid.TabIndex = 6;
            this.EmployersGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.EmployersGridView});
            // 
            // EmployersGridView
            // 
            this.EmployersGridView.ColumnPanelRowHeight = 40;
            this.EmployersGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.EmployerNameColumn,
            this.PAYERefColumn,
            this.EmployeeCountColumn,
            this.StatusColumn,
            this.ActionColumn,
            this.OptInLastChangedColumn});
            this.EmployersGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.EmployersGridView.GridControl = this.EmployersGrid;
            this.EmployersGridView.Name = "EmployersGridView";
            this.EmployersGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.EmployersGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.EmployersGridView.OptionsCustomization.AllowColumnMoving = false;
            this.EmployersGridView.OptionsCustomization.AllowColumnResizing = false;
            this.EmployersGridView.OptionsCustomization.AllowFilter = false;
            this.EmployersGridView.OptionsCustomization.AllowGroup = false;
            this.EmployersGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.EmployersGridView.OptionsFind.ShowCloseButton = false;
            this.EmployersGridView.OptionsMenu.EnableColumnMenu = false;
            this.EmployersGridView.OptionsMenu.EnableFooterMenu = false;
            this.EmployersGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.EmployersGridView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.EmployersGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.EmployersGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.EmployersGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.EmployersGridView.OptionsMenu.ShowSplitItem = false;
            this.EmployersGridView.OptionsSelection.MultiSelect = true;
            this.EmployersGridView.OptionsView.ShowDetailButtons = false;
            this.EmployersGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.EmployersGridView.OptionsView.ShowGroupPanel = false;
            this.EmployersGridView.OptionsView.ShowIndicator = false;
            this.EmployersGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.EmployersGridView.PaintStyleName = "Web";
            this.EmployersGridView.RowHeight = 40;
            this.EmployersGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.grdMainView_CustomRowCellEdit);
            this.EmployersGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdMainView_MouseMove);
            // 
            // EmployerNameColumn
            // 
            this.EmployerNameColumn.AppearanceCell.Options.UseTextOptions = true;
            this.EmployerNameColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.EmployerNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.EmployerNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.EmployerNameColumn.Caption = "Company Name";
            this.EmployerNameColumn.FieldName = "Name";
            this.EmployerNameColumn.MinWidth = 10;
            this.EmployerNameColumn.Name = "EmployerNameColumn";
            this.EmployerNameColumn.OptionsColumn.AllowEdit = false;
            this.EmployerNameColumn.OptionsColumn.ReadOnly = true;
            this.EmployerNameColumn.Visible = true;
            this.EmployerNameColumn.VisibleIndex = 0;
            this.EmployerNameColumn.Width = 486;
            // 
            // PAYERefColumn
            // 
            this.PAYERefColumn.AppearanceCell.Options.UseTextOptions = true;
            this.PAYERefColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.PAYERefColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.PAYERefColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.PAYERefColumn.Caption = "PAYE Reference";
            this.PAYERefColumn.FieldName = "TaxReference";
            this.PAYERefColumn.MinWidth = 10;
            this.PAYERefColumn.Name = "PAYERefColumn";
            this.PAYERefColumn.OptionsColumn.AllowEdit = false;
            this.PAYERefColumn.OptionsColumn.FixedWidth = true;
            this.PAYERefColumn.OptionsColumn.ReadOnly = true;
            this.PAYERefColumn.Visible = true;
            this.PAYERefColumn.VisibleIndex = 1;
            this.PAYERefColumn.Width = 150;
            // 
            // EmployeeCountColumn
            // 
            this.EmployeeCountColumn.AppearanceCell.Options.UseTextOptions = true;
            this.EmployeeCountColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.EmployeeCountColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.EmployeeCountColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.EmployeeCountColumn.Caption = "Employee Count";
            this.EmployeeCountColumn.FieldName = "EmployeeCount";
            this.EmployeeCountColumn.MinWidth = 10;
            this.EmployeeCountColumn.Name = "EmployeeCountColumn";
            this.EmployeeCountColumn.OptionsColumn.AllowEdit = false;
            this.EmployeeCountColumn.OptionsColumn.FixedWidth = true;
            this.EmployeeCountColumn.OptionsColumn.ReadOnly = true;
            this.EmployeeCountColumn.Visible = true;
            this.EmployeeCountColumn.VisibleIndex = 2;
            this.EmployeeCountColumn.Width = 120;
            // 
            // StatusColumn
            // 
            this.StatusColumn.AppearanceCell.Options.UseTextOptions = true;
            this.StatusColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.StatusColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.StatusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.StatusColumn.Caption = "Status";
            this.StatusColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.StatusColumn.FieldName = "OptInOptOutStatusText";
            this.StatusColumn.MinWidth = 10;
            this.StatusColumn.Name = "StatusColumn";
            this.StatusColumn.OptionsColumn.AllowEdit = false;
            this.StatusColumn.OptionsColumn.FixedWidth = true;
            this.StatusColumn.OptionsColumn.ReadOnly = true;
            this.StatusColumn.Visible = true;
            this.StatusColumn.VisibleIndex = 3;
            this.StatusColumn.Width = 80;
            // 
            // ActionColumn
            // 
            this.ActionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ActionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ActionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ActionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ActionColumn.Caption = "Action";
            this.ActionColumn.ColumnEdit = this.ActionButton;
            this.ActionColumn.FieldName = "OptInOptOutButtonText";
            this.ActionColumn.MinWidth = 10;
            this.ActionColumn.Name = "ActionColumn";
            this.ActionColumn.OptionsColumn.FixedWidth = true;
            this.ActionColumn.OptionsFilter.AllowAutoFilter = false;
            this.ActionColumn.OptionsFilter.AllowFilter = false;
            this.ActionColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.ActionColumn.Visible = true;
            this.ActionColumn.VisibleIndex = 4;
            this.ActionColumn.Width = 100;
            // 
            // ActionButton
            // 
            this.ActionButton.Appearance.BackColor = System.Drawing.Color.FromArgb(36, 48, 59);
            this.ActionButton.Appearance.ForeColor = System.Drawing.Color.White;
            this.ActionButton.Appearance.Options.UseBackColor = true;
            this.ActionButton.Appearance.Options.UseForeColor = true;
            this.ActionButton.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(36, 48, 59);
            this.ActionButton.AppearanceDisabled.ForeColor = System.Drawing.Color.White;
            this.ActionButton.AppearanceDisabled.Options.UseBackColor = true;
            this.ActionButton.AppearanceDisabled.Options.UseForeColor = true;
            this.ActionButton.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(36, 48, 59);
            this.ActionButton.AppearanceFocused.ForeColor = System.Drawing.Color.White;
            this.ActionButton.AppearanceFocused.Options.UseBackColor = true;
            this.ActionButton.AppearanceFocused.Options.UseForeColor = true;
            this.ActionButton.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(36, 48, 59);
            this.ActionButton.AppearanceReadOnly.ForeColor = System.Drawing.Color.White;
            this.ActionButton.AppearanceReadOnly.Options.UseBackColor = true;
            this.ActionButton.AppearanceReadOnly.Options.UseForeColor = true;
            this.ActionButton.AutoHeight = false;
            this.ActionButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            serializableAppearanceObject1.BackColor = System.Drawing.Color.FromArgb(36, 48, 59);
            serializableAppearanceObject1.ForeColor = System.Drawing.Color.White;
            serializableAppearanceObject1.Options.UseBackColor = true;
            serializableAppearanceObject1.Options.UseForeColor = true;
            serializableAppearanceObject2.BackColor = System.Drawing.Color.FromArgb(0, 153, 255);
            serializableAppearanceObject2.ForeColor = System.Drawing.Color.White;
            serializableAppearanceObject2.Options.UseBackColor = true;
            serializableAppearanceObject2.Options.UseForeColor = true;
            serializableAppearanceObject3.BackColor = System.Drawing.Color.FromArgb(80, 89, 98);
            serializableAppearanceObject3.ForeColor = System.Drawing.Color.White;
            serializableAppearanceObject3.Options.UseBackColor = true;
            serializableAppearanceObject3.Options.UseForeColor = true;
            serializableAppearanceObject4.BackColor = System.Drawing.Color.FromArgb(36, 48, 59);
            serializableAppearanceObject4.ForeColor = System.Drawing.Color.White;
            serializableAppearanceObject4.Options.UseBackColor = true;
            serializableAppearanceObject4.Options.UseForeColor = true;
            this.ActionButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Caption", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.ActionButton.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ActionButton.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ActionButton.Name = "ActionButton";
            this.ActionButton.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.ActionButton.Click += new System.EventHandler(this.cmdAction_Click);
            // 
            // OptInLastChangedColumn
            // 
            this.OptInLastChangedColumn.AppearanceCell.Options.UseTextOptions = true;
            this.OptInLastChangedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.OptInLastChangedColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.OptInLastChangedColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.OptInLastChangedColumn.Caption = "Last Changed";
            this.OptInLastChangedColumn.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
            this.OptInLastChangedColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.OptInLastChangedColumn.FieldName = "WROptInChangedDate";
            this.OptInLastChangedColumn.MinWidth = 10;
            this.OptInLastChangedColumn.Name = "OptInLastChangedColumn";
            this.OptInLastChangedColumn.OptionsColumn.AllowEdit = false;
            this.OptInLastChangedColumn.OptionsColumn.FixedWidth = true;
            this.OptInLastChangedColumn.OptionsColumn.ReadOnly = true;
            this.OptInLastChangedColumn.Visible = true;
            this.OptInLastChangedColumn.VisibleIndex = 5;
            this.OptInLastChangedColumn.Width = 150;
            // 
            // EVCManagementForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 461);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LookAndFeel.SkinName = "Office 2013 Dark Gray";
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 500);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1000, 500);
            this.Name = "EVCManagementForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BRAROZO Employee Verification";
            this.Load += new System.EventHandler(this.EVCManagementForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.EmployersBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeVerificationLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchTextbox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BRAROZOLogoPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployersGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployersGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource EmployersBindingSource;
        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.PictureBox EmployeeVerificationLogo;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraGrid.GridControl EmployersGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView EmployersGridView;
        private System.Windows.Forms.PictureBox BRAROZOLogoPicture;
        private DevExpress.XtraEditors.TextEdit SearchTextbox;
        private DevExpress.XtraGrid.Columns.GridColumn EmployerNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn PAYERefColumn;
        private DevExpress.XtraGrid.Columns.GridColumn EmployeeCountColumn;
        private DevExpress.XtraGrid.Columns.GridColumn StatusColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ActionColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ActionButton;
        private DevExpress.XtraGrid.Columns.GridColumn OptInLastChangedColumn;
    }
}
