using DaltaRen.Business.Utility;
using DaltaRen.Data.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Models.Enums;
using DaltaRen.UI.Audit;
using DaltaRen.UI.Components;
using DaltaRen.UI.Controls.Utility;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;

namespace DaltaRen.UI.Controls {
    partial class ClientAuditControl {
        
        #region Fields (class scoped declarations)

        private Boolean _calledFromMainmenu;
        private Boolean _isUserView;
        private ControlParameters _parameters;
        private System.ComponentModel.IContainer components = null;
        private Boolean _isManualChange = true;
        private System.Collections.Generic.List<GridClientAuditRecord> _list = new System.Collections.Generic.List<GridClientAuditRecord>();
        private System.Collections.Generic.List<Company> _clientList = new System.Collections.Generic.List<Company>();
        private System.Collections.Generic.List<AuditType> _auditTypes = new System.Collections.Generic.List<AuditType>();
        private String _originalViewName = "";
        private DevExpress.XtraEditors.PanelControl panelControl_Bottom;
        private System.Collections.Generic.List<Int32> _selectedErrorsAndWarningsIDs = new System.Collections.Generic.List<Int32>();

        private DaltaRen.UI.Controller.ClientAuditController _controller = new DaltaRen.UI.Controller.ClientAuditController();
        private DevExpress.XtraGrid.GridControl GridClientAudit;
        private DevExpress.XtraGrid.Views.Grid.GridView grvClientAudit;
        private DevExpress.XtraGrid.Columns.GridColumn colDateTime;
        private DevExpress.XtraGrid.Columns.GridColumn colUser;
        private DevExpress.XtraGrid.Columns.GridColumn colSection;
        private DevExpress.XtraGrid.Columns.GridColumn colClientName;
        private DevExpress.XtraEditors.SearchControl searchControl;
        private System.Windows.Forms.Label lblFind;
        private DevExpress.XtraGrid.Columns.GridColumn colRecordID;
        private DevExpress.XtraGrid.Columns.GridColumn colChangeMade;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private AddEditControl ctlAddEditViews;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        public DaltaRen.UI.Components.BureauSimpleButton cmdExport;
        private System.Windows.Forms.ImageList imgListMarkResolved;
        private System.Windows.Forms.DateTimePicker dteStartDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.DateTimePicker dteEndDate;
        private System.Windows.Forms.Label lblEndDate;
        private DevExpress.XtraGrid.Columns.GridColumn colClientNo;
        private DevExpress.XtraEditors.SimpleButton cmdRefresh;

