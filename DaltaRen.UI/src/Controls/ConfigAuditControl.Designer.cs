namespace DaltaRen.UI.Controls
{
    partial class ConfigAuditControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigAuditControl));
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panelControl_Bottom = new DevExpress.XtraEditors.PanelControl();
            this.cmdExport = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgListMarkResolved = new System.Windows.Forms.ImageList();
            this.GridConfigAudit = new DevExpress.XtraGrid.GridControl();
            this.grvConfigAudit = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRecordID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSection = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChangeMade = new DevExpress.XtraGrid.Columns.GridColumn();
            this.searchControl = new DevExpress.XtraEditors.SearchControl();
            this.lblFind = new System.Windows.Forms.Label();
            this.ctlAddEditViews = new DaltaRen.UI.Controls.Utility.AddEditControl();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.dteStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.dteEndDate = new System.Windows.Forms.DateTimePicker();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.cmdRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).BeginInit();
            this.panelControl_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridConfigAudit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvConfigAudit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Appearance.Options.UseBackColor = true;
            this.hlpHelp.SetHelpNavigator(this.pnlProgress, System.Windows.Forms.HelpNavigator.Topic);
            this.hlpHelp.SetShowHelp(this.pnlProgress, true);
            this.pnlProgress.Size = new System.Drawing.Size(1144, 630);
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
            this.imgListUpArrow.Images.SetKeyName(0, "83643-move-task-up-v3.png");
            this.imgListUpArrow.Images.SetKeyName(1, "83643-move-task-up-disabled-v3.png");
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
            this.hlpHelp.HelpNamespace = "C:\\Program Files\\Microsoft Visual Studio 11.0\\Common7\\IDE\\HelpFiles\\Bureau_Effici" +
    "encies.chm";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // panelControl_Bottom
            // 
            this.panelControl_Bottom.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl_Bottom.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl_Bottom.Appearance.Options.UseBackColor = true;
            this.panelControl_Bottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_Bottom.Controls.Add(this.cmdExport);
            this.panelControl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl_Bottom.Location = new System.Drawing.Point(0, 550);
            this.panelControl_Bottom.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            this.panelControl_Bottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl_Bottom.Name = "panelControl_Bottom";
            this.panelControl_Bottom.Size = new System.Drawing.Size(1144, 80);
            this.panelControl_Bottom.TabIndex = 42;
            // 
            // cmdExport
            // 
            this.cmdExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdExport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdExport.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdExport.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdExport.Appearance.Options.UseBackColor = true;
            this.cmdExport.Appearance.Options.UseFont = true;
            this.cmdExport.Appearance.Options.UseForeColor = true;
            this.cmdExport.Appearance.Options.UseTextOptions = true;
            this.cmdExport.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdExport.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdExport.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdExport.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdExport.AppearanceHovered.Options.UseForeColor = true;
            this.cmdExport.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdExport.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdExport.Image = ((System.Drawing.Image)(resources.GetObject("cmdExport.Image")));
            this.cmdExport.ImageIndex = 0;
            this.cmdExport.ImageList = this.imgListMarkComplete;
            this.cmdExport.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdExport.Location = new System.Drawing.Point(1035, 3);
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.Size = new System.Drawing.Size(89, 71);
            this.cmdExport.TabIndex = 51;
            this.cmdExport.Text = "Export";
            this.cmdExport.Click += new System.EventHandler(this.cmdExport_Click);
            // 
            // imgListMarkResolved
            // 
            this.imgListMarkResolved.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListMarkResolved.ImageStream")));
            this.imgListMarkResolved.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListMarkResolved.Images.SetKeyName(0, "82643-mark-as-resolved-v1.png");
            this.imgListMarkResolved.Images.SetKeyName(1, "82643-mark-as-resolved-disabled-v1.png");
            // 
            // GridConfigAudit
            // 
            this.GridConfigAudit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridConfigAudit.Location = new System.Drawing.Point(20, 103);
            this.GridConfigAudit.MainView = this.grvConfigAudit;
            this.GridConfigAudit.Name = "GridConfigAudit";
            this.GridConfigAudit.Size = new System.Drawing.Size(1104, 426);
            this.GridConfigAudit.TabIndex = 43;
            this.GridConfigAudit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvConfigAudit});
            this.GridConfigAudit.Click += new System.EventHandler(this.GridConfigAudit_Click);
            // 
            // grvConfigAudit
            // 
            this.grvConfigAudit.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.grvConfigAudit.Appearance.HeaderPanel.Options.UseFont = true;
            this.grvConfigAudit.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grvConfigAudit.Appearance.SelectedRow.Options.UseFont = true;
            this.grvConfigAudit.AppearancePrint.EvenRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvConfigAudit.AppearancePrint.EvenRow.Options.UseFont = true;
            this.grvConfigAudit.AppearancePrint.FilterPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvConfigAudit.AppearancePrint.FilterPanel.Options.UseFont = true;
            this.grvConfigAudit.AppearancePrint.FooterPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvConfigAudit.AppearancePrint.FooterPanel.Options.UseFont = true;
            this.grvConfigAudit.AppearancePrint.GroupFooter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvConfigAudit.AppearancePrint.GroupFooter.Options.UseFont = true;
            this.grvConfigAudit.AppearancePrint.GroupRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvConfigAudit.AppearancePrint.GroupRow.Options.UseFont = true;
            this.grvConfigAudit.AppearancePrint.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvConfigAudit.AppearancePrint.HeaderPanel.Options.UseFont = true;
            this.grvConfigAudit.AppearancePrint.Lines.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvConfigAudit.AppearancePrint.Lines.Options.UseFont = true;
            this.grvConfigAudit.AppearancePrint.OddRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvConfigAudit.AppearancePrint.OddRow.Options.UseFont = true;
            this.grvConfigAudit.AppearancePrint.Preview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvConfigAudit.AppearancePrint.Preview.Options.UseFont = true;
            this.grvConfigAudit.AppearancePrint.Row.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvConfigAudit.AppearancePrint.Row.Options.UseFont = true;
            this.grvConfigAudit.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRecordID,
            this.colDateTime,
            this.colUser,
            this.colSection,
            this.colName,
            this.colChangeMade});
            this.grvConfigAudit.GridControl = this.GridConfigAudit;
            this.grvConfigAudit.Name = "grvConfigAudit";
            this.grvConfigAudit.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.Inplace;
            this.grvConfigAudit.OptionsEditForm.ActionOnModifiedRowChange = DevExpress.XtraGrid.Views.Grid.EditFormModifiedAction.ClearModification;
            this.grvConfigAudit.OptionsPrint.AutoWidth = false;
            this.grvConfigAudit.OptionsPrint.EnableAppearanceEvenRow = true;
            this.grvConfigAudit.OptionsPrint.EnableAppearanceOddRow = true;
            this.grvConfigAudit.OptionsPrint.ExpandAllDetails = true;
            this.grvConfigAudit.OptionsPrint.ExpandAllGroups = false;
            this.grvConfigAudit.OptionsPrint.PrintDetails = true;
            this.grvConfigAudit.OptionsPrint.PrintFooter = false;
            this.grvConfigAudit.OptionsPrint.PrintGroupFooter = false;
            this.grvConfigAudit.OptionsPrint.PrintHorzLines = false;
            this.grvConfigAudit.OptionsPrint.PrintVertLines = false;
            this.grvConfigAudit.OptionsView.EnableAppearanceEvenRow = true;
            this.grvConfigAudit.OptionsView.EnableAppearanceOddRow = true;
            this.grvConfigAudit.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.grvConfigAudit.OptionsView.ShowGroupPanel = false;
            this.grvConfigAudit.OptionsView.ShowIndicator = false;
            this.grvConfigAudit.PaintStyleName = "Skin";
            this.grvConfigAudit.Layout += new System.EventHandler(this.grvConfigAudit_Layout);
            // 
            // colRecordID
            // 
            this.colRecordID.Caption = "ID";
            this.colRecordID.FieldName = "RecordID";
            this.colRecordID.Name = "colRecordID";
            this.colRecordID.OptionsColumn.FixedWidth = true;
            this.colRecordID.Visible = true;
            this.colRecordID.VisibleIndex = 0;
            this.colRecordID.Width = 30;
            // 
            // colDateTime
            // 
            this.colDateTime.Caption = "Date & Time";
            this.colDateTime.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.colDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDateTime.FieldName = "DateAndTime";
            this.colDateTime.Name = "colDateTime";
            this.colDateTime.OptionsColumn.FixedWidth = true;
            this.colDateTime.Visible = true;
            this.colDateTime.VisibleIndex = 1;
            this.colDateTime.Width = 116;
            // 
            // colUser
            // 
            this.colUser.Caption = "User";
            this.colUser.FieldName = "UserName";
            this.colUser.Name = "colUser";
            this.colUser.OptionsColumn.FixedWidth = true;
            this.colUser.Visible = true;
            this.colUser.VisibleIndex = 2;
            this.colUser.Width = 160;
            // 
            // colSection
            // 
            this.colSection.Caption = "Section";
            this.colSection.FieldName = "Section";
            this.colSection.Name = "colSection";
            this.colSection.OptionsColumn.AllowEdit = false;
            this.colSection.Visible = true;
            this.colSection.VisibleIndex = 3;
            this.colSection.Width = 136;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 4;
            this.colName.Width = 260;
            // 
            // colChangeMade
            // 
            this.colChangeMade.Caption = "Change Made";
            this.colChangeMade.FieldName = "ChangeMade";
            this.colChangeMade.Name = "colChangeMade";
            this.colChangeMade.OptionsColumn.FixedWidth = true;
            this.colChangeMade.Visible = true;
            this.colChangeMade.VisibleIndex = 5;
            this.colChangeMade.Width = 400;
            // 
            // searchControl
            // 
            this.searchControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchControl.Client = this.GridConfigAudit;
            this.searchControl.Location = new System.Drawing.Point(924, 63);
            this.searchControl.Name = "searchControl";
            this.searchControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.searchControl.Properties.Client = this.GridConfigAudit;
            this.searchControl.Size = new System.Drawing.Size(200, 20);
            this.searchControl.TabIndex = 45;
            // 
            // lblFind
            // 
            this.lblFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFind.AutoSize = true;
            this.lblFind.Location = new System.Drawing.Point(892, 66);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(27, 13);
            this.lblFind.TabIndex = 46;
            this.lblFind.Text = "Find";
            // 
            // ctlAddEditViews
            // 
            this.ctlAddEditViews.AddMode = false;
            this.ctlAddEditViews.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ctlAddEditViews.Appearance.Options.UseBackColor = true;
            this.ctlAddEditViews.CopyMode = false;
            this.ctlAddEditViews.CurrentItem = null;
            this.ctlAddEditViews.EditMode = false;
            this.ctlAddEditViews.IsDirty = false;
            this.ctlAddEditViews.ItemDescription = null;
            this.ctlAddEditViews.Items = null;
            this.ctlAddEditViews.ItemSuffix = " Name";
            this.ctlAddEditViews.ItemType = null;
            this.ctlAddEditViews.Location = new System.Drawing.Point(20, 56);
            this.ctlAddEditViews.Name = "ctlAddEditViews";
            this.ctlAddEditViews.Size = new System.Drawing.Size(408, 34);
            this.ctlAddEditViews.TabIndex = 47;
            this.ctlAddEditViews.OnAdd += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnAdd);
            this.ctlAddEditViews.OnEditing += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnEditing);
            this.ctlAddEditViews.OnSave += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnSave);
            this.ctlAddEditViews.OnCancel += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnCancel);
            this.ctlAddEditViews.OnDelete += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnDelete);
            this.ctlAddEditViews.OnCopy += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnCopy);
            this.ctlAddEditViews.OnSelectedItemChanged += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnSelectedItemChanged);
            this.ctlAddEditViews.OnCheckParentDirty += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnCheckParentDirty);
            this.ctlAddEditViews.OnNoSave += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnNoSave);
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            this.lblTitle.Location = new System.Drawing.Point(20, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(134, 33);
            this.lblTitle.TabIndex = 74;
            this.lblTitle.Text = "Config Audit";
            // 
            // dteStartDate
            // 
            this.dteStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dteStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dteStartDate.Location = new System.Drawing.Point(843, 21);
            this.dteStartDate.Name = "dteStartDate";
            this.dteStartDate.Size = new System.Drawing.Size(96, 21);
            this.dteStartDate.TabIndex = 75;
            // 
            // lblStartDate
            // 
            this.lblStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Location = new System.Drawing.Point(780, 25);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(57, 13);
            this.lblStartDate.TabIndex = 76;
            this.lblStartDate.Text = "Start Date";
            // 
            // dteEndDate
            // 
            this.dteEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dteEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dteEndDate.Location = new System.Drawing.Point(1002, 21);
            this.dteEndDate.Name = "dteEndDate";
            this.dteEndDate.Size = new System.Drawing.Size(96, 21);
            this.dteEndDate.TabIndex = 77;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(945, 25);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(51, 13);
            this.lblEndDate.TabIndex = 78;
            this.lblEndDate.Text = "End Date";
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRefresh.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdRefresh.Appearance.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdRefresh.Appearance.ForeColor = System.Drawing.Color.Black;
            this.cmdRefresh.Appearance.Options.UseBackColor = true;
            this.cmdRefresh.Appearance.Options.UseFont = true;
            this.cmdRefresh.Appearance.Options.UseForeColor = true;
            this.cmdRefresh.Appearance.Options.UseTextOptions = true;
            this.cmdRefresh.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdRefresh.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdRefresh.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.cmdRefresh.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdRefresh.Image = ((System.Drawing.Image)(resources.GetObject("cmdRefresh.Image")));
            this.cmdRefresh.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cmdRefresh.Location = new System.Drawing.Point(1104, 21);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(20, 20);
            this.cmdRefresh.TabIndex = 79;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // ConfigAuditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdRefresh);
            this.Controls.Add(this.lblEndDate);
            this.Controls.Add(this.dteEndDate);
            this.Controls.Add(this.lblStartDate);
            this.Controls.Add(this.dteStartDate);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ctlAddEditViews);
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.searchControl);
            this.Controls.Add(this.GridConfigAudit);
            this.Controls.Add(this.panelControl_Bottom);
            this.hlpHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "ConfigAuditControl";
            this.hlpHelp.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(1144, 630);
            this.Load += new System.EventHandler(this.ConfigAuditControl_Load);
            this.Controls.SetChildIndex(this.pnlProgress, 0);
            this.Controls.SetChildIndex(this.panelControl_Bottom, 0);
            this.Controls.SetChildIndex(this.GridConfigAudit, 0);
            this.Controls.SetChildIndex(this.searchControl, 0);
            this.Controls.SetChildIndex(this.lblFind, 0);
            this.Controls.SetChildIndex(this.ctlAddEditViews, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.dteStartDate, 0);
            this.Controls.SetChildIndex(this.lblStartDate, 0);
            this.Controls.SetChildIndex(this.dteEndDate, 0);
            this.Controls.SetChildIndex(this.lblEndDate, 0);
            this.Controls.SetChildIndex(this.cmdRefresh, 0);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).EndInit();
            this.panelControl_Bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridConfigAudit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvConfigAudit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.PanelControl panelControl_Bottom;
        private DevExpress.XtraGrid.GridControl GridConfigAudit;
        private DevExpress.XtraGrid.Views.Grid.GridView grvConfigAudit;
        private DevExpress.XtraGrid.Columns.GridColumn colDateTime;
        private DevExpress.XtraGrid.Columns.GridColumn colUser;
        private DevExpress.XtraGrid.Columns.GridColumn colSection;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraEditors.SearchControl searchControl;
        private System.Windows.Forms.Label lblFind;
        private DevExpress.XtraGrid.Columns.GridColumn colRecordID;
        private DevExpress.XtraGrid.Columns.GridColumn colChangeMade;
        private Controls.Utility.AddEditControl ctlAddEditViews;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private System.Windows.Forms.ImageList imgListMarkResolved;

        private System.Windows.Forms.DateTimePicker dteStartDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.DateTimePicker dteEndDate;
        private System.Windows.Forms.Label lblEndDate;
        private DevExpress.XtraEditors.SimpleButton cmdRefresh;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        public Components.BureauSimpleButton cmdExport;
    }
}
