/*
 * Clears the student loan plan type and start date on an employee's employment details when the
 * student loan section is off. Process uses the flag to pick the concrete employee type and passes
 * its EmploymentDetails to the matching method. The numbered plan type flags are left for
 * StripP45AndStartDetails.
 */
namespace RemoteEntryWebModels.HRConfiguration.Sections
{
    public class StripStudentLoans
    {
        private IEmployee _employee;

        private bool _isRPEPayroll;

        public StripStudentLoans(IEmployee employee, bool isRPEPayroll)
        {
            this._isRPEPayroll = isRPEPayroll;
            this._employee = employee;
        }

        public void Process()
        {
            if (this._isRPEPayroll == true)
            {
                var rpeEmployee = (Employee)this._employee;
                // A true flag requires an Employee and a false one an HREmployee; any other type
                // makes the cast throw InvalidCastException.
                this.StripStudentLoans_EmploymentDetails_RPE(rpeEmployee.EmploymentDetails);
            }
            else
            {
                var hrEmployee = (HREmployee)this._employee;
                this.StripStudentLoans_EmploymentDetails_HR(hrEmployee.EmploymentDetails);
            }
        }

        private void StripStudentLoans_EmploymentDetails_HR(HREmployeeEmploymentDetails employeeDetails)
        {
            // An employee without employment details has nothing to clear.
            if (employeeDetails == null) { return; }
            

            employeeDetails.StudentLoanPlanType = null;
            employeeDetails.StudentLoanStartDate = null;
        }

        private void StripStudentLoans_EmploymentDetails_RPE(EmployeeEmploymentDetails employeeDetails)
        {
            if (employeeDetails == null)
            { return;}
            // Remove Data
            employeeDetails.StudentLoanPlanType = null;
            employeeDetails.StudentLoanStartDate = null;
        }
    }
}
