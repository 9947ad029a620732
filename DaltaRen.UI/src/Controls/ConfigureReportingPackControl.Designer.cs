namespace DaltaRen.UI.Controls
{
    partial class ConfigureReportingPackControl
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureReportingPackControl));
            DevExpress.XtraLayout.ColumnDefinition columnDefinition1 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition2 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition3 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition1 = new DevExpress.XtraLayout.RowDefinition();
            this.acReportPacks = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accReportPack1SelectedReports = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.cmdReportPack1RemoveReports = new DaltaRen.UI.Components.BureauSimpleButton();
            this.lstReportPack1SelectedReports = new DevExpress.XtraEditors.ListBoxControl();
            this.accReportPack2SelectedReports = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.cmdReportPack2RemoveReports = new DaltaRen.UI.Components.BureauSimpleButton();
            this.lstReportPack2SelectedReports = new DevExpress.XtraEditors.ListBoxControl();
            this.accReportPack3SelectedReports = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.cmdReportPack3RemoveReports = new DaltaRen.UI.Components.BureauSimpleButton();
            this.lstReportPack3SelectedReports = new DevExpress.XtraEditors.ListBoxControl();
            this.accReportPack4SelectedReports = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.cmdReportPack4RemoveReports = new DaltaRen.UI.Components.BureauSimpleButton();
            this.lstReportPack4SelectedReports = new DevExpress.XtraEditors.ListBoxControl();
            this.aceReportPack1 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceReportPack2 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceReportPack3 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceReportPack4 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.acAvailableReports = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accSummaries = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.cmdSummariesAddReports = new DaltaRen.UI.Components.BureauSimpleButton();
            this.lstSummaries = new DevExpress.XtraEditors.ListBoxControl();
            this.accPayslips = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.cmdPayslipsAddReports = new DaltaRen.UI.Components.BureauSimpleButton();
            this.lstPayslips = new DevExpress.XtraEditors.ListBoxControl();
            this.accAdvancedReport = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.cmdAdvancedAddReports = new DaltaRen.UI.Components.BureauSimpleButton();
            this.lstAdvanced = new DevExpress.XtraEditors.ListBoxControl();
            this.accBACSSchedules = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.cmdBACSAddReports = new DaltaRen.UI.Components.BureauSimpleButton();
            this.lstBACS = new DevExpress.XtraEditors.ListBoxControl();
            this.accMultiPeriod = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.cmdMultiPeriodAddReports = new DaltaRen.UI.Components.BureauSimpleButton();
            this.lstMultiPeriod = new DevExpress.XtraEditors.ListBoxControl();
            this.accMiscellaneous = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.cmdMiscellaneousAddReports = new DaltaRen.UI.Components.BureauSimpleButton();
            this.lstMiscellaneous = new DevExpress.XtraEditors.ListBoxControl();
            this.accYearEnd = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.cmdYearEndAddReports = new DaltaRen.UI.Components.BureauSimpleButton();
            this.lstYearEnd = new DevExpress.XtraEditors.ListBoxControl();
            this.acePayslips = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceSummaries = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceBACSSchedules = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceMultiPeriod = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceMiscellaneous = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceYearEnd = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceAdvancedReport = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.acReportPackSettings = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accSelectedReportSettings = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblSortBy = new DevExpress.XtraEditors.LabelControl();
            this.lblOutputFormat = new DevExpress.XtraEditors.LabelControl();
            this.lblReportName = new DevExpress.XtraEditors.LabelControl();
            this.cboOutputFormat = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.txtReportType = new DevExpress.XtraEditors.TextEdit();
            this.cboSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtReportName = new DevExpress.XtraEditors.TextEdit();
            this.spnCopies = new DevExpress.XtraEditors.SpinEdit();
            this.lblReportType = new DevExpress.XtraEditors.LabelControl();
            this.cboDetailLevel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCopies = new DevExpress.XtraEditors.LabelControl();
            this.lblDetailLevel = new DevExpress.XtraEditors.LabelControl();
            this.chkShowReportPassword = new DevExpress.XtraEditors.CheckEdit();
            this.txtReportPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblReportPassword = new DevExpress.XtraEditors.LabelControl();
            this.cmdBACSBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.txtBACSOutput = new DevExpress.XtraEditors.TextEdit();
            this.lblBACSOutputFolder = new DevExpress.XtraEditors.LabelControl();
            this.cboPrinter = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblPrinter = new DevExpress.XtraEditors.LabelControl();
            this.accReportPackSettings = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.chkDefaultSubfolders = new DevExpress.XtraEditors.CheckEdit();
            this.chkShowZipPassword = new DevExpress.XtraEditors.CheckEdit();
            this.txtZipPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblZipPassword = new DevExpress.XtraEditors.LabelControl();
            this.lblDistribType = new DevExpress.XtraEditors.LabelControl();
            this.cmdOutputFolderBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.chkZipPack = new DevExpress.XtraEditors.CheckEdit();
            this.txtOutputFolder = new DevExpress.XtraEditors.TextEdit();
            this.lblOutputFolder = new DevExpress.XtraEditors.LabelControl();
            this.cboMultiDistribType = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.accEmailSettings = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblReplyToAddress = new DevExpress.XtraEditors.LabelControl();
            this.lblEmailAddress = new DevExpress.XtraEditors.LabelControl();
            this.txtEmailSubject = new DevExpress.XtraEditors.TextEdit();
            this.lblEmailSubject = new DevExpress.XtraEditors.LabelControl();
            this.txtEmailAddress = new DevExpress.XtraEditors.TextEdit();
            this.lblEmailSig = new DevExpress.XtraEditors.LabelControl();
            this.txtEmailReplyTo = new DevExpress.XtraEditors.TextEdit();
            this.memEmailBody = new DevExpress.XtraEditors.MemoEdit();
            this.lblEmailBody = new DevExpress.XtraEditors.LabelControl();
            this.memSignature = new DevExpress.XtraEditors.MemoEdit();
            this.chkUseClientEmailAddress = new DevExpress.XtraEditors.CheckEdit();
            this.aceSelectedReportSettings = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceReportPackSettings = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceEmailSettings = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.layReportPacksLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.cmdApplyToClients = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdCancel = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdSave = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdApply = new DevExpress.XtraEditors.SimpleButton();
            this.lblClientName = new DevExpress.XtraEditors.LabelControl();
            this.ctlAddEditReportPacks = new DaltaRen.UI.Controls.Utility.AddEditControl();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.acReportPacks)).BeginInit();
            this.acReportPacks.SuspendLayout();
            this.accReportPack1SelectedReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstReportPack1SelectedReports)).BeginInit();
            this.accReportPack2SelectedReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstReportPack2SelectedReports)).BeginInit();
            this.accReportPack3SelectedReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstReportPack3SelectedReports)).BeginInit();
            this.accReportPack4SelectedReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstReportPack4SelectedReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.acAvailableReports)).BeginInit();
            this.acAvailableReports.SuspendLayout();
            this.accSummaries.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstSummaries)).BeginInit();
            this.accPayslips.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstPayslips)).BeginInit();
            this.accAdvancedReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstAdvanced)).BeginInit();
            this.accBACSSchedules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstBACS)).BeginInit();
            this.accMultiPeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstMultiPeriod)).BeginInit();
            this.accMiscellaneous.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstMiscellaneous)).BeginInit();
            this.accYearEnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstYearEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acReportPackSettings)).BeginInit();
            this.acReportPackSettings.SuspendLayout();
            this.accSelectedReportSettings.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboOutputFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCopies.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDetailLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowReportPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBACSOutput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPrinter.Properties)).BeginInit();
            this.accReportPackSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultSubfolders.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowZipPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZipPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZipPack.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMultiDistribType.Properties)).BeginInit();
            this.accEmailSettings.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailReplyTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEmailBody.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memSignature.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseClientEmailAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layReportPacksLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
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
            this.hlpHelp.HelpNamespace = "C:\\Program Files\\Microsoft Visual Studio 11.0\\Common7\\IDE\\HelpFiles\\Bureau_Efficiencies.chm";
            // 
            // acReportPacks
            // 
            this.acReportPacks.Appearance.AccordionControl.BackColor = System.Drawing.Color.White;
            this.acReportPacks.Appearance.AccordionControl.Options.UseBackColor = true;
            this.acReportPacks.Appearance.ItemWithContainer.Hovered.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.acReportPacks.Appearance.ItemWithContainer.Hovered.ForeColor = System.Drawing.Color.White;
            this.acReportPacks.Appearance.ItemWithContainer.Hovered.Options.UseBackColor = true;
            this.acReportPacks.Appearance.ItemWithContainer.Hovered.Options.UseForeColor = true;
            this.acReportPacks.Appearance.ItemWithContainer.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(63)))), ((int)(((byte)(72)))));
            this.acReportPacks.Appearance.ItemWithContainer.Normal.ForeColor = System.Drawing.Color.White;
            this.acReportPacks.Appearance.ItemWithContainer.Normal.Options.UseBackColor = true;
            this.acReportPacks.Appearance.ItemWithContainer.Normal.Options.UseForeColor = true;
            this.acReportPacks.Appearance.ItemWithContainer.Pressed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.acReportPacks.Appearance.ItemWithContainer.Pressed.ForeColor = System.Drawing.Color.White;
            this.acReportPacks.Appearance.ItemWithContainer.Pressed.Options.UseBackColor = true;
            this.acReportPacks.Appearance.ItemWithContainer.Pressed.Options.UseForeColor = true;
            this.acReportPacks.Controls.Add(this.accReportPack1SelectedReports);
            this.acReportPacks.Controls.Add(this.accReportPack2SelectedReports);
            this.acReportPacks.Controls.Add(this.accReportPack3SelectedReports);
            this.acReportPacks.Controls.Add(this.accReportPack4SelectedReports);
            this.acReportPacks.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.aceReportPack1,
            this.aceReportPack2,
            this.aceReportPack3,
            this.aceReportPack4});
            this.acReportPacks.Location = new System.Drawing.Point(268, 2);
            this.acReportPacks.Name = "acReportPacks";
            this.acReportPacks.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Touch;
            this.acReportPacks.Size = new System.Drawing.Size(262, 434);
            this.acReportPacks.StyleController = this.layoutControl1;
            this.acReportPacks.TabIndex = 7;
            this.acReportPacks.Text = "accordionControl2";
            this.acReportPacks.ElementClick += new DevExpress.XtraBars.Navigation.ElementClickEventHandler(this.acReportPacks_ElementClick);
            this.acReportPacks.ExpandStateChanged += new DevExpress.XtraBars.Navigation.ExpandStateChangedEventHandler(this.acAccordionControl_ExpandStateChanged);
            // 
            // accReportPack1SelectedReports
            // 
            this.accReportPack1SelectedReports.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accReportPack1SelectedReports.Appearance.Options.UseBackColor = true;
            this.accReportPack1SelectedReports.AutoScrollMargin = new System.Drawing.Size(5, 0);
            this.accReportPack1SelectedReports.Controls.Add(this.cmdReportPack1RemoveReports);
            this.accReportPack1SelectedReports.Controls.Add(this.lstReportPack1SelectedReports);
            this.accReportPack1SelectedReports.Name = "accReportPack1SelectedReports";
            this.accReportPack1SelectedReports.Size = new System.Drawing.Size(243, 200);
            this.accReportPack1SelectedReports.TabIndex = 1;
            // 
            // cmdReportPack1RemoveReports
            // 
            this.cmdReportPack1RemoveReports.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdReportPack1RemoveReports.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdReportPack1RemoveReports.Image = ((System.Drawing.Image)(resources.GetObject("cmdReportPack1RemoveReports.Image")));
            this.cmdReportPack1RemoveReports.ImageIndex = 0;
            this.cmdReportPack1RemoveReports.ImageList = this.imgListLeftArrow;
            this.cmdReportPack1RemoveReports.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdReportPack1RemoveReports.Location = new System.Drawing.Point(6, 164);
            this.cmdReportPack1RemoveReports.Name = "cmdReportPack1RemoveReports";
            this.cmdReportPack1RemoveReports.Size = new System.Drawing.Size(32, 32);
            this.cmdReportPack1RemoveReports.TabIndex = 16;
            this.cmdReportPack1RemoveReports.Click += new System.EventHandler(this.cmdReportPack1RemoveReports_Click);
            // 
            // lstReportPack1SelectedReports
            // 
            this.lstReportPack1SelectedReports.AllowDrop = true;
            this.lstReportPack1SelectedReports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lstReportPack1SelectedReports.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstReportPack1SelectedReports.Location = new System.Drawing.Point(6, 6);
            this.lstReportPack1SelectedReports.Name = "lstReportPack1SelectedReports";
            this.lstReportPack1SelectedReports.Size = new System.Drawing.Size(246, 152);
            this.lstReportPack1SelectedReports.TabIndex = 15;
            this.lstReportPack1SelectedReports.SelectedIndexChanged += new System.EventHandler(this.lstReportPack1SelectedReports_SelectedIndexChanged);
            this.lstReportPack1SelectedReports.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstReportPack1SelectedReports_DragDrop);
            this.lstReportPack1SelectedReports.DragOver += new System.Windows.Forms.DragEventHandler(this.lstReportPack1SelectedReports_DragOver);
            this.lstReportPack1SelectedReports.DoubleClick += new System.EventHandler(this.lstReportPack1SelectedReports_DoubleClick);
            this.lstReportPack1SelectedReports.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstReportPack1SelectedReports_MouseDown);
            this.lstReportPack1SelectedReports.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstReportPack1SelectedReports_MouseMove);
            // 
            // accReportPack2SelectedReports
            // 
            this.accReportPack2SelectedReports.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accReportPack2SelectedReports.Appearance.Options.UseBackColor = true;
            this.accReportPack2SelectedReports.Controls.Add(this.cmdReportPack2RemoveReports);
            this.accReportPack2SelectedReports.Controls.Add(this.lstReportPack2SelectedReports);
            this.accReportPack2SelectedReports.Name = "accReportPack2SelectedReports";
            this.accReportPack2SelectedReports.Size = new System.Drawing.Size(243, 200);
            this.accReportPack2SelectedReports.TabIndex = 5;
            // 
            // cmdReportPack2RemoveReports
            // 
            this.cmdReportPack2RemoveReports.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdReportPack2RemoveReports.Image = ((System.Drawing.Image)(resources.GetObject("cmdReportPack2RemoveReports.Image")));
            this.cmdReportPack2RemoveReports.ImageIndex = 0;
            this.cmdReportPack2RemoveReports.ImageList = this.imgListLeftArrow;
            this.cmdReportPack2RemoveReports.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdReportPack2RemoveReports.Location = new System.Drawing.Point(6, 164);
            this.cmdReportPack2RemoveReports.Name = "cmdReportPack2RemoveReports";
            this.cmdReportPack2RemoveReports.Size = new System.Drawing.Size(32, 32);
            this.cmdReportPack2RemoveReports.TabIndex = 18;
            this.cmdReportPack2RemoveReports.Click += new System.EventHandler(this.cmdReportPack2RemoveReports_Click);
            // 
            // lstReportPack2SelectedReports
            // 
            this.lstReportPack2SelectedReports.AllowDrop = true;
            this.lstReportPack2SelectedReports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lstReportPack2SelectedReports.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstReportPack2SelectedReports.Location = new System.Drawing.Point(6, 6);
            this.lstReportPack2SelectedReports.Name = "lstReportPack2SelectedReports";
            this.lstReportPack2SelectedReports.Size = new System.Drawing.Size(246, 152);
            this.lstReportPack2SelectedReports.TabIndex = 17;
            this.lstReportPack2SelectedReports.SelectedIndexChanged += new System.EventHandler(this.lstReportPack2SelectedReports_SelectedIndexChanged);
            this.lstReportPack2SelectedReports.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstReportPack2SelectedReports_DragDrop);
            this.lstReportPack2SelectedReports.DragOver += new System.Windows.Forms.DragEventHandler(this.lstReportPack2SelectedReports_DragOver);
            this.lstReportPack2SelectedReports.DoubleClick += new System.EventHandler(this.lstReportPack2SelectedReports_DoubleClick);
            this.lstReportPack2SelectedReports.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstReportPack2SelectedReports_MouseDown);
            this.lstReportPack2SelectedReports.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstReportPack2SelectedReports_MouseMove);
            // 
            // accReportPack3SelectedReports
            // 
            this.accReportPack3SelectedReports.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accReportPack3SelectedReports.Appearance.Options.UseBackColor = true;
            this.accReportPack3SelectedReports.Controls.Add(this.cmdReportPack3RemoveReports);
            this.accReportPack3SelectedReports.Controls.Add(this.lstReportPack3SelectedReports);
            this.accReportPack3SelectedReports.Name = "accReportPack3SelectedReports";
            this.accReportPack3SelectedReports.Size = new System.Drawing.Size(243, 200);
            this.accReportPack3SelectedReports.TabIndex = 9;
            // 
            // cmdReportPack3RemoveReports
            // 
            this.cmdReportPack3RemoveReports.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdReportPack3RemoveReports.Image = ((System.Drawing.Image)(resources.GetObject("cmdReportPack3RemoveReports.Image")));
            this.cmdReportPack3RemoveReports.ImageIndex = 0;
            this.cmdReportPack3RemoveReports.ImageList = this.imgListLeftArrow;
            this.cmdReportPack3RemoveReports.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdReportPack3RemoveReports.Location = new System.Drawing.Point(6, 164);
            this.cmdReportPack3RemoveReports.Name = "cmdReportPack3RemoveReports";
            this.cmdReportPack3RemoveReports.Size = new System.Drawing.Size(32, 32);
            this.cmdReportPack3RemoveReports.TabIndex = 20;
            this.cmdReportPack3RemoveReports.Click += new System.EventHandler(this.cmdReportPack3RemoveReports_Click);
            // 
            // lstReportPack3SelectedReports
            // 
            this.lstReportPack3SelectedReports.AllowDrop = true;
            this.lstReportPack3SelectedReports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lstReportPack3SelectedReports.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstReportPack3SelectedReports.Location = new System.Drawing.Point(6, 6);
            this.lstReportPack3SelectedReports.Name = "lstReportPack3SelectedReports";
            this.lstReportPack3SelectedReports.Size = new System.Drawing.Size(246, 152);
            this.lstReportPack3SelectedReports.TabIndex = 19;
            this.lstReportPack3SelectedReports.SelectedIndexChanged += new System.EventHandler(this.lstReportPack3SelectedReports_SelectedIndexChanged);
            this.lstReportPack3SelectedReports.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstReportPack3SelectedReports_DragDrop);
            this.lstReportPack3SelectedReports.DragOver += new System.Windows.Forms.DragEventHandler(this.lstReportPack3SelectedReports_DragOver);
            this.lstReportPack3SelectedReports.DoubleClick += new System.EventHandler(this.lstReportPack3SelectedReports_DoubleClick);
            this.lstReportPack3SelectedReports.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstReportPack3SelectedReports_MouseDown);
            this.lstReportPack3SelectedReports.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstReportPack3SelectedReports_MouseMove);
            // 
            // accReportPack4SelectedReports
            // 
            this.accReportPack4SelectedReports.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accReportPack4SelectedReports.Appearance.Options.UseBackColor = true;
            this.accReportPack4SelectedReports.Controls.Add(this.cmdReportPack4RemoveReports);
            this.accReportPack4SelectedReports.Controls.Add(this.lstReportPack4SelectedReports);
            this.accReportPack4SelectedReports.Name = "accReportPack4SelectedReports";
            this.accReportPack4SelectedReports.Size = new System.Drawing.Size(243, 200);
            this.accReportPack4SelectedReports.TabIndex = 12;
            // 
            // cmdReportPack4RemoveReports
            // 
            this.cmdReportPack4RemoveReports.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdReportPack4RemoveReports.Image = ((System.Drawing.Image)(resources.GetObject("cmdReportPack4RemoveReports.Image")));
            this.cmdReportPack4RemoveReports.ImageIndex = 0;
            this.cmdReportPack4RemoveReports.ImageList = this.imgListLeftArrow;
            this.cmdReportPack4RemoveReports.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdReportPack4RemoveReports.Location = new System.Drawing.Point(6, 164);
            this.cmdReportPack4RemoveReports.Name = "cmdReportPack4RemoveReports";
            this.cmdReportPack4RemoveReports.Size = new System.Drawing.Size(32, 32);
            this.cmdReportPack4RemoveReports.TabIndex = 22;
            this.cmdReportPack4RemoveReports.Click += new System.EventHandler(this.cmdReportPack4RemoveReports_Click);
            // 
            // lstReportPack4SelectedReports
            // 
            this.lstReportPack4SelectedReports.AllowDrop = true;
            this.lstReportPack4SelectedReports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lstReportPack4SelectedReports.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstReportPack4SelectedReports.Location = new System.Drawing.Point(6, 6);
            this.lstReportPack4SelectedReports.Name = "lstReportPack4SelectedReports";
            this.lstReportPack4SelectedReports.Size = new System.Drawing.Size(246, 152);
            this.lstReportPack4SelectedReports.TabIndex = 21;
            this.lstReportPack4SelectedReports.SelectedIndexChanged += new System.EventHandler(this.lstReportPack4SelectedReports_SelectedIndexChanged);
            this.lstReportPack4SelectedReports.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstReportPack4SelectedReports_DragDrop);
            this.lstReportPack4SelectedReports.DragOver += new System.Windows.Forms.DragEventHandler(this.lstReportPack4SelectedReports_DragOver);
            this.lstReportPack4SelectedReports.DoubleClick += new System.EventHandler(this.lstReportPack4SelectedReports_DoubleClick);
            this.lstReportPack4SelectedReports.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstReportPack4SelectedReports_MouseDown);
            this.lstReportPack4SelectedReports.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstReportPack4SelectedReports_MouseMove);
            // 
            // aceReportPack1
            // 
            this.aceReportPack1.ContentContainer = this.accReportPack1SelectedReports;
            this.aceReportPack1.Expanded = true;
            this.aceReportPack1.Name = "aceReportPack1";
            this.aceReportPack1.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceReportPack1.Text = "Bureau Reconciliation Report Pack";
            this.aceReportPack1.Click += new System.EventHandler(this.aceReportPack1_Click);
            // 
            // aceReportPack2
            // 
            this.aceReportPack2.ContentContainer = this.accReportPack2SelectedReports;
            this.aceReportPack2.Expanded = true;
            this.aceReportPack2.Name = "aceReportPack2";
            this.aceReportPack2.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceReportPack2.Text = "Client Approval Report Pack";
            this.aceReportPack2.Click += new System.EventHandler(this.aceReportPack2_Click);
            // 
            // aceReportPack3
            // 
            this.aceReportPack3.ContentContainer = this.accReportPack3SelectedReports;
            this.aceReportPack3.Expanded = true;
            this.aceReportPack3.Name = "aceReportPack3";
            this.aceReportPack3.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceReportPack3.Text = "Payroll Final Report Pack";
            this.aceReportPack3.Click += new System.EventHandler(this.aceReportPack3_Click);
            // 
            // aceReportPack4
            // 
            this.aceReportPack4.ContentContainer = this.accReportPack4SelectedReports;
            this.aceReportPack4.Expanded = true;
            this.aceReportPack4.Name = "aceReportPack4";
            this.aceReportPack4.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceReportPack4.Text = "Year End Report Pack";
            this.aceReportPack4.Click += new System.EventHandler(this.aceReportPack4_Click);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutControl1.Controls.Add(this.acAvailableReports);
            this.layoutControl1.Controls.Add(this.acReportPackSettings);
            this.layoutControl1.Controls.Add(this.acReportPacks);
            this.layoutControl1.Location = new System.Drawing.Point(20, 103);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(499, 475, 450, 400);
            this.layoutControl1.Root = this.layReportPacksLayoutGroup;
            this.layoutControl1.Size = new System.Drawing.Size(1045, 438);
            this.layoutControl1.TabIndex = 69;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // acAvailableReports
            // 
            this.acAvailableReports.Appearance.ItemWithContainer.Hovered.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.acAvailableReports.Appearance.ItemWithContainer.Hovered.ForeColor = System.Drawing.Color.White;
            this.acAvailableReports.Appearance.ItemWithContainer.Hovered.Options.UseBackColor = true;
            this.acAvailableReports.Appearance.ItemWithContainer.Hovered.Options.UseForeColor = true;
            this.acAvailableReports.Appearance.ItemWithContainer.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(63)))), ((int)(((byte)(72)))));
            this.acAvailableReports.Appearance.ItemWithContainer.Normal.ForeColor = System.Drawing.Color.White;
            this.acAvailableReports.Appearance.ItemWithContainer.Normal.Options.UseBackColor = true;
            this.acAvailableReports.Appearance.ItemWithContainer.Normal.Options.UseForeColor = true;
            this.acAvailableReports.Appearance.ItemWithContainer.Pressed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.acAvailableReports.Appearance.ItemWithContainer.Pressed.ForeColor = System.Drawing.Color.White;
            this.acAvailableReports.Appearance.ItemWithContainer.Pressed.Options.UseBackColor = true;
            this.acAvailableReports.Appearance.ItemWithContainer.Pressed.Options.UseForeColor = true;
            this.acAvailableReports.Controls.Add(this.accSummaries);
            this.acAvailableReports.Controls.Add(this.accPayslips);
            this.acAvailableReports.Controls.Add(this.accAdvancedReport);
            this.acAvailableReports.Controls.Add(this.accBACSSchedules);
            this.acAvailableReports.Controls.Add(this.accMultiPeriod);
            this.acAvailableReports.Controls.Add(this.accMiscellaneous);
            this.acAvailableReports.Controls.Add(this.accYearEnd);
            this.acAvailableReports.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.acePayslips,
            this.aceSummaries,
            this.aceBACSSchedules,
            this.aceMultiPeriod,
            this.aceMiscellaneous,
            this.aceYearEnd,
            this.aceAdvancedReport});
            this.acAvailableReports.Location = new System.Drawing.Point(2, 2);
            this.acAvailableReports.Name = "acAvailableReports";
            this.acAvailableReports.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Touch;
            this.acAvailableReports.Size = new System.Drawing.Size(262, 434);
            this.acAvailableReports.StyleController = this.layoutControl1;
            this.acAvailableReports.TabIndex = 66;
            this.acAvailableReports.Text = "accordionControl3";
            this.acAvailableReports.ElementClick += new DevExpress.XtraBars.Navigation.ElementClickEventHandler(this.acAvailableReports_ElementClick);
            this.acAvailableReports.ExpandStateChanged += new DevExpress.XtraBars.Navigation.ExpandStateChangedEventHandler(this.acAccordionControl_ExpandStateChanged);
            // 
            // accSummaries
            // 
            this.accSummaries.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accSummaries.Appearance.Options.UseBackColor = true;
            this.accSummaries.Controls.Add(this.cmdSummariesAddReports);
            this.accSummaries.Controls.Add(this.lstSummaries);
            this.accSummaries.Name = "accSummaries";
            this.accSummaries.Size = new System.Drawing.Size(243, 200);
            this.accSummaries.TabIndex = 18;
            // 
            // cmdSummariesAddReports
            // 
            this.cmdSummariesAddReports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSummariesAddReports.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdSummariesAddReports.Image = ((System.Drawing.Image)(resources.GetObject("cmdSummariesAddReports.Image")));
            this.cmdSummariesAddReports.ImageIndex = 0;
            this.cmdSummariesAddReports.ImageList = this.imgListRightArrow;
            this.cmdSummariesAddReports.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdSummariesAddReports.Location = new System.Drawing.Point(222, 164);
            this.cmdSummariesAddReports.Name = "cmdSummariesAddReports";
            this.cmdSummariesAddReports.Size = new System.Drawing.Size(31, 32);
            this.cmdSummariesAddReports.TabIndex = 4;
            this.cmdSummariesAddReports.Click += new System.EventHandler(this.cmdSummariesAddReports_Click);
            // 
            // lstSummaries
            // 
            this.lstSummaries.AllowDrop = true;
            this.lstSummaries.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lstSummaries.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstSummaries.Location = new System.Drawing.Point(6, 6);
            this.lstSummaries.Name = "lstSummaries";
            this.lstSummaries.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSummaries.Size = new System.Drawing.Size(247, 152);
            this.lstSummaries.TabIndex = 3;
            this.lstSummaries.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstSummaries_DragDrop);
            this.lstSummaries.DragOver += new System.Windows.Forms.DragEventHandler(this.lstSummaries_DragOver);
            this.lstSummaries.DoubleClick += new System.EventHandler(this.lstSummaries_DoubleClick);
            this.lstSummaries.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstSummaries_MouseDown);
            this.lstSummaries.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstSummaries_MouseMove);
            // 
            // accPayslips
            // 
            this.accPayslips.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accPayslips.Appearance.Options.UseBackColor = true;
            this.accPayslips.Controls.Add(this.cmdPayslipsAddReports);
            this.accPayslips.Controls.Add(this.lstPayslips);
            this.accPayslips.Name = "accPayslips";
            this.accPayslips.Size = new System.Drawing.Size(243, 200);
            this.accPayslips.TabIndex = 19;
            // 
            // cmdPayslipsAddReports
            // 
            this.cmdPayslipsAddReports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPayslipsAddReports.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdPayslipsAddReports.Image = ((System.Drawing.Image)(resources.GetObject("cmdPayslipsAddReports.Image")));
            this.cmdPayslipsAddReports.ImageIndex = 0;
            this.cmdPayslipsAddReports.ImageList = this.imgListRightArrow;
            this.cmdPayslipsAddReports.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdPayslipsAddReports.Location = new System.Drawing.Point(222, 164);
            this.cmdPayslipsAddReports.Name = "cmdPayslipsAddReports";
            this.cmdPayslipsAddReports.Size = new System.Drawing.Size(31, 32);
            this.cmdPayslipsAddReports.TabIndex = 1;
            this.cmdPayslipsAddReports.Click += new System.EventHandler(this.cmdPayslipsAddReports_Click);
            // 
            // lstPayslips
            // 
            this.lstPayslips.AllowDrop = true;
            this.lstPayslips.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lstPayslips.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstPayslips.Items.AddRange(new object[] {
            "1y",
            "2y",
            "3y",
            "4y",
            "5y",
            "6y",
            "7y",
            "8y",
            "9y",
            "10y",
            "11y"});
            this.lstPayslips.Location = new System.Drawing.Point(6, 6);
            this.lstPayslips.Name = "lstPayslips";
            this.lstPayslips.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstPayslips.Size = new System.Drawing.Size(247, 152);
            this.lstPayslips.TabIndex = 1;
            this.lstPayslips.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstPayslips_DragDrop);
            this.lstPayslips.DragOver += new System.Windows.Forms.DragEventHandler(this.lstPayslips_DragOver);
            this.lstPayslips.DoubleClick += new System.EventHandler(this.lstPayslips_DoubleClick);
            this.lstPayslips.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstPayslips_MouseDown);
            this.lstPayslips.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstPayslips_MouseMove);
            // 
            // accAdvancedReport
            // 
            this.accAdvancedReport.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accAdvancedReport.Appearance.Options.UseBackColor = true;
            this.accAdvancedReport.Controls.Add(this.cmdAdvancedAddReports);
            this.accAdvancedReport.Controls.Add(this.lstAdvanced);
            this.accAdvancedReport.Name = "accAdvancedReport";
            this.accAdvancedReport.Size = new System.Drawing.Size(243, 200);
            this.accAdvancedReport.TabIndex = 25;
            // 
            // cmdAdvancedAddReports
            // 
            this.cmdAdvancedAddReports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAdvancedAddReports.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdAdvancedAddReports.Image = ((System.Drawing.Image)(resources.GetObject("cmdAdvancedAddReports.Image")));
            this.cmdAdvancedAddReports.ImageIndex = 0;
            this.cmdAdvancedAddReports.ImageList = this.imgListRightArrow;
            this.cmdAdvancedAddReports.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdAdvancedAddReports.Location = new System.Drawing.Point(222, 164);
            this.cmdAdvancedAddReports.Name = "cmdAdvancedAddReports";
            this.cmdAdvancedAddReports.Size = new System.Drawing.Size(31, 32);
            this.cmdAdvancedAddReports.TabIndex = 14;
            this.cmdAdvancedAddReports.Click += new System.EventHandler(this.cmdAdvancedAddReports_Click);
            // 
            // lstAdvanced
            // 
            this.lstAdvanced.AllowDrop = true;
            this.lstAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lstAdvanced.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstAdvanced.Location = new System.Drawing.Point(6, 6);
            this.lstAdvanced.Name = "lstAdvanced";
            this.lstAdvanced.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstAdvanced.Size = new System.Drawing.Size(247, 152);
            this.lstAdvanced.TabIndex = 13;
            this.lstAdvanced.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstAdvanced_DragDrop);
            this.lstAdvanced.DragOver += new System.Windows.Forms.DragEventHandler(this.lstAdvanced_DragOver);
            this.lstAdvanced.DoubleClick += new System.EventHandler(this.lstAdvanced_DoubleClick);
            this.lstAdvanced.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstAdvanced_MouseDown);
            this.lstAdvanced.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstAdvanced_MouseMove);
            // 
            // accBACSSchedules
            // 
            this.accBACSSchedules.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accBACSSchedules.Appearance.Options.UseBackColor = true;
            this.accBACSSchedules.Controls.Add(this.cmdBACSAddReports);
            this.accBACSSchedules.Controls.Add(this.lstBACS);
            this.accBACSSchedules.Name = "accBACSSchedules";
            this.accBACSSchedules.Size = new System.Drawing.Size(243, 200);
            this.accBACSSchedules.TabIndex = 21;
            // 
            // cmdBACSAddReports
            // 
            this.cmdBACSAddReports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdBACSAddReports.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdBACSAddReports.Image = ((System.Drawing.Image)(resources.GetObject("cmdBACSAddReports.Image")));
            this.cmdBACSAddReports.ImageIndex = 0;
            this.cmdBACSAddReports.ImageList = this.imgListRightArrow;
            this.cmdBACSAddReports.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdBACSAddReports.Location = new System.Drawing.Point(222, 164);
            this.cmdBACSAddReports.Name = "cmdBACSAddReports";
            this.cmdBACSAddReports.Size = new System.Drawing.Size(31, 32);
            this.cmdBACSAddReports.TabIndex = 6;
            this.cmdBACSAddReports.Click += new System.EventHandler(this.cmdBACSAddReports_Click);
            // 
            // lstBACS
            // 
            this.lstBACS.AllowDrop = true;
            this.lstBACS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lstBACS.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstBACS.Location = new System.Drawing.Point(6, 6);
            this.lstBACS.Name = "lstBACS";
            this.lstBACS.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBACS.Size = new System.Drawing.Size(247, 152);
            this.lstBACS.TabIndex = 5;
            this.lstBACS.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstBACS_DragDrop);
            this.lstBACS.DragOver += new System.Windows.Forms.DragEventHandler(this.lstBACS_DragOver);
            this.lstBACS.DoubleClick += new System.EventHandler(this.lstBACS_DoubleClick);
            this.lstBACS.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstBACS_MouseDown);
            this.lstBACS.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstBACS_MouseMove);
            // 
            // accMultiPeriod
            // 
            this.accMultiPeriod.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accMultiPeriod.Appearance.Options.UseBackColor = true;
            this.accMultiPeriod.Controls.Add(this.cmdMultiPeriodAddReports);
            this.accMultiPeriod.Controls.Add(this.lstMultiPeriod);
            this.accMultiPeriod.Name = "accMultiPeriod";
            this.accMultiPeriod.Size = new System.Drawing.Size(243, 200);
            this.accMultiPeriod.TabIndex = 22;
            // 
            // cmdMultiPeriodAddReports
            // 
            this.cmdMultiPeriodAddReports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdMultiPeriodAddReports.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdMultiPeriodAddReports.Image = ((System.Drawing.Image)(resources.GetObject("cmdMultiPeriodAddReports.Image")));
            this.cmdMultiPeriodAddReports.ImageIndex = 0;
            this.cmdMultiPeriodAddReports.ImageList = this.imgListRightArrow;
            this.cmdMultiPeriodAddReports.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdMultiPeriodAddReports.Location = new System.Drawing.Point(222, 164);
            this.cmdMultiPeriodAddReports.Name = "cmdMultiPeriodAddReports";
            this.cmdMultiPeriodAddReports.Size = new System.Drawing.Size(31, 32);
            this.cmdMultiPeriodAddReports.TabIndex = 8;
            this.cmdMultiPeriodAddReports.Click += new System.EventHandler(this.cmdMultiPeriodAddReports_Click);
            // 
            // lstMultiPeriod
            // 
            this.lstMultiPeriod.AllowDrop = true;
            this.lstMultiPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lstMultiPeriod.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstMultiPeriod.Location = new System.Drawing.Point(6, 6);
            this.lstMultiPeriod.Name = "lstMultiPeriod";
            this.lstMultiPeriod.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstMultiPeriod.Size = new System.Drawing.Size(247, 152);
            this.lstMultiPeriod.TabIndex = 7;
            this.lstMultiPeriod.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstMultiPeriod_DragDrop);
            this.lstMultiPeriod.DragOver += new System.Windows.Forms.DragEventHandler(this.lstMultiPeriod_DragOver);
            this.lstMultiPeriod.DoubleClick += new System.EventHandler(this.lstMultiPeriod_DoubleClick);
            this.lstMultiPeriod.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstMultiPeriod_MouseDown);
            this.lstMultiPeriod.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstMultiPeriod_MouseMove);
            // 
            // accMiscellaneous
            // 
            this.accMiscellaneous.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accMiscellaneous.Appearance.Options.UseBackColor = true;
            this.accMiscellaneous.Controls.Add(this.cmdMiscellaneousAddReports);
            this.accMiscellaneous.Controls.Add(this.lstMiscellaneous);
            this.accMiscellaneous.Name = "accMiscellaneous";
            this.accMiscellaneous.Size = new System.Drawing.Size(243, 200);
            this.accMiscellaneous.TabIndex = 24;
            // 
            // cmdMiscellaneousAddReports
            // 
            this.cmdMiscellaneousAddReports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdMiscellaneousAddReports.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdMiscellaneousAddReports.Image = ((System.Drawing.Image)(resources.GetObject("cmdMiscellaneousAddReports.Image")));
            this.cmdMiscellaneousAddReports.ImageIndex = 0;
            this.cmdMiscellaneousAddReports.ImageList = this.imgListRightArrow;
            this.cmdMiscellaneousAddReports.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdMiscellaneousAddReports.Location = new System.Drawing.Point(222, 164);
            this.cmdMiscellaneousAddReports.Name = "cmdMiscellaneousAddReports";
            this.cmdMiscellaneousAddReports.Size = new System.Drawing.Size(31, 32);
            this.cmdMiscellaneousAddReports.TabIndex = 10;
            this.cmdMiscellaneousAddReports.Click += new System.EventHandler(this.cmdMiscellaneousAddReports_Click);
            // 
            // lstMiscellaneous
            // 
            this.lstMiscellaneous.AllowDrop = true;
            this.lstMiscellaneous.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lstMiscellaneous.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstMiscellaneous.Location = new System.Drawing.Point(6, 6);
            this.lstMiscellaneous.Name = "lstMiscellaneous";
            this.lstMiscellaneous.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstMiscellaneous.Size = new System.Drawing.Size(247, 152);
            this.lstMiscellaneous.TabIndex = 9;
            this.lstMiscellaneous.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstMiscellaneous_DragDrop);
            this.lstMiscellaneous.DragOver += new System.Windows.Forms.DragEventHandler(this.lstMiscellaneous_DragOver);
            this.lstMiscellaneous.DoubleClick += new System.EventHandler(this.lstMiscellaneous_DoubleClick);
            this.lstMiscellaneous.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstMiscellaneous_MouseDown);
            this.lstMiscellaneous.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstMiscellaneous_MouseMove);
            // 
            // accYearEnd
            // 
            this.accYearEnd.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accYearEnd.Appearance.Options.UseBackColor = true;
            this.accYearEnd.Controls.Add(this.cmdYearEndAddReports);
            this.accYearEnd.Controls.Add(this.lstYearEnd);
            this.accYearEnd.Name = "accYearEnd";
            this.accYearEnd.Size = new System.Drawing.Size(243, 200);
            this.accYearEnd.TabIndex = 27;
            // 
            // cmdYearEndAddReports
            // 
            this.cmdYearEndAddReports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdYearEndAddReports.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdYearEndAddReports.Image = ((System.Drawing.Image)(resources.GetObject("cmdYearEndAddReports.Image")));
            this.cmdYearEndAddReports.ImageIndex = 0;
            this.cmdYearEndAddReports.ImageList = this.imgListRightArrow;
            this.cmdYearEndAddReports.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdYearEndAddReports.Location = new System.Drawing.Point(222, 164);
            this.cmdYearEndAddReports.Name = "cmdYearEndAddReports";
            this.cmdYearEndAddReports.Size = new System.Drawing.Size(31, 32);
            this.cmdYearEndAddReports.TabIndex = 12;
            this.cmdYearEndAddReports.Click += new System.EventHandler(this.cmdYearEndAddReports_Click);
            // 
            // lstYearEnd
            // 
            this.lstYearEnd.AllowDrop = true;
            this.lstYearEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lstYearEnd.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstYearEnd.Location = new System.Drawing.Point(6, 6);
            this.lstYearEnd.Name = "lstYearEnd";
            this.lstYearEnd.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstYearEnd.Size = new System.Drawing.Size(247, 152);
            this.lstYearEnd.TabIndex = 11;
            this.lstYearEnd.SelectedIndexChanged += new System.EventHandler(this.lstYearEnd_SelectedIndexChanged);
            this.lstYearEnd.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstYearEnd_DragDrop);
            this.lstYearEnd.DragOver += new System.Windows.Forms.DragEventHandler(this.lstYearEnd_DragOver);
            this.lstYearEnd.DoubleClick += new System.EventHandler(this.lstYearEnd_DoubleClick);
            this.lstYearEnd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstYearEnd_MouseDown);
            this.lstYearEnd.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstYearEnd_MouseMove);
            // 
            // acePayslips
            // 
            this.acePayslips.ContentContainer = this.accPayslips;
            this.acePayslips.Expanded = true;
            this.acePayslips.Name = "acePayslips";
            this.acePayslips.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.acePayslips.Text = "Payslips";
            // 
            // aceSummaries
            // 
            this.aceSummaries.ContentContainer = this.accSummaries;
            this.aceSummaries.Expanded = true;
            this.aceSummaries.Name = "aceSummaries";
            this.aceSummaries.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceSummaries.Text = "Summaries";
            // 
            // aceBACSSchedules
            // 
            this.aceBACSSchedules.ContentContainer = this.accBACSSchedules;
            this.aceBACSSchedules.Expanded = true;
            this.aceBACSSchedules.Name = "aceBACSSchedules";
            this.aceBACSSchedules.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceBACSSchedules.Text = "Bank Reports/BACS";
            // 
            // aceMultiPeriod
            // 
            this.aceMultiPeriod.ContentContainer = this.accMultiPeriod;
            this.aceMultiPeriod.Expanded = true;
            this.aceMultiPeriod.Name = "aceMultiPeriod";
            this.aceMultiPeriod.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceMultiPeriod.Text = "Multi-Period";
            // 
            // aceMiscellaneous
            // 
            this.aceMiscellaneous.ContentContainer = this.accMiscellaneous;
            this.aceMiscellaneous.Expanded = true;
            this.aceMiscellaneous.Name = "aceMiscellaneous";
            this.aceMiscellaneous.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceMiscellaneous.Text = "Miscellaneous";
            // 
            // aceYearEnd
            // 
            this.aceYearEnd.ContentContainer = this.accYearEnd;
            this.aceYearEnd.Expanded = true;
            this.aceYearEnd.Name = "aceYearEnd";
            this.aceYearEnd.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceYearEnd.Text = "Year End";
            this.aceYearEnd.Visible = false;
            // 
            // aceAdvancedReport
            // 
            this.aceAdvancedReport.ContentContainer = this.accAdvancedReport;
            this.aceAdvancedReport.Expanded = true;
            this.aceAdvancedReport.Name = "aceAdvancedReport";
            this.aceAdvancedReport.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceAdvancedReport.Text = "Advanced Report Writer";
            this.aceAdvancedReport.Visible = false;
            // 
            // acReportPackSettings
            // 
            this.acReportPackSettings.Appearance.AccordionControl.BackColor = System.Drawing.Color.White;
            this.acReportPackSettings.Appearance.AccordionControl.Options.UseBackColor = true;
            this.acReportPackSettings.Appearance.Group.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.acReportPackSettings.Appearance.Group.Normal.ForeColor = System.Drawing.Color.White;
            this.acReportPackSettings.Appearance.Group.Normal.Options.UseBackColor = true;
            this.acReportPackSettings.Appearance.Group.Normal.Options.UseForeColor = true;
            this.acReportPackSettings.Appearance.ItemWithContainer.Hovered.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.acReportPackSettings.Appearance.ItemWithContainer.Hovered.ForeColor = System.Drawing.Color.White;
            this.acReportPackSettings.Appearance.ItemWithContainer.Hovered.Options.UseBackColor = true;
            this.acReportPackSettings.Appearance.ItemWithContainer.Hovered.Options.UseForeColor = true;
            this.acReportPackSettings.Appearance.ItemWithContainer.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(63)))), ((int)(((byte)(72)))));
            this.acReportPackSettings.Appearance.ItemWithContainer.Normal.ForeColor = System.Drawing.Color.White;
            this.acReportPackSettings.Appearance.ItemWithContainer.Normal.Options.UseBackColor = true;
            this.acReportPackSettings.Appearance.ItemWithContainer.Normal.Options.UseForeColor = true;
            this.acReportPackSettings.Appearance.ItemWithContainer.Pressed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.acReportPackSettings.Appearance.ItemWithContainer.Pressed.ForeColor = System.Drawing.Color.White;
            this.acReportPackSettings.Appearance.ItemWithContainer.Pressed.Options.UseBackColor = true;
            this.acReportPackSettings.Appearance.ItemWithContainer.Pressed.Options.UseForeColor = true;
            this.acReportPackSettings.Controls.Add(this.accSelectedReportSettings);
            this.acReportPackSettings.Controls.Add(this.accReportPackSettings);
            this.acReportPackSettings.Controls.Add(this.accEmailSettings);
            this.acReportPackSettings.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.aceSelectedReportSettings,
            this.aceReportPackSettings,
            this.aceEmailSettings});
            this.acReportPackSettings.Location = new System.Drawing.Point(534, 2);
            this.acReportPackSettings.Name = "acReportPackSettings";
            this.acReportPackSettings.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Touch;
            this.acReportPackSettings.Size = new System.Drawing.Size(509, 434);
            this.acReportPackSettings.StyleController = this.layoutControl1;
            this.acReportPackSettings.TabIndex = 67;
            this.acReportPackSettings.Text = "accordionControl2";
            this.acReportPackSettings.ElementClick += new DevExpress.XtraBars.Navigation.ElementClickEventHandler(this.acReportPackSettings_ElementClick);
            // 
            // accSelectedReportSettings
            // 
            this.accSelectedReportSettings.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accSelectedReportSettings.Appearance.Options.UseBackColor = true;
            this.accSelectedReportSettings.AutoScrollMargin = new System.Drawing.Size(5, 0);
            this.accSelectedReportSettings.Controls.Add(this.tableLayoutPanel2);
            this.accSelectedReportSettings.Controls.Add(this.chkShowReportPassword);
            this.accSelectedReportSettings.Controls.Add(this.txtReportPassword);
            this.accSelectedReportSettings.Controls.Add(this.lblReportPassword);
            this.accSelectedReportSettings.Controls.Add(this.cmdBACSBrowse);
            this.accSelectedReportSettings.Controls.Add(this.txtBACSOutput);
            this.accSelectedReportSettings.Controls.Add(this.lblBACSOutputFolder);
            this.accSelectedReportSettings.Controls.Add(this.cboPrinter);
            this.accSelectedReportSettings.Controls.Add(this.lblPrinter);
            this.accSelectedReportSettings.Name = "accSelectedReportSettings";
            this.accSelectedReportSettings.Size = new System.Drawing.Size(490, 172);
            this.accSelectedReportSettings.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanel2.Controls.Add(this.lblSortBy, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblOutputFormat, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblReportName, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboOutputFormat, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtReportType, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboSortBy, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtReportName, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.spnCopies, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblReportType, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboDetailLevel, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblCopies, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblDetailLevel, 2, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(11, 13, 0, 0);
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(490, 91);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // lblSortBy
            // 
            this.lblSortBy.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblSortBy.Appearance.Options.UseForeColor = true;
            this.lblSortBy.Location = new System.Drawing.Point(12, 45);
            this.lblSortBy.Margin = new System.Windows.Forms.Padding(1, 6, 3, 3);
            this.lblSortBy.Name = "lblSortBy";
            this.lblSortBy.Size = new System.Drawing.Size(35, 13);
            this.lblSortBy.TabIndex = 42;
            this.lblSortBy.Text = "Sort By";
            // 
            // lblOutputFormat
            // 
            this.lblOutputFormat.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblOutputFormat.Appearance.Options.UseForeColor = true;
            this.lblOutputFormat.Location = new System.Drawing.Point(12, 71);
            this.lblOutputFormat.Margin = new System.Windows.Forms.Padding(1, 6, 3, 3);
            this.lblOutputFormat.Name = "lblOutputFormat";
            this.lblOutputFormat.Size = new System.Drawing.Size(71, 13);
            this.lblOutputFormat.TabIndex = 45;
            this.lblOutputFormat.Text = "Output Format";
            // 
            // lblReportName
            // 
            this.lblReportName.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblReportName.Appearance.Options.UseForeColor = true;
            this.lblReportName.Location = new System.Drawing.Point(12, 19);
            this.lblReportName.Margin = new System.Windows.Forms.Padding(1, 6, 3, 3);
            this.lblReportName.Name = "lblReportName";
            this.lblReportName.Size = new System.Drawing.Size(63, 13);
            this.lblReportName.TabIndex = 41;
            this.lblReportName.Text = "Report Name";
            // 
            // cboOutputFormat
            // 
            this.cboOutputFormat.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboOutputFormat.Location = new System.Drawing.Point(111, 68);
            this.cboOutputFormat.Name = "cboOutputFormat";
            this.cboOutputFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboOutputFormat.Properties.SelectAllItemVisible = false;
            this.cboOutputFormat.Size = new System.Drawing.Size(135, 20);
            this.cboOutputFormat.TabIndex = 25;
            this.cboOutputFormat.Popup += new System.EventHandler(this.cboOutputFormat_Popup);
            this.cboOutputFormat.EditValueChanged += new System.EventHandler(this.cboOutputFormat_EditValueChanged);
            // 
            // txtReportType
            // 
            this.txtReportType.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtReportType.EditValue = "";
            this.txtReportType.Location = new System.Drawing.Point(338, 16);
            this.txtReportType.Name = "txtReportType";
            this.txtReportType.Properties.ReadOnly = true;
            this.txtReportType.Size = new System.Drawing.Size(135, 20);
            this.txtReportType.TabIndex = 0;
            // 
            // cboSortBy
            // 
            this.cboSortBy.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboSortBy.EditValue = "Name";
            this.cboSortBy.Location = new System.Drawing.Point(111, 42);
            this.cboSortBy.Name = "cboSortBy";
            this.cboSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboSortBy.Size = new System.Drawing.Size(135, 20);
            this.cboSortBy.TabIndex = 23;
            this.cboSortBy.EditValueChanged += new System.EventHandler(this.cboSortBy_EditValueChanged);
            // 
            // txtReportName
            // 
            this.txtReportName.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtReportName.EditValue = "";
            this.txtReportName.Location = new System.Drawing.Point(111, 16);
            this.txtReportName.Name = "txtReportName";
            this.txtReportName.Properties.ReadOnly = true;
            this.txtReportName.Size = new System.Drawing.Size(135, 20);
            this.txtReportName.TabIndex = 0;
            // 
            // spnCopies
            // 
            this.spnCopies.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnCopies.Location = new System.Drawing.Point(338, 68);
            this.spnCopies.Name = "spnCopies";
            this.spnCopies.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnCopies.Properties.Mask.EditMask = "d0";
            this.spnCopies.Properties.MaxLength = 2;
            this.spnCopies.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.spnCopies.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnCopies.Size = new System.Drawing.Size(37, 20);
            this.spnCopies.TabIndex = 26;
            this.spnCopies.EditValueChanged += new System.EventHandler(this.spnCopies_EditValueChanged);
            // 
            // lblReportType
            // 
            this.lblReportType.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblReportType.Appearance.Options.UseForeColor = true;
            this.lblReportType.Location = new System.Drawing.Point(255, 19);
            this.lblReportType.Margin = new System.Windows.Forms.Padding(6, 6, 3, 3);
            this.lblReportType.Name = "lblReportType";
            this.lblReportType.Size = new System.Drawing.Size(60, 13);
            this.lblReportType.TabIndex = 58;
            this.lblReportType.Text = "Report Type";
            // 
            // cboDetailLevel
            // 
            this.cboDetailLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboDetailLevel.EditValue = "Code";
            this.cboDetailLevel.Location = new System.Drawing.Point(338, 42);
            this.cboDetailLevel.Name = "cboDetailLevel";
            this.cboDetailLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboDetailLevel.Size = new System.Drawing.Size(135, 20);
            this.cboDetailLevel.TabIndex = 24;
            this.cboDetailLevel.EditValueChanged += new System.EventHandler(this.cboDetailLevel_EditValueChanged);
            // 
            // lblCopies
            // 
            this.lblCopies.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblCopies.Appearance.Options.UseForeColor = true;
            this.lblCopies.Location = new System.Drawing.Point(255, 71);
            this.lblCopies.Margin = new System.Windows.Forms.Padding(6, 6, 3, 3);
            this.lblCopies.Name = "lblCopies";
            this.lblCopies.Size = new System.Drawing.Size(61, 13);
            this.lblCopies.TabIndex = 50;
            this.lblCopies.Text = "No of Copies";
            // 
            // lblDetailLevel
            // 
            this.lblDetailLevel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblDetailLevel.Appearance.Options.UseForeColor = true;
            this.lblDetailLevel.Location = new System.Drawing.Point(255, 45);
            this.lblDetailLevel.Margin = new System.Windows.Forms.Padding(6, 6, 3, 3);
            this.lblDetailLevel.Name = "lblDetailLevel";
            this.lblDetailLevel.Size = new System.Drawing.Size(55, 13);
            this.lblDetailLevel.TabIndex = 43;
            this.lblDetailLevel.Text = "Detail Level";
            // 
            // chkShowReportPassword
            // 
            this.chkShowReportPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowReportPassword.Location = new System.Drawing.Point(257, 146);
            this.chkShowReportPassword.Name = "chkShowReportPassword";
            this.chkShowReportPassword.Properties.Caption = "Show";
            this.chkShowReportPassword.Size = new System.Drawing.Size(48, 19);
            this.chkShowReportPassword.TabIndex = 31;
            this.chkShowReportPassword.CheckedChanged += new System.EventHandler(this.chkShowReportPassword_CheckedChanged);
            // 
            // txtReportPassword
            // 
            this.txtReportPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReportPassword.EditValue = "";
            this.txtReportPassword.Location = new System.Drawing.Point(111, 146);
            this.txtReportPassword.Name = "txtReportPassword";
            this.txtReportPassword.Properties.MaxLength = 20;
            this.txtReportPassword.Properties.PasswordChar = '*';
            this.txtReportPassword.Size = new System.Drawing.Size(142, 20);
            this.txtReportPassword.TabIndex = 30;
            this.txtReportPassword.EditValueChanged += new System.EventHandler(this.txtReportPassword_EditValueChanged);
            // 
            // lblReportPassword
            // 
            this.lblReportPassword.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblReportPassword.Appearance.Options.UseForeColor = true;
            this.lblReportPassword.Location = new System.Drawing.Point(12, 149);
            this.lblReportPassword.Name = "lblReportPassword";
            this.lblReportPassword.Size = new System.Drawing.Size(82, 13);
            this.lblReportPassword.TabIndex = 59;
            this.lblReportPassword.Text = "Report Password";
            // 
            // cmdBACSBrowse
            // 
            this.cmdBACSBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdBACSBrowse.Location = new System.Drawing.Point(475, 120);
            this.cmdBACSBrowse.Name = "cmdBACSBrowse";
            this.cmdBACSBrowse.Size = new System.Drawing.Size(20, 20);
            this.cmdBACSBrowse.TabIndex = 29;
            this.cmdBACSBrowse.Text = "...";
            this.cmdBACSBrowse.Click += new System.EventHandler(this.cmdBACSBrowse_Click);
            // 
            // txtBACSOutput
            // 
            this.txtBACSOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBACSOutput.EditValue = "c:\\Earnie\\BACS\\Output";
            this.txtBACSOutput.Location = new System.Drawing.Point(111, 120);
            this.txtBACSOutput.Name = "txtBACSOutput";
            this.txtBACSOutput.Properties.MaxLength = 255;
            this.txtBACSOutput.Size = new System.Drawing.Size(358, 20);
            this.txtBACSOutput.TabIndex = 28;
            this.txtBACSOutput.EditValueChanged += new System.EventHandler(this.txtBACSOutput_EditValueChanged);
            // 
            // lblBACSOutputFolder
            // 
            this.lblBACSOutputFolder.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblBACSOutputFolder.Appearance.Options.UseForeColor = true;
            this.lblBACSOutputFolder.Location = new System.Drawing.Point(13, 123);
            this.lblBACSOutputFolder.Name = "lblBACSOutputFolder";
            this.lblBACSOutputFolder.Size = new System.Drawing.Size(96, 13);
            this.lblBACSOutputFolder.TabIndex = 54;
            this.lblBACSOutputFolder.Text = "BACS Output Folder";
            // 
            // cboPrinter
            // 
            this.cboPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPrinter.EditValue = "<MainOffice>Colour-HP";
            this.cboPrinter.Location = new System.Drawing.Point(111, 94);
            this.cboPrinter.Name = "cboPrinter";
            this.cboPrinter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboPrinter.Properties.MaxLength = 255;
            this.cboPrinter.Size = new System.Drawing.Size(384, 20);
            this.cboPrinter.TabIndex = 27;
            this.cboPrinter.EditValueChanged += new System.EventHandler(this.cboPrinter_EditValueChanged);
            // 
            // lblPrinter
            // 
            this.lblPrinter.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblPrinter.Appearance.Options.UseForeColor = true;
            this.lblPrinter.Location = new System.Drawing.Point(13, 97);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(32, 13);
            this.lblPrinter.TabIndex = 51;
            this.lblPrinter.Text = "Printer";
            // 
            // accReportPackSettings
            // 
            this.accReportPackSettings.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accReportPackSettings.Appearance.Options.UseBackColor = true;
            this.accReportPackSettings.Controls.Add(this.chkDefaultSubfolders);
            this.accReportPackSettings.Controls.Add(this.chkShowZipPassword);
            this.accReportPackSettings.Controls.Add(this.txtZipPassword);
            this.accReportPackSettings.Controls.Add(this.lblZipPassword);
            this.accReportPackSettings.Controls.Add(this.lblDistribType);
            this.accReportPackSettings.Controls.Add(this.cmdOutputFolderBrowse);
            this.accReportPackSettings.Controls.Add(this.chkZipPack);
            this.accReportPackSettings.Controls.Add(this.txtOutputFolder);
            this.accReportPackSettings.Controls.Add(this.lblOutputFolder);
            this.accReportPackSettings.Controls.Add(this.cboMultiDistribType);
            this.accReportPackSettings.Name = "accReportPackSettings";
            this.accReportPackSettings.Size = new System.Drawing.Size(490, 121);
            this.accReportPackSettings.TabIndex = 2;
            this.accReportPackSettings.Leave += new System.EventHandler(this.accReportPackSettings_Leave);
            // 
            // chkDefaultSubfolders
            // 
            this.chkDefaultSubfolders.Location = new System.Drawing.Point(111, 99);
            this.chkDefaultSubfolders.Name = "chkDefaultSubfolders";
            this.chkDefaultSubfolders.Properties.Caption = "Use default subfolders";
            this.chkDefaultSubfolders.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkDefaultSubfolders.Size = new System.Drawing.Size(140, 19);
            this.chkDefaultSubfolders.TabIndex = 63;
            this.chkDefaultSubfolders.CheckedChanged += new System.EventHandler(this.chkDefaultSubfolders_CheckedChanged);
            this.chkDefaultSubfolders.CheckStateChanged += new System.EventHandler(this.chkDefaultSubfolders_CheckStateChanged);
            // 
            // chkShowZipPassword
            // 
            this.chkShowZipPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowZipPassword.Location = new System.Drawing.Point(257, 45);
            this.chkShowZipPassword.Name = "chkShowZipPassword";
            this.chkShowZipPassword.Properties.Caption = "Show";
            this.chkShowZipPassword.Size = new System.Drawing.Size(48, 19);
            this.chkShowZipPassword.TabIndex = 35;
            this.chkShowZipPassword.CheckedChanged += new System.EventHandler(this.chkShowZipPassword_CheckedChanged);
            // 
            // txtZipPassword
            // 
            this.txtZipPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtZipPassword.EditValue = "";
            this.txtZipPassword.Location = new System.Drawing.Point(111, 44);
            this.txtZipPassword.Name = "txtZipPassword";
            this.txtZipPassword.Properties.MaxLength = 20;
            this.txtZipPassword.Properties.PasswordChar = '*';
            this.txtZipPassword.Size = new System.Drawing.Size(142, 20);
            this.txtZipPassword.TabIndex = 34;
            this.txtZipPassword.EditValueChanged += new System.EventHandler(this.txtZipPassword_EditValueChanged);
            // 
            // lblZipPassword
            // 
            this.lblZipPassword.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblZipPassword.Appearance.Options.UseForeColor = true;
            this.lblZipPassword.Location = new System.Drawing.Point(12, 47);
            this.lblZipPassword.Name = "lblZipPassword";
            this.lblZipPassword.Size = new System.Drawing.Size(63, 13);
            this.lblZipPassword.TabIndex = 62;
            this.lblZipPassword.Text = "Zip Password";
            // 
            // lblDistribType
            // 
            this.lblDistribType.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblDistribType.Appearance.Options.UseForeColor = true;
            this.lblDistribType.Location = new System.Drawing.Point(13, 17);
            this.lblDistribType.Name = "lblDistribType";
            this.lblDistribType.Size = new System.Drawing.Size(81, 13);
            this.lblDistribType.TabIndex = 5;
            this.lblDistribType.Text = "Distribution Type";
            // 
            // cmdOutputFolderBrowse
            // 
            this.cmdOutputFolderBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOutputFolderBrowse.Location = new System.Drawing.Point(475, 73);
            this.cmdOutputFolderBrowse.Name = "cmdOutputFolderBrowse";
            this.cmdOutputFolderBrowse.Size = new System.Drawing.Size(20, 20);
            this.cmdOutputFolderBrowse.TabIndex = 37;
            this.cmdOutputFolderBrowse.Text = "...";
            this.cmdOutputFolderBrowse.Click += new System.EventHandler(this.cmdOutputFolderBrowse_Click);
            // 
            // chkZipPack
            // 
            this.chkZipPack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkZipPack.Location = new System.Drawing.Point(425, 15);
            this.chkZipPack.Name = "chkZipPack";
            this.chkZipPack.Properties.Caption = "Zip Report";
            this.chkZipPack.Size = new System.Drawing.Size(72, 19);
            this.chkZipPack.TabIndex = 33;
            this.chkZipPack.CheckedChanged += new System.EventHandler(this.chkZipPack_CheckedChanged);
            this.chkZipPack.CheckStateChanged += new System.EventHandler(this.chkZipPack_CheckStateChanged);
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutputFolder.EditValue = "c:\\Earnie\\BACS\\Output";
            this.txtOutputFolder.Location = new System.Drawing.Point(111, 73);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Properties.MaxLength = 255;
            this.txtOutputFolder.Size = new System.Drawing.Size(358, 20);
            this.txtOutputFolder.TabIndex = 36;
            this.txtOutputFolder.EditValueChanged += new System.EventHandler(this.txtOutputFolder_EditValueChanged);
            // 
            // lblOutputFolder
            // 
            this.lblOutputFolder.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblOutputFolder.Appearance.Options.UseForeColor = true;
            this.lblOutputFolder.Location = new System.Drawing.Point(13, 76);
            this.lblOutputFolder.Name = "lblOutputFolder";
            this.lblOutputFolder.Size = new System.Drawing.Size(67, 13);
            this.lblOutputFolder.TabIndex = 39;
            this.lblOutputFolder.Text = "Output Folder";
            // 
            // cboMultiDistribType
            // 
            this.cboMultiDistribType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboMultiDistribType.EditValue = "";
            this.cboMultiDistribType.Location = new System.Drawing.Point(111, 14);
            this.cboMultiDistribType.Name = "cboMultiDistribType";
            this.cboMultiDistribType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboMultiDistribType.Properties.SelectAllItemVisible = false;
            this.cboMultiDistribType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cboMultiDistribType.Size = new System.Drawing.Size(308, 20);
            this.cboMultiDistribType.TabIndex = 32;
            this.cboMultiDistribType.EditValueChanged += new System.EventHandler(this.cboMultiDistribType_EditValueChanged);
            // 
            // accEmailSettings
            // 
            this.accEmailSettings.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accEmailSettings.Appearance.Options.UseBackColor = true;
            this.accEmailSettings.Controls.Add(this.tableLayoutPanel1);
            this.accEmailSettings.Name = "accEmailSettings";
            this.accEmailSettings.Size = new System.Drawing.Size(490, 287);
            this.accEmailSettings.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 11F));
            this.tableLayoutPanel1.Controls.Add(this.lblReplyToAddress, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblEmailAddress, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtEmailSubject, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblEmailSubject, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtEmailAddress, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblEmailSig, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtEmailReplyTo, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.memEmailBody, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblEmailBody, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.memSignature, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkUseClientEmailAddress, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 14, 0, 0);
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(490, 287);
            this.tableLayoutPanel1.TabIndex = 72;
            // 
            // lblReplyToAddress
            // 
            this.lblReplyToAddress.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblReplyToAddress.Appearance.Options.UseForeColor = true;
            this.lblReplyToAddress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblReplyToAddress.Location = new System.Drawing.Point(13, 236);
            this.lblReplyToAddress.Margin = new System.Windows.Forms.Padding(13, 6, 3, 3);
            this.lblReplyToAddress.Name = "lblReplyToAddress";
            this.lblReplyToAddress.Size = new System.Drawing.Size(84, 13);
            this.lblReplyToAddress.TabIndex = 76;
            this.lblReplyToAddress.Text = "Reply To Address";
            // 
            // lblEmailAddress
            // 
            this.lblEmailAddress.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblEmailAddress.Appearance.Options.UseForeColor = true;
            this.lblEmailAddress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblEmailAddress.Location = new System.Drawing.Point(13, 46);
            this.lblEmailAddress.Margin = new System.Windows.Forms.Padding(13, 6, 3, 3);
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new System.Drawing.Size(73, 13);
            this.lblEmailAddress.TabIndex = 70;
            this.lblEmailAddress.Text = "Email Address";
            // 
            // txtEmailSubject
            // 
            this.txtEmailSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmailSubject.EditValue = "Company Payroll Reports";
            this.txtEmailSubject.Location = new System.Drawing.Point(113, 69);
            this.txtEmailSubject.Name = "txtEmailSubject";
            this.txtEmailSubject.Properties.MaxLength = 255;
            this.txtEmailSubject.Size = new System.Drawing.Size(363, 20);
            this.txtEmailSubject.TabIndex = 39;
            this.txtEmailSubject.EditValueChanged += new System.EventHandler(this.txtEmailSubject_EditValueChanged);
            // 
            // lblEmailSubject
            // 
            this.lblEmailSubject.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblEmailSubject.Appearance.Options.UseForeColor = true;
            this.lblEmailSubject.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblEmailSubject.Location = new System.Drawing.Point(13, 72);
            this.lblEmailSubject.Margin = new System.Windows.Forms.Padding(13, 6, 3, 3);
            this.lblEmailSubject.Name = "lblEmailSubject";
            this.lblEmailSubject.Size = new System.Drawing.Size(73, 13);
            this.lblEmailSubject.TabIndex = 62;
            this.lblEmailSubject.Text = "Email Subject";
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmailAddress.EditValue = "payroll@mail.example";
            this.txtEmailAddress.Location = new System.Drawing.Point(113, 43);
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.Properties.MaxLength = 255;
            this.txtEmailAddress.Size = new System.Drawing.Size(363, 20);
            this.txtEmailAddress.TabIndex = 38;
            this.txtEmailAddress.EditValueChanged += new System.EventHandler(this.txtEmailAddress_EditValueChanged);
            // 
            // lblEmailSig
            // 
            this.lblEmailSig.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblEmailSig.Appearance.Options.UseForeColor = true;
            this.lblEmailSig.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblEmailSig.Location = new System.Drawing.Point(13, 167);
            this.lblEmailSig.Margin = new System.Windows.Forms.Padding(13, 6, 3, 3);
            this.lblEmailSig.Name = "lblEmailSig";
            this.lblEmailSig.Size = new System.Drawing.Size(73, 13);
            this.lblEmailSig.TabIndex = 74;
            this.lblEmailSig.Text = "Email Signature";
            // 
            // txtEmailReplyTo
            // 
            this.txtEmailReplyTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmailReplyTo.EditValue = "payroll@mail.example";
            this.txtEmailReplyTo.Location = new System.Drawing.Point(113, 233);
            this.txtEmailReplyTo.Name = "txtEmailReplyTo";
            this.txtEmailReplyTo.Properties.MaxLength = 255;
            this.txtEmailReplyTo.Size = new System.Drawing.Size(363, 20);
            this.txtEmailReplyTo.TabIndex = 42;
            this.txtEmailReplyTo.EditValueChanged += new System.EventHandler(this.txtEmailReplyTo_EditValueChanged);
            // 
            // memEmailBody
            // 
            this.memEmailBody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memEmailBody.EditValue = "Please find attached a set of payroll reports whcih have been generated for <COMPA" +
    "NY NAME>";
            this.memEmailBody.Location = new System.Drawing.Point(113, 95);
            this.memEmailBody.Name = "memEmailBody";
            this.memEmailBody.Properties.MaxLength = 2500;
            this.memEmailBody.Size = new System.Drawing.Size(363, 63);
            this.memEmailBody.TabIndex = 41;
            this.memEmailBody.EditValueChanged += new System.EventHandler(this.memEmailBody_EditValueChanged);
            // 
            // lblEmailBody
            // 
            this.lblEmailBody.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblEmailBody.Appearance.Options.UseForeColor = true;
            this.lblEmailBody.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblEmailBody.Location = new System.Drawing.Point(13, 98);
            this.lblEmailBody.Margin = new System.Windows.Forms.Padding(13, 6, 3, 3);
            this.lblEmailBody.Name = "lblEmailBody";
            this.lblEmailBody.Size = new System.Drawing.Size(73, 13);
            this.lblEmailBody.TabIndex = 72;
            this.lblEmailBody.Text = "Email Body";
            // 
            // memSignature
            // 
            this.memSignature.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memSignature.EditValue = "Please find attached a set of payroll reports whcih have been generated for <COMPA" +
    "NY NAME>";
            this.memSignature.Location = new System.Drawing.Point(113, 164);
            this.memSignature.Name = "memSignature";
            this.memSignature.Properties.MaxLength = 500;
            this.memSignature.Size = new System.Drawing.Size(363, 63);
            this.memSignature.TabIndex = 40;
            this.memSignature.EditValueChanged += new System.EventHandler(this.memSignature_EditValueChanged);
            // 
            // chkUseClientEmailAddress
            // 
            this.chkUseClientEmailAddress.Location = new System.Drawing.Point(113, 17);
            this.chkUseClientEmailAddress.Name = "chkUseClientEmailAddress";
            this.chkUseClientEmailAddress.Properties.Caption = "Use Client Email Address";
            this.chkUseClientEmailAddress.Size = new System.Drawing.Size(138, 19);
            this.chkUseClientEmailAddress.TabIndex = 77;
            this.chkUseClientEmailAddress.CheckedChanged += new System.EventHandler(this.chkUseClientEmailAddress_CheckedChanged);
            // 
            // aceSelectedReportSettings
            // 
            this.aceSelectedReportSettings.ContentContainer = this.accSelectedReportSettings;
            this.aceSelectedReportSettings.Expanded = true;
            this.aceSelectedReportSettings.Name = "aceSelectedReportSettings";
            this.aceSelectedReportSettings.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceSelectedReportSettings.Text = "Report Settings";
            // 
            // aceReportPackSettings
            // 
            this.aceReportPackSettings.ContentContainer = this.accReportPackSettings;
            this.aceReportPackSettings.Expanded = true;
            this.aceReportPackSettings.Name = "aceReportPackSettings";
            this.aceReportPackSettings.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceReportPackSettings.Text = "Report Pack Settings";
            // 
            // aceEmailSettings
            // 
            this.aceEmailSettings.ContentContainer = this.accEmailSettings;
            this.aceEmailSettings.Expanded = true;
            this.aceEmailSettings.HeaderTemplate.AddRange(new DevExpress.XtraBars.Navigation.HeaderElementInfo[] {
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Text),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Image),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.HeaderControl),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.ContextButtons)});
            this.aceEmailSettings.Name = "aceEmailSettings";
            this.aceEmailSettings.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceEmailSettings.Text = "Email Settings";
            // 
            // layReportPacksLayoutGroup
            // 
            this.layReportPacksLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layReportPacksLayoutGroup.GroupBordersVisible = false;
            this.layReportPacksLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3});
            this.layReportPacksLayoutGroup.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            this.layReportPacksLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.layReportPacksLayoutGroup.Name = "layReportPacksLayoutGroup";
            columnDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition1.Width = 25.5D;
            columnDefinition2.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition2.Width = 25.5D;
            columnDefinition3.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition3.Width = 49D;
            this.layReportPacksLayoutGroup.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
            columnDefinition1,
            columnDefinition2,
            columnDefinition3});
            rowDefinition1.Height = 100D;
            rowDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
            this.layReportPacksLayoutGroup.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
            rowDefinition1});
            this.layReportPacksLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layReportPacksLayoutGroup.Size = new System.Drawing.Size(1045, 438);
            this.layReportPacksLayoutGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.acAvailableReports;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(266, 438);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.acReportPacks;
            this.layoutControlItem2.Location = new System.Drawing.Point(266, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.OptionsTableLayoutItem.ColumnIndex = 1;
            this.layoutControlItem2.Size = new System.Drawing.Size(266, 438);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.acReportPackSettings;
            this.layoutControlItem3.Location = new System.Drawing.Point(532, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.OptionsTableLayoutItem.ColumnIndex = 2;
            this.layoutControlItem3.Size = new System.Drawing.Size(513, 438);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.cmdApplyToClients);
            this.panelControl3.Controls.Add(this.cmdCancel);
            this.panelControl3.Controls.Add(this.cmdSave);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl3.Location = new System.Drawing.Point(0, 560);
            this.panelControl3.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.panelControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(1085, 80);
            this.panelControl3.TabIndex = 62;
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
            this.cmdApplyToClients.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdApplyToClients.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdApplyToClients.AppearanceHovered.Options.UseForeColor = true;
            this.cmdApplyToClients.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdApplyToClients.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdApplyToClients.Image = ((System.Drawing.Image)(resources.GetObject("cmdApplyToClients.Image")));
            this.cmdApplyToClients.ImageIndex = 0;
            this.cmdApplyToClients.ImageList = this.imgListApplyToClients;
            this.cmdApplyToClients.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cmdApplyToClients.Location = new System.Drawing.Point(825, 9);
            this.cmdApplyToClients.Name = "cmdApplyToClients";
            this.cmdApplyToClients.Size = new System.Drawing.Size(81, 71);
            this.cmdApplyToClients.TabIndex = 61;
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
            this.cmdCancel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdCancel.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdCancel.AppearanceHovered.Options.UseForeColor = true;
            this.cmdCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdCancel.ImageIndex = 0;
            this.cmdCancel.ImageList = this.imgListBack;
            this.cmdCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cmdCancel.Location = new System.Drawing.Point(993, 9);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(89, 71);
            this.cmdCancel.TabIndex = 60;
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
            this.cmdSave.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdSave.AppearanceHovered.Options.UseForeColor = true;
            this.cmdSave.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdSave.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdSave.Image")));
            this.cmdSave.ImageIndex = 0;
            this.cmdSave.ImageList = this.imgListSave;
            this.cmdSave.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cmdSave.Location = new System.Drawing.Point(912, 9);
            this.cmdSave.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.cmdSave.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(75, 71);
            this.cmdSave.TabIndex = 59;
            this.cmdSave.Text = "Save";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdApply
            // 
            this.cmdApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdApply.Appearance.Options.UseTextOptions = true;
            this.cmdApply.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdApply.Location = new System.Drawing.Point(855, 4);
            this.cmdApply.LookAndFeel.SkinName = "Office 2010 Silver";
            this.cmdApply.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.cmdApply.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new System.Drawing.Size(71, 33);
            this.cmdApply.TabIndex = 41;
            this.cmdApply.Text = "Apply To Clients";
            // 
            // lblClientName
            // 
            this.lblClientName.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblClientName.Appearance.Options.UseForeColor = true;
            this.lblClientName.Location = new System.Drawing.Point(20, 66);
            this.lblClientName.Name = "lblClientName";
            this.lblClientName.Size = new System.Drawing.Size(82, 13);
            this.lblClientName.TabIndex = 60;
            this.lblClientName.Text = "Report Password";
            // 
            // ctlAddEditReportPacks
            // 
            this.ctlAddEditReportPacks.AddMode = false;
            this.ctlAddEditReportPacks.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ctlAddEditReportPacks.Appearance.Options.UseBackColor = true;
            this.ctlAddEditReportPacks.AutoSize = true;
            this.ctlAddEditReportPacks.CopyMode = false;
            this.ctlAddEditReportPacks.CurrentItem = null;
            this.ctlAddEditReportPacks.EditMode = false;
            this.ctlAddEditReportPacks.IsDirty = false;
            this.ctlAddEditReportPacks.ItemDescription = null;
            this.ctlAddEditReportPacks.Items = null;
            this.ctlAddEditReportPacks.ItemSuffix = " Name";
            this.ctlAddEditReportPacks.ItemType = null;
            this.ctlAddEditReportPacks.Location = new System.Drawing.Point(20, 55);
            this.ctlAddEditReportPacks.Name = "ctlAddEditReportPacks";
            this.ctlAddEditReportPacks.Size = new System.Drawing.Size(801, 34);
            this.ctlAddEditReportPacks.TabIndex = 43;
            this.ctlAddEditReportPacks.OnAdd += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditReportPacks_OnAdd);
            this.ctlAddEditReportPacks.OnEditing += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditReportPacks_OnEditing);
            this.ctlAddEditReportPacks.OnSave += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditReportPacks_OnSave);
            this.ctlAddEditReportPacks.OnCancel += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditReportPacks_OnCancel);
            this.ctlAddEditReportPacks.OnDelete += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditReportPacks_OnDelete);
            this.ctlAddEditReportPacks.OnCopy += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditReportPacks_OnCopy);
            this.ctlAddEditReportPacks.OnSelectedItemChanged += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditReportPacks_OnSelectedItemChanged);
            this.ctlAddEditReportPacks.OnCheckParentDirty += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditReportPacks_OnCheckParentDirty);
            this.ctlAddEditReportPacks.OnNoSave += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditReportPacks_OnNoSave);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(160, 100);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            this.lblTitle.Location = new System.Drawing.Point(20, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(252, 33);
            this.lblTitle.TabIndex = 75;
            this.lblTitle.Text = "Configure Report Packs";
            // 
            // ConfigureReportingPackControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblClientName);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ctlAddEditReportPacks);
            this.Controls.Add(this.panelControl3);
            this.hlpHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "ConfigureReportingPackControl";
            this.hlpHelp.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(1085, 640);
            this.Load += new System.EventHandler(this.ConfigureReportingPackControl_Load);
            this.Controls.SetChildIndex(this.pnlProgress, 0);
            this.Controls.SetChildIndex(this.panelControl3, 0);
            this.Controls.SetChildIndex(this.ctlAddEditReportPacks, 0);
            this.Controls.SetChildIndex(this.layoutControl1, 0);
            this.Controls.SetChildIndex(this.lblClientName, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.acReportPacks)).EndInit();
            this.acReportPacks.ResumeLayout(false);
            this.accReportPack1SelectedReports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstReportPack1SelectedReports)).EndInit();
            this.accReportPack2SelectedReports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstReportPack2SelectedReports)).EndInit();
            this.accReportPack3SelectedReports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstReportPack3SelectedReports)).EndInit();
            this.accReportPack4SelectedReports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstReportPack4SelectedReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.acAvailableReports)).EndInit();
            this.acAvailableReports.ResumeLayout(false);
            this.accSummaries.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstSummaries)).EndInit();
            this.accPayslips.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstPayslips)).EndInit();
            this.accAdvancedReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstAdvanced)).EndInit();
            this.accBACSSchedules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstBACS)).EndInit();
            this.accMultiPeriod.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstMultiPeriod)).EndInit();
            this.accMiscellaneous.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstMiscellaneous)).EndInit();
            this.accYearEnd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstYearEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.acReportPackSettings)).EndInit();
            this.acReportPackSettings.ResumeLayout(false);
            this.accSelectedReportSettings.ResumeLayout(false);
            this.accSelectedReportSettings.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboOutputFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCopies.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDetailLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowReportPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBACSOutput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPrinter.Properties)).EndInit();
            this.accReportPackSettings.ResumeLayout(false);
            this.accReportPackSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultSubfolders.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowZipPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZipPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZipPack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMultiDistribType.Properties)).EndInit();
            this.accEmailSettings.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailReplyTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEmailBody.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memSignature.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseClientEmailAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layReportPacksLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
