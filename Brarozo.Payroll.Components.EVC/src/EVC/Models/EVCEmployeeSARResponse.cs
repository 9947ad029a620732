/*
 * Extends the base employee data with employer information, pay period payments and year-to-date
 * records, each initialized so a new instance never holds null there. FullName and FullAddress are
 * computed for display, and ExistsInEVC is a nullable flag left unset until assigned.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using static Brarozo.Payroll.Components.PublisherCore.Extensions;

namespace Brarozo.Payroll.Components.EVC.Models
{
	[ComVisible(false)]
	public class EVCEmployeeSARResponse : EVCEmployeeSAR
	{
		/// <summary>
		/// employer information
		/// </summary>
		[JsonProperty("employerInformation")]
		public EVCEmployerInformation EmployerInformation { get; set; } = new EVCEmployerInformation();

		/// <summary>
		/// Pay Period payment details
		/// </summary>
		[JsonProperty("payPeriodPayment")]
		public EVCPayPeriodPaymentSAR PayPeriodPayment { get; set; } = new EVCPayPeriodPaymentSAR();

		/// <summary>
		/// year to date records
		/// </summary>
		[JsonProperty("yearToDates")]
		public List<EVCEmployeeYearToDate> YearToDates { get; set; } = new List<EVCEmployeeYearToDate>();


		public EVCEmployeeSARResponse()
		{
		}
		public string FullName
		{
			get
			{
				// Trim removes the gap left by an empty middle name before the surname is
				// appended: Forename "A", MiddleName null, Surname "B" gives "A B".
				return $"{Forename} {MiddleName}".Trim() + $" {Surname}";
			}
		}
		public string FullAddress
		{
			get
			{
				var addressParts = new List<string>() { Address1, Address2, Address3, Address4 };
				// Only the parts accepted by IsSupplied(false) are joined, with ", " between them.
				return string.Join(", ", addressParts.FindAll(s => s.IsSupplied(false)));
			}
		}
		public bool? ExistsInEVC { get; set; }
	}
}
