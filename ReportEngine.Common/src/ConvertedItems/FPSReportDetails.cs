/*
 * Collects FPS report detail lines for COM clients. FPSReportDetails holds a LateReason text and
 * an internal list of FPSReportDetailLine rows, each a set of public fields with period and
 * year-to-date tax, NI and loan figures for one employee. Rows go in through AddFPSDetail and come
 * out through FPSReportDetailLineArray.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("D622C349-6776-4E78-91C1-961356C3ED56")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("ReportEngineCommon.FPSReportDetails")]
    public class FPSReportDetails : ArrayList
    {
        public string LateReason;

        /// <summary>
        /// Rows added through AddFPSDetail live in this list, apart from the ArrayList contents the
        /// class inherits, so the base Count and indexer do not see them.
        /// </summary>
        [ComVisible(false)]
        internal List<FPSReportDetailLine> FPSReportDetailLines { get; set; }

        public FPSReportDetails()
        {
            FPSReportDetailLines = new List<FPSReportDetailLine>();
        }

        public ArrayList FPSReportDetailLineArray
        {
            // Each read copies the list into a new ArrayList that holds the same row objects.
            get { return new ArrayList(FPSReportDetailLines.ToArray()); }
        }

        [ComVisible(true)]
        public void AddFPSDetail(FPSReportDetailLine detailLine)
        {
            FPSReportDetailLines.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemoveFPSDetail(FPSReportDetailLine detailLine)
        {
            FPSReportDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearFPSDetails()
        {
            FPSReportDetailLines.Clear();
        }
    }

    [Guid("4B8C2A4E-220E-4EC3-BC03-ED2268EF8D67")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class FPSReportDetailLine
    {
        /// <summary>
        /// These are fields rather than properties, and no constructor sets them, so a new line
        /// starts with null strings and zero numbers.
        /// </summary>
        public int TaxYear;
        public string Period;
        public string PayFrequency;
        public int EmployeeNo;
        public string EmployeeCode;
        public string Surname;
        public string Forename1;
        public string Forename2;
        public string Initials;
        public string EmpStatus;
        public double TaxPaid;
        public double TaxPaidYTD;
        public double StudentLoan;
        public double StudentLoanYTD;
        public double EmployeeNI;
        public double EmployeeNIYTD;
        public double EmployerNI;
        public double EmployerNIYTD;
        public double UGLoanTP;
        public double UGLoanYTD;
        public double PGLoanTP;
        public double PGLoanYTD;
    }
}
