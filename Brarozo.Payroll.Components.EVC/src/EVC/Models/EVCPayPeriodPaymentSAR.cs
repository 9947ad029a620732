/*
 * Holds a COM-visible pay period payment: currency, pay date, frequency and the list of pay
 * periods, bound to JSON names. PayPeriods starts as an empty list, and its JSON key is the
 * singular "payPeriod".
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.EVC.Models
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[Guid("2664CE7B-CC8C-4E56-A454-980D86F19761")]
	public class EVCPayPeriodPaymentSAR : IEVCPayPeriodPaymentSAR
	{
		[JsonProperty("payoutCurrency")]
		public Currency Currency { get; set; }

		[JsonProperty("payDate")]
		public DateTime PayDate { get; set; }

		[JsonProperty("payFrequency")]
		public PayFrequency PayFrequency { get; set; }


		[JsonProperty("payPeriod")]
		public List<EVCEmployeePayPeriodSAR> PayPeriods { get; set; } = new List<EVCEmployeePayPeriodSAR>();
	}
}
