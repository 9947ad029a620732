/*
 * Builds the workflows the controller starts and returns each as an IWorkflow. Every method takes
 * a Configuration, a Logger and an IProgressManager, followed by the API interfaces that workflow
 * is given and its own parameters. The four HR workflows take HRIntegrationSettings in place of
 * API interfaces. Item data arrives as lists of employees, fields, departments, account groups,
 * analysis levels or calendars.
 */
using System;
using System.Collections.Generic;
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;

namespace RemoteEntryPayrollModule.Workflows
{
    internal interface IWorkflowFactory
    {
        /// <summary>
        /// Takes the five item lists that the controller's SendTimesheet does not receive directly.
        /// Its reminder and due dates are nullable here.
        /// </summary>
        IWorkflow MakeSendTimesheetWorkflow(Configuration configuration,
            Logger logger,
            IPayrollAPI payrollAPI,
            IPayrollPeriodAPI payrollPeriodAPI,
            IEmployeesAPI employeesAPI,
            IProgressManager progressManager,
            string pid,
            string frequency,
            int period,
            int taxYear,
            string productCode,
            string licenceKey,
            int companyRefNo,
            string name,
            string payeRef,
            DateTime payrollDate,
            bool multipleAccountGroupsEnabled,
            List<Employee> employees,
            List<TimesheetField> timesheetFields,
            List<Department> departments,
            List<AccountGroup> accountGroups,
            List<AnalysisLevel> analysisLevels,
            TimesheetConfiguration tsConfig,
            DateTime? timesheetReminderDate,
            DateTime? timesheetDueDate,
            bool useAnalysislevels);

        /// <summary>
        /// The only factory method given IPayrollPeriodDataAPI, and it takes no item lists.
        /// </summary>
        IWorkflow MakeGetTimesheetWorkflow(Configuration configuration,
            Logger logger,
            IPayrollAPI payrollAPI,
            IPayrollPeriodAPI payrollPeriodAPI,
            IPayrollPeriodDataAPI payrollPeriodDataAPI,
            IEmployeesAPI employeesAPI,
            IProgressManager IProgressManager,
            string pid,
            string frequency,
            int period,
            int taxYear);


        /// <summary>
        /// Is given the payroll and period APIs but no employees API or data lists.
        /// </summary>
        IWorkflow MakeUnlockTimesheetWorkflow(
            Configuration configuration,
            Logger logger,
            IPayrollAPI payrollAPI,
            IPayrollPeriodAPI payrollPeriodAPI,
            IProgressManager IProgressManager,
            string pid,
            string frequency,
            int period,
            int taxYear);

        /// <summary>
        /// Provisioning is given the account API as well as the payroll API. Un-provisioning below
        /// gets only the payroll API, and password reset only the account API.
        /// </summary>
        IWorkflow MakeProvisionUserWorkflow(Configuration configuration,
            Logger logger,
            IPayrollAPI payrollAPI,
            IAccountAPI accountAPI,
            IProgressManager IProgressManager,
            string pid,
            string productCode,
            string licenceKey,
            int companyRefNo,
            string name,
            string payeRef,
            string emailAddress,
            List<PayFrequency> payFrequencies,
            bool multipleAccountGroupsEnabled,
            bool useAnalysislevels);

        IWorkflow MakeUnProvisionUserWorkflow(Configuration configuration,
            Logger logger,
            IPayrollAPI payrollAPI,
            IProgressManager IProgressManager,
            string pid,
            string emailAddress,
            List<PayFrequency> payFrequenciesUserStillHasAccess);

        IWorkflow MakeResetUserPasswordWorkflow(Configuration configuration,
            Logger logger,
            IAccountAPI accountAPI,
            IProgressManager IProgressManager,
            string emailAddress);

        /// <summary>
        /// Takes both fields and departments. The get-from-HR workflow below takes fields but no
        /// departments, and adds an HRRequestType.
        /// </summary>
        IWorkflow MakeSendPayrollToHRIntergrationWorkflow(Configuration configuration,
           Logger logger,
           IProgressManager IProgressManager,
           Payroll payroll,
           List<TimesheetField> timesheetFields,
           List<Department> departments,
           HRIntegrationSettings hrIntegrationsSettings,
           string hrUsername,
           string hrPassword,
           string hrCompanyID,
           string payFrequency,
           string CompanyName,
           DateTime periodStartDate,
           DateTime periodEndDate);

        IWorkflow MakeGetPayrollFromHRIntergrationWorkflow(Configuration configuration,
           Logger logger,
           IProgressManager IProgressManager,
           HRIntegrationSettings hrIntegrationSettings,
           string hrUsername,
           string hrPassword,
           string hrCompanyID,
           string payFrequency,
           DateTime periodStartDate,
           DateTime periodEndDate,
           HRRequestType hrRequestType,
           List<TimesheetField> timesheetFields,
           string companyName);

        /// <summary>
        /// The controller's SendCalendarToHRIntegration has no calendars parameter, while its
        /// SendHRCalendarsAddCalendar takes one HRPayrollCalendar per call.
        /// </summary>
        IWorkflow MakeSendCalendarToHRIntegrationWorkflow(Configuration configuration,
            Logger logger,
            IProgressManager IProgressManager,
            HRIntegrationSettings hrIntegrationSettings,
            string hrUsername,
            string hrPassword,
            string hrCompanyID,
            string companyName,
            List<HRPayrollCalendar> calendars);

        /// <summary>
        /// Takes the same credentials, frequency, period window and company name as the get-from-HR
        /// workflow, but no request type or fields.
        /// </summary>
        IWorkflow MakeUnlockHRPeriodWorkflow(Configuration configuration,
           Logger logger,
           IProgressManager IProgressManager,
           HRIntegrationSettings hrIntegrationSettings,
           string hrUsername,
           string hrPassword,
           string hrCompanyID,
           string payFrequency,
           DateTime periodStartDate,
           DateTime periodEndDate,
           string companyName);
   }
}
