/*
 * Loads one payroll period and stores it on the shared Receiver so later commands can read
 * Receiver.Payroll.Periods[0]. Execute first makes sure Receiver.Payroll is set by picking, from
 * all payrolls, the one whose PID equals the constructor's pid. It then fetches that pid's periods
 * and adds the single period that matches the period number, pay frequency and tax year. Each
 * failed lookup returns false rather than throwing.
 */
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System.Linq;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal class RetrievePayrollPeriodCommand : Command
    {
        #region Properties

        private IPayrollPeriodAPI PayrollPeriodAPI { get; set; }
        private const string CommandDescription = "Retrieving Period";
        private IPayrollAPI PayrollAPI { get; set; }
        private string Pid { get; set; }
        private int Period { get; set; }
        private int TaxYear { get; set; }
        private string PayFrequency { get; set; }

        #endregion Properties

        #region Constructors

        public RetrievePayrollPeriodCommand(IPayrollAPI payrollAPI, IPayrollPeriodAPI payrollPeriodAPI, Receiver receiver, string pid, int period, int taxYear, string payFrequency) : base(receiver, CommandDescription)
        {
            PayrollAPI = payrollAPI;
            PayrollPeriodAPI = payrollPeriodAPI;

            Pid = pid;
            Period = period;
            TaxYear = taxYear;
            PayFrequency = payFrequency;
        }

        #endregion Constructors

        #region Methods

        public async override Task<bool> Execute(IProgressManager progressManager, Logger logger = null)
        {
            logger?.LogMessage($"PID value is '{Pid}'", "", LogType.Info);
            logger?.LogMessage($"PayFrequency value is '{PayFrequency}'", "", LogType.Info);
            logger?.LogMessage($"TaxYear value is '{TaxYear}'", "", LogType.Info);
            logger?.LogMessage($"PeriodNo value is '{Period}'", "", LogType.Info);

            var payrolls = await PayrollAPI.GetPayrollsAsync();
            if (payrolls != null && payrolls.Count > 0)
            {
                // An already set Payroll is kept and is not compared with Pid, while the periods
                // below are still fetched for Pid.
                if (Receiver.Payroll == null)
                {
                    var payroll = payrolls.FirstOrDefault(x => x.PID == Pid);

                    if (payroll == null)
                        return false;

                    // This is set before the period lookup, so Receiver.Payroll stays filled even
                    // when no matching period is found later.
                    Receiver.Payroll = payroll;
                }

                var periods = await PayrollPeriodAPI.GetPayrollPeriodsAsync(Pid);
                if (periods != null && periods.Count > 0)
                {
                    // All three values must match. PayFrequency is compared as the enum's
                    // DescriptionAttr() text, so the constructor's payFrequency must be given in
                    // that same form. If several periods match, the first in API order wins.
                    var period = periods.FirstOrDefault(x => x.PeriodNo == Period && x.PayFrequency.DescriptionAttr() == PayFrequency && x.TaxYear == TaxYear);

                    if (period == null)
                        return false;

                    Receiver.Payroll.AddPeriod(period);
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        #endregion Methods
    }
}
