using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    /// <summary>
    /// A change to be published to Modulr; held in the publisher's items and listed by Changes.
    /// </summary>
    public interface IModulrChange : ISubmissionItem
    {
    }
}
