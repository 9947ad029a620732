using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.EVC.Models.InteropInterfaces
{
    /// <summary>
    /// An item the EVC publisher sends.
    /// </summary>
    public interface IEVCSubmissionItem : ISubmissionItem
    {
    }

    /// <summary>
    /// A submission of EVC items.
    /// </summary>
    public interface IEVCSubmission<T> : ISubmissionList<T>
        where T : IEVCSubmissionItem
    {
    }
}
