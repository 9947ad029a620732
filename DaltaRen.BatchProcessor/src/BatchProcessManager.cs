using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using DevExpress.UserSkins;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DaltaRen.UI.DI;
using DaltaRen.UI.Invocation;
using DaltaRen.UI.Forms;

namespace DaltaRen.BatchProcessor
{
	//- ClassInterfaceType.AutoDual - allows version-switable code
	//- ProgId - identifies our COM component
	//- ComVisible - Signals that our interfaces are visible on this COM Callable Wrapper
	//- Guid - must be setup since the assembly is signed and we are ComVisible
	

	[ClassInterface(ClassInterfaceType.AutoDual),
	 ProgId("BatchProcessManager"),
	 ComVisible(true),
	 Guid("C7B674D0-D267-4A03-B3C8-8D2937838AB0")]

	public class BatchProcessManager
	{
		#region Private Variables

		ArrayList batchParameters;

		#endregion

		#region Public Methods

		[ComVisible(true)]
		public void RunBatch()
		{			
			// The visual styles and skins are set before any form is created, so the dashboard and
			// the dialog draw with the "DevExpress Style" skin.
			Application.EnableVisualStyles();
			BonusSkins.Register();
			SkinManager.EnableFormSkins();
			UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");
			DIContainer.Register();

			// Exactly ten parameters must have been added, in order: division, batch set, process
			// type, presentation pricing, invokedAs, linked application, branding, data provider,
			// subcontractor IDs and sysdb path. Any other count returns without doing anything.
			if (batchParameters != null && batchParameters.Count == 10)
			{
				int divisionID;
				int rateUploadBatchSetID;
				string processType = batchParameters[2].ToString();
				int isPresentationPricing;
				int invokedAs;
				//parse our integer values
				if (int.TryParse(batchParameters[0].ToString(), out divisionID) &&
					int.TryParse(batchParameters[1].ToString(),out rateUploadBatchSetID) && 
					int.TryParse(batchParameters[3].ToString(), out isPresentationPricing) &&
					int.TryParse(batchParameters[4].ToString(), out invokedAs))
				{
					//Parse our enums from strings back to enum
					InvocationProperties.LinkedApplications linkedToApplication = (InvocationProperties.LinkedApplications)Enum.Parse(typeof(InvocationProperties.LinkedApplications), batchParameters[5].ToString());
					// Enum.Parse throws on a name or number that the enum does not define, so a
					// bad parameter ends the call with an exception instead of a silent return.
					InvocationPresentation.DashboardBrandings dashboardBranding = (InvocationPresentation.DashboardBrandings)Enum.Parse(typeof(InvocationPresentation.DashboardBrandings), batchParameters[6].ToString());
					InvocationProperties.InvocationDataProviders dataProvider = (InvocationProperties.InvocationDataProviders)Enum.Parse(typeof(InvocationProperties.InvocationDataProviders), batchParameters[7].ToString());
					string subContractorIDs = batchParameters[8].ToString();
					string sysdb = batchParameters[9].ToString();

					//Get the rate path since it will be the same place we saved MDB/Excel files						
					// Mock and Access runs are started with no connection string, so sysdb is empty.
					string ratePath = sysdb == "" ? sysdb : Path.GetDirectoryName(sysdb);

					// The dashboard is opened before the batch dialog, so it is already up when
					// the dialog shows.
					SetupInvocationProperties(invokedAs, linkedToApplication, dashboardBranding, dataProvider, sysdb);

					BureauRunBatchForm ratesForm = new BureauRunBatchForm(divisionID, rateUploadBatchSetID, processType, isPresentationPricing, ratePath, invokedAs.ToString(), subContractorIDs);
					ratesForm.ShowDialog();
				}
			}
		}

		/// <summary>
		/// The list is never cleared, so a second batch on the same instance needs a new instance.
		/// Otherwise the count passes ten and RunBatch does nothing.
		/// </summary>
		[ComVisible(true)]
		public void AddBatchParameter(string toAdd)
		{
			if (batchParameters == null)
			{
				batchParameters = new ArrayList();
			}
			batchParameters.Add(toAdd);
		}
		#endregion

		#region Private Methods		

		/// <summary>
		/// Builds the invocation properties for the chosen data provider, stamps them with the
		/// current Windows user and the invokedAs value, then opens the standard dashboard form.
		/// </summary>
		private void SetupInvocationProperties(int invokedAs, InvocationProperties.LinkedApplications linkedApplication,
													InvocationPresentation.DashboardBrandings dashboardBranding, 
													InvocationProperties.InvocationDataProviders dataProviders, string sysDB = null)
		{
			InvocationProperties invocationProperties = null;
			
			//Create our invocation properties, so we can open the dashboard
			switch (dataProviders)
			{
				case InvocationProperties.InvocationDataProviders.Mock:
					invocationProperties = InvocationFactory.MakeMockInvocationProperties(linkedApplication, dashboardBranding);
					break;				
				case InvocationProperties.InvocationDataProviders.Access:
					invocationProperties = InvocationFactory.MakeAccessInvocationProperties(sysDB, linkedApplication, dashboardBranding);
					break;
				case InvocationProperties.InvocationDataProviders.SQL:
					invocationProperties = InvocationFactory.MakeSQLInvocationProperties(sysDB, linkedApplication, dashboardBranding);
					break;
			}
			// A provider value outside Mock, Access and SQL leaves invocationProperties null, so
			// this line throws.
			invocationProperties.InvokedAs.Name = Environment.UserName;
			invocationProperties.InvokedAs.Identifier = invokedAs;

			InvocationService.InvokeDashboardForm(InvocationService.InvokableForms.Standard,invocationProperties);
		}
		#endregion 
	}
}
