/*
 * Builds each kind of workflow behind the IWorkflow interface, so callers get one without naming
 * its concrete class. No method does work of its own: each call creates a new instance and hands
 * its arguments to the constructor in the order received, so workflows from one factory share only
 * the objects the caller passes in. The payroll-service workflows take API interfaces plus payroll
 * identifiers, while the HR integration workflows take HR settings and credentials instead.
 */
using System;
using System.Collections.Generic;
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;

namespace RemoteEntryPayrollModule.Workflows
{
    internal class WorkflowFactory: IWorkflowFactory
    {
        /// <summary>
        /// The send workflow receives the full timesheet setup: employees, fields, departments,
        /// account groups, analysis levels and the timesheet configuration, plus reminder and due
        /// dates that are nullable.
        /// </summary>
        public IWorkflow MakeSendTimesheetWorkflow(Configuration configuration, Logger logger,
            IPayrollAPI payrollApi, IPayrollPeriodAPI payrollPeriodApi,
            IEmployeesAPI employeesAPI, IProgressManager IProgressManager,
            string pid, string frequency, int period, int taxYear,
            string productCode, string licenceKey, int companyRefNo, string name, string payeRef,
            DateTime payrollDate, bool multipleAccountGroupsEnabled, List<Employee> employees,
            List<TimesheetField> timesheetFields, List<Department> departments, List<AccountGroup> accountGroups,
            List<AnalysisLevel> analysisLevels, TimesheetConfiguration tsConfig, DateTime? timesheetReminderDate, DateTime? timesheetDueDate, bool useAnalysislevels)
        {
            return new SendTimesheetWorkflow(configuration, logger, payrollApi, 
                payrollPeriodApi, employeesAPI, IProgressManager, pid, frequency, period, taxYear,
                productCode, licenceKey, companyRefNo, name, payeRef, payrollDate, multipleAccountGroupsEnabled,
                employees, timesheetFields, departments, accountGroups, analysisLevels, tsConfig, timesheetReminderDate, timesheetDueDate, useAnalysislevels);
        }

        /// <summary>
        /// Unlike the send workflow, this one also takes an IPayrollPeriodDataAPI, the interface
        /// the period data download command uses, and identifies the period by pid, frequency,
        /// period number and tax year.
        /// </summary>
        public IWorkflow MakeGetTimesheetWorkflow(Configuration configuration, Logger logger,
            IPayrollAPI payrollAPI, IPayrollPeriodAPI payrollPeriodAPI, IPayrollPeriodDataAPI payrollPeriodDataAPI, 
            IEmployeesAPI employeesAPI, IProgressManager IProgressManager,
            string pid, string frequency, int period, int taxYear)
        {
            return new GetTimesheetWorkflow(configuration, logger, payrollAPI, 
                payrollPeriodAPI, payrollPeriodDataAPI, employeesAPI, IProgressManager, pid, frequency, period, taxYear);
        }

        /// <summary>
        /// Needs only the payroll and payroll period APIs, alongside the same four period
        /// identifiers as the get workflow.
        /// </summary>
        public IWorkflow MakeUnlockTimesheetWorkflow(Configuration configuration, Logger logger,
            IPayrollAPI payrollAPI, IPayrollPeriodAPI payrollPeriodAPI, IProgressManager IProgressManager,
            string pid, string frequency, int period, int taxYear)
        {
            return new UnlockTimesheetWorkflow(configuration, logger, payrollAPI, 
                payrollPeriodAPI, IProgressManager, pid, frequency, period, taxYear);
        }

        /// <summary>
        /// Provisioning takes an IAccountAPI in addition to the payroll API, together with the
        /// user's email address and a list of pay frequencies.
        /// </summary>
        public IWorkflow MakeProvisionUserWorkflow(Configuration configuration, Logger logger,
            IPayrollAPI payrollAPI, IAccountAPI accountAPI, IProgressManager IProgressManager,
            string pid, string productCode, string licenceKey, int companyRefNo, string name, string payeRef, 
            string emailAddress, List<PayFrequency> payFrequencies, bool multipleAccountGroupsEnabled, bool useAnalysislevels)
        {
            return new ProvisionUserWorkflow(configuration, logger, payrollAPI, 
                accountAPI, IProgressManager, pid, productCode, licenceKey, companyRefNo, 
                name, payeRef, emailAddress, payFrequencies, multipleAccountGroupsEnabled, useAnalysislevels);
        }

