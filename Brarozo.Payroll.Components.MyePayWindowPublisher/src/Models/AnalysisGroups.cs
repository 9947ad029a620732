/*
 * Sends a set of analysis groups for one employer, to a URL built from that employer's UID.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
  using System.Collections.Generic;

  public class AnalysisGroups : MEPWSubmission<AnalysisGroup>
  {
    public AnalysisGroups(Employer employer, IEnumerable<AnalysisGroup> analysisGroups = null)
      : base(employer, analysisGroups) { }

    /// <summary>
    /// The employer UID goes into the path, so the employer must already exist on the server.
    /// </summary>
    public override string Url => $"api/analysisGroups/{employer.EmployerUID}";
  }
}
