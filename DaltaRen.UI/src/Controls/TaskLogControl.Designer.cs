namespace DaltaRen.UI.Controls
{
    partial class TaskLogControl : DaltaRen.UI.Controls.Base.BureauUserControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskLogControl));
            this.bscDashboard = new System.Windows.Forms.BindingSource(this.components);
            this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnMarkComplete = new DaltaRen.UI.Components.BureauSimpleButton();
            this.btnMarkNotRequired = new DaltaRen.UI.Components.BureauSimpleButton();
            this.btnRunTasks = new DevExpress.XtraEditors.SimpleButton();
            this.ctlAddEditViews = new DaltaRen.UI.Controls.Utility.AddEditControl();
            this.lblFind = new DevExpress.XtraEditors.LabelControl();
            this.txtFind = new DevExpress.XtraEditors.SearchControl();
            this.grdTaskLog = new DevExpress.XtraGrid.GridControl();
            this.grvTaskLog = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colClientID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClientName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTask = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaskDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaskActionDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaskStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateFinished = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinishedUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkSelected = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bscDashboard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTaskLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvTaskLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelected)).BeginInit();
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
            this.hlpHelp.HelpNamespace = "C:\\Program Files\\Microsoft Visual Studio 11.0\\Common7\\IDE\\HelpFiles\\Bureau_Eff" +
                "iciencies.chm";
            // 
            // bscDashboard
            // 
            this.bscDashboard.DataSource = typeof(DaltaRen.Data.Models.TaskListTask);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.pnlButtons.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.pnlButtons.Appearance.Options.UseBackColor = true;
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.btnMarkComplete);
            this.pnlButtons.Controls.Add(this.btnMarkNotRequired);
            this.pnlButtons.Controls.Add(this.btnRunTasks);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.pnlButtons.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlButtons.Location = new System.Drawing.Point(0, 560);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(1085, 80);
            this.pnlButtons.TabIndex = 61;
            // 
            // btnMarkComplete
            // 
            this.btnMarkComplete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMarkComplete.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnMarkComplete.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnMarkComplete.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnMarkComplete.Appearance.Options.UseBackColor = true;
            this.btnMarkComplete.Appearance.Options.UseFont = true;
            this.btnMarkComplete.Appearance.Options.UseForeColor = true;
            this.btnMarkComplete.Appearance.Options.UseTextOptions = true;
            this.btnMarkComplete.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnMarkComplete.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnMarkComplete.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnMarkComplete.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.btnMarkComplete.AppearanceHovered.Options.UseForeColor = true;
            this.btnMarkComplete.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnMarkComplete.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnMarkComplete.Image = ((System.Drawing.Image)(resources.GetObject("btnMarkComplete.Image")));
            this.btnMarkComplete.ImageIndex = 0;
            this.btnMarkComplete.ImageList = this.imgListMarkComplete;
            this.btnMarkComplete.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.btnMarkComplete.Location = new System.Drawing.Point(803, 10);
            this.btnMarkComplete.Name = "btnMarkComplete";
            this.btnMarkComplete.Size = new System.Drawing.Size(71, 71);
            this.btnMarkComplete.TabIndex = 48;
            this.btnMarkComplete.Text = "Mark Task as Complete";
            // 
            // btnMarkNotRequired
            // 
            this.btnMarkNotRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMarkNotRequired.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnMarkNotRequired.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnMarkNotRequired.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnMarkNotRequired.Appearance.Options.UseBackColor = true;
            this.btnMarkNotRequired.Appearance.Options.UseFont = true;
            this.btnMarkNotRequired.Appearance.Options.UseForeColor = true;
            this.btnMarkNotRequired.Appearance.Options.UseTextOptions = true;
            this.btnMarkNotRequired.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnMarkNotRequired.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnMarkNotRequired.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnMarkNotRequired.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.btnMarkNotRequired.AppearanceHovered.Options.UseForeColor = true;
            this.btnMarkNotRequired.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnMarkNotRequired.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnMarkNotRequired.Image = ((System.Drawing.Image)(resources.GetObject("btnMarkNotRequired.Image")));
            this.btnMarkNotRequired.ImageIndex = 0;
            this.btnMarkNotRequired.ImageList = this.imgListMarkNotRequired;
            this.btnMarkNotRequired.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.btnMarkNotRequired.Location = new System.Drawing.Point(889, 9);
            this.btnMarkNotRequired.Name = "btnMarkNotRequired";
            this.btnMarkNotRequired.Size = new System.Drawing.Size(80, 71);
            this.btnMarkNotRequired.TabIndex = 47;
            this.btnMarkNotRequired.Text = "Mark Task as Not Required";
            // 
            // btnRunTasks
            // 
            this.btnRunTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRunTasks.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnRunTasks.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnRunTasks.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnRunTasks.Appearance.Options.UseBackColor = true;
            this.btnRunTasks.Appearance.Options.UseFont = true;
            this.btnRunTasks.Appearance.Options.UseForeColor = true;
            this.btnRunTasks.Appearance.Options.UseTextOptions = true;
            this.btnRunTasks.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnRunTasks.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnRunTasks.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnRunTasks.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnRunTasks.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRunTasks.Image = global::DaltaRen.UI.Properties.Resources._82643_run_automated_tasks_v1;
            this.btnRunTasks.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.btnRunTasks.Location = new System.Drawing.Point(986, 9);
            this.btnRunTasks.Name = "btnRunTasks";
            this.btnRunTasks.Size = new System.Drawing.Size(89, 71);
            this.btnRunTasks.TabIndex = 46;
            this.btnRunTasks.Text = "Run automated Tasks";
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
            this.ctlAddEditViews.Size = new System.Drawing.Size(399, 35);
            this.ctlAddEditViews.TabIndex = 71;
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
            // lblFind
            // 
            this.lblFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFind.Location = new System.Drawing.Point(840, 66);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(20, 13);
            this.lblFind.TabIndex = 70;
            this.lblFind.Text = "Find";
            // 
            // txtFind
            // 
            this.txtFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFind.Client = this.grdTaskLog;
            this.txtFind.Location = new System.Drawing.Point(865, 63);
            this.txtFind.Name = "txtFind";
            this.txtFind.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.txtFind.Properties.Client = this.grdTaskLog;
            this.txtFind.Size = new System.Drawing.Size(200, 20);
            this.txtFind.TabIndex = 69;
            // 
            // grdTaskLog
            // 
            this.grdTaskLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdTaskLog.DataSource = this.bscDashboard;
            this.grdTaskLog.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.grdTaskLog.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdTaskLog.Location = new System.Drawing.Point(20, 103);
            this.grdTaskLog.MainView = this.grvTaskLog;
            this.grdTaskLog.Margin = new System.Windows.Forms.Padding(5);
            this.grdTaskLog.Name = "grdTaskLog";
            this.grdTaskLog.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkSelected});
            this.grdTaskLog.Size = new System.Drawing.Size(1045, 438);
            this.grdTaskLog.TabIndex = 72;
            this.grdTaskLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvTaskLog});
            // 
            // grvTaskLog
            // 
            this.grvTaskLog.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.grvTaskLog.Appearance.HeaderPanel.Options.UseFont = true;
            this.grvTaskLog.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grvTaskLog.Appearance.SelectedRow.Options.UseFont = true;
            this.grvTaskLog.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colClientID,
            this.colClientName,
            this.colTask,
            this.colTaskDescription,
            this.colTaskActionDescription,
            this.colTaskStatus,
            this.colDateFinished,
            this.colFinishedUser});
            this.grvTaskLog.GridControl = this.grdTaskLog;
            this.grvTaskLog.Name = "grvTaskLog";
            this.grvTaskLog.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.EditFormInplace;
            this.grvTaskLog.OptionsEditForm.ActionOnModifiedRowChange = DevExpress.XtraGrid.Views.Grid.EditFormModifiedAction.KeepChanges;
            this.grvTaskLog.OptionsView.EnableAppearanceEvenRow = true;
            this.grvTaskLog.OptionsView.EnableAppearanceOddRow = true;
            this.grvTaskLog.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.grvTaskLog.OptionsView.ShowGroupPanel = false;
            this.grvTaskLog.OptionsView.ShowIndicator = false;
            this.grvTaskLog.PaintStyleName = "Skin";
            this.grvTaskLog.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDateFinished, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // colClientID
            // 
            this.colClientID.Caption = "Client No";
            this.colClientID.FieldName = "CompanyID";
            this.colClientID.Name = "colClientID";
            this.colClientID.OptionsColumn.AllowEdit = false;
            this.colClientID.OptionsColumn.AllowFocus = false;
            this.colClientID.OptionsColumn.FixedWidth = true;
            this.colClientID.OptionsColumn.ReadOnly = true;
            this.colClientID.Visible = true;
            this.colClientID.VisibleIndex = 0;
            this.colClientID.Width = 80;
            // 
            // colClientName
            // 
            this.colClientName.Caption = "Client Name";
            this.colClientName.FieldName = "CompanyName";
            this.colClientName.Name = "colClientName";
            this.colClientName.OptionsColumn.AllowEdit = false;
            this.colClientName.OptionsColumn.AllowFocus = false;
            this.colClientName.OptionsColumn.ReadOnly = true;
            this.colClientName.Visible = true;
            this.colClientName.VisibleIndex = 1;
            this.colClientName.Width = 163;
            // 
            // colTask
            // 
            this.colTask.Caption = "Task";
            this.colTask.FieldName = "TaskID";
            this.colTask.Name = "colTask";
            this.colTask.OptionsColumn.AllowEdit = false;
            // 
            // colTaskDescription
            // 
            this.colTaskDescription.Caption = "Task";
            this.colTaskDescription.FieldName = "TaskName";
            this.colTaskDescription.Name = "colTaskDescription";
            this.colTaskDescription.OptionsColumn.AllowEdit = false;
            this.colTaskDescription.OptionsColumn.AllowFocus = false;
            this.colTaskDescription.OptionsColumn.ReadOnly = true;
            this.colTaskDescription.Visible = true;
            this.colTaskDescription.VisibleIndex = 2;
            this.colTaskDescription.Width = 163;
            // 
            // colTaskActionDescription
            // 
            this.colTaskActionDescription.Caption = "Task Type";
            this.colTaskActionDescription.FieldName = "RunTypeDescription";
            this.colTaskActionDescription.Name = "colTaskActionDescription";
            this.colTaskActionDescription.OptionsColumn.AllowEdit = false;
            this.colTaskActionDescription.OptionsColumn.AllowFocus = false;
            this.colTaskActionDescription.OptionsColumn.FixedWidth = true;
            this.colTaskActionDescription.OptionsColumn.ReadOnly = true;
            this.colTaskActionDescription.Visible = true;
            this.colTaskActionDescription.VisibleIndex = 3;
            this.colTaskActionDescription.Width = 110;
            // 
            // colTaskStatus
            // 
            this.colTaskStatus.Caption = "Status";
            this.colTaskStatus.FieldName = "StatusDescription";
            this.colTaskStatus.Name = "colTaskStatus";
            this.colTaskStatus.OptionsColumn.AllowEdit = false;
            this.colTaskStatus.OptionsColumn.AllowFocus = false;
            this.colTaskStatus.OptionsColumn.ReadOnly = true;
            this.colTaskStatus.Visible = true;
            this.colTaskStatus.VisibleIndex = 4;
            this.colTaskStatus.Width = 180;
            // 
            // colDateFinished
            // 
            this.colDateFinished.Caption = "Date";
            this.colDateFinished.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.colDateFinished.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDateFinished.FieldName = "LastUpdate";
            this.colDateFinished.Name = "colDateFinished";
            this.colDateFinished.OptionsColumn.AllowEdit = false;
            this.colDateFinished.OptionsColumn.AllowFocus = false;
            this.colDateFinished.OptionsColumn.ReadOnly = true;
            this.colDateFinished.Visible = true;
            this.colDateFinished.VisibleIndex = 5;
            this.colDateFinished.Width = 180;
            // 
            // colFinishedUser
            // 
            this.colFinishedUser.Caption = "User";
            this.colFinishedUser.FieldName = "OperatorName";
            this.colFinishedUser.Name = "colFinishedUser";
            this.colFinishedUser.OptionsColumn.AllowEdit = false;
            this.colFinishedUser.OptionsColumn.AllowFocus = false;
            this.colFinishedUser.OptionsColumn.ReadOnly = true;
            this.colFinishedUser.Visible = true;
            this.colFinishedUser.VisibleIndex = 6;
            this.colFinishedUser.Width = 195;
            // 
            // chkSelected
            // 
            this.chkSelected.AutoHeight = false;
            this.chkSelected.Name = "chkSelected";
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            this.lblTitle.Location = new System.Drawing.Point(20, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(93, 33);
            this.lblTitle.TabIndex = 76;
            this.lblTitle.Text = "Task Log";
            // 
            // TaskLogControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ctlAddEditViews);
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.grdTaskLog);
            this.hlpHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "TaskLogControl";
            this.hlpHelp.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(1085, 640);
            this.Controls.SetChildIndex(this.pnlProgress, 0);
            this.Controls.SetChildIndex(this.grdTaskLog, 0);
            this.Controls.SetChildIndex(this.pnlButtons, 0);
            this.Controls.SetChildIndex(this.txtFind, 0);
            this.Controls.SetChildIndex(this.lblFind, 0);
            this.Controls.SetChildIndex(this.ctlAddEditViews, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bscDashboard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTaskLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvTaskLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelected)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.BindingSource bscDashboard;
        private DevExpress.XtraEditors.PanelControl pnlButtons;
        private DevExpress.XtraEditors.LabelControl lblFind;
        private DevExpress.XtraEditors.SearchControl txtFind;
        private Components.BureauSimpleButton btnMarkComplete;
        private Components.BureauSimpleButton btnMarkNotRequired;
        private DevExpress.XtraEditors.SimpleButton btnRunTasks;
        private DevExpress.XtraGrid.GridControl grdTaskLog;
        private DevExpress.XtraGrid.Views.Grid.GridView grvTaskLog;
        private DevExpress.XtraGrid.Columns.GridColumn colClientID;
        private DevExpress.XtraGrid.Columns.GridColumn colClientName;
        private DevExpress.XtraGrid.Columns.GridColumn colTask;
        private DevExpress.XtraGrid.Columns.GridColumn colTaskDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colTaskActionDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colTaskStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colDateFinished;
        private DevExpress.XtraGrid.Columns.GridColumn colFinishedUser;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelected;
        private Utility.AddEditControl ctlAddEditViews;
        private DevExpress.XtraEditors.LabelControl lblTitle;
    }
}
