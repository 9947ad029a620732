using System.ComponentModel;

namespace DaltaRen.Data.Models.Enums
{
	/// <summary>
	/// Not_Set is 5, not 0, so an unset field matches no member.
	/// </summary>
	public enum ReportPackType
	{
		[Description("Bureau Reconciliation")]
		Bureau_Reconciliation = 1,
        [Description("Client Approval")]
        Client_Approval = 2,
        [Description("Payroll Final")]
        Payroll_Final = 3,
        [Description("Year End")]
        Year_End = 4,
        [Description("Not Set")]
        Not_Set = 5,
    }
}
