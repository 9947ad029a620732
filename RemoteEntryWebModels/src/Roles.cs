/*
 * Defines user roles as bit flags: each primary role is a distinct power of two, so a user's roles
 * combine with bitwise OR and are tested with HasFlag or a mask, for example Remote |
 * PayrollAdministrator = 1 + 128 = 129.
 */
using System;

namespace RemoteEntryWebModels
{
    [Flags]
    public enum Roles
    {
        [System.ComponentModel.Description("None")]
        None = 0,
        [System.ComponentModel.Description("Remote")]
        Remote = 1,
        [System.ComponentModel.Description("Payroll")]
        Payroll = 2,
        [System.ComponentModel.Description("Licence Administrator")]
        LicenceAdministrator = 4,
        [System.ComponentModel.Description("Support 2nd Line - Accounts")]
        PowerAccountView = 8,
        [System.ComponentModel.Description("Support 3rd Line - Accounts")]
        PowerAccount = 16,
        [System.ComponentModel.Description("Support 2nd Line - Payrolls")]
        PowerPayrollView = 32,
        [System.ComponentModel.Description("Support 3rd Line - Payrolls")]
        PowerPayroll = 64,
        [System.ComponentModel.Description("Payroll Administrator")]
        PayrollAdministrator = 128,
        [System.ComponentModel.Description("User Administrator")]
        UserAdministrator = 256,
        /// <summary>
        /// These aliases reuse the single bits above, so they add no new role and combine exactly
        /// like their targets.
        /// </summary>
        [System.ComponentModel.Description("Remote")]
        Employee = Remote,
        [System.ComponentModel.Description("Payroll")]
        Rapidfire = Payroll,
        [System.ComponentModel.Description("Payroll Administrator")]
        Administrator = PayrollAdministrator
    }
}
