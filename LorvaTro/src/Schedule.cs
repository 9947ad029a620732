/*
 * Serializable, COM-visible schedule figures for one member and pay period: pensionable, gross and
 * qualifying earnings and employer and member contributions as doubles, plus an integer pay
 * period.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [Serializable, ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    class Schedule : HostViewAdapter.Schedule
    {
        public override double PensionableEarnings { get; set; }
        public override double EmployerContribution { get; set; }
        public override double MemberContribution { get; set; }
        public override double GrossEarnings { get; set; }
        public override int PayPeriod { get; set; }
        public override double QualifyingEarnings { get; set; }
    }
}
