namespace DaltaRen.UI.Controls {
    partial class ClientVarianceControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl GridVarianceList;
        private DevExpress.XtraGrid.Views.Grid.GridView grdVarianceView;
        private DevExpress.XtraGrid.Columns.GridColumn colVariance;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.BindingSource gridVarianceRecordBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colIncluded;
        private DevExpress.XtraGrid.Columns.GridColumn colPreviousDiff;
        private DevExpress.XtraGrid.Columns.GridColumn colRangeMin;
        private DevExpress.XtraGrid.Columns.GridColumn colRangeMax;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colAction;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DaltaRen.UI.Components.BureauSimpleButton cmdCancel;
        private DaltaRen.UI.Components.BureauSimpleButton cmdSave;
        private DevExpress.XtraEditors.LabelControl lblTitle;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientVarianceControl));
            this.GridVarianceList = new DevExpress.XtraGrid.GridControl();
            this.gridVarianceRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grdVarianceView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIncluded = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVariance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreviousDiff = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRangeMin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRangeMax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.cmdCancel = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdSave = new DaltaRen.UI.Components.BureauSimpleButton();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.GridVarianceList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridVarianceRecordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdVarianceView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Appearance.Options.UseBackColor = true;
            this.pnlProgress.Size = new System.Drawing.Size(840, 700);
            // 
            // GridVarianceList
            // 
            this.GridVarianceList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.GridVarianceList.DataSource = this.gridVarianceRecordBindingSource;
            this.GridVarianceList.Location = new System.Drawing.Point(20, 103);
            this.GridVarianceList.MainView = this.grdVarianceView;
            this.GridVarianceList.Name = "GridVarianceList";
            this.GridVarianceList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1});
            this.GridVarianceList.Size = new System.Drawing.Size(800, 499);
            this.GridVarianceList.TabIndex = 40;
            this.GridVarianceList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdVarianceView});
            this.GridVarianceList.Click += new System.EventHandler(this.GridVarianceList_Click);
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
            this.colPreviousDiff,
            this.colRangeMin,
            this.colRangeMax,
            this.colAction});
            this.grdVarianceView.GridControl = this.GridVarianceList;
            this.grdVarianceView.Name = "grdVarianceView";
            this.grdVarianceView.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.Inplace;
            this.grdVarianceView.OptionsEditForm.ActionOnModifiedRowChange = DevExpress.XtraGrid.Views.Grid.EditFormModifiedAction.Save;
            this.grdVarianceView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.grdVarianceView.PaintStyleName = "Skin";
            this.grdVarianceView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grdVarianceView_PopupMenuShowing);
            // 
            // colIncluded
            // 
            this.colIncluded.FieldName = "Included";
            this.colIncluded.Name = "colIncluded";
            this.colIncluded.OptionsColumn.AllowMove = false;
            this.colIncluded.Visible = true;
            this.colIncluded.VisibleIndex = 1;
            // 
            // colVariance
            // 
            this.colVariance.FieldName = "Variance";
            this.colVariance.Name = "colVariance";
            this.colVariance.OptionsColumn.ReadOnly = true;
            this.colVariance.Visible = true;
            this.colVariance.VisibleIndex = 0;
            this.colVariance.Width = 338;
            // 
            // colPreviousDiff
            // 
            this.colPreviousDiff.FieldName = "PreviousDiff";
            this.colPreviousDiff.Name = "colPreviousDiff";
            this.colPreviousDiff.ToolTip = "\"Right Click to Set % or £\"";
            this.colPreviousDiff.Visible = true;
            this.colPreviousDiff.VisibleIndex = 2;
            this.colPreviousDiff.Width = 73;
            // 
            // colRangeMin
            // 
            this.colRangeMin.FieldName = "RangeMin";
            this.colRangeMin.Name = "colRangeMin";
            this.colRangeMin.Visible = true;
            this.colRangeMin.VisibleIndex = 3;
            this.colRangeMin.Width = 66;
            // 
            // colRangeMax
            // 
            this.colRangeMax.FieldName = "RangeMax";
            this.colRangeMax.Name = "colRangeMax";
            this.colRangeMax.Visible = true;
            this.colRangeMax.VisibleIndex = 4;
            this.colRangeMax.Width = 73;
            // 
            // colAction
            // 
            this.colAction.ColumnEdit = this.repositoryItemComboBox1;
            this.colAction.FieldName = "Action";
            this.colAction.Name = "colAction";
            this.colAction.Visible = true;
            this.colAction.VisibleIndex = 5;
            this.colAction.Width = 157;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.EditValue = "Directors";
            this.comboBoxEdit1.Location = new System.Drawing.Point(97, 63);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit1.Properties.Items.AddRange(new object[] {
            "Simple Payroll",
            "Complex Payroll"});
            this.comboBoxEdit1.Size = new System.Drawing.Size(130, 20);
            this.comboBoxEdit1.TabIndex = 50;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(20, 66);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(71, 13);
            this.labelControl1.TabIndex = 46;
            this.labelControl1.Text = "Variance Name";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.Image")));
            this.simpleButton1.Location = new System.Drawing.Point(264, 63);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(25, 20);
            this.simpleButton1.TabIndex = 47;
            // 
            // simpleButton2
            // 
            this.simpleButton2.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton2.Image")));
            this.simpleButton2.Location = new System.Drawing.Point(233, 63);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(25, 20);
            this.simpleButton2.TabIndex = 48;
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl2.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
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
            this.cmdCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cmdCancel.Location = new System.Drawing.Point(746, 7);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(89, 71);
            this.cmdCancel.TabIndex = 46;
            this.cmdCancel.Text = "Cancel";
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
            this.cmdSave.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSave.ImageIndex = 0;
            this.cmdSave.ImageList = this.imgListSave;
            this.cmdSave.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cmdSave.Location = new System.Drawing.Point(653, 9);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(89, 71);
            this.cmdSave.TabIndex = 45;
            this.cmdSave.Text = "Save";
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            this.lblTitle.Location = new System.Drawing.Point(20, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(162, 33);
            this.lblTitle.TabIndex = 76;
            this.lblTitle.Text = "Client Variance";
            // 
            // ClientVarianceControl
            // 
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.comboBoxEdit1);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.GridVarianceList);
            this.Name = "ClientVarianceControl";
            this.Size = new System.Drawing.Size(840, 700);
            this.Controls.SetChildIndex(this.pnlProgress, 0);
            this.Controls.SetChildIndex(this.GridVarianceList, 0);
            this.Controls.SetChildIndex(this.simpleButton2, 0);
            this.Controls.SetChildIndex(this.simpleButton1, 0);
            this.Controls.SetChildIndex(this.panelControl2, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.comboBoxEdit1, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.GridVarianceList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridVarianceRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdVarianceView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
