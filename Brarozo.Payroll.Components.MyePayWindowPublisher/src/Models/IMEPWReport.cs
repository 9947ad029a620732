/*
 * Marks a submission item as belonging to one user and one employee ID.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    public interface IMEPWReport : PublisherCore.ISubmissionItem
    {
        string UserUID { get; set; }
        int EeID { get; set; }
    }
}
