/*
 * Holds one employee's year-end P60 figures for COM clients and JSON, plus P60sRun, which batches
 * such reports for one employer. Each P60 reads the employer's name, address and tax references
 * from a shared Employer object whenever those properties are read. The caller sets the employee
 * details and amounts through properties, FillAddress and AddNI. AddNI fills up to four numbered
 * NI slots in order, one category per call. P60sRun takes its Year from the reports it holds and
 * serializes only its marked members, with the reports under P60s.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Brarozo.Payroll.Components.PublisherCore;
using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;
using Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients see no generated class interface and reach these
    /// members only through IP60 or other implemented interfaces.
    /// </summary>
    [ComVisible(true)]
    [Guid("C983848B-D434-41D1-A4A9-A334B2889B9D"), ClassInterface(ClassInterfaceType.None)]
    public class P60 : MEPWReport, IP60
    {
        /// <summary>
        /// Not copied: every employer-derived property dereferences this on each read, so it must
        /// be non-null before serialization or any of those getters run.
        /// </summary>
        private readonly Employer employer;

        /// <summary>
        /// Also serves as GroupKey, so changing it after construction changes how this report is
        /// grouped.
        /// </summary>
        public int Year { get; set; } = 2020;

        /// <summary>
        /// This and the other Currency-marshalled amounts cross to COM as OLE CURRENCY, an 8-byte
        /// fixed-point value with four decimal places. The large negative default here lies inside
        /// that range. These JSON-converted amounts start at it rather than zero, unlike the plain
        /// amounts further down.
        /// </summary>
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal ExpatForeignTax { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal ForeignTaxOffset { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal TaxCredits { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal NIHoliday { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        /// <summary>
        /// Numbered NI slot amounts: suffix 1 to 4 matches NICategory1 to NICategory4. AddNI
        /// overwrites a slot's six amounts together. A slot never filled keeps the large negative
        /// default.
        /// </summary>
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal ToET1 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal ETtoUEL1 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal EeCont1 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal ToET2 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal ETtoUEL2 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal EeCont2 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal ToET3 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal ETtoUEL3 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal EeCont3 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal ToET4 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal ETtoUEL4 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal EeCont4 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal ToLEL1 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal LELtoET1 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal UAPtoUEL1 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal ToLEL2 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal LELtoET2 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal UAPtoUEL2 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal ToLEL3 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal LELtoET3 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal UAPtoUEL3 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal ToLEL4 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal LELtoET4 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;
        [JsonConverter(typeof(JsonNullDecimalConverter))]
        public Decimal UAPtoUEL4 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; } = -922337000000000m;

        /// <summary>
        /// The employer is only stored; nothing is read from it until an employer-derived property
        /// is accessed.
        /// </summary>
        public P60(Employer employer)
        {
            this.employer = employer;
        }
        /// <summary>
        /// Read live, so edits to the Employer after this report is built show up in the report.
        /// </summary>
        public string EmployerName { get { return employer.Name; } }

        /// <summary>
        /// Excluded from JSON; exposes Year as a decimal for the base type's grouping.
        /// </summary>
        [JsonIgnore]
        public override decimal GroupKey { get { return Year; } }
        /// <summary>
        /// Same address formatting call as FillAddress, so employer and employee addresses come out
        /// in the same layout.
        /// </summary>
        [JsonProperty]
        public String EmployerAddress { get { return employer.Address.ToString(true, false); } }
        [JsonProperty]
        public String TaxDistCode { get { return employer.TaxDistCode; } }
        [JsonProperty]
        public String TaxRef { get { return employer.TaxRef; } }
        public string EeRef { get; set; }
        public string Title { get; set; }
        public string Initials { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string NINumber { get; set; }
        public string NILetter { get; set; }
        public string Address { get; set; }
        public String TaxCode { get; set; }

        /// <summary>
        /// These amounts default to zero and have no JSON converter, unlike the NI and tax-credit
        /// amounts above.
        /// </summary>
        public Decimal SSP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public Decimal SMP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public Decimal SPP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public Decimal SAP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public Decimal SPBP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public Decimal SNCP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public Decimal PreviousPay { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public Decimal PreviousTax { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public Decimal ThisPay { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public Decimal ThisTax { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public Decimal StudentLoanDeductions { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public Decimal PostgraduateLoanDeductions { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        /// <summary>
        /// A null category marks its slot as free for AddNI. Setting one directly therefore makes
        /// AddNI skip that slot.
        /// </summary>
        public String NICategory1 { get; set; }
        public String NICategory2 { get; set; }
        public String NICategory3 { get; set; }
        public String NICategory4 { get; set; }

        public Decimal ASPP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        public bool Replacement { get; set; }

        /// <summary>
        /// Kept out of JSON; counts AddNI calls rather than filled slots.
        /// </summary>
        [JsonIgnore]
        public int NICount { get; set; } = 0;

        /// <summary>
        /// Each part defaults to empty, so callers may pass only the lines they have. The parts are
        /// built into an Address and flattened at once to the stored string, so the parts
        /// themselves are not kept.
        /// </summary>
        public void FillAddress(string line1 = "", string line2 = "", string line3 = "", string townCity = "", string county = "", string postCode = "", string country = "")
        {
            Address = new Brarozo.Payroll.Components.MyePayWindowPublisher.Models.Address().Fill(line1, line2, line3, townCity, county, postCode, country).ToString(true, false);
        }
        /// <summary>
        /// Adds one NI category and its amounts to the first slot whose category is still null.
        /// Omitted amounts are stored as 0, not as the large negative property default.
        /// </summary>
        public void AddNI(
            string NICategory,
            [MarshalAs(UnmanagedType.Currency)] Decimal ToLEL = 0,
            [MarshalAs(UnmanagedType.Currency)] Decimal LELtoET = 0,
            [MarshalAs(UnmanagedType.Currency)] Decimal ToET = 0,
            [MarshalAs(UnmanagedType.Currency)] Decimal ETtoUEL = 0,
            [MarshalAs(UnmanagedType.Currency)] Decimal UAPtoUEL = 0,
            [MarshalAs(UnmanagedType.Currency)] Decimal EeCont = 0
            )
        {
            // Slots are checked strictly 1 to 4. Example: after two calls, NICategory1 and
            // NICategory2 are set, so a third call writes NICategory3 and ToLEL3 through EeCont3.
            // A null NICategory argument leaves that slot looking free, so the next call writes
            // over its amounts.
            if (NICategory1 == null)
            {
                NICategory1 = NICategory;

                ToLEL1 = ToLEL;
                LELtoET1 = LELtoET;
                ToET1 = ToET;
                ETtoUEL1 = ETtoUEL;
                UAPtoUEL1 = UAPtoUEL;
                EeCont1 = EeCont;
            }
            else if (NICategory2 == null)
            {
                NICategory2 = NICategory;

                ToLEL2 = ToLEL;
                LELtoET2 = LELtoET;
                ToET2 = ToET;
                ETtoUEL2 = ETtoUEL;
                UAPtoUEL2 = UAPtoUEL;
                EeCont2 = EeCont;
            }
            else if (NICategory3 == null)
            {
                NICategory3 = NICategory;

                ToLEL3 = ToLEL;
                LELtoET3 = LELtoET;
                ToET3 = ToET;
                ETtoUEL3 = ETtoUEL;
                UAPtoUEL3 = UAPtoUEL;
                EeCont3 = EeCont;
            }
            else if (NICategory4 == null)
            {
                NICategory4 = NICategory;

                ToLEL4 = ToLEL;
                LELtoET4 = LELtoET;
                ToET4 = ToET;
                ETtoUEL4 = ETtoUEL;
                UAPtoUEL4 = UAPtoUEL;
                EeCont4 = EeCont;
            }
            // Runs on every call, including a fifth or later one that fills no slot. NICount can
            // therefore exceed 4 while slots 1 to 4 are unchanged.
            NICount++;
        }

        /// <summary>
        /// Explicit implementation forwarding to the inherited HasError, so COM callers using IP60
        /// get the base class's value.
        /// </summary>
        bool IP60.HasError => this.HasError;
    }


    /// <summary>
    /// OptIn means Json.NET writes only the members marked [JsonProperty] below.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class P60sRun : MEPWSubmission<P60>
    {
        /// <summary>
        /// The employer and optional report list go straight to the base constructor.
        /// </summary>
        public P60sRun(Employer employer, IEnumerable<P60> p60s = null) : base(employer, p60s) { }
        /// <summary>
        /// Relative path keyed by the employer's EmployerUID; it is rebuilt on each read.
        /// </summary>
        public override string Url { get { return $"api/p60/{employer.EmployerUID}"; } }
        [JsonProperty]
        public int Year { get { return this.Max(r => r.Year); } }
        [JsonProperty]
        public String EmployerName { get { return employer.Name; } }
        [JsonProperty]
        public String EmployerAddress { get { return employer.Address.ToString(true, false); } }
        [JsonProperty]
        public String TaxDistCode { get { return employer.TaxDistCode; } }
        [JsonProperty]
        public String TaxRef { get { return employer.TaxRef; } }
        /// <summary>
        /// Serialized as an array built from the run's current contents at the moment it is read.
        /// </summary>
        [JsonProperty]
        public P60[] P60s { get { return ToArray(); } }
        public override object Content { get { return this.As<P60sRun>(); } }
    }
}
