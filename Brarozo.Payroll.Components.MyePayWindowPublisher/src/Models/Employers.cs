/*
 * Sends one employer to the service, creating it or updating it depending on whether it already
 * has a UID. It then stores the returned UID and any validation errors on that employer.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
  using Brarozo.Payroll.Components.PublisherCore;

  using System.Linq;

  public class Employers : MEPWSubmission<Employer>
  {
    /// <summary>
    /// The employer is both the owner and the only item of the submission.
    /// </summary>
    public Employers(Employer employer)
      : base(employer, new[] { employer }) { }

    /// <summary>
    /// A new employer is posted to the collection URL, while an existing one is addressed by its
    /// UID.
    /// </summary>
    public override string Url => employer.IsNew ? "api/Employer" : $"api/Employer/{employer.EmployerUID}";

    /// <summary>
    /// Sends the single employer object instead of a list of items.
    /// </summary>
    public override object Content => employer;

    public override bool UpdateItemStates(Response response)
    {
      base.UpdateItemStates(response);
      // Keeps the current UID when the response has no content or no UID.
      employer.EmployerUID = response.Content?.JConvert<EmployerResponse>()?.EmployerUID ?? employer.EmployerUID; // extract uid of newly created employer
      if (!response.IsValid)
      {
        Error = response.Content?.JConvert<ProblemDetails>()?.Value;
        // Only the errors for the first validation key are attached to the employer.
        employer.Errors = Extensions.ValidationErrors(response)?.FirstOrDefault().Value;
      }
      return this.IsSent;
    }
  }
}
