namespace DaltaRen.UI.Controls
{
    partial class ClientChecklistControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientChecklistControl));
            this.panelControl_Bottom = new DevExpress.XtraEditors.PanelControl();
            this.cmdPrint = new DevExpress.XtraEditors.SimpleButton();
            this.cmdMarkComplete = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdMarkNotRequired = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdRunTasks = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgListRunTasks = new System.Windows.Forms.ImageList(this.components);
            this.cmdBack = new DaltaRen.UI.Components.BureauSimpleButton();
            this.GridChecklistClient = new DevExpress.XtraGrid.GridControl();
            this.gridTasklistClientRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView_ChecklistClient = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colTask = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaskType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatusUpdated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.lblChecklistCompany = new DevExpress.XtraEditors.LabelControl();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).BeginInit();
            this.panelControl_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridChecklistClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTasklistClientRecordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_ChecklistClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Appearance.Options.UseBackColor = true;
            this.hlpHelp.SetHelpNavigator(this.pnlProgress, System.Windows.Forms.HelpNavigator.Topic);
            this.hlpHelp.SetShowHelp(this.pnlProgress, true);
            this.pnlProgress.Size = new System.Drawing.Size(1085, 640);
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
            // panelControl_Bottom
            // 
            this.panelControl_Bottom.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl_Bottom.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl_Bottom.Appearance.Options.UseBackColor = true;
            this.panelControl_Bottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_Bottom.Controls.Add(this.cmdPrint);
            this.panelControl_Bottom.Controls.Add(this.cmdMarkComplete);
            this.panelControl_Bottom.Controls.Add(this.cmdMarkNotRequired);
            this.panelControl_Bottom.Controls.Add(this.cmdRunTasks);
            this.panelControl_Bottom.Controls.Add(this.cmdBack);
            this.panelControl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl_Bottom.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.panelControl_Bottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl_Bottom.Location = new System.Drawing.Point(0, 560);
            this.panelControl_Bottom.Name = "panelControl_Bottom";
            this.panelControl_Bottom.Size = new System.Drawing.Size(1085, 80);
            this.panelControl_Bottom.TabIndex = 42;
            // 
            // cmdPrint
            // 
            this.cmdPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPrint.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdPrint.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdPrint.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdPrint.Appearance.Options.UseBackColor = true;
            this.cmdPrint.Appearance.Options.UseFont = true;
            this.cmdPrint.Appearance.Options.UseForeColor = true;
            this.cmdPrint.Appearance.Options.UseTextOptions = true;
            this.cmdPrint.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdPrint.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdPrint.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdPrint.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdPrint.Image = global::DaltaRen.UI.Properties.Resources._82641_print_v1;
            this.cmdPrint.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdPrint.Location = new System.Drawing.Point(644, 9);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(71, 71);
            this.cmdPrint.TabIndex = 44;
            this.cmdPrint.Text = "Print";
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // cmdMarkComplete
            // 
            this.cmdMarkComplete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdMarkComplete.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdMarkComplete.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdMarkComplete.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdMarkComplete.Appearance.Options.UseBackColor = true;
            this.cmdMarkComplete.Appearance.Options.UseFont = true;
            this.cmdMarkComplete.Appearance.Options.UseForeColor = true;
            this.cmdMarkComplete.Appearance.Options.UseTextOptions = true;
            this.cmdMarkComplete.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdMarkComplete.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdMarkComplete.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdMarkComplete.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdMarkComplete.AppearanceHovered.Options.UseForeColor = true;
            this.cmdMarkComplete.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdMarkComplete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdMarkComplete.Image = ((System.Drawing.Image)(resources.GetObject("cmdMarkComplete.Image")));
            this.cmdMarkComplete.ImageIndex = 0;
            this.cmdMarkComplete.ImageList = this.imgListMarkComplete;
            this.cmdMarkComplete.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdMarkComplete.Location = new System.Drawing.Point(731, 6);
            this.cmdMarkComplete.Name = "cmdMarkComplete";
            this.cmdMarkComplete.Size = new System.Drawing.Size(71, 71);
            this.cmdMarkComplete.TabIndex = 43;
            this.cmdMarkComplete.Text = "Mark Task as Complete";
            this.cmdMarkComplete.Click += new System.EventHandler(this.cmdMarkComplete_Click);
            // 
            // cmdMarkNotRequired
            // 
            this.cmdMarkNotRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdMarkNotRequired.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdMarkNotRequired.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdMarkNotRequired.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdMarkNotRequired.Appearance.Options.UseBackColor = true;
            this.cmdMarkNotRequired.Appearance.Options.UseFont = true;
            this.cmdMarkNotRequired.Appearance.Options.UseForeColor = true;
            this.cmdMarkNotRequired.Appearance.Options.UseTextOptions = true;
            this.cmdMarkNotRequired.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdMarkNotRequired.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdMarkNotRequired.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdMarkNotRequired.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdMarkNotRequired.AppearanceHovered.Options.UseForeColor = true;
            this.cmdMarkNotRequired.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdMarkNotRequired.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdMarkNotRequired.Image = ((System.Drawing.Image)(resources.GetObject("cmdMarkNotRequired.Image")));
            this.cmdMarkNotRequired.ImageIndex = 0;
            this.cmdMarkNotRequired.ImageList = this.imgListMarkNotRequired;
            this.cmdMarkNotRequired.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdMarkNotRequired.Location = new System.Drawing.Point(817, 5);
            this.cmdMarkNotRequired.Name = "cmdMarkNotRequired";
            this.cmdMarkNotRequired.Size = new System.Drawing.Size(80, 71);
            this.cmdMarkNotRequired.TabIndex = 42;
            this.cmdMarkNotRequired.Text = "Mark Task as Not Required";
            this.cmdMarkNotRequired.Click += new System.EventHandler(this.cmdMarkNotRequired_Click);
            // 
            // cmdRunTasks
            // 
            this.cmdRunTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRunTasks.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdRunTasks.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdRunTasks.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdRunTasks.Appearance.Options.UseBackColor = true;
            this.cmdRunTasks.Appearance.Options.UseFont = true;
            this.cmdRunTasks.Appearance.Options.UseForeColor = true;
            this.cmdRunTasks.Appearance.Options.UseTextOptions = true;
            this.cmdRunTasks.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdRunTasks.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdRunTasks.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdRunTasks.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdRunTasks.AppearanceHovered.Options.UseForeColor = true;
            this.cmdRunTasks.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdRunTasks.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdRunTasks.Image = ((System.Drawing.Image)(resources.GetObject("cmdRunTasks.Image")));
            this.cmdRunTasks.ImageIndex = 0;
            this.cmdRunTasks.ImageList = this.imgListRunTasks;
            this.cmdRunTasks.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdRunTasks.Location = new System.Drawing.Point(914, 5);
            this.cmdRunTasks.Name = "cmdRunTasks";
            this.cmdRunTasks.Size = new System.Drawing.Size(89, 71);
            this.cmdRunTasks.TabIndex = 41;
            this.cmdRunTasks.Text = "Run automated Tasks";
            this.cmdRunTasks.Click += new System.EventHandler(this.cmdRunTasks_Click);
            // 
            // imgListRunTasks
            // 
            this.imgListRunTasks.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListRunTasks.ImageStream")));
            this.imgListRunTasks.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListRunTasks.Images.SetKeyName(0, "82641-run-task-v1.png");
            this.imgListRunTasks.Images.SetKeyName(1, "82641-run-task-disabled-v1.png");
            // 
            // cmdBack
            // 
            this.cmdBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdBack.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdBack.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdBack.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdBack.Appearance.Options.UseBackColor = true;
            this.cmdBack.Appearance.Options.UseFont = true;
            this.cmdBack.Appearance.Options.UseForeColor = true;
            this.cmdBack.Appearance.Options.UseTextOptions = true;
            this.cmdBack.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdBack.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdBack.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdBack.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdBack.AppearanceHovered.Options.UseForeColor = true;
            this.cmdBack.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdBack.ImageIndex = 0;
            this.cmdBack.ImageList = this.imgListBack;
            this.cmdBack.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdBack.Location = new System.Drawing.Point(1009, 5);
            this.cmdBack.Name = "cmdBack";
            this.cmdBack.Size = new System.Drawing.Size(71, 71);
            this.cmdBack.TabIndex = 40;
            this.cmdBack.Text = "Back";
            this.cmdBack.Click += new System.EventHandler(this.cmdBack_Click);
            // 
            // GridChecklistClient
            // 
            this.GridChecklistClient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridChecklistClient.DataSource = this.gridTasklistClientRecordBindingSource;
            this.GridChecklistClient.Location = new System.Drawing.Point(20, 82);
            this.GridChecklistClient.LookAndFeel.UseDefaultLookAndFeel = false;
            this.GridChecklistClient.MainView = this.gridView_ChecklistClient;
            this.GridChecklistClient.Name = "GridChecklistClient";
            this.GridChecklistClient.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit1});
            this.GridChecklistClient.Size = new System.Drawing.Size(1045, 458);
            this.GridChecklistClient.TabIndex = 43;
            this.GridChecklistClient.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_ChecklistClient});
            // 
            // gridTasklistClientRecordBindingSource
            // 
            this.gridTasklistClientRecordBindingSource.DataSource = typeof(DaltaRen.UI.Controls.ClientChecklistControl.GridTasklistClientRecord);
            // 
            // gridView_ChecklistClient
            // 
            this.gridView_ChecklistClient.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.gridView_ChecklistClient.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView_ChecklistClient.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView_ChecklistClient.Appearance.SelectedRow.Options.UseFont = true;
            this.gridView_ChecklistClient.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelected,
            this.colTask,
            this.colTaskType,
            this.colDueDate,
            this.colStatus,
            this.colStatusUpdated,
            this.colUser});
            this.gridView_ChecklistClient.GridControl = this.GridChecklistClient;
            this.gridView_ChecklistClient.Name = "gridView_ChecklistClient";
            this.gridView_ChecklistClient.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.Inplace;
            this.gridView_ChecklistClient.OptionsEditForm.ActionOnModifiedRowChange = DevExpress.XtraGrid.Views.Grid.EditFormModifiedAction.AcceptChangesAndCloseForm;
            this.gridView_ChecklistClient.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView_ChecklistClient.OptionsView.ShowGroupPanel = false;
            this.gridView_ChecklistClient.PaintStyleName = "Skin";
            // 
            // colSelected
            // 
            this.colSelected.Caption = "Select";
            this.colSelected.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colSelected.FieldName = "Selected";
            this.colSelected.Name = "colSelected";
            this.colSelected.OptionsColumn.FixedWidth = true;
            this.colSelected.OptionsFilter.AllowFilter = false;
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 0;
            this.colSelected.Width = 60;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // colTask
            // 
            this.colTask.FieldName = "Task";
            this.colTask.Name = "colTask";
            this.colTask.OptionsColumn.AllowEdit = false;
            this.colTask.Visible = true;
            this.colTask.VisibleIndex = 1;
            this.colTask.Width = 224;
            // 
            // colTaskType
            // 
            this.colTaskType.FieldName = "TaskType";
            this.colTaskType.Name = "colTaskType";
            this.colTaskType.OptionsColumn.AllowEdit = false;
            this.colTaskType.OptionsColumn.FixedWidth = true;
            this.colTaskType.Visible = true;
            this.colTaskType.VisibleIndex = 2;
            this.colTaskType.Width = 110;
            // 
            // colDueDate
            // 
            this.colDueDate.FieldName = "DueDate";
            this.colDueDate.Name = "colDueDate";
            this.colDueDate.OptionsColumn.AllowEdit = false;
            this.colDueDate.OptionsColumn.FixedWidth = true;
            this.colDueDate.Visible = true;
            this.colDueDate.VisibleIndex = 3;
            this.colDueDate.Width = 110;
            // 
            // colStatus
            // 
            this.colStatus.DisplayFormat.FormatString = "g";
            this.colStatus.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.OptionsColumn.FixedWidth = true;
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 4;
            this.colStatus.Width = 150;
            // 
            // colStatusUpdated
            // 
            this.colStatusUpdated.FieldName = "StatusUpdated";
            this.colStatusUpdated.Name = "colStatusUpdated";
            this.colStatusUpdated.OptionsColumn.AllowEdit = false;
            this.colStatusUpdated.OptionsColumn.FixedWidth = true;
            this.colStatusUpdated.Visible = true;
            this.colStatusUpdated.VisibleIndex = 5;
            this.colStatusUpdated.Width = 120;
            // 
            // colUser
            // 
            this.colUser.FieldName = "User";
            this.colUser.Name = "colUser";
            this.colUser.OptionsColumn.AllowEdit = false;
            this.colUser.Visible = true;
            this.colUser.VisibleIndex = 6;
            this.colUser.Width = 253;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // lblChecklistCompany
            // 
            this.lblChecklistCompany.Location = new System.Drawing.Point(20, 63);
            this.lblChecklistCompany.Name = "lblChecklistCompany";
            this.lblChecklistCompany.Size = new System.Drawing.Size(143, 13);
            this.lblChecklistCompany.TabIndex = 42;
            this.lblChecklistCompany.Text = "Checklist - <Company Name>";
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            this.lblTitle.Location = new System.Drawing.Point(20, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(96, 33);
            this.lblTitle.TabIndex = 75;
            this.lblTitle.Text = "Checklist";
            // 
            // ClientChecklistControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblChecklistCompany);
            this.Controls.Add(this.GridChecklistClient);
            this.Controls.Add(this.panelControl_Bottom);
            this.hlpHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "ClientChecklistControl";
            this.hlpHelp.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(1085, 640);
            this.Load += new System.EventHandler(this.ClientChecklistControl_Load);
            this.Controls.SetChildIndex(this.pnlProgress, 0);
            this.Controls.SetChildIndex(this.panelControl_Bottom, 0);
            this.Controls.SetChildIndex(this.GridChecklistClient, 0);
            this.Controls.SetChildIndex(this.lblChecklistCompany, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).EndInit();
            this.panelControl_Bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridChecklistClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTasklistClientRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_ChecklistClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl_Bottom;
        private DevExpress.XtraGrid.GridControl GridChecklistClient;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_ChecklistClient;
        private DevExpress.XtraEditors.LabelControl lblChecklistCompany;
        private System.Windows.Forms.BindingSource gridTasklistClientRecordBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colTask;
        private DevExpress.XtraGrid.Columns.GridColumn colTaskType;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colStatusUpdated;
        private DevExpress.XtraGrid.Columns.GridColumn colUser;
        private DevExpress.XtraEditors.SimpleButton cmdPrint;
        private DaltaRen.UI.Components.BureauSimpleButton cmdMarkComplete;
        private DaltaRen.UI.Components.BureauSimpleButton cmdMarkNotRequired;
        private DaltaRen.UI.Components.BureauSimpleButton cmdRunTasks;
        private DaltaRen.UI.Components.BureauSimpleButton cmdBack;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private System.Windows.Forms.ImageList imgListRunTasks;
    }
}
