/*
 * Login outcomes. Invalid is an alias with the same underlying value as Failure.
 */
namespace Brarozo.Payroll.Components.ModulrPublisher.Models.Enums
{
	public enum LoginStatus
	{
		Success,
		Failure,
		Invalid = Failure
	}
}
