/*
 * Runs a subject access request for one employee through the EVC publish dialog and then shows
 * what came back. ShowDialog checks the request, then puts exactly two items in Items: the request
 * and an empty response object. The override of CreateSubmissions pairs the first item of each
 * type into one EVCEmployeeSARSubmission. After the dialog closes, the result and the response's
 * state decide whether the results form, a not-found warning or a recorded error follows. The
 * class is exposed to COM under a fixed Guid, and the explicit interface members forward to the
 * inherited ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Brarozo.Payroll.Components.EVC.Models;
using Brarozo.Payroll.Components.PublisherCore;
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.EVC.UI
{
	//IMPORTANT!! Do not change these Guids without deep consideration of the users that there will be some re-installation needed.
	[Guid("B575C8F7-12E8-444C-8F54-F72FA8065AA9")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class EVCEmployeeSARController : EVCPublisherController, IEVCEmployeeSARController
	{
		/// <summary>
		/// Returns the instance itself; JsonIgnore keeps Newtonsoft.Json from serializing this
		/// self-reference.
		/// </summary>
		[JsonIgnore]
		public EVCEmployeeSARController This => this;

		public EVCEmployeeSARController()
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="EVCEmployeeSARController" /> class.
		/// </summary>
		/// <param name="mode">Submission Mode</param>
		/// <param name="showDialog">Show the progress dialog</param>
		/// <param name="nonModal">Run the submission dialog is non-Modal mode i.e. set topmost but allow access to the owner form.</param>
		public EVCEmployeeSARController(SubmissionMode mode = SubmissionMode.DevLive, bool showDialog = true, bool nonModal = false)
			: base(mode, showDialog, nonModal)
		{
		}

		/// <summary>
		/// The progress dialog is always turned on here, because the base is always passed true for
		/// showDialog.
		/// </summary>
		public void Initialize(SubmissionMode mode, bool nonModal)
		{
			base.Initialize(mode, true, nonModal);
		}

		public DialogResult ShowDialog(EVCEmployeeSAR employeeSAR)
		{
			try
			{
				// If the request lacks the identifying fields, no dialog is opened and the caller
				// gets No.
				if (!employeeSAR.CanPerformGDPRRequest())
				{
					HandleError("EmployeeSARIssue", "Unable to send Employee SAR Request EmployerId, Surname, Date Of Birth and at least one of EmployeeId, PayrollId or NationalInsuranceNumber are required");
					return DialogResult.No;
				}

				// The same instance is handed to the submission and read again after the dialog,
				// so it must not be replaced in between.
				var employeeResponses = new EVCEmployeeSARResponse();

				// Clearing first means CreateSubmissions' First() calls can only pick up these two
				// objects and not items left from an earlier call.
				Items.Clear();
				Items.Add(employeeSAR);
				Items.Add(employeeResponses);

				var result = base.ShowPublishDialog();

				// The results form opens only for Yes together with a response that passes
				// IsValid.
				if (result == DialogResult.Yes && employeeResponses.IsValid())
				{
					using (var form = new EVCEmployeeSARForm(employeeResponses))
					{
						form.ShowDialog();
					}
				}
				else if (result == DialogResult.No && employeeResponses.ExistsInEVC == false)
				{
					// A No where the employee is missing from EVC counts as a finished lookup, so
					// the warning is shown and the caller receives Yes.
					MessageBox.Show("No details could be found on the EVC platform for this employee.", "Employee Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					result = DialogResult.Yes;
				}
				else
				{
					// Every other outcome lands here, including Yes with an invalid response, No
					// for an employee that exists, and any other dialog result.
					PublisherErrors.Add("InvalidEmployee", "A problem occured during retrieval of the employees data, either no data was found or an error occured, please try again later.");
				}

				return result;
			}
			catch (Exception ex)
			{
				HandleError("Problem using the EVC SAR Form", ex);
				return DialogResult.No;
			}
		}


		/// <summary>
		/// pendingTypes is ignored, and First() throws if either item type is missing; ShowDialog
		/// always adds both.
		/// </summary>
		protected override IEnumerable<ISubmission> CreateSubmissions(IEnumerable<Type> pendingTypes, IEnumerable<ISubmissionItem> pendingItems)
		{
			return
				new EVCEmployeeSARSubmission(
					pendingItems.OfType<EVCEmployeeSAR>().First(),
					pendingItems.OfType<EVCEmployeeSARResponse>().First()).ToIEnumerable();
		}

		#region IEVCEmployeeSARController Members
		/// <summary>
		/// These explicit members pass each call straight to the inherited member of the same name.
		/// </summary>
		string[] IEVCEmployeeSARController.Errors => this.Errors;

		bool IEVCEmployeeSARController.HasError => this.HasError;

		bool IEVCEmployeeSARController.LoadAlternateConfiguration(string alternateConfigurationId, SubmissionMode mode)
		{
			return LoadAlternateConfiguration(alternateConfigurationId, mode);
		}

		EVCEmployer IEVCEmployeeSARController.Employer => this.Employer;

		#endregion
	}
}
