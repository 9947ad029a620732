using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    /// <summary>
    /// Defines Modulr audit methods and properties required for UI binding.
    /// </summary>
    /// <seealso cref="Brarozo.Payroll.Components.PublisherCore.ISubmissionItem" />
    public interface IModulrReport : ISubmissionItem
    {
        /// <summary>
        /// Gets or sets the user unique identifier.
        /// </summary>
        /// <value>
        /// The user unique identifier.
        /// </value>
        string UserUID { get; set; }

        /// <summary>
        /// Gets or sets the employee identifier.
        /// </summary>
        /// <value>
        /// The employee identifier.
        /// </value>
        int EeID { get; set; }
    }
}
