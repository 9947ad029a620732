/*
 * Contract for one pay frequency's provisioning control. Setup supplies the frequency, enabled
 * state, email address and three async callbacks for password reset, provisioning and
 * unprovisioning, each returning Task<bool>. Control exposes the UserControl for hosting.
 */
using System;
using System.Windows.Forms;
using RemoteEntryWebModels;
using System.Threading.Tasks;

#pragma warning disable 1591

namespace RemotePayrollEntryComponents.UI
{
    public interface IProvisionUserFrequency
    {
        //Methods
        void Setup(PayFrequency frequency, bool enabled, string emailAddress, Func<string, Task<bool>> resetUserPasswordCallback, Func<string, PayFrequency, Task<bool>> provisionUserCallback, Func<string, PayFrequency, Task<bool>> unProvisionUserCallback);
        UserControl Control { get; }
        PayFrequency PayFrequency { get; }
        bool EmailConfigured(string emailAddress);
        bool Dirty { get; }
        bool PayFrequencyEnabled { get; }
        void RefreshState();
    }
}
