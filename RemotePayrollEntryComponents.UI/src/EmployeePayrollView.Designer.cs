using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RemotePayrollEntryComponents.Dao;
using DevExpress.XtraGrid.Views.Base;
using RemotePayrollEntryComponents.Log;
using DevExpress.Utils;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace RemotePayrollEntryComponents.UI
{
    public partial class EmployeePayrollView : SearchView, IEmployeePayrollView, IRemoteEntryView
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdEmployees = new DevExpress.XtraGrid.GridControl();
            this.employeeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grvEmployees = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colEmployeesUId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesDId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesEId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesIsNew = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesIsLeaver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesAccountGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesAdd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnEmployeesAdd = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colEmployeesRemove = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnEmployeesRemove = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colEmployeesCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesCodeSort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesDepartment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChangeDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dteEmployeesChangedDateBox = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.chkEmployeesCheckBox = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.dteEmployeesDateBox = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.txtEmployeesTextBox = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.numEmployeesNumericBox = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.numEmployees2DPNumericBox = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.numEmployees3DPNumericBox = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.payElementBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.payVariationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnlShowConfig = new DevExpress.XtraEditors.XtraScrollableControl();
            this.pnlConfig = new DevExpress.XtraEditors.XtraScrollableControl();
            this.chkDisplayDateChange = new DevExpress.XtraEditors.CheckEdit();
            this.lblGroup = new DevExpress.XtraEditors.LabelControl();
            this.cboGroup = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnSaveConfig = new DevExpress.XtraEditors.SimpleButton();
            this.grdPayRates = new DevExpress.XtraGrid.GridControl();
            this.grvPayRates = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPayRatesCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayRatesName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayRatesAlias = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtPayRatesAlias = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colPayRatesShown = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkPayRatesShown = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colPayRatesHoursCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayRatesHoursShown = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkPayRatesHoursShown = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.grdPayVariations = new DevExpress.XtraGrid.GridControl();
            this.grvPayVariations = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPayVariationsCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayVariationsName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayVariationsAlias = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtPayVariationsAlias = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colPayVariationsShown = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkPayVariationsShown = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.grdPayElements = new DevExpress.XtraGrid.GridControl();
            this.grvPayElements = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPayElementsCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayElementsName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayElementsAlias = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtPayElementsAlias = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colPayElementsShown = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkPayElementsShown = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.dteDateChanged = new DevExpress.XtraEditors.DateEdit();
            this.lblDateChanged = new DevExpress.XtraEditors.LabelControl();
            this.lblConfig = new DevExpress.XtraEditors.LabelControl();
            this.pnlShowTemplates = new DevExpress.XtraEditors.XtraScrollableControl();
            this.pnlTemplates = new DevExpress.XtraEditors.XtraScrollableControl();
            this.pnlTemplatesButtons = new DevExpress.XtraEditors.XtraScrollableControl();
            this.lblTemplates = new DevExpress.XtraEditors.LabelControl();
            this.ttpController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cboSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).BeginInit();
            this.pnlCommands.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvEmployees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEmployeesAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEmployeesRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEmployeesChangedDateBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEmployeesChangedDateBox.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmployeesCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEmployeesDateBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEmployeesDateBox.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmployeesTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEmployeesNumericBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEmployees2DPNumericBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEmployees3DPNumericBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.payElementBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.payVariationBindingSource)).BeginInit();
            this.pnlConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplayDateChange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPayRates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvPayRates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayRatesAlias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPayRatesShown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPayRatesHoursShown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPayVariations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvPayVariations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayVariationsAlias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPayVariationsShown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPayElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvPayElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayElementsAlias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPayElementsShown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteDateChanged.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteDateChanged.Properties)).BeginInit();
            this.pnlTemplates.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSearchCancel
            // 
            this.lblSearchCancel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.lblSearchCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearchCancel.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.lblSearchCancel.Appearance.Options.UseBackColor = true;
            this.lblSearchCancel.Appearance.Options.UseFont = true;
            this.lblSearchCancel.Appearance.Options.UseForeColor = true;
            this.lblSearchCancel.Appearance.Options.UseTextOptions = true;
            this.lblSearchCancel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            // 
            // cboSearch.Properties
            // 
            this.cboSearch.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.cboSearch.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.cboSearch.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSearch.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.cboSearch.Properties.Appearance.Options.UseBackColor = true;
            this.cboSearch.Properties.Appearance.Options.UseFont = true;
            this.cboSearch.Properties.Appearance.Options.UseForeColor = true;
            // 
            // txtSearch.Properties
            // 
            this.txtSearch.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.txtSearch.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearch.Properties.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.txtSearch.Properties.Appearance.Options.UseBackColor = true;
            this.txtSearch.Properties.Appearance.Options.UseFont = true;
            this.txtSearch.Properties.Appearance.Options.UseForeColor = true;
            // 
            // btnHelp
            // 
            this.btnHelp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHelp.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Appearance.Options.UseBackColor = true;
            this.btnHelp.Appearance.Options.UseFont = true;
            this.btnHelp.Appearance.Options.UseForeColor = true;
            this.btnHelp.Appearance.Options.UseTextOptions = true;
            this.btnHelp.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnHelp.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnHelp.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            // 
            // pnlCommands
            // 
            this.pnlCommands.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(63)))), ((int)(((byte)(72)))));
            this.pnlCommands.Appearance.Options.UseBackColor = true;
            // 
            // pnlContent
            // 
            this.pnlContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlContent.Appearance.Options.UseBackColor = true;
            this.pnlContent.Controls.Add(this.dteDateChanged);
            this.pnlContent.Controls.Add(this.lblDateChanged);
            this.pnlContent.Controls.Add(this.pnlConfig);
            this.pnlContent.Controls.Add(this.pnlShowConfig);
            this.pnlContent.Controls.Add(this.grdEmployees);
            this.pnlContent.Controls.SetChildIndex(this.pnlCards, 0);
            this.pnlContent.Controls.SetChildIndex(this.grdEmployees, 0);
            this.pnlContent.Controls.SetChildIndex(this.pnlShowConfig, 0);
            this.pnlContent.Controls.SetChildIndex(this.pnlConfig, 0);
            this.pnlContent.Controls.SetChildIndex(this.lblDateChanged, 0);
            this.pnlContent.Controls.SetChildIndex(this.dteDateChanged, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Appearance.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnSave.Appearance.Options.UseBackColor = true;
            this.btnSave.Appearance.Options.UseFont = true;
            this.btnSave.Appearance.Options.UseForeColor = true;
            this.btnSave.Appearance.Options.UseTextOptions = true;
            this.btnSave.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnSave.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnSave.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnSave.AppearancePressed.BorderColor = System.Drawing.Color.Transparent;
            this.btnSave.AppearancePressed.Options.UseBorderColor = true;
            this.btnSave.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonSave;
            this.btnSave.Location = new System.Drawing.Point(186, 7);
            // 
            // pnlCards
            // 
            this.pnlCards.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlCards.Appearance.Options.UseBackColor = true;
            // 
            // lblHint
            // 
            this.lblHint.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHint.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(16)))), ((int)(((byte)(46)))));
            this.lblHint.Appearance.Options.UseFont = true;
            this.lblHint.Appearance.Options.UseForeColor = true;
            this.lblHint.Appearance.Options.UseTextOptions = true;
            this.lblHint.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // 
            // btnCardView
            // 
            this.btnCardView.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnCardView.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(63)))), ((int)(((byte)(72)))));
            this.btnCardView.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCardView.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnCardView.Appearance.Options.UseBackColor = true;
            this.btnCardView.Appearance.Options.UseBorderColor = true;
            this.btnCardView.Appearance.Options.UseFont = true;
            this.btnCardView.Appearance.Options.UseForeColor = true;
            this.btnCardView.Appearance.Options.UseTextOptions = true;
            this.btnCardView.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnCardView.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnCardView.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCardView.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonCard;
            this.btnCardView.Location = new System.Drawing.Point(293, 7);
            this.btnCardView.Visible = false;
            // 
            // btnDelete
            // 
            this.btnDelete.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnDelete.Appearance.Options.UseBackColor = true;
            this.btnDelete.Appearance.Options.UseFont = true;
            this.btnDelete.Appearance.Options.UseForeColor = true;
            this.btnDelete.Appearance.Options.UseTextOptions = true;
            this.btnDelete.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnDelete.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnDelete.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnDelete.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonRemove;
            this.btnDelete.Location = new System.Drawing.Point(99, 7);
            // 
            // btnAdd
            // 
            this.btnAdd.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Appearance.Options.UseBackColor = true;
            this.btnAdd.Appearance.Options.UseFont = true;
            this.btnAdd.Appearance.Options.UseForeColor = true;
            this.btnAdd.Appearance.Options.UseTextOptions = true;
            this.btnAdd.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnAdd.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnAdd.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAdd.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonAdd;
            this.btnAdd.Location = new System.Drawing.Point(12, 7);
            // 
            // btnEdit
            // 
            this.btnEdit.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnEdit.Appearance.Options.UseBackColor = true;
            this.btnEdit.Appearance.Options.UseFont = true;
            this.btnEdit.Appearance.Options.UseForeColor = true;
            this.btnEdit.Appearance.Options.UseTextOptions = true;
            this.btnEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnEdit.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnEdit.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnEdit.Location = new System.Drawing.Point(390, 7);
            this.btnEdit.Visible = false;
            // 
            // btnSupport
            // 
            this.btnSupport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnSupport.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSupport.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnSupport.Appearance.Options.UseBackColor = true;
            this.btnSupport.Appearance.Options.UseFont = true;
            this.btnSupport.Appearance.Options.UseForeColor = true;
            this.btnSupport.Appearance.Options.UseTextOptions = true;
            this.btnSupport.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnSupport.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnSupport.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            // 
            // btnPrint
            // 
            this.btnPrint.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnPrint.Appearance.Options.UseBackColor = true;
            this.btnPrint.Appearance.Options.UseFont = true;
            this.btnPrint.Appearance.Options.UseForeColor = true;
            this.btnPrint.Appearance.Options.UseTextOptions = true;
            this.btnPrint.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnPrint.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnPrint.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnPrint.Visible = false;
            // 
            // grdEmployees
            // 
            this.grdEmployees.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdEmployees.Cursor = System.Windows.Forms.Cursors.Hand;
            this.grdEmployees.DataSource = this.employeeBindingSource;
            this.grdEmployees.Location = new System.Drawing.Point(0, 0);
            this.grdEmployees.MainView = this.grvEmployees;
            this.grdEmployees.Name = "grdEmployees";
            this.grdEmployees.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkEmployeesCheckBox,
            this.dteEmployeesDateBox,
            this.txtEmployeesTextBox,
            this.numEmployeesNumericBox,
            this.btnEmployeesAdd,
            this.btnEmployeesRemove,
            this.numEmployees2DPNumericBox,
            this.numEmployees3DPNumericBox,
            this.dteEmployeesChangedDateBox});
            this.grdEmployees.Size = new System.Drawing.Size(534, 320);
            this.grdEmployees.TabIndex = 10;
            this.grdEmployees.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvEmployees});
            // 
            // employeeBindingSource
            // 
            this.employeeBindingSource.DataSource = typeof(RemotePayrollEntryComponents.UI.EmployeePayrollViewModel);
            // 
            // grvEmployees
            // 
            this.grvEmployees.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvEmployees.Appearance.SelectedRow.Options.UseFont = true;
            this.grvEmployees.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEmployeesUId,
            this.colEmployeesDId,
            this.colEmployeesEId,
            this.colEmployeesTimeStamp,
            this.colEmployeesIsNew,
            this.colEmployeesIsLeaver,
            this.colEmployeesAccountGroup,
            this.colEmployeesAdd,
            this.colEmployeesRemove,
            this.colEmployeesCode,
            this.colEmployeesCodeSort,
            this.colEmployeesName,
            this.colEmployeesDepartment,
            this.colChangeDate});
            this.grvEmployees.FooterPanelHeight = 30;
            this.grvEmployees.GridControl = this.grdEmployees;
            this.grvEmployees.GroupFormat = "{1}";
            this.grvEmployees.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "", this.colEmployeesName, "Group Totals:")});
            this.grvEmployees.HorzScrollStep = 10;
            this.grvEmployees.Name = "grvEmployees";
            this.grvEmployees.OptionsBehavior.AutoExpandAllGroups = true;
            this.grvEmployees.OptionsCustomization.AllowSort = false;
            this.grvEmployees.OptionsView.ColumnAutoWidth = false;
            this.grvEmployees.OptionsView.EnableAppearanceEvenRow = true;
            this.grvEmployees.OptionsView.EnableAppearanceOddRow = true;
            this.grvEmployees.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.grvEmployees.OptionsView.ShowFooter = true;
            this.grvEmployees.OptionsView.ShowGroupedColumns = true;
            this.grvEmployees.OptionsView.ShowGroupPanel = false;
            this.grvEmployees.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.grvEmployees.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.grvEmployees.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.grvEmployees_DragObjectDrop);
            this.grvEmployees.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.grvEmployees_DragObjectOver);
            this.grvEmployees.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.grvEmployees_CustomUnboundColumnData);
            // 
            // colEmployeesUId
            // 
            this.colEmployeesUId.Caption = "UId";
            this.colEmployeesUId.FieldName = "UId";
            this.colEmployeesUId.Name = "colEmployeesUId";
            // 
            // colEmployeesDId
            // 
            this.colEmployeesDId.Caption = "DId";
            this.colEmployeesDId.FieldName = "DId";
            this.colEmployeesDId.Name = "colEmployeesDId";
            // 
            // colEmployeesEId
            // 
            this.colEmployeesEId.Caption = "EId";
            this.colEmployeesEId.FieldName = "EId";
            this.colEmployeesEId.Name = "colEmployeesEId";
            // 
            // colEmployeesTimeStamp
            // 
            this.colEmployeesTimeStamp.Caption = "TimeStamp";
            this.colEmployeesTimeStamp.FieldName = "TimeStamp";
            this.colEmployeesTimeStamp.Name = "colEmployeesTimeStamp";
            // 
            // colEmployeesIsNew
            // 
            this.colEmployeesIsNew.Caption = "IsNew";
            this.colEmployeesIsNew.FieldName = "IsNew";
            this.colEmployeesIsNew.Name = "colEmployeesIsNew";
            // 
            // colEmployeesIsLeaver
            // 
            this.colEmployeesIsLeaver.Caption = "IsLeaver";
            this.colEmployeesIsLeaver.FieldName = "IsLeaver";
            this.colEmployeesIsLeaver.Name = "colEmployeesIsLeaver";
            // 
            // colEmployeesAccountGroup
            // 
            this.colEmployeesAccountGroup.Caption = "Account Group";
            this.colEmployeesAccountGroup.FieldName = "AccountGroupDisplay";
            this.colEmployeesAccountGroup.Name = "colEmployeesAccountGroup";
            this.colEmployeesAccountGroup.OptionsColumn.ReadOnly = true;
            this.colEmployeesAccountGroup.Visible = true;
            this.colEmployeesAccountGroup.VisibleIndex = 4;
            // 
            // colEmployeesAdd
            // 
            this.colEmployeesAdd.ColumnEdit = this.btnEmployeesAdd;
            this.colEmployeesAdd.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colEmployeesAdd.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.colEmployeesAdd.Name = "colEmployeesAdd";
            this.colEmployeesAdd.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colEmployeesAdd.Visible = true;
            this.colEmployeesAdd.VisibleIndex = 0;
            this.colEmployeesAdd.Width = 20;
            // 
            // btnEmployeesAdd
            // 
            this.btnEmployeesAdd.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.btnEmployeesAdd.Appearance.Options.UseForeColor = true;
            this.btnEmployeesAdd.AutoHeight = false;
            this.btnEmployeesAdd.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.btnEmployeesAdd.Name = "btnEmployeesAdd";
            this.btnEmployeesAdd.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.btnEmployeesAdd.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnEmployeesAdd_ButtonClick);
            // 
            // colEmployeesRemove
            // 
            this.colEmployeesRemove.ColumnEdit = this.btnEmployeesRemove;
            this.colEmployeesRemove.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colEmployeesRemove.Name = "colEmployeesRemove";
            this.colEmployeesRemove.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colEmployeesRemove.Visible = true;
            this.colEmployeesRemove.VisibleIndex = 1;
            this.colEmployeesRemove.Width = 20;
            // 
            // btnEmployeesRemove
            // 
            this.btnEmployeesRemove.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.btnEmployeesRemove.Appearance.Options.UseForeColor = true;
            this.btnEmployeesRemove.AutoHeight = false;
            this.btnEmployeesRemove.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.btnEmployeesRemove.Name = "btnEmployeesRemove";
            this.btnEmployeesRemove.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.btnEmployeesRemove.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnEmployeesRemove_ButtonClick);
            // 
            // colEmployeesCode
            // 
            this.colEmployeesCode.Caption = "Code";
            this.colEmployeesCode.FieldName = "Code";
            this.colEmployeesCode.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colEmployeesCode.Name = "colEmployeesCode";
            this.colEmployeesCode.OptionsColumn.AllowEdit = false;
            this.colEmployeesCode.OptionsColumn.AllowMove = false;
            this.colEmployeesCode.Visible = true;
            this.colEmployeesCode.VisibleIndex = 2;
            this.colEmployeesCode.Width = 80;
            // 
            // colEmployeesCodeSort
            // 
            this.colEmployeesCodeSort.Caption = "CodeSort";
            this.colEmployeesCodeSort.FieldName = "CodeSort";
            this.colEmployeesCodeSort.Name = "colEmployeesCodeSort";
            // 
            // colEmployeesName
            // 
            this.colEmployeesName.Caption = "Name";
            this.colEmployeesName.FieldName = "Name";
            this.colEmployeesName.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colEmployeesName.Name = "colEmployeesName";
            this.colEmployeesName.OptionsColumn.AllowEdit = false;
            this.colEmployeesName.OptionsColumn.AllowMove = false;
            this.colEmployeesName.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "Name", "Period Totals:")});
            this.colEmployeesName.Visible = true;
            this.colEmployeesName.VisibleIndex = 3;
            this.colEmployeesName.Width = 120;
            // 
            // colEmployeesDepartment
            // 
            this.colEmployeesDepartment.Caption = "Department";
            this.colEmployeesDepartment.FieldName = "Department";
            this.colEmployeesDepartment.Name = "colEmployeesDepartment";
            this.colEmployeesDepartment.OptionsColumn.AllowEdit = false;
            this.colEmployeesDepartment.OptionsColumn.AllowMove = false;
            this.colEmployeesDepartment.Visible = true;
            this.colEmployeesDepartment.VisibleIndex = 5;
            this.colEmployeesDepartment.Width = 120;
            // 
            // colChangeDate
            // 
            this.colChangeDate.Caption = "Change Date";
            this.colChangeDate.ColumnEdit = this.dteEmployeesChangedDateBox;
            this.colChangeDate.FieldName = "DateChanged";
            this.colChangeDate.Name = "colChangeDate";
            this.colChangeDate.Visible = true;
            this.colChangeDate.VisibleIndex = 6;
            this.colChangeDate.Width = 120;
            // 
            // dteEmployeesChangedDateBox
            // 
            this.dteEmployeesChangedDateBox.AutoHeight = false;
            this.dteEmployeesChangedDateBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteEmployeesChangedDateBox.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteEmployeesChangedDateBox.Name = "dteEmployeesChangedDateBox";
            this.dteEmployeesChangedDateBox.NullDate = new System.DateTime(((long)(0)));
            this.dteEmployeesChangedDateBox.Leave += new System.EventHandler(this.dteEmployeesChangedDateBox_Leave);
            // 
            // chkEmployeesCheckBox
            // 
            this.chkEmployeesCheckBox.AutoHeight = false;
            this.chkEmployeesCheckBox.Name = "chkEmployeesCheckBox";
            this.chkEmployeesCheckBox.EditValueChanged += new System.EventHandler(this.chkEmployeesCheckBox_EditValueChanged);
            // 
            // dteEmployeesDateBox
            // 
            this.dteEmployeesDateBox.AutoHeight = false;
            this.dteEmployeesDateBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteEmployeesDateBox.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteEmployeesDateBox.Name = "dteEmployeesDateBox";
            this.dteEmployeesDateBox.NullDate = new System.DateTime(((long)(0)));
            this.dteEmployeesDateBox.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.dteEmployeesDateBox_Closed);
            // 
            // txtEmployeesTextBox
            // 
            this.txtEmployeesTextBox.AutoHeight = false;
            this.txtEmployeesTextBox.Name = "txtEmployeesTextBox";
            this.txtEmployeesTextBox.EditValueChanged += new System.EventHandler(this.txtEmployeesTextBox_EditValueChanged);
            // 
            // numEmployeesNumericBox
            // 
            this.numEmployeesNumericBox.AutoHeight = false;
            this.numEmployeesNumericBox.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numEmployeesNumericBox.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.numEmployeesNumericBox.Name = "numEmployeesNumericBox";
            this.numEmployeesNumericBox.EditValueChanged += new System.EventHandler(this.numEmployeesNumericBox_EditValueChanged);
            // 
            // numEmployees2DPNumericBox
            // 
            this.numEmployees2DPNumericBox.AutoHeight = false;
            this.numEmployees2DPNumericBox.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numEmployees2DPNumericBox.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.numEmployees2DPNumericBox.Name = "numEmployees2DPNumericBox";
            this.numEmployees2DPNumericBox.EditValueChanged += new System.EventHandler(this.numEmployeesNumericBox_EditValueChanged);
            // 
            // numEmployees3DPNumericBox
            // 
            this.numEmployees3DPNumericBox.AutoHeight = false;
            this.numEmployees3DPNumericBox.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numEmployees3DPNumericBox.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.numEmployees3DPNumericBox.Name = "numEmployees3DPNumericBox";
            this.numEmployees3DPNumericBox.EditValueChanged += new System.EventHandler(this.numEmployeesNumericBox_EditValueChanged);
            // 
            // payElementBindingSource
            // 
            this.payElementBindingSource.DataSource = typeof(RemotePayrollEntryComponents.UI.PayrollViewModel);
            // 
            // payVariationBindingSource
            // 
            this.payVariationBindingSource.DataSource = typeof(RemotePayrollEntryComponents.UI.PayrollViewModel);
            // 
            // pnlShowConfig
            // 
            this.pnlShowConfig.AllowTouchScroll = true;
            this.pnlShowConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlShowConfig.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlShowConfig.Appearance.Options.UseBackColor = true;
            this.pnlShowConfig.BackgroundImage = global::RemotePayrollEntryComponents.UI.Properties.Resources.ArrowLeft;
            this.pnlShowConfig.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlShowConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlShowConfig.Location = new System.Drawing.Point(540, 0);
            this.pnlShowConfig.Name = "pnlShowConfig";
            this.pnlShowConfig.Size = new System.Drawing.Size(25, 320);
            this.pnlShowConfig.TabIndex = 11;
            this.pnlShowConfig.Click += new System.EventHandler(this.pnlShowConfig_Click);
            this.pnlShowConfig.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlShowConfig_MouseDown);
            this.pnlShowConfig.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlShowConfig_MouseMove);
            this.pnlShowConfig.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlShowConfig_MouseUp);
            // 
            // pnlConfig
            // 
            this.pnlConfig.AllowTouchScroll = true;
            this.pnlConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlConfig.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlConfig.Appearance.Options.UseBackColor = true;
            this.pnlConfig.Controls.Add(this.chkDisplayDateChange);
            this.pnlConfig.Controls.Add(this.lblGroup);
            this.pnlConfig.Controls.Add(this.cboGroup);
            this.pnlConfig.Controls.Add(this.btnSaveConfig);
            this.pnlConfig.Controls.Add(this.grdPayRates);
            this.pnlConfig.Controls.Add(this.grdPayVariations);
            this.pnlConfig.Controls.Add(this.grdPayElements);
            this.pnlConfig.Location = new System.Drawing.Point(562, 0);
            this.pnlConfig.Name = "pnlConfig";
            this.pnlConfig.Size = new System.Drawing.Size(264, 320);
            this.pnlConfig.TabIndex = 12;
            // 
            // chkDisplayDateChange
            // 
            this.chkDisplayDateChange.Location = new System.Drawing.Point(5, 247);
            this.chkDisplayDateChange.Name = "chkDisplayDateChange";
            this.chkDisplayDateChange.Properties.Caption = "Display Date Change Fields";
            this.chkDisplayDateChange.Size = new System.Drawing.Size(182, 19);
            this.chkDisplayDateChange.TabIndex = 21;
            this.chkDisplayDateChange.CheckedChanged += new System.EventHandler(this.chkDisplayDateChange_CheckedChanged);
            // 
            // lblGroup
            // 
            this.lblGroup.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroup.Appearance.Options.UseFont = true;
            this.lblGroup.Location = new System.Drawing.Point(5, 263);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(34, 16);
            this.lblGroup.TabIndex = 20;
            this.lblGroup.Text = "Group";
            // 
            // cboGroup
            // 
            this.cboGroup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cboGroup.Location = new System.Drawing.Point(5, 284);
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.cboGroup.Properties.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.cboGroup.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboGroup.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.cboGroup.Properties.Appearance.Options.UseBackColor = true;
            this.cboGroup.Properties.Appearance.Options.UseBorderColor = true;
            this.cboGroup.Properties.Appearance.Options.UseFont = true;
            this.cboGroup.Properties.Appearance.Options.UseForeColor = true;
            this.cboGroup.Properties.AutoHeight = false;
            this.cboGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cboGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboGroup.Size = new System.Drawing.Size(156, 32);
            this.cboGroup.TabIndex = 19;
            this.cboGroup.SelectedIndexChanged += new System.EventHandler(this.cboGroup_SelectedIndexChanged);
            // 
            // btnSaveConfig
            // 
            this.btnSaveConfig.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveConfig.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveConfig.Appearance.Options.UseBackColor = true;
            this.btnSaveConfig.Appearance.Options.UseFont = true;
            this.btnSaveConfig.Appearance.Options.UseTextOptions = true;
            this.btnSaveConfig.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnSaveConfig.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnSaveConfig.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnSaveConfig.AppearancePressed.BorderColor = System.Drawing.Color.Transparent;
            this.btnSaveConfig.AppearancePressed.Options.UseBorderColor = true;
            this.btnSaveConfig.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.btnSaveConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveConfig.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonSaveDark;
            this.btnSaveConfig.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnSaveConfig.Location = new System.Drawing.Point(184, 250);
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnSaveConfig.Size = new System.Drawing.Size(75, 70);
            this.btnSaveConfig.TabIndex = 18;
            this.btnSaveConfig.Text = "Save\r\nTemplate";
            this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
            // 
            // grdPayRates
            // 
            this.grdPayRates.Cursor = System.Windows.Forms.Cursors.Hand;
            this.grdPayRates.DataSource = this.payElementBindingSource;
            this.grdPayRates.Location = new System.Drawing.Point(5, 156);
            this.grdPayRates.MainView = this.grvPayRates;
            this.grdPayRates.Name = "grdPayRates";
            this.grdPayRates.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkPayRatesShown,
            this.chkPayRatesHoursShown,
            this.txtPayRatesAlias});
            this.grdPayRates.Size = new System.Drawing.Size(255, 59);
            this.grdPayRates.TabIndex = 16;
            this.grdPayRates.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvPayRates});
            this.grdPayRates.Click += new System.EventHandler(this.grdPayRates_Click);
            // 
            // grvPayRates
            // 
            this.grvPayRates.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvPayRates.Appearance.SelectedRow.Options.UseFont = true;
            this.grvPayRates.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPayRatesCode,
            this.colPayRatesName,
            this.colPayRatesAlias,
            this.colPayRatesShown,
            this.colPayRatesHoursCode,
            this.colPayRatesHoursShown});
            this.grvPayRates.GridControl = this.grdPayRates;
            this.grvPayRates.Name = "grvPayRates";
            this.grvPayRates.OptionsCustomization.AllowColumnMoving = false;
            this.grvPayRates.OptionsCustomization.AllowSort = false;
            this.grvPayRates.OptionsView.EnableAppearanceEvenRow = true;
            this.grvPayRates.OptionsView.EnableAppearanceOddRow = true;
            this.grvPayRates.OptionsView.ShowGroupPanel = false;
            this.grvPayRates.OptionsView.ShowIndicator = false;
            this.grvPayRates.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.grvPayRates.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.grvPayRates_CustomDrawColumnHeader);
            this.grvPayRates.LostFocus += new System.EventHandler(this.GridView_LostFocus);
            // 
            // colPayRatesCode
            // 
            this.colPayRatesCode.Caption = "Code";
            this.colPayRatesCode.FieldName = "Code";
            this.colPayRatesCode.Name = "colPayRatesCode";
            this.colPayRatesCode.OptionsColumn.AllowEdit = false;
            // 
            // colPayRatesName
            // 
            this.colPayRatesName.Caption = "Rates & Factors";
            this.colPayRatesName.FieldName = "Name";
            this.colPayRatesName.Name = "colPayRatesName";
            this.colPayRatesName.OptionsColumn.AllowEdit = false;
            this.colPayRatesName.Visible = true;
            this.colPayRatesName.VisibleIndex = 0;
            this.colPayRatesName.Width = 130;
            // 
            // colPayRatesAlias
            // 
            this.colPayRatesAlias.Caption = "Alias";
            this.colPayRatesAlias.ColumnEdit = this.txtPayRatesAlias;
            this.colPayRatesAlias.FieldName = "Alias";
            this.colPayRatesAlias.Name = "colPayRatesAlias";
            this.colPayRatesAlias.Visible = true;
            this.colPayRatesAlias.VisibleIndex = 1;
            this.colPayRatesAlias.Width = 90;
            // 
            // txtPayRatesAlias
            // 
            this.txtPayRatesAlias.Name = "txtPayRatesAlias";
            this.txtPayRatesAlias.EditValueChanged += new System.EventHandler(this.txtPayRatesName_EditValueChanged);
            this.txtPayRatesAlias.Leave += new System.EventHandler(this.txtPayRatesName_Leave);
            // 
            // colPayRatesShown
            // 
            this.colPayRatesShown.Caption = " ";
            this.colPayRatesShown.ColumnEdit = this.chkPayRatesShown;
            this.colPayRatesShown.FieldName = "Shown";
            this.colPayRatesShown.Name = "colPayRatesShown";
            this.colPayRatesShown.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPayRatesShown.Visible = true;
            this.colPayRatesShown.VisibleIndex = 2;
            this.colPayRatesShown.Width = 40;
            // 
            // chkPayRatesShown
            // 
            this.chkPayRatesShown.AutoHeight = false;
            this.chkPayRatesShown.Name = "chkPayRatesShown";
            this.chkPayRatesShown.CheckedChanged += new System.EventHandler(this.chkPayRatesShown_CheckedChanged);
            // 
            // colPayRatesHoursCode
            // 
            this.colPayRatesHoursCode.Caption = "Hours Code";
            this.colPayRatesHoursCode.FieldName = "Child.Code";
            this.colPayRatesHoursCode.Name = "colPayRatesHoursCode";
            this.colPayRatesHoursCode.OptionsColumn.AllowEdit = false;
            // 
            // colPayRatesHoursShown
            // 
            this.colPayRatesHoursShown.AppearanceHeader.Options.UseTextOptions = true;
            this.colPayRatesHoursShown.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPayRatesHoursShown.Caption = "£/Hr";
            this.colPayRatesHoursShown.ColumnEdit = this.chkPayRatesHoursShown;
            this.colPayRatesHoursShown.FieldName = "Child.Shown";
            this.colPayRatesHoursShown.Name = "colPayRatesHoursShown";
            this.colPayRatesHoursShown.Visible = true;
            this.colPayRatesHoursShown.VisibleIndex = 3;
            this.colPayRatesHoursShown.Width = 40;
            // 
            // chkPayRatesHoursShown
            // 
            this.chkPayRatesHoursShown.AutoHeight = false;
            this.chkPayRatesHoursShown.Name = "chkPayRatesHoursShown";
            this.chkPayRatesHoursShown.CheckedChanged += new System.EventHandler(this.chkPayRatesHoursShown_CheckedChanged);
            // 
            // grdPayVariations
            // 
            this.grdPayVariations.Cursor = System.Windows.Forms.Cursors.Hand;
            this.grdPayVariations.DataSource = this.payVariationBindingSource;
            this.grdPayVariations.Location = new System.Drawing.Point(5, 85);
            this.grdPayVariations.MainView = this.grvPayVariations;
            this.grdPayVariations.Name = "grdPayVariations";
            this.grdPayVariations.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkPayVariationsShown,
            this.txtPayVariationsAlias});
            this.grdPayVariations.Size = new System.Drawing.Size(255, 65);
            this.grdPayVariations.TabIndex = 15;
            this.grdPayVariations.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvPayVariations});
            this.grdPayVariations.Click += new System.EventHandler(this.grdPayVariations_Click);
            // 
            // grvPayVariations
            // 
            this.grvPayVariations.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvPayVariations.Appearance.SelectedRow.Options.UseFont = true;
            this.grvPayVariations.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPayVariationsCode,
            this.colPayVariationsName,
            this.colPayVariationsAlias,
            this.colPayVariationsShown});
            this.grvPayVariations.GridControl = this.grdPayVariations;
            this.grvPayVariations.Name = "grvPayVariations";
            this.grvPayVariations.OptionsCustomization.AllowColumnMoving = false;
            this.grvPayVariations.OptionsCustomization.AllowSort = false;
            this.grvPayVariations.OptionsView.EnableAppearanceEvenRow = true;
            this.grvPayVariations.OptionsView.EnableAppearanceOddRow = true;
            this.grvPayVariations.OptionsView.ShowGroupPanel = false;
            this.grvPayVariations.OptionsView.ShowIndicator = false;
            this.grvPayVariations.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.grvPayVariations.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.grvPayVariations_CustomDrawColumnHeader);
            this.grvPayVariations.LostFocus += new System.EventHandler(this.GridView_LostFocus);
            // 
            // colPayVariationsCode
            // 
            this.colPayVariationsCode.Caption = "Code";
            this.colPayVariationsCode.FieldName = "Code";
            this.colPayVariationsCode.Name = "colPayVariationsCode";
            this.colPayVariationsCode.OptionsColumn.AllowEdit = false;
            // 
            // colPayVariationsName
            // 
            this.colPayVariationsName.Caption = "Pay/Deds";
            this.colPayVariationsName.FieldName = "Name";
            this.colPayVariationsName.Name = "colPayVariationsName";
            this.colPayVariationsName.OptionsColumn.AllowEdit = false;
            this.colPayVariationsName.Visible = true;
            this.colPayVariationsName.VisibleIndex = 0;
            this.colPayVariationsName.Width = 130;
            // 
            // colPayVariationsAlias
            // 
            this.colPayVariationsAlias.Caption = "Alias";
            this.colPayVariationsAlias.ColumnEdit = this.txtPayVariationsAlias;
            this.colPayVariationsAlias.FieldName = "Alias";
            this.colPayVariationsAlias.Name = "colPayVariationsAlias";
            this.colPayVariationsAlias.Visible = true;
            this.colPayVariationsAlias.VisibleIndex = 1;
            this.colPayVariationsAlias.Width = 130;
            // 
            // txtPayVariationsAlias
            // 
            this.txtPayVariationsAlias.Name = "txtPayVariationsAlias";
            this.txtPayVariationsAlias.EditValueChanged += new System.EventHandler(this.txtPayVariationsName_EditValueChanged);
            this.txtPayVariationsAlias.Leave += new System.EventHandler(this.txtPayVariationsName_Leave);
            // 
            // colPayVariationsShown
            // 
            this.colPayVariationsShown.Caption = " ";
            this.colPayVariationsShown.ColumnEdit = this.chkPayVariationsShown;
            this.colPayVariationsShown.FieldName = "Shown";
            this.colPayVariationsShown.Name = "colPayVariationsShown";
            this.colPayVariationsShown.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPayVariationsShown.Visible = true;
            this.colPayVariationsShown.VisibleIndex = 2;
            this.colPayVariationsShown.Width = 40;
            // 
            // chkPayVariationsShown
            // 
            this.chkPayVariationsShown.AutoHeight = false;
            this.chkPayVariationsShown.Name = "chkPayVariationsShown";
            this.chkPayVariationsShown.CheckedChanged += new System.EventHandler(this.chkPayVariationsShown_CheckedChanged);
            // 
            // grdPayElements
            // 
            this.grdPayElements.Cursor = System.Windows.Forms.Cursors.Hand;
            this.grdPayElements.DataSource = this.payElementBindingSource;
            this.grdPayElements.Location = new System.Drawing.Point(3, 6);
            this.grdPayElements.MainView = this.grvPayElements;
            this.grdPayElements.Name = "grdPayElements";
            this.grdPayElements.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkPayElementsShown,
            this.txtPayElementsAlias});
            this.grdPayElements.Size = new System.Drawing.Size(259, 61);
            this.grdPayElements.TabIndex = 12;
            this.grdPayElements.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvPayElements});
            this.grdPayElements.Click += new System.EventHandler(this.grdPayElements_Click);
            // 
            // grvPayElements
            // 
            this.grvPayElements.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grvPayElements.Appearance.SelectedRow.Options.UseFont = true;
            this.grvPayElements.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPayElementsCode,
            this.colPayElementsName,
            this.colPayElementsAlias,
            this.colPayElementsShown});
            this.grvPayElements.GridControl = this.grdPayElements;
            this.grvPayElements.Name = "grvPayElements";
            this.grvPayElements.OptionsCustomization.AllowColumnMoving = false;
            this.grvPayElements.OptionsCustomization.AllowSort = false;
            this.grvPayElements.OptionsView.EnableAppearanceEvenRow = true;
            this.grvPayElements.OptionsView.EnableAppearanceOddRow = true;
            this.grvPayElements.OptionsView.ShowGroupPanel = false;
            this.grvPayElements.OptionsView.ShowIndicator = false;
            this.grvPayElements.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.grvPayElements.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.grvPayElements_CustomDrawColumnHeader);
            this.grvPayElements.LostFocus += new System.EventHandler(this.GridView_LostFocus);
            // 
            // colPayElementsCode
            // 
            this.colPayElementsCode.Caption = "Code";
            this.colPayElementsCode.FieldName = "Code";
            this.colPayElementsCode.Name = "colPayElementsCode";
            this.colPayElementsCode.OptionsColumn.AllowEdit = false;
            this.colPayElementsCode.Width = 20;
            // 
            // colPayElementsName
            // 
            this.colPayElementsName.Caption = "Pay Element";
            this.colPayElementsName.FieldName = "Name";
            this.colPayElementsName.Name = "colPayElementsName";
            this.colPayElementsName.Visible = true;
            this.colPayElementsName.VisibleIndex = 0;
            this.colPayElementsName.Width = 130;
            // 
            // colPayElementsAlias
            // 
            this.colPayElementsAlias.Caption = "Alias";
            this.colPayElementsAlias.ColumnEdit = this.txtPayElementsAlias;
            this.colPayElementsAlias.FieldName = "Alias";
            this.colPayElementsAlias.Name = "colPayElementsAlias";
            this.colPayElementsAlias.Visible = true;
            this.colPayElementsAlias.VisibleIndex = 1;
            this.colPayElementsAlias.Width = 130;
            // 
            // txtPayElementsAlias
            // 
            this.txtPayElementsAlias.Name = "txtPayElementsAlias";
            this.txtPayElementsAlias.EditValueChanged += new System.EventHandler(this.txtPayElementsName_EditValueChanged);
            this.txtPayElementsAlias.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPayElementsName_KeyDown);
            this.txtPayElementsAlias.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPayElementsName_KeyPress);
            this.txtPayElementsAlias.Leave += new System.EventHandler(this.txtPayElementsName_Leave);
            // 
            // colPayElementsShown
            // 
            this.colPayElementsShown.Caption = " ";
            this.colPayElementsShown.ColumnEdit = this.chkPayElementsShown;
            this.colPayElementsShown.FieldName = "Shown";
            this.colPayElementsShown.Name = "colPayElementsShown";
            this.colPayElementsShown.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPayElementsShown.Visible = true;
            this.colPayElementsShown.VisibleIndex = 2;
            this.colPayElementsShown.Width = 40;
            // 
            // chkPayElementsShown
            // 
            this.chkPayElementsShown.Name = "chkPayElementsShown";
            this.chkPayElementsShown.CheckedChanged += new System.EventHandler(this.chkPayElementsShown_CheckedChanged);
            // 
            // dteDateChanged
            // 
            this.dteDateChanged.EditValue = null;
            this.dteDateChanged.Location = new System.Drawing.Point(0, 0);
            this.dteDateChanged.Name = "dteDateChanged";
            this.dteDateChanged.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteDateChanged.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteDateChanged.Size = new System.Drawing.Size(165, 20);
            this.dteDateChanged.TabIndex = 22;
            this.dteDateChanged.Visible = false;
            this.dteDateChanged.EditValueChanged += new System.EventHandler(this.dteDateChanged_EditValueChanged);
            // 
            // lblDateChanged
            // 
            this.lblDateChanged.Location = new System.Drawing.Point(0, 1);
            this.lblDateChanged.Name = "lblDateChanged";
            this.lblDateChanged.Size = new System.Drawing.Size(194, 13);
            this.lblDateChanged.TabIndex = 23;
            this.lblDateChanged.Text = "Date Change for Employee Amendments";
            this.lblDateChanged.Visible = false;
            // 
            // lblConfig
            // 
            this.lblConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfig.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfig.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.lblConfig.Appearance.Options.UseFont = true;
            this.lblConfig.Appearance.Options.UseForeColor = true;
            this.lblConfig.Location = new System.Drawing.Point(584, 20);
            this.lblConfig.Name = "lblConfig";
            this.lblConfig.Size = new System.Drawing.Size(148, 33);
            this.lblConfig.TabIndex = 10;
            this.lblConfig.Text = "Configuration";
            // 
            // pnlShowTemplates
            // 
            this.pnlShowTemplates.AllowTouchScroll = true;
            this.pnlShowTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlShowTemplates.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlShowTemplates.Appearance.Options.UseBackColor = true;
            this.pnlShowTemplates.BackgroundImage = global::RemotePayrollEntryComponents.UI.Properties.Resources.ArrowUp;
            this.pnlShowTemplates.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlShowTemplates.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlShowTemplates.Location = new System.Drawing.Point(22, 370);
            this.pnlShowTemplates.Name = "pnlShowTemplates";
            this.pnlShowTemplates.Size = new System.Drawing.Size(826, 25);
            this.pnlShowTemplates.TabIndex = 12;
            this.pnlShowTemplates.Click += new System.EventHandler(this.pnlShowTemplates_Click);
            // 
            // pnlTemplates
            // 
            this.pnlTemplates.AllowTouchScroll = true;
            this.pnlTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTemplates.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlTemplates.Appearance.Options.UseBackColor = true;
            this.pnlTemplates.Controls.Add(this.pnlTemplatesButtons);
            this.pnlTemplates.Controls.Add(this.lblTemplates);
            this.pnlTemplates.Location = new System.Drawing.Point(22, 330);
            this.pnlTemplates.Name = "pnlTemplates";
            this.pnlTemplates.Size = new System.Drawing.Size(826, 69);
            this.pnlTemplates.TabIndex = 13;
            // 
            // pnlTemplatesButtons
            // 
            this.pnlTemplatesButtons.AllowTouchScroll = true;
            this.pnlTemplatesButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTemplatesButtons.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlTemplatesButtons.Appearance.Options.UseBackColor = true;
            this.pnlTemplatesButtons.Location = new System.Drawing.Point(131, 0);
            this.pnlTemplatesButtons.Name = "pnlTemplatesButtons";
            this.pnlTemplatesButtons.Size = new System.Drawing.Size(693, 68);
            this.pnlTemplatesButtons.TabIndex = 14;
            // 
            // lblTemplates
            // 
            this.lblTemplates.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTemplates.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.lblTemplates.Appearance.Options.UseFont = true;
            this.lblTemplates.Appearance.Options.UseForeColor = true;
            this.lblTemplates.Location = new System.Drawing.Point(0, 13);
            this.lblTemplates.Name = "lblTemplates";
            this.lblTemplates.Size = new System.Drawing.Size(114, 33);
            this.lblTemplates.TabIndex = 11;
            this.lblTemplates.Text = "Templates";
            // 
            // ttpController
            // 
            this.ttpController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ttpController_GetActiveObjectInfo);
            // 
            // EmployeePayrollView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblConfig);
            this.Controls.Add(this.pnlShowTemplates);
            this.Controls.Add(this.pnlTemplates);
            this.Name = "EmployeePayrollView";
            this.Resize += new System.EventHandler(this.EmployeePayrollView_Resize);
            this.Controls.SetChildIndex(this.progressControl1, 0);
            this.Controls.SetChildIndex(this.pnlTemplates, 0);
            this.Controls.SetChildIndex(this.lblHint, 0);
            this.Controls.SetChildIndex(this.pnlShowTemplates, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.pnlCommands, 0);
            this.Controls.SetChildIndex(this.pnlContent, 0);
            this.Controls.SetChildIndex(this.lblConfig, 0);
            ((System.ComponentModel.ISupportInitialize)(this.cboSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).EndInit();
            this.pnlCommands.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvEmployees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEmployeesAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEmployeesRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEmployeesChangedDateBox.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEmployeesChangedDateBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmployeesCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEmployeesDateBox.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEmployeesDateBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmployeesTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEmployeesNumericBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEmployees2DPNumericBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEmployees3DPNumericBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.payElementBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.payVariationBindingSource)).EndInit();
            this.pnlConfig.ResumeLayout(false);
            this.pnlConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplayDateChange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPayRates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvPayRates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayRatesAlias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPayRatesShown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPayRatesHoursShown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPayVariations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvPayVariations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayVariationsAlias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPayVariationsShown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPayElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvPayElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayElementsAlias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPayElementsShown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteDateChanged.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteDateChanged.Properties)).EndInit();
            this.pnlTemplates.ResumeLayout(false);
            this.pnlTemplates.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
