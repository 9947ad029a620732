/*
 * Wraps a single employer as a one-item submission; Employer reads that first item, and the
 * employer object itself is the content posted to private/employers.
 */
using Brarozo.Payroll.Components.EVC.Models.InteropInterfaces;
using Brarozo.Payroll.Components.PublisherCore;
using System.Linq;

namespace Brarozo.Payroll.Components.EVC.Models
{
	public class EVCEmployerSubmission : EVCSubmission<EVCEmployer>
	{
		protected EVCEmployer Employer { get { return this.First(); } }

		public EVCEmployerSubmission(EVCEmployer employer) : base(employer.ToIEnumerable()) { }

		public override string Url
		{
			get { return "private/employers"; }
		}

		public override object Content
		{
			get { return Employer; }
		}
	}
}
