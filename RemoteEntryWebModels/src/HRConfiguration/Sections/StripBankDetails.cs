/*
 * Clears an employee's bank account fields in place when the bank details section is not sent.
 * Process uses the flag to pick the concrete employee type, then passes its BankDetails to
 * StripData_BankDetails.
 */
namespace RemoteEntryWebModels.HRConfiguration.Sections
{
    public class StripBankDetails
    {
        private IEmployee _employee;

        private bool _isRPEPayroll;

        public StripBankDetails(IEmployee employee, bool isRPEPayroll)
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
                this.StripData_BankDetails(rpeEmployee.BankDetails);
            }
            else
            {
                var hrEmployee = (HREmployee)this._employee;
                this.StripData_BankDetails(hrEmployee.BankDetails);
            }
        }

        public void StripData_BankDetails(EmployeeBankDetails bankDetails)
        {
            // With no bank details there is nothing to strip.
            if (bankDetails == null) { return; }

            // PaymentMethod is not touched here; StripEmploymentDetails clears it.
            bankDetails.SortCode = null;
            bankDetails.AccountNo = null;
            bankDetails.BankName = null;
            bankDetails.BankAccountName = null;
            bankDetails.BankRef1 = null;
            bankDetails.BankRef2 = null;
            bankDetails.BuildingSocietyRef = null;
        }
    }
}
