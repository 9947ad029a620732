/*
 * Reads an OAuth error body whose "description" field is routed through a private property into
 * the base ExceptionMessage, alongside the code and log_trace fields.
 */
using Brarozo.Payroll.Components.PublisherCore;
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.EVC.Models
{
	internal class EVCOAuthExceptionMessage : OAuthExceptionMessage
	{
		/// <summary>
		/// ExceptionMessage
		/// </summary>
		[JsonProperty("description")]
		private string Description { get { return base.ExceptionMessage; } set { base.ExceptionMessage = value; } }

		/// <summary>
		/// Code
		/// </summary>
		[JsonProperty("code")]
		public string Code { get; set; }

		/// <summary>
		/// LogTrace
		/// </summary>
		[JsonProperty("log_trace")]
		public string Logtrace { get; set; }
		
	}
}
