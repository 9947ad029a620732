namespace DaltaRen.UI.Controls
{
    partial class ConfigureVarianceControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureVarianceControl));
            this.grdVarianceList = new DevExpress.XtraGrid.GridControl();
            this.gridVarianceRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grdVarianceView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIncluded = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVariance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVarianceID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDifferencePercentage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDifferenceValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.lblVarianceCompany = new DevExpress.XtraEditors.LabelControl();
            this.ctladdEditVariance = new DaltaRen.UI.Controls.Utility.AddEditControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.cmdApplyToClients = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdCancel = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdSave = new DaltaRen.UI.Components.BureauSimpleButton();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.grdVarianceList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridVarianceRecordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdVarianceView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Appearance.Options.UseBackColor = true;
            this.hlpHelp.SetHelpNavigator(this.pnlProgress, System.Windows.Forms.HelpNavigator.Topic);
            this.hlpHelp.SetShowHelp(this.pnlProgress, true);
            this.pnlProgress.Size = new System.Drawing.Size(840, 700);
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
            this.hlpHelp.HelpNamespace = "C:\\Program Files\\Microsoft Visual Studio 11.0\\Common7\\IDE\\HelpFiles\\Bureau_Efficiencies.chm";
            // 
            // grdVarianceList
            // 
            this.grdVarianceList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdVarianceList.DataSource = this.gridVarianceRecordBindingSource;
            this.grdVarianceList.Location = new System.Drawing.Point(20, 103);
            this.grdVarianceList.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdVarianceList.MainView = this.grdVarianceView;
            this.grdVarianceList.Name = "grdVarianceList";
            this.grdVarianceList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.grdVarianceList.Size = new System.Drawing.Size(797, 495);
            this.grdVarianceList.TabIndex = 40;
            this.grdVarianceList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdVarianceView});
            // 
            // gridVarianceRecordBindingSource
            // 
            this.gridVarianceRecordBindingSource.DataSource = typeof(ClientVarianceControl.GridVarianceRecord);
            // 
            // grdVarianceView
            // 
            this.grdVarianceView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.grdVarianceView.Appearance.HeaderPanel.Options.UseFont = true;
            this.grdVarianceView.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grdVarianceView.Appearance.SelectedRow.Options.UseFont = true;
            this.grdVarianceView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIncluded,
            this.colVariance,
            this.colVarianceID,
            this.colDifferencePercentage,
            this.colDifferenceValue});
            this.grdVarianceView.GridControl = this.grdVarianceList;
            this.grdVarianceView.Name = "grdVarianceView";
            this.grdVarianceView.OptionsBehavior.AutoPopulateColumns = false;
            this.grdVarianceView.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.Inplace;
            this.grdVarianceView.OptionsEditForm.ActionOnModifiedRowChange = DevExpress.XtraGrid.Views.Grid.EditFormModifiedAction.Save;
            this.grdVarianceView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.grdVarianceView.PaintStyleName = "Skin";
            this.grdVarianceView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.grdVarianceView_ShowingEditor);
            this.grdVarianceView.HiddenEditor += new System.EventHandler(this.grdVarianceView_HiddenEditor);
            this.grdVarianceView.ShownEditor += new System.EventHandler(this.grdVarianceView_ShownEditor);
            this.grdVarianceView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdVarianceView_MouseDown);
            // 
            // colIncluded
            // 
            this.colIncluded.Caption = "Select";
            this.colIncluded.FieldName = "Included";
            this.colIncluded.MaxWidth = 60;
            this.colIncluded.Name = "colIncluded";
            this.colIncluded.OptionsColumn.FixedWidth = true;
            this.colIncluded.OptionsFilter.AllowFilter = false;
            this.colIncluded.ShowUnboundExpressionMenu = true;
            this.colIncluded.Visible = true;
            this.colIncluded.VisibleIndex = 0;
            this.colIncluded.Width = 60;
            // 
            // colVariance
            // 
            this.colVariance.FieldName = "Variance";
            this.colVariance.Name = "colVariance";
            this.colVariance.OptionsColumn.AllowEdit = false;
            this.colVariance.OptionsColumn.ReadOnly = true;
            this.colVariance.Visible = true;
            this.colVariance.VisibleIndex = 1;
            this.colVariance.Width = 409;
            // 
            // colVarianceID
            // 
            this.colVarianceID.FieldName = "VarianceID";
            this.colVarianceID.Name = "colVarianceID";
            this.colVarianceID.OptionsColumn.ReadOnly = true;
            // 
            // colDifferencePercentage
            // 
            this.colDifferencePercentage.FieldName = "DifferencePercentage";
            this.colDifferencePercentage.Name = "colDifferencePercentage";
            this.colDifferencePercentage.OptionsColumn.FixedWidth = true;
            this.colDifferencePercentage.Visible = true;
            this.colDifferencePercentage.VisibleIndex = 2;
            this.colDifferencePercentage.Width = 160;
            // 
            // colDifferenceValue
            // 
            this.colDifferenceValue.FieldName = "DifferenceValue";
            this.colDifferenceValue.Name = "colDifferenceValue";
            this.colDifferenceValue.OptionsColumn.FixedWidth = true;
            this.colDifferenceValue.Visible = true;
            this.colDifferenceValue.VisibleIndex = 3;
            this.colDifferenceValue.Width = 150;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // lblVarianceCompany
            // 
            this.lblVarianceCompany.Location = new System.Drawing.Point(20, 66);
            this.lblVarianceCompany.Name = "lblVarianceCompany";
            this.lblVarianceCompany.Size = new System.Drawing.Size(189, 13);
            this.lblVarianceCompany.TabIndex = 43;
            this.lblVarianceCompany.Text = "Variance Template - <Company Name>";
            this.lblVarianceCompany.Visible = false;
            // 
            // ctladdEditVariance
            // 
            this.ctladdEditVariance.AddMode = false;
            this.ctladdEditVariance.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ctladdEditVariance.Appearance.Options.UseBackColor = true;
            this.ctladdEditVariance.CopyMode = false;
            this.ctladdEditVariance.CurrentItem = null;
            this.ctladdEditVariance.EditMode = false;
            this.ctladdEditVariance.IsDirty = false;
            this.ctladdEditVariance.ItemDescription = null;
            this.ctladdEditVariance.Items = null;
            this.ctladdEditVariance.ItemSuffix = " Name";
            this.ctladdEditVariance.ItemType = null;
            this.ctladdEditVariance.Location = new System.Drawing.Point(15, 55);
            this.ctladdEditVariance.Name = "ctladdEditVariance";
            this.ctladdEditVariance.Size = new System.Drawing.Size(805, 35);
            this.ctladdEditVariance.TabIndex = 0;
            this.ctladdEditVariance.OnAdd += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.addEditControl_OnAdd);
            this.ctladdEditVariance.OnEditing += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.addEditControl_OnEditing);
            this.ctladdEditVariance.OnSave += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.addEditControl_OnSave);
            this.ctladdEditVariance.OnCancel += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.addEditControl_OnCancel);
            this.ctladdEditVariance.OnDelete += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.addEditControl_OnDelete);
            this.ctladdEditVariance.OnCopy += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.addEditControl_OnCopy);
            this.ctladdEditVariance.OnSelectedItemChanged += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.addEditControl_OnSelectedItemChanged);
            this.ctladdEditVariance.OnCheckParentDirty += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.addEditControl_OnCheckParentDirty);
            this.ctladdEditVariance.OnNoSave += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.addEditControl_OnNoSave);
            this.ctladdEditVariance.Load += new System.EventHandler(this.ctladdEditVariance_Load);
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = System.Drawing.Color.FromArgb(23, 87, 135);
            this.panelControl2.Appearance.BackColor2 = System.Drawing.Color.FromArgb(23, 87, 135);
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.panelControl2.Controls.Add(this.cmdApplyToClients);
            this.panelControl2.Controls.Add(this.cmdCancel);
            this.panelControl2.Controls.Add(this.cmdSave);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 620);
            this.panelControl2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.panelControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(840, 80);
            this.panelControl2.TabIndex = 42;
            // 
            // cmdApplyToClients
            // 
            this.cmdApplyToClients.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdApplyToClients.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdApplyToClients.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdApplyToClients.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdApplyToClients.Appearance.Options.UseBackColor = true;
            this.cmdApplyToClients.Appearance.Options.UseFont = true;
            this.cmdApplyToClients.Appearance.Options.UseForeColor = true;
            this.cmdApplyToClients.Appearance.Options.UseTextOptions = true;
            this.cmdApplyToClients.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdApplyToClients.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdApplyToClients.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdApplyToClients.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdApplyToClients.AppearanceHovered.Options.UseForeColor = true;
            this.cmdApplyToClients.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.cmdApplyToClients.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdApplyToClients.Image = ((System.Drawing.Image)(resources.GetObject("cmdApplyToClients.Image")));
            this.cmdApplyToClients.ImageIndex = 0;
            this.cmdApplyToClients.ImageList = this.imgListApplyToClients;
            this.cmdApplyToClients.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdApplyToClients.Location = new System.Drawing.Point(580, 9);
            this.cmdApplyToClients.Name = "cmdApplyToClients";
            this.cmdApplyToClients.Size = new System.Drawing.Size(81, 71);
            this.cmdApplyToClients.TabIndex = 64;
            this.cmdApplyToClients.Text = "Apply to Clients";
            this.cmdApplyToClients.Click += new System.EventHandler(this.cmdApplyToClients_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdCancel.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdCancel.Appearance.Options.UseBackColor = true;
            this.cmdCancel.Appearance.Options.UseFont = true;
            this.cmdCancel.Appearance.Options.UseForeColor = true;
            this.cmdCancel.Appearance.Options.UseTextOptions = true;
            this.cmdCancel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdCancel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdCancel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdCancel.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdCancel.AppearanceHovered.Options.UseForeColor = true;
            this.cmdCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
            this.cmdCancel.ImageIndex = 0;
            this.cmdCancel.ImageList = this.imgListCancel;
            this.cmdCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdCancel.Location = new System.Drawing.Point(748, 9);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(89, 71);
            this.cmdCancel.TabIndex = 63;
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
            this.cmdSave.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdSave.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdSave.AppearanceHovered.Options.UseForeColor = true;
            this.cmdSave.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.cmdSave.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdSave.Image")));
            this.cmdSave.ImageIndex = 0;
            this.cmdSave.ImageList = this.imgListSave;
            this.cmdSave.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdSave.Location = new System.Drawing.Point(667, 9);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(75, 71);
            this.cmdSave.TabIndex = 62;
            this.cmdSave.Text = "Save";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(23, 87, 135);
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            this.lblTitle.Location = new System.Drawing.Point(20, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(205, 33);
            this.lblTitle.TabIndex = 76;
            this.lblTitle.Text = "Configure Variance";
            // 
            // ConfigureVarianceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblVarianceCompany);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.ctladdEditVariance);
            this.Controls.Add(this.grdVarianceList);
            this.hlpHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "ConfigureVarianceControl";
            this.hlpHelp.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(840, 700);
            this.Load += new System.EventHandler(this.ConfigureVarianceControl_Load);
            this.Controls.SetChildIndex(this.pnlProgress, 0);
            this.Controls.SetChildIndex(this.grdVarianceList, 0);
            this.Controls.SetChildIndex(this.ctladdEditVariance, 0);
            this.Controls.SetChildIndex(this.panelControl2, 0);
            this.Controls.SetChildIndex(this.lblVarianceCompany, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grdVarianceList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridVarianceRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdVarianceView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl grdVarianceList;
        private DevExpress.XtraGrid.Views.Grid.GridView grdVarianceView;
        private System.Windows.Forms.BindingSource gridVarianceRecordBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colIncluded;
        private DevExpress.XtraGrid.Columns.GridColumn colVariance;
        private DevExpress.XtraGrid.Columns.GridColumn colVarianceID;
        private DevExpress.XtraGrid.Columns.GridColumn colDifferencePercentage;
        private DevExpress.XtraGrid.Columns.GridColumn colDifferenceValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DaltaRen.UI.Components.BureauSimpleButton cmdApplyToClients;
        private DaltaRen.UI.Components.BureauSimpleButton cmdCancel;
        private DaltaRen.UI.Components.BureauSimpleButton cmdSave;
        private DaltaRen.UI.Controls.Utility.AddEditControl ctladdEditVariance;
        private DevExpress.XtraEditors.LabelControl lblVarianceCompany;
        private DevExpress.XtraEditors.LabelControl lblTitle;
    }
}
