/*
 * Backs the dashboard. It loads or creates the settings row for the invoking user, persists that
 * user's chosen period, landing page and task-list selection, and builds the task-list choices for
 * a dropdown. GetUsersDashboardSettings must run first: the setters skip their work while
 * UsersDashboardSettings is null, and UserAssignedCompanyCount requires it. Count and progress
 * calls forward to the inherited versions. RunBatchProcessor starts a batch run. When the run
 * ends, it reports the stored status in a message box and raises BatchProcessorEvent so listeners
 * can refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using DaltaRen.UI.Controller.Base;
using DaltaRen.UI.Invocation;
using DaltaRen.Data.Models;
using DaltaRen.Business.Utility;


namespace DaltaRen.UI.Controller
{ 
    public class DashboardController : BaseController
    {
        /// <summary>
        /// Settings row of the invoking user. It stays null until GetUsersDashboardSettings finds
        /// or creates it.
        /// </summary>
        public UserSettings UsersDashboardSettings;

        /// <summary>
        /// Period and control from the last RunBatchProcessor call, kept after the run starts.
        /// </summary>
        public int BPTaxYear;
        public string BPPayFreqChar;
        public int BPPayPeriod;
        public Control BPControl;

        /// <summary>
        /// Both properties read the invocation service on every access, so they reflect its current
        /// state.
        /// </summary>
        public InvocationIdentity InvokedAs { get { return InvocationService.InvokedProperties.InvokedAs; } }
        public InvocationPresentation Appearence { get { return InvocationService.InvokedProperties.Appearence; } }
        public TaskOptions UserTaskListSelectedOption
        {
            get {
                // Rebuilds the option from the stored integers on each read, casting the type back
                // to the enum. Returns null when no settings are loaded.
                return UsersDashboardSettings != null ? new TaskOptions() { UserID = UsersDashboardSettings.LandingTaskUserID, TaskType = (TaskOptions.TaskSelectionTypes)UsersDashboardSettings.LandingTaskType } : null;
            }
            set
            {
                // Without loaded settings, the new choice is dropped rather than stored.
                if (UsersDashboardSettings != null)
                {

                    UsersDashboardSettings.LandingTaskType = (int)value.TaskType;
                    UsersDashboardSettings.LandingTaskUserID = value.UserID;
                    this.UpdateUserSettings(UsersDashboardSettings);
                }
            }
        }

        
        
        public int UserAssignedCompanyCount
        {
            get
            {
                // Requires loaded settings. Counts the companies assigned to the settings' user
                // with a fresh query on each read.
                return GetAssignedCompanies(UsersDashboardSettings.UserID).Count;
            }
        }

        public void DashboardClosing(int? CompanyID)
        {
            // The company ID, which may be null, is passed on with the close signal.
            InvocationService.InvokedProperties.SignalDashboardClose(CompanyID);
        }

        public void DashboardLogout()
        {
            InvocationService.InvokedProperties.SignalDashboardLogout();
        }

        public void DashboardExiting()
        {
            InvocationService.InvokedProperties.SignalDashboardExiting();
        }

        public int GetGroupID(int userID)
        {
            return GetUser(userID).GroupID;
        }

        public void GetUsersDashboardSettings()
        {
            int? UserID = InvocationService.InvokedProperties.InvokedAs.Identifier;

            // With no identifier, nothing is loaded or created.
            if (UserID.HasValue)
            {
                List<UserSettings> DashboardSettings = GetUserSettings();

                // The first settings row for the user is used, and any later rows for the same
                // user are ignored.
                foreach (UserSettings userSettings in DashboardSettings)
                {
                    if (userSettings.UserID == UserID & UserID != null)
                    {
                        UsersDashboardSettings = userSettings;
                        break;
                    }
                }

                // A user with no row gets one with pay frequency "M" and a zeroed period, landing
                // page and task choice. The new object becomes the loaded settings, so later
                // setters have a row to update.
                if (UsersDashboardSettings == null)
                {
                    UserSettings newItem = new UserSettings()
                    {
                        UserID = UserID.Value,
                        JobTitle = "",
                        PayFrequency = "M",
                        PayPeriod = 0,
                        TaxYear = 0,
                        AllowReAssignment = false,
                        LandingPageIndex = 0,
                        LandingTaskType = 0,
                        LandingTaskUserID = 0,
                        OrganisationalHierarchy = ""
                    };

                    CreateUserSettings(newItem);
                    UsersDashboardSettings = newItem;
                }

            }
        }

        /// <summary>
        /// The new keyword hides the inherited member of the same signature, and the body forwards
        /// to it unchanged. The other new methods here follow the same pattern.
        /// </summary>
        public new int GetErrorCount(SelectionCriteria criteria, bool forceUpdate = false)
        {
            return base.GetErrorCount(criteria,forceUpdate);
        }

        public new int GetWarningCount(SelectionCriteria criteria, bool forceUpdate = false)
        {
            return base.GetWarningCount(criteria, forceUpdate);
        }

        public new int GetOutstandingTaskCount(SelectionCriteria criteria)
        {
            return base.GetOutstandingTaskCount(criteria);
        }

        public new void GetTaskProgress(ref int totalNoOfTasks, ref int noOfTasksComplete, SelectionCriteria criteria)
        {
            base.GetTaskProgress(ref totalNoOfTasks, ref noOfTasksComplete, criteria);

        }

        public new void GetClientProgress(ref int totalNoOfClients, ref int noOfClientsComplete, SelectionCriteria criteria)
        {
            base.GetClientProgress(ref totalNoOfClients, ref noOfClientsComplete, criteria);

        }

        public TaskOptions[] GetUserTaskListOptions()
        {
            // Requires an invoking user identifier, because .Value is read directly.
            int? userID = InvocationService.InvokedProperties.InvokedAs.Identifier;
            List<User> users = GetUsers();

            List<int> reportingIUsers = GetAllReports(userID.Value);
            List<int> hasReportingUsers = GetAllHasReports();

            List<TaskOptions> options = new List<TaskOptions>();
            // Options come out in a fixed order: the caller's clients, the caller's team if the
            // caller has reports, each report by name, then headed sections for teams, other
            // individuals and others.
            options.Add(new TaskOptions() { UserID = userID.Value, TaskType = TaskOptions.TaskSelectionTypes.IndivdualsTasks, Caption = "My clients" });

            if (reportingIUsers != null && reportingIUsers.Count > 0)
            {
                options.Add(new TaskOptions() { UserID = userID.Value, TaskType = TaskOptions.TaskSelectionTypes.TeamsTasks, Caption = "My team's clients" });
            }


            User tmpUser;
            foreach (int item in reportingIUsers)
            {
                tmpUser = GetUser(item);
                if (userID != null && tmpUser.ID != userID.Value)
                {
                    options.Add(new TaskOptions() { UserID = item, TaskType = TaskOptions.TaskSelectionTypes.IndivdualsTasks, Caption = tmpUser.FullName });
                }
            }


            if (hasReportingUsers.Count > 0)
            {
                // Section headers use UserID 0 and type None. Each user with reports, other than
                // the caller, gets a team entry captioned with their full name followed by 's
                // team.
                options.Add(new TaskOptions() { UserID = 0, TaskType = TaskOptions.TaskSelectionTypes.None, Caption = "--- Teams ---" });

                User tmpReportUser;
                foreach (int item in hasReportingUsers)
                {
                    tmpReportUser = GetUser(item);

                    if (userID != null && tmpReportUser.ID != userID.Value)
                    {
                        options.Add(new TaskOptions() { UserID = item, TaskType = TaskOptions.TaskSelectionTypes.TeamsTasks, Caption = tmpReportUser.FullName + "'s team" });
                    }
                }
            }


            // The caller and each report already have entries, so this section appears only when
            // someone else remains. For example, 5 users with 2 reports gives 5 > 3, and the other
            // 2 users are listed.
            if (users.Count > reportingIUsers.Count + 1)
            {
                options.Add(new TaskOptions() { UserID = 0, TaskType = TaskOptions.TaskSelectionTypes.None, Caption = "--- Individuals ---" });

                foreach (User item in users)
                {
                    if (userID != null && item.ID != userID.Value && !reportingIUsers.Contains(item.ID))
                    {
                        options.Add(new TaskOptions() { UserID = item.ID, TaskType = TaskOptions.TaskSelectionTypes.IndivdualsTasks, Caption = item.FullName });
                    }
                }
            }


            // These two entries are always added, so the returned array is never empty.
            options.Add(new TaskOptions() { UserID = 0, TaskType = TaskOptions.TaskSelectionTypes.None, Caption = "--- Others ---" });
            options.Add(new TaskOptions() { UserID = 0, TaskType = TaskOptions.TaskSelectionTypes.AllTasks, Caption = "All clients" });

            return options.ToArray();
        }

        public new bool HasPermission(int groupID, string permission)
        {
            return base.HasPermission(groupID, permission);
        }

        public void SetUserSelectedPeriod(int TaxYear, Char PayFrequency, int PayPeriod)
        {
            if (UsersDashboardSettings != null)
            {
                UsersDashboardSettings.TaxYear = TaxYear;
                UsersDashboardSettings.PayFrequency = PayFrequency.ToString();
                UsersDashboardSettings.PayPeriod = PayPeriod;

                UpdateUserSettings(UsersDashboardSettings);
            }
        }

        public void SetUserLandingPageIndex(int LandingPageIndex)
        {
            if (UsersDashboardSettings != null)
            {
                UsersDashboardSettings.LandingPageIndex = LandingPageIndex;

                UpdateUserSettings(UsersDashboardSettings);
            }
        }

        public new List<TaskListSummary> GetTaskListSummary(DateTime startDate, DateTime endDate, SelectionCriteria criteria)
        {
            return base.GetTaskListSummary(startDate, endDate, criteria);
        }

        public bool ValidateUserTaskListSelectedOption(TaskOptions options)
        {
            // AllTasks is always valid. Any other choice needs an existing user, and a team choice
            // also needs at least one report of that user.
            bool IsValid = true;
            if (options.TaskType != TaskOptions.TaskSelectionTypes.AllTasks)
            {
                IsValid = GetUser(options.UserID) != null;
                if (IsValid && options.TaskType == TaskOptions.TaskSelectionTypes.TeamsTasks) //check there are reportin users
                {
                    IsValid = GetAllReports(options.UserID).Count > 0;
                }
            }
            return IsValid  ;
        }

        public event EventHandler BatchProcessorEvent;
        public void RaiseRefreshEvent()
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot leave a null handler.
            EventHandler handler = BatchProcessorEvent;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Statuses 1, 2 and 3 select the failed, cancelled and succeeded messages, and any other
        /// value reports that the run could not start. A success with errors or warnings adds a
        /// note to both the text and the title. The refresh event fires after the modal box is
        /// closed, whatever the status.
        /// </summary>
        public void BatchProcessorCompletionScreen(int runningBatchStatus,string ErrorWarningsMessage, bool HasErrorsOrWarnings)
        {
            const int statusFailed = 1;
            const int statusCancelled = 2;
            const int statusSucceeded = 3;

            if (runningBatchStatus == statusCancelled)
            {
                MessageBox.Show("Batch Processing has been cancelled. \n\n" + ErrorWarningsMessage, "Batch Processing Cancelled");
            }
            else if (runningBatchStatus == statusFailed)
            {
                MessageBox.Show("Batch Processing has Failed. \n\n" + ErrorWarningsMessage, "Batch Processing Failed");
            }
            else if (runningBatchStatus == statusSucceeded)
            {
                MessageBox.Show("Batch Processing has been completed " + 
                    (HasErrorsOrWarnings ? "but errors or warnings have been found. All tasks may not have been processed successfully" : "") + " \n\n" + 
                    ErrorWarningsMessage, "Batch Processing Completed" + (HasErrorsOrWarnings ? " With Errors or Warnings" : ""));
            }
            else
            {
                MessageBox.Show("Batch Processing was unable to run. \n\n Please check your Payroll Application DLL.", "Batch Processing Error");
            }
            RaiseRefreshEvent();
        }

        public void RunBatchProcessor(Control control, int runBatchID, int taxYear, string payFreqChar, int payPeriod)
        {
            BPTaxYear = taxYear;
            BPPayPeriod = payPeriod;
            BPPayFreqChar = payFreqChar;
            BPControl = control;

            // The continuation runs once the launch task ends, whether it completed, faulted or
            // was cancelled. It reads the status recorded for the run rather than the task's
            // result.
            LaunchBatchProcessor(runBatchID, taxYear, payFreqChar, payPeriod).ContinueWith(task =>
            {
                int runningBatchStatus;
                runningBatchStatus = (int)GetRunBatch(runBatchID).Status;
                BatchProcessorCompletionScreen(runningBatchStatus, GetCompletionScreenMessage(runBatchID), HasErrorsOrWarnings(runBatchID));
            });
        }

    }
}
