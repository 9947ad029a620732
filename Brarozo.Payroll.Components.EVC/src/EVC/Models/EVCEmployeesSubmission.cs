/*
 * Sends a batch of employees to the private/employees endpoint; the publisher also uses it with a
 * single employee for each deleted one.
 */
using Brarozo.Payroll.Components.PublisherCore;
using System.Collections.Generic;
using Brarozo.Payroll.Components.EVC.Models.InteropInterfaces;

namespace Brarozo.Payroll.Components.EVC.Models
{
	public class EVCEmployeesSubmission : EVCSubmission<EVCEmployee>
	{
		public EVCEmployeesSubmission(IEnumerable<EVCEmployee> employees) : base(employees) { }

		public override string Url
		{
			get { return "private/employees"; }
		}
	}
}
