/*
 * Declares a result type that has no members yet.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    public class UserValidationResult
    {
    }
}
