using System;
using System.Runtime.InteropServices;
using Brarozo.Payroll.Components.EVC.Models.Properties;
using Newtonsoft.Json;


namespace Brarozo.Payroll.Components.EVC.Models
{
    /// <summary>
    /// Represents an individual component request.
    /// </summary>
    [ComVisible(true)]
    [Guid("19096304-B6C8-454E-8473-02E3D9591B36")]
    [ClassInterface(ClassInterfaceType.None)]
    public class EVCEmployeeYearToDate : EVCSubmissionItem, IEVCEmployeeYearToDate
    {
        /// <summary>
        /// The unique identity of an object formatted as a hyphenated guid.
        /// </summary>
        [JsonProperty("id")]
        public Guid Id { get; set; } = Guid.Empty;

        /// <summary>
        /// Retrieves the data structure version of the data sent to EVC.
        /// </summary>
        [JsonProperty("dataVersion")]
        public string DataVersion { get; set; }

        /// <summary>
        /// Retrieves the payroll product used to generate year to dates.
        /// </summary>
        [JsonProperty("payrollProduct")]
        public string PayrollProduct => Settings.Default.PayrollProduct;

        /// <summary>
        /// Set per record, whereas PayrollProduct always comes from settings.
        /// </summary>
        [JsonProperty(PropertyName = "payrollProductVersion")]
        public string PayrollProductVersion { get; set; }

        /// <summary>
        /// The HMRC unique ID of the employer.
        /// </summary>
        [JsonProperty("employerID")]
        public string EmployerId { get; set; }

        /// <summary>
        /// A unique ID given to each employee by the payroll product and consistent across renamings of product.
        /// </summary>
        [JsonProperty("employeeIDFromProduct")]
        public string EmployeeId { get; set; }

        /// <summary>
        /// Serialized as an integer exactly as set. No range check is made here.
        /// </summary>
        [JsonProperty("taxYear")]
        public int TaxYear { get; set; }

        /// <summary>
        /// The date of the most recent pay day of the period.
        /// </summary>
        [JsonProperty("payrollDate")]
        public DateTime PayDate { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// Gross pay + taxable benefits - non taxable pay (salary sacrifice) - pre-tax pension contributions.
        /// </summary>
        [JsonProperty("totalGrossEarnings")]
        public decimal TotalGrossEarnings { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// Gross pay + whatever taxable benefits are processed by the software /HMRC supported benefits.
        /// </summary>
        [JsonProperty("totalTaxableEarnings")]
        public decimal TotalTaxableEarnings { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// Total of sick pay earnings.
        /// </summary>
        [JsonProperty("sickPay")]
        public decimal SickPay { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// Total of pension pay earnings.
        /// </summary>
        [JsonProperty("pensionPay")]
        public decimal PensionPay { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// Total of lump sum termination earnings.
        /// </summary>
        [JsonProperty("terminationPay")]
        public decimal TerminationPay { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// Includes all tax paid but not including fines or penalties.
        /// </summary>
        [JsonProperty("taxPaid")]
        public decimal TaxPaid { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// Includes all class 1 NI.
        /// </summary>
        [JsonProperty("niPaid")]
        public decimal NiPaid { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// Gross pay + taxable benefits - non taxable contributions - pre-tax pension contributions + mileage - all deductions after NI & Tax + non taxable mileage.
        /// </summary>
        [JsonProperty("netPay")]
        public decimal NetPay { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// The employee’s statutory student loan deduction.
        /// </summary>
        [JsonProperty("studentLoanPaid")]
        public decimal StudentLoanPaid { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// Totalled to give value for NIC computation but not for deduction from net pay.
        /// </summary>
        [JsonProperty("pensionContributions")]
        public decimal PensionContributions { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
    }
}
