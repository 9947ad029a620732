/*
 * Shows one employee SAR response as read-only data. The parameterised constructor stores the
 * response, builds the designer controls, applies branding and grid styling, and then copies
 * fields into the text edits and binds the pay-period grid. Focusing a pay-period row rebinds the
 * factored, unfactored and deduction grids to that period's details. Preview wraps the stored
 * response in an ObjectDataSource that creates this form type and calls GetDataMemberForReport, so
 * the report gets the same response object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Brarozo.Payroll.Components.EVC.Models;
using Brarozo.Payroll.Components.EVC.Models.Properties;
using DevExpress.Data;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;

namespace Brarozo.Payroll.Components.EVC.UI
{
    public partial class EVCEmployeeSARForm : XtraForm
    {
        private EVCEmployeeSARResponse _employeeSARResponse;

        /// <summary>
        /// ObjectConstructorInfo.Default makes the report data source create the form through this
        /// constructor. It builds no controls, and the instance only serves GetDataMemberForReport.
        /// </summary>
        public EVCEmployeeSARForm() {}

        public EVCEmployeeSARForm(EVCEmployeeSARResponse employeeSARResponse)
        {
            _employeeSARResponse = employeeSARResponse;
            // InitializeComponent must run first, because branding, grid setup and Populate all
            // touch controls it creates.
            InitializeComponent();
            InitializeBranding();
            InitializeGrid();
            Populate();
        }

        private void InitializeBranding()
        {
            // With branding on, the designer's images, caption and icon stay as they are;
            // otherwise they are cleared.
            if (Settings.Default.IsBranded)
                return;

            EVCPic.Image = null;
            LogoPic.Image = null;
            Text = @"Employee Verification - SAR Request";
            Icon = null;
        }

        private void InitializeGrid()
        {
            Color rowBackColour = BRAROZOColours.BRAROZOBackColour;
            Color rowSelectedColour = BRAROZOColours.BRAROZOSelectedBackColour;
            Color rowFontColour = BRAROZOColours.BRAROZOFontDarkColour;
            SetRowStyle(PayPeriodGridView.Appearance.Empty, rowBackColour);
            SetRowStyle(PayPeriodGridView.Appearance.SelectedRow, rowSelectedColour);
            SetRowStyle(PayPeriodGridView.Appearance.FocusedRow, rowSelectedColour);
            SetRowStyle(PayPeriodGridView.Appearance.HeaderPanel, rowBackColour);
            SetRowStyle(PayPeriodGridView.Appearance.OddRow, rowBackColour, rowFontColour);
            SetRowStyle(PayPeriodGridView.Appearance.Preview, rowBackColour, rowFontColour);
            SetRowStyle(PayPeriodGridView.Appearance.EvenRow, rowBackColour, rowFontColour);
            // The selected colour becomes the background and the normal back colour becomes the
            // text, so the selected row stays highlighted when the grid loses focus.
            SetRowStyle(PayPeriodGridView.Appearance.HideSelectionRow, rowSelectedColour, rowBackColour);
            PayPeriodGridView.UserCellPadding = new Padding(10, 2, 10, 2);

            FactoredGridView.UserCellPadding = new Padding(10, 2, 10, 2);
            UnfactoredGridView.UserCellPadding = new Padding(10, 2, 10, 2);
            DeductionGridView.UserCellPadding = new Padding(10, 2, 10, 2);

            // Clearing first removes any designer sort, leaving only these ascending sorts: pay
            // periods by pay date and each detail grid by name.
            PayPeriodGridView.ClearSorting();
            ColumnPayDate.SortOrder = ColumnSortOrder.Ascending;
            ColumnName.SortOrder = ColumnSortOrder.Ascending;
            ColumnDeductionName.SortOrder = ColumnSortOrder.Ascending;
            ColumnUnfactoredName.SortOrder = ColumnSortOrder.Ascending;
        }

        /// <summary>
        /// The back colour is always applied. The fore colour is set only when one is passed, and
        /// otherwise the appearance's existing fore-colour option is left untouched.
        /// </summary>
        private void SetRowStyle(AppearanceObject row, Color backColour, Color? foreColour = null)
        {
            if (foreColour != null)
            {
                row.ForeColor = foreColour.Value;
                row.Options.UseForeColor = true;
            }
            row.BackColor = backColour;
            row.Options.UseBackColor = true;
        }

        private void Populate()
        {
            // Every read goes through ?. so a null response yields null text and leaves the edits
            // empty.
            EmployerIdEdit.Text = _employeeSARResponse?.EmployerId.ToString();
            PayrollIdEdit.Text = _employeeSARResponse?.PayrollId;

            EmployeeIdEdit.Text = _employeeSARResponse?.Id.ToString();

            FullNameEdit.Text = _employeeSARResponse?.FullName;
            // The fixed dd/MM/yyyy format produces a string, so the edit's own "d" date format
            // does not change what is shown.
            DateOfBirthEdit.Text = _employeeSARResponse?.DateOfBirth.ToString("dd/MM/yyyy");
            NINumberEdit.Text = _employeeSARResponse?.NationalInsuranceNumber;
            PostcodeEdit.Text = _employeeSARResponse?.PostCode;
            MobileEdit.Text = _employeeSARResponse?.MobileNumber;

            CurrencyEdit.Text = _employeeSARResponse?.AnnualIncome?.Currency.ToString();
            // The YTD values always format with two decimals, for example 1234.5 shows as
            // "1234.50". The rolling values use ?. before ToString, so a missing rolling figure
            // shows as empty.
            YTDGrossEdit.Text = _employeeSARResponse?.AnnualIncome?.YtdGrossIncome.ToString("0.00");
            YTDNetEdit.Text = _employeeSARResponse?.AnnualIncome?.YtdNetIncome.ToString("0.00");
            RollingGrossEdit.Text = _employeeSARResponse?.AnnualIncome?.RollingGrossAnnualIncome?.ToString("0.00");
            RollingNetEdit.Text = _employeeSARResponse?.AnnualIncome?.RollingNetAnnualIncome?.ToString("0.00");

            // Only the pay-period grid is bound here. The three detail grids are filled by
            // PayPeriodGridView_FocusedRowChanged.
            PayPeriodsGrid.DataSource = _employeeSARResponse?.PayPeriodPayment?.PayPeriods;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void EVCEmployeeSARForm_Load(object sender, EventArgs e)
        {
            Visible = true;
        }

        private void PreviewButton_Click(object sender, EventArgs e)=>
            PreviewReport(CreateReport());

        private EmployeeSARReport CreateReport()=>
            new EmployeeSARReport { DataSource = GetDataSourceForReport() };

        private ObjectDataSource GetDataSourceForReport()
        {
            ObjectDataSource dataSource = new ObjectDataSource
            {
                Name = @"reportDataSource",
                DataSource = typeof(EVCEmployeeSARForm)

            };
            // The parameter name must match GetDataMemberForReport's parameter, and DataMember
            // must match that method's name. Both are resolved by name, so renaming either one
            // breaks the report binding.
            dataSource.Parameters.Add(new Parameter("employeeSARResponse", typeof(EVCEmployeeSARResponse), _employeeSARResponse));
            dataSource.Constructor = ObjectConstructorInfo.Default;
            dataSource.DataMember = "GetDataMemberForReport";
            return dataSource;
        }

        private void PreviewReport(IReport report)
        {
            ReportPrintTool printTool = new ReportPrintTool(report);
            // While the modal preview is open, the timer raises Application.Idle every 500 ms. The
            // using block disposes the timer once ShowRibbonPreviewDialog returns.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer {Interval = 500})
            {
                EventHandler handler = (sender, e) =>
                {
                    Application.RaiseIdle(EventArgs.Empty);
                };
                timer.Tick += handler;
                timer.Start();
                printTool.ShowRibbonPreviewDialog();
            }
        }

        private void PayPeriodGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // GetRow gives null for an invalid handle, such as an empty grid. The ?. chain then
            // sets all three detail grids to null, which clears them.
            EVCEmployeePayPeriodSAR focusedPayPeriod =
                (EVCEmployeePayPeriodSAR)PayPeriodGridView.GetRow(PayPeriodGridView.FocusedRowHandle);

            FactoredGrid.DataSource = focusedPayPeriod?.PayPeriodDetails?.FactoredPayments;
            UnfactordGrid.DataSource = focusedPayPeriod?.PayPeriodDetails?.UnfactoredPayments;
            DeductionsGrid.DataSource = focusedPayPeriod?.PayPeriodDetails?.Deductions;
        }

        /// <summary>
        /// This method is public because the report data source calls it by name. It returns its
        /// argument unchanged.
        /// </summary>
        public EVCEmployeeSARResponse GetDataMemberForReport(EVCEmployeeSARResponse employeeSARResponse) =>
            employeeSARResponse;

        private void UnfactoredGridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)=>
            Set0ValuesToEmpty(e);

        private void DeductionGridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)=>
            Set0ValuesToEmpty(e);

        private void FactoredGridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)=>
            Set0ValuesToEmpty(e);

        private static void Set0ValuesToEmpty(CustomColumnDisplayTextEventArgs e)
        {
            object customColumnDisplayEventValue = e.Value;
            // Only a boxed decimal equal to zero is blanked. Equality ignores scale, so 0.00
            // counts as zero, while 0.01 still shows "0.01". Values of other types keep their
            // formatted text.
            if (customColumnDisplayEventValue is decimal)
            {
                decimal decimalValue = (decimal)customColumnDisplayEventValue;
                if (decimalValue == decimal.Zero)
                {
                    e.DisplayText = string.Empty;
                }
            }
        }
    }
}
