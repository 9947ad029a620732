/*
 * Holds a report row for one employee as public fields: identity and tax code as strings, and
 * running amounts as doubles. It also carries four repeated groups suffixed 1 to 4, each made of
 * an NIRate string and six doubles. The caller sets every field directly; nothing here computes or
 * checks them.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("7B7494E8-4A5B-422B-9033-2E3199D0360E")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class EYFPSReportDetailLine
    {
        /// <summary>
        /// TaxYear is an integer here, while BACSPaymentSchedules keeps its tax year as a string,
        /// so comparing the two needs a conversion.
        /// </summary>
        public int TaxYear;
        public string EmployeeCode;
        public string Surname;
        public string Forename1;
        public string Forename2;
        public string TaxCode;
        public double TaxableGross;
        public double TaxPaid;
        public double StudentLoan;
        public double PostgraduateLoan;
        public double SMP;
        public double SAP;
        public double SPP;
        public double ShPP;
        public double SPBP;
        public double GrossPension;
        public double NetPension;
        public double BenefitsTaxed;
        public double AnnualPension;
        public double Class1ANICs;
        /// <summary>
        /// Group 1 of four identically shaped sets, so code reading all four needs matching
        /// handling for each suffix. A group the caller never fills stays at a null NIRate and zero
        /// amounts.
        /// </summary>
        public string NIRate1;
        public double NIableGross1;
        public double Employees1;
        public double Employers1;
        public double AtLEL1;
        public double LELtoPT1;
        public double PTtoUEL1;
        public string NIRate2;
        public double NIableGross2;
        public double Employees2;
        public double Employers2;
        public double AtLEL2;
        public double LELtoPT2;
        public double PTtoUEL2;
        public string NIRate3;
        public double NIableGross3;
        public double Employees3;
        public double Employers3;
        public double AtLEL3;
        public double LELtoPT3;
        public double PTtoUEL3;
        public string NIRate4;
        public double NIableGross4;
        public double Employees4;
        public double Employers4;
        public double AtLEL4;
        public double LELtoPT4;
        public double PTtoUEL4;

        /// <summary>
        /// Leaves every string null and every double at zero, unlike the property-based rows that
        /// start their strings at "". COM readers must allow for null text here.
        /// </summary>
        public EYFPSReportDetailLine() { }
    }
}
