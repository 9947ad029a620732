namespace RemotePayrollEntryComponents.UI
{
    partial class PayElementsGrid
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
            this.grdPayElements = new DevExpress.XtraGrid.GridControl();
            this.payElementsGridViewModelBindingSource = new System.Windows.Forms.BindingSource();
            this.grvPayElements = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPayDed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdPayElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.payElementsGridViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvPayElements)).BeginInit();
            this.SuspendLayout();
            // 
            // grdPayElements
            // 
            this.grdPayElements.DataSource = this.payElementsGridViewModelBindingSource;
            this.grdPayElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPayElements.Location = new System.Drawing.Point(0, 0);
            this.grdPayElements.MainView = this.grvPayElements;
            this.grdPayElements.Name = "gridControl1";
            this.grdPayElements.Size = new System.Drawing.Size(757, 163);
            this.grdPayElements.TabIndex = 0;
            this.grdPayElements.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvPayElements});
            // 
            // payElementsGridViewModelBindingSource
            // 
            this.payElementsGridViewModelBindingSource.DataSource = typeof(RemotePayrollEntryComponents.UI.PayElementsGridViewModel);
            // 
            // grvPayElements
            // 
            this.grvPayElements.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPayDed,
            this.colAmount});
            this.grvPayElements.GridControl = this.grdPayElements;
            this.grvPayElements.GroupCount = 1;
            this.grvPayElements.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.None, "Rate", null, "")});
            this.grvPayElements.Name = "gridView1";
            this.grvPayElements.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.grvPayElements.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.grvPayElements.OptionsBehavior.AllowPartialGroups = DevExpress.Utils.DefaultBoolean.False;
            this.grvPayElements.OptionsCustomization.AllowColumnMoving = false;
            this.grvPayElements.OptionsCustomization.AllowColumnResizing = false;
            this.grvPayElements.OptionsCustomization.AllowFilter = false;
            this.grvPayElements.OptionsCustomization.AllowGroup = false;
            this.grvPayElements.OptionsCustomization.AllowQuickHideColumns = false;
            this.grvPayElements.OptionsMenu.EnableColumnMenu = false;
            this.grvPayElements.OptionsMenu.EnableFooterMenu = false;
            this.grvPayElements.OptionsMenu.EnableGroupPanelMenu = false;
            this.grvPayElements.OptionsMenu.ShowAutoFilterRowItem = false;
            this.grvPayElements.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.grvPayElements.OptionsView.ShowGroupPanel = false;
            this.grvPayElements.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colPayDed, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colPayDed
            // 
            this.colPayDed.Caption = "Payment/Deduction Name";
            this.colPayDed.FieldName = "PayDedName";
            this.colPayDed.Name = "colPayDed";
            this.colPayDed.OptionsColumn.AllowEdit = false;
            this.colPayDed.OptionsColumn.AllowFocus = false;
            this.colPayDed.Visible = true;
            this.colPayDed.VisibleIndex = 0;
            // 
            // colAmount
            // 
            this.colAmount.Caption = "Value";
            this.colAmount.FieldName = "Value";
            this.colAmount.Name = "colAmount";
            this.colAmount.Visible = true;
            this.colAmount.VisibleIndex = 0;
            // 
            // PayElementsGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdPayElements);
            this.Name = "PayElementsGrid";
            this.Size = new System.Drawing.Size(757, 163);
            ((System.ComponentModel.ISupportInitialize)(this.grdPayElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.payElementsGridViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvPayElements)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.Views.Grid.GridView grvPayElements;
        private DevExpress.XtraGrid.GridControl grdPayElements;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colPayDed;
        private System.Windows.Forms.BindingSource payElementsGridViewModelBindingSource;
    }
}
