using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Web.Mvc;

namespace RemoteEntryWebModels {
	#if NET45
	[ComVisibleAttribute(true)]
	[ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	[GuidAttribute("F11B34BE-261C-4596-BE20-E65F200261A9")]
	#endif
	public class HRPayroll : ICloneable
	{
		[Display(Name="Payroll Id")]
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
        [Display(Name = "Remote System Type")]
        public RemoteSystemType RemoteSystemType { get; set; }

        [Display(Name = "PAYE Ref")]
        public string PAYERef { get; set; }

		public string SID { get; set; }

        public PayrollAccess PayrollAccess { get; set; }
        
        [HiddenInput(DisplayValue = false)]
        public List<HRPayrollPeriod> Periods { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public ArrayList PeriodList { get { if (Periods == null) return null; else return new ArrayList(Periods); } }
        public void AddPeriod(HRPayrollPeriod pp)
        {
            if (Periods == null) Periods = new List<HRPayrollPeriod>();
            Periods.Add(pp);
        }

        [HiddenInput(DisplayValue = false)]
        public List<string> EmployeesDeletedOnSubmission { get; set; }

        [HiddenInput(DisplayValue = false)]
        public List<HREmployee> DeletedEmployees { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public ArrayList DeletedEmployeeList { get { if (DeletedEmployees == null) return null; else return new ArrayList(DeletedEmployees); } }
        public void AddDeletedEmployee(HREmployee emp)
        {
            if (DeletedEmployees == null) DeletedEmployees = new List<HREmployee>();
            DeletedEmployees.Add(emp);
        }

        [HiddenInput(DisplayValue = false)]
        public List<Department> Departments { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public ArrayList DepartmentList { get { if (Departments == null) return null; else return new ArrayList(Departments); } }
        public void AddDepartment(Department dept)
        {
            if (Departments == null) Departments = new List<Department>();
            Departments.Add(dept);
        }

        [HiddenInput(DisplayValue = false)]
        public List<AccountGroup> AccountGroups { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public ArrayList AccountGroupList { get { if (AccountGroups == null) return null; else return new ArrayList(AccountGroups); } }
        
        public void AddAccountGroup(AccountGroup accGrp)
        {
            if (AccountGroups == null) AccountGroups = new List<AccountGroup>();
            AccountGroups.Add(accGrp);
        }

        [HiddenInput(DisplayValue = false)]
        public List<AnalysisLevel> AnalysisLevels { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public ArrayList AnalysisLevelList { get { if (AnalysisLevels == null) return null; else return new ArrayList(AnalysisLevels); } }
        public void AddAnalysisLevel(AnalysisLevel analysisLevel)
        {
            if (AnalysisLevels == null) AnalysisLevels = new List<AnalysisLevel>();
            AnalysisLevels.Add(analysisLevel);
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        [Display(Name = "Payroll Enabled")]
        public bool Enabled { get; set; }

        [Display(Name="Schema Name")]
        public string CustomSchemaName { get; set; }

        [Display(Name = "Multiple Account Groups Enabled")]
        public bool MultipleAccountGroupsEnabled { get; set; }

        [Display(Name = "Use Analysis Levels")]
        public bool UseAnalysislevels { get; set; }

        public void ProcessHRConfig(HRConfig hrConfig, HRConfiguration.HRConfigDirection direction)
        {
            var hrConfigPayrollProcessor = new HRConfiguration.HRConfigPayrollProcessor();
            hrConfigPayrollProcessor.InitHR(ref hrConfig, direction, this);
            hrConfigPayrollProcessor.ProcessPayrollObject();
        }
    }
}
