/*
 * Drives a publish run for a VB6 host through COM and reports progress as it goes. The host either
 * subscribes to the events or passes a caller object to ShowPublishDialog. It then receives
 * OnPopulate and OnUpdate calls by name, and stage and step progress through OnGroup and
 * RaiseAction. ShowPublishDialog opens a progress form for the run. Send performs the run in a
 * fixed order: it checks the login, populates the items, picks employer users for documents,
 * confirms with the user, then sends and raises the update. The interface members at the end pass
 * straight through to the inherited login and publisher members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Brarozo.Payroll.Components.MyePayWindowPublisher.UI;
using Brarozo.Payroll.Components.MyePayWindowPublisher.Models;
using Brarozo.Payroll.Components.MyePayWindowPublisher.UI.InteropInterfaces;
using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI
{
	
	/// <summary>Publisher UI</summary>
	[
		ComVisible(true),
		Guid("C5369BA7-D778-4654-8EC6-1D22C3234F74"),
		ClassInterface(ClassInterfaceType.None)
	]
	public class MEPWPublishUI : MEPWLoginUI, IDisposable, IMEPWPublishUI
	{
		#region Properties

		/// <summary>
		/// Send sets this on each run that passes the login check, to true only when the user
		/// selector action stayed ShowDialog; ConfirmPublish reads it to decide whether to ask
		/// before sending.
		/// </summary>
		public bool ShouldShowConfirmPublish { get; set; } = true;
		#endregion

		// Events used when VB6 calls ShowPublishDialog
		public event PopulateHandler OnPopulate;
		public event UpdateHandler OnUpdate;
		public event GroupHandler OnGroup;
		public event BeforeUserSelectionHandler OnBeforeUserSelection;
		public event AfterUserSelectionHandler OnAfterUserSelection;

		#region Constructor
		public MEPWPublishUI() : base()
		{
		}

		~MEPWPublishUI()
		{
		}
		#endregion


		#region Methods

		public delegate void PopulateHandler(MEPWPublishUI publishUI);
		public delegate void UpdateHandler(MEPWPublishUI publishUI);
		public delegate void GroupHandler(	string text,
											int max,
											string actionText );
		/// <summary>
		/// The action is passed by ref so a handler can switch between showing the selector, hiding
		/// it with OK, and hiding it with Cancel before the form is shown.
		/// </summary>
		public delegate void BeforeUserSelectionHandler(IEnumerable<UserSelectionItem> userSelectionItems, ref DialogAction dialogAction);
		public delegate void AfterUserSelectionHandler(DialogResult dialogResult,
													   DialogAction dialogAction, 
													   IEnumerable<UserSelectionItem> userSelectionItems,
													   DialogMode dialogMode);
		#endregion

		#region Properties
		/// <summary>
		/// Rebuilt from EmployerUsers each time documents are selected, and replaced by the form's
		/// list when the selector is shown; AddDocumentsToPublisher reads the selected entries from
		/// it.
		/// </summary>
		public List<UserSelectionItem> UserSelectionList { get; internal set; }
		#endregion

		#region Methods
		/// <summary>
		/// Each Group wrapper supplies a fixed stage label and a default max to GroupUpdate, which
		/// turns a null action text into "Initialising...".
		/// </summary>
		public void GroupInitialising(	int max = 1,
										string actionText = null)
		{
			GroupUpdate("Initialising", max, actionText);
		}

		public void GroupPopulating(	int max = 10,
										string actionText = null)
		{
			GroupUpdate("Populating", max, actionText);
		}

		public void GroupSending(	int max = 90,
									string actionText = null)
		{
			GroupUpdate("Sending", max, actionText);
		}

		public void GroupUpdating(	int max = 100,
									string actionText = null )
		{
			GroupUpdate("Updating", max, actionText);
		}

		public void GroupCustom(string text,
								int max = 100,
								string actionText = null)
		{
			GroupUpdate(text, max, actionText);
		}

		/// <summary>
		/// Each Action wrapper passes a plural and singular label to ActionUpdate; with max 0 only
		/// the plural label is shown.
		/// </summary>
		public void ActionEmployer(	int progress = 0,
									int max = 0)
		{
			ActionUpdate("Employer", "Employer", progress, max);
		}

		public void ActionAnalysisGroup(int progress = 0,
										int max = 0)
		{
			ActionUpdate("Analysis Groups", "Analysis Group", progress, max);
		}

		public void ActionDepartment(	int progress = 0,
										int max = 0)
		{
			ActionUpdate("Departments", "Department", progress, max);
		}

		public void ActionEmployee(	int progress = 0,
									int max = 0)
		{
			ActionUpdate("Employees", "Employee", progress, max);
		}

		public void ActionPayslip(	int progress = 0,
									int max = 0)
		{
			ActionUpdate("Payslips", "Payslip", progress, max);
		}

		public void ActionP45(	int progress = 0,
									int max = 0)
		{
			ActionUpdate( "P45s", "P45", progress, max );
		}

		public void ActionP60(	int progress = 0,
									int max = 0)
		{
			ActionUpdate("P60s", "P60", progress, max);
		}

		public void ActionPensionLetter(int progress = 0,
										int max = 0)
		{
			ActionUpdate("Pension Letters", "Pension Letter", progress, max);
		}

		public void ActionDocument(	int progress = 0,
									int max = 0)
		{
			ActionUpdate("Documents", "Document", progress, max);
		}
		#endregion

		#region Event raisers
		public void RaiseOnGroup(	string text,
									int max,
									string actionText = null)
		{
			// Handlers get an empty string for null here; calls through GroupUpdate already carry
			// "Initialising..." instead.
			OnGroup?.Invoke(text, max, actionText ?? string.Empty);
		}
		#endregion
		/// <summary>
		/// The COM-visible entry point stores the caller on the instance, so later populate and
		/// update raises also call into it, and always starts as a first attempt.
		/// </summary>
		public DialogResult ShowPublishDialog(object vb6Caller = null, bool nonModal = false)
		{
			this.vb6Caller = vb6Caller;
			return ShowPublishDialog(false, nonModal);
		}

		/// <summary>Visual Basic 6 cannot handle COM-visible overloads. By using the ComVisible(false)
		/// attribute, this overload is hidden from the COM interface and only
		/// ShowPublishDialog(object, bool) is exposed</summary>
		[ComVisible(false)]
		public DialogResult ShowPublishDialog(	bool isRetry,
												bool nonModal = false)
		{
			DialogResult result = DialogResult.No;

			// The using block disposes the form once the show call returns.
			using (var newPublishUIForm = new MEPWProgressForm(this, isRetry))
			{
				if (nonModal)
				{
					newPublishUIForm.Show();
					result = newPublishUIForm.DialogResult;
				}
				else
				{
					result = newPublishUIForm.ShowDialog();
				}
			}

			// If the result was not Yes and there are recoverable errors, show publish dialog again
			// for an automatic retry attempt.
			if ((result != DialogResult.Yes) && IsRecoverable())
			{
				// The retry passes isRetry true, so PopulatePublisher and PopulateDocuments skip
				// repopulation on the repeat attempt.
				result = ShowPublishDialog(true, nonModal);
			}

			return result;
		}

		public void RaiseOnPopulate()
		{
			OnPopulate?.Invoke(this);

			if (vb6Caller != null)
			{
				// After the .NET handlers run, the caller's member named OnPopulate is invoked
				// with this instance as its only argument.
				RunMethod<object>(vb6Caller, nameof(OnPopulate), new object[] { this });
			}
		}

		public void RaiseOnUpdate()
		{
			OnUpdate?.Invoke(this);
			if (vb6Caller != null)
			{
				RunMethod<object>(vb6Caller, nameof(OnUpdate), new object[] { this });
			}
		}

		/// <summary>
		/// The order matters: items are populated before documents are read from Items, and the
		/// confirmation flag is set before SendAndUpdate reads it. A failed login returns false
		/// without any of these steps.
		/// </summary>
		internal bool Send(bool isRetry)
		{
			bool result = false;
			if(ValidLogin(true))
			{
				// With NonInteractive and no handler changing it, HideDialog later maps to Cancel
				// in SelectEmployerUsersForDocuments, so documents get blocked unless a handler
				// chooses HideDialogAndOK.
				var userSelectorDialogAction = NonInteractive ? DialogAction.HideDialog : DialogAction.ShowDialog;

				PopulatePublisher(isRetry);

				userSelectorDialogAction = PopulateDocuments(isRetry, userSelectorDialogAction);

				GroupSending();

				// For example, a handler that picks HideDialogAndOK also stops the send
				// confirmation from appearing.
				ShouldShowConfirmPublish = userSelectorDialogAction == DialogAction.ShowDialog;
				result = SendAndUpdate();
			}
			return result;
		}

		private DialogAction PopulateDocuments(bool isRetry, DialogAction showDialogs)
		{

			// On a retry the action is returned unchanged, and user selection is skipped.
			if (!isRetry)
			{
				// Don't retrieve users information in a retry
				DocumentValidator = DocumentValidator ?? GetDocumentValidator();

				// At this point, only one employer can be published at a time anyway.
				EmployerUsers = EmployerUsers ?? GetEmployerUsers(null);

				var documentsToBePublished = Items.OfType<Document>();

				// Only publish documents if there are documents to publish
				if (documentsToBePublished.Any() || !DocumentFolder.IsNullOrEmpty())
				{
					DialogResult usersDialogResult = SelectEmployerUsersForDocuments(ref showDialogs);
					AddDocumentsToPublisher(documentsToBePublished, usersDialogResult);
				}
			}

			return showDialogs;

		}


		private DialogResult SelectEmployerUsersForDocuments(ref DialogAction showDialogs)
		{
			// Each employer user goes through an explicit cast; a null EmployerUsers gives an
			// empty list.
			UserSelectionList = EmployerUsers?.Select(item => (UserSelectionItem) item).ToList() ?? new List<UserSelectionItem>();
			// A single user is preselected; with several, the first is set unselected; with none,
			// DefaultIfEmpty supplies a throwaway item so the assignment does not throw.
			UserSelectionList.DefaultIfEmpty(new UserSelectionItem()).FirstOrDefault().IsSelected = UserSelectionList.Count() == 1;

			DialogResult usersDialogResult = DialogResult.OK;
			OnBeforeUserSelection?.Invoke(UserSelectionList, ref showDialogs);
			// The form is built even when hidden, so its DialogMode can still be reported to
			// OnAfterUserSelection.
			using (UserSelectorForm userSelectionForm = new UserSelectorForm(UserSelectionList))
			{
				if (showDialogs == DialogAction.ShowDialog)
				{
					usersDialogResult = userSelectionForm.ShowDialog();
					UserSelectionList = userSelectionForm.UserSelectionList;
				}
				else
				{
					// Any hidden action other than HideDialogAndOK counts as Cancel.
					usersDialogResult = showDialogs == DialogAction.HideDialogAndOK ? DialogResult.OK : DialogResult.Cancel;
				}
				OnAfterUserSelection?.Invoke(usersDialogResult, showDialogs, UserSelectionList, userSelectionForm.DialogMode);
			}

			return usersDialogResult;
		}

		private void AddDocumentsToPublisher(	IEnumerable<Document> documents,
												DialogResult dialogResult )
		{
			// The selected user IDs are collected and folder documents are processed before the
			// result is checked, whatever dialogResult is.
			var users = UserSelectionList.Where(item => item.IsSelected).Select(item => item.UserUID).ToList();
			ProcessDocumentsFromFolder(users);

			// On cancel or an empty user list, an error is recorded and every document passed in
			// is marked blocked.
			if (dialogResult == DialogResult.Cancel || UserSelectionList.Count < 1)
			{
				bool isCancel = true;
				if(dialogResult == DialogResult.Cancel)
				{
					PublisherErrors.Add("Publish documents", "User cancelled document publish.");
				}
				else if(UserSelectionList.Count < 1)
				{
					PublisherErrors.Add("Publish documents", "No Employer Users found.");
				}
				documents.Each(item => item.IsBlocked = isCancel);
			}

		}

		/// <summary>
		/// A declined confirmation records error "400" and returns false without sending. Otherwise
		/// the inherited Send result is returned after the Updating stage and OnUpdate are raised.
		/// </summary>
		private bool SendAndUpdate()
		{
			var result = true;

			result = ConfirmPublish(result);

			bool processed;
			// Only send if the user had not cancelled out of any dialogs
			if(result)
			{
				// Send and process response
				processed = Send(Username, Password);
				GroupUpdating();
				RaiseOnUpdate();
			}
			else
			{
				PublisherErrors.Add("400", "User cancelled send");
				processed = false;
			}

			return processed;
		}

		private void PopulatePublisher(	bool isRetry)
		{
			if(!isRetry)
			{
				GroupPopulating();
				RaiseOnPopulate();
			}
		}

		private bool ConfirmPublish(bool shouldContinue)
		{
			if (ShouldShowConfirmPublish)
			{
				// Confirmation is asked only when some item is pending; with none pending, the run
				// continues without a dialog.
				if (Items.Any(it => it.IsPending))
				{
					// For example, two pending items with TypeAKA "Payslip" and one with "P60"
					// give "\t2 Payslip(s)\n\t1 P60(s)", with groups in order of first appearance.
					string summary = string.Join("\n",
						Items.Where(it => it.IsPending)
							.GroupBy(it => it.TypeAKA)
							.Select(it => $"\t{it.Count()} {it.Key}(s)")
					);
					shouldContinue = ConfirmPublishForm(summary);
				}
			}

			return shouldContinue;
		}
		private bool ConfirmPublishForm(string summary)
		{
			DialogResult result = DialogResult.OK;
			using (ConfirmPublishForm sendConfirm = new ConfirmPublishForm(summary))
			{
				result = sendConfirm.ShowDialog();
			}

			// Only Yes continues; OK, No and Cancel all count as declining.
			return result == DialogResult.Yes;
		}

		/// <summary>Checks to see if there are errors that can be recovered from</summary>
		/// <returns></returns>
		private bool IsRecoverable()
		{
			var isRecoverable = Cancelled;

			return false;
		}


		private void GroupUpdate(	string text,
									int max,
									string actionText = null)
		{
			RaiseOnGroup(text, max, actionText ?? "Initialising...");
		}

		private void ActionUpdate(	string pluralText,
									string singularText = "",
									int progress = 0,
									int max = 0 )
		{
			string actionText;
			// For example, ActionPayslip(3, 10) gives "Payslip 3 of 10..." and ActionPayslip()
			// gives "Payslips...".
			if(max == 0)
			{
				actionText = $"{pluralText}...";
			}
			else
			{
				actionText = $"{singularText} {progress} of {max}...";
			}
			RaiseAction(actionText);
		}

		#region From Brarozo.Payroll.Components.MyePayWindowPublisher.UI.InteropInterfaces.IMEPWPublishUI

		/// <summary>
		/// These explicit implementations expose the inherited members to COM clients through
		/// IMEPWPublishUI without adding any logic.
		/// </summary>
		string IMEPWPublishUI.Username
		{
			get
			{
				return Username;
			}
			set
			{
				Username = value;
			}
		}
		string IMEPWPublishUI.Password
		{
			get
			{
				return Password;
			}
			set
			{
				Password = value;
			}
		}
		string[] IMEPWPublishUI.Errors
		{
			get
			{
				return Errors;
			}
		}
		bool IMEPWPublishUI.HasError
		{
			get
			{
				return HasError;
			}
		}
		bool IMEPWPublishUI.NonInteractive
		{
			get
			{
				return NonInteractive;
			}
			set
			{
				NonInteractive = value;
			}
		}
		string IMEPWPublishUI.LoadedConfigFile
		{
			get
			{
				return LoadedConfigFile;
			}
		}
		string IMEPWPublishUI.DefaultConfigFilename
		{
			get
			{
				return DefaultConfigFilename;
			}
		}
		Models.Employer IMEPWPublishUI.Employer
		{
			get
			{
				return Employer;
			}
		}
		bool IMEPWPublishUI.LoadAlternateConfiguration(string alternateConfigurationId)
		{
			return LoadAlternateConfiguration(alternateConfigurationId);
		}
		Models.Employee IMEPWPublishUI.AddEmployee(int employeeNo, string employeeCode, string userUID)
		{
			return AddEmployee(employeeNo, employeeCode, userUID);
		}
		/// <summary>
		/// The interface returns the department as an AnalysisGroup, which is the type the
		/// inherited AddDepartment returns.
		/// </summary>
		Models.AnalysisGroup IMEPWPublishUI.AddDepartment(int departmentId, string departmentName)
		{
			return AddDepartment(departmentId, departmentName);
		}
		Models.P45 IMEPWPublishUI.AddP45(int employeeNo, string employeeCode, string userUID)
		{
			return AddP45(employeeNo, employeeCode, userUID);
		}
		Models.P60 IMEPWPublishUI.AddP60(int employeeNo, string employeeCode, string userUID)
		{
			return AddP60(employeeNo, employeeCode, userUID);
		}
		Models.Payslip IMEPWPublishUI.AddPayslip(int employeeNo, string employeeCode, string userUID)
		{
			return AddPayslip(employeeNo, employeeCode, userUID);
		}
		Models.PensionLetter IMEPWPublishUI.AddPensionLetter(int employeeNo, string employeeCode, string userUID)
		{
			return AddPensionLetter(employeeNo, employeeCode, userUID);
		}
		Models.Document IMEPWPublishUI.AddDocument(string filePath, string docNotes, string docType, string docSubmittedBy, string userUID)
		{
			return AddDocument(filePath, docNotes, docType, docSubmittedBy, userUID);
		}
		string IMEPWPublishUI.AddDocumentsFolder(string folderPath)
		{
			return AddDocumentsFolder(folderPath);
		}
		#endregion
	}
}
