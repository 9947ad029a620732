/*
 * Abstract serializable COM contract for one pay period's figures. It holds gross, pensionable and
 * qualifying earnings, and employer and member contributions, as doubles, plus an integer
 * pay-period number.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro.HostViewAdapter
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public abstract class Schedule
    {
        public abstract double PensionableEarnings { get; set; }

        public abstract double EmployerContribution { get; set; }

        public abstract double MemberContribution { get; set; }

        public abstract double GrossEarnings { get; set; }

        public abstract int PayPeriod { get; set; }

        public abstract double QualifyingEarnings { get; set; }
    }
}
