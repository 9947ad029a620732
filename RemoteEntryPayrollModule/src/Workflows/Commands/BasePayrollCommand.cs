/*
 * Base for commands tied to one payroll period, holding the PID, pay frequency name, period number
 * and tax year for subclasses. The constructors chain down to Command, so these setters run after
 * the receiver and description are stored. The two-argument form leaves them unset.
 */
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using System;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal abstract class BasePayrollCommand : Command
    {
        protected string PayFrequency { get; set; }
        protected int PeriodNo { get; set; }
        protected int TaxYear { get; set; }
        protected String PID { get; set; }

        public BasePayrollCommand(Receiver recevier, string pid, string frequency, int period, int year, string description) : this(recevier, frequency, period, year, description) { PID=pid; }

        public BasePayrollCommand(Receiver recevier, string frequency, int period, int year, string description) : this(recevier, description) { PayFrequency = frequency; PeriodNo = period; TaxYear = year; }

        public BasePayrollCommand(Receiver receiver, string description) : base(receiver,description) { }
    }
}
