/*
 * Two states that tell whether the publish UI is ready.
 */
namespace Brarozo.Payroll.Components.ModulrPublisher.Models.Enums
{
	public enum PublishUIStatus
	{
		Ready,
		NotReady
	}
}
