/*
 * Builds the provisioning rows, each fully set up before anyone receives it.
 */
using System;
using System.Threading.Tasks;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Makes the PRVU rows.
    /// </summary>
    internal class ProvisionUserFrequencyFactory : IProvisionUserFrequencyFactory
    {
        public IProvisionUserFrequency MakeProvisionUserFrequency(PayFrequency payFrequency, bool enabled, string emailAddress, Func<string, Task<bool>> resetUserPasswordMethod, Func<string, PayFrequency, Task<bool>> provisionUserMethod, Func<string, PayFrequency, Task<bool>> unProvisionUserCallback)
        {
            ProvisionUserFrequency row = new ProvisionUserFrequency();
            // The frequency, its enabled flag, the email and the three callbacks are passed to
            // Setup unchanged.
            row.Setup(payFrequency, enabled, emailAddress, resetUserPasswordMethod, provisionUserMethod, unProvisionUserCallback);
            return row;
        }
    }
}
