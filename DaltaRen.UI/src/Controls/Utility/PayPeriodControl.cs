/*
 * Lets the user choose a tax year, pay frequency and period, and raises SelectedPeriodChanged when
 * any of them changes or Refresh is clicked. The frequency is kept as the combo's selected index.
 * That index is cast to PayFrequency and also indexes FrequencyCodes and MaxPeriods, so all of
 * them must stay in one order. Setters that run from code go through Set, whose flag stops the
 * event and the future-period warning. DerivePeriodFromDate and PeriodStart convert between a date
 * and a period, counting from 6 April.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DaltaRen.UI.Controls.Utility
{
    /// <summary>
    /// Picks the tax year, pay frequency and pay period the dashboard shows. Tax years start on
    /// 6 April and are shown as "2016/17"; frequencies go by their codes W, 2, 4, M, Q and A.
    /// </summary>
    public class PayPeriodControl : XtraUserControl
    {
        /// <summary>
        /// Indexed by the frequency combo's position, so letter i must belong to the i-th
        /// frequency.
        /// </summary>
        private const string FrequencyCodes = "W24MQA";
        /// <summary>
        /// Highest period for each frequency, in the same order: 53 weeks, 27 fortnights, 14
        /// four-week periods, 12 months, 4 quarters, 1 year.
        /// </summary>
        private static readonly int[] MaxPeriods = { 53, 27, 14, 12, 4, 1 };

        private readonly ComboBox cboTaxYear = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
        private readonly ComboBox cboFrequency = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        private readonly NumericUpDown spnPeriod = new NumericUpDown { Minimum = 1, Maximum = 53, Width = 50 };
        private readonly Button cmdRefresh = new Button { Text = "Refresh", Width = 60 };
        /// <summary>
        /// True while code changes a value through Set; OnPeriodChanged returns at once while it is
        /// set.
        /// </summary>
        private bool _setting;
        /// <summary>
        /// Kept apart from the combo, so TaxYearStart can hold a year the combo doesn't list yet;
        /// PopulateTaxYearCombo reselects it later.
        /// </summary>
        private int _taxYear;

        public event EventHandler SelectedPeriodChanged;

        public PayPeriodControl()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoSize = true };
            panel.Controls.AddRange(new Control[] { cboTaxYear, cboFrequency, spnPeriod, cmdRefresh });
            Controls.Add(panel);
            cboFrequency.Items.AddRange(Enum.GetNames(typeof(PayFrequency)));
            // Set before any handler is attached, so no event fires here.
            cboFrequency.SelectedIndex = (int)PayFrequency.Monthly;
            cboTaxYear.SelectedIndexChanged += (s, e) => { if (cboTaxYear.SelectedItem != null) _taxYear = ((ComboItem)cboTaxYear.SelectedItem).Year; OnPeriodChanged(); };
            // Lowering Maximum pulls a larger Value down to it: for example, period 40 becomes 12
            // when the frequency switches to monthly, which also raises ValueChanged.
            cboFrequency.SelectedIndexChanged += (s, e) => { spnPeriod.Maximum = MaxPeriods[cboFrequency.SelectedIndex]; OnPeriodChanged(); };
            spnPeriod.ValueChanged += (s, e) => OnPeriodChanged();
            // Refresh raises the event directly, bypassing both the _setting check and the
            // future-period warning.
            cmdRefresh.Click += (s, e) => SelectedPeriodChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool WarnFuturePeriodSelected { get; set; }

        public bool EnableRefresh
        {
            get { return cmdRefresh.Visible; }
            set { cmdRefresh.Visible = value; }
        }

        public PayFrequency PaymentFrequency
        {
            get { return (PayFrequency)cboFrequency.SelectedIndex; }
            set { Set(() => cboFrequency.SelectedIndex = (int)value); }
        }

        /// <summary>
        /// The frequency code, e.g. "M". Setting takes the first letter, so "Monthly" also works.
        /// </summary>
        public string PayFrequencyString
        {
            get { return FrequencyCodes[cboFrequency.SelectedIndex].ToString(); }
            set
            {
                // Only the first character counts, so "Monthly" and "M" both give index 3. An
                // unknown letter, null or empty text leaves the frequency unchanged.
                int index = string.IsNullOrEmpty(value) ? -1 : FrequencyCodes.IndexOf(value[0]);
                if (index >= 0)
                    PaymentFrequency = (PayFrequency)index;
            }
        }

        public int PayPeriod
        {
            get { return (int)spnPeriod.Value; }
            // Out-of-range values are clamped, e.g. 60 becomes 12 when the frequency is monthly.
            set { Set(() => spnPeriod.Value = Math.Max(spnPeriod.Minimum, Math.Min(spnPeriod.Maximum, value))); }
        }

        /// <summary>
        /// The year the selected tax year starts in: 2016 for 2016/17.
        /// </summary>
        public int TaxYearStart
        {
            get { return _taxYear; }
            set
            {
                // Stored even when no combo item matches, so the getter returns this year though
                // nothing is selected.
                _taxYear = value;
                Set(() =>
                {
                    foreach (ComboItem item in cboTaxYear.Items)
                        if (item.Year == value)
                            cboTaxYear.SelectedItem = item;
                });
            }
        }

        public int TaxYearEnd
        {
            get { return TaxYearStart + 1; }
            set { TaxYearStart = value - 1; }
        }

        public void PopulateTaxYearCombo(int startYear, int endYear)
        {
            Set(() =>
            {
                cboTaxYear.Items.Clear();
                for (int year = startYear; year <= endYear; year++)
                    cboTaxYear.Items.Add(new ComboItem(year));
            });
            // Reselects the remembered year among the new items. Both the refill and this
            // reselection run under Set, so no event is raised.
            TaxYearStart = _taxYear;
        }

        /// <summary>
        /// Selects the tax year and the period of the given frequency that the date falls in.
        /// </summary>
        public void DerivePeriodFromDate(DateTime date, PayFrequency frequency)
        {
            // The tax year turns on 6 April: 5 April 2017 falls in 2016, and 6 April 2017 in 2017.
            int taxYear = date < new DateTime(date.Year, 4, 6) ? date.Year - 1 : date.Year;
            int days = (date - new DateTime(taxYear, 4, 6)).Days;
            // Whole tax months since 6 April. For 20 January 2017: taxYear is 2016, so months = 12
            // + 1 - 4 - 0 = 9, which gives monthly period 10 and quarterly period 9 / 3 + 1 = 4.
            int months = (date.Year - taxYear) * 12 + date.Month - 4 - (date.Day < 6 ? 1 : 0);
            // In FrequencyCodes order. For 20 January 2017, days is 289, so the weekly period is
            // 289 / 7 + 1 = 42 and the fortnightly period is 289 / 14 + 1 = 21.
            int[] periods = { days / 7 + 1, days / 14 + 1, days / 28 + 1, months + 1, months / 3 + 1, 1 };
            // The frequency is set first, so spnPeriod's maximum matches it before PayPeriod is
            // clamped.
            PaymentFrequency = frequency;
            TaxYearStart = taxYear;
            PayPeriod = periods[(int)frequency];
        }

        private DateTime PeriodStart()
        {
            DateTime start = new DateTime(TaxYearStart, 4, 6);
            int p = PayPeriod - 1;
            // The inverse of DerivePeriodFromDate, in the same order: monthly period 10 of 2016
            // starts on 6 April 2016 plus 9 months, which is 6 January 2017.
            DateTime[] starts = { start.AddDays(7 * p), start.AddDays(14 * p), start.AddDays(28 * p), start.AddMonths(p), start.AddMonths(3 * p), start };
            return starts[(int)PaymentFrequency];
        }

        private void Set(Action action)
        {
            _setting = true;
            // finally clears the flag even if the action throws, so later user changes still raise
            // events.
            try { action(); }
            finally { _setting = false; }
        }

        private void OnPeriodChanged()
        {
            if (_setting)
                return;
            // Reached only for user changes, since Set returns earlier. The event is still raised
            // after the warning is closed.
            if (WarnFuturePeriodSelected && PeriodStart() > DateTime.Today)
                MessageBox.Show("The period selected is in the future.", "Pay Period", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            SelectedPeriodChanged?.Invoke(this, EventArgs.Empty);
        }

        private class ComboItem
        {
            public ComboItem(int year) { Year = year; }
            public int Year { get; }
            /// <summary>
            /// 2016 shows as "2016/17", and 1999 as "1999/00" because only the last two digits of
            /// the next year are kept.
            /// </summary>
            public override string ToString() { return string.Format("{0}/{1:00}", Year, (Year + 1) % 100); }
        }
    }
}
