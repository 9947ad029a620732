using System.ComponentModel;

namespace DaltaRen.Business.Utility
{
	/// <summary>
	/// Each Description string is the actual dictionary key used in Parameter, so renaming one
	/// breaks lookups by that text.
	/// </summary>
	public enum ParameterKey
	{
		[Description("companyId")]
		CompanyId,
		[Description("companies")]
		Companies,
		[Description("errors")]
		Errors,
		[Description("warnings")]
		Warnings,
		[Description("errorWarningButtonClicked")]
		ErrorWarningButtonClicked,
		[Description("tasksFilter")]
		TasksFilter,
		[Description("clientSort")]
		ClientSort,
		[Description("controlIsReadOnly")]
		ControlIsReadOnly,
		[Description("returningFromPayroll")]
		ReturningFromPayroll
	}
}
