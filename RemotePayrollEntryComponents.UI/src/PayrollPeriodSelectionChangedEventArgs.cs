/*
 * Event data carrying the payroll period chosen when a period selection changes; the period is
 * fixed at construction and exposed read-only.
 */
using System;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI
{
    public class PayrollPeriodSelectionChangedEventArgs : EventArgs
    {
        private readonly PayrollPeriod m_payrollPeriod;

        public PayrollPeriodSelectionChangedEventArgs(PayrollPeriod p_payrollPeriod)
        {
            m_payrollPeriod = p_payrollPeriod;
        }

        public PayrollPeriod PayrollPeriod { get { return m_payrollPeriod; } }

    }
}
