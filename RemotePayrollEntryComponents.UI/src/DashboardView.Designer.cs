namespace RemotePayrollEntryComponents.UI
{
    partial class DashboardView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            DevExpress.Utils.ContextButton contextButton1 = new DevExpress.Utils.ContextButton();
            DevExpress.Utils.ContextButton contextButton2 = new DevExpress.Utils.ContextButton();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement1 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement2 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement3 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement4 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement5 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement6 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement7 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement8 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement9 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement10 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement11 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement12 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement13 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement14 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement15 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement16 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement17 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement18 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement19 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement20 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement21 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            this.colChangedEmpsCountDesc = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colEntryEmpsCountDesc = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colLeaverEmpsCountDesc = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colNewEmpsCountDesc = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colChangedEmpsCount = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colLeaverEmpsCount = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colNewEmpsCount = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colEntryEmpsCount = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colName = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colPaydate = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colTileMessage = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colTaxYearDesc = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colTaxYear = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colSeperator = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colPeriodDescription = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colPeriod = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colPeriodDescriptionDesc = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colPeriodDesc = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colPayDateDesc = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colStatusDesc = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.payrollPeriodBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grdDashboard = new DevExpress.XtraGrid.GridControl();
            this.dashboardViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tileView1 = new DevExpress.XtraGrid.Views.Tile.TileView();
            this.colPayPeriod = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colEnabled = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.pnlSelectCompany = new System.Windows.Forms.Panel();
            this.lblSelectCompany = new System.Windows.Forms.Label();
            this.cboSelectCompany = new System.Windows.Forms.ComboBox();
            this.lblStatusMessage = new DevExpress.XtraEditors.LabelControl();
            this.pnlCommands = new DevExpress.XtraEditors.PanelControl();
            this.btnOpenSpace = new DevExpress.XtraEditors.SimpleButton();
            this.btnSupport = new DevExpress.XtraEditors.SimpleButton();
            this.btnHelp = new DevExpress.XtraEditors.SimpleButton();
            this.btnGetFromCloud = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveToCloud = new DevExpress.XtraEditors.SimpleButton();
            this.btnGetNewTimesheet = new DevExpress.XtraEditors.SimpleButton();
            this.btnSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.trmTransitionManager = new DevExpress.Utils.Animation.TransitionManager();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.payrollPeriodBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDashboard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileView1)).BeginInit();
            this.pnlSelectCompany.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).BeginInit();
            this.pnlCommands.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // colChangedEmpsCountDesc
            // 
            this.colChangedEmpsCountDesc.FieldName = "ChangedEmpsCountDesc";
            this.colChangedEmpsCountDesc.Name = "colChangedEmpsCountDesc";
            this.colChangedEmpsCountDesc.Visible = true;
            this.colChangedEmpsCountDesc.VisibleIndex = 9;
            // 
            // colEntryEmpsCountDesc
            // 
            this.colEntryEmpsCountDesc.FieldName = "EntryEmpsCountDesc";
            this.colEntryEmpsCountDesc.Name = "colEntryEmpsCountDesc";
            this.colEntryEmpsCountDesc.Visible = true;
            this.colEntryEmpsCountDesc.VisibleIndex = 10;
            // 
            // colLeaverEmpsCountDesc
            // 
            this.colLeaverEmpsCountDesc.FieldName = "LeaverEmpsCountDesc";
            this.colLeaverEmpsCountDesc.Name = "colLeaverEmpsCountDesc";
            this.colLeaverEmpsCountDesc.Visible = true;
            this.colLeaverEmpsCountDesc.VisibleIndex = 11;
            // 
            // colNewEmpsCountDesc
            // 
            this.colNewEmpsCountDesc.FieldName = "NewEmpsCountDesc";
            this.colNewEmpsCountDesc.Name = "colNewEmpsCountDesc";
            this.colNewEmpsCountDesc.Visible = true;
            this.colNewEmpsCountDesc.VisibleIndex = 12;
            // 
            // colChangedEmpsCount
            // 
            this.colChangedEmpsCount.FieldName = "ChangedEmpsCount";
            this.colChangedEmpsCount.Name = "colChangedEmpsCount";
            this.colChangedEmpsCount.Visible = true;
            this.colChangedEmpsCount.VisibleIndex = 7;
            // 
            // colLeaverEmpsCount
            // 
            this.colLeaverEmpsCount.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colLeaverEmpsCount.AppearanceCell.Options.UseFont = true;
            this.colLeaverEmpsCount.FieldName = "LeaverEmpsCount";
            this.colLeaverEmpsCount.Name = "colLeaverEmpsCount";
            this.colLeaverEmpsCount.Visible = true;
            this.colLeaverEmpsCount.VisibleIndex = 8;
            // 
            // colNewEmpsCount
            // 
            this.colNewEmpsCount.FieldName = "NewEmpsCount";
            this.colNewEmpsCount.Name = "colNewEmpsCount";
            this.colNewEmpsCount.Visible = true;
            this.colNewEmpsCount.VisibleIndex = 6;
            // 
            // colEntryEmpsCount
            // 
            this.colEntryEmpsCount.FieldName = "EntryEmpsCount";
            this.colEntryEmpsCount.Name = "colEntryEmpsCount";
            this.colEntryEmpsCount.Visible = true;
            this.colEntryEmpsCount.VisibleIndex = 5;
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            // 
            // colPaydate
            // 
            this.colPaydate.FieldName = "PayDate";
            this.colPaydate.Name = "colPaydate";
            this.colPaydate.Visible = true;
            this.colPaydate.VisibleIndex = 3;
            // 
            // colStatus
            // 
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 4;
            // 
            // colTileMessage
            // 
            this.colTileMessage.FieldName = "TileMessage";
            this.colTileMessage.Name = "colTileMessage";
            this.colTileMessage.Visible = true;
            this.colTileMessage.VisibleIndex = 14;
            // 
            // colTaxYearDesc
            // 
            this.colTaxYearDesc.Caption = "Tile Tax Year";
            this.colTaxYearDesc.FieldName = "TaxYearDescription";
            this.colTaxYearDesc.Name = "colTaxYearDesc";
            this.colTaxYearDesc.Visible = true;
            this.colTaxYearDesc.VisibleIndex = 15;
            // 
            // colTaxYear
            // 
            this.colTaxYear.FieldName = "TaxYear";
            this.colTaxYear.Name = "colTaxYear";
            this.colTaxYear.Visible = true;
            this.colTaxYear.VisibleIndex = 2;
            // 
            // colSeperator
            // 
            this.colSeperator.Caption = "______________________";
            this.colSeperator.Name = "colSeperator";
            this.colSeperator.Visible = true;
            this.colSeperator.VisibleIndex = 16;
            // 
            // colPeriodDescription
            // 
            this.colPeriodDescription.FieldName = "PeriodDescription";
            this.colPeriodDescription.Name = "colPeriodDescription";
            this.colPeriodDescription.Visible = true;
            this.colPeriodDescription.VisibleIndex = 17;
            // 
            // colPeriod
            // 
            this.colPeriod.Caption = "Period";
            this.colPeriod.FieldName = "Period";
            this.colPeriod.Name = "colPeriod";
            this.colPeriod.Visible = true;
            this.colPeriod.VisibleIndex = 18;
            // 
            // colPeriodDescriptionDesc
            // 
            this.colPeriodDescriptionDesc.Caption = "Frequency";
            this.colPeriodDescriptionDesc.Name = "colPeriodDescriptionDesc";
            this.colPeriodDescriptionDesc.Visible = true;
            this.colPeriodDescriptionDesc.VisibleIndex = 19;
            // 
            // colPeriodDesc
            // 
            this.colPeriodDesc.Caption = "Period";
            this.colPeriodDesc.Name = "colPeriodDesc";
            this.colPeriodDesc.Visible = true;
            this.colPeriodDesc.VisibleIndex = 20;
            // 
            // colPayDateDesc
            // 
            this.colPayDateDesc.Caption = "PayDateDesc";
            this.colPayDateDesc.Name = "colPayDateDesc";
            this.colPayDateDesc.Visible = true;
            this.colPayDateDesc.VisibleIndex = 21;
            // 
            // colStatusDesc
            // 
            this.colStatusDesc.Caption = "State";
            this.colStatusDesc.Name = "colStatusDesc";
            this.colStatusDesc.Visible = true;
            this.colStatusDesc.VisibleIndex = 22;
            // 
            // payrollPeriodBindingSource
            // 
            this.payrollPeriodBindingSource.DataSource = typeof(RemoteEntryWebModels.PayrollPeriod);
            // 
            // grdDashboard
            // 
            this.grdDashboard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDashboard.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdDashboard.DataSource = this.dashboardViewModelBindingSource;
            this.grdDashboard.Location = new System.Drawing.Point(118, 90);
            this.grdDashboard.MainView = this.tileView1;
            this.grdDashboard.Name = "grdDashboard";
            this.grdDashboard.Size = new System.Drawing.Size(623, 346);
            this.grdDashboard.TabIndex = 1;
            this.grdDashboard.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tileView1});
            // 
            // dashboardViewModelBindingSource
            // 
            this.dashboardViewModelBindingSource.DataSource = typeof(DashboardViewModel);
            // 
            // tileView1
            // 
            this.tileView1.Appearance.ItemNormal.BackColor = System.Drawing.Color.White;
            this.tileView1.Appearance.ItemNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(63)))), ((int)(((byte)(72)))));
            this.tileView1.Appearance.ItemNormal.Options.UseBackColor = true;
            this.tileView1.Appearance.ItemNormal.Options.UseBorderColor = true;
            this.tileView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPayPeriod,
            this.colName,
            this.colTaxYear,
            this.colPaydate,
            this.colStatus,
            this.colEntryEmpsCount,
            this.colNewEmpsCount,
            this.colChangedEmpsCount,
            this.colLeaverEmpsCount,
            this.colChangedEmpsCountDesc,
            this.colEntryEmpsCountDesc,
            this.colLeaverEmpsCountDesc,
            this.colNewEmpsCountDesc,
            this.colEnabled,
            this.colTileMessage,
            this.colTaxYearDesc,
            this.colSeperator,
            this.colPeriodDescription,
            this.colPeriod,
            this.colPeriodDescriptionDesc,
            this.colPeriodDesc,
            this.colPayDateDesc,
            this.colStatusDesc});
            this.tileView1.ColumnSet.EnabledColumn = this.colEnabled;
            this.tileView1.ContextButtonOptions.NormalStateOpacity = 0.5F;
            contextButton1.Alignment = DevExpress.Utils.ContextItemAlignment.CenterNear;
            contextButton1.Glyph = global::RemotePayrollEntryComponents.UI.Properties.Resources.ArrowLeftTransparent;
            contextButton1.Id = new System.Guid("3a3debcf-95aa-482f-bf8f-cb190f87182c");
            contextButton1.Name = "ContextButtonLeft";
            contextButton1.Visibility = DevExpress.Utils.ContextItemVisibility.Visible;
            contextButton2.Alignment = DevExpress.Utils.ContextItemAlignment.CenterFar;
            contextButton2.Glyph = global::RemotePayrollEntryComponents.UI.Properties.Resources.ArrowRightTransparent;
            contextButton2.Id = new System.Guid("3c4a9127-66ba-490e-8ec4-c8a49256e8ef");
            contextButton2.Name = "ContextButtonRight";
            contextButton2.Visibility = DevExpress.Utils.ContextItemVisibility.Visible;
            this.tileView1.ContextButtons.Add(contextButton1);
            this.tileView1.ContextButtons.Add(contextButton2);
            this.tileView1.GridControl = this.grdDashboard;
            this.tileView1.Name = "tileView1";
            tileViewItemElement1.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileViewItemElement1.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement1.Column = this.colChangedEmpsCountDesc;
            tileViewItemElement1.Text = "colChangedEmpsCountDesc";
            tileViewItemElement1.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            tileViewItemElement1.TextLocation = new System.Drawing.Point(60, 110);
            tileViewItemElement2.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileViewItemElement2.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement2.Column = this.colEntryEmpsCountDesc;
            tileViewItemElement2.Text = "colEntryEmpsCountDesc";
            tileViewItemElement2.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            tileViewItemElement2.TextLocation = new System.Drawing.Point(60, 60);
            tileViewItemElement3.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileViewItemElement3.Appearance.Normal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(16)))), ((int)(((byte)(46)))));
            tileViewItemElement3.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement3.Appearance.Normal.Options.UseForeColor = true;
            tileViewItemElement3.Column = this.colLeaverEmpsCountDesc;
            tileViewItemElement3.Text = "colLeaverEmpsCountDesc";
            tileViewItemElement3.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            tileViewItemElement3.TextLocation = new System.Drawing.Point(60, 135);
            tileViewItemElement4.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileViewItemElement4.Appearance.Normal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            tileViewItemElement4.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement4.Appearance.Normal.Options.UseForeColor = true;
            tileViewItemElement4.Column = this.colNewEmpsCountDesc;
            tileViewItemElement4.Text = "colNewEmpsCountDesc";
            tileViewItemElement4.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            tileViewItemElement4.TextLocation = new System.Drawing.Point(60, 85);
            tileViewItemElement5.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Right;
            tileViewItemElement5.AnchorElementIndex = 0;
            tileViewItemElement5.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileViewItemElement5.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement5.Column = this.colChangedEmpsCount;
            tileViewItemElement5.Text = "colChangedEmpsCount";
            tileViewItemElement6.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Right;
            tileViewItemElement6.AnchorElementIndex = 2;
            tileViewItemElement6.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileViewItemElement6.Appearance.Normal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(16)))), ((int)(((byte)(46)))));
            tileViewItemElement6.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement6.Appearance.Normal.Options.UseForeColor = true;
            tileViewItemElement6.Column = this.colLeaverEmpsCount;
            tileViewItemElement6.Text = "colLeaverEmpsCount";
            tileViewItemElement7.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Right;
            tileViewItemElement7.AnchorElementIndex = 3;
            tileViewItemElement7.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileViewItemElement7.Appearance.Normal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            tileViewItemElement7.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement7.Appearance.Normal.Options.UseForeColor = true;
            tileViewItemElement7.Column = this.colNewEmpsCount;
            tileViewItemElement7.Text = "colNewEmpsCount";
            tileViewItemElement8.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Right;
            tileViewItemElement8.AnchorElementIndex = 1;
            tileViewItemElement8.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileViewItemElement8.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement8.Column = this.colEntryEmpsCount;
            tileViewItemElement8.Text = "colEntryEmpsCount";
            tileViewItemElement9.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileViewItemElement9.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement9.Appearance.Normal.Options.UseTextOptions = true;
            tileViewItemElement9.Appearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            tileViewItemElement9.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            tileViewItemElement9.Column = this.colName;
            tileViewItemElement9.StretchHorizontal = true;
            tileViewItemElement9.StretchVertical = true;
            tileViewItemElement9.Text = "colName";
            tileViewItemElement9.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            tileViewItemElement9.Width = 200;
            tileViewItemElement10.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Right;
            tileViewItemElement10.AnchorElementIndex = 19;
            tileViewItemElement10.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileViewItemElement10.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement10.Column = this.colPaydate;
            tileViewItemElement10.Text = "colPaydate";
            tileViewItemElement10.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            tileViewItemElement10.TextLocation = new System.Drawing.Point(1, 15);
            tileViewItemElement11.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Bottom;
            tileViewItemElement11.AnchorElementIndex = 9;
            tileViewItemElement11.AnchorIndent = 2;
            tileViewItemElement11.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileViewItemElement11.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement11.Column = this.colStatus;
            tileViewItemElement11.Text = "colStatus";
            tileViewItemElement11.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            tileViewItemElement11.TextLocation = new System.Drawing.Point(1, 30);
            tileViewItemElement12.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 13.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileViewItemElement12.Appearance.Normal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            tileViewItemElement12.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement12.Appearance.Normal.Options.UseForeColor = true;
            tileViewItemElement12.Column = this.colTileMessage;
            tileViewItemElement12.Text = "colTileMessage";
            tileViewItemElement12.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileViewItemElement12.TextLocation = new System.Drawing.Point(0, 70);
            tileViewItemElement13.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Top;
            tileViewItemElement13.AnchorElementIndex = 13;
            tileViewItemElement13.AnchorIndent = 10;
            tileViewItemElement13.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 8.5F);
            tileViewItemElement13.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement13.Column = this.colTaxYearDesc;
            tileViewItemElement13.Text = "colTaxYearDesc";
            tileViewItemElement14.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 8.5F);
            tileViewItemElement14.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement14.Column = this.colTaxYear;
            tileViewItemElement14.Text = "colTaxYear";
            tileViewItemElement14.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopRight;
            tileViewItemElement14.Width = 52;
            tileViewItemElement15.Appearance.Normal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            tileViewItemElement15.Appearance.Normal.Options.UseForeColor = true;
            tileViewItemElement15.Column = this.colSeperator;
            tileViewItemElement15.Height = 15;
            tileViewItemElement15.Text = "_______________________________________________";
            tileViewItemElement15.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileViewItemElement15.TextLocation = new System.Drawing.Point(30, 40);
            tileViewItemElement15.Width = 340;
            tileViewItemElement16.AnchorIndent = 2;
            tileViewItemElement16.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 8.5F);
            tileViewItemElement16.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement16.Column = this.colPeriodDescription;
            tileViewItemElement16.Text = "colPeriodDescription";
            tileViewItemElement16.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopRight;
            tileViewItemElement16.TextLocation = new System.Drawing.Point(0, 15);
            tileViewItemElement17.AnchorIndent = 2;
            tileViewItemElement17.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 8.5F);
            tileViewItemElement17.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement17.Column = this.colPeriod;
            tileViewItemElement17.Text = "colPeriod";
            tileViewItemElement17.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopRight;
            tileViewItemElement17.TextLocation = new System.Drawing.Point(0, 30);
            tileViewItemElement18.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Bottom;
            tileViewItemElement18.AnchorElementIndex = 12;
            tileViewItemElement18.AnchorIndent = 2;
            tileViewItemElement18.Column = this.colPeriodDescriptionDesc;
            tileViewItemElement18.Text = "Frequency:";
            tileViewItemElement19.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Bottom;
            tileViewItemElement19.AnchorElementIndex = 17;
            tileViewItemElement19.AnchorIndent = 2;
            tileViewItemElement19.Column = this.colPeriodDesc;
            tileViewItemElement19.Text = "Period:";
            tileViewItemElement20.Column = this.colPayDateDesc;
            tileViewItemElement20.Text = "Pay Date:";
            tileViewItemElement20.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            tileViewItemElement20.TextLocation = new System.Drawing.Point(0, 15);
            tileViewItemElement21.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Bottom;
            tileViewItemElement21.AnchorElementIndex = 19;
            tileViewItemElement21.AnchorIndent = 2;
            tileViewItemElement21.Column = this.colStatusDesc;
            tileViewItemElement21.Text = "State:";
            tileViewItemElement21.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            this.tileView1.TileTemplate.Add(tileViewItemElement1);
            this.tileView1.TileTemplate.Add(tileViewItemElement2);
            this.tileView1.TileTemplate.Add(tileViewItemElement3);
            this.tileView1.TileTemplate.Add(tileViewItemElement4);
            this.tileView1.TileTemplate.Add(tileViewItemElement5);
            this.tileView1.TileTemplate.Add(tileViewItemElement6);
            this.tileView1.TileTemplate.Add(tileViewItemElement7);
            this.tileView1.TileTemplate.Add(tileViewItemElement8);
            this.tileView1.TileTemplate.Add(tileViewItemElement9);
            this.tileView1.TileTemplate.Add(tileViewItemElement10);
            this.tileView1.TileTemplate.Add(tileViewItemElement11);
            this.tileView1.TileTemplate.Add(tileViewItemElement12);
            this.tileView1.TileTemplate.Add(tileViewItemElement13);
            this.tileView1.TileTemplate.Add(tileViewItemElement14);
            this.tileView1.TileTemplate.Add(tileViewItemElement15);
            this.tileView1.TileTemplate.Add(tileViewItemElement16);
            this.tileView1.TileTemplate.Add(tileViewItemElement17);
            this.tileView1.TileTemplate.Add(tileViewItemElement18);
            this.tileView1.TileTemplate.Add(tileViewItemElement19);
            this.tileView1.TileTemplate.Add(tileViewItemElement20);
            this.tileView1.TileTemplate.Add(tileViewItemElement21);
            this.tileView1.ItemClick += new DevExpress.XtraGrid.Views.Tile.TileViewItemClickEventHandler(this.tileView1_ItemClick);
            this.tileView1.ContextButtonClick += new DevExpress.Utils.ContextItemClickEventHandler(this.tileView1_ContextButtonClick);
            this.tileView1.ContextButtonCustomize += new DevExpress.XtraGrid.Views.Tile.TileViewContextButtonCustomizeEventHandler(this.tileView1_ContextButtonCustomize);
            // 
            // colPayPeriod
            // 
            this.colPayPeriod.FieldName = "PayPeriod";
            this.colPayPeriod.Name = "colPayPeriod";
            this.colPayPeriod.Visible = true;
            this.colPayPeriod.VisibleIndex = 0;
            // 
            // colEnabled
            // 
            this.colEnabled.FieldName = "Enabled";
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.Visible = true;
            this.colEnabled.VisibleIndex = 13;
            // 
            // pnlSelectCompany
            // 
            this.pnlSelectCompany.Controls.Add(this.lblSelectCompany);
            this.pnlSelectCompany.Controls.Add(this.cboSelectCompany);
            this.pnlSelectCompany.Location = new System.Drawing.Point(22, 0);
            this.pnlSelectCompany.Name = "pnlSelectCompany";
            this.pnlSelectCompany.Size = new System.Drawing.Size(392, 31);
            this.pnlSelectCompany.TabIndex = 2;
            // 
            // lblSelectCompany
            // 
            this.lblSelectCompany.AutoSize = true;
            this.lblSelectCompany.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectCompany.Location = new System.Drawing.Point(-3, 7);
            this.lblSelectCompany.Name = "lblSelectCompany";
            this.lblSelectCompany.Size = new System.Drawing.Size(100, 16);
            this.lblSelectCompany.TabIndex = 5;
            this.lblSelectCompany.Text = "Select Company";
            // 
            // cboSelectCompany
            // 
            this.cboSelectCompany.BackColor = System.Drawing.Color.White;
            this.cboSelectCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSelectCompany.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSelectCompany.FormattingEnabled = true;
            this.cboSelectCompany.Location = new System.Drawing.Point(126, 4);
            this.cboSelectCompany.Name = "cboSelectCompany";
            this.cboSelectCompany.Size = new System.Drawing.Size(242, 24);
            this.cboSelectCompany.TabIndex = 4;
            this.cboSelectCompany.SelectedIndexChanged += new System.EventHandler(this.cboSelectCompany_SelectedIndexChanged);
            // 
            // lblStatusMessage
            // 
            this.lblStatusMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatusMessage.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusMessage.Appearance.Options.UseFont = true;
            this.lblStatusMessage.Location = new System.Drawing.Point(350, 7);
            this.lblStatusMessage.Name = "lblStatusMessage";
            this.lblStatusMessage.Size = new System.Drawing.Size(110, 16);
            this.lblStatusMessage.TabIndex = 4;
            this.lblStatusMessage.Text = "Updated at runtime";
            // 
            // pnlCommands
            // 
            this.pnlCommands.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(63)))), ((int)(((byte)(72)))));
            this.pnlCommands.Appearance.Options.UseBackColor = true;
            this.pnlCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlCommands.Controls.Add(this.btnOpenSpace);
            this.pnlCommands.Controls.Add(this.btnSupport);
            this.pnlCommands.Controls.Add(this.btnHelp);
            this.pnlCommands.Controls.Add(this.btnGetFromCloud);
            this.pnlCommands.Controls.Add(this.btnSaveToCloud);
            this.pnlCommands.Controls.Add(this.btnGetNewTimesheet);
            this.pnlCommands.Controls.Add(this.btnSubmit);
            this.pnlCommands.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCommands.Location = new System.Drawing.Point(2, 477);
            this.pnlCommands.Name = "pnlCommands";
            this.pnlCommands.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnlCommands.Size = new System.Drawing.Size(845, 80);
            this.pnlCommands.TabIndex = 3;
            // 
            // btnOpenSpace
            // 
            this.btnOpenSpace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenSpace.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnOpenSpace.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnOpenSpace.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpenSpace.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnOpenSpace.Appearance.Options.UseBackColor = true;
            this.btnOpenSpace.Appearance.Options.UseBorderColor = true;
            this.btnOpenSpace.Appearance.Options.UseFont = true;
            this.btnOpenSpace.Appearance.Options.UseForeColor = true;
            this.btnOpenSpace.Appearance.Options.UseTextOptions = true;
            this.btnOpenSpace.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnOpenSpace.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnOpenSpace.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnOpenSpace.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnOpenSpace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenSpace.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonHelp;
            this.btnOpenSpace.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnOpenSpace.Location = new System.Drawing.Point(588, 7);
            this.btnOpenSpace.Name = "btnOpenSpace";
            this.btnOpenSpace.Size = new System.Drawing.Size(75, 70);
            this.btnOpenSpace.TabIndex = 13;
            this.btnOpenSpace.Text = "OpenSpace";
            this.btnOpenSpace.Click += new System.EventHandler(this.btnOpenSpace_Click);
            // 
            // btnSupport
            // 
            this.btnSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnSupport.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnSupport.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnSupport.Appearance.Options.UseBackColor = true;
            this.btnSupport.Appearance.Options.UseBorderColor = true;
            this.btnSupport.Appearance.Options.UseForeColor = true;
            this.btnSupport.Appearance.Options.UseTextOptions = true;
            this.btnSupport.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnSupport.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnSupport.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnSupport.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnSupport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSupport.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonHelp;
            this.btnSupport.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnSupport.Location = new System.Drawing.Point(675, 7);
            this.btnSupport.Name = "btnSupport";
            this.btnSupport.Size = new System.Drawing.Size(75, 70);
            this.btnSupport.TabIndex = 4;
            this.btnSupport.Text = "Support";
            this.btnSupport.Click += new System.EventHandler(this.btnSupport_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnHelp.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Appearance.Options.UseBackColor = true;
            this.btnHelp.Appearance.Options.UseBorderColor = true;
            this.btnHelp.Appearance.Options.UseForeColor = true;
            this.btnHelp.Appearance.Options.UseTextOptions = true;
            this.btnHelp.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnHelp.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnHelp.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnHelp.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonHelp;
            this.btnHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnHelp.Location = new System.Drawing.Point(758, 7);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 70);
            this.btnHelp.TabIndex = 4;
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnGetFromCloud
            // 
            this.btnGetFromCloud.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnGetFromCloud.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnGetFromCloud.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnGetFromCloud.Appearance.Options.UseBackColor = true;
            this.btnGetFromCloud.Appearance.Options.UseBorderColor = true;
            this.btnGetFromCloud.Appearance.Options.UseForeColor = true;
            this.btnGetFromCloud.Appearance.Options.UseTextOptions = true;
            this.btnGetFromCloud.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnGetFromCloud.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnGetFromCloud.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnGetFromCloud.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnGetFromCloud.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGetFromCloud.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.buttonDownload;
            this.btnGetFromCloud.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnGetFromCloud.Location = new System.Drawing.Point(273, 7);
            this.btnGetFromCloud.Name = "btnGetFromCloud";
            this.btnGetFromCloud.Size = new System.Drawing.Size(75, 70);
            this.btnGetFromCloud.TabIndex = 3;
            this.btnGetFromCloud.Text = "Retrieve From Cloud";
            this.btnGetFromCloud.Click += new System.EventHandler(this.btnGetFromCloud_Click);
            // 
            // btnSaveToCloud
            // 
            this.btnSaveToCloud.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveToCloud.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnSaveToCloud.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnSaveToCloud.Appearance.Options.UseBackColor = true;
            this.btnSaveToCloud.Appearance.Options.UseBorderColor = true;
            this.btnSaveToCloud.Appearance.Options.UseForeColor = true;
            this.btnSaveToCloud.Appearance.Options.UseTextOptions = true;
            this.btnSaveToCloud.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnSaveToCloud.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnSaveToCloud.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnSaveToCloud.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnSaveToCloud.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveToCloud.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.buttonUpload;
            this.btnSaveToCloud.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnSaveToCloud.Location = new System.Drawing.Point(186, 7);
            this.btnSaveToCloud.Name = "btnSaveToCloud";
            this.btnSaveToCloud.Size = new System.Drawing.Size(75, 70);
            this.btnSaveToCloud.TabIndex = 2;
            this.btnSaveToCloud.Text = "Save To Cloud";
            this.btnSaveToCloud.Click += new System.EventHandler(this.btnSaveToCloud_Click);
            // 
            // btnGetNewTimesheet
            // 
            this.btnGetNewTimesheet.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnGetNewTimesheet.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnGetNewTimesheet.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnGetNewTimesheet.Appearance.Options.UseBackColor = true;
            this.btnGetNewTimesheet.Appearance.Options.UseBorderColor = true;
            this.btnGetNewTimesheet.Appearance.Options.UseForeColor = true;
            this.btnGetNewTimesheet.Appearance.Options.UseTextOptions = true;
            this.btnGetNewTimesheet.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnGetNewTimesheet.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnGetNewTimesheet.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnGetNewTimesheet.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnGetNewTimesheet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGetNewTimesheet.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonAdd;
            this.btnGetNewTimesheet.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnGetNewTimesheet.Location = new System.Drawing.Point(99, 7);
            this.btnGetNewTimesheet.Name = "btnGetNewTimesheet";
            this.btnGetNewTimesheet.Size = new System.Drawing.Size(75, 70);
            this.btnGetNewTimesheet.TabIndex = 1;
            this.btnGetNewTimesheet.Text = "Get New Timesheet";
            this.btnGetNewTimesheet.Click += new System.EventHandler(this.btnGetNewTimesheet_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnSubmit.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnSubmit.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnSubmit.Appearance.Options.UseBackColor = true;
            this.btnSubmit.Appearance.Options.UseBorderColor = true;
            this.btnSubmit.Appearance.Options.UseForeColor = true;
            this.btnSubmit.Appearance.Options.UseTextOptions = true;
            this.btnSubmit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnSubmit.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnSubmit.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnSubmit.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnSubmit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSubmit.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonSave;
            this.btnSubmit.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnSubmit.Location = new System.Drawing.Point(12, 7);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 70);
            this.btnSubmit.TabIndex = 0;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.BackgroundImage = global::RemotePayrollEntryComponents.UI.Properties.Resources.refresh_icon_25x25_grn;
            this.btnRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.ForeColor = System.Drawing.Color.Transparent;
            this.btnRefresh.Location = new System.Drawing.Point(530, 0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(32, 31);
            this.btnRefresh.TabIndex = 13;
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = global::RemotePayrollEntryComponents.UI.Properties.Resources.rpe_signal_30;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(5, 394);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(120, 77);
            this.pictureBox1.TabIndex = 14;
            this.pictureBox1.TabStop = false;
            // 
            // DashboardView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblStatusMessage);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.pnlCommands);
            this.Controls.Add(this.pnlSelectCompany);
            this.Controls.Add(this.grdDashboard);
            this.Name = "DashboardView";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Size = new System.Drawing.Size(849, 557);
            ((System.ComponentModel.ISupportInitialize)(this.payrollPeriodBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDashboard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileView1)).EndInit();
            this.pnlSelectCompany.ResumeLayout(false);
            this.pnlSelectCompany.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).EndInit();
            this.pnlCommands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.BindingSource payrollPeriodBindingSource;
        private System.Windows.Forms.BindingSource dashboardViewModelBindingSource;
        private DevExpress.XtraGrid.Views.Tile.TileView tileView1;
        private DevExpress.XtraGrid.GridControl grdDashboard;
        private System.Windows.Forms.Panel pnlSelectCompany;
        private System.Windows.Forms.Label lblSelectCompany;
        private System.Windows.Forms.ComboBox cboSelectCompany;
        private DevExpress.XtraEditors.PanelControl pnlCommands;
        private DevExpress.XtraEditors.SimpleButton btnHelp;
        private DevExpress.XtraEditors.SimpleButton btnGetFromCloud;
        private DevExpress.XtraEditors.SimpleButton btnSaveToCloud;
        private DevExpress.XtraEditors.SimpleButton btnGetNewTimesheet;
        private DevExpress.XtraEditors.SimpleButton btnSubmit;
        private DevExpress.XtraEditors.SimpleButton btnSupport;
        private DevExpress.XtraGrid.Columns.TileViewColumn colPayPeriod;
        private DevExpress.XtraGrid.Columns.TileViewColumn colLeaverEmpsCount;
        private DevExpress.XtraGrid.Columns.TileViewColumn colChangedEmpsCount;
        private DevExpress.XtraGrid.Columns.TileViewColumn colNewEmpsCount;
        private DevExpress.XtraGrid.Columns.TileViewColumn colEntryEmpsCount;
        private DevExpress.XtraGrid.Columns.TileViewColumn colStatus;
        private DevExpress.XtraGrid.Columns.TileViewColumn colPaydate;
        private DevExpress.XtraGrid.Columns.TileViewColumn colTaxYear;
        private DevExpress.XtraGrid.Columns.TileViewColumn colName;
        private DevExpress.XtraGrid.Columns.TileViewColumn colChangedEmpsCountDesc;
        private DevExpress.XtraGrid.Columns.TileViewColumn colEntryEmpsCountDesc;
        private DevExpress.XtraGrid.Columns.TileViewColumn colLeaverEmpsCountDesc;
        private DevExpress.XtraGrid.Columns.TileViewColumn colNewEmpsCountDesc;
        private DevExpress.XtraGrid.Columns.TileViewColumn colEnabled;
        private DevExpress.XtraGrid.Columns.TileViewColumn colTileMessage;
        private DevExpress.XtraEditors.LabelControl lblStatusMessage;
        private DevExpress.Utils.Animation.TransitionManager trmTransitionManager;
        private System.Windows.Forms.Button btnRefresh;
        private DevExpress.XtraGrid.Columns.TileViewColumn colTaxYearDesc;
        private DevExpress.XtraGrid.Columns.TileViewColumn colSeperator;
        private DevExpress.XtraGrid.Columns.TileViewColumn colPeriodDescription;
        private DevExpress.XtraGrid.Columns.TileViewColumn colPeriod;
        private DevExpress.XtraGrid.Columns.TileViewColumn colPeriodDescriptionDesc;
        private DevExpress.XtraGrid.Columns.TileViewColumn colPeriodDesc;
        private DevExpress.XtraGrid.Columns.TileViewColumn colPayDateDesc;
        private DevExpress.XtraGrid.Columns.TileViewColumn colStatusDesc;
        protected DevExpress.XtraEditors.SimpleButton btnOpenSpace;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
