/*
 * Names the kinds of report pack, valued 1 to 6, plus alias names that share the first four
 * values; Description attributes hold display text.
 */
using System.ComponentModel;

namespace DaltaRen.Data.Models.Enums
{
	public enum ReportPackType
	{
		/// <summary>
		/// Numbering starts at 1 and Not_Set is 5, so default(ReportPackType), which is 0, matches
		/// no member.
		/// </summary>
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
        [Description("Mail Merge Reports")]
        MailMergeReports = 6,
        /// <summary>
        /// Aliases share the underlying value, so ToString or Enum.GetName on value 1 may return
        /// any of these names; each alias repeats its base Description so the label stays the same.
        /// </summary>
        [Description("Bureau Reconciliation")]
        ReportPack1 = Bureau_Reconciliation,
        [Description("Bureau Reconciliation")]
        PayrollReports = Bureau_Reconciliation,
        [Description("Bureau Reconciliation")]
        Payslip = Bureau_Reconciliation,
        [Description("Bureau Reconciliation")]
        StandardReport = Bureau_Reconciliation,
        [Description("Client Approval")]
        ReportPack2 = Client_Approval,
        [Description("Client Approval")]
        Bacs = Client_Approval,
        [Description("Client Approval")]
        RTIReport = Client_Approval,
        [Description("Payroll Final")]
        ReportPack3 = Payroll_Final,
        [Description("Payroll Final")]
        Pension = Payroll_Final,
        [Description("Payroll Final")]
        StatutoryPaymentsPack = Payroll_Final,
        [Description("Year End")]
        ReportPack4 = Year_End,
        [Description("Year End")]
        Miscellaneous = Year_End,
        [Description("Year End")]
        ViewOnlyPack = Year_End,
    }
}
