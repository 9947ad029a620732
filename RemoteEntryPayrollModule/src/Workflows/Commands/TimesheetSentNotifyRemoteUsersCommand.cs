/*
 * Notifies the remote users of the shared Receiver's payroll that a timesheet has been sent for
 * its first period. Execute loads the payroll's users and keeps those with the Remote role whose
 * payroll access allows the period's pay frequency. It gives each of them a Payroll holding only
 * the PID, the Name and that first period, then passes them to SendTimesheetNotificationAsync with
 * the TimesheetSend route.
 */
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System.Linq;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal class TimesheetSentNotifyRemoteUsersCommand : Command
    {
        #region Properties

        private IPayrollAPI PayrollAPI { get; set; }
        private IPayrollPeriodAPI PayrollPeriodAPI { get; set; }
        private const string CommandDescription = "Notifying Remote Users";

        #endregion Properties

        #region Constructors

        public TimesheetSentNotifyRemoteUsersCommand(IPayrollAPI payrollAPI, IPayrollPeriodAPI payrollPeriodAPI, Receiver receiver) : base(receiver, CommandDescription)
        {
            PayrollAPI = payrollAPI;
            PayrollPeriodAPI = payrollPeriodAPI;
        }

        #endregion Constructors

        #region Methods

        public async override Task<bool> Execute(IProgressManager progressManager, Logger logger = null)
        {
            if (Receiver == null || Receiver.Payroll == null || Receiver.Payroll.Periods == null)
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver Payroll or Periods has not been supplied.", LogType.Error);
                return false;
            }

            logger?.LogMessage($"PID value is '{Receiver.Payroll.PID}'", "", LogType.Info);
            logger?.LogMessage($"PPID value is '{Receiver.Payroll.Periods[0].PPID}'", "", LogType.Info);

            var users = await PayrollAPI.GetPayrollUsersAsync(Receiver.Payroll.PID);
            if (users != null && users.Count() > 0)
            {
                logger?.LogMessage($"{users.Count().ToString()}user accounts found.", "", LogType.Info);

                // Roles is matched on the Remote role's DescriptionAttr() text, and an empty
                // PayFrequencies list grants every frequency. The query is deferred, so each
                // Count() and the foreach run the filter again over the same users.
                var remoteUsers = users.Where(x => x.Roles != null && x.Roles.Contains(Roles.Remote.DescriptionAttr()) && x.PayrollAccess != null && (x.PayrollAccess.PayFrequencies.Count() == 0 || x.PayrollAccess.PayFrequencies.Contains(Receiver.Payroll.Periods[0].PayFrequency.DescriptionAttr())));

                if (remoteUsers.Count() > 0)
                {
                    logger?.LogMessage($"{remoteUsers.Count().ToString()}remote user accounts found.", "", LogType.Info);

                    foreach (User user in remoteUsers)
                    {
                        // Each user's Payroll is replaced. The change holds across re-enumeration
                        // because the filter returns the same user objects.
                        user.Payroll = new Payroll();
                        user.Payroll.PID = Receiver.Payroll.PID;
                        user.Payroll.Name = Receiver.Payroll.Name;
                        user.Payroll.Periods = new System.Collections.Generic.List<PayrollPeriod>();
                        user.Payroll.Periods.Add(Receiver.Payroll.Periods.First());
                    }
                    await PayrollPeriodAPI.SendTimesheetNotificationAsync("Email/Remote/v1/TimesheetSend", remoteUsers);
                }
            }

            // Returns true once the guard passes, whether or not any remote user was found; the
            // result of the send is not checked.
            return true;
        }

        #endregion Methods
    }
}
