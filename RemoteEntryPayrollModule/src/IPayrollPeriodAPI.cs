/*
 * Declares payroll period calls: creating and listing periods, changing a period's state through
 * submit, approve, close, activate and reset, deleting a period, uploading and downloading
 * settings, and timesheet notifications and reminders. The first seven operations pair a void call
 * and Result property with an Async method, and the rest return Task only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using RemoteEntryWebModels;

namespace RemoteEntryPayrollModule
{
    [ComVisible(true)]
    [Guid("8FAE8655-B137-47B5-B4B8-7370783056F4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPayrollPeriodAPI
    {
        void CreatePayrollPeriod(string pid, int taxYear, int periodNo, string payFrequency, DateTime cutOffDate);
        /// <summary>
        /// The new period id comes back as a long from CreatePayrollPeriodAsync but as a string in
        /// CreatePayrollPeriodResult. Likewise, the void state-change calls take periodId as a
        /// string where their Async forms take a long.
        /// </summary>
        Task<long> CreatePayrollPeriodAsync(string pid, int taxYear, int periodNo, string payFrequency, DateTime cutOffDate);
        string CreatePayrollPeriodResult { get; }

        void GetPayrollPeriods(string payrollId);
        Task<List<PayrollPeriod>> GetPayrollPeriodsAsync(string payrollId);
        ArrayList GetParollPeriodsResult { get; }

        void SubmitPayrollPeriod(string payrollId, string periodId, string frequency);
        Task<bool> SubmitPayrollPeriodAsync(string payrollId, long periodId, string frequency);
        bool SubmitPayrollPeriodResult { get; }

        void ApprovePayrollPeriod(string payrollId, string periodId, string frequency);
        Task<bool> ApprovePayrollPeriodAsync(string payrollId, long periodId, string frequency);
        bool ApprovePayrollPeriodResult { get; }

        void ClosePayrollPeriod(string payrollId, string periodId, string frequency);
        Task<bool> ClosePayrollPeriodAsync(string payrollId, long periodId, string frequency);
        bool ClosePayrollPeriodResult { get; }

        void ActivatePayrollPeriod(string payrollId, string periodId, string frequency);
        Task<bool> ActivatePayrollPeriodAsync(string payrollId, long periodId, string frequency);
        bool ActivatePayrollPeriodResult { get; }

        void ResetPayrollPeriod(string payrollId, string periodId, string frequency);
        Task<bool> ResetPayrollPeriodAsync(string payrollId, long periodId, string frequency);
        bool ResetPayrollPeriodResult { get; }

        /// <summary>
        /// Returns Task without an Async suffix. Unlike the state-change Async calls, it takes
        /// periodId as a string.
        /// </summary>
        Task DeletePayrollPeriod(string payrollId, string periodId);

        Task<bool> UploadPayrollSettingsAsync(PayrollPeriodSettings settings);
        Task<PayrollPeriodSettings> DownloadPayrollSettingsAsync(string name);

        Task SendTimesheetNotificationAsync(string service, IEnumerable<User> accounts);
        /// <summary>
        /// The two overloads differ only in whether the users to remind are passed in. Both dates
        /// are nullable, so either may be null.
        /// </summary>
        Task ReplaceRemindersAsync(IEnumerable<User> remoteAccounts, DateTime? timesheetReminderDate, DateTime? timesheetDueDate, PayrollPeriod period, string companyName, string pid);
        Task ReplaceRemindersAsync(DateTime? timesheetReminderDate, DateTime? timesheetDueDate, PayrollPeriod period, string companyName, string pid);
        Task SubmitTimesheetNotificationAsync(string pid, string companyName, PayrollPeriod payrollPeriod);
    }
}
