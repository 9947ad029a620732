namespace DaltaRen.UI.Controls
{
    partial class ConfigureClientConfigControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureClientConfigControl));
            this.gridClientRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.cmdEditChecklist = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgListEditChecklist = new System.Windows.Forms.ImageList(this.components);
            this.cmdEditReportPack = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgListEditReportPack = new System.Windows.Forms.ImageList(this.components);
            this.cmdEditVariance = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgListEditVariance = new System.Windows.Forms.ImageList(this.components);
            this.GridClients = new DevExpress.XtraGrid.GridControl();
            this.gridClientView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colClientNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClientName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.searchControl1 = new DevExpress.XtraEditors.SearchControl();
            this.lblFind = new System.Windows.Forms.Label();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();

            ((System.ComponentModel.ISupportInitialize)(this.gridClientRecordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridClients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridClientView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Appearance.Options.UseBackColor = true;
            this.pnlProgress.Size = new System.Drawing.Size(1034, 710);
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
            this.imgListRightArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListRightArrow.ImageStream")));
            this.imgListRightArrow.Images.SetKeyName(0, "82643-right-arrow-v3.png");
            this.imgListRightArrow.Images.SetKeyName(1, "82643-right-arrow-disabled-v3.png");
            this.imgListBack.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListBack.ImageStream")));
            this.imgListBack.Images.SetKeyName(0, "82641-back-v2.png");
            // 
            // gridClientRecordBindingSource
            // 
            this.gridClientRecordBindingSource.DataSource = typeof(DaltaRen.UI.Controls.ConfigureClientConfigControl.GridClientRecord);
            // 
            // panelControl2      
            // 
            this.panelControl2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl2.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(cmdEditChecklist);
            this.panelControl2.Controls.Add(cmdEditReportPack);
            this.panelControl2.Controls.Add(cmdEditVariance);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.panelControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl2.Location = new System.Drawing.Point(0, 630);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(1034, 80);
            this.panelControl2.TabIndex = 64;
            // 
            // cmdEditChecklist
            // 
            this.cmdEditChecklist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdEditChecklist.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdEditChecklist.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdEditChecklist.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdEditChecklist.Appearance.Options.UseBackColor = true;
            this.cmdEditChecklist.Appearance.Options.UseFont = true;
            this.cmdEditChecklist.Appearance.Options.UseForeColor = true;
            this.cmdEditChecklist.Appearance.Options.UseTextOptions = true;
            this.cmdEditChecklist.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdEditChecklist.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdEditChecklist.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdEditChecklist.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdEditChecklist.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdEditChecklist.ImageIndex = 0;
            this.cmdEditChecklist.ImageList = this.imgListEditChecklist;
            this.cmdEditChecklist.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdEditChecklist.Location = new System.Drawing.Point(948, 9);
            this.cmdEditChecklist.Name = "cmdEditChecklist";
            this.cmdEditChecklist.Size = new System.Drawing.Size(81, 71);
            this.cmdEditChecklist.TabIndex = 63;
            this.cmdEditChecklist.Text = "Edit    Checklist";
            this.cmdEditChecklist.Click += new System.EventHandler(this.cmdEditChecklist_Click);
            // 
            // imgListEditChecklist
            // 
            this.imgListEditChecklist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListEditChecklist.ImageStream")));
            this.imgListEditChecklist.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListEditChecklist.Images.SetKeyName(0, "82643-edit-checklist-v1.png");
            this.imgListEditChecklist.Images.SetKeyName(1, "82643-edit-checklist-disabled-v1.png");
            // 
            // cmdEditReportPack
            // 
            this.cmdEditReportPack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdEditReportPack.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdEditReportPack.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdEditReportPack.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdEditReportPack.Appearance.Options.UseBackColor = true;
            this.cmdEditReportPack.Appearance.Options.UseFont = true;
            this.cmdEditReportPack.Appearance.Options.UseForeColor = true;
            this.cmdEditReportPack.Appearance.Options.UseTextOptions = true;
            this.cmdEditReportPack.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdEditReportPack.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdEditReportPack.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdEditReportPack.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdEditReportPack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdEditReportPack.ImageIndex = 0;
            this.cmdEditReportPack.ImageList = this.imgListEditReportPack;
            this.cmdEditReportPack.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdEditReportPack.Location = new System.Drawing.Point(772, 9);
            this.cmdEditReportPack.Name = "cmdEditReportPack";
            this.cmdEditReportPack.Size = new System.Drawing.Size(89, 71);
            this.cmdEditReportPack.TabIndex = 62;
            this.cmdEditReportPack.Text = "Edit Report Pack";
            this.cmdEditReportPack.Click += new System.EventHandler(this.cmdEditReportPack_Click);
            // 
            // imgListEditReportPack
            // 
            this.imgListEditReportPack.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListEditReportPack.ImageStream")));
            this.imgListEditReportPack.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListEditReportPack.Images.SetKeyName(0, "82643-edit-report-pack-v1.png");
            this.imgListEditReportPack.Images.SetKeyName(1, "82643-edit-report-pack-disabled-v1.png");
            // 
            // cmdEditVariance
            // 
            this.cmdEditVariance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdEditVariance.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdEditVariance.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdEditVariance.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdEditVariance.Appearance.Options.UseBackColor = true;
            this.cmdEditVariance.Appearance.Options.UseFont = true;
            this.cmdEditVariance.Appearance.Options.UseForeColor = true;
            this.cmdEditVariance.Appearance.Options.UseTextOptions = true;
            this.cmdEditVariance.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdEditVariance.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdEditVariance.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdEditVariance.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdEditVariance.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdEditVariance.ImageIndex = 0;
            this.cmdEditVariance.ImageList = this.imgListEditVariance;
            this.cmdEditVariance.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdEditVariance.Location = new System.Drawing.Point(867, 9);
            this.cmdEditVariance.Name = "cmdEditVariance";
            this.cmdEditVariance.Size = new System.Drawing.Size(75, 71);
            this.cmdEditVariance.TabIndex = 59;
            this.cmdEditVariance.Text = "Edit    Variance";
            this.cmdEditVariance.Click += new System.EventHandler(this.cmdEditVariance_Click);
            // 
            // imgListEditVariance
            // 
            this.imgListEditVariance.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListEditVariance.ImageStream")));
            this.imgListEditVariance.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListEditVariance.Images.SetKeyName(0, "82643-edit-variance-v1.png");
            this.imgListEditVariance.Images.SetKeyName(1, "82643-edit-variance-disabled-v1.png");
            // 
            // GridClients
            // 
            this.GridClients.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridClients.DataSource = this.gridClientRecordBindingSource;
            this.GridClients.Location = new System.Drawing.Point(20, 103);
            this.GridClients.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.GridClients.LookAndFeel.UseDefaultLookAndFeel = false;
            this.GridClients.MainView = this.gridClientView;
            this.GridClients.Margin = new System.Windows.Forms.Padding(5);
            this.GridClients.Name = "GridClients";
            this.GridClients.Size = new System.Drawing.Size(994, 508);
            this.GridClients.TabIndex = 71;
            this.GridClients.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridClientView});
            // 
            // gridClientView
            // 
            this.gridClientView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.gridClientView.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridClientView.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridClientView.Appearance.SelectedRow.Options.UseFont = true;
            this.gridClientView.ColumnPanelRowHeight = 40;
            this.gridClientView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colClientNo,
            this.colClientName});
            this.gridClientView.GridControl = this.GridClients;
            this.gridClientView.Name = "gridClientView";
            this.gridClientView.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.Inplace;
            this.gridClientView.OptionsEditForm.ActionOnModifiedRowChange = DevExpress.XtraGrid.Views.Grid.EditFormModifiedAction.Save;
            this.gridClientView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridClientView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridClientView.OptionsView.EnableAppearanceOddRow = true;
            this.gridClientView.OptionsView.ShowGroupPanel = false;
            this.gridClientView.OptionsView.ShowIndicator = false;
            this.gridClientView.PaintStyleName = "Skin";
            this.gridClientView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colClientName, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colClientNo
            // 
            this.colClientNo.Caption = "Client No";
            this.colClientNo.FieldName = "ClientNo";
            this.colClientNo.Name = "colClientNo";
            this.colClientNo.OptionsColumn.AllowEdit = false;
            this.colClientNo.OptionsColumn.FixedWidth = true;
            this.colClientNo.OptionsColumn.ReadOnly = true;
            this.colClientNo.Visible = true;
            this.colClientNo.VisibleIndex = 0;
            this.colClientNo.Width = 80;
            // 
            // colClientName
            // 
            this.colClientName.FieldName = "ClientName";
            this.colClientName.Name = "colClientName";
            this.colClientName.OptionsColumn.AllowEdit = false;
            this.colClientName.OptionsColumn.ReadOnly = true;
            this.colClientName.Visible = true;
            this.colClientName.VisibleIndex = 1;
            this.colClientName.Width = 928;
            // 
            // searchControl1
            // 
            this.searchControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchControl1.Client = this.GridClients;
            this.searchControl1.Location = new System.Drawing.Point(814, 63);
            this.searchControl1.Name = "searchControl1";
            this.searchControl1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.searchControl1.Properties.Client = this.GridClients;
            this.searchControl1.Size = new System.Drawing.Size(200, 20);
            this.searchControl1.TabIndex = 72;
            // 
            // lblFind
            // 
            this.lblFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFind.AutoSize = true;
            this.lblFind.Location = new System.Drawing.Point(785, 66);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(27, 13);
            this.lblFind.TabIndex = 73;
            this.lblFind.Text = "Find";
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            this.lblTitle.Location = new System.Drawing.Point(20, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(184, 33);
            this.lblTitle.TabIndex = 74;
            this.lblTitle.Text = "Configure Clients";

            // 
            // ConfigureClientConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GridClients);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.searchControl1);
            this.Controls.Add(this.panelControl2);
            this.Name = "ConfigureClientConfigControl";
            this.Size = new System.Drawing.Size(1034, 710);
            this.Controls.SetChildIndex(this.pnlProgress, 0);
            this.Controls.SetChildIndex(this.panelControl2, 0);
            this.Controls.SetChildIndex(this.searchControl1, 0);
            this.Controls.SetChildIndex(this.lblFind, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.GridClients, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridClientRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridClients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridClientView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl2;
        private System.Windows.Forms.BindingSource gridClientRecordBindingSource;
        private Components.BureauSimpleButton cmdEditChecklist;
        private Components.BureauSimpleButton cmdEditReportPack;
        private Components.BureauSimpleButton cmdEditVariance;
        private DevExpress.XtraGrid.GridControl GridClients;
        private DevExpress.XtraGrid.Views.Grid.GridView gridClientView;
        private DevExpress.XtraGrid.Columns.GridColumn colClientNo;
        private DevExpress.XtraGrid.Columns.GridColumn colClientName;
        private DevExpress.XtraEditors.SearchControl searchControl1;
        private System.Windows.Forms.Label lblFind;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private System.Windows.Forms.ImageList imgListEditChecklist;
        private System.Windows.Forms.ImageList imgListEditReportPack;
        private System.Windows.Forms.ImageList imgListEditVariance;

    }
}
