/*
 * Carries a single employer identifier string, as a plain data holder.
 */
namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class EmployerResponse
    {
        public string EmployerUID { get; set; }

        public EmployerResponse() { }
    }
}
