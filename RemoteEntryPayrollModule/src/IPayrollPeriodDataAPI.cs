/*
 * Declares the per-period timesheet data calls: sending and reading one timesheet's data, and
 * listing employees expanded with their period data, with an overload and a void variant filtered
 * by submitted data.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using RemoteEntryWebModels;

namespace RemoteEntryPayrollModule
{
    [ComVisible(true)]
    [Guid("B16830ED-82CA-47CB-BDB3-EE971EF8BFFB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPayrollPeriodDataAPI
    {
        /// <summary>
        /// This void form already takes ppid as a long. By contrast, GetTimesheetPeriodData and the
        /// void employee listings take ppid and tid as strings.
        /// </summary>
        void SendTimesheetPeriodData(string pid, long ppid, TimesheetPeriodData timesheetPeriodData);
        Task<bool> SendTimesheetPeriodDataAsync(string pid, long ppid, TimesheetPeriodData timesheetPeriodData);
        bool SendTimesheetPeriodDataResult { get; }


        void GetTimesheetPeriodData(string pid, string ppid, string tid);
        Task<TimesheetPeriodData> GetTimesheetPeriodDataAsync(string pid, long ppid, long tid);
        TimesheetPeriodData GetTimesheetPeriodDataResult { get; }

        void GetAllEmployeesExpandedAndTimesheetPeriodData(string pid, string frequency, string ppid, string tid);
        Task<List<Employee>> GetAllEmployeesExpandedAndTimesheetPeriodDataAsync(string pid, string frequency, long ppid, long tid);
        /// <summary>
        /// Retrieves employees and their timesheet data for a given pay period.
        /// </summary>
        /// <param name="submittedDataOnly">If true, only returns employees who have data on the timesheet</param>
        Task<List<Employee>> GetAllEmployeesExpandedAndTimesheetPeriodDataAsync(string pid, string frequency, long ppid, long tid, bool submittedDataOnly);
  
        void GetAllEmployeesExpandedAndTimesheetPeriodDataSubmittedOnly(string pid, string frequency, string ppid, string tid);
        /// <summary>
        /// One ArrayList result property is declared for both void employee listings, the plain one
        /// and the SubmittedOnly one.
        /// </summary>
        ArrayList GetAllEmployeesExpandedAndTimesheetPeriodDataResult { get; }
    }
}
