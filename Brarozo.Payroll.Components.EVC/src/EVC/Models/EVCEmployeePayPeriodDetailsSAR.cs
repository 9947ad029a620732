/*
 * A COM-visible set of pay-period details that adds earnings, deduction and allowance amounts, all
 * nullable decimals. Each is serialized under its own JSON name, which differs from some property
 * names. Each is marshalled to COM clients as a CURRENCY value.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.EVC.Models
{
    [ComVisible(true)]
    [Guid("617EB446-2872-44E4-965B-3CDEB1961712")]
    [ClassInterface(ClassInterfaceType.None)]
    public class EVCEmployeePayPeriodDetailsSAR : EVCEmployeePayPeriodDetails, IEVCEmployeePayPeriodDetailsSAR
    {

        public EVCEmployeePayPeriodDetailsSAR() { }


        /// <summary>
        /// The JSON name adds a "payoutPeriod" prefix that the property name lacks.
        /// </summary>
        [JsonProperty("payoutPeriodGrossFixedEarnings")]
        public decimal? GrossFixedEarnings
        {
            // Marshals the decimal to and from COM as the CURRENCY type on both get and set.
            [return: MarshalAs(UnmanagedType.Currency)] get;
            [param: MarshalAs(UnmanagedType.Currency)] set;
        }

        [JsonProperty("payoutPeriodGrossVariableEarnings")]
        public decimal? GrossVariableEarnings
        {
            [return: MarshalAs(UnmanagedType.Currency)] get;
            [param: MarshalAs(UnmanagedType.Currency)] set;
        }

        [JsonProperty("payoutPeriodTotalDeductions")]
        public decimal? TotalDeductions
        {
            [return: MarshalAs(UnmanagedType.Currency)] get;
            [param: MarshalAs(UnmanagedType.Currency)] set;
        }

        [JsonProperty("studentLoanDeduction")]
        public decimal? StudentLoanDeduction
        {
            [return: MarshalAs(UnmanagedType.Currency)] get;
            [param: MarshalAs(UnmanagedType.Currency)] set;
        }

        [JsonProperty("pensionDeduction")]
        public decimal? PensionDeduction
        {
            [return: MarshalAs(UnmanagedType.Currency)] get;
            [param: MarshalAs(UnmanagedType.Currency)] set;
        }

        [JsonProperty("reimbursementsAllowances")]
        public decimal? ReimbursementsAllowances
        {
            [return: MarshalAs(UnmanagedType.Currency)] get;
            [param: MarshalAs(UnmanagedType.Currency)] set;
        }
    }
}
