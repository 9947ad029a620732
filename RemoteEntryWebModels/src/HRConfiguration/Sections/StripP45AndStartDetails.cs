/*
 * Clears previous-employment and starter fields when the P45 and new starter section is off. These
 * are previous gross and tax, the starter declaration, and student loan plan type flags 1, 2 and
 * 4. The flag picks the concrete employee type, and an employee with no EmploymentDetails is left
 * as it is.
 */
namespace RemoteEntryWebModels.HRConfiguration.Sections
{
    public class StripP45AndStartDetails
    {
        private IEmployee _employee;

        private bool _isRPEPayroll;

        public StripP45AndStartDetails(IEmployee employee, bool isRPEPayroll)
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
                if (rpeEmployee.EmploymentDetails != null)
                {
                    rpeEmployee.EmploymentDetails.PreviousGross = null;
                    rpeEmployee.EmploymentDetails.PreviousTax = null;
                    rpeEmployee.EmploymentDetails.StarterDeclaration = null;
                    // These plan flags are cleared here, not by StripStudentLoans, so they are
                    // removed whenever this section is off, even if student loan details are sent.
                    rpeEmployee.EmploymentDetails.StudentLoanPlanType1 = null;
                    rpeEmployee.EmploymentDetails.StudentLoanPlanType2 = null;
                    rpeEmployee.EmploymentDetails.StudentLoanPlanType4 = null;
                }
            }
            else
            {
                var hrEmployee = (HREmployee)this._employee;
                if (hrEmployee.EmploymentDetails != null)
                {
                    hrEmployee.EmploymentDetails.PreviousGross = null;
                    hrEmployee.EmploymentDetails.PreviousTax = null;
                    hrEmployee.EmploymentDetails.StarterDeclaration = null;
                    hrEmployee.EmploymentDetails.StudentLoanPlanType1 = null;
                    hrEmployee.EmploymentDetails.StudentLoanPlanType2 = null;
                    hrEmployee.EmploymentDetails.StudentLoanPlanType4 = null;
                }
            }
        }
    }
}
