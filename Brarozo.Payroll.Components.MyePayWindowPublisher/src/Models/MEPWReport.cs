namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    /// <summary>
    /// Base of the items published to one employee's portal user (payslips, P45s, P60s, pension
    /// letters, documents). UserUID comes back from the employee post for new employees.
    /// </summary>
    public class MEPWReport : MEPWSubmissionItem, IMEPWReport
    {
        public string UserUID { get; set; }

        public int EeID { get; set; }
    }
}
