using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Brarozo.Payroll.Components.EVC.Models;
using Brarozo.Payroll.Components.PublisherCore;
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.EVC.UI
{
	//IMPORTANT!! Do not change these Guids without deep consideration of the users that there will be some re-installation needed.
	[Guid("C37A2586-502B-47E5-A534-29D96C760E15")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class EVCEmployeeDeleteController : EVCPublisherController, IEVCEmployeeDeleteController
	{
		/// <summary>
		/// Self reference excluded from JSON so serialising the controller does not loop back into
		/// itself.
		/// </summary>
		[JsonIgnore]
		public EVCEmployeeDeleteController This => this;

		/// <summary>
		/// Parameterless constructor for COM creation; the GUID above fixes the registered class
		/// identity.
		/// </summary>
		public EVCEmployeeDeleteController()
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="EVCEmployeeDeleteController" /> class.
		/// </summary>
		/// <param name="mode">Submission Mode</param>
		/// <param name="showDialog">Show the progress dialog</param>
		/// <param name="nonModal">Run the submission dialog is non-Modal mode i.e. set topmost but allow access to the owner form.</param>
		public EVCEmployeeDeleteController(SubmissionMode mode = SubmissionMode.DevLive, bool showDialog = true, bool nonModal = false)
			: base(mode, showDialog, nonModal)
		{
		}

		public DialogResult ShowDialog(EVCEmployee employee)
		{
			try
			{
				// The check happens before Reset and Items.Add, so a rejected employee leaves the
				// current item list untouched and is never marked deleted.
				if (!employee.CanPerformGDPRRequest())
				{
					HandleError("DeleteEmployeeIssue", "Unable to delete employee EmployerId, Surname, Date Of Birth and at least one of EmployeeId, PayrollId or NationalInsuranceNumber are required");
					return DialogResult.No;
				}

				employee.IsDeleted = true;

				// Reset runs before the add so that only this employee is published, not items
				// left over from an earlier call.
				Reset();

				Items.Add(employee);

				// The employee is queued with IsDeleted already set, so the publish run carries it
				// as a removal rather than an update.
				var result = base.ShowPublishDialog();

				if (result != DialogResult.No)
				{
					// Locally cached child items are cleared for any result except No, so they
					// stay in place only when the publish reports failure.
					CacheUtility.RemoveChildItemsForEmployee(employee, Settings.InternalEncryptionKey);
				}

				return result;
			}
			catch (Exception ex)
			{
				// Any exception is reported through HandleError and mapped to No, so callers
				// always get a DialogResult.
				HandleError("Problem using the EVC Delete process", ex);
				return DialogResult.No;
			}
		}

		#region IEVCEmployeeDeleteController Members

		string[] IEVCEmployeeDeleteController.Errors => this.Errors;

		bool IEVCEmployeeDeleteController.HasError => this.HasError;

		bool IEVCEmployeeDeleteController.LoadAlternateConfiguration(string alternateConfigurationId, SubmissionMode mode)
		{
			return LoadAlternateConfiguration(alternateConfigurationId, mode);
		}

		EVCEmployer IEVCEmployeeDeleteController.Employer => this.Employer;

		#endregion
	}
}
