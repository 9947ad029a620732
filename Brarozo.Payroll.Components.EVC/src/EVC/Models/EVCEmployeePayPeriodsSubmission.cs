/*
 * Sends a batch of employee pay periods to the private/payperiods endpoint, passing the given
 * items straight to the base submission.
 */
using Brarozo.Payroll.Components.EVC.Models.InteropInterfaces;
using System.Collections.Generic;

namespace Brarozo.Payroll.Components.EVC.Models
{
	public class EVCEmployeePayPeriodsSubmission : EVCSubmission<EVCEmployeePayPeriod>
	{
		public EVCEmployeePayPeriodsSubmission(IEnumerable<EVCEmployeePayPeriod> payPeriods) : base(payPeriods) { }

		public override string Url
		{
			get { return "private/payperiods"; }
		}
	}
}
