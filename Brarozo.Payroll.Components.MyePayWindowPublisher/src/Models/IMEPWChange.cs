using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    /// <summary>
    /// A change to the employer's data (departments, employees) to be published; listed by Changes.
    /// </summary>
    public interface IMEPWChange : ISubmissionItem
    {
    }
}
