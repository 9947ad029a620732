namespace DaltaRen.UI.Controls.Utility
{
    partial class AddEditControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditControl));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cboItems = new DevExpress.XtraEditors.LookUpEdit();
            this.cmdAddConfirm = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgListAdd = new System.Windows.Forms.ImageList(this.components);
            this.cmdDeleteCancel = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgListDelete = new System.Windows.Forms.ImageList(this.components);
            this.cmdEdit = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgListEdit = new System.Windows.Forms.ImageList(this.components);
            this.cmdCopy = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgListCopy = new System.Windows.Forms.ImageList(this.components);
            this.imgListCancel = new System.Windows.Forms.ImageList(this.components);
            this.imgListSave = new System.Windows.Forms.ImageList(this.components);
            this.imgListClose = new System.Windows.Forms.ImageList(this.components);
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboItems.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.flowLayoutPanel1.Controls.Add(this.labelControl1);
            this.flowLayoutPanel1.Controls.Add(this.cboItems);
            this.flowLayoutPanel1.Controls.Add(this.cmdAddConfirm);
            this.flowLayoutPanel1.Controls.Add(this.cmdDeleteCancel);
            this.flowLayoutPanel1.Controls.Add(this.cmdEdit);
            this.flowLayoutPanel1.Controls.Add(this.cmdCopy);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(795, 31);
            this.flowLayoutPanel1.TabIndex = 56;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(0, 8);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(0, 8, 3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(65, 13);
            this.labelControl1.TabIndex = 49;
            this.labelControl1.Text = "[Items Name]";
            // 
            // cboItems
            // 
            this.cboItems.EditValue = "[ItemList]";
            this.cboItems.Location = new System.Drawing.Point(71, 5);
            this.cboItems.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.cboItems.Name = "cboItems";
            this.cboItems.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboItems.Size = new System.Drawing.Size(162, 20);
            this.cboItems.TabIndex = 50;
            this.cboItems.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cboItems_QueryPopUp);
            this.cboItems.EditValueChanged += new System.EventHandler(this.cboItems_EditValueChanged);
            this.cboItems.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cboItems_EditValueChanging);
            this.cboItems.TextChanged += new System.EventHandler(this.cboItems_TextChanged);
            this.cboItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboItems_KeyDown);
            this.cboItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboItems_KeyPress);
            this.cboItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cboItems_MouseDown);
            // 
            // cmdAddConfirm
            // 
            this.cmdAddConfirm.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdAddConfirm.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.cmdAddConfirm.Appearance.Options.UseBackColor = true;
            this.cmdAddConfirm.Appearance.Options.UseBorderColor = true;
            this.cmdAddConfirm.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdAddConfirm.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdAddConfirm.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddConfirm.Image")));
            this.cmdAddConfirm.ImageIndex = 0;
            this.cmdAddConfirm.ImageList = this.imgListAdd;
            this.cmdAddConfirm.Location = new System.Drawing.Point(239, 3);
            this.cmdAddConfirm.Name = "cmdAddConfirm";
            this.cmdAddConfirm.Size = new System.Drawing.Size(25, 23);
            this.cmdAddConfirm.TabIndex = 51;
            this.cmdAddConfirm.Click += new System.EventHandler(this.cmdAddConfirm_Click);
            // 
            // imgListAdd
            // 
            this.imgListAdd.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListAdd.ImageStream")));
            this.imgListAdd.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListAdd.Images.SetKeyName(0, "82643-add-v1@0.5x.png.png");
            this.imgListAdd.Images.SetKeyName(1, "82643-add-disabled-v1@0.5x.png.png");
            // 
            // cmdDeleteCancel
            // 
            this.cmdDeleteCancel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdDeleteCancel.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.cmdDeleteCancel.Appearance.Options.UseBackColor = true;
            this.cmdDeleteCancel.Appearance.Options.UseBorderColor = true;
            this.cmdDeleteCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdDeleteCancel.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdDeleteCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdDeleteCancel.Image")));
            this.cmdDeleteCancel.ImageIndex = 0;
            this.cmdDeleteCancel.ImageList = this.imgListDelete;
            this.cmdDeleteCancel.Location = new System.Drawing.Point(270, 3);
            this.cmdDeleteCancel.Name = "cmdDeleteCancel";
            this.cmdDeleteCancel.Size = new System.Drawing.Size(25, 23);
            this.cmdDeleteCancel.TabIndex = 52;
            this.cmdDeleteCancel.Click += new System.EventHandler(this.cmdDeleteCancel_Click);
            // 
            // imgListDelete
            // 
            this.imgListDelete.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListDelete.ImageStream")));
            this.imgListDelete.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListDelete.Images.SetKeyName(0, "82643-delete-v2.png");
            this.imgListDelete.Images.SetKeyName(1, "82643-delete-disabled-v2.png");
            // 
            // cmdEdit
            // 
            this.cmdEdit.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdEdit.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdEdit.Image = ((System.Drawing.Image)(resources.GetObject("cmdEdit.Image")));
            this.cmdEdit.ImageIndex = 0;
            this.cmdEdit.ImageList = this.imgListEdit;
            this.cmdEdit.Location = new System.Drawing.Point(301, 3);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(25, 23);
            this.cmdEdit.TabIndex = 53;
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // imgListEdit
            // 
            this.imgListEdit.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListEdit.ImageStream")));
            this.imgListEdit.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListEdit.Images.SetKeyName(0, "82643-edit-v2.png");
            this.imgListEdit.Images.SetKeyName(1, "82643-edit-disabled-v1.png");
            // 
            // cmdCopy
            // 
            this.cmdCopy.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdCopy.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdCopy.Image = ((System.Drawing.Image)(resources.GetObject("cmdCopy.Image")));
            this.cmdCopy.ImageIndex = 0;
            this.cmdCopy.ImageList = this.imgListCopy;
            this.cmdCopy.Location = new System.Drawing.Point(332, 3);
            this.cmdCopy.Name = "cmdCopy";
            this.cmdCopy.Size = new System.Drawing.Size(25, 23);
            this.cmdCopy.TabIndex = 54;
            this.cmdCopy.Click += new System.EventHandler(this.cmdCopy_Click);
            // 
            // imgListCopy
            // 
            this.imgListCopy.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListCopy.ImageStream")));
            this.imgListCopy.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListCopy.Images.SetKeyName(0, "82426-copy-v3@0.5x.png.png");
            this.imgListCopy.Images.SetKeyName(1, "82426-copy-disabled-v3@0.5x.png.png");
            // 
            // imgListCancel
            // 
            this.imgListCancel.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListCancel.ImageStream")));
            this.imgListCancel.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListCancel.Images.SetKeyName(0, "82643-cancel-v1@0.5x.png.png");
            this.imgListCancel.Images.SetKeyName(1, "82643-cancel-v1@0.5x.png.png");
            // 
            // imgListSave
            // 
            this.imgListSave.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSave.ImageStream")));
            this.imgListSave.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSave.Images.SetKeyName(0, "82643-save-v3@0.5x.png.png");
            this.imgListSave.Images.SetKeyName(1, "82643-save-v3@0.5x.png.png");
            // 
            // imgListClose
            // 
            this.imgListClose.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListClose.ImageStream")));
            this.imgListClose.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListClose.Images.SetKeyName(0, "Close_16x16.png");
            this.imgListClose.Images.SetKeyName(1, "Close_16x16.png");
            // 
            // AddEditControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "AddEditControl";
            this.Size = new System.Drawing.Size(727, 30);
            this.Load += new System.EventHandler(this.AddEditControl_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboItems.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LookUpEdit cboItems;
        private DaltaRen.UI.Components.BureauSimpleButton cmdAddConfirm;
        private System.Windows.Forms.ImageList imgListAdd;
        private DaltaRen.UI.Components.BureauSimpleButton cmdDeleteCancel;
        private DaltaRen.UI.Components.BureauSimpleButton cmdEdit;
        private System.Windows.Forms.ImageList imgListEdit;
        private DaltaRen.UI.Components.BureauSimpleButton cmdCopy;
        private System.Windows.Forms.ImageList imgListCopy;
        private System.Windows.Forms.ImageList imgListDelete;
        private System.Windows.Forms.ImageList imgListCancel;
        private System.Windows.Forms.ImageList imgListSave;
        private System.Windows.Forms.ImageList imgListClose;
    }
}
