using DevExpress.XtraReports.UI;

namespace Brarozo.Payroll.Components.EVC.UI
{
    /// <summary>
    /// The printable subject access request report: the fields of the EVCEmployeeSARResponse it
    /// is bound to (see EVCEmployeeSARForm.GetDataSourceForReport).
    /// </summary>
    public class EmployeeSARReport : XtraReport
    {
        public EmployeeSARReport()
        {
            DisplayName = "Employee Verification - SAR Request";
        }
    }
}
