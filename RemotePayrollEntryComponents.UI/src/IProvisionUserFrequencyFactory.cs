/*
 * Internal factory whose single method takes the same arguments as IProvisionUserFrequency.Setup
 * and returns an IProvisionUserFrequency, so callers depend only on the interface.
 */
using System;
using RemoteEntryWebModels;
using System.Threading.Tasks;

#pragma warning disable 1591

namespace RemotePayrollEntryComponents.UI
{
    internal interface IProvisionUserFrequencyFactory
    {
        //Methods
        IProvisionUserFrequency MakeProvisionUserFrequency(PayFrequency payFrequency, bool enabled, string emailAddress, Func<string, Task<bool>> resetUserPasswordMethod, Func<string, PayFrequency, Task<bool>> provisionUserMethod, Func<string, PayFrequency, Task<bool>> unProvisionUserCallback);
    }
}
