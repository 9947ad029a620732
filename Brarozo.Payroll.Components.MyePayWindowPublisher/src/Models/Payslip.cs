/*
 * Holds one employee's payslip for a pay run as a model that COM clients fill in through IPayslip
 * and that Newtonsoft.Json serializes. Several values are computed from stored fields:
 * PayrollRunID packs Year, Frequency and Period into one integer, PAYEMonth and RunDate are worked
 * out from PayDate, and GroupKey joins the run ID with PublishDate. Line items are added through
 * AddAdjustment, AddRate and AddRateFactor, each of which appends a fresh Block to Blocks and then
 * fills it. Most decimal amounts start at -922337000000000m and use JsonNullDecimalConverter,
 * while the NetPay, NI, taxable pay and Tax figures start at zero and have no converter.
 */
using Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces;
using Brarozo.Payroll.Components.PublisherCore;
using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach these
    /// members only through the interfaces the class implements, such as IPayslip. The fixed Guid
    /// is the COM class identity and has to stay the same for existing registrations to keep
    /// resolving.
    /// </summary>
    [ComVisible(true)]
    [Guid("183A61A9-BB53-4204-859F-2AE042986319")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Payslip : MEPWReport, IPayslip
    {
        public Payslip()
        {
            // Blocks starts empty so that AddBlock and the Add* helpers work on a new instance
            // without extra setup.
            Blocks = new List<Block>();
        }

        /// <summary>
        /// Year takes the top digits, Frequency the next two and Period the last two. For example,
        /// Year 2020, Frequency 12 and Period 3 give 20201203. A Frequency or Period of 100 or more
        /// carries into the digits above it.
        /// </summary>
        public int PayrollRunID => Year * 10000 + Frequency * 100 + Period;

        public int PAYEMonth
        {
            get
            {
                // PayDate's month is shifted back three places so that counting starts at month 4.
                // A day before the 6th still counts toward the previous month. Month 4 day 6 gives
                // 1, month 4 day 5 gives 0 and wraps to 12, and month 1 day 3 gives -3 and wraps
                // to 9, so the result is always between 1 and 12.
                var md = PayDate.Month - 3;
                if (PayDate.Day < 6) md--;
                if (md < 1) md += 12;
                return md;
            }
        }

        /// <summary>
        /// Frequency feeds both PayrollRunID and RunDate. RunDate divides by it, so it must not be
        /// zero.
        /// </summary>
        public int Frequency { get; set; } = 1;

        /// <summary>
        /// In JSON this value is read and written under the name "PYear", not "Year".
        /// </summary>
        [JsonProperty("PYear")]
        public int Year { get; set; } = 2020;

        public int Period { get; set; } = 1;

        /// <summary>
        /// The default value and the converter are built from the same StandardValue member, so
        /// change both together if either one changes.
        /// </summary>
        [JsonConverter(typeof(JsonNullConverter<DateTime>), StandardValue.NullDateLte1900)]
        public DateTime PayDate { get; set; } = EnumHelper.GetValue<DateTime>(StandardValue.NullDateLte1900);

        public DateTime RunDate
        {
            get
            {
                // A frequency above 12 means periods are counted in weeks out of 52. A frequency
                // of 12 or less means they are counted in months out of 12.
                var isWeekly = Frequency > 12;
                var periodCount = Period - 1;
                // This is integer division, so the remainder is dropped. Frequency 26 gives 2
                // weeks per period, 4 gives 3 months, 24 gives 2 weeks, and any frequency above 52
                // gives 0, which makes every period land on the tax year start.
                var interval = ((isWeekly) ? 52 : 12) / Frequency;
                // The offset is measured from the TaxYearStart of PayDate, so RunDate moves
                // whenever PayDate moves. For example, Frequency 52 and Period 3 give the start
                // plus 2 weeks, and Frequency 12 and Period 1 give the start itself.
                return (isWeekly) ? PayDate.TaxYearStart().AddWeeks(periodCount * interval) : PayDate.TaxYearStart().AddMonths(periodCount * interval);
            }
        }

        /// <summary>
        /// This property and each decimal after it up to HolPayTP share the same pattern. They
        /// start at -922337000000000m, use JsonNullDecimalConverter, and are marshalled to COM as
        /// the OLE CURRENCY type, a fixed-point value with four decimal places.
        /// </summary>
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal Standard_Hours { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal CISMaterial { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal CISPayment { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal SCTax { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal CISVAT { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal B01TotalYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal B01Total { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal B02TotalYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal B02Total { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal EmployeeNIRebateYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal EmployerNIRebateYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal EmployeeNIRebateTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal EmployerNIRebateTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal PensionableYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal PensionableTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal EmployeePensionYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal EmployerPensionYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal EmployeePensionTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal EmployerPensionTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal EmployeeMinContribYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal EmployerMinContribYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal EmployeeMinContribTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal EmployerMinContribTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal SSPTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal SSPYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal OtherStatTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal OtherStatYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal AVCsYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal AVCsTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal LoanBalances { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal AnnualSalary { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal TaxablePayBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal TaxBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal EmployeeReductionTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal EmployeeReductionYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal PrevP45PayBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal PrevP45TaxBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal HolAccumDaysBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal HolDaysTakenBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal HolAccumPayBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal HolPayTakenBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal HolDaysPABF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal HolDaysAccrueTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal HolDaysTakenTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal HolPayAccrueTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public decimal HolPayTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        /// <summary>
        /// PublishDate is set when the object is constructed, and it feeds GroupKey through
        /// PublishDateKey unless a caller overwrites it.
        /// </summary>
        public DateTime PublishDate { get; set; } = DateTime.Now;

        public bool CIS { get; set; }

        public string EeRef { get; set; }

        public string Title { get; set; }

        public string Initials { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Address { get; set; }

        public string NINumber { get; set; }

        public string NILetter { get; set; }

        /// <summary>
        /// This bool and the int properties marked with JsonNullConverter are read and written
        /// through that converter, unlike CIS and Week1, which use default serialization.
        /// </summary>
        [JsonConverter(typeof(JsonNullConverter<bool>))]
        public bool ContractedOut { get; set; }

        public string CISTradingName { get; set; }

        public string CISPartnershipName { get; set; }

        public string CISUTR { get; set; }

        public string CISPartnershipUTR { get; set; }

        public bool Week1 { get; set; }

        public string TaxCode { get; set; }

        [JsonConverter(typeof(JsonNullConverter<int>))]
        public int PayMethodID { get; set; }

        public string BranchName { get; set; }

        public string CostCentreName { get; set; }

        public string DeptName { get; set; }

        public string RunGroupName { get; set; }

        public string PayGradeName { get; set; }

        public string Note { get; set; }

        [JsonConverter(typeof(JsonNullConverter<int>))]
        public int SCStatus { get; set; }

        public string SCVerificationRefNumber { get; set; }

        /// <summary>
        /// From here to NIEarningsTP the decimals have no converter and start at zero, not at the
        /// value used by the group above. They are still marshalled as CURRENCY.
        /// </summary>
        public decimal NetPayYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        public decimal NetPayTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        public decimal NIablePayYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        public decimal NIablePayTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        public decimal EmployeeNIYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        public decimal EmployerNIYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        public decimal EmployeeNITP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        public decimal EmployerNITP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        public decimal TaxablePayTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        public decimal Tax { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [JsonConverter(typeof(JsonNullConverter<int>))]
        public int AdvancedPeriods { get; set; }

        public decimal NIEarningsYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        public decimal NIEarningsTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        public string HolFreq { get; set; }

        /// <summary>
        /// The setter is public. If Blocks is replaced with null, for example by JSON holding null,
        /// then AddBlock and every Add* helper throw NullReferenceException.
        /// </summary>
        public List<Block> Blocks { get; set; }

        /// <summary>
        /// The key is not serialized. Its integer part is PayrollRunID and its fraction is the
        /// publish date, for example 20201203 plus 0.yyyyMMdd. The fraction is always below 1, so
        /// keys from different runs never overlap, and the same run published on different days
        /// gets different keys.
        /// </summary>
        [JsonIgnore]
        public override decimal GroupKey { get => PayrollRunID + PublishDateKey; }

        private decimal PublishDateKey
        {
            // The format adds a leading point, so the eight date digits become a fraction. Parsing
            // with InvariantCulture makes the point read as the decimal separator whatever the
            // current culture is.
            get => decimal.Parse(PublishDate.ToString(".yyyyMMdd"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The block is added as given. Nothing checks for null or for a block that is already in
        /// the list.
        /// </summary>
        public void AddBlock(Block block)
        {
            Blocks.Add(block);
        }

        /// <summary>
        /// Each call adds one new block and passes every argument on to its FillAdjustment. AddRate
        /// and AddRateFactor follow the same pattern with their own fill methods.
        /// </summary>
        public void AddAdjustment(bool isPayment, string description, [MarshalAs(UnmanagedType.Currency)] decimal valueTP, [MarshalAs(UnmanagedType.Currency)] decimal valueYTD)
        {
            NewBlock().FillAdjustment(isPayment, description, valueTP, valueYTD);
        }

        public void AddRate(bool isPayment, string description, [MarshalAs(UnmanagedType.Currency)] decimal rate, [MarshalAs(UnmanagedType.Currency)] decimal hours, [MarshalAs(UnmanagedType.Currency)] decimal valueTP, [MarshalAs(UnmanagedType.Currency)] decimal valueYTD)
        {
            NewBlock().FillRate(isPayment, description, rate, hours, valueTP, valueYTD);
        }

        /// <summary>
        /// When a caller leaves them out, valueTP and valueYTD are zero and rateDecimalPlaces is 3.
        /// All of these are passed on unchanged to FillRateFactor.
        /// </summary>
        public void AddRateFactor(bool isPayment, string description, [MarshalAs(UnmanagedType.Currency)] decimal hours, [MarshalAs(UnmanagedType.Currency)] decimal valueTP = decimal.Zero, [MarshalAs(UnmanagedType.Currency)] decimal valueYTD = decimal.Zero, int rateDecimalPlaces = 3)
        {
            NewBlock().FillRateFactor(isPayment, description, hours, valueTP, valueYTD, rateDecimalPlaces);
        }

        /// <summary>
        /// The address parts are combined into a single string through Address.ToString(true,
        /// false), and that string replaces any earlier Address. Any part that is left out is
        /// passed as an empty string.
        /// </summary>
        public void FillAddress(string line1 = "", string line2 = "", string line3 = "", string townCity = "", string county = "", string postCode = "", string country = "")
        {
            Address = new Address().Fill(line1: line1,
                                         line2: line2,
                                         line3: line3,
                                         townCity: townCity,
                                         county: county,
                                         postCode: postCode,
                                         country: country).ToString(true, false);
        }

        /// <summary>
        /// The block is added to Blocks before any Fill method runs. If a Fill call throws, the
        /// partly filled block stays in the list.
        /// </summary>
        private Block NewBlock()
        {
            var block = new Block();
            AddBlock(block);
            return block;
        }

        /// <summary>
        /// The explicit interface member lets COM callers read the HasError property, which is not
        /// declared in this class, through IPayslip.
        /// </summary>
        bool IPayslip.HasError => HasError;
    }
}
