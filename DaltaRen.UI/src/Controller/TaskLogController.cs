/*
 * Fetches task log entries for one tax year, pay frequency, pay period and operator through the
 * base controller, optionally including subordinates' entries.
 */
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller.Base;
using System.Collections.Generic;

namespace DaltaRen.UI.Controller
{
    public class TaskLogController : BaseController
    {
        public List<TaskLogTask> GetTaskLogList(int taxYear, string payFrequency, int payPeriod, int operatorID, bool includeSubordinates)
        {
            return GetTaskLogTasks(taxYear, payFrequency, payPeriod, operatorID, includeSubordinates);
        }
    }
}
