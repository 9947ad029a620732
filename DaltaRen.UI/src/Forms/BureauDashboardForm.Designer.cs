namespace DaltaRen.UI.Forms
{
    partial class BureauDashboardForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BureauDashboardForm));
            this.pnlTopPanel = new DevExpress.XtraEditors.PanelControl();
            this.picProductLogo = new DevExpress.XtraEditors.PictureEdit();
            this.cmdErrors = new DevExpress.XtraEditors.SimpleButton();
            this.cmdWarnings = new DevExpress.XtraEditors.SimpleButton();
            this.cmdTasks = new DevExpress.XtraEditors.SimpleButton();
            this.cmdBurger = new DevExpress.XtraEditors.SimpleButton();
            this.ctlPayPeriod = new DaltaRen.UI.Controls.Utility.PayPeriodControl();
            this.lblUserName = new DevExpress.XtraEditors.LabelControl();
            this.cboClientsToDisplay = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pnlLeftPanel = new DevExpress.XtraEditors.PanelControl();
            this.picCompanyLogo = new System.Windows.Forms.PictureBox();
            this.navBarMainMenu = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarBueauEfficiency = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBar_Dashboard = new DevExpress.XtraNavBar.NavBarItem();
            this.navBar_TaskList = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarClients = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBar_ClientList = new DevExpress.XtraNavBar.NavBarItem();
            this.navBar_BatchProcess = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarConfigure = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBar_BureauStructure = new DevExpress.XtraNavBar.NavBarItem();
            this.navBar_Groups = new DevExpress.XtraNavBar.NavBarItem();
            this.navBar_BatchProcessing = new DevExpress.XtraNavBar.NavBarItem();
            this.navBar_Checklist = new DevExpress.XtraNavBar.NavBarItem();
            this.navBar_Variance = new DevExpress.XtraNavBar.NavBarItem();
            this.navBar_ReportPacks = new DevExpress.XtraNavBar.NavBarItem();
            this.navBar_ClientConfig = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarAudit = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBar_TaskLog = new DevExpress.XtraNavBar.NavBarItem();
            this.navBar_ErrsWarnings = new DevExpress.XtraNavBar.NavBarItem();
            this.navBar_HMRCMessagesLog = new DevExpress.XtraNavBar.NavBarItem();
            this.navBar_ConfigAudit = new DevExpress.XtraNavBar.NavBarItem();
            this.navBar_ClientAudit = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSupport = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBar_Supporthub = new DevExpress.XtraNavBar.NavBarItem();
            this.pnlMainPanel = new DevExpress.XtraEditors.PanelControl();
            this.flyBurgerMenu = new DevExpress.Utils.FlyoutPanel();
            this.flyp = new DevExpress.Utils.FlyoutPanelControl();
            this.mnuBurger = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.mnuBurgerLandingContainer = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.rdoLanding = new DevExpress.XtraEditors.RadioGroup();
            this.mnuBurgerRefresh = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.mnuBurgerLanding = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.mnuBurgerGoToPayroll = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.mnuBurgerLogout = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.mnuBurgerClose = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.ProgressControl = new DaltaRen.UI.Controls.ProgressControl();
            this.hlpHelp = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopPanel)).BeginInit();
            this.pnlTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProductLogo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboClientsToDisplay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeftPanel)).BeginInit();
            this.pnlLeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCompanyLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarMainMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMainPanel)).BeginInit();
            this.pnlMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flyBurgerMenu)).BeginInit();
            this.flyBurgerMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flyp)).BeginInit();
            this.flyp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnuBurger)).BeginInit();
            this.mnuBurger.SuspendLayout();
            this.mnuBurgerLandingContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdoLanding.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTopPanel
            // 
            this.pnlTopPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.pnlTopPanel.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.pnlTopPanel.Appearance.Options.UseBackColor = true;
            this.pnlTopPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTopPanel.Controls.Add(this.picProductLogo);
            this.pnlTopPanel.Controls.Add(this.cmdErrors);
            this.pnlTopPanel.Controls.Add(this.cmdWarnings);
            this.pnlTopPanel.Controls.Add(this.cmdTasks);
            this.pnlTopPanel.Controls.Add(this.cmdBurger);
            this.pnlTopPanel.Controls.Add(this.ctlPayPeriod);
            this.pnlTopPanel.Controls.Add(this.lblUserName);
            this.pnlTopPanel.Controls.Add(this.cboClientsToDisplay);
            this.pnlTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopPanel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnlTopPanel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlTopPanel.Location = new System.Drawing.Point(0, 0);
            this.pnlTopPanel.Name = "pnlTopPanel";
            this.pnlTopPanel.Size = new System.Drawing.Size(1264, 70);
            this.pnlTopPanel.TabIndex = 39;
            // 
            // picProductLogo
            // 
            this.picProductLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picProductLogo.Cursor = System.Windows.Forms.Cursors.Default;
            this.picProductLogo.EditValue = ((object)(resources.GetObject("picProductLogo.EditValue")));
            this.picProductLogo.Location = new System.Drawing.Point(3, 0);
            this.picProductLogo.Name = "picProductLogo";
            this.picProductLogo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picProductLogo.Properties.Appearance.Options.UseBackColor = true;
            this.picProductLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picProductLogo.Properties.InitialImage = ((System.Drawing.Image)(resources.GetObject("picProductLogo.Properties.InitialImage")));
            this.picProductLogo.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.picProductLogo.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picProductLogo.Properties.ZoomAccelerationFactor = 1D;
            this.picProductLogo.Properties.ZoomPercent = 70D;
            this.picProductLogo.Size = new System.Drawing.Size(249, 70);
            this.picProductLogo.TabIndex = 31;
            // 
            // cmdErrors
            // 
            this.cmdErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdErrors.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdErrors.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdErrors.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdErrors.Appearance.Options.UseBackColor = true;
            this.cmdErrors.Appearance.Options.UseFont = true;
            this.cmdErrors.Appearance.Options.UseForeColor = true;
            this.cmdErrors.Appearance.Options.UseTextOptions = true;
            this.cmdErrors.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdErrors.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdErrors.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdErrors.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdErrors.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdErrors.Image = global::DaltaRen.UI.Properties.Resources._82643_errors_v1;
            this.cmdErrors.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdErrors.Location = new System.Drawing.Point(884, 10);
            this.cmdErrors.Name = "cmdErrors";
            this.cmdErrors.Size = new System.Drawing.Size(32, 54);
            this.cmdErrors.TabIndex = 78;
            this.cmdErrors.Click += new System.EventHandler(this.cmdErrors_Click);
            // 
            // cmdWarnings
            // 
            this.cmdWarnings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdWarnings.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdWarnings.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdWarnings.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdWarnings.Appearance.Options.UseBackColor = true;
            this.cmdWarnings.Appearance.Options.UseFont = true;
            this.cmdWarnings.Appearance.Options.UseForeColor = true;
            this.cmdWarnings.Appearance.Options.UseTextOptions = true;
            this.cmdWarnings.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdWarnings.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdWarnings.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdWarnings.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdWarnings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdWarnings.Image = global::DaltaRen.UI.Properties.Resources._82643_warnings_v1;
            this.cmdWarnings.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdWarnings.Location = new System.Drawing.Point(930, 10);
            this.cmdWarnings.Name = "cmdWarnings";
            this.cmdWarnings.Size = new System.Drawing.Size(32, 54);
            this.cmdWarnings.TabIndex = 77;
            this.cmdWarnings.Click += new System.EventHandler(this.cmdWarnings_Click);
            // 
            // cmdTasks
            // 
            this.cmdTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdTasks.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdTasks.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdTasks.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdTasks.Appearance.Options.UseBackColor = true;
            this.cmdTasks.Appearance.Options.UseFont = true;
            this.cmdTasks.Appearance.Options.UseForeColor = true;
            this.cmdTasks.Appearance.Options.UseTextOptions = true;
            this.cmdTasks.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdTasks.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdTasks.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdTasks.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdTasks.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdTasks.Image = global::DaltaRen.UI.Properties.Resources._82643_overdue_v2;
            this.cmdTasks.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdTasks.Location = new System.Drawing.Point(976, 10);
            this.cmdTasks.Margin = new System.Windows.Forms.Padding(0);
            this.cmdTasks.Name = "cmdTasks";
            this.cmdTasks.Size = new System.Drawing.Size(32, 54);
            this.cmdTasks.TabIndex = 76;
            this.cmdTasks.Click += new System.EventHandler(this.cmdTasks_Click);
            // 
            // cmdBurger
            // 
            this.cmdBurger.AllowFocus = false;
            this.cmdBurger.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdBurger.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdBurger.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdBurger.Appearance.Options.UseBackColor = true;
            this.cmdBurger.Appearance.Options.UseFont = true;
            this.cmdBurger.Appearance.Options.UseForeColor = true;
            this.cmdBurger.Appearance.Options.UseTextOptions = true;
            this.cmdBurger.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdBurger.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdBurger.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdBurger.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.cmdBurger.AppearanceHovered.Options.UseBackColor = true;
            this.cmdBurger.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.cmdBurger.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdBurger.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdBurger.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdBurger.Image = global::DaltaRen.UI.Properties.Resources._82643_user_options_v4;
            this.cmdBurger.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cmdBurger.Location = new System.Drawing.Point(1192, 0);
            this.cmdBurger.Name = "cmdBurger";
            this.cmdBurger.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.cmdBurger.Size = new System.Drawing.Size(72, 70);
            this.cmdBurger.TabIndex = 75;
            this.cmdBurger.Click += new System.EventHandler(this.cmdBurger_Click);
            // 
            // ctlPayPeriod
            // 
            this.ctlPayPeriod.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ctlPayPeriod.Appearance.Options.UseBackColor = true;
            this.ctlPayPeriod.AutoSize = true;
            this.ctlPayPeriod.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ctlPayPeriod.EnableRefresh = true;
            this.ctlPayPeriod.Location = new System.Drawing.Point(258, 22);
            this.ctlPayPeriod.LookAndFeel.SkinName = "Dashboard Office 2013";
            this.ctlPayPeriod.Name = "ctlPayPeriod";
            this.ctlPayPeriod.PayFrequencyString = "Monthly";
            this.ctlPayPeriod.PaymentFrequency = DaltaRen.UI.PayFrequency.Monthly;
            this.ctlPayPeriod.PayPeriod = 7;
            this.ctlPayPeriod.Size = new System.Drawing.Size(311, 46);
            this.ctlPayPeriod.TabIndex = 73;
            this.ctlPayPeriod.TaxYearEnd = 2017;
            this.ctlPayPeriod.TaxYearStart = 2016;
            this.ctlPayPeriod.WarnFuturePeriodSelected = false;
            this.ctlPayPeriod.SelectedPeriodChanged += new System.EventHandler(this.ctlPayPeriod_SelectedPeriodChanged);
            // 
            // lblUserName
            // 
            this.lblUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUserName.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblUserName.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblUserName.Appearance.Options.UseFont = true;
            this.lblUserName.Appearance.Options.UseForeColor = true;
            this.lblUserName.Location = new System.Drawing.Point(1038, 16);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(83, 18);
            this.lblUserName.TabIndex = 70;
            this.lblUserName.Text = "A. N. Other";
            // 
            // cboClientsToDisplay
            // 
            this.cboClientsToDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboClientsToDisplay.EditValue = "";
            this.cboClientsToDisplay.Location = new System.Drawing.Point(1038, 40);
            this.cboClientsToDisplay.Name = "cboClientsToDisplay";
            this.cboClientsToDisplay.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cboClientsToDisplay.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.cboClientsToDisplay.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.cboClientsToDisplay.Properties.Appearance.Options.UseBackColor = true;
            this.cboClientsToDisplay.Properties.Appearance.Options.UseFont = true;
            this.cboClientsToDisplay.Properties.Appearance.Options.UseForeColor = true;
            this.cboClientsToDisplay.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.cboClientsToDisplay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboClientsToDisplay.Properties.Items.AddRange(new object[] {
            "My Clients",
            "",
            "Annas Team",
            "Annas Clients",
            "",
            "Joanne\' Team",
            "Joanne\' Clients",
            "Paula Smith Clients",
            "Karen Jones Clients",
            "",
            "Helens Clients",
            "",
            "All Clients"});
            this.cboClientsToDisplay.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboClientsToDisplay.Size = new System.Drawing.Size(144, 24);
            this.cboClientsToDisplay.TabIndex = 33;
            this.cboClientsToDisplay.SelectedIndexChanged += new System.EventHandler(this.cboClientsToDisplay_SelectedIndexChanged);
            this.cboClientsToDisplay.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cboClientsToDisplay_QueryPopUp);
            // 
            // pnlLeftPanel
            // 
            this.pnlLeftPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.pnlLeftPanel.Appearance.Options.UseBackColor = true;
            this.pnlLeftPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlLeftPanel.Controls.Add(this.picCompanyLogo);
            this.pnlLeftPanel.Controls.Add(this.navBarMainMenu);
            this.pnlLeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftPanel.Location = new System.Drawing.Point(0, 70);
            this.pnlLeftPanel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.pnlLeftPanel.Name = "pnlLeftPanel";
            this.pnlLeftPanel.Size = new System.Drawing.Size(258, 585);
            this.pnlLeftPanel.TabIndex = 40;
            // 
            // picCompanyLogo
            // 
            this.picCompanyLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picCompanyLogo.Image = global::DaltaRen.UI.Properties.Resources._82643_brarozo_v1;
            this.picCompanyLogo.Location = new System.Drawing.Point(3, 522);
            this.picCompanyLogo.Name = "picCompanyLogo";
            this.picCompanyLogo.Size = new System.Drawing.Size(190, 60);
            this.picCompanyLogo.TabIndex = 31;
            this.picCompanyLogo.TabStop = false;
            // 
            // navBarMainMenu
            // 
            this.navBarMainMenu.ActiveGroup = this.navBarBueauEfficiency;
            this.navBarMainMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.navBarMainMenu.Appearance.Background.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.navBarMainMenu.Appearance.Background.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.navBarMainMenu.Appearance.Background.Options.UseBackColor = true;
            this.navBarMainMenu.Appearance.GroupBackground.Font = new System.Drawing.Font("Tahoma", 12F);
            this.navBarMainMenu.Appearance.GroupBackground.Options.UseFont = true;
            this.navBarMainMenu.Appearance.GroupHeader.Font = new System.Drawing.Font("Tahoma", 14F);
            this.navBarMainMenu.Appearance.GroupHeader.ForeColor = System.Drawing.Color.White;
            this.navBarMainMenu.Appearance.GroupHeader.Options.UseFont = true;
            this.navBarMainMenu.Appearance.GroupHeader.Options.UseForeColor = true;
            this.navBarMainMenu.Appearance.GroupHeader.Options.UseImage = true;
            this.navBarMainMenu.Appearance.GroupHeader.Options.UseTextOptions = true;
            this.navBarMainMenu.Appearance.GroupHeaderActive.Font = new System.Drawing.Font("Tahoma", 14F);
            this.navBarMainMenu.Appearance.GroupHeaderActive.Options.UseFont = true;
            this.navBarMainMenu.Appearance.GroupHeaderHotTracked.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarMainMenu.Appearance.GroupHeaderHotTracked.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarMainMenu.Appearance.GroupHeaderHotTracked.Font = new System.Drawing.Font("Tahoma", 14F);
            this.navBarMainMenu.Appearance.GroupHeaderHotTracked.Options.UseBackColor = true;
            this.navBarMainMenu.Appearance.GroupHeaderHotTracked.Options.UseFont = true;
            this.navBarMainMenu.Appearance.GroupHeaderPressed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarMainMenu.Appearance.GroupHeaderPressed.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarMainMenu.Appearance.GroupHeaderPressed.Font = new System.Drawing.Font("Tahoma", 14F);
            this.navBarMainMenu.Appearance.GroupHeaderPressed.Options.UseBackColor = true;
            this.navBarMainMenu.Appearance.GroupHeaderPressed.Options.UseFont = true;
            this.navBarMainMenu.Appearance.Item.Font = new System.Drawing.Font("Tahoma", 12F);
            this.navBarMainMenu.Appearance.Item.ForeColor = System.Drawing.Color.Gainsboro;
            this.navBarMainMenu.Appearance.Item.Options.UseFont = true;
            this.navBarMainMenu.Appearance.Item.Options.UseForeColor = true;
            this.navBarMainMenu.Appearance.ItemActive.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.navBarMainMenu.Appearance.ItemActive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.navBarMainMenu.Appearance.ItemActive.Options.UseFont = true;
            this.navBarMainMenu.Appearance.ItemActive.Options.UseForeColor = true;
            this.navBarMainMenu.Appearance.ItemDisabled.Font = new System.Drawing.Font("Tahoma", 12F);
            this.navBarMainMenu.Appearance.ItemDisabled.ForeColor = System.Drawing.Color.White;
            this.navBarMainMenu.Appearance.ItemDisabled.Options.UseFont = true;
            this.navBarMainMenu.Appearance.ItemDisabled.Options.UseForeColor = true;
            this.navBarMainMenu.Appearance.ItemHotTracked.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.navBarMainMenu.Appearance.ItemHotTracked.ForeColor = System.Drawing.Color.White;
            this.navBarMainMenu.Appearance.ItemHotTracked.Options.UseFont = true;
            this.navBarMainMenu.Appearance.ItemHotTracked.Options.UseForeColor = true;
            this.navBarMainMenu.Appearance.ItemPressed.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.navBarMainMenu.Appearance.ItemPressed.ForeColor = System.Drawing.Color.White;
            this.navBarMainMenu.Appearance.ItemPressed.Options.UseFont = true;
            this.navBarMainMenu.Appearance.ItemPressed.Options.UseForeColor = true;
            this.navBarMainMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.navBarMainMenu.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.navBarMainMenu.ExplorerBarGroupInterval = 10;
            this.navBarMainMenu.ExplorerBarGroupOuterIndent = 10;
            this.navBarMainMenu.ExplorerBarStretchLastGroup = true;
            this.navBarMainMenu.ForeColor = System.Drawing.Color.White;
            this.navBarMainMenu.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarBueauEfficiency,
            this.navBarClients,
            this.navBarConfigure,
            this.navBarAudit,
            this.navBarSupport});
            this.navBarMainMenu.HotTrackedGroupCursor = System.Windows.Forms.Cursors.Hand;
            this.navBarMainMenu.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBar_Dashboard,
            this.navBar_TaskList,
            this.navBar_BureauStructure,
            this.navBar_Groups,
            this.navBar_BatchProcessing,
            this.navBar_Checklist,
            this.navBar_Variance,
            this.navBar_ReportPacks,
            this.navBar_ClientList,
            this.navBar_BatchProcess,
            this.navBar_ClientConfig,
            this.navBar_TaskLog,
            this.navBar_Supporthub,
            this.navBar_ErrsWarnings,
            this.navBar_ConfigAudit,
            this.navBar_ClientAudit,
            this.navBar_HMRCMessagesLog});
            this.navBarMainMenu.LinkSelectionMode = DevExpress.XtraNavBar.LinkSelectionModeType.OneInGroup;
            this.navBarMainMenu.Location = new System.Drawing.Point(3, 0);
            this.navBarMainMenu.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.navBarMainMenu.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.navBarMainMenu.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.navBarMainMenu.LookAndFeel.UseDefaultLookAndFeel = false;
            this.navBarMainMenu.Name = "navBarMainMenu";
            this.navBarMainMenu.OptionsNavPane.ExpandedWidth = 252;
            this.navBarMainMenu.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.ExplorerBar;
            this.navBarMainMenu.Size = new System.Drawing.Size(252, 505);
            this.navBarMainMenu.SkinExplorerBarViewScrollStyle = DevExpress.XtraNavBar.SkinExplorerBarViewScrollStyle.ScrollButtons;
            this.navBarMainMenu.TabIndex = 30;
            this.navBarMainMenu.View = new DevExpress.XtraNavBar.ViewInfo.ExplorerBarViewInfoRegistrator();
            this.navBarMainMenu.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarMainMenu_LinkClicked);
            this.navBarMainMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.navBarMainMenu_MouseDown);
            // 
            // navBarBueauEfficiency
            // 
            this.navBarBueauEfficiency.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarBueauEfficiency.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarBueauEfficiency.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarBueauEfficiency.Appearance.Options.UseBackColor = true;
            this.navBarBueauEfficiency.Appearance.Options.UseBorderColor = true;
            this.navBarBueauEfficiency.AppearanceBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.navBarBueauEfficiency.AppearanceBackground.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.navBarBueauEfficiency.AppearanceBackground.Options.UseBackColor = true;
            this.navBarBueauEfficiency.AppearanceBackground.Options.UseBorderColor = true;
            this.navBarBueauEfficiency.Caption = "Dashboard";
            this.navBarBueauEfficiency.Expanded = true;
            this.navBarBueauEfficiency.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.navBarBueauEfficiency.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_Dashboard),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_TaskList)});
            this.navBarBueauEfficiency.LargeImage = global::DaltaRen.UI.Properties.Resources._82643_Dashboard_v1;
            this.navBarBueauEfficiency.LargeImageIndex = 5;
            this.navBarBueauEfficiency.Name = "navBarBueauEfficiency";
            this.navBarBueauEfficiency.SmallImageIndex = 5;
            // 
            // navBar_Dashboard
            // 
            this.navBar_Dashboard.Caption = "Status";
            this.navBar_Dashboard.Name = "navBar_Dashboard";
            this.navBar_Dashboard.SmallImage = global::DaltaRen.UI.Properties.Resources._82643_status_v1_0_5x_png;
            this.navBar_Dashboard.Tag = "Dashboard";
            // 
            // navBar_TaskList
            // 
            this.navBar_TaskList.Caption = "Task List";
            this.navBar_TaskList.Name = "navBar_TaskList";
            this.navBar_TaskList.SmallImage = global::DaltaRen.UI.Properties.Resources._82643_task_list_v2_0_5x_png;
            this.navBar_TaskList.Tag = "TaskList";
            // 
            // navBarClients
            // 
            this.navBarClients.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarClients.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarClients.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarClients.Appearance.Options.UseBackColor = true;
            this.navBarClients.Appearance.Options.UseBorderColor = true;
            this.navBarClients.AppearanceBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.navBarClients.AppearanceBackground.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.navBarClients.AppearanceBackground.Options.UseBackColor = true;
            this.navBarClients.AppearanceBackground.Options.UseBorderColor = true;
            this.navBarClients.Caption = "Clients";
            this.navBarClients.Expanded = true;
            this.navBarClients.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.navBarClients.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_ClientList),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_BatchProcess)});
            this.navBarClients.LargeImage = global::DaltaRen.UI.Properties.Resources._82643_clients_v1;
            this.navBarClients.Name = "navBarClients";
            // 
            // navBar_ClientList
            // 
            this.navBar_ClientList.Caption = "Client List";
            this.navBar_ClientList.Name = "navBar_ClientList";
            this.navBar_ClientList.SmallImage = global::DaltaRen.UI.Properties.Resources._82643_client_list_v2_0_5x_png;
            this.navBar_ClientList.Tag = "ClientList";
            // 
            // navBar_BatchProcess
            // 
            this.navBar_BatchProcess.Caption = "Batch Processing";
            this.navBar_BatchProcess.Name = "navBar_BatchProcess";
            this.navBar_BatchProcess.SmallImage = global::DaltaRen.UI.Properties.Resources._82643_batch_process_v1_0_5x;
            this.navBar_BatchProcess.Tag = "ClientBatchProcessing";
            // 
            // navBarConfigure
            // 
            this.navBarConfigure.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarConfigure.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarConfigure.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarConfigure.Appearance.Options.UseBackColor = true;
            this.navBarConfigure.Appearance.Options.UseBorderColor = true;
            this.navBarConfigure.AppearanceBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.navBarConfigure.AppearanceBackground.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.navBarConfigure.AppearanceBackground.Options.UseBackColor = true;
            this.navBarConfigure.AppearanceBackground.Options.UseBorderColor = true;
            this.navBarConfigure.Caption = "Configure";
            this.navBarConfigure.Expanded = true;
            this.navBarConfigure.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Small;
            this.navBarConfigure.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.navBarConfigure.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_BureauStructure),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_Groups),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_BatchProcessing),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_Checklist),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_Variance),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_ReportPacks),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_ClientConfig)});
            this.navBarConfigure.LargeImage = global::DaltaRen.UI.Properties.Resources._82643_configure_v2;
            this.navBarConfigure.LargeImageIndex = 6;
            this.navBarConfigure.Name = "navBarConfigure";
            this.navBarConfigure.SmallImageIndex = 6;
            // 
            // navBar_BureauStructure
            // 
            this.navBar_BureauStructure.Caption = "Bureau Structure";
            this.navBar_BureauStructure.Name = "navBar_BureauStructure";
            this.navBar_BureauStructure.SmallImage = global::DaltaRen.UI.Properties.Resources._82643_bureau_structure_v1_0_5x_png;
            this.navBar_BureauStructure.Tag = "ConfigureBureauStructure";
            // 
            // navBar_Groups
            // 
            this.navBar_Groups.Caption = "Groups";
            this.navBar_Groups.Name = "navBar_Groups";
            this.navBar_Groups.SmallImage = global::DaltaRen.UI.Properties.Resources._82643_groups_v3_0_5x_png;
            this.navBar_Groups.Tag = "ConfigureGroups";
            // 
            // navBar_BatchProcessing
            // 
            this.navBar_BatchProcessing.Caption = "Batch Processes";
            this.navBar_BatchProcessing.Name = "navBar_BatchProcessing";
            this.navBar_BatchProcessing.SmallImage = global::DaltaRen.UI.Properties.Resources._82643_batch_processing_v3_0_5x_png;
            this.navBar_BatchProcessing.Tag = "ConfigureBatchProcessing";
            // 
            // navBar_Checklist
            // 
            this.navBar_Checklist.Caption = "Checklist";
            this.navBar_Checklist.Name = "navBar_Checklist";
            this.navBar_Checklist.SmallImage = global::DaltaRen.UI.Properties.Resources._82643_checklist_v2_0_5x_png;
            this.navBar_Checklist.Tag = "ConfigureChecklist";
            // 
            // navBar_Variance
            // 
            this.navBar_Variance.Caption = "Variance";
            this.navBar_Variance.Name = "navBar_Variance";
            this.navBar_Variance.SmallImage = global::DaltaRen.UI.Properties.Resources._82643_variance_v1_0_5x_png;
            this.navBar_Variance.Tag = "ConfigureVariance";
            // 
            // navBar_ReportPacks
            // 
            this.navBar_ReportPacks.Caption = "Report Packs";
            this.navBar_ReportPacks.Name = "navBar_ReportPacks";
            this.navBar_ReportPacks.SmallImage = global::DaltaRen.UI.Properties.Resources._82643_report_packs_v5_0_5x_png;
            this.navBar_ReportPacks.Tag = "ConfigureReportPacks";
            // 
            // navBar_ClientConfig
            // 
            this.navBar_ClientConfig.Caption = "Client Config";
            this.navBar_ClientConfig.Name = "navBar_ClientConfig";
            this.navBar_ClientConfig.SmallImage = global::DaltaRen.UI.Properties.Resources._82643_client_config_v3_0_5x_png;
            this.navBar_ClientConfig.Tag = "ConfigureClientConfig";
            // 
            // navBarAudit
            // 
            this.navBarAudit.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarAudit.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarAudit.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarAudit.Appearance.Options.UseBackColor = true;
            this.navBarAudit.Appearance.Options.UseBorderColor = true;
            this.navBarAudit.AppearanceBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.navBarAudit.AppearanceBackground.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.navBarAudit.AppearanceBackground.Options.UseBackColor = true;
            this.navBarAudit.AppearanceBackground.Options.UseBorderColor = true;
            this.navBarAudit.Caption = "Audit";
            this.navBarAudit.Expanded = true;
            this.navBarAudit.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Small;
            this.navBarAudit.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.navBarAudit.Hint = "Deleted Group hint";
            this.navBarAudit.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_TaskLog),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_ErrsWarnings),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_HMRCMessagesLog),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_ConfigAudit),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_ClientAudit)});
            this.navBarAudit.LargeImage = global::DaltaRen.UI.Properties.Resources._82643_audit_v3;
            this.navBarAudit.LargeImageIndex = 3;
            this.navBarAudit.Name = "navBarAudit";
            this.navBarAudit.SelectedLinkIndex = 2;
            this.navBarAudit.SmallImageIndex = 3;
            this.navBarAudit.Tag = "Audit";
            // 
            // navBar_TaskLog
            // 
            this.navBar_TaskLog.Caption = "Task Log";
            this.navBar_TaskLog.Name = "navBar_TaskLog";
            this.navBar_TaskLog.SmallImage = global::DaltaRen.UI.Properties.Resources._82643_task_log_v1_0_5x_png;
            this.navBar_TaskLog.Tag = "TaskLog";
            // 
            // navBar_ErrsWarnings
            // 
            this.navBar_ErrsWarnings.Caption = "Errors & Warnings Log";
            this.navBar_ErrsWarnings.Name = "navBar_ErrsWarnings";
            this.navBar_ErrsWarnings.SmallImage = global::DaltaRen.UI.Properties.Resources._82643_errors_warnings_log_v1_0_5x_png;
            this.navBar_ErrsWarnings.Tag = "ErrorsWarnings";
            // 
            // navBar_HMRCMessagesLog
            // 
            this.navBar_HMRCMessagesLog.Caption = "HMRC Messages Log";
            this.navBar_HMRCMessagesLog.Name = "navBar_HMRCMessagesLog";
            this.navBar_HMRCMessagesLog.SmallImage = global::DaltaRen.UI.Properties.Resources.hmrc_message_log_16x16;
            this.navBar_HMRCMessagesLog.Tag = "HMRCMessagesLog";
            // 
            // navBar_ConfigAudit
            // 
            this.navBar_ConfigAudit.Caption = "Config Audit";
            this.navBar_ConfigAudit.Name = "navBar_ConfigAudit";
            this.navBar_ConfigAudit.SmallImage = global::DaltaRen.UI.Properties.Resources.config_audit_16x16;
            this.navBar_ConfigAudit.Tag = "ConfigAudit";
            // 
            // navBar_ClientAudit
            // 
            this.navBar_ClientAudit.Caption = "Client Audit";
            this.navBar_ClientAudit.Name = "navBar_ClientAudit";
            this.navBar_ClientAudit.SmallImage = global::DaltaRen.UI.Properties.Resources.client_audit_16x16;
            this.navBar_ClientAudit.Tag = "ClientAudit";
            // 
            // navBarSupport
            // 
            this.navBarSupport.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarSupport.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarSupport.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(72)))), ((int)(((byte)(120)))));
            this.navBarSupport.Appearance.Options.UseBackColor = true;
            this.navBarSupport.Appearance.Options.UseBorderColor = true;
            this.navBarSupport.AppearanceBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.navBarSupport.AppearanceBackground.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.navBarSupport.AppearanceBackground.Options.UseBackColor = true;
            this.navBarSupport.AppearanceBackground.Options.UseBorderColor = true;
            this.navBarSupport.Caption = "Support";
            this.navBarSupport.Expanded = true;
            this.navBarSupport.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.navBarSupport.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBar_Supporthub)});
            this.navBarSupport.LargeImage = global::DaltaRen.UI.Properties.Resources._82643_support_v1;
            this.navBarSupport.Name = "navBarSupport";
            this.navBarSupport.Tag = "Support";
            // 
            // navBar_Supporthub
            // 
            this.navBar_Supporthub.Caption = "Support Hub";
            this.navBar_Supporthub.Name = "navBar_Supporthub";
            this.navBar_Supporthub.SmallImage = global::DaltaRen.UI.Properties.Resources._82643_support_hub_v2_0_5x_png;
            this.navBar_Supporthub.Tag = "SupportHub";
            // 
            // pnlMainPanel
            // 
            this.pnlMainPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlMainPanel.Appearance.Options.UseBackColor = true;
            this.pnlMainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMainPanel.Controls.Add(this.flyBurgerMenu);
            this.pnlMainPanel.Controls.Add(this.ProgressControl);
            this.pnlMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainPanel.Location = new System.Drawing.Point(258, 70);
            this.pnlMainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMainPanel.Name = "pnlMainPanel";
            this.pnlMainPanel.Size = new System.Drawing.Size(1006, 585);
            this.pnlMainPanel.TabIndex = 41;
            // 
            // flyBurgerMenu
            // 
            this.flyBurgerMenu.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.flyBurgerMenu.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flyBurgerMenu.Appearance.ForeColor = System.Drawing.Color.White;
            this.flyBurgerMenu.Appearance.Options.UseBackColor = true;
            this.flyBurgerMenu.Appearance.Options.UseFont = true;
            this.flyBurgerMenu.Appearance.Options.UseForeColor = true;
            this.flyBurgerMenu.Controls.Add(this.flyp);
            this.flyBurgerMenu.Location = new System.Drawing.Point(784, 0);
            this.flyBurgerMenu.Name = "flyBurgerMenu";
            this.flyBurgerMenu.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.TopRight;
            this.flyBurgerMenu.OptionsBeakPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.flyBurgerMenu.OwnerControl = this.pnlMainPanel;
            this.flyBurgerMenu.Size = new System.Drawing.Size(222, 609);
            this.flyBurgerMenu.TabIndex = 7;
            // 
            // flyp
            // 
            this.flyp.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(63)))), ((int)(((byte)(72)))));
            this.flyp.Appearance.Options.UseBackColor = true;
            this.flyp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.flyp.Controls.Add(this.mnuBurger);
            this.flyp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flyp.FlyoutPanel = null;
            this.flyp.Location = new System.Drawing.Point(0, 0);
            this.flyp.Name = "flyp";
            this.flyp.Size = new System.Drawing.Size(222, 609);
            this.flyp.TabIndex = 2;
            // 
            // mnuBurger
            // 
            this.mnuBurger.Appearance.AccordionControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.mnuBurger.Appearance.AccordionControl.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.mnuBurger.Appearance.AccordionControl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.mnuBurger.Appearance.AccordionControl.ForeColor = System.Drawing.Color.White;
            this.mnuBurger.Appearance.AccordionControl.Options.UseBackColor = true;
            this.mnuBurger.Appearance.AccordionControl.Options.UseBorderColor = true;
            this.mnuBurger.Appearance.AccordionControl.Options.UseForeColor = true;
            this.mnuBurger.Appearance.Item.Disabled.Font = new System.Drawing.Font("Tahoma", 12F);
            this.mnuBurger.Appearance.Item.Disabled.Options.UseFont = true;
            this.mnuBurger.Appearance.Item.Hovered.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.mnuBurger.Appearance.Item.Hovered.ForeColor = System.Drawing.Color.White;
            this.mnuBurger.Appearance.Item.Hovered.Options.UseFont = true;
            this.mnuBurger.Appearance.Item.Hovered.Options.UseForeColor = true;
            this.mnuBurger.Appearance.Item.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.mnuBurger.Appearance.Item.Normal.ForeColor = System.Drawing.Color.White;
            this.mnuBurger.Appearance.Item.Normal.Options.UseFont = true;
            this.mnuBurger.Appearance.Item.Normal.Options.UseForeColor = true;
            this.mnuBurger.Appearance.Item.Pressed.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.mnuBurger.Appearance.Item.Pressed.ForeColor = System.Drawing.Color.White;
            this.mnuBurger.Appearance.Item.Pressed.Options.UseFont = true;
            this.mnuBurger.Appearance.Item.Pressed.Options.UseForeColor = true;
            this.mnuBurger.Appearance.ItemWithContainer.Hovered.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.mnuBurger.Appearance.ItemWithContainer.Hovered.ForeColor = System.Drawing.Color.White;
            this.mnuBurger.Appearance.ItemWithContainer.Hovered.Options.UseFont = true;
            this.mnuBurger.Appearance.ItemWithContainer.Hovered.Options.UseForeColor = true;
            this.mnuBurger.Appearance.ItemWithContainer.Normal.ForeColor = System.Drawing.Color.White;
            this.mnuBurger.Appearance.ItemWithContainer.Normal.Options.UseForeColor = true;
            this.mnuBurger.Appearance.ItemWithContainer.Pressed.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.mnuBurger.Appearance.ItemWithContainer.Pressed.ForeColor = System.Drawing.Color.White;
            this.mnuBurger.Appearance.ItemWithContainer.Pressed.Options.UseFont = true;
            this.mnuBurger.Appearance.ItemWithContainer.Pressed.Options.UseForeColor = true;
            this.mnuBurger.Controls.Add(this.mnuBurgerLandingContainer);
            this.mnuBurger.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mnuBurger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnuBurger.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.mnuBurgerRefresh,
            this.mnuBurgerLanding,
            this.mnuBurgerGoToPayroll,
            this.mnuBurgerLogout,
            this.mnuBurgerClose});
            this.mnuBurger.Location = new System.Drawing.Point(0, 0);
            this.mnuBurger.LookAndFeel.SkinName = "Seven Classic";
            this.mnuBurger.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mnuBurger.Name = "mnuBurger";
            this.mnuBurger.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.TouchInertiaAnimated;
            this.mnuBurger.Size = new System.Drawing.Size(222, 609);
            this.mnuBurger.TabIndex = 0;
            this.mnuBurger.Text = "mnuBurger";
            // 
            // mnuBurgerLandingContainer
            // 
            this.mnuBurgerLandingContainer.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.mnuBurgerLandingContainer.Appearance.Options.UseBackColor = true;
            this.mnuBurgerLandingContainer.Controls.Add(this.rdoLanding);
            this.mnuBurgerLandingContainer.Name = "mnuBurgerLandingContainer";
            this.mnuBurgerLandingContainer.Size = new System.Drawing.Size(222, 76);
            this.mnuBurgerLandingContainer.TabIndex = 1;
            // 
            // rdoLanding
            // 
            this.rdoLanding.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdoLanding.BackgroundImage")));
            this.rdoLanding.Dock = System.Windows.Forms.DockStyle.Right;
            this.rdoLanding.EditValue = 1;
            this.rdoLanding.Location = new System.Drawing.Point(34, 0);
            this.rdoLanding.Name = "rdoLanding";
            this.rdoLanding.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rdoLanding.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.rdoLanding.Properties.Appearance.Options.UseBackColor = true;
            this.rdoLanding.Properties.Appearance.Options.UseForeColor = true;
            this.rdoLanding.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdoLanding.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "         Status"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "         Task List")});
            this.rdoLanding.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Column;
            this.rdoLanding.Size = new System.Drawing.Size(188, 76);
            this.rdoLanding.TabIndex = 0;
            this.rdoLanding.SelectedIndexChanged += new System.EventHandler(this.rdoLanding_SelectedIndexChanged);
            // 
            // mnuBurgerRefresh
            // 
            this.mnuBurgerRefresh.ImageOptions.Image = global::DaltaRen.UI.Properties.Resources._82643_refresh_v2;
            this.mnuBurgerRefresh.ImageOptions.ImageLayoutMode = DevExpress.XtraBars.Navigation.ImageLayoutMode.TopLeft;
            this.mnuBurgerRefresh.Name = "mnuBurgerRefresh";
            this.mnuBurgerRefresh.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.mnuBurgerRefresh.Text = "  Refresh";
            this.mnuBurgerRefresh.Click += new System.EventHandler(this.mnuBurgerRefresh_Click);
            // 
            // mnuBurgerLanding
            // 
            this.mnuBurgerLanding.ContentContainer = this.mnuBurgerLandingContainer;
            this.mnuBurgerLanding.Expanded = true;
            this.mnuBurgerLanding.ImageOptions.Image = global::DaltaRen.UI.Properties.Resources._82643_my_landing_page_v2;
            this.mnuBurgerLanding.ImageOptions.ImageLayoutMode = DevExpress.XtraBars.Navigation.ImageLayoutMode.TopLeft;
            this.mnuBurgerLanding.Name = "mnuBurgerLanding";
            this.mnuBurgerLanding.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.mnuBurgerLanding.Tag = "Landing";
            this.mnuBurgerLanding.Text = "  My Landing Page";
            // 
            // mnuBurgerGoToPayroll
            // 
            this.mnuBurgerGoToPayroll.ImageOptions.Image = global::DaltaRen.UI.Properties.Resources._82643_go_to_payroll_v2;
            this.mnuBurgerGoToPayroll.ImageOptions.ImageLayoutMode = DevExpress.XtraBars.Navigation.ImageLayoutMode.TopLeft;
            this.mnuBurgerGoToPayroll.Name = "mnuBurgerGoToPayroll";
            this.mnuBurgerGoToPayroll.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.mnuBurgerGoToPayroll.Text = "  Go to Payroll";
            this.mnuBurgerGoToPayroll.Click += new System.EventHandler(this.mnuBurgerGoToPayroll_Click);
            // 
            // mnuBurgerLogout
            // 
            this.mnuBurgerLogout.ImageOptions.Image = global::DaltaRen.UI.Properties.Resources._82643_logout_v2;
            this.mnuBurgerLogout.ImageOptions.ImageLayoutMode = DevExpress.XtraBars.Navigation.ImageLayoutMode.TopLeft;
            this.mnuBurgerLogout.Name = "mnuBurgerLogout";
            this.mnuBurgerLogout.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.mnuBurgerLogout.Tag = "Logout";
            this.mnuBurgerLogout.Text = "  Logout";
            this.mnuBurgerLogout.Click += new System.EventHandler(this.mnuBurgerLogout_Click);
            // 
            // mnuBurgerClose
            // 
            this.mnuBurgerClose.Appearance.Hovered.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.mnuBurgerClose.Appearance.Hovered.ForeColor = System.Drawing.Color.White;
            this.mnuBurgerClose.Appearance.Hovered.Options.UseFont = true;
            this.mnuBurgerClose.Appearance.Hovered.Options.UseForeColor = true;
            this.mnuBurgerClose.Appearance.Hovered.Options.UseTextOptions = true;
            this.mnuBurgerClose.Appearance.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mnuBurgerClose.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 9F);
            this.mnuBurgerClose.Appearance.Normal.ForeColor = System.Drawing.Color.White;
            this.mnuBurgerClose.Appearance.Normal.Options.UseFont = true;
            this.mnuBurgerClose.Appearance.Normal.Options.UseForeColor = true;
            this.mnuBurgerClose.Appearance.Normal.Options.UseTextOptions = true;
            this.mnuBurgerClose.Appearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mnuBurgerClose.Appearance.Pressed.Font = new System.Drawing.Font("Tahoma", 9F);
            this.mnuBurgerClose.Appearance.Pressed.ForeColor = System.Drawing.Color.White;
            this.mnuBurgerClose.Appearance.Pressed.Options.UseFont = true;
            this.mnuBurgerClose.Appearance.Pressed.Options.UseForeColor = true;
            this.mnuBurgerClose.Appearance.Pressed.Options.UseTextOptions = true;
            this.mnuBurgerClose.Appearance.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mnuBurgerClose.HeaderTemplate.AddRange(new DevExpress.XtraBars.Navigation.HeaderElementInfo[] {
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Text),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Image),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.HeaderControl),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.ContextButtons, DevExpress.XtraBars.Navigation.HeaderElementAlignment.Right)});
            this.mnuBurgerClose.Name = "mnuBurgerClose";
            this.mnuBurgerClose.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.mnuBurgerClose.Text = "Close Menu";
            this.mnuBurgerClose.Click += new System.EventHandler(this.mnuBurgerClose_Click);
            // 
            // ProgressControl
            // 
            this.ProgressControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProgressControl.IsBusy = false;
            this.ProgressControl.IsDirty = false;
            this.ProgressControl.Location = new System.Drawing.Point(0, 0);
            this.ProgressControl.Name = "ProgressControl";
            this.ProgressControl.Size = new System.Drawing.Size(1006, 585);
            this.ProgressControl.TabIndex = 0;
            // 
            // BureauDashboardForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.Black;
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 655);
            this.Controls.Add(this.pnlMainPanel);
            this.Controls.Add(this.pnlLeftPanel);
            this.Controls.Add(this.pnlTopPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1272, 639);
            this.Name = "BureauDashboardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bureau Dashboard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BureauDashboardForm_FormClosing);
            this.Load += new System.EventHandler(this.BureauDashboardForm_Load);
            this.VisibleChanged += new System.EventHandler(this.BureauDashboardForm_VisibleChanged);
            this.Resize += new System.EventHandler(this.BureauDashboardForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopPanel)).EndInit();
            this.pnlTopPanel.ResumeLayout(false);
            this.pnlTopPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProductLogo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboClientsToDisplay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeftPanel)).EndInit();
            this.pnlLeftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCompanyLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarMainMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMainPanel)).EndInit();
            this.pnlMainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flyBurgerMenu)).EndInit();
            this.flyBurgerMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flyp)).EndInit();
            this.flyp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnuBurger)).EndInit();
            this.mnuBurger.ResumeLayout(false);
            this.mnuBurgerLandingContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdoLanding.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblUserName;
        private DevExpress.XtraEditors.PanelControl pnlTopPanel;
        private DevExpress.XtraEditors.PanelControl pnlLeftPanel;
        private DevExpress.XtraEditors.PanelControl pnlMainPanel;
        private DevExpress.XtraNavBar.NavBarControl navBarMainMenu;
        private DevExpress.XtraNavBar.NavBarGroup navBarBueauEfficiency;
        private DevExpress.XtraNavBar.NavBarItem navBar_Dashboard;
        private DevExpress.XtraNavBar.NavBarItem navBar_TaskList;
        private DevExpress.XtraNavBar.NavBarGroup navBarClients;
        private DevExpress.XtraNavBar.NavBarItem navBar_ClientList;
        private DevExpress.XtraNavBar.NavBarItem navBar_BatchProcess;
        private DevExpress.XtraNavBar.NavBarGroup navBarConfigure;
        private DevExpress.XtraNavBar.NavBarItem navBar_BureauStructure;
        private DevExpress.XtraNavBar.NavBarItem navBar_Groups;
        private DevExpress.XtraNavBar.NavBarItem navBar_BatchProcessing;
        private DevExpress.XtraNavBar.NavBarItem navBar_Checklist;
        private DevExpress.XtraNavBar.NavBarItem navBar_Variance;
        private DevExpress.XtraNavBar.NavBarItem navBar_ReportPacks;
        private DevExpress.XtraNavBar.NavBarGroup navBarAudit;
        private DevExpress.XtraNavBar.NavBarGroup navBarSupport;
        private DevExpress.XtraNavBar.NavBarItem navBar_ClientConfig;
        private DevExpress.XtraNavBar.NavBarItem navBar_TaskLog;
        private DevExpress.XtraNavBar.NavBarItem navBar_Supporthub;
        private DevExpress.XtraEditors.ComboBoxEdit cboClientsToDisplay;
        private Controls.Utility.PayPeriodControl ctlPayPeriod;
        private Controls.ProgressControl ProgressControl;
        private DevExpress.XtraNavBar.NavBarItem navBar_ErrsWarnings;
        private DevExpress.XtraEditors.SimpleButton cmdTasks;
        private DevExpress.XtraEditors.SimpleButton cmdErrors;
        private DevExpress.XtraEditors.SimpleButton cmdWarnings;
        private DevExpress.XtraEditors.SimpleButton cmdBurger;
        private DevExpress.Utils.FlyoutPanel flyBurgerMenu;
        private DevExpress.Utils.FlyoutPanelControl flyp;
        private DevExpress.XtraBars.Navigation.AccordionControl mnuBurger;
        private DevExpress.XtraBars.Navigation.AccordionControlElement mnuBurgerRefresh;
        private DevExpress.XtraBars.Navigation.AccordionControlElement mnuBurgerLogout;
        private DevExpress.XtraBars.Navigation.AccordionControlElement mnuBurgerGoToPayroll;
        private DevExpress.XtraBars.Navigation.AccordionControlElement mnuBurgerLanding;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer mnuBurgerLandingContainer;
        private DevExpress.XtraEditors.RadioGroup rdoLanding;
        private DevExpress.XtraEditors.PictureEdit picProductLogo;
        private System.Windows.Forms.PictureBox picCompanyLogo;
        private DevExpress.XtraBars.Navigation.AccordionControlElement mnuBurgerClose;
        private System.Windows.Forms.HelpProvider hlpHelp;
        private DevExpress.XtraNavBar.NavBarItem navBar_ConfigAudit;
        private DevExpress.XtraNavBar.NavBarItem navBar_ClientAudit;
        private DevExpress.XtraNavBar.NavBarItem navBar_HMRCMessagesLog;

    }
}
