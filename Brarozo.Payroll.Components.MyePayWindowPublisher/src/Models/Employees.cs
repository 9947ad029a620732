/*
 * Submits a batch of employees for one employer. After a response it copies new UserUIDs back onto
 * the employees and tells an optional report callback, and on a bad request it marks employees
 * that have errors as blocked.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
  using Brarozo.Payroll.Components.PublisherCore;

  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Net;

  public class Employees : MEPWSubmission<Employee>
  {
    #region Constructors

    /// <summary>
    /// reportDataUpdater receives an EeID and an action that changes that employee's report entry,
    /// and it may be null.
    /// </summary>
    public Employees(Employer employer, IEnumerable<Employee> employees = null, Action<int, Action<IMEPWReport>> reportDataUpdater = null)
      : base(employer, employees)
    {
      this.ReportDataUpdater = reportDataUpdater;
    }

    #endregion

    public override string Url => $"api/employee/{employer.EmployerUID}";

    public Action<int, Action<IMEPWReport>> ReportDataUpdater { get; }

    /// <summary>
    /// Always runs the base state update first, then applies employee-specific results.
    /// </summary>
    public override bool UpdateItemStates(Response response)
    {
      base.UpdateItemStates(response);
      if (response.StatusCode == HttpStatusCode.OK && IsPost && response.Content != null)
      {
        var results = response.Extract<IEnumerable<EmployeeResult>>();
        // Only employees without a UserUID are keyed. ToDictionary throws if two of them share an
        // EeID, and the lookup below throws if a result names an EeID that is not in this set.
        var employees = this.Where(ee => ee.UserUID.IsNullOrEmpty()).ToDictionary(ee => ee.EmployeeDetails.EeID);
        results.Each(result =>
        {
          employees[result.EeID].UserUID = result.UserUID;
          ReportDataUpdater?.Invoke(result.EeID, it => it.UserUID = result.UserUID);

        });
      }

      // On 400 the blocked flag is set only for employees that carry errors.
      if (response.StatusCode == HttpStatusCode.BadRequest) // The user data is bad, mark them as blocked
      {
        this.Where(ee => ee.Errors?.Any() == true)
            .Each(ee => ReportDataUpdater?.Invoke(ee.EmployeeDetails.EeID, it => it.IsBlocked = true));
      }

      // The result is the IsSent state left by the base update.
      return this.IsSent;
    }
  }
}
