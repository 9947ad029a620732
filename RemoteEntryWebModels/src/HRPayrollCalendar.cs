using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Web;

namespace RemoteEntryWebModels
{
#if NET45
    [ComVisibleAttribute(true)]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    [GuidAttribute("8C08EAF6-1B47-417A-BFAA-F3B8BC53CCD2")]
#endif
    public class HRPayrollCalendar
    {
        /// <summary>
        /// CompanyLkpID - not VB6-safe
        /// </summary>
        public long CompanyLkpID;
        /// <summary>
        /// CompanyLkpID - VB6-safe
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string CompanyLkpID_VB6 { get { return CompanyLkpID.ToString(); } set { long tmp = 0; if (long.TryParse(value, out tmp)) CompanyLkpID = tmp; } }
        /// <summary>
        /// Number of pays in year, used as the two digits after the tax year in the period's external ID
        /// </summary>
        public int Frequency;
        /// <summary>
        /// Tax Year, as an integer.  2014/15 tax year would be 2015 to match the HR integer.
        /// </summary>
        public int TaxYear;

        public void Initialise(string companyLkpID_VB6, int taxYear, string payFrequency)
        {
            CompanyLkpID_VB6 = companyLkpID_VB6;
            TaxYear = taxYear + 1;
            Frequency = ConvertFrequency(payFrequency);
        }
        [ComVisible(false)]
        public List<HRPayrollCalendarPayPeriod> Periods;

        public HRPayrollCalendar()
        {
        }

        /// <summary>
        /// Frequency of pays - the number of pays in a year
        /// </summary>
        /// <param name="payFrequency"></param>
        /// <returns></returns>
        private int ConvertFrequency(string payFrequency)
        {
            switch (payFrequency)
            {
                case "M":
                    return 12; // Monthly
                case "Q":
                    return 04; // Quarterly
                case "2":
                    return 26; // Fortnightly
                case "4":
                    return 13; // 4 Weekly
                case "W":
                    return 52; // Weekly
                default:
                    return 12; // Default to Monthly
            }
        }
        [Newtonsoft.Json.JsonIgnore]
        public ArrayList PeriodsList { get { if (Periods == null) return null; else return new ArrayList(Periods); } }
        public void AddPeriod(int period, DateTime payDate, DateTime dateFrom, DateTime dateTo)
        {
            if (Periods == null) Periods = new List<HRPayrollCalendarPayPeriod>();
            int externalID = Convert.ToInt32(TaxYear.ToString("0000") + Frequency.ToString("00") + period.ToString("00"));
            Periods.Add(new HRPayrollCalendarPayPeriod(externalID, period, payDate, dateFrom, dateTo));
        }
    }
    public class HRPayrollCalendarPayPeriod
    {
        public int ExternalID;
        public int Period;
        public DateTime PayDate;
        public DateTime DateFrom;
        public DateTime DateTo;

        public HRPayrollCalendarPayPeriod(int externalID, int period, DateTime payDate, DateTime dateFrom, DateTime dateTo)
        {
            this.ExternalID = externalID;
            this.Period = period;
            this.PayDate = payDate;
            this.DateFrom = dateFrom;
            this.DateTo = dateTo;
        }
    }
}
