/*
 * Defines the JSON shape of a single Modulr payment and a COM-visible Payment subtype that adds
 * display-only fields. Fields marked JsonIgnore stay out of the request body.
 */
using Brarozo.Payroll.Components.ModulrPublisher.Models.InteropInterfaces;
using Brarozo.Payroll.Components.PublisherCore;
using Newtonsoft.Json;
using System;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class ModulrPayment : SubmissionItem
    {
        public void SetPaymentDate(DateTime paymentDate) => this.PaymentDate = paymentDate;

        /// <summary>
        /// Starts as an empty destination, so Payment's getters can read its fields without a null
        /// check on Destination itself.
        /// </summary>
        [JsonProperty("destination")]
        public IModulrDestinationAccount Destination { get; set; } = new ModulrDestinationAccount();

        [JsonProperty("currency")]
        public string Currency { get; set; } = "GBP";

        [JsonProperty("sourceAccountId")]
        public string SourceAccountId { get; set; }

        [JsonProperty("amount")]
        public decimal Amount
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Currency)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Currency)]
            set;
        }

        [JsonProperty("reference")]
        public string Reference { get; set; }

        /// <summary>
        /// Nullable, so a payment with no date can be serialized without one. SetPaymentDate is the
        /// method form of setting it.
        /// </summary>
        [JsonProperty("paymentDate")]
        public DateTime? PaymentDate { get; set; }

        [JsonProperty("createdDate")]
        public DateTime CreatedDate { get; set; }

        [JsonProperty("id")]
        public string ExternalReference { get; set; }

        [JsonProperty("status")]
        public string PaymentStatus { get; set; }

        [JsonProperty("approvalStatus")]
        public string ApprovalStatus { get; set; }

        [JsonProperty("WeekNo")]
        public int WeekNo { get; set; }

        [JsonProperty("MonthNo")]
        public int MonthNo { get; set; }

        [JsonProperty("Year")]
        public int Year { get; set; }

        [JsonProperty("EmployeeID")]
        public int EmployeeID { get; set; }

        [JsonProperty("Forename")]
        public string Forename { get; set; }

        [JsonProperty("Surname")]
        public string Surname { get; set; }

        [JsonIgnore]
        public string Provider
        {
            get { return "Modulr"; }
        }
    }

    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.Guid("B4772580-D233-4791-B1F7-4F86062326AA")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Payment : ModulrPayment, IPayment
    {

        [JsonIgnore()]
        public string DestinationAccountNumber { get => this.Destination.AccountNumber; }

        /// <summary>
        /// Inserts dashes only when the sort code is exactly six characters, for example "123456"
        /// becomes "12-34-56". Other lengths come back unchanged, and a null sort code makes
        /// Regex.Replace throw.
        /// </summary>
        [JsonIgnore()]
        public string DestinationSortCode { get => System.Text.RegularExpressions.Regex.Replace(this.Destination.SortCode, @"^(..)(..)(..)$", "$1-$2-$3"); }

        [JsonIgnore()]
        public bool Displayed { get; set; }

        [JsonIgnore()]
        public string SubmittedSourceAccountIDAndName { get; set; }

        [JsonIgnore()]
        public string InitialSourceAccountIDAndName { get; set; }

        [JsonIgnore()]
        public string EmployeeCode { get; set; }

        /// <summary>
        /// Exposes the base HasError through the interface without adding a public member.
        /// </summary>
        bool IPayment.HasError { get => this.HasError; }
    }
}
