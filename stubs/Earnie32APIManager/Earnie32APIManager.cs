// Stand-in for the API of the Earnie32 payroll application that the batch run drives (open
// payroll, open company, execute task). That host program can't be had, so this records each
// call in Calls and answers success; it raises no task warnings or errors.
using System.Collections.Generic;
using DaltaRen.Data.Managers.Interfaces;
using DaltaRen.Data.Models.Enums;

namespace DaltaRen.Data.Managers
{
    /// <summary>
    /// Earnie32 payroll API (stand-in): records each call and answers success.
    /// </summary>
    public class Earnie32APIManager : IAPIManager
    {
        /// <summary>
        /// Each call made, in order, e.g. "OpenCompany 3".
        /// </summary>
        public List<string> Calls { get; } = new List<string>();

        public TaskResult ExecuteTask(int taskID, int year, string frequency, int period, string args3, string args4, string args5, string args6, string args7, string args8, string args9)
        {
            Calls.Add(string.Join(" ", "ExecuteTask", taskID, year, frequency, period, args3, args4, args5, args6, args7, args8, args9).TrimEnd());
            return TaskResult.CompleteNoRetry;
        }

        public bool OpenCompany(int companyID, params object[] args)
        {
            Calls.Add("OpenCompany " + companyID);
            return true;
        }

        public bool OpenPayroll(string path, string operatorID, params object[] args)
        {
            Calls.Add("OpenPayroll " + path + " " + operatorID);
            return true;
        }

        public bool CloseCompany()
        {
            Calls.Add("CloseCompany");
            return true;
        }

        public bool ClosePayroll()
        {
            Calls.Add("ClosePayroll");
            return true;
        }

        public void CancelRunningTask()
        {
            Calls.Add("CancelRunningTask");
        }

        public IEnumerable<string> GetTaskWarnings()
        {
            return new string[0];
        }

        public bool HasTaskWarnings()
        {
            return false;
        }

        public IEnumerable<string> GetTaskErrors()
        {
            return new string[0];
        }

        public bool HasTaskErrors()
        {
            return false;
        }

        public bool IsInitialised()
        {
            Calls.Add("IsInitialised");
            return true;
        }
    }
}
