/*
 * Holds the employer identifier read back from a service response.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    public class EmployerResponse
    {
        public string EmployerUID
        {
            get;
            set;
        }
    }
}
