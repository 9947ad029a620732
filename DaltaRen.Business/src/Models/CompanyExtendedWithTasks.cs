/*
 * Adds text properties to a company for grid display: who it and its task are assigned to, and its
 * previous and next task details.
 */
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Models
{
	public class CompanyExtendedWithTasks : Company
    {

		#region Properties to display data in correct Grid Columns
		public string AssignedTo { get; set; }
		public string TaskAssignedTo { get; set; }

		public string PreviousTask { get; set; }
		public string NextTask { get; set; }
		public string NextTaskType { get; set; }

		#endregion
	}
}
