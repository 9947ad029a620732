namespace DaltaRen.UI.Forms
{
    partial class GenericOverwriteForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericOverwriteForm));
            this.panelControl_Bottom = new DevExpress.XtraEditors.PanelControl();
            this.cmdCancel = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgListCancel = new System.Windows.Forms.ImageList(this.components);
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.chkAll = new DevExpress.XtraEditors.CheckEdit();
            this.cmdYes = new DevExpress.XtraEditors.SimpleButton();
            this.cmdNo = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).BeginInit();
            this.panelControl_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAll.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl_Bottom
            // 
            this.panelControl_Bottom.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(63)))), ((int)(((byte)(72)))));
            this.panelControl_Bottom.Appearance.Options.UseBackColor = true;
            this.panelControl_Bottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_Bottom.Controls.Add(this.cmdCancel);
            this.panelControl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl_Bottom.Location = new System.Drawing.Point(0, 240);
            this.panelControl_Bottom.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.panelControl_Bottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl_Bottom.Name = "panelControl_Bottom";
            this.panelControl_Bottom.Size = new System.Drawing.Size(443, 80);
            this.panelControl_Bottom.TabIndex = 43;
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
            this.cmdCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdCancel.ImageIndex = 0;
            this.cmdCancel.ImageList = this.imgListCancel;
            this.cmdCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdCancel.Location = new System.Drawing.Point(367, 5);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(71, 71);
            this.cmdCancel.TabIndex = 40;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // imgListCancel
            // 
            this.imgListCancel.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListCancel.ImageStream")));
            this.imgListCancel.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListCancel.Images.SetKeyName(0, "82641-cancel-v1.png");
            this.imgListCancel.Images.SetKeyName(1, "82641-cancel-disabled-v1.png");
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDescription.Location = new System.Drawing.Point(44, 32);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(355, 13);
            this.lblDescription.TabIndex = 44;
            this.lblDescription.Text = "Client <Client Name> already has a <Item>";
            // 
            // chkAll
            // 
            this.chkAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAll.Location = new System.Drawing.Point(44, 215);
            this.chkAll.Name = "chkAll";
            this.chkAll.Properties.Caption = "Do this for all client <Item>s";
            this.chkAll.Size = new System.Drawing.Size(355, 19);
            this.chkAll.TabIndex = 45;
            // 
            // cmdYes
            // 
            this.cmdYes.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdYes.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdYes.Appearance.ForeColor = System.Drawing.Color.Black;
            this.cmdYes.Appearance.Options.UseBackColor = true;
            this.cmdYes.Appearance.Options.UseFont = true;
            this.cmdYes.Appearance.Options.UseForeColor = true;
            this.cmdYes.Appearance.Options.UseTextOptions = true;
            this.cmdYes.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cmdYes.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdYes.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdYes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdYes.Image = ((System.Drawing.Image)(resources.GetObject("cmdYes.Image")));
            this.cmdYes.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cmdYes.Location = new System.Drawing.Point(44, 82);
            this.cmdYes.Name = "cmdYes";
            this.cmdYes.Size = new System.Drawing.Size(346, 45);
            this.cmdYes.TabIndex = 46;
            this.cmdYes.Text = "Overwrite with new <Item>";
            this.cmdYes.Click += new System.EventHandler(this.cmdYes_Click);
            // 
            // cmdNo
            // 
            this.cmdNo.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdNo.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdNo.Appearance.ForeColor = System.Drawing.Color.Black;
            this.cmdNo.Appearance.Options.UseBackColor = true;
            this.cmdNo.Appearance.Options.UseFont = true;
            this.cmdNo.Appearance.Options.UseForeColor = true;
            this.cmdNo.Appearance.Options.UseTextOptions = true;
            this.cmdNo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cmdNo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdNo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdNo.Image = ((System.Drawing.Image)(resources.GetObject("cmdNo.Image")));
            this.cmdNo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cmdNo.Location = new System.Drawing.Point(44, 133);
            this.cmdNo.Name = "cmdNo";
            this.cmdNo.Size = new System.Drawing.Size(346, 45);
            this.cmdNo.TabIndex = 48;
            this.cmdNo.Text = "Do not overwrite existing <Item>";
            this.cmdNo.Click += new System.EventHandler(this.cmdNo_Click);
            // 
            // GenericOverwriteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 320);
            this.Controls.Add(this.cmdNo);
            this.Controls.Add(this.cmdYes);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.panelControl_Bottom);
            this.Name = "GenericOverwriteForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Apply <Item>";
            this.Load += new System.EventHandler(this.GenericOverwriteForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).EndInit();
            this.panelControl_Bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkAll.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl_Bottom;
        private DaltaRen.UI.Components.BureauSimpleButton cmdCancel;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private DevExpress.XtraEditors.CheckEdit chkAll;
        private DevExpress.XtraEditors.SimpleButton cmdYes;
        private DevExpress.XtraEditors.SimpleButton cmdNo;
        private System.Windows.Forms.ImageList imgListCancel;
    }
}
