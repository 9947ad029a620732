namespace DaltaRen.UI.Controls
{
    partial class ConfigureBatchProcessingControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureBatchProcessingControl));
            this.gridAvailTasksBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grdAllCompaniesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClient = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridSelectedTasksBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grdSelectedCompaniesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClient1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.frmAvailableTasks = new DevExpress.XtraEditors.GroupControl();
            this.lstAvailableTasks = new DevExpress.XtraEditors.ListBoxControl();
            this.cmdTaskAdd = new DaltaRen.UI.Components.BureauSimpleButton();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.cmdTaskRemove = new DaltaRen.UI.Components.BureauSimpleButton();
            this.frmTaskSelected = new DevExpress.XtraEditors.GroupControl();
            this.lstTasks = new DevExpress.XtraEditors.ListBoxControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.panelControl_Bottom = new DevExpress.XtraEditors.PanelControl();
            this.cmdCancel = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdSave = new DaltaRen.UI.Components.BureauSimpleButton();
            this.lblCompaniesInGroup = new System.Windows.Forms.Label();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.ctlBatchName = new DaltaRen.UI.Controls.Utility.AddEditControl();
            this.cboCompGroup = new DevExpress.XtraEditors.LookUpEdit();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridAvailTasksBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAllCompaniesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelectedTasksBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedCompaniesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmAvailableTasks)).BeginInit();
            this.frmAvailableTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstAvailableTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmTaskSelected)).BeginInit();
            this.frmTaskSelected.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).BeginInit();
            this.panelControl_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCompGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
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
            this.imgListUpArrow.Images.SetKeyName(0, "83643-move-task-up-disabled-v3.png");
            this.imgListUpArrow.Images.SetKeyName(1, "83643-move-task-up-v3.png");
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
            this.hlpHelp.HelpNamespace = "C:\\Program Files\\Microsoft Visual Studio 11.0\\Common7\\IDE\\HelpFiles\\Bureau_Efficiencies.chm";
            // 
            // gridAvailTasksBindingSource
            // 
            this.gridAvailTasksBindingSource.DataSource = typeof(DaltaRen.UI.Controls.ConfigureBatchProcessingControl.GridAvailTasks);
            // 
            // grdAllCompaniesView
            // 
            this.grdAllCompaniesView.Name = "grdAllCompaniesView";
            // 
            // colNo
            // 
            this.colNo.Name = "colNo";
            // 
            // colClient
            // 
            this.colClient.Name = "colClient";
            // 
            // gridSelectedTasksBindingSource
            // 
            this.gridSelectedTasksBindingSource.DataSource = typeof(DaltaRen.UI.Controls.ConfigureBatchProcessingControl.GridSelectedTasks);
            // 
            // grdSelectedCompaniesView
            // 
            this.grdSelectedCompaniesView.Name = "grdSelectedCompaniesView";
            // 
            // colNo1
            // 
            this.colNo1.Name = "colNo1";
            // 
            // colClient1
            // 
            this.colClient1.Name = "colClient1";
            // 
            // frmAvailableTasks
            // 
            this.frmAvailableTasks.Appearance.BorderColor = System.Drawing.Color.White;
            this.frmAvailableTasks.Appearance.Options.UseBorderColor = true;
            this.frmAvailableTasks.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.frmAvailableTasks.Controls.Add(this.lstAvailableTasks);
            this.frmAvailableTasks.Location = new System.Drawing.Point(2, 2);
            this.frmAvailableTasks.Name = "frmAvailableTasks";
            this.frmAvailableTasks.Size = new System.Drawing.Size(479, 418);
            this.frmAvailableTasks.TabIndex = 0;
            this.frmAvailableTasks.Text = "Available Tasks";
            // 
            // lstAvailableTasks
            // 
            this.lstAvailableTasks.AllowDrop = true;
            this.lstAvailableTasks.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstAvailableTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstAvailableTasks.Location = new System.Drawing.Point(0, 0);
            this.lstAvailableTasks.Name = "lstAvailableTasks";
            this.lstAvailableTasks.Size = new System.Drawing.Size(479, 418);
            this.lstAvailableTasks.TabIndex = 0;
            this.lstAvailableTasks.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstAvailableTasks_DragDrop);
            this.lstAvailableTasks.DragOver += new System.Windows.Forms.DragEventHandler(this.ListBox_DragOver);
            this.lstAvailableTasks.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstAvailableTasks_MouseDoubleClick);
            this.lstAvailableTasks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListBox_MouseDown);
            this.lstAvailableTasks.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListBox_MouseMove);
            // 
            // cmdTaskAdd
            // 
            this.cmdTaskAdd.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdTaskAdd.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.cmdTaskAdd.Appearance.Options.UseBackColor = true;
            this.cmdTaskAdd.Appearance.Options.UseBorderColor = true;
            this.cmdTaskAdd.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.cmdTaskAdd.Image = ((System.Drawing.Image)(resources.GetObject("cmdTaskAdd.Image")));
            this.cmdTaskAdd.ImageIndex = 0;
            this.cmdTaskAdd.ImageList = this.imgListRightArrow;
            this.cmdTaskAdd.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cmdTaskAdd.Location = new System.Drawing.Point(485, 187);
            this.cmdTaskAdd.Name = "cmdTaskAdd";
            this.cmdTaskAdd.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.cmdTaskAdd.Size = new System.Drawing.Size(40, 38);
            this.cmdTaskAdd.TabIndex = 1;
            this.cmdTaskAdd.Click += new System.EventHandler(this.cmdTaskAdd_Click);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutControl1.Appearance.Control.BackColor = System.Drawing.Color.Red;
            this.layoutControl1.Appearance.Control.BackColor2 = System.Drawing.Color.Red;
            this.layoutControl1.Appearance.Control.BorderColor = System.Drawing.Color.Red;
            this.layoutControl1.Appearance.Control.ForeColor = System.Drawing.Color.Red;
            this.layoutControl1.Appearance.Control.Options.UseBackColor = true;
            this.layoutControl1.Appearance.Control.Options.UseBorderColor = true;
            this.layoutControl1.Appearance.Control.Options.UseForeColor = true;
            this.layoutControl1.Controls.Add(this.cmdTaskRemove);
            this.layoutControl1.Controls.Add(this.cmdTaskAdd);
            this.layoutControl1.Controls.Add(this.frmTaskSelected);
            this.layoutControl1.Controls.Add(this.frmAvailableTasks);
            this.layoutControl1.Location = new System.Drawing.Point(20, 119);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(835, 373, 450, 400);
            this.layoutControl1.OptionsView.ShareLookAndFeelWithChildren = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1042, 422);
            this.layoutControl1.TabIndex = 63;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // cmdTaskRemove
            // 
            this.cmdTaskRemove.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.cmdTaskRemove.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.cmdTaskRemove.Appearance.Options.UseBorderColor = true;
            this.cmdTaskRemove.Appearance.Options.UseForeColor = true;
            this.cmdTaskRemove.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.cmdTaskRemove.AppearanceHovered.Options.UseForeColor = true;
            this.cmdTaskRemove.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdTaskRemove.Image = ((System.Drawing.Image)(resources.GetObject("cmdTaskRemove.Image")));
            this.cmdTaskRemove.ImageIndex = 0;
            this.cmdTaskRemove.ImageList = this.imgListLeftArrow;
            this.cmdTaskRemove.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cmdTaskRemove.Location = new System.Drawing.Point(485, 229);
            this.cmdTaskRemove.Name = "cmdTaskRemove";
            this.cmdTaskRemove.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.cmdTaskRemove.Size = new System.Drawing.Size(40, 36);
            this.cmdTaskRemove.TabIndex = 2;
            this.cmdTaskRemove.Click += new System.EventHandler(this.cmdTaskRemove_Click);
            // 
            // frmTaskSelected
            // 
            this.frmTaskSelected.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.frmTaskSelected.Controls.Add(this.lstTasks);
            this.frmTaskSelected.Location = new System.Drawing.Point(529, 2);
            this.frmTaskSelected.Name = "frmTaskSelected";
            this.frmTaskSelected.Size = new System.Drawing.Size(511, 418);
            this.frmTaskSelected.TabIndex = 3;
            // 
            // lstTasks
            // 
            this.lstTasks.AllowDrop = true;
            this.lstTasks.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstTasks.Location = new System.Drawing.Point(0, 0);
            this.lstTasks.Name = "lstTasks";
            this.lstTasks.Size = new System.Drawing.Size(511, 418);
            this.lstTasks.TabIndex = 0;
            this.lstTasks.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstTasks_DragDrop);
            this.lstTasks.DragOver += new System.Windows.Forms.DragEventHandler(this.ListBox_DragOver);
            this.lstTasks.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstTasks_MouseDoubleClick);
            this.lstTasks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListBox_MouseDown);
            this.lstTasks.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListBox_MouseMove);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem2,
            this.layoutControlItem4,
            this.emptySpaceItem1,
            this.emptySpaceItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1042, 422);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.frmAvailableTasks;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(483, 422);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.cmdTaskAdd;
            this.layoutControlItem3.Location = new System.Drawing.Point(483, 185);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(44, 42);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.cmdTaskRemove;
            this.layoutControlItem2.Location = new System.Drawing.Point(483, 227);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(44, 40);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.frmTaskSelected;
            this.layoutControlItem4.Location = new System.Drawing.Point(527, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(515, 422);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(483, 267);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(44, 155);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(483, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(44, 185);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // panelControl_Bottom
            // 
            this.panelControl_Bottom.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl_Bottom.Appearance.Options.UseBackColor = true;
            this.panelControl_Bottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_Bottom.Controls.Add(this.cmdCancel);
            this.panelControl_Bottom.Controls.Add(this.cmdSave);
            this.panelControl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl_Bottom.Location = new System.Drawing.Point(0, 560);
            this.panelControl_Bottom.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.panelControl_Bottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl_Bottom.Name = "panelControl_Bottom";
            this.panelControl_Bottom.Size = new System.Drawing.Size(1085, 80);
            this.panelControl_Bottom.TabIndex = 64;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdCancel.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.cmdCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdCancel.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdCancel.Appearance.Options.UseBackColor = true;
            this.cmdCancel.Appearance.Options.UseBorderColor = true;
            this.cmdCancel.Appearance.Options.UseFont = true;
            this.cmdCancel.Appearance.Options.UseForeColor = true;
            this.cmdCancel.Appearance.Options.UseTextOptions = true;
            this.cmdCancel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdCancel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdCancel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdCancel.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdCancel.AppearanceHovered.Options.UseForeColor = true;
            this.cmdCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
            this.cmdCancel.ImageIndex = 0;
            this.cmdCancel.ImageList = this.imgListCancel;
            this.cmdCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.BottomCenter;
            this.cmdCancel.Location = new System.Drawing.Point(989, 7);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(89, 71);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdSave.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdSave.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdSave.Appearance.Options.UseBackColor = true;
            this.cmdSave.Appearance.Options.UseFont = true;
            this.cmdSave.Appearance.Options.UseForeColor = true;
            this.cmdSave.Appearance.Options.UseTextOptions = true;
            this.cmdSave.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdSave.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdSave.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdSave.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdSave.Image")));
            this.cmdSave.ImageIndex = 0;
            this.cmdSave.ImageList = this.imgListSave;
            this.cmdSave.ImageLocation = DevExpress.XtraEditors.ImageLocation.BottomCenter;
            this.cmdSave.Location = new System.Drawing.Point(896, 9);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(89, 71);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.Text = "Save";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // lblCompaniesInGroup
            // 
            this.lblCompaniesInGroup.AutoSize = true;
            this.lblCompaniesInGroup.BackColor = System.Drawing.Color.Transparent;
            this.lblCompaniesInGroup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.lblCompaniesInGroup.Location = new System.Drawing.Point(717, 66);
            this.lblCompaniesInGroup.Name = "lblCompaniesInGroup";
            this.lblCompaniesInGroup.Size = new System.Drawing.Size(104, 13);
            this.lblCompaniesInGroup.TabIndex = 37;
            this.lblCompaniesInGroup.Text = " Companies in group";
            // 
            // lblGroupName
            // 
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.Location = new System.Drawing.Point(444, 66);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(114, 13);
            this.lblGroupName.TabIndex = 1;
            this.lblGroupName.Text = "Company Group Name";
            // 
            // ctlBatchName
            // 
            this.ctlBatchName.AddMode = false;
            this.ctlBatchName.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ctlBatchName.Appearance.Options.UseBackColor = true;
            this.ctlBatchName.CopyMode = false;
            this.ctlBatchName.CurrentItem = null;
            this.ctlBatchName.EditMode = false;
            this.ctlBatchName.IsDirty = false;
            this.ctlBatchName.ItemDescription = null;
            this.ctlBatchName.Items = null;
            this.ctlBatchName.ItemSuffix = " Name";
            this.ctlBatchName.ItemType = null;
            this.ctlBatchName.Location = new System.Drawing.Point(20, 60);
            this.ctlBatchName.Name = "ctlBatchName";
            this.ctlBatchName.Size = new System.Drawing.Size(495, 37);
            this.ctlBatchName.TabIndex = 0;
            this.ctlBatchName.OnAdd += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlBatchName_OnAdd);
            this.ctlBatchName.OnEditing += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlBatchName_OnEditing);
            this.ctlBatchName.OnSave += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlBatchName_OnSave);
            this.ctlBatchName.OnCancel += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlBatchName_OnCancel);
            this.ctlBatchName.OnDelete += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlBatchName_OnDelete);
            this.ctlBatchName.OnCopy += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlBatchName_OnCopy);
            this.ctlBatchName.OnSelectedItemChanged += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlBatchName_OnSelectedItemChanged);
            this.ctlBatchName.OnCheckParentDirty += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlBatchName_OnCheckParentDirty);
            this.ctlBatchName.OnNoSave += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlBatchName_OnNoSave);
            // 
            // cboCompGroup
            // 
            this.cboCompGroup.EditValue = "";
            this.cboCompGroup.Location = new System.Drawing.Point(560, 63);
            this.cboCompGroup.Name = "cboCompGroup";
            this.cboCompGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboCompGroup.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.cboCompGroup.Properties.NullText = "";
            this.cboCompGroup.Size = new System.Drawing.Size(126, 20);
            this.cboCompGroup.TabIndex = 1;
            this.cboCompGroup.EditValueChanged += new System.EventHandler(this.cboCompGroup_EditValueChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            this.lblTitle.Location = new System.Drawing.Point(20, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(286, 33);
            this.lblTitle.TabIndex = 74;
            this.lblTitle.Text = "Configure Batch Processes";
            // 
            // layoutControl2
            // 
            this.layoutControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutControl2.AutoScroll = false;
            this.layoutControl2.Controls.Add(this.label3);
            this.layoutControl2.Controls.Add(this.label2);
            this.layoutControl2.Location = new System.Drawing.Point(20, 103);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.layoutControl2.Size = new System.Drawing.Size(1042, 16);
            this.layoutControl2.TabIndex = 75;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(533, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(507, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "label3";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(2, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(527, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "Available Tasks";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.layoutControlItem6});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(1042, 24);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.label2;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(531, 24);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.label3;
            this.layoutControlItem6.Location = new System.Drawing.Point(531, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(511, 24);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // ConfigureBatchProcessingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl2);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblCompaniesInGroup);
            this.Controls.Add(this.cboCompGroup);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.lblGroupName);
            this.Controls.Add(this.ctlBatchName);
            this.Controls.Add(this.panelControl_Bottom);
            this.hlpHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "ConfigureBatchProcessingControl";
            this.hlpHelp.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(1085, 640);
            this.Controls.SetChildIndex(this.pnlProgress, 0);
            this.Controls.SetChildIndex(this.panelControl_Bottom, 0);
            this.Controls.SetChildIndex(this.ctlBatchName, 0);
            this.Controls.SetChildIndex(this.lblGroupName, 0);
            this.Controls.SetChildIndex(this.layoutControl1, 0);
            this.Controls.SetChildIndex(this.cboCompGroup, 0);
            this.Controls.SetChildIndex(this.lblCompaniesInGroup, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.layoutControl2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridAvailTasksBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAllCompaniesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelectedTasksBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedCompaniesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmAvailableTasks)).EndInit();
            this.frmAvailableTasks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstAvailableTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frmTaskSelected)).EndInit();
            this.frmTaskSelected.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).EndInit();
            this.panelControl_Bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboCompGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.Views.Grid.GridView grdAllCompaniesView;
        private DevExpress.XtraGrid.Views.Grid.GridView grdSelectedCompaniesView;
        private DevExpress.XtraGrid.Columns.GridColumn colNo;
        private DevExpress.XtraGrid.Columns.GridColumn colClient;
        private DevExpress.XtraGrid.Columns.GridColumn colNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colClient1;
        private System.Windows.Forms.BindingSource gridSelectedTasksBindingSource;
        private System.Windows.Forms.BindingSource gridAvailTasksBindingSource;
        private DevExpress.XtraEditors.PanelControl panelControl_Bottom;
        private System.Windows.Forms.Label lblCompaniesInGroup;
        private DevExpress.XtraEditors.GroupControl frmTaskSelected;
        private DevExpress.XtraEditors.ListBoxControl lstTasks;
        private DevExpress.XtraEditors.GroupControl frmAvailableTasks;
        private DevExpress.XtraEditors.ListBoxControl lstAvailableTasks;
        private DaltaRen.UI.Components.BureauSimpleButton cmdTaskRemove;
        private DaltaRen.UI.Components.BureauSimpleButton cmdTaskAdd;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DaltaRen.UI.Components.BureauSimpleButton cmdCancel;
        private DaltaRen.UI.Components.BureauSimpleButton cmdSave;
        private System.Windows.Forms.Label lblGroupName;
        private DaltaRen.UI.Controls.Utility.AddEditControl ctlBatchName;
        private DevExpress.XtraEditors.LookUpEdit cboCompGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;

        public class GridAvailTasks
        {
            public GridAvailTasks(string task)
            {
                Task = task;
            }

            private string _task { get; set; }
            public string Task
            {
                get { return _task; }
                set { _task = value; }
            }
        }

        public class GridSelectedTasks
        {
            public GridSelectedTasks(string task)
            {
                Task = task;
            }

            private string _task { get; set; }
            public string Task
            {
                get { return _task; }
                set { _task = value; }
            }
        }
    }
}
