/*
 * Removes employment and identity fields from an employee in place when the employment details
 * section is off. Process clears AnnualSalary through the shared interface, then casts to Employee
 * or HREmployee and runs the matching method. Both methods clear department, NINO, passport
 * number, normal hours and payment method, and reduce BasicDetails to its EID. StartDate is
 * cleared only for the HRToPayroll direction.
 */
namespace RemoteEntryWebModels.HRConfiguration.Sections
{
    public class StripEmploymentDetails
    {
        private IEmployee _employee;
        private bool _isRPEPayroll;
        private HRConfigDirection _direction;

        public StripEmploymentDetails(IEmployee employee, bool isRPEPayroll, HRConfigDirection direction)
        {
            this._isRPEPayroll = isRPEPayroll;
            this._employee = employee;
            this._direction = direction;
        }

        public void Process()
        {
            // anual salary does not exist in VB6
            this._employee.AnnualSalary = null;

            // A true flag requires an Employee and a false one an HREmployee; any other type makes
            // the cast throw InvalidCastException.
            if (this._isRPEPayroll == true)
            {
                var rpeEmployee = (Employee)this._employee;
                
                this.StripEmploymentDetails_EmploymentDetails_RPE(rpeEmployee);
            }
            else
            {
                var hrEmployee = (HREmployee)this._employee;
               
                this.StripEmploymentDetails_EmploymentDetails_HR(hrEmployee);
            }
        }

        private void StripEmploymentDetails_EmploymentDetails_RPE(Employee employee)
        {
            employee.DepartmentId = null;
            employee.Dept = null;
            employee.NINO = null;
            if (employee.EmploymentDetails != null)
            {
                employee.EmploymentDetails.PassportNo = null;
                employee.EmploymentDetails.NormalHoursWorked = null;

                // RPE -> HR and BAU -> Leave this set, i.e, leave tehre regardles.
                // HR -> RPE is the only one really matters.
                if (this._direction == HRConfigDirection.HRToPayroll)
                {
                    employee.EmploymentDetails.StartDate = null;
                }
            }

            // PaymentMethod is cleared here, so it is removed whenever employment details are off,
            // even if the bank section is sent.
            if (employee.BankDetails != null)
            {
                employee.BankDetails.PaymentMethod = null;
            }

            if (employee.BasicDetails != null)
            {
                // Rebuilds BasicDetails with only the EID copied, dropping every other basic
                // detail; a null BasicDetails stays null.
                var basicDetails = new EmployeeBasicDetails();
                basicDetails.EID = employee.BasicDetails.EID;
                employee.BasicDetails = basicDetails;
            }
        }

        /// <summary>
        /// Mirrors the RPE method field for field on the HR types; keep the two in step when
        /// changing either.
        /// </summary>
        private void StripEmploymentDetails_EmploymentDetails_HR(HREmployee employee)
        {
            employee.DepartmentId = null;
            employee.Dept = null;
            employee.NINO = null;
            if (employee.EmploymentDetails != null)
            {
                employee.EmploymentDetails.PassportNo = null;
                employee.EmploymentDetails.NormalHoursWorked = null;

                // RPE -> HR and BAU -> Leave this set, i.e, leave tehre regardles.
                // HR -> RPE is the only one really matters.
                if (this._direction == HRConfigDirection.HRToPayroll)
                {
                    employee.EmploymentDetails.StartDate = null;
                }
            }

            if (employee.BankDetails != null)
            {
                employee.BankDetails.PaymentMethod = null;
            }

            if (employee.BasicDetails != null)
            {
                var basicDetails = new EmployeeBasicDetails();
                basicDetails.EID = employee.BasicDetails.EID;
                employee.BasicDetails = basicDetails;
            }
        }
    }
}
