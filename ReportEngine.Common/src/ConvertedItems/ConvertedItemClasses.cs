/*
 * Defines the report data objects that scripts or other COM clients fill in and hand to the report
 * engine. The three WPR and year-end container classes and ViewAccountsLinkData keep their detail
 * lines in an internal generic list. COM callers change that list only through the Add, Remove and
 * Clear methods. They read it back through an ArrayList property that builds a fresh copy on every
 * read. The detail-line classes are property bags whose constructors set strings to empty and
 * numbers to zero, so a newly built line never reports null text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    /// <summary>
    /// Has no access modifier or COM attributes, so it is internal and only reachable from code in
    /// this assembly; the constructor starts all seven amounts at zero.
    /// </summary>
    class StatutoryPayment
    {
        public StatutoryPayment()
        {
            SSP = 0;
            SMP = 0;
            SAP = 0;
            SPP = 0;
            ASPP = 0;
            SPBP = 0;
            SNCP = 0;
        }

        public double SSP { get; set; }
        public double SMP { get; set; }
        public double SAP { get; set; }
        public double SPP { get; set; }
        public double ASPP { get; set; }
        public double SPBP { get; set; }
        public double SNCP { get; set; }
    }

    /// <summary>
    /// The fixed Guid and ProgId give COM clients a stable identity; with AutoDual the dual
    /// interface is generated from the public members in declaration order, so adding, removing or
    /// reordering them changes the layout that early-bound clients compiled against.
    /// </summary>
    [Guid("5F1C3649-2FEF-48D3-8884-9ADB22E6812B")]
    [ProgId("ReportEngineCommon.ViewAccountsLinkData")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class ViewAccountsLinkData
    {
        public string Title1 { get; set; }
        public string Title2 { get; set; }
        public string Title3 { get; set; }
        public string Title4 { get; set; }
        public string Title5 { get; set; }
        public string Title6 { get; set; }
        /// <summary>
        /// The generic list is the real store; COM clients never touch it directly and instead go
        /// through the methods below or the ArrayList copy.
        /// </summary>
        [ComVisible(false)]
        internal List<ViewAccountDetailLine> ViewAccountsLinkDetails { get; set; }
        /// <summary>
        /// Each read copies the current lines into a new ArrayList. Adding to or removing from that
        /// copy leaves the stored list unchanged, but the line objects are shared, so editing a
        /// line's properties through the copy does change the stored line. Example: after two
        /// AddDetailLine calls, two reads give two separate ArrayLists, each holding the same two
        /// line objects.
        /// </summary>
        public ArrayList ViewAccountsLinkDetailsArray { get { return new ArrayList(this.ViewAccountsLinkDetails.ToArray()); } }
        public ViewAccountsLinkData()
        {
            Title1 = "";
            Title2 = "";
            Title3 = "";
            Title4 = "";
            Title5 = "";
            Title6 = "";
            // Creating the list here means the methods and the copying property can use it
            // straight away without a null check, unless internal code later assigns null to the
            // property.
            ViewAccountsLinkDetails = new List<ViewAccountDetailLine>();
        }

        [ComVisible(true)]
        public void AddDetailLine(ViewAccountDetailLine detailLine)
        {
            // List.Add accepts null and duplicates, so the same line object can appear more than
            // once.
            ViewAccountsLinkDetails.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemoveDetailLine(ViewAccountDetailLine detailLine)
        {
            // ViewAccountDetailLine does not override Equals, so this matches by reference and
            // removes only the first occurrence; a line that is not in the list is ignored without
            // error.
            ViewAccountsLinkDetails.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearDetailLines()
        {
            ViewAccountsLinkDetails.Clear();
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("A23D17DD-A654-4FD7-84F9-F822CF475F51")]
    public class ViewAccountDetailLine
    {
        public string Column1 { get; set; }
        public string Column2 { get; set; }
        public string Column3 { get; set; }
        public string Column4 { get; set; }
        public string Column5 { get; set; }
        public double Credit { get; set; }
        public double Debit { get; set; }
        public ViewAccountDetailLine()
        {
            Column1 = "";
            Column2 = "";
            Column3 = "";
            Column4 = "";
            Column5 = "";
            Credit = 0;
            Debit = 0;
        }
    }

    /// <summary>
    /// Inherits ArrayList, but the lines added through AddWPRDetail go into WPRContribDetailLines,
    /// not into the inherited storage. The inherited Count, indexer and enumerator therefore report
    /// only items added through the base ArrayList methods. Example: after one AddWPRDetail call,
    /// Count is still 0 while WPRContribDetailLineArray holds one item.
    /// </summary>
    [ProgId("ReportEngineCommon.WPRContribData")]
    [Guid("0AA46163-03BF-4512-8DA7-895498224652")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class WPRContribData : ArrayList
    {
        public WPRContribData()
        {
            WPRContribDetailLines = new List<WPRContribDetailLine>();
        }

        [ComVisible(false)]
        internal List<WPRContribDetailLine> WPRContribDetailLines { get; set; }
        /// <summary>
        /// Builds a new ArrayList on each read, in the same way as ViewAccountsLinkDetailsArray, so
        /// callers should keep the result rather than read it again for every item.
        /// </summary>
        public ArrayList WPRContribDetailLineArray { get { return new ArrayList(this.WPRContribDetailLines.ToArray()); } }

        [ComVisible(true)]
        public void AddWPRDetail(WPRContribDetailLine detailLine)
        {
            WPRContribDetailLines.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemoveWPRDetail(WPRContribDetailLine detailLine)
        {
            // Removes by reference equality and only the first match; a missing line is a no-op.
            WPRContribDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearWPRDetails()
        {
            WPRContribDetailLines.Clear();
        }
    }

    [ComVisible(true)]
    [Guid("F8C1B46D-369A-49BE-9BB8-C75EF220F460")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class WPRContribDetailLine
    {
        public string EmployeeCode { get; set; }
        public string Name { get; set; }
        public string EmployeeNINumber { get; set; }
        public string EmployeeNIRate { get; set; }
        public double PensionableEarnings { get; set; }
        public double EmployerContributions { get; set; }
        public double EmployeeContributions { get; set; }
        public string ReasonForReducedPayment { get; set; }
        /// <summary>
        /// Not assigned in the constructor, so it stays at DateTime.MinValue until a caller sets
        /// it.
        /// </summary>
        public DateTime PartialPaymentDate { get; set; }
        public Boolean IsExcluded { get; set; }
        public Int32 EmployeeNo { get; set; }
        public Int32 FundNo { get; set; }
        public string PensionFundName { get; set; }

        /// <summary>
        /// Fills every string with empty text and every number with zero; PartialPaymentDate is the
        /// only property it leaves at its default value.
        /// </summary>
        public WPRContribDetailLine()
        {
            EmployeeNo = 0;
            EmployeeCode = "";
            Name = "";
            EmployeeNINumber = "";
            PensionableEarnings = 0;
            EmployeeContributions = 0;
            EmployerContributions = 0;
            ReasonForReducedPayment = "";
            EmployeeNIRate = "";
            FundNo = 0;
            IsExcluded = false;
            PensionFundName = "";
        }
    }

    /// <summary>
    /// Follows the same pattern as WPRContribData: the inherited ArrayList storage is separate from
    /// WPRLeaverDetailLines, which is reached only through the methods below and the copying
    /// property.
    /// </summary>
    [Guid("F98105A9-AC2F-40AB-B7D6-B418CC8FF39A")]
    [ProgId("ReportEngineCommon.WPRLeaverData")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class WPRLeaverData : ArrayList
    {
        public WPRLeaverData()
        {
            WPRLeaverDetailLines = new List<WPRLeaverDetailLine>();
        }

        [ComVisible(false)]
        internal List<WPRLeaverDetailLine> WPRLeaverDetailLines { get; set; }
        /// <summary>
        /// Returns a new ArrayList copy of the current leaver lines on every read.
        /// </summary>
        public ArrayList WPRLeaverDetailLineArray { get { return new ArrayList(this.WPRLeaverDetailLines.ToArray()); } }

        [ComVisible(true)]
        public void AddWPRDetail(WPRLeaverDetailLine detailLine)
        {
            WPRLeaverDetailLines.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemoveWPRDetail(WPRLeaverDetailLine detailLine)
        {
            // Removes the first line that is the same object; does nothing if the line is absent.
            WPRLeaverDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearWPRDetails()
        {
            WPRLeaverDetailLines.Clear();
        }
    }

    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("47354AE3-1A87-4B39-A5D2-60A09777FD7D")]
    public class WPRLeaverDetailLine
    {
        public Int32 EmployeeNo { get; set; }
        public string EmployeeCode { get; set; }
        public string Name { get; set; }
        public string EmployeeNINumber { get; set; }
        /// <summary>
        /// Left unset by the constructor, so it reads as DateTime.MinValue unless a caller fills
        /// it.
        /// </summary>
        public DateTime LeaverDate { get; set; }
        public string LeaverReason { get; set; }

        public WPRLeaverDetailLine()
        {
            EmployeeNo = 0;
            EmployeeCode = "";
            Name = "";
            EmployeeNINumber = "";
            LeaverReason = "";
        }
    }

    /// <summary>
    /// Uses the same split as the other containers: the year-end lines are kept in their own list,
    /// apart from the ArrayList this class inherits.
    /// </summary>
    [Guid("E677224B-36EA-4CC9-A65D-FE3B099B3C64")]
    [ProgId("ReportEngineCommon.YearEndDiscrepanciesData")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class YearEndDiscrepanciesData : ArrayList
    {
        public YearEndDiscrepanciesData()
        {
            YearEndDiscrepancyDetailLines = new List<YearEndDiscrepancyDetailLine>();
        }

        [ComVisible(false)]
        internal List<YearEndDiscrepancyDetailLine> YearEndDiscrepancyDetailLines { get; set; }
        /// <summary>
        /// Copies the current year-end lines into a new ArrayList on every read.
        /// </summary>
        public ArrayList YearEndDiscrepancyDetailLineArray { get { return new ArrayList(this.YearEndDiscrepancyDetailLines.ToArray()); } }

        [ComVisible(true)]
        public void AddYEDDetail(YearEndDiscrepancyDetailLine detailLine)
        {
            YearEndDiscrepancyDetailLines.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemoveYEDDetail(YearEndDiscrepancyDetailLine detailLine)
        {
            // Matches by reference and removes at most one entry.
            YearEndDiscrepancyDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearYEDDetails()
        {
            YearEndDiscrepancyDetailLines.Clear();
        }
    }

    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("C3F0C32B-7F3F-4C65-98C1-4BAF6D0E4224")]
    [ComVisible(true)]
    public class YearEndDiscrepancyDetailLine
    {
        public Int32 EmployeeNo { get; set; }
        /// <summary>
        /// Each total ending in TPs has a matching value ending in YTD further down, in the same
        /// order; the constructor zeroes both groups.
        /// </summary>
        public double TotalEarnings1aTPs { get; set; }
        public double TotalEarnings1bTPs { get; set; }
        public double TotalEarnings1cTPs { get; set; }
        public double TotalEarnings1dTPs { get; set; }
        public double TotalEEsNITPs { get; set; }
        public double TotalERsNITPs { get; set; }
        public double TotalNICRebateTPs { get; set; }
        public double TotalTaxPaidTPs { get; set; }
        public double TotalGrossTaxableTPs { get; set; }
        public double TotalStudentLoansTPs { get; set; }
        public double TotalTaxCreditsTPs { get; set; }
        public double Earnings1aYTD { get; set; }
        public double Earnings1bYTD { get; set; }
        public double Earnings1cYTD { get; set; }
        public double Earnings1dYTD { get; set; }
        public double EEsNIYTD { get; set; }
        public double ERsNIYTD { get; set; }
        public double NICRebateYTD { get; set; }
        public double TotalTaxPaidYTD { get; set; }
        public double TotalGrossTaxableYTD { get; set; }
        public double TotalStudentLoansYTD { get; set; }
        public double TotalTaxCreditsYTD { get; set; }
        public string NIRate { get; set; }
        public string SCONNo { get; set; }
        public string NINO { get; set; }

        /// <summary>
        /// Sets all numeric totals to zero and the three text fields to empty, so an unfilled line
        /// still has no null strings.
        /// </summary>
        public YearEndDiscrepancyDetailLine()
        {
            EmployeeNo = 0;
            TotalEarnings1aTPs = 0;
            TotalEarnings1bTPs = 0;
            TotalEarnings1cTPs = 0;
            TotalEarnings1dTPs = 0;
            TotalEEsNITPs = 0;
            TotalERsNITPs = 0;
            TotalNICRebateTPs = 0;
            TotalTaxPaidTPs = 0;
            TotalGrossTaxableTPs = 0;
            TotalStudentLoansTPs = 0;
            TotalTaxCreditsTPs = 0;
            Earnings1aYTD = 0;
            Earnings1bYTD = 0;
            Earnings1cYTD = 0;
            Earnings1dYTD = 0;
            EEsNIYTD = 0;
            ERsNIYTD = 0;
            NICRebateYTD = 0;
            TotalTaxPaidYTD = 0;
            TotalGrossTaxableYTD = 0;
            TotalStudentLoansYTD = 0;
            TotalTaxCreditsYTD = 0;
            NIRate = "";
            SCONNo = "";
            NINO = "";
        }

    }
}
