/*
 * COM dispatch interfaces for employee models. IEmployee describes a payroll employee, and
 * IHREmployee an HR employee whose employment details and period data use the HR types. Some
 * nullable members are hidden from COM with ComVisible(false), and several values come in pairs
 * with a _VB6 member of a plain type. The strip classes take an IEmployee and cast it to a
 * concrete class to reach the matching detail types.
 */
using System;
using System.Runtime.InteropServices;

using Formatting = Newtonsoft.Json.Formatting;
using JsonConvert = Newtonsoft.Json.JsonConvert;
using JsonIgnore = Newtonsoft.Json.JsonIgnoreAttribute;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace RemoteEntryWebModels
{
    /// <summary>
    /// The Guid identifies the interface to COM clients, and IDispatch means they bind to members
    /// by name at run time, so renaming a member breaks late-bound callers.
    /// </summary>
    [ComVisible(true), Guid("055C9860-BADB-4F47-A459-E886D7CDD8AC"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEmployee
    {
        long EID { get; set; }
        string EID_VB6 { get; set; }

        bool IsNewEmployee { get; }

        string SID { get; set; }
        string PID { get; set; }

        [ComVisible(false)]
        PayFrequency? PaymentFrequency { get; set; }

        PayFrequency PayFreq { get; set; }

        [ComVisible(false)]
        int? ProductEID { get; set; }
        int ProductEID_VB6 { get; set; }

        string Code { get; set; }
        string Surname { get; set; }
        string Forename { get; set; }
        string NINO { get; set; }
        string Dept { get; set; }
        string AccountGroup { get; set; }

        decimal? StdHourlyRate { get; set; }
        double StdHourlyRate_VB6 { get; set; }

        decimal? AnnualSalary { get; set; }
        double AnnualSalary_VB6 { get; set; }

        EmployeeBasicDetails BasicDetails { set; get; }
        
        EmployeeEmploymentDetails EmploymentDetails { set; get; }

        EmployeeBankDetails BankDetails { set; get; }

        TimesheetPeriodData PeriodData { set; get; }

        bool IsNewEmployeeInPayroll { get; set; }

        void SetPayFreq(string payFreq);

        void StartTrackingObjects();
    }
    
    /// <summary>
    /// Every member is redeclared here, which hides the IEmployee member of the same name.
    /// EmploymentDetails and PeriodData change type, so an implementing class must supply both
    /// versions, at least one of them through explicit interface implementation.
    /// </summary>
    [ComVisible(true), Guid("C1770963-7CB3-4F5C-B346-17BDFD324F5B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHREmployee : IEmployee
    {
        long EID { get; set; }
        string EID_VB6 { get; set; }

        bool IsNewEmployee { get; }

        string SID { get; set; }
        string PID { get; set; }

        [ComVisible(false)]
        PayFrequency? PaymentFrequency { get; set; }

        bool IsNewEmployeeInPayroll { get; set; }

        PayFrequency PayFreq { get; set; }

        [ComVisible(false)]
        int? ProductEID { get; set; }
        int ProductEID_VB6 { get; set; }

        string Code { get; set; }
        string Surname { get; set; }
        string Forename { get; set; }
        string NINO { get; set; }
        string Dept { get; set; }
        string AccountGroup { get; set; }

        decimal? StdHourlyRate { get; set; }
        double StdHourlyRate_VB6 { get; set; }

        decimal? AnnualSalary { get; set; }
        double AnnualSalary_VB6 { get; set; }

        EmployeeBasicDetails BasicDetails { set; get; }
        
        HREmployeeEmploymentDetails EmploymentDetails { set; get; }

        EmployeeBankDetails BankDetails { set; get; }

        HRTimesheetPeriodData PeriodData { set; get; }

        void SetPayFreq(string payFreq);
        void StartTrackingObjects();
    }
}
