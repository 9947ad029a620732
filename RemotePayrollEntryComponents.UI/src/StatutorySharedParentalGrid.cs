/*
 * Shows an employee's statutory shared parental payment rows in an editable DevExpress grid and
 * keeps the employee's SharedParentalDetails list in step with it. The constructor binds the
 * supplied view-model list, restyles the view and puts a masked editor on the weeks column, whose
 * edits raise UCDataChanged. Per-row add and remove buttons append or delete an entry in the
 * employee's list and the grid's list together, so a grid data-source index also finds the
 * matching detail. A removal that empties the grid adds a blank row back.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RemotePayrollEntryComponents.UI
{
    public partial class StatutorySharedParentalGrid : UserControl
    {
        /// <summary>
        /// The add and remove handlers change its StatutoryDetails.SharedParentalDetails list in
        /// place.
        /// </summary>
        private Employee _employee;
        /// <summary>
        /// Passed into each new detail made by AddStatutorySharedParentalRow.
        /// </summary>
        private long _ppid;

        /// <summary>
        /// The same list object the grid is bound to, so items added to it show after RefreshData.
        /// </summary>
        private List<StatutorySharedParentalGridViewModel> _statSharedParentalPayment { get; set; }

        public StatutorySharedParentalGrid(List<StatutorySharedParentalGridViewModel> statSharedParentalPayment, Employee employee, long ppid)
        {
            InitializeComponent();
            _employee = employee;
            _ppid = ppid;
            _statSharedParentalPayment = statSharedParentalPayment;
            // Runs after InitializeComponent, so its 20-pixel row and footer heights replace the
            // designer's 60 and 30.
            SetGridDefaults(grvStatutorySharedParental);
            // Replaces the designer's BindingSource with the list itself, which is what lets
            // GetData cast DataSource back to a List.
            grdStatutorySharedParental.DataSource = null;
            grdStatutorySharedParental.DataSource = _statSharedParentalPayment;

            RepositoryItemTextEdit textEdit = new RepositoryItemTextEdit();
            textEdit.AutoHeight = false;
            textEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            // Accepts 0 to 37. UseMaskAsDisplayFormat applies the same pattern when
            // the cell is only displayed.
            textEdit.Mask.EditMask = @"\d|[1-2]\d|3[0-7]";
            textEdit.Mask.UseMaskAsDisplayFormat = true;
            textEdit.Name = "numEmployees2DPNumericBox";
            // Only this editor is wired to DataChanged, so UCDataChanged fires for week-count
            // edits and not for dates or partner fields.
            textEdit.EditValueChanged += new System.EventHandler(this.DataChanged);
            // Giving the weeks column an editor also brings it under AllowEdit, which only touches
            // columns that have one.
            colNumberOfWeeksToPay.ColumnEdit = textEdit;
        }

        public GridView GridViewStatutorySharedParental
        {
            get { return grvStatutorySharedParental; }
        }

        public List<StatutorySharedParentalGridViewModel> GetData()
        {
            // Gives null if the data source is not a List of the view model.
            return grvStatutorySharedParental.DataSource as List<StatutorySharedParentalGridViewModel>;
        }

        /// <summary>
        /// Write-only; reaches every column with an editor, including the add and remove button
        /// columns, while PFID and RateId, which have none, are left as they are.
        /// </summary>
        public bool AllowEdit
        {
            set
            {
                var editableColumns = grvStatutorySharedParental.Columns.Where(cl => cl.ColumnEdit != null);
                foreach (var editCol in editableColumns)
                {
                    editCol.OptionsColumn.AllowEdit = value;
                }
            }
        }

        public event EventHandler UCDataChanged;
        /// <summary>
        /// Passes the editor on as sender; with no subscribers nothing happens.
        /// </summary>
        protected void DataChanged(object sender, EventArgs e)
        {
            if (UCDataChanged != null)
                UCDataChanged(sender, e);
        }

        /// <summary>
        /// Virtual so a derived grid can restyle; fonts keep their family and style and only change
        /// size to 10.
        /// </summary>
        protected virtual void SetGridDefaults(GridView gridView)
        {
            gridView.OptionsView.EnableAppearanceEvenRow = false;
            gridView.OptionsView.EnableAppearanceOddRow = false;

            gridView.Appearance.FocusedRow.BackColor = Colours.SelectedCardBackColour;
            gridView.Appearance.FocusedRow.Options.UseBackColor = true;

            gridView.Appearance.HeaderPanel.Font = new Font(gridView.Appearance.HeaderPanel.Font.FontFamily,
                                                            10,
                                                            gridView.Appearance.HeaderPanel.Font.Style);
            gridView.ColumnPanelRowHeight = 20;

            gridView.Appearance.Row.Font = new Font(gridView.Appearance.Row.Font.FontFamily,
                                                    10,
                                                    gridView.Appearance.Row.Font.Style);
            gridView.RowHeight = 20;

            gridView.Appearance.FooterPanel.Font = new Font(gridView.Appearance.FooterPanel.Font.FontFamily,
                                                            10,
                                                            gridView.Appearance.FooterPanel.Font.Style);
            gridView.FooterPanelHeight = 20;

            gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False; 
            gridView.OptionsCustomization.AllowColumnMoving = false;
            gridView.OptionsMenu.EnableColumnMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
        }

        private void btnEmployeesAdd_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                // Only acts when a data row is focused; a negative handle does nothing.
                if (grvStatutorySharedParental.FocusedRowHandle >= 0)
                {
                    if (MessageBox.Show("Do you want to add a new?", "Add", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        AddStatutorySharedParentalRow();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception while adding is shown in a message box instead of propagating.
                MessageBox.Show("There was an error trying to add new partpayment row : " + ex.Message, "Add", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnEmployeesRemove_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Takes the first selected row handle, or 0 when nothing is selected, since
            // FirstOrDefault on an empty array gives 0.
            int row = grvStatutorySharedParental.GetSelectedRows().FirstOrDefault();
            var date = grvStatutorySharedParental.GetRowCellValue(row, "FirstDayToHaveShPP");
            // Maps the grid row to its data-source index and uses that to pick the detail from the
            // employee's list, which depends on both lists sharing order.
            var deleteThisItem = this._employee.StatutoryDetails.SharedParentalDetails[grvStatutorySharedParental.GetDataSourceRowIndex(row >= 0 ? row : 0)];
            // With no date the row is removed without asking.
            if (date != null && date.ToString() != string.Empty)
            {
                // If the short date reads "01/01/0001", the default DateTime, the prompt asks
                // about "this row?" instead of naming the date.
                if (MessageBox.Show("Do you want to remove " + (date != null && ((DateTime)date).ToShortDateString() != "01/01/0001" ?
                        "the Shared Parental Payment for the date " + ((DateTime)date).ToShortDateString() + "?" : "this row?")
                    , "Remove", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { return; }
            }

            _employee.StatutoryDetails.SharedParentalDetails.Remove(deleteThisItem);
            grvStatutorySharedParental.DeleteRow(grvStatutorySharedParental.GetSelectedRows().FirstOrDefault());
            // Keeps at least one row on screen: removing the last row adds a fresh blank one.
            if (grvStatutorySharedParental.RowCount == 0)
                AddStatutorySharedParentalRow();
        }

        private void AddStatutorySharedParentalRow()
        {
            // Creates the list on first use so the Add below has a target.
            if (_employee.StatutoryDetails.SharedParentalDetails == null)
                _employee.StatutoryDetails.SharedParentalDetails = new List<EmployeeStatutorySharedParentalDetails>();

            var sharedParental = new EmployeeStatutorySharedParentalDetails(_employee.PID, _ppid, 0, _employee.EID);

            // One more than the highest existing ESSHPID; with IDs 3 and 7 the new row gets 8.
            sharedParental.ESSHPID = _employee.StatutoryDetails.SharedParentalDetails.Max(m => m.ESSHPID) + 1;
            _employee.StatutoryDetails.SharedParentalDetails.Add(sharedParental);
            // The grid row copies the detail's values, and the detail's PPID fills the PFID
            // property.
            var statSharedParentalFields = new StatutorySharedParentalGridViewModel(sharedParental.FirstDayToHaveStatPayment, sharedParental.NumberOfWeeksToPay, sharedParental.PartnersSurname, sharedParental.PartnersForename, sharedParental.PartnersNiNumber, sharedParental.PPID);
            ((List<StatutorySharedParentalGridViewModel>)this.grdStatutorySharedParental.DataSource).Add(statSharedParentalFields);
            // A plain List raises no change notices, so the view is refreshed to show the new
            // item, and MoveLast then focuses it.
            grvStatutorySharedParental.RefreshData();
            grdStatutorySharedParental.Refresh();
            grvStatutorySharedParental.MoveLast();
        }

        #region " Windows Form Designer generated code "

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.Views.Grid.GridView grvStatutorySharedParental;
        private DevExpress.XtraGrid.GridControl grdStatutorySharedParental;
        /// <summary>
        /// Typed to the view model so the designer knows the columns; the constructor replaces it
        /// as the grid's data source.
        /// </summary>
        private System.Windows.Forms.BindingSource StatutorySharedParentalGridViewModelBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colNumberOfWeeksToPay;
        /// <summary>
        /// PFID and RateId columns are never made visible and have no editor.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colPFID;
        private DevExpress.XtraGrid.Columns.GridColumn colRateId;
        private DevExpress.XtraGrid.Columns.GridColumn colPartnersSurname;
        private DevExpress.XtraGrid.Columns.GridColumn colFirstDayToHaveShPP;
        private DevExpress.XtraGrid.Columns.GridColumn colPartnersForename;
        private DevExpress.XtraGrid.Columns.GridColumn colPartnersNINumber;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnEmployeesAdd;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnEmployeesRemove;
        /// <summary>
        /// Protected, unlike the other columns, so derived grids can reach the add and remove
        /// button columns.
        /// </summary>
        protected DevExpress.XtraGrid.Columns.GridColumn colAddStatPayment;
        protected DevExpress.XtraGrid.Columns.GridColumn colRemoveStatPayment;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_Name;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_NINumber;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdStatutorySharedParental = new DevExpress.XtraGrid.GridControl();
            this.StatutorySharedParentalGridViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grvStatutorySharedParental = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFirstDayToHaveShPP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumberOfWeeksToPay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPartnersSurname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_Name = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colPartnersForename = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPartnersNINumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_NINumber = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colPFID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRateId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddStatPayment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnEmployeesAdd = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colRemoveStatPayment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnEmployeesRemove = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.grdStatutorySharedParental)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatutorySharedParentalGridViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvStatutorySharedParental)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Name)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_NINumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEmployeesAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEmployeesRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // grdStatutorySharedParental
            // 
            this.grdStatutorySharedParental.DataSource = this.StatutorySharedParentalGridViewModelBindingSource;
            this.grdStatutorySharedParental.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdStatutorySharedParental.Location = new System.Drawing.Point(0, 0);
            this.grdStatutorySharedParental.MainView = this.grvStatutorySharedParental;
            this.grdStatutorySharedParental.Name = "grdStatutorySharedParental";
            this.grdStatutorySharedParental.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.btnEmployeesAdd,
            this.btnEmployeesRemove,
            this.repositoryItemTextEdit_Name,
            this.repositoryItemTextEdit_NINumber,
            this.repositoryItemDateEdit1});
            this.grdStatutorySharedParental.Size = new System.Drawing.Size(760, 153);
            this.grdStatutorySharedParental.TabIndex = 0;
            this.grdStatutorySharedParental.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvStatutorySharedParental});
            // 
            // StatutorySharedParentalGridViewModelBindingSource
            // 
            this.StatutorySharedParentalGridViewModelBindingSource.DataSource = typeof(RemotePayrollEntryComponents.UI.StatutorySharedParentalGridViewModel);
            // 
            // grvStatutorySharedParental
            // 
            this.grvStatutorySharedParental.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grvStatutorySharedParental.Appearance.SelectedRow.Options.UseFont = true;
            this.grvStatutorySharedParental.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFirstDayToHaveShPP,
            this.colNumberOfWeeksToPay,
            this.colPartnersSurname,
            this.colPartnersForename,
            this.colPartnersNINumber,
            this.colPFID,
            this.colRateId,
            this.colAddStatPayment,
            this.colRemoveStatPayment});
            this.grvStatutorySharedParental.FooterPanelHeight = 30;
            this.grvStatutorySharedParental.GridControl = this.grdStatutorySharedParental;
            this.grvStatutorySharedParental.GroupFormat = "{1}";
            this.grvStatutorySharedParental.HorzScrollStep = 10;
            this.grvStatutorySharedParental.Name = "grvStatutorySharedParental";
            this.grvStatutorySharedParental.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.grvStatutorySharedParental.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.grvStatutorySharedParental.OptionsBehavior.AllowPartialGroups = DevExpress.Utils.DefaultBoolean.False;
            this.grvStatutorySharedParental.OptionsCustomization.AllowColumnMoving = false;
            this.grvStatutorySharedParental.OptionsCustomization.AllowColumnResizing = false;
            this.grvStatutorySharedParental.OptionsCustomization.AllowFilter = false;
            this.grvStatutorySharedParental.OptionsCustomization.AllowGroup = false;
            this.grvStatutorySharedParental.OptionsCustomization.AllowQuickHideColumns = false;
            this.grvStatutorySharedParental.OptionsEditForm.EditFormColumnCount = 4;
            this.grvStatutorySharedParental.OptionsMenu.EnableColumnMenu = false;
            this.grvStatutorySharedParental.OptionsMenu.EnableFooterMenu = false;
            this.grvStatutorySharedParental.OptionsMenu.EnableGroupPanelMenu = false;
            this.grvStatutorySharedParental.OptionsMenu.ShowAutoFilterRowItem = false;
            this.grvStatutorySharedParental.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.grvStatutorySharedParental.OptionsView.ShowGroupPanel = false;
            this.grvStatutorySharedParental.RowHeight = 60;

            // 
            // colFirstDayToHaveShPP
            // 
            this.colFirstDayToHaveShPP.Caption = "First Day To Have ShPP";
            this.colFirstDayToHaveShPP.ColumnEdit = this.repositoryItemDateEdit1;
            this.colFirstDayToHaveShPP.FieldName = "FirstDayToHaveShPP";
            this.colFirstDayToHaveShPP.MaxWidth = 150;
            this.colFirstDayToHaveShPP.MinWidth = 150;
            this.colFirstDayToHaveShPP.Name = "colFirstDayToHaveShPP";
            this.colFirstDayToHaveShPP.ToolTip = "The first Day to have ShPP";
            this.colFirstDayToHaveShPP.Visible = true;
            this.colFirstDayToHaveShPP.VisibleIndex = 2;
            this.colFirstDayToHaveShPP.Width = 150;
            // 
            // colNumberOfWeeksToPay
            // 
            this.colNumberOfWeeksToPay.Caption = "No. of Weeks To Pay";
            this.colNumberOfWeeksToPay.FieldName = "NumberOfWeeksToPay";
            this.colNumberOfWeeksToPay.MaxWidth = 155;
            this.colNumberOfWeeksToPay.MinWidth = 155;
            this.colNumberOfWeeksToPay.Name = "colNumberOfWeeksToPay";
            this.colNumberOfWeeksToPay.ToolTip = "Number of weeks to pay";
            this.colNumberOfWeeksToPay.Visible = true;
            this.colNumberOfWeeksToPay.VisibleIndex = 3;
            this.colNumberOfWeeksToPay.Width = 155;
            // 
            // colPartnersSurname
            // 
            this.colPartnersSurname.Caption = "Partner's Surname";
            this.colPartnersSurname.ColumnEdit = this.repositoryItemTextEdit_Name;
            this.colPartnersSurname.FieldName = "PartnersSurname";
            this.colPartnersSurname.MaxWidth = 190;
            this.colPartnersSurname.MinWidth = 190;
            this.colPartnersSurname.Name = "colPartnersSurname";
            this.colPartnersSurname.ToolTip = "Partner's surname";
            this.colPartnersSurname.Visible = true;
            this.colPartnersSurname.VisibleIndex = 4;
            this.colPartnersSurname.Width = 190;
            // 
            // repositoryItemTextEdit_Name
            // 
            this.repositoryItemTextEdit_Name.AutoHeight = false;
            this.repositoryItemTextEdit_Name.MaxLength = 35;
            this.repositoryItemTextEdit_Name.Name = "repositoryItemTextEdit_Name";
            // 
            // colPartnersForename
            // 
            this.colPartnersForename.Caption = "Partner's Forename";
            this.colPartnersForename.ColumnEdit = this.repositoryItemTextEdit_Name;
            this.colPartnersForename.FieldName = "PartnersForename";
            this.colPartnersForename.MaxWidth = 190;
            this.colPartnersForename.MinWidth = 190;
            this.colPartnersForename.Name = "colPartnersForename";
            this.colPartnersForename.ToolTip = "Partners forename";
            this.colPartnersForename.Visible = true;
            this.colPartnersForename.VisibleIndex = 5;
            this.colPartnersForename.Width = 190;
            // 
            // colPartnersNINumber
            // 
            this.colPartnersNINumber.Caption = "Partner's NI Number";
            this.colPartnersNINumber.ColumnEdit = this.repositoryItemTextEdit_NINumber;
            this.colPartnersNINumber.FieldName = "PartnersNINumber";
            this.colPartnersNINumber.MaxWidth = 140;
            this.colPartnersNINumber.MinWidth = 140;
            this.colPartnersNINumber.Name = "colPartnersNINumber";
            this.colPartnersNINumber.ToolTip = "Partner's national insurance number";
            this.colPartnersNINumber.Visible = true;
            this.colPartnersNINumber.VisibleIndex = 6;
            this.colPartnersNINumber.Width = 140;
            // 
            // repositoryItemTextEdit_NINumber
            // 
            this.repositoryItemTextEdit_NINumber.AutoHeight = false;
            this.repositoryItemTextEdit_NINumber.MaxLength = 9;
            this.repositoryItemTextEdit_NINumber.Name = "repositoryItemTextEdit_NINumber";
            // 
            // colPFID
            // 
            this.colPFID.FieldName = "PFID";
            this.colPFID.MaxWidth = 50;
            this.colPFID.MinWidth = 50;
            this.colPFID.Name = "colPFID";
            this.colPFID.Width = 50;
            // 
            // colRateId
            // 
            this.colRateId.FieldName = "RateId";
            this.colRateId.MaxWidth = 50;
            this.colRateId.MinWidth = 50;
            this.colRateId.Name = "colRateId";
            this.colRateId.Width = 50;
            // 
            // colAddStatPayment
            // 
            this.colAddStatPayment.ColumnEdit = this.btnEmployeesAdd;
            this.colAddStatPayment.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colAddStatPayment.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.colAddStatPayment.MaxWidth = 20;
            this.colAddStatPayment.Name = "colAddStatPayment";
            this.colAddStatPayment.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colAddStatPayment.Visible = true;
            this.colAddStatPayment.VisibleIndex = 0;
            this.colAddStatPayment.Width = 20;
            // 
            // btnEmployeesAdd
            // 
            this.btnEmployeesAdd.Appearance.ForeColor = Color.Gray;
            this.btnEmployeesAdd.Appearance.Options.UseForeColor = true;
            this.btnEmployeesAdd.AutoHeight = false;
            this.btnEmployeesAdd.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.btnEmployeesAdd.Name = "btnEmployeesAdd";
            this.btnEmployeesAdd.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnEmployeesAdd_ButtonClick);
            // 
            // colRemoveStatPayment
            // 
            this.colRemoveStatPayment.ColumnEdit = this.btnEmployeesRemove;
            this.colRemoveStatPayment.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colRemoveStatPayment.MaxWidth = 20;
            this.colRemoveStatPayment.Name = "colRemoveStatPayment";
            this.colRemoveStatPayment.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colRemoveStatPayment.Visible = true;
            this.colRemoveStatPayment.VisibleIndex = 1;
            this.colRemoveStatPayment.Width = 20;
            // 
            // btnEmployeesRemove
            // 
            this.btnEmployeesRemove.Appearance.ForeColor = Color.Gray;
            this.btnEmployeesRemove.Appearance.Options.UseForeColor = true;
            this.btnEmployeesRemove.AutoHeight = false;
            this.btnEmployeesRemove.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.btnEmployeesRemove.Name = "btnEmployeesRemove";
            this.btnEmployeesRemove.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnEmployeesRemove_ButtonClick);
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // StatutorySharedParentalGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdStatutorySharedParental);
            this.Name = "StatutorySharedParentalGrid";
            this.Size = new System.Drawing.Size(760, 153);
            ((System.ComponentModel.ISupportInitialize)(this.grdStatutorySharedParental)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatutorySharedParentalGridViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvStatutorySharedParental)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Name)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_NINumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEmployeesAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEmployeesRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            this.ResumeLayout(false);
        }
    }

    #endregion
}
