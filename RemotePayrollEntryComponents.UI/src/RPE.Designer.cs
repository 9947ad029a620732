namespace RemotePayrollEntryComponents.UI
{
    partial class RPE
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DevExpress.XtraEditors.TileItemElement tileItemElement1 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement2 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement3 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement4 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement5 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement6 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement7 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement8 = new DevExpress.XtraEditors.TileItemElement();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RPE));
            this.lblHeader = new DevExpress.XtraEditors.LabelControl();
            this.pnlContent = new DevExpress.XtraEditors.PanelControl();
            this.tbgMenu = new DevExpress.XtraBars.Navigation.TileBarGroup();
            this.tbiHome = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tbiNewEmployees = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tbiBulkAmmendments = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tbiAmendEmployees = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tbiEmployeeLeavers = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tbiEmployeePayroll = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tbiEmployeeInstructions = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tbiOptions = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tbrMenu = new DevExpress.XtraBars.Navigation.TileBar();
            this.trmTransitionManager = new DevExpress.Utils.Animation.TransitionManager();
            this.btnLogOut = new DevExpress.XtraEditors.SimpleButton();
            this.picPoweredBy = new System.Windows.Forms.PictureBox();
            this.picHeader = new System.Windows.Forms.PictureBox();
            this.picLock = new System.Windows.Forms.PictureBox();
            this.pnlOverrideWarning = new System.Windows.Forms.Panel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPoweredBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLock)).BeginInit();
            this.pnlOverrideWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.lblHeader.Appearance.Options.UseFont = true;
            this.lblHeader.Appearance.Options.UseForeColor = true;
            this.lblHeader.Location = new System.Drawing.Point(72, 12);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(223, 29);
            this.lblHeader.TabIndex = 7;
            this.lblHeader.Text = "Remote Payroll Entry";
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContent.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlContent.Appearance.Options.UseBackColor = true;
            this.pnlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlContent.Location = new System.Drawing.Point(3, 132);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(1269, 649);
            this.pnlContent.TabIndex = 5;
            // 
            // tbgMenu
            // 
            this.tbgMenu.Items.Add(this.tbiHome);
            this.tbgMenu.Items.Add(this.tbiNewEmployees);
            this.tbgMenu.Items.Add(this.tbiBulkAmmendments);
            this.tbgMenu.Items.Add(this.tbiAmendEmployees);
            this.tbgMenu.Items.Add(this.tbiEmployeeLeavers);
            this.tbgMenu.Items.Add(this.tbiEmployeePayroll);
            this.tbgMenu.Items.Add(this.tbiEmployeeInstructions);
            this.tbgMenu.Items.Add(this.tbiOptions);
            this.tbgMenu.Name = "tbgMenu";
            // 
            // tbiHome
            // 
            this.tbiHome.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement1.Text = "Home";
            tileItemElement1.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            this.tbiHome.Elements.Add(tileItemElement1);
            this.tbiHome.Id = 14;
            this.tbiHome.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Wide;
            this.tbiHome.Name = "tbiHome";
            this.tbiHome.Tag = "HOME";
            // 
            // tbiNewEmployees
            // 
            this.tbiNewEmployees.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement2.Text = "New Employees";
            tileItemElement2.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            this.tbiNewEmployees.Elements.Add(tileItemElement2);
            this.tbiNewEmployees.Id = 15;
            this.tbiNewEmployees.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Wide;
            this.tbiNewEmployees.Name = "tbiNewEmployees";
            this.tbiNewEmployees.Tag = "NEWEMEMPLOYEES";
            // 
            // tbiBulkAmmendments
            // 
            this.tbiBulkAmmendments.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement3.Text = "Bulk Employee Amendments";
            tileItemElement3.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            this.tbiBulkAmmendments.Elements.Add(tileItemElement3);
            this.tbiBulkAmmendments.Id = 16;
            this.tbiBulkAmmendments.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Wide;
            this.tbiBulkAmmendments.Name = "tbiBulkAmmendments";
            this.tbiBulkAmmendments.Tag = "BULKAMENDMENTS";
            // 
            // tbiAmendEmployees
            // 
            this.tbiAmendEmployees.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement4.Text = "Amend Existing Employee";
            tileItemElement4.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            this.tbiAmendEmployees.Elements.Add(tileItemElement4);
            this.tbiAmendEmployees.Id = 17;
            this.tbiAmendEmployees.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Wide;
            this.tbiAmendEmployees.Name = "tbiAmendEmployees";
            this.tbiAmendEmployees.Tag = "AMENDEMPLOYEES";
            // 
            // tbiEmployeeLeavers
            // 
            this.tbiEmployeeLeavers.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement5.Text = "Leavers";
            tileItemElement5.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            this.tbiEmployeeLeavers.Elements.Add(tileItemElement5);
            this.tbiEmployeeLeavers.Id = 18;
            this.tbiEmployeeLeavers.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Wide;
            this.tbiEmployeeLeavers.Name = "tbiEmployeeLeavers";
            this.tbiEmployeeLeavers.Tag = "EMPLOYEELEAVERS";
            // 
            // tbiEmployeePayroll
            // 
            this.tbiEmployeePayroll.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement6.Text = "Payroll Entry";
            tileItemElement6.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            this.tbiEmployeePayroll.Elements.Add(tileItemElement6);
            this.tbiEmployeePayroll.Id = 19;
            this.tbiEmployeePayroll.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Wide;
            this.tbiEmployeePayroll.Name = "tbiEmployeePayroll";
            this.tbiEmployeePayroll.Tag = "PAYROLLENTRY";
            // 
            // tbiEmployeeInstructions
            // 
            this.tbiEmployeeInstructions.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement7.Text = "Payroll Instructions";
            tileItemElement7.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            this.tbiEmployeeInstructions.Elements.Add(tileItemElement7);
            this.tbiEmployeeInstructions.Id = 20;
            this.tbiEmployeeInstructions.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Wide;
            this.tbiEmployeeInstructions.Name = "tbiEmployeeInstructions";
            this.tbiEmployeeInstructions.Tag = "PAYROLLINSTRUCTIONS";
            // 
            // tbiOptions
            // 
            this.tbiOptions.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement8.Text = "Options";
            tileItemElement8.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            this.tbiOptions.Elements.Add(tileItemElement8);
            this.tbiOptions.Id = 22;
            this.tbiOptions.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Wide;
            this.tbiOptions.Name = "tbiOptions";
            this.tbiOptions.Tag = "SETTINGS";
            // 
            // tbrMenu
            // 
            this.tbrMenu.AllowDrag = false;
            this.tbrMenu.AllowSelectedItem = true;
            this.tbrMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbrMenu.AppearanceItem.Hovered.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.tbrMenu.AppearanceItem.Hovered.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbrMenu.AppearanceItem.Hovered.Options.UseBackColor = true;
            this.tbrMenu.AppearanceItem.Hovered.Options.UseFont = true;
            this.tbrMenu.AppearanceItem.Hovered.Options.UseTextOptions = true;
            this.tbrMenu.AppearanceItem.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tbrMenu.AppearanceItem.Hovered.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tbrMenu.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(63)))), ((int)(((byte)(72)))));
            this.tbrMenu.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbrMenu.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tbrMenu.AppearanceItem.Normal.Options.UseFont = true;
            this.tbrMenu.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tbrMenu.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tbrMenu.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tbrMenu.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbrMenu.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            this.tbrMenu.Groups.Add(this.tbgMenu);
            this.tbrMenu.IndentBetweenItems = 3;
            this.tbrMenu.ItemBackgroundImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            this.tbrMenu.ItemPadding = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.tbrMenu.Location = new System.Drawing.Point(3, 54);
            this.tbrMenu.MaxId = 23;
            this.tbrMenu.Name = "tbrMenu";
            this.tbrMenu.Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
            this.tbrMenu.ScrollMode = DevExpress.XtraEditors.TileControlScrollMode.ScrollButtons;
            this.tbrMenu.ShowGroupText = false;
            this.tbrMenu.Size = new System.Drawing.Size(1272, 72);
            this.tbrMenu.TabIndex = 4;
            this.tbrMenu.Text = "tileBar1";
            this.tbrMenu.WideTileWidth = 175;
            this.tbrMenu.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tbrMenu_ItemClick);
            // 
            // btnLogOut
            // 
            this.btnLogOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLogOut.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnLogOut.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnLogOut.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.btnLogOut.Appearance.Options.UseBackColor = true;
            this.btnLogOut.Appearance.Options.UseBorderColor = true;
            this.btnLogOut.Appearance.Options.UseForeColor = true;
            this.btnLogOut.Appearance.Options.UseTextOptions = true;
            this.btnLogOut.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnLogOut.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnLogOut.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnLogOut.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnLogOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogOut.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.Log_out_30x30;
            this.btnLogOut.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnLogOut.Location = new System.Drawing.Point(1197, 3);
            this.btnLogOut.Name = "btnLogOut";
            this.btnLogOut.Size = new System.Drawing.Size(75, 54);
            this.btnLogOut.TabIndex = 9;
            this.btnLogOut.Text = "Log Out";
            this.btnLogOut.Visible = false;
            this.btnLogOut.Click += new System.EventHandler(this.btnLogOut_Click);
            // 
            // picPoweredBy
            // 
            this.picPoweredBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.picPoweredBy.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.powered_by_brarozo;
            this.picPoweredBy.Location = new System.Drawing.Point(1028, 791);
            this.picPoweredBy.Name = "picPoweredBy";
            this.picPoweredBy.Size = new System.Drawing.Size(244, 47);
            this.picPoweredBy.TabIndex = 8;
            this.picPoweredBy.TabStop = false;
            // 
            // picHeader
            // 
            this.picHeader.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.Remote_payroll_entry_logo;
            this.picHeader.Location = new System.Drawing.Point(9, 8);
            this.picHeader.Name = "picHeader";
            this.picHeader.Size = new System.Drawing.Size(38, 40);
            this.picHeader.TabIndex = 6;
            this.picHeader.TabStop = false;
            // 
            // picLock
            // 
            this.picLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picLock.BackgroundImage = global::RemotePayrollEntryComponents.UI.Properties.Resources.padlock_locked_60;
            this.picLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picLock.Location = new System.Drawing.Point(1154, 1);
            this.picLock.Name = "picLock";
            this.picLock.Size = new System.Drawing.Size(42, 54);
            this.picLock.TabIndex = 16;
            this.picLock.TabStop = false;
            this.picLock.Visible = false;
            // 
            // pnlOverrideWarning
            // 
            this.pnlOverrideWarning.Controls.Add(this.labelControl1);
            this.pnlOverrideWarning.Controls.Add(this.pictureBox2);
            this.pnlOverrideWarning.Location = new System.Drawing.Point(755, 3);
            this.pnlOverrideWarning.Name = "pnlOverrideWarning";
            this.pnlOverrideWarning.Size = new System.Drawing.Size(373, 45);
            this.pnlOverrideWarning.TabIndex = 17;
            this.pnlOverrideWarning.Visible = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(60, 7);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(302, 29);
            this.labelControl1.TabIndex = 19;
            this.labelControl1.Text = "Developer Overrides Inplace";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.BackgroundImage = global::RemotePayrollEntryComponents.UI.Properties.Resources.OverRidesWaring;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox2.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.InitialImage")));
            this.pictureBox2.Location = new System.Drawing.Point(3, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(51, 38);
            this.pictureBox2.TabIndex = 18;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // RPE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlOverrideWarning);
            this.Controls.Add(this.picLock);
            this.Controls.Add(this.btnLogOut);
            this.Controls.Add(this.picPoweredBy);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.picHeader);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.tbrMenu);
            this.Name = "RPE";
            this.Size = new System.Drawing.Size(1275, 841);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RPE_HelpRequested);
            this.Resize += new System.EventHandler(this.RPE_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPoweredBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLock)).EndInit();
            this.pnlOverrideWarning.ResumeLayout(false);
            this.pnlOverrideWarning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblHeader;
        private System.Windows.Forms.PictureBox picHeader;
        private DevExpress.XtraEditors.PanelControl pnlContent;
        private DevExpress.XtraBars.Navigation.TileBarGroup tbgMenu;
        private DevExpress.XtraBars.Navigation.TileBarItem tbiHome;
        private DevExpress.XtraBars.Navigation.TileBarItem tbiNewEmployees;
        private DevExpress.XtraBars.Navigation.TileBarItem tbiBulkAmmendments;
        private DevExpress.XtraBars.Navigation.TileBarItem tbiAmendEmployees;
        private DevExpress.XtraBars.Navigation.TileBarItem tbiEmployeeLeavers;
        private DevExpress.XtraBars.Navigation.TileBarItem tbiEmployeePayroll;
        private DevExpress.XtraBars.Navigation.TileBarItem tbiEmployeeInstructions;
        private DevExpress.XtraBars.Navigation.TileBarItem tbiOptions;
        private DevExpress.XtraBars.Navigation.TileBar tbrMenu;
        private System.Windows.Forms.PictureBox picPoweredBy;
        private DevExpress.Utils.Animation.TransitionManager trmTransitionManager;
        private DevExpress.XtraEditors.SimpleButton btnLogOut;
        private System.Windows.Forms.PictureBox picLock;
        private System.Windows.Forms.Panel pnlOverrideWarning;
        private System.Windows.Forms.PictureBox pictureBox2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
