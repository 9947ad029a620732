/*
 * Fetches task list entries for one tax year, pay frequency, pay period and operator through the
 * base controller, optionally adding subordinates' and completed tasks.
 */
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller.Base;
using System.Collections.Generic;

namespace DaltaRen.UI.Controller
{
    public class TaskListController : BaseController
    {
        public List<TaskListTask> GetTaskList(int taxYear, string payFrequency, int payPeriod, int operatorID, bool includeSubordinates, bool includeCompleted)
        {
            return GetTaskListTasks(taxYear, payFrequency, payPeriod, operatorID, includeSubordinates, includeCompleted);
        }
    }
}
