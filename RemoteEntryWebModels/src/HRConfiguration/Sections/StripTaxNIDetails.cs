/*
 * Clears tax and National Insurance fields on an employee's employment details when that section
 * is off. These are tax code, NI rate, director flag, director NI method and start date,
 * off-payroll worker and tax basis. Process uses the flag to pick the concrete employee type; null
 * employment details are left alone.
 */
namespace RemoteEntryWebModels.HRConfiguration.Sections
{
    public class StripTaxNIDetails
    {
        private IEmployee _employee;

        private bool _isRPEPayroll;

        public StripTaxNIDetails(IEmployee employee, bool isRPEPayroll)
        {
            this._isRPEPayroll = isRPEPayroll;
            this._employee = employee;
        }

        public void Process()
        {
            if (this._isRPEPayroll == true)
            {
                // A true flag requires an Employee and a false one an HREmployee; any other type
                // makes the cast throw InvalidCastException.
                var rpeEmployee = (Employee)this._employee;
                this.StripData_TaxNIDetails_EmploymentDetails_RPE(rpeEmployee.EmploymentDetails);
            }
            else
            {
                var hrEmployee = (HREmployee)this._employee;
                this.StripData_TaxNIDetails_EmploymentDetails_HR(hrEmployee.EmploymentDetails);
            }
        }

        private void StripData_TaxNIDetails_EmploymentDetails_RPE(EmployeeEmploymentDetails employeeDetails)
        {
            if (employeeDetails == null) { return; }

            employeeDetails.TaxCode = null;
            employeeDetails.NIRate = null;
            employeeDetails.IsDirector = null;
            employeeDetails.DirectorNICalcMethod = null;
            employeeDetails.DirectorStartDate = null;
            employeeDetails.OffPayrollWorker = null;
            employeeDetails.TaxBasis = null;
        }

        /// <summary>
        /// Mirrors the RPE method field for field on the HR type; keep the two in step when
        /// changing either.
        /// </summary>
        private void StripData_TaxNIDetails_EmploymentDetails_HR(HREmployeeEmploymentDetails employeeDetails)
        {
            if (employeeDetails == null) { return; }

            employeeDetails.TaxCode = null;
            employeeDetails.NIRate = null;
            employeeDetails.IsDirector = null;
            employeeDetails.DirectorNICalcMethod = null;
            employeeDetails.DirectorStartDate = null;
            employeeDetails.OffPayrollWorker = null;
            employeeDetails.TaxBasis = null;
        }
    }
}
