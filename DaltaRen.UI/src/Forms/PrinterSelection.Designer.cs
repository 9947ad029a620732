namespace DaltaRen.UI.Forms
{
    partial class PrinterSelection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrinterSelection));
            this.panelControl_bottom = new DevExpress.XtraEditors.PanelControl();
            this.cmdOK = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdCancel = new DaltaRen.UI.Components.BureauSimpleButton();
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            this.lblInfo2 = new DevExpress.XtraEditors.LabelControl();
            this.cboPrinter = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_bottom)).BeginInit();
            this.panelControl_bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPrinter.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl_bottom
            // 
            this.panelControl_bottom.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(63)))), ((int)(((byte)(72)))));
            this.panelControl_bottom.Appearance.Options.UseBackColor = true;
            this.panelControl_bottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_bottom.Controls.Add(this.cmdOK);
            this.panelControl_bottom.Controls.Add(this.cmdCancel);
            this.panelControl_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl_bottom.Location = new System.Drawing.Point(0, 188);
            this.panelControl_bottom.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.panelControl_bottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl_bottom.Name = "panelControl_bottom";
            this.panelControl_bottom.Size = new System.Drawing.Size(402, 80);
            this.panelControl_bottom.TabIndex = 0;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdOK.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdOK.Appearance.Options.UseBackColor = true;
            this.cmdOK.Appearance.Options.UseFont = true;
            this.cmdOK.Appearance.Options.UseForeColor = true;
            this.cmdOK.Appearance.Options.UseTextOptions = true;
            this.cmdOK.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdOK.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdOK.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdOK.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdOK.AppearanceHovered.Options.UseForeColor = true;
            this.cmdOK.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdOK.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Image = ((System.Drawing.Image)(resources.GetObject("cmdOK.Image")));
            this.cmdOK.ImageIndex = 0;
            this.cmdOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdOK.Location = new System.Drawing.Point(251, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(71, 71);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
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
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
            this.cmdCancel.ImageIndex = 0;
            this.cmdCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdCancel.Location = new System.Drawing.Point(328, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(71, 71);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            // 
            // lblInfo
            // 
            this.lblInfo.Appearance.Options.UseTextOptions = true;
            this.lblInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblInfo.LineVisible = true;
            this.lblInfo.Location = new System.Drawing.Point(40, 22);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(318, 26);
            this.lblInfo.TabIndex = 2;
            this.lblInfo.Text = "Please select a printer to assign to the reports that currently do not have one assigned";
            // 
            // lblInfo2
            // 
            this.lblInfo2.Appearance.Options.UseTextOptions = true;
            this.lblInfo2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblInfo2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblInfo2.LineVisible = true;
            this.lblInfo2.Location = new System.Drawing.Point(40, 67);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Size = new System.Drawing.Size(318, 26);
            this.lblInfo2.TabIndex = 3;
            this.lblInfo2.Text = "NOTE:  This will assign the selected printer to ALL reports with no printer currently assigned";
            // 
            // cboPrinter
            // 
            this.cboPrinter.Location = new System.Drawing.Point(40, 125);
            this.cboPrinter.Name = "cboPrinter";
            this.cboPrinter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboPrinter.Size = new System.Drawing.Size(325, 20);
            this.cboPrinter.TabIndex = 0;
            // 
            // PrinterSelection
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(402, 268);
            this.ControlBox = false;
            this.Controls.Add(this.cboPrinter);
            this.Controls.Add(this.lblInfo2);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.panelControl_bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PrinterSelection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Printer selection";
            this.Load += new System.EventHandler(this.PrinterSelection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_bottom)).EndInit();
            this.panelControl_bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPrinter.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl_bottom;
        private DaltaRen.UI.Components.BureauSimpleButton cmdCancel;
        private DevExpress.XtraEditors.LabelControl lblInfo;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.XtraEditors.LabelControl lblInfo2;
        private DaltaRen.UI.Components.BureauSimpleButton cmdOK;
        private DevExpress.XtraEditors.ComboBoxEdit cboPrinter;
    }
}
