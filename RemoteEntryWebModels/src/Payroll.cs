/*
 * Holds a payroll's identity, licensing and access settings, its periods, its reference data
 * (departments, account groups, analysis levels) and the employees removed from it. Each of those
 * lists starts null and is created by its Add method on first use. The matching ArrayList property
 * returns a copy for COM callers and is left out of JSON. Unlike the period and employee types,
 * this class does not derive from ChangeTrackingBase, so its properties are plain. ProcessHRConfig
 * hands this payroll and an HR configuration to HRConfigPayrollProcessor.
 */
using Newtonsoft.Json;
using RemoteEntryWebModels.Helpers;
using RemoteEntryWebModels.HRConfiguration;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Web.Mvc;

namespace RemoteEntryWebModels
{

    /// <summary>
    /// The fixed GUID and AutoDual interface expose the class to COM clients, which read its lists
    /// through the ArrayList properties.
    /// </summary>
    [Guid("DC00B39F-3329-40C1-9C15-3C40760C1962")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class Payroll : ICloneable
    {
        [Display(Name = "Payroll Id")]
        public string PID { get; set; }
        [Required(ErrorMessage = "Name is required")]
        public string Name { get; set; }
        [Required(ErrorMessage = "Company Number is required")]
        [Display(Name = "Company Number")]
        public int CompanyRefNo { get; set; }
        [Required(ErrorMessage = "Licence Key is required")]
        [Display(Name = "Licence Key")]
        public string LicenceKey { get; set; }
        [Required(ErrorMessage = "Product Code is required")]
        [Display(Name = "Product Code")]
        public string ProductCode { get; set; }
        [Required(ErrorMessage = "Remote System Type is required")]
        [Display(Name = "Remot eSystem Type")]
        public RemoteSystemType RemoteSystemType { get; set; }
        [Display(Name = "PAYE Ref")]
        public string PAYERef { get; set; }
        public string SID { get; set; }
        public PayrollAccess PayrollAccess { get; set; }

        [HiddenInput(DisplayValue = false)]
        public List<PayrollPeriod> Periods { get; set; }
        [JsonIgnore]
        public ArrayList PeriodList { get { if (Periods == null) return null; else return new ArrayList(Periods); } }
        public void AddPeriod(PayrollPeriod pp)
        {
            if (Periods == null)
                Periods = new List<PayrollPeriod>();
            Periods.Add(pp);
        }
        [HiddenInput(DisplayValue = false)]
        public List<string> EmployeesDeletedOnSubmission { get; set; }
        [HiddenInput(DisplayValue = false)]
        public List<Employee> DeletedEmployees { get; set; }
        [JsonIgnore]
        public ArrayList DeletedEmployeeList { get { if (DeletedEmployees == null) return null; else return new ArrayList(DeletedEmployees); } }
        /// <summary>
        /// Creates DeletedEmployees on first use, so the list is null until an employee is added.
        /// </summary>
        public void AddDeletedEmployee(Employee emp)
        {
            if (DeletedEmployees == null)
                DeletedEmployees = new List<Employee>();
            DeletedEmployees.Add(emp);
        }
        [HiddenInput(DisplayValue = false)]
        public List<Department> Departments { get; set; }
        [JsonIgnore]
        public ArrayList DepartmentList { get { if (Departments == null) return null; else return new ArrayList(Departments); } }
        public void AddDepartment(Department dept)
        {
            if (Departments == null)
                Departments = new List<Department>();
            Departments.Add(dept);
        }
        [HiddenInput(DisplayValue = false)]
        public List<AccountGroup> AccountGroups { get; set; }
        [JsonIgnore]
        public ArrayList AccountGroupList { get { if (AccountGroups == null) return null; else return new ArrayList(AccountGroups); } }
        public void AddAccountGroup(AccountGroup accGrp)
        {
            if (AccountGroups == null)
                AccountGroups = new List<AccountGroup>();
            AccountGroups.Add(accGrp);
        }
        [HiddenInput(DisplayValue = false)]
        public List<AnalysisLevel> AnalysisLevels { get; set; }
        [JsonIgnore]
        public ArrayList AnalysisLevelList { get { if (AnalysisLevels == null) return null; else return new ArrayList(AnalysisLevels); } }
        public void AddAnalysisLevel(AnalysisLevel analysisLevel)
        {
            if (AnalysisLevels == null)
                AnalysisLevels = new List<AnalysisLevel>();
            AnalysisLevels.Add(analysisLevel);
        }

        /// <summary>
        /// Shallow copy: if Periods already exists, AddPeriod on the clone also changes the
        /// original's list. If Periods was null, AddPeriod on the clone creates a separate list.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        [Display(Name = "Payroll Enabled")]
        public bool Enabled { get; set; }
        [Display(Name = "Schema Name")]
        public string CustomSchemaName { get; set; }
        [Display(Name = "Multiple Account Groups Enabled")]
        public bool MultipleAccountGroupsEnabled { get; set; }
        [Display(Name = "Use Analysis Levels")]
        public bool UseAnalysislevels { get; set; }
        public DeveloperOverrideResult InjectDeveloperOverridesResults { get; set; }

        /// <summary>
        /// Only these four values are set; the lists stay null and the flags false.
        /// </summary>
        public Payroll(string pid, string name, string licenceKey, string productCode)
        {
            PID = pid; Name = name; LicenceKey = licenceKey; ProductCode = productCode;
        }
        public Payroll() { }

        /// <summary>
        /// config is passed on by ref, so the processor can replace the caller's config object. The
        /// processor is initialised and run within this one call, so callers never handle it.
        /// </summary>
        public void ProcessHRConfig(ref HRConfig config, HRConfigDirection payrollToHR)
        {
            var processor = new HRConfigPayrollProcessor();
            processor.InitRPE(ref config, payrollToHR, this);
            processor.ProcessPayrollObject();
        }
    }
}
