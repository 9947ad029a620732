using DevExpress.XtraReports.UI;

namespace Brarozo.Payroll.Components.EVC.UI
{
    /// <summary>
    /// The printable subject access request report: the employee's details, then each pay period
    /// and the year-to-date values of the EVCEmployeeSARResponse it is bound to (see
    /// EVCEmployeeSARForm.GetDataSourceForReport).
    /// </summary>
    public partial class EmployeeSARReport : XtraReport
    {
        public EmployeeSARReport()
        {
            InitializeComponent();
            DisplayName = "Employee Verification - SAR Request";
        }
    }
}
