using Newtonsoft.Json;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.EVC.Models
{
	/// <summary>
	/// Employer block of the subject-access response, serialised with "employer"-prefixed JSON
	/// names.
	/// </summary>
	[ComVisible(false)]
	public class EVCEmployerInformation
	{
		/// <summary>
		/// Employers registered name
		/// </summary>
		[JsonProperty("employerName")]
		public string Name { get; set; }

		/// <summary>
		/// whether the employer has been matched; always true
		/// </summary>
		[JsonProperty("employerMatched")]
		public bool Matched
		{
			// Only a getter is defined, so the value is sent as true and any incoming value is
			// ignored.
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Tax reference of the employer
		/// </summary>
		[JsonProperty("employerTaxReference")]
		public string TaxReference { get; set; }

		/// <summary>
		/// the first line of address of the employer
		/// </summary>
		[JsonProperty("employerAddress1")]
		public string Address1 { get; set; }

		/// <summary>
		/// the postcode of the employer
		/// </summary>
		[JsonProperty("employerPostcode")]
		public string Postcode { get; set; }
	}
}
