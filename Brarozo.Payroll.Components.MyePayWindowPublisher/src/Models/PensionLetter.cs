/*
 * Carries the data for one pension letter, exposed to COM clients through IPensionLetter and
 * serialized as a report. The employer name, tax district and tax reference are read live from the
 * Employer given at construction. Every other field is set by the caller. The three Fill methods
 * let a caller pass address parts one by one; each stores the result as a single formatted string.
 * No opt-in attribute is present, so Newtonsoft serializes every public property under its default
 * rules, while the private employer field stays out.
 */
using System;
using System.Runtime.InteropServices;

using Brarozo.Payroll.Components.PublisherCore;
using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;

using Newtonsoft.Json;

using Newtonsoft.Json.Converters;

using static Brarozo.Payroll.Components.PublisherCore.JsonUtilities.StandardValue;
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    using InteropInterfaces;

    /// <summary>
    /// The fixed Guid is the COM class identity, so changing it breaks registered clients.
    /// ClassInterfaceType.None means COM callers reach members only through IPensionLetter, so any
    /// new member meant for COM must also be added there.
    /// </summary>
    [ComVisible(true)]
    [Guid("99B2470C-5013-41AD-9BBF-27CE9BBA8224")]
    [ClassInterface(ClassInterfaceType.None)]
    public class PensionLetter :
        MEPWReport, IPensionLetter
    {
        /// <summary>
        /// This is the only link to the employer, and it backs the read-only EmployerName, TaxDist
        /// and TaxRef properties. It is stored without a null check, so a null employer fails only
        /// when one of those properties is read.
        /// </summary>
        private readonly Employer employer;

        public PensionLetter(Employer employer)
        {
            this.employer = employer;
        }

        public int                         Letter                              { get; set; }
        
        /// <summary>
        /// Employer Information
        /// </summary>
        public string                      EmployerName                        => employer.Name;
        /// <summary>
        /// Unlike the other employer fields, the address is a plain string held on the letter. It
        /// is normally filled through FillEmployerAddress, not taken from the employer object.
        /// </summary>
        public string                      EmployerAddress                     { get; set; }
        public string                      TaxDist                             => employer.TaxDist;
        public string                      TaxRef                              => employer.TaxRef;
        public string                      EmployerContactName                 { get; set; }
        public string                      EmployerContactTelephone            { get; set; }
        public string                      EmployerContactEmailAddress         { get; set; }
        public string                      EmployerContactSignatory            { get; set; }
        /// <summary>
        /// The JsonNullConverter with NullDateLte1900 is applied the same way to every DateTime in
        /// this class, so any new date field should carry the same attribute to serialize
        /// consistently.
        /// </summary>
        [JsonConverter(typeof(JsonNullConverter<DateTime>), NullDateLte1900)]
        public DateTime                    StagingDate                         { get; set; }

        /// <summary>
        /// Employee Information
        /// </summary>
        public string                      EeRef                               { get; set; }
        /// <summary>
        /// The worker status, frequency and indicator fields are passed through as integer codes,
        /// with no range checks here.
        /// </summary>
        public int                         EmployeeWorkerStatus                { get; set; }
        public string                      Title                               { get; set; }
        public string                      Initials                            { get; set; }
        public string                      FirstName                           { get; set; }
        public string                      LastName                            { get; set; }
        public string                      Address                             { get; set; }
        public int                         Frequency                           { get; set; }
        public int                         EmployeePensionContributionIndicator{ get; set; }
        /// <summary>
        /// The Currency marshalling makes each decimal cross COM as the OLE CURRENCY type. That
        /// type is a fixed-point value with four decimal places, so a decimal with more places or
        /// beyond its range cannot cross intact.
        /// </summary>
        public decimal                     EmployeePensionContribution         { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public int                         EmployerPensionContributionIndicator{ get; set; }
        public decimal                     EmployerPensionContribution         { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public int                         EmployeeTaxReliefIndicator          { get; set; }
        [JsonConverter(typeof(JsonNullConverter<DateTime>), NullDateLte1900)]
        public DateTime                    EmployeeOptinDate                   { get; set; }
        [JsonConverter(typeof(JsonNullConverter<DateTime>), NullDateLte1900)]
        public DateTime                    EmployeeDeferralDate                { get; set; }
        [JsonConverter(typeof(JsonNullConverter<DateTime>), NullDateLte1900)]
        public DateTime                    EmployeeAutomaticEnrolmentDate      { get; set; }
        [JsonConverter(typeof(JsonNullConverter<DateTime>), NullDateLte1900)]
        public DateTime                    EmployeeJoinDate                    { get; set; }

        /// <summary>
        /// Pension Scheme
        /// </summary>
        public string                      PensionName                         { get; set; }
        public string                      PensionAddress                      { get; set; }
        public string                      PensionContactTelephone             { get; set; }
        public string                      PensionEmail                        { get; set; }
        public string                      PensionWebsite                      { get; set; }
        public string                      PensionContactPortalAddress         { get; set; }
        /// <summary>
        /// The threshold and trigger amounts are stored as given for each pay period. Nothing here
        /// derives the weekly, fortnightly, four-weekly or monthly figures from the annual one, so
        /// the caller must keep them consistent.
        /// </summary>
        public decimal                     LowerEarningsThresholdAnnual        { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public decimal                     UpperEarningsThresholdAnnual        { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public decimal                     LowerEarningsThresholdWeekly        { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public decimal                     LowerEarningsThresholdFortnightly   { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public decimal                     LowerEarningsThreshold4Weekly       { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public decimal                     LowerEarningsThresholdMonthly       { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public decimal                     AutomaticEnrolmentTriggerWeekly     { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public decimal                     AutomaticEnrolmentTriggerFortnightly{ [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public decimal                     AutomaticEnrolmentTrigger4Weekly    { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public decimal                     AutomaticEnrolmentTriggerMonthly    { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        public decimal                     AutomaticEnrolmentTriggerAnnual     { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// Every part defaults to an empty string, so a COM or late-bound caller can omit any
        /// trailing parts. The parts go into a fresh Address, and its ToString(true, false) output
        /// replaces Address entirely, discarding any earlier value.
        /// </summary>
        public void FillAddress(
              string line1     = ""
            , string line2     = ""
            , string line3     = ""
            , string townCity  = ""
            , string county    = ""
            , string postCode  = ""
            , string country   = ""
        )
        {
            Address = new Address().Fill(line1, line2, line3, townCity, county, postCode, country).ToString(true, false);
        }

        /// <summary>
        /// This works the same way as FillAddress but writes EmployerAddress. The employer's own
        /// Address object is not used here, unlike PayslipsRun, which formats the employer's
        /// address.
        /// </summary>
        public void FillEmployerAddress(
              string line1     = ""
            , string line2     = ""
            , string line3     = ""
            , string townCity  = ""
            , string county    = ""
            , string postCode  = ""
            , string country   = ""
        )
        {
            EmployerAddress = new Address().Fill(line1, line2, line3, townCity, county, postCode, country).ToString(true, false);
        }

        /// <summary>
        /// This works the same way as FillAddress but writes PensionAddress.
        /// </summary>
        public void FillPensionAddress(
              string line1 = ""
            , string line2 = ""
            , string line3 = ""
            , string townCity = ""
            , string county = ""
            , string postCode = ""
            , string country = ""
        )
        {
            PensionAddress = new Address().Fill(line1, line2, line3, townCity, county, postCode, country).ToString(true, false);
        }

        /// <summary>
        /// The explicit implementation exposes the unqualified HasError through IPensionLetter,
        /// because COM clients see only the interface.
        /// </summary>
        bool IPensionLetter.HasError => HasError;
    }
}
