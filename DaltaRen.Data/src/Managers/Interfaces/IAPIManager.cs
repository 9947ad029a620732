using System.Collections.Generic;

namespace DaltaRen.Data.Managers.Interfaces
{
    using DaltaRen.Data.Models.Enums;

    /// <summary>
    /// Contract for driving the payroll engine. ExecuteTask takes its trailing string arguments by
    /// position, so callers must keep their order. Frequency is a string here, while the
    /// repositories take pay frequency as a char. GetTaskWarnings, GetTaskErrors and the matching
    /// Has checks describe only the last task execution, so read them before starting another task.
    /// IsInitialised reports whether the payroll engine is usable at all.
    /// </summary>
    public interface IAPIManager
    {
        /// <summary>
        /// Executes the task.
        /// </summary>
        /// <param name="taskID">The task ID.</param>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        TaskResult ExecuteTask(int taskID, int year, string frequency, int period, string args3, string args4, string args5, string args6, string args7, string args8, string args9);

        /// <summary>
        /// Opens the company.
        /// </summary>
        /// <param name="companyID">The company ID.</param>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        bool OpenCompany(int companyID, params object[] args);
        /// <summary>
        /// Opens the payroll.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        bool OpenPayroll(string path, string operatorID, params object[] args);
        /// <summary>
        /// Closes the company.
        /// </summary>
        bool CloseCompany();
        /// <summary>
        /// Closes the payroll.
        /// </summary>
        bool ClosePayroll();
        /// <summary>
        /// Cancels the running task.
        /// </summary>
        void CancelRunningTask();


        /// <summary>
        /// Gets the task warnings.
        /// </summary>
        /// <returns>list of warnings from the last task execution</returns>
        IEnumerable<string> GetTaskWarnings();
        /// <summary>
        /// Determines whether task has warnings.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [has task warnings]; otherwise, <c>false</c>.
        /// </returns>
        bool HasTaskWarnings();

        /// <summary>
        /// Gets the task errors.
        /// </summary>
        /// <returns>A list of reported errors</returns>
        IEnumerable<string> GetTaskErrors();
        /// <summary>
        /// Determines whether task has errors.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [has task errors]; otherwise, <c>false</c>.
        /// </returns>
        bool HasTaskErrors();
        /// <summary>
        /// Determines whether Payroll is operational or not.
        /// </summary>
        /// <returns>If payroll's operational</returns>
        bool IsInitialised();
    }

}
