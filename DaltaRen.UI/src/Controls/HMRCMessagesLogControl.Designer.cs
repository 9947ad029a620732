#region Using Directives
using DaltaRen.Business;
using DaltaRen.Business.Utility;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controls.Base;
using DaltaRen.UI.Controls.EventArguments;
using DaltaRen.UI.Controls.Utility;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
#endregion

namespace DaltaRen.UI.Controls
{
    partial class HMRCMessagesLogControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HMRCMessagesLogControl));
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panelControl_Bottom = new DevExpress.XtraEditors.PanelControl();
            this.imgListMarkResolved = new System.Windows.Forms.ImageList(this.components);
            this.GridHMRCLogMessages = new DevExpress.XtraGrid.GridControl();
            this.grvHMRCMessagesLog = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRecordID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateDownloaded = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colForm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNINumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeeCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProcessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateProcessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOperatorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.searchControl = new DevExpress.XtraEditors.SearchControl();
            this.lblFind = new System.Windows.Forms.Label();
            this.ctlAddEditViews = new DaltaRen.UI.Controls.Utility.AddEditControl();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.dteStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.dteEndDate = new System.Windows.Forms.DateTimePicker();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.cmdRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridHMRCLogMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvHMRCMessagesLog)).BeginInit();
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
            this.hlpHelp.HelpNamespace = "C:\\Program Files\\Microsoft Visual Studio 11.0\\Common7\\IDE\\HelpFiles\\Bureau_Efficiencies.ch" +
    "m";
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
            this.panelControl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl_Bottom.Location = new System.Drawing.Point(0, 550);
            this.panelControl_Bottom.LookAndFeel.SkinMaskColor = System.Drawing.SystemColors.ButtonShadow;
            this.panelControl_Bottom.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.panelControl_Bottom.LookAndFeel.UseDefaultLookAndFeel = false;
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
            // GridHMRCLogMessages
            // 
            this.GridHMRCLogMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridHMRCLogMessages.Location = new System.Drawing.Point(20, 103);
            this.GridHMRCLogMessages.MainView = this.grvHMRCMessagesLog;
            this.GridHMRCLogMessages.Name = "GridHMRCLogMessages";
            this.GridHMRCLogMessages.Size = new System.Drawing.Size(1104, 426);
            this.GridHMRCLogMessages.TabIndex = 43;
            this.GridHMRCLogMessages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvHMRCMessagesLog});
            // 
            // grvHMRCMessagesLog
            // 
            this.grvHMRCMessagesLog.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvHMRCMessagesLog.Appearance.HeaderPanel.Options.UseFont = true;
            this.grvHMRCMessagesLog.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvHMRCMessagesLog.Appearance.SelectedRow.Options.UseFont = true;
            this.grvHMRCMessagesLog.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRecordID,
            this.colDateDownloaded,
            this.colForm,
            this.colEmployeeName,
            this.colNINumber,
            this.colCompanyName,
            this.colEmployeeCode,
            this.colProcessed,
            this.colDateProcessed,
            this.colOperatorName});
            this.grvHMRCMessagesLog.GridControl = this.GridHMRCLogMessages;
            this.grvHMRCMessagesLog.Name = "grvHMRCMessagesLog";
            this.grvHMRCMessagesLog.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.EditForm;
            this.grvHMRCMessagesLog.OptionsEditForm.ActionOnModifiedRowChange = DevExpress.XtraGrid.Views.Grid.EditFormModifiedAction.IgnoreChangesAndMoveToNextRow;
            this.grvHMRCMessagesLog.OptionsView.EnableAppearanceEvenRow = true;
            this.grvHMRCMessagesLog.OptionsView.EnableAppearanceOddRow = true;
            this.grvHMRCMessagesLog.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ActiveFilterString;
            this.grvHMRCMessagesLog.OptionsView.ShowGroupPanel = false;
            this.grvHMRCMessagesLog.OptionsView.ShowIndicator = false;
            this.grvHMRCMessagesLog.PaintStyleName = "Skin";
            this.grvHMRCMessagesLog.Layout += new System.EventHandler(this.grvHMRCMessagesLog_Layout);
            // 
            // colRecordID
            // 
            this.colRecordID.Caption = "ID";
            this.colRecordID.FieldName = "RecordID";
            this.colRecordID.Name = "colRecordID";
            this.colRecordID.OptionsColumn.AllowEdit = false;
            this.colRecordID.OptionsColumn.AllowFocus = false;
            this.colRecordID.OptionsColumn.FixedWidth = true;
            this.colRecordID.Visible = true;
            this.colRecordID.VisibleIndex = 0;
            this.colRecordID.Width = 30;
            // 
            // colDateDownloaded
            // 
            this.colDateDownloaded.Caption = "Date Downloaded";
            this.colDateDownloaded.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.colDateDownloaded.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDateDownloaded.FieldName = "DateDownloaded";
            this.colDateDownloaded.Name = "colDateDownloaded";
            this.colDateDownloaded.OptionsColumn.AllowEdit = false;
            this.colDateDownloaded.OptionsColumn.AllowFocus = false;
            this.colDateDownloaded.OptionsColumn.FixedWidth = true;
            this.colDateDownloaded.Visible = true;
            this.colDateDownloaded.VisibleIndex = 1;
            this.colDateDownloaded.Width = 130;
            // 
            // colForm
            // 
            this.colForm.Caption = "Form";
            this.colForm.FieldName = "FormType";
            this.colForm.Name = "colForm";
            this.colForm.OptionsColumn.AllowEdit = false;
            this.colForm.OptionsColumn.AllowFocus = false;
            this.colForm.OptionsColumn.FixedWidth = true;
            this.colForm.Visible = true;
            this.colForm.VisibleIndex = 2;
            // 
            // colEmployeeName
            // 
            this.colEmployeeName.Caption = "Employee Name";
            this.colEmployeeName.FieldName = "EmployeeName";
            this.colEmployeeName.Name = "colEmployeeName";
            this.colEmployeeName.OptionsColumn.AllowEdit = false;
            this.colEmployeeName.OptionsColumn.AllowFocus = false;
            this.colEmployeeName.OptionsColumn.FixedWidth = true;
            this.colEmployeeName.Visible = true;
            this.colEmployeeName.VisibleIndex = 3;
            this.colEmployeeName.Width = 160;
            // 
            // colNINumber
            // 
            this.colNINumber.Caption = "NI Number";
            this.colNINumber.FieldName = "NINumber";
            this.colNINumber.Name = "colNINumber";
            this.colNINumber.OptionsColumn.AllowEdit = false;
            this.colNINumber.OptionsColumn.AllowFocus = false;
            this.colNINumber.OptionsColumn.FixedWidth = true;
            this.colNINumber.Visible = true;
            this.colNINumber.VisibleIndex = 4;
            // 
            // colCompanyName
            // 
            this.colCompanyName.Caption = "Company Name";
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            this.colCompanyName.OptionsColumn.AllowFocus = false;
            this.colCompanyName.OptionsColumn.FixedWidth = true;
            this.colCompanyName.Visible = true;
            this.colCompanyName.VisibleIndex = 5;
            this.colCompanyName.Width = 143;
            // 
            // colEmployeeCode
            // 
            this.colEmployeeCode.Caption = "Employee Code";
            this.colEmployeeCode.FieldName = "EmployeeCode";
            this.colEmployeeCode.Name = "colEmployeeCode";
            this.colEmployeeCode.OptionsColumn.AllowEdit = false;
            this.colEmployeeCode.OptionsColumn.AllowFocus = false;
            this.colEmployeeCode.OptionsColumn.FixedWidth = true;
            this.colEmployeeCode.Visible = true;
            this.colEmployeeCode.VisibleIndex = 6;
            this.colEmployeeCode.Width = 114;
            // 
            // colProcessed
            // 
            this.colProcessed.Caption = "Processed";
            this.colProcessed.FieldName = "IsProcessed";
            this.colProcessed.Name = "colProcessed";
            this.colProcessed.OptionsColumn.AllowEdit = false;
            this.colProcessed.OptionsColumn.AllowFocus = false;
            this.colProcessed.OptionsColumn.FixedWidth = true;
            this.colProcessed.Visible = true;
            this.colProcessed.VisibleIndex = 7;
            // 
            // colDateProcessed
            // 
            this.colDateProcessed.Caption = "Date Processed";
            this.colDateProcessed.FieldName = "DateProcessed";
            this.colDateProcessed.Name = "colDateProcessed";
            this.colDateProcessed.OptionsColumn.AllowEdit = false;
            this.colDateProcessed.OptionsColumn.AllowFocus = false;
            this.colDateProcessed.OptionsColumn.FixedWidth = true;
            this.colDateProcessed.Visible = true;
            this.colDateProcessed.VisibleIndex = 8;
            this.colDateProcessed.Width = 109;
            // 
            // colOperatorName
            // 
            this.colOperatorName.Caption = "User";
            this.colOperatorName.FieldName = "OperatorName";
            this.colOperatorName.Name = "colOperatorName";
            this.colOperatorName.OptionsColumn.AllowEdit = false;
            this.colOperatorName.OptionsColumn.AllowFocus = false;
            this.colOperatorName.OptionsColumn.FixedWidth = true;
            this.colOperatorName.Visible = true;
            this.colOperatorName.VisibleIndex = 9;
            // 
            // searchControl
            // 
            this.searchControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchControl.Client = this.GridHMRCLogMessages;
            this.searchControl.Location = new System.Drawing.Point(924, 63);
            this.searchControl.Name = "searchControl";
            this.searchControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.searchControl.Properties.Client = this.GridHMRCLogMessages;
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
            this.ctlAddEditViews.OnSelectedItemChanged += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnSelectedItemChanged);
            this.ctlAddEditViews.OnCheckParentDirty += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnCheckParentDirty);
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            this.lblTitle.Location = new System.Drawing.Point(20, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(227, 33);
            this.lblTitle.TabIndex = 74;
            this.lblTitle.Text = "HMRC Messages Log";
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
            this.cmdRefresh.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.cmdRefresh.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cmdRefresh.Location = new System.Drawing.Point(1104, 21);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(20, 20);
            this.cmdRefresh.TabIndex = 79;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // HMRCMessagesLogControl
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
            this.Controls.Add(this.GridHMRCLogMessages);
            this.Controls.Add(this.panelControl_Bottom);
            this.hlpHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "HMRCMessagesLogControl";
            this.hlpHelp.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(1144, 630);
            this.Load += new System.EventHandler(this.HMRCMessagesLogControl_Load);
            this.Controls.SetChildIndex(this.pnlProgress, 0);
            this.Controls.SetChildIndex(this.panelControl_Bottom, 0);
            this.Controls.SetChildIndex(this.GridHMRCLogMessages, 0);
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
            ((System.ComponentModel.ISupportInitialize)(this.GridHMRCLogMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvHMRCMessagesLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion        

        #region Controls

        private DevExpress.XtraEditors.PanelControl panelControl_Bottom;
        private DevExpress.XtraGrid.GridControl GridHMRCLogMessages;
        private DevExpress.XtraGrid.Views.Grid.GridView grvHMRCMessagesLog;
        private DevExpress.XtraGrid.Columns.GridColumn colDateDownloaded;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeeName;
        private DevExpress.XtraGrid.Columns.GridColumn colNINumber;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraEditors.SearchControl searchControl;
        private System.Windows.Forms.Label lblFind;
        private DevExpress.XtraGrid.Columns.GridColumn colRecordID;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeeCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.XtraGrid.Columns.GridColumn colForm;
        private DevExpress.XtraGrid.Columns.GridColumn colProcessed;
        private DevExpress.XtraGrid.Columns.GridColumn colDateProcessed;
        private DevExpress.XtraGrid.Columns.GridColumn colOperatorName;
        private UI.Controls.Utility.AddEditControl ctlAddEditViews;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private System.Windows.Forms.ImageList imgListMarkResolved;
        private System.Windows.Forms.DateTimePicker dteStartDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.DateTimePicker dteEndDate;
        private System.Windows.Forms.Label lblEndDate;
        private SimpleButton cmdRefresh;
        #endregion
    }
}
