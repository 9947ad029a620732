/*
 * Pairs an employee's EeID with the UserUID the server returns when employees are posted.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
  public class EmployeeResult
  {
    public int EeID { get; set; }

    public string UserUID { get; set; }
  }
}
