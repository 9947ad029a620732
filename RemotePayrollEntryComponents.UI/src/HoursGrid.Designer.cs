namespace RemotePayrollEntryComponents.UI
{
    partial class HoursGrid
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
            this.grdHours = new DevExpress.XtraGrid.GridControl();
            this.hoursGridViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grvHours = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHours = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFactorId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRateId = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hoursGridViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvHours)).BeginInit();
            this.SuspendLayout();
            // 
            // grdHours
            // 
            this.grdHours.DataSource = this.hoursGridViewModelBindingSource;
            this.grdHours.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdHours.Location = new System.Drawing.Point(0, 0);
            this.grdHours.MainView = this.grvHours;
            this.grdHours.Name = "grdHours";
            this.grdHours.Size = new System.Drawing.Size(760, 153);
            this.grdHours.TabIndex = 0;
            this.grdHours.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvHours});
            // 
            // hoursGridViewModelBindingSource
            // 
            this.hoursGridViewModelBindingSource.DataSource = typeof(RemotePayrollEntryComponents.UI.HoursGridViewModel);
            // 
            // grvHours
            // 
            this.grvHours.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRate,
            this.colAmount,
            this.colHours,
            this.colFactorId,
            this.colRateId});
            this.grvHours.GridControl = this.grdHours;
            this.grvHours.GroupCount = 1;
            this.grvHours.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.None, "Rate", null, "")});
            this.grvHours.Name = "grvHours";
            this.grvHours.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.grvHours.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.grvHours.OptionsBehavior.AllowPartialGroups = DevExpress.Utils.DefaultBoolean.False;
            this.grvHours.OptionsCustomization.AllowColumnMoving = false;
            this.grvHours.OptionsCustomization.AllowColumnResizing = false;
            this.grvHours.OptionsCustomization.AllowFilter = false;
            this.grvHours.OptionsCustomization.AllowGroup = false;
            this.grvHours.OptionsCustomization.AllowQuickHideColumns = false;
            this.grvHours.OptionsMenu.EnableColumnMenu = false;
            this.grvHours.OptionsMenu.EnableFooterMenu = false;
            this.grvHours.OptionsMenu.EnableGroupPanelMenu = false;
            this.grvHours.OptionsMenu.ShowAutoFilterRowItem = false;
            this.grvHours.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.grvHours.OptionsView.ShowGroupPanel = false;
            this.grvHours.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colHours, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colRate, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.grvHours.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridView1_CustomDrawGroupRow);
            // 
            // colRate
            // 
            this.colRate.Caption = "Hourly Rate";
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            this.colRate.OptionsColumn.AllowEdit = false;
            this.colRate.OptionsColumn.AllowFocus = false;
            this.colRate.Visible = true;
            this.colRate.VisibleIndex = 0;
            // 
            // colHours
            // 
            this.colHours.Caption = "Hours";
            this.colHours.FieldName = "Hours";
            this.colHours.Name = "colHours";
            this.colHours.Visible = true;
            this.colHours.VisibleIndex = 2;
            // 
            // colAmount
            // 
            this.colAmount.Caption = "£/Hour";
            this.colAmount.FieldName = "Amount";
            this.colAmount.Name = "colAmount";
            this.colAmount.Visible = true;
            this.colAmount.VisibleIndex = 1;
            // 
            // colFactorId
            // 
            this.colFactorId.FieldName = "FactorId";
            this.colFactorId.Name = "colFactorId";
            // 
            // colRateId
            // 
            this.colRateId.FieldName = "RateId";
            this.colRateId.Name = "colRateId";
            // 
            // HoursGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdHours);
            this.Name = "HoursGrid";
            this.Size = new System.Drawing.Size(760, 153);
            ((System.ComponentModel.ISupportInitialize)(this.grdHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hoursGridViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvHours)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.Views.Grid.GridView grvHours;
        private DevExpress.XtraGrid.GridControl grdHours;
        private System.Windows.Forms.BindingSource hoursGridViewModelBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colFactorId;
        private DevExpress.XtraGrid.Columns.GridColumn colRateId;
        private DevExpress.XtraGrid.Columns.GridColumn colHours;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
    }
}
