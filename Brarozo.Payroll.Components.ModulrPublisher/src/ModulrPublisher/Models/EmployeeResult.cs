/*
 * Pairs a numeric employee id with a string user identifier, as a plain data holder.
 */
namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class EmployeeResult
    {
        public int EeID { get; set; }
        public string UserUID { get; set; }

        public EmployeeResult() { }
    }
}
