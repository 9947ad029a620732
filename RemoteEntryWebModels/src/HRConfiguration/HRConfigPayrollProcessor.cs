/*
 * Trims data from a payroll before it is transferred, following an HR configuration. InitRPE or
 * InitHR must run first. Either one stores the payroll, the direction and the section flags for
 * that direction, and marks the object ready. ProcessPayrollObject then walks each period's
 * employees. For every employee that is not new, it runs one strip job per section flag that is
 * false. Each job sets fields to null on the employee objects reached through the payroll, in
 * place.
 */
namespace RemoteEntryWebModels.HRConfiguration
{
    public class HRConfigPayrollProcessor
    {
        private HRConfig _hrconfig;
        private HRConfigDirection _direction;
        private Payroll _rpePayroll;
        private HRPayroll _hrPayroll;
        /// <summary>
        /// Section flags for the chosen direction; each flag that is false makes ProcessEmployee
        /// run one strip job.
        /// </summary>
        public IHRConfigSection _configSection;
        /// <summary>
        /// Chooses which payroll is walked and which concrete type the strip jobs cast each
        /// employee to: Employee when true, HREmployee when false.
        /// </summary>
        public bool _isRPEPayroll;
        /// <summary>
        /// Stays false until InitRPE or InitHR runs; ProcessPayrollObject throws while it is false.
        /// </summary>
        private bool _initialised;

        public HRConfigPayrollProcessor()
        {
        }

        /// <summary>
        /// Prepares a walk over an RPE payroll. RPEToHR selects SectionsFromHRtoPayroll; any other
        /// direction selects SectionsFromPayrolltoHR.
        /// </summary>
        public void InitRPE(ref HRConfig hrConfig, HRConfigDirection direction, Payroll rpePayroll)
        {
            this._initialised = true;
            this._hrconfig = hrConfig;
            this._direction = direction;
            this._rpePayroll = rpePayroll;
            this._isRPEPayroll = true;

            this._configSection = direction == HRConfigDirection.RPEToHR ? hrConfig.SectionsFromHRtoPayroll : hrConfig.SectionsFromPayrolltoHR;
        }

        /// <summary>
        /// Same as InitRPE but for an HRPayroll; the false flag set here makes the strip jobs cast
        /// employees to HREmployee.
        /// </summary>
        public void InitHR(ref HRConfig hrConfig, HRConfigDirection direction, HRPayroll hrPayroll)
        {
            this._initialised = true;
            this._hrconfig = hrConfig;
            this._direction = direction;
            this._hrPayroll = hrPayroll;
            this._isRPEPayroll = false;

            this._configSection = direction == HRConfigDirection.RPEToHR ? hrConfig.SectionsFromHRtoPayroll : hrConfig.SectionsFromPayrolltoHR;
        }

        public void ProcessPayrollObject()
        {
            if (this._initialised == false)
            {
                throw new System.Exception("the Config Payroll Processor needs to be invoked by one of the initisialise methods!");
            }

            if (this._isRPEPayroll == true)
            {
                this.ProcessRPEPeriods();
            }
            else
            {
                this.ProcessHRPeriods();
            }
        }

        private void ProcessRPEPeriods()
        {
            // A null Periods list, or a null Employees list in a period, is skipped, so an empty
            // payroll passes through unchanged.
            if (this._rpePayroll.Periods != null)
            {
                foreach (var period in this._rpePayroll.Periods)
                {
                    if (period.Employees != null)
                    {
                        foreach (var employee in period.Employees)
                        {
                            // An employee that appears in several periods is processed once per
                            // appearance; repeating a strip only nulls the same fields again.
                            this.ProcessEmployee(employee);
                        }
                    }
                }
            }
        }

        private void ProcessHRPeriods()
        {
            if (this._hrPayroll.Periods != null)
            {
                foreach (var period in this._hrPayroll.Periods)
                {
                    if (period.Employees != null)
                    {
                        foreach (var employee in period.Employees)
                        {
                            this.ProcessEmployee(employee);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For RPEToHR, an employee is new when ProductEID_VB6 is not positive. For other
        /// directions, it is new when IsNewEmployeeInPayroll is set or EID is not positive. For
        /// example, an HRToPayroll employee with EID 0 and the flag false counts as new and keeps
        /// all of its data.
        /// </summary>
        private bool IsEmployeeNew(IEmployee employee)
        {
           // If The config file is set to send employee updates and there are no employees it breaks everything.
           // This is caused by the initial row that is sent on a HR - RPE transfer
            if (this._direction == HRConfigDirection.RPEToHR)
            {
                if (employee.ProductEID_VB6 <= 0)
                {
                    
                    return true;
                }
            }
            else
            {
                if (employee.IsNewEmployeeInPayroll == true || employee.EID <= 0)
                {
                    return true;
                }
            }

            return false;
        }

        private void ProcessEmployee(IEmployee employee)
        {
            // Nothing to Process
            if (employee == null)
            {
                return;
            }

           // if the employee is new then, Do nothing, All Data MUST be Passed
            if (this.IsEmployeeNew(employee) == true)
            {
                // Only existing employees are trimmed, so section flags never remove data from a
                // new employee.
                return;
            }

            // Each false flag runs its job on the same employee object, in this order. The
            // employment job also clears BankDetails.PaymentMethod, and the P45 job clears student
            // loan plan type flags 1, 2 and 4. Those fields therefore go even when the bank or
            // student loan section is sent.
            if (this._configSection.EmployeeDetails == false)
            {
                // Only this job uses the direction, because StartDate is cleared only for HRToPayroll.
                var job = new RemoteEntryWebModels.HRConfiguration.Sections.StripEmploymentDetails(employee, this._isRPEPayroll, this._direction);
                job.Process();
            }

            if (this._configSection.BankDetails == false)
            {
                var job = new RemoteEntryWebModels.HRConfiguration.Sections.StripBankDetails(employee, this._isRPEPayroll);
                job.Process();
            }

            if (this._configSection.P45NewStarterDetails == false)
            {
                var job = new RemoteEntryWebModels.HRConfiguration.Sections.StripP45AndStartDetails(employee, this._isRPEPayroll);
                job.Process();
            }

            if (this._configSection.PayInformation == false)
            {
                var job = new RemoteEntryWebModels.HRConfiguration.Sections.StripPayInformation(employee, this._isRPEPayroll);
                job.Process();
            }

            if (this._configSection.Absences == false)
            {
                var job = new RemoteEntryWebModels.HRConfiguration.Sections.StripAbsences(employee, this._isRPEPayroll);
                job.Process();
            }

            if (this._configSection.Pensions == false)
            {
                var job = new RemoteEntryWebModels.HRConfiguration.Sections.StripPensions(employee, this._isRPEPayroll);
                job.Process();
            }

            if (this._configSection.StudentLoanDetails == false)
            {
                var job = new RemoteEntryWebModels.HRConfiguration.Sections.StripStudentLoans(employee, this._isRPEPayroll);
                job.Process();
            }

            if (this._configSection.TaxNIDetails == false)
            {
                var job = new RemoteEntryWebModels.HRConfiguration.Sections.StripTaxNIDetails(employee, this._isRPEPayroll);
                job.Process();
            }
        }
    }
}
