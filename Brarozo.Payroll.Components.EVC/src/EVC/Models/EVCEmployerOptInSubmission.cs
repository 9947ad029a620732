/*
 * Sends an employer's opt-in flag as a PATCH with no body, carrying the employer id and WROptIn in
 * the URL, for example .../setoptinstatus/True. On a valid response it stamps WROptInChangedDate
 * with local time before the base update runs.
 */
using Brarozo.Payroll.Components.EVC.Models.InteropInterfaces;
using Brarozo.Payroll.Components.PublisherCore;
using System;

namespace Brarozo.Payroll.Components.EVC.Models
{
	public class EVCEmployerOptInSubmission : EVCEmployerSubmission
	{
		public EVCEmployerOptInSubmission(EVCEmployer employer) : base(employer) { }

		public override string Url
		{
			get { return String.Format("private/employers/{0}/setoptinstatus/{1}", this.Employer.EmployerId, this.Employer.WROptIn); }
		}

		public override object Content
		{
			get { return null; }
		}

		public override bool UpdateItemStates(Response response)
		{
			if (response.IsValid)
			{
				this.Employer.WROptInChangedDate = DateTime.Now;
			}

			return base.UpdateItemStates(response);
		}

		public override RestMethod RestMethod
		{
			get { return RestMethod.Patch; }
		}
	}
}
