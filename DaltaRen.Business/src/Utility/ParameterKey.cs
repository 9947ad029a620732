/*
 * Lists the keys for view parameters, each member carrying a Description attribute that holds its
 * string form. The last five members are aliases that reuse the values and descriptions of earlier
 * members.
 */
using System.ComponentModel;

namespace DaltaRen.Business.Utility
{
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
		ReturningFromPayroll,
		[Description("calledFromClientOverview")]
		CalledFromClientOverview,
		[Description("clientFilter")]
		ClientFilter,
		[Description("dontUpdatePrevParameters")]
		DontUpdatePrevParameters,
		[Description("fromStatus")]
		FromStatus,
		[Description("isPending")]
		IsPending,
		/// <summary>
		/// Office carries the same description string as SelectedClientList, so both resolve to the
		/// same key text.
		/// </summary>
		[Description("selectedClientList")]
		Office,
		[Description("refreshErrWarn")]
		RefreshErrWarn,
		[Description("reportMessage")]
		ReportMessage,
		[Description("retainChecklistFilters")]
		RetainChecklistFilters,
		[Description("selectedClientList")]
		SelectedClientList,
		[Description("showClientSpecific")]
		ShowClientSpecific,
		[Description("sortByField")]
		SortByField,
		[Description("taskListManager")]
		TaskListManager,
		[Description("taskState")]
		TaskState,
		/// <summary>
		/// Each alias has the same numeric value as its target, for example CompanyID and
		/// CompanyPkey are both 0, so they compare equal and a switch cannot list both.
		/// </summary>
		[Description("companyId")]
		CompanyID = CompanyId,
		[Description("companyId")]
		CompanyPkey = CompanyId,
		[Description("errors")]
		ShowErrors = Errors,
		[Description("warnings")]
		ShowWarnings = Warnings,
		/// <summary>
		/// A new member added after this line without an explicit value would get 6, the value of
		/// ClientSort, because it follows TaskFilter at 5.
		/// </summary>
		[Description("tasksFilter")]
		TaskFilter = TasksFilter
	}
}
