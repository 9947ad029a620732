/*
 * Holds one annual income record that is serialized to JSON and exposed to COM. The rolling
 * figures are stored as nullable decimals, which COM cannot see, and each is mirrored by a ...Com
 * property that reads a missing value as zero and writes straight through to the nullable one. The
 * year-to-date figures are plain decimals marshalled to COM as Currency.
 */
using System;
using System.Runtime.InteropServices;
using EVCNewtonsoftJson = Newtonsoft.Json;

using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.EVC.Models
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("45C0E133-664C-4F16-B129-352E3485DD1A"),
        System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class EVCAnnualIncome : IEVCAnnualIncome
    {
        [EVCNewtonsoftJson.JsonProperty("annualIncomeCurrency")]
        public Currency Currency { get; set; }

        /// <summary>
        /// COM clients reach this value only through RollingGrossAnnualIncomeCom; JSON reads and
        /// writes it here under its own name.
        /// </summary>
        [ComVisible(false)]
        [EVCNewtonsoftJson.JsonProperty("rollingGrossAnnualIncome")]
        public decimal? RollingGrossAnnualIncome { get; set; }

        [ComVisible(false)]
        [EVCNewtonsoftJson.JsonProperty("rollingNetAnnualIncome")]
        public decimal? RollingNetAnnualIncome { get; set; }

        [ComVisible(false)]
        [EVCNewtonsoftJson.JsonProperty("rollingTaxableAnnualIncome")]
        public decimal? RollingTaxableAnnualIncome { get; set; }

        [EVCNewtonsoftJson.JsonProperty("ytdGrossIncome")]
        public decimal YtdGrossIncome { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [EVCNewtonsoftJson.JsonProperty("ytdNetIncome")]
        public decimal YtdNetIncome { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [EVCNewtonsoftJson.JsonProperty("ytdTaxableIncome")]
        public decimal YtdTaxableIncome { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        #region RollingSAR_Support

        /// <summary>
        /// JsonIgnore keeps each rolling figure on the wire only once, through its nullable
        /// property. A COM read cannot tell unset from zero, because null comes back as 0. Any COM
        /// write, zero included, makes the nullable value non-null, so it then serializes as a
        /// number instead of null.
        /// </summary>
        [EVCNewtonsoftJson.JsonIgnore]
        public decimal RollingGrossAnnualIncomeCom
        {
            // COM Currency is a fixed-point type with four decimal places, so decimals with finer
            // precision do not cross the boundary unchanged.
            [return: MarshalAs(UnmanagedType.Currency)]
            get => RollingGrossAnnualIncome ?? decimal.Zero;
            [param: MarshalAs(UnmanagedType.Currency)]
            set => RollingGrossAnnualIncome = value;
        }

        [EVCNewtonsoftJson.JsonIgnore]
        public decimal RollingNetAnnualIncomeCom
        {
            [return: MarshalAs(UnmanagedType.Currency)]
            get => RollingNetAnnualIncome ?? decimal.Zero;
            [param: MarshalAs(UnmanagedType.Currency)]
            set => RollingNetAnnualIncome = value;
        }

        [EVCNewtonsoftJson.JsonIgnore]
        public decimal RollingTaxableAnnualIncomeCom
        {
            [return: MarshalAs(UnmanagedType.Currency)]
            get => RollingTaxableAnnualIncome ?? decimal.Zero;
            [param: MarshalAs(UnmanagedType.Currency)]
            set => RollingTaxableAnnualIncome = value;
        }

        #endregion RollingSAR_Support

        /// <summary>
        /// COM activation and Json.NET both create instances through a public parameterless
        /// constructor.
        /// </summary>
        public EVCAnnualIncome() { }
    }
}
