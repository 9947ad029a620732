/*
 * Internal interfaces describing a payroll period: company and product identifiers, pay frequency,
 * tax year and period number, status, its employees and its timesheet configuration.
 * IHRPayrollPeriod extends IPayrollPeriod and redeclares its members, switching the employee list
 * and the timesheet configuration to the HR types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Formatting = Newtonsoft.Json.Formatting;
using JsonArray = System.Collections.ArrayList;
using JsonIgnore = Newtonsoft.Json.JsonIgnoreAttribute;
using JsonProperty = Newtonsoft.Json.JsonPropertyAttribute;
using JsonConvert = Newtonsoft.Json.JsonConvert;
using RemoteEntryWebModels.HRConfiguration.Sections;

namespace RemoteEntryWebModels
{
    [ComVisible(true), Guid("C279E215-8825-4EF5-A4CC-4CBA3FA12043"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    internal interface IPayrollPeriod
    {
        string PID { get; set; }
        string ProductCode { get; set; }
        string LicenceKey { get; set; }
        int CompanyRefNo { get; set; }
        string Name { get; set; }

        long PPID { get; set; }
        // doesn't contain extra FormattingEx.FormatPayrollNo separators
        string PPID_VB6 { get; }

        PayFrequency PayFrequency { get; set; }

        int TaxYear { get; set; }
        int PeriodNo { get; set; }
        DateTime PayrollDate { get; set; }
        DateTime? DateChanged { get; set; }
        PayrollStatus Status { get; set; }
        string SID { get; set; }

        List<Employee> Employees { get; set; }
        void AddEmployee(Employee emp);

        PayrollPeriodSettings Schema { get; set; }
        string SchemaName { get; set; }

        TimesheetConfiguration TimesheetConfig { get; set; }
        long TimesheetConfigSubmissionId { get; set; }
        RemoteSystemType RemoteSystemType { get; set; }

        /// <summary>
        /// CreateNewEmployeeList is declared only on the base interface, so the HR interface
        /// inherits it unchanged.
        /// </summary>
        void CreateNewEmployeeList();
    }

    /// <summary>
    /// The two Employees properties share a name but differ in element type, so a class
    /// implementing this interface must implement one of them explicitly. AddEmployee instead
    /// overloads on Employee and HREmployee, so both versions can stay public.
    /// </summary>
    [ComVisible(true), Guid("43C3DE8A-9E59-4003-A17D-7638B8FF37B2"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    internal interface IHRPayrollPeriod : IPayrollPeriod
    {
        string PID { get; set; }
        string ProductCode { get; set; }
        string LicenceKey { get; set; }

        int CompanyRefNo { get; set; }
        string Name { get; set; }

        long PPID { get; set; }
        // doesn't contain extra FormattingEx.FormatPayrollNo separators
        string PPID_VB6 { get; }

        PayFrequency PayFrequency { get; set; }

        int TaxYear { get; set; }
        int PeriodNo { get; set; }
        DateTime PayrollDate { get; set; }
        DateTime? DateChanged { get; set; }
        PayrollStatus Status { get; set; }
        string SID { get; set; }

        List<HREmployee> Employees { get; set; }
        void AddEmployee(HREmployee emp);

        PayrollPeriodSettings Schema { get; set; }
        string SchemaName { get; set; }

        /// <summary>
        /// TimesheetConfig likewise hides the base property of type TimesheetConfiguration, while
        /// TimesheetConfigSubmissionId and RemoteSystemType keep the same types.
        /// </summary>
        HRTimesheetConfiguration TimesheetConfig { get; set; }
        long TimesheetConfigSubmissionId { get; set; }
        RemoteSystemType RemoteSystemType { get; set; }
    }
}
