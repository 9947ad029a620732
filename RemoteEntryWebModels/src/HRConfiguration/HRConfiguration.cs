/*
 * Defines a contract for toggling HR data sections by property or by name and listing them, plus
 * an enum for the direction data moves between HR and payroll.
 */
namespace RemoteEntryWebModels.HRConfiguration
{
    public interface IHRConfigSection
    {
        bool EmployeeDetails { get; set; }
        bool TaxNIDetails { get; set; }
        bool P45NewStarterDetails { get; set; }
        bool StudentLoanDetails { get; set; }
        bool BankDetails { get; set; }
        bool Absences { get; set; }
        bool Pensions { get; set; }
        bool PayInformation { get; set; }
        void ClearAll();
        void SetSection(string item, bool v);
        string[] GetAllSelectedItemsAsArray();
        bool IsItemSelected(string text);
        string[] GetAllItemsAsArray();
    }

    public enum HRConfigDirection
    {
        HRToPayroll,
        PayrollToHR,
        /// <summary>
        /// Shares PayrollToHR's value, so the two compare equal and cannot be told apart once
        /// stored.
        /// </summary>
        RPEToHR = PayrollToHR
    }
}
