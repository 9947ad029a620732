/*
 * Delegate type for handlers that receive a single IModulrError.
 */
using Brarozo.Payroll.Components.ModulrPublisher.Models;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI.InteropInterfaces
{
    public delegate void FixErrorHandler(IModulrError error);
}
