using System.Collections.Generic;

namespace Brarozo.Payroll.Components.PublisherCore
{
    /// <summary>
    /// A submission that is itself the list of the items it sends.
    /// </summary>
    public interface ISubmissionList<T> : IList<T>, ISubmission
        where T : ISubmissionItem
    {
    }
}
