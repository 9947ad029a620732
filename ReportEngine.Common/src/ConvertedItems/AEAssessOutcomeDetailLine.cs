/*
 * Holds one employee's assessment outcome row as a flat record that COM clients can read and set
 * property by property. Most values are strings, including date-named fields such as fPayDate and
 * fDOB and also fAge, so any parsing or formatting is left to the code that fills or reads the
 * record. Seven values are integers: EmployeeNo, fQualEarn, fPenEarn, fAETrigger, fQualEarnLow,
 * fQualEarnUp and PeriodSelected. Nothing here checks or derives any value.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    /// <summary>
    /// The fixed Guid keeps this COM class identity the same across builds, so registered clients
    /// keep finding it. AutoDual publishes every public property for both early- and late-bound
    /// calls.
    /// </summary>
    [ComVisible(true)]
    [Guid("b1373fce-83b2-407f-8667-055702c634a1")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AEAssessOutcomeDetailLine
    {
        public int EmployeeNo { get; set; }
        public string EmployeeCode { get; set; }
        public string Forename { get; set; }
        public string Surname { get; set; }
        public string fAssessmentOutcome { get; set; }
        public string fEmployeePeriod { get; set; }
        public string fAssessmentOutcomeText { get; set; }
        public string fPayDate { get; set; }
        public string fPRPStart { get; set; }
        public string fPRPEnd { get; set; }
        public int fQualEarn { get; set; }
        public int fPenEarn { get; set; }
        public string fWorkerStatus { get; set; }
        public string fAEDate { get; set; }
        public int fAETrigger { get; set; }
        public int fQualEarnLow { get; set; }
        public int fQualEarnUp { get; set; }
        public string fStart { get; set; }
        public string fDOB { get; set; }
        public string fAge { get; set; }
        public string fTransPeriod { get; set; }
        public string fWOUK { get; set; }
        public string fOptin { get; set; }
        public string fJoin { get; set; }
        public string fOptOut { get; set; }
        public string fInfoProvided { get; set; }
        public string fCeased { get; set; }
        public string fDerral { get; set; }
        public string fDeferralStartDate { get; set; }
        public string fDeferralStartText { get; set; }
        public string fPostPonPeriod { get; set; }
        public string fPensionScheme { get; set; }
        public int PeriodSelected { get; set; }

        /// <summary>
        /// Every string is set to "" rather than left null, so a COM caller reading an unset
        /// property gets empty text. The integer assignments only restate the default of zero.
        /// fPensionScheme is assigned out of declaration order, but each of the 33 properties gets
        /// a value.
        /// </summary>
        public AEAssessOutcomeDetailLine()
        {
            this.EmployeeNo = 0;
            this.EmployeeCode = "";
            this.Forename = "";
            this.Surname = "";
            this.fAssessmentOutcome = "";
            this.fEmployeePeriod = "";
            this.fAssessmentOutcomeText = "";
            this.fPayDate = "";
            this.fPRPStart = "";
            this.fPRPEnd = "";
            this.fQualEarn = 0;
            this.fPenEarn = 0;
            this.fWorkerStatus = "";
            this.fAEDate = "";
            this.fPensionScheme = "";
            this.fAETrigger = 0;
            this.fQualEarnLow = 0;
            this.fQualEarnUp = 0;
            this.fStart = "";
            this.fDOB = "";
            this.fAge = "";
            this.fTransPeriod = "";
            this.fWOUK = "";
            this.fOptin = "";
            this.fJoin = "";
            this.fOptOut = "";
            this.fInfoProvided = "";
            this.fCeased = "";
            this.fDerral = "";
            this.fDeferralStartDate = "";
            this.fDeferralStartText = "";
            this.fPostPonPeriod = "";
            this.PeriodSelected = 0;
        }
    }
}