        /// <summary>
        /// The frequency list is passed to the workflow exactly as given, and no account API is
        /// supplied here.
        /// </summary>
        public IWorkflow MakeUnProvisionUserWorkflow(Configuration configuration, Logger logger,
            IPayrollAPI payrollAPI, IProgressManager IProgressManager,
            string pid, string emailAddress, List<PayFrequency> payFrequenciesUserStillHasAccess)
        {
            return new UnProvisionUserWorkflow(configuration, logger, payrollAPI, 
                IProgressManager, pid, emailAddress, payFrequenciesUserStillHasAccess);
        }

        /// <summary>
        /// Password reset needs only the account API and the email address, with no payroll
        /// identifiers.
        /// </summary>
        public IWorkflow MakeResetUserPasswordWorkflow(Configuration configuration, Logger logger,
            IAccountAPI accountAPI, IProgressManager IProgressManager,
            string emailAddress)
        {
            return new ResetUserPasswordWorkflow(configuration, logger, accountAPI, 
                IProgressManager, emailAddress);
        }
        /// <summary>
        /// This HR workflow sends a whole Payroll object with its timesheet fields and departments,
        /// scoped by pay frequency and the two period dates.
        /// </summary>
        public IWorkflow MakeSendPayrollToHRIntergrationWorkflow(Configuration configuration, Logger logger,
            IProgressManager IProgressManager,
            Payroll payroll, List<TimesheetField> timesheetFields, List<Department> departments,
            HRIntegrationSettings hrIntegrationSettings, string hrUsername, string hrPassword, string hrCompanyID,
            string payFrequency, string companyName, DateTime periodStartDate, DateTime periodEndDate)
        {
            return new SendPayrollToHRIntegrationWorkflow(configuration, logger, IProgressManager,
                payroll, timesheetFields, departments,
                hrIntegrationSettings, hrUsername, hrPassword, hrCompanyID,
                payFrequency, companyName, periodStartDate, periodEndDate);
        }

        /// <summary>
        /// Takes an HRRequestType and the timesheet fields along with the HR credentials and period
        /// dates; the company name is passed last.
        /// </summary>
        public IWorkflow MakeGetPayrollFromHRIntergrationWorkflow(Configuration configuration, Logger logger,
            IProgressManager IProgressManager,
            HRIntegrationSettings hrIntegrationSettings, 
            string hrUsername, string hrPassword, string hrCompanyID, string payFrequency, 
            DateTime periodStartDate, DateTime periodEndDate,
            HRRequestType hrRequestType, List<TimesheetField> timesheetFields,
            string companyName)

        {
            return new GetPayrollFromHRIntegrationWorkflow(configuration, logger, IProgressManager,
                hrIntegrationSettings, hrUsername, hrPassword, hrCompanyID, payFrequency,
                periodStartDate, periodEndDate,
                hrRequestType, timesheetFields, companyName);
        }

        /// <summary>
        /// Takes a list of HRPayrollCalendar in place of any pay frequency or period dates.
        /// </summary>
        public IWorkflow MakeSendCalendarToHRIntegrationWorkflow(Configuration configuration, Logger logger,
            IProgressManager IProgressManager,
            HRIntegrationSettings hrIntegrationSettings, string hrUsername, string hrPassword, string hrCompanyID,
            string companyName, List<HRPayrollCalendar> calendars)
        {
            return new SendCalendarToHRIntegrationWorkflow(configuration, logger, IProgressManager,
                hrIntegrationSettings, hrUsername, hrPassword, hrCompanyID,
                companyName, calendars);
        }

        /// <summary>
        /// Takes the pay frequency and period dates but no payroll, field or department data.
        /// </summary>
        public IWorkflow MakeUnlockHRPeriodWorkflow(Configuration configuration, Logger logger,
            IProgressManager IProgressManager,
            HRIntegrationSettings hrIntegrationSettings, 
            string hrUsername, string hrPassword, string hrCompanyID, string payFrequency,
            DateTime periodStartDate, DateTime periodEndDate, string companyName)
        {
            return new UnlockHRPeriodWorkflow(configuration, logger, IProgressManager,
                hrIntegrationSettings, hrUsername, hrPassword, hrCompanyID,
                payFrequency, periodStartDate, periodEndDate, 
                companyName);
        }
    }
}
