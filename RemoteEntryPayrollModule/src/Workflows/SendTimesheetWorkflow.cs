using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.Commands;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;

namespace RemoteEntryPayrollModule.Workflows
{
    /// <summary>
    /// Send Timesheet workflow, sends rem timesheet
    /// </summary>
    /// <seealso cref="RemoteEntryPayrollModule.Workflows.BaseWorkflow" />
    class SendTimesheetWorkflow : BaseWorkflow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SendTimesheetWorkflow" /> class. and setup the commands that will run in this workflow
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="payrollAPI">The payroll API.</param>
        /// <param name="payrollPeriodAPI">The payroll period API.</param>
        /// <param name="employeesAPI">The employees API.</param>
        /// <param name="IProgressManager">The i progress manager.</param>
        /// <param name="pid">The pid.</param>
        /// <param name="frequency">The frequency.</param>
        /// <param name="period">The period.</param>
        /// <param name="taxYear">The tax year.</param>
        /// <param name="productCode">The product code.</param>
        /// <param name="licenceKey">The licence key.</param>
        /// <param name="companyRefNo">The company reference no.</param>
        /// <param name="name">The name.</param>
        /// <param name="payeRef">The paye reference.</param>
        /// <param name="payrollDate">The payroll date.</param>
        /// <param name="multipleAccountGroupsEnabled">if set to <c>true</c> [multiple account groups enabled].</param>
        /// <param name="employees">The employees.</param>
        /// <param name="timesheetFields">The timesheet fields.</param>
        /// <param name="departments">The departments.</param>
        /// <param name="accountGroups">The account groups.</param>
        /// <param name="analysisLevels">The analysis levels.</param>
        /// <param name="tsConfig">The ts configuration.</param>
        /// <param name="timesheetReminderDate">The timesheet reminder date.</param>
        /// <param name="timesheetDueDate">The timesheet due date.</param>
        /// <param name="useAnalysislevels">if set to <c>true</c> [use analysislevels].</param>
        public SendTimesheetWorkflow(Configuration configuration, Logger logger, IPayrollAPI payrollAPI, IPayrollPeriodAPI payrollPeriodAPI, IEmployeesAPI employeesAPI, IProgressManager IProgressManager, string pid, string frequency, int period, int taxYear, string productCode, string licenceKey, int companyRefNo, string name, string payeRef, DateTime payrollDate, bool multipleAccountGroupsEnabled, List<Employee> employees, List<TimesheetField> timesheetFields, List<Department> departments, List<AccountGroup> accountGroups, List<AnalysisLevel> analysisLevels, TimesheetConfiguration tsConfig, DateTime? timesheetReminderDate, DateTime? timesheetDueDate, bool useAnalysislevels) : base(IProgressManager, logger, configuration)
        {

            // Each step depends on the ones before it: the payroll, then the period, then the
            // reference data, then the upload, then the reminders, the reset and the notification.
            this.CommandQueue = new Queue<Command>();



            //once the timesheet configuration is saved it requires a period to be created

            this.CommandQueue.Enqueue(new CreateUpdatePayrollCommand(payrollAPI, _receiver, pid, frequency, period, taxYear, productCode, licenceKey, companyRefNo, name, payeRef, multipleAccountGroupsEnabled, useAnalysislevels));
            // The period is created before any of the replace commands, because they all target
            // the same pid, frequency, period and tax year.
            this.CommandQueue.Enqueue(new CreatePeriodCommand(payrollPeriodAPI, _receiver, pid, frequency, period, taxYear, payrollDate));

            //create these one at a time otherwise too much data for web server as its come through as KVPS.
            this.CommandQueue.Enqueue(new ReplaceDepartmentsCommand(payrollAPI, _receiver, pid, frequency, period, taxYear, departments));
            // Each set of reference data goes in its own command, which keeps every request
            // smaller.
            this.CommandQueue.Enqueue(new ReplaceAccountGroupsCommand(payrollAPI, _receiver, pid, frequency, period, taxYear, accountGroups));
            this.CommandQueue.Enqueue(new ReplaceAnalysisLevelsCommand(payrollAPI, _receiver, pid, frequency, period, taxYear, analysisLevels));
            // Employees are replaced after departments, account groups and analysis levels.
            this.CommandQueue.Enqueue(new ReplaceEmployeesCommand(payrollAPI, employeesAPI, _receiver, pid, frequency, period, taxYear, employees));

            // The timesheet configuration is sent as payroll fields before the upload.
            this.CommandQueue.Enqueue(new ReplacePayrollFieldsCommand(payrollAPI, _receiver, pid, frequency, period, taxYear, tsConfig));


            // The upload command is given only the payroll API and the receiver, so it depends on
            // the state that the earlier commands leave there.
            this.CommandQueue.Enqueue(new UploadTimesheetCommand(payrollAPI, _receiver));

            //reminders sure come after timesheet send as if the first send fails then you cant send a reminder.
            this.CommandQueue.Enqueue(new ReplacePayrollPeriodRemindersCommand(payrollAPI, payrollPeriodAPI, _receiver, timesheetReminderDate, timesheetDueDate));



            //need to reset the period as this will make the period become in the state closed awaiting next step.
            this.CommandQueue.Enqueue(new ResetPeriodCommand(payrollPeriodAPI, _receiver));


            //Next step is user clicks button send to Remote users
            this.CommandQueue.Enqueue(new TimesheetSentNotifyRemoteUsersCommand(payrollAPI, payrollPeriodAPI, _receiver));


        }


    }
}