        #endregion Fields (class scoped declarations)

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientAuditControl));
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panelControl_Bottom = new DevExpress.XtraEditors.PanelControl();
            this.imgListMarkResolved = new System.Windows.Forms.ImageList();
            this.GridClientAudit = new DevExpress.XtraGrid.GridControl();
            this.grvClientAudit = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRecordID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClientNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClientName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSection = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChangeMade = new DevExpress.XtraGrid.Columns.GridColumn();
            this.searchControl = new DevExpress.XtraEditors.SearchControl();
            this.lblFind = new System.Windows.Forms.Label();
            this.ctlAddEditViews = new AddEditControl();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.dteStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.dteEndDate = new System.Windows.Forms.DateTimePicker();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.cmdRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.cmdExport = new DaltaRen.UI.Components.BureauSimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).BeginInit();
            this.panelControl_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridClientAudit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvClientAudit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl.Properties)).BeginInit();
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
            this.hlpHelp.HelpNamespace = "C:\\Program Files\\Microsoft Visual Studio 11.0\\Common7\\IDE\\HelpFiles\\Bureau_Efficie" +
    "ncies.chm";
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
            this.panelControl_Bottom.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.panelControl_Bottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl_Bottom.Location = new System.Drawing.Point(0, 550);
            this.panelControl_Bottom.Name = "panelControl_Bottom";
            this.panelControl_Bottom.Size = new System.Drawing.Size(1144, 80);
            this.panelControl_Bottom.TabIndex = 42;
            // 
            // imgListMarkResolved
            // 
            this.imgListMarkResolved.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListMarkResolved.ImageStream")));
            this.imgListMarkResolved.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListMarkResolved.Images.SetKeyName(0, "82643-mark-as-resolved-v1.png");
            this.imgListMarkResolved.Images.SetKeyName(1, "82643-mark-as-resolved-disabled-v1.png");
            // 
            // GridClientAudit
            // 
            this.GridClientAudit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GridClientAudit.Location = new System.Drawing.Point(20, 103);
            this.GridClientAudit.MainView = this.grvClientAudit;
            this.GridClientAudit.Name = "GridClientAudit";
            this.GridClientAudit.Size = new System.Drawing.Size(1104, 426);
            this.GridClientAudit.TabIndex = 43;
            this.GridClientAudit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvClientAudit});
            // 
            // grvClientAudit
            // 
            this.grvClientAudit.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.grvClientAudit.Appearance.HeaderPanel.Options.UseFont = true;
            this.grvClientAudit.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grvClientAudit.Appearance.SelectedRow.Options.UseFont = true;
            this.grvClientAudit.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRecordID,
            this.colDateTime,
            this.colUser,
            this.colClientNo,
            this.colClientName,
            this.colSection,
            this.colChangeMade});
            this.grvClientAudit.GridControl = this.GridClientAudit;
            this.grvClientAudit.Name = "grvClientAudit";
            this.grvClientAudit.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.Inplace;
            this.grvClientAudit.OptionsEditForm.ActionOnModifiedRowChange = DevExpress.XtraGrid.Views.Grid.EditFormModifiedAction.Nothing;
            this.grvClientAudit.OptionsView.EnableAppearanceEvenRow = true;
            this.grvClientAudit.OptionsView.EnableAppearanceOddRow = true;
            this.grvClientAudit.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.grvClientAudit.OptionsView.ShowGroupPanel = false;
            this.grvClientAudit.OptionsView.ShowIndicator = false;
            this.grvClientAudit.PaintStyleName = "Skin";
            this.grvClientAudit.Layout += new System.EventHandler(this.grvClientAudit_Layout);
            // 
            // colRecordID
            // 
            this.colRecordID.Caption = "ID";
            this.colRecordID.FieldName = "RecordID";
            this.colRecordID.Name = "colRecordID";
            this.colRecordID.OptionsColumn.FixedWidth = true;
            this.colRecordID.Visible = true;
            this.colRecordID.VisibleIndex = 0;
            this.colRecordID.Width = 20;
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
            this.colDateTime.Width = 126;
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
            // colClientNo
            // 
            this.colClientNo.Caption = "Client Number";
            this.colClientNo.FieldName = "ClientNo";
            this.colClientNo.Name = "colClientNo";
            this.colClientNo.Visible = true;
            this.colClientNo.VisibleIndex = 3;
            this.colClientNo.Width = 92;
            // 
            // colClientName
            // 
            this.colClientName.Caption = "Client Name";
            this.colClientName.FieldName = "ClientName";
            this.colClientName.Name = "colClientName";
            this.colClientName.Visible = true;
            this.colClientName.VisibleIndex = 4;
            this.colClientName.Width = 194;
            // 
            // colSection
            // 
            this.colSection.Caption = "Section";
            this.colSection.FieldName = "Section";
            this.colSection.Name = "colSection";
            this.colSection.OptionsColumn.AllowEdit = false;
            this.colSection.Visible = true;
            this.colSection.VisibleIndex = 5;
            this.colSection.Width = 130;
            // 
            // colChangeMade
            // 
            this.colChangeMade.Caption = "Change Made";
            this.colChangeMade.FieldName = "ChangeMade";
            this.colChangeMade.Name = "colChangeMade";
            this.colChangeMade.OptionsColumn.FixedWidth = true;
            this.colChangeMade.Visible = true;
            this.colChangeMade.VisibleIndex = 6;
            this.colChangeMade.Width = 400;
            // 
            // searchControl
            // 
            this.searchControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchControl.Client = this.GridClientAudit;
            this.searchControl.Location = new System.Drawing.Point(924, 63);
            this.searchControl.Name = "searchControl";
            this.searchControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.searchControl.Properties.Client = this.GridClientAudit;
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
            this.lblTitle.Size = new System.Drawing.Size(127, 33);
            this.lblTitle.TabIndex = 74;
            this.lblTitle.Text = "Client Audit";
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
            this.cmdRefresh.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.cmdRefresh.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdRefresh.Image = ((System.Drawing.Image)(resources.GetObject("cmdRefresh.Image")));
            this.cmdRefresh.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cmdRefresh.Location = new System.Drawing.Point(1104, 21);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(20, 20);
            this.cmdRefresh.TabIndex = 80;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // cmdExport
            // 
            this.cmdExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdExport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdExport.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdExport.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdExport.Appearance.Options.UseBackColor = true;
            this.cmdExport.Appearance.Options.UseFont = true;
            this.cmdExport.Appearance.Options.UseForeColor = true;
            this.cmdExport.Appearance.Options.UseTextOptions = true;
            this.cmdExport.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdExport.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdExport.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdExport.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdExport.AppearanceHovered.Options.UseForeColor = true;
            this.cmdExport.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdExport.Image = ((System.Drawing.Image)(resources.GetObject("cmdExport.Image")));
            this.cmdExport.ImageIndex = 0;
            this.cmdExport.ImageList = this.imgListMarkComplete;
            this.cmdExport.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdExport.Location = new System.Drawing.Point(1035, 3);
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.Size = new System.Drawing.Size(89, 71);
            this.cmdExport.TabIndex = 52;
            this.cmdExport.Text = "Export";
            this.cmdExport.Click += new System.EventHandler(this.cmdExport_Click);
            // 
            // ClientAuditControl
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
            this.Controls.Add(this.GridClientAudit);
            this.Controls.Add(this.panelControl_Bottom);
            this.hlpHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "ClientAuditControl";
            this.hlpHelp.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(1144, 630);
            this.Load += new System.EventHandler(this.ClientAuditControl_Load);
            this.Controls.SetChildIndex(this.pnlProgress, 0);
            this.Controls.SetChildIndex(this.panelControl_Bottom, 0);
            this.Controls.SetChildIndex(this.GridClientAudit, 0);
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
            ((System.ComponentModel.ISupportInitialize)(this.GridClientAudit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvClientAudit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
