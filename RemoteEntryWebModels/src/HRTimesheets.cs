using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using Formatting = Newtonsoft.Json.Formatting;
using JsonArray = System.Collections.ArrayList;
using JsonIgnore = Newtonsoft.Json.JsonIgnoreAttribute;
using JsonProperty = Newtonsoft.Json.JsonPropertyAttribute;
using JsonConvert = Newtonsoft.Json.JsonConvert;

namespace RemoteEntryWebModels
{
    /// <summary>
    /// an entitlement that has been earned / accrued
    /// </summary>
    [ComVisible(true), Guid("FA1E42CC-0F5E-4377-9D3D-04470CE828FF"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITimesheetField
    {
        /// <summary>
        /// This is the same member list as IHRTimesheetField. Each has its own Guid, so the two
        /// interfaces stay separate for COM.
        /// </summary>
        long PFID { get; set; }
        // VB6 - returns data without punctuation
        string PFID_VB6 { get; set; }

        // the DB-sepcific ProductID that this Spec is for
        int ProductID { set; get; }

        ElementType Type { get; set; }

        // alias of the field that matches up with the DB's Schedule Spec
        string ColumnAlias { get; set; }

        // the order in which things get displayed; <=0 = don't show (hidden)
        int DisplayNo { get; set; }

        // true = can't be changed by a payroller
        bool FixedRate { get; set; }

        // stop data > max being entered
        double MaxValue { get; set; }

        // a sensible value, used for transposing entire payroll columns
        double DefaultValue { get; set; }

        // can a remote contractor "Overwrite" this field's value
        bool Overwrite { get; set; }

        // Inherit from a HRPayPeriod
        bool Visible { set; get; }
        
        // Inherit from a HRPayPeriod
        bool ReadOnly { set; get; }

        // used for databinding to the grid
        bool ShowHours { get; }
        /// <summary>
        /// ShowHours and ShowRate are read-only because they are meant to be derived, not set.
        /// </summary>
        bool ShowRate { get; }   // data bound to State.CalculationDataGridView

        // Determines whether the staff member has a std rate set for
        // a Schedule field
        bool CanHaveStd { get; set; }

        // (Only applies to Schedule Fields when ShowHours==False) Attempt
        // to generate a unique key for this field based on its type
        string UniqueIdentifierKey { get; }

        string RateDescription { get; set; }
        string FactorDescription { get; set; }

        /// <summary>
        /// A nullable flag can be cleared to null, as the pay information strip does with
        /// IsBenefit.
        /// </summary>
        bool? IsPayment { get; set; }
        bool? IsBenefit { get; set; }
        bool? IsPension { get; set; }
        bool? PensionIsPercentageBased { get; set; }
        PensionContributionType? PensionContributionType { get; set; }

        int HROrder { get; set; }
        
        double FactorMultiplier { get; set; }
    }

    /// <summary>
    /// HR counterpart of ITimesheetField with the same members; it is kept as a separate COM
    /// interface.
    /// </summary>
    [ComVisible(true), Guid("8523CC03-82EB-4F49-A6BA-937F72ECB57D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHRTimesheetField
    {
        long PFID { get; set; }
        // VB6 - returns data without punctuation
        string PFID_VB6 { get; set; }
        

        // the DB-sepcific ProductID that this Spec is for
        int ProductID { set; get; }

        ElementType Type { get; set; }

        // alias of the field that matches up with the DB's Schedule Spec
        string ColumnAlias { get; set; }

        // the order in which things get displayed; <=0 = don't show (hidden)
        int DisplayNo { get; set; }

        // true = can't be changed by a payroller
        bool FixedRate { get; set; }

        // stop data > max being entered
        double MaxValue { get; set; }

        // a sensible value, used for transposing entire payroll columns
        double DefaultValue { get; set; }

        // can a remote contractor "Overwrite" this field's value
        bool Overwrite { get; set; }

        // Inherit from a HRPayPeriod
        bool Visible { set; get; }

        // Inherit from a HRPayPeriod
        bool ReadOnly { set; get; }

        // used for databinding to the grid
        bool ShowHours { get; }
        bool ShowRate { get; }   // data bound to State.CalculationDataGridView

        // Determines whether the staff member has a std rate set for
        // a Schedule field
        bool CanHaveStd { get; set; }

        // (Only applies to Schedule Fields when ShowHours==False) Attempt
        // to generate a unique key for this field based on its type
        string UniqueIdentifierKey { get; }

        string RateDescription { get; set; }
        string FactorDescription { get; set; }

        bool? IsPayment { get; set; }
        bool? IsBenefit { get; set; }
        bool? IsPension { get; set; }
        bool? PensionIsPercentageBased { get; set; }
        PensionContributionType? PensionContributionType { get; set; }
        
        int HROrder { get; set; }
        
        double FactorMultiplier { get; set; }        
    }
    
    /// <summary>
    /// A period's entries for one employee. The typed lists are for JSON, and the JsonArray
    /// properties are ignored by JSON, so COM clients can read ArrayLists.
    /// </summary>
    [ComVisible(true), Guid("D2424411-38BB-4FF9-9C3E-8B65CD20B3B1"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITimesheetPeriodData
    {
        string PID { get; set; }
        /// <summary>
        /// EID is nullable, so period data can exist before an employee id is known.
        /// </summary>
        long? EID { get; set; }
        long PPID { get; set; }
        // doesn't contain extra FormattingEx.FormatPayrollNo separators
        string PPID_VB6 { set; get; }

        DateTime? DateChanged { set; get; }

        /// <summary>
        /// A list of Holidays that were entered for an employee
        /// </summary>
        List<EmployeeHoliday> Holidays { get; set; }
        
        /// <summary>
        /// A list of Hours that were entered for an employee
        /// </summary>
        List<EmployeeHour> Hours { get; set; }
        
        /// <summary>
        /// A list of Salaries that were entered for an employee
        /// </summary>
        List<EmployeeSalary> Salaries { get; set; }
        
        /// <summary>
        /// A list of adjustments that were entered for an employee
        /// </summary>
        List<EmployeeAdjustment> Adjustments { get; set; }
        
        /// <summary>
        /// A list of sickness that were entered for an employee
        /// </summary>
        List<EmployeeSickness> Sickness { get; set; }

        /// <summary>
        /// A list of Holidays that were entered for an employee
        /// </summary>
        [JsonIgnore()]
        JsonArray HolidaysList { get; }

        /// <summary>
        /// A list of Hours that were entered for an employee
        /// </summary>
        [JsonIgnore()]
        JsonArray HoursList { get; }

        /// <summary>
        /// A list of Salaries that were entered for an employee
        /// </summary>
        [JsonIgnore()]
        JsonArray SalariesList { get; }

        /// <summary>
        /// A list of adjustments that were entered for an employee
        /// </summary>
        [JsonIgnore()]
        JsonArray AdjustmentsList { get; }

        /// <summary>
        /// A list of sickness that were entered for an employee
        /// </summary>
        [JsonIgnore()]
        JsonArray SicknessList { get; }

    }

    /// <summary>
    /// HR version of ITimesheetPeriodData, with HR item types in the lists.
    /// </summary>
    [ComVisible(true), Guid("BD8DF8EF-0435-408D-8A94-6C94A2CC9E96"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHRTimesheetPeriodData
    {
        string PID { get; set; }
        long? EID { get; set; }
        long PPID { get; set; }
        // doesn't contain extra FormattingEx.FormatPayrollNo separators
        string PPID_VB6 { set; get; }

        DateTime? DateChanged { set; get; }

        /// <summary>
        /// A list of Holidays that were entered for an employee
        /// </summary>
        List<HREmployeeHoliday> Holidays { get; set; }
        
        /// <summary>
        /// A list of Hours that were entered for an employee
        /// </summary>
        List<HREmployeeHour> Hours { get; set; }
        
        /// <summary>
        /// A list of Salaries that were entered for an employee
        /// </summary>
        List<HREmployeeSalary> Salaries { get; set; }
        
        /// <summary>
        /// A list of adjustments that were entered for an employee
        /// </summary>
        List<HREmployeeAdjustment> Adjustments { get; set; }
        
        /// <summary>
        /// A list of sickness that were entered for an employee
        /// </summary>
        List<HREmployeeSickness> Sickness { get; set; }

        /// <summary>
        /// A list of Holidays that were entered for an employee
        /// </summary>
        [JsonIgnore()]
        JsonArray HolidaysList { get; }

        /// <summary>
        /// A list of Hours that were entered for an employee
        /// </summary>
        [JsonIgnore()]
        JsonArray HoursList { get; }

        /// <summary>
        /// A list of Salaries that were entered for an employee
        /// </summary>
        [JsonIgnore()]
        JsonArray SalariesList { get; }

        /// <summary>
        /// A list of adjustments that were entered for an employee
        /// </summary>
        [JsonIgnore()]
        JsonArray AdjustmentsList { get; }

        /// <summary>
        /// A list of sickness that were entered for an employee
        /// </summary>
        [JsonIgnore()]
        JsonArray SicknessList { get; }

    }
}
