#if !PUBLISHERCORE
using Brarozo.Payroll.Components.EVC.Models;
using Brarozo.Payroll.Components.EVC.UI;
#endif
using Brarozo.Payroll.Components.PublisherCore;
using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

#if !PUBLISHERCORE
#region EVC Models

namespace Brarozo.Payroll.Components.EVC.Models
{
    using InteropInterfaces;
    using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Defines the category of a pay component.
    /// </summary>
    [ComVisible(true)]
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PayElementCategory
    {
        /// <summary>
        /// BasePay
        /// </summary>
        BasePay = 0,

        /// <summary>
        /// Expense
        /// </summary>
        Expense = 1,

        /// <summary>
        /// SPP
        /// </summary>
        Spp = 2,

        /// <summary>
        /// SAP
        /// </summary>
        Sap = 3,

        /// <summary>
        /// SPBP
        /// </summary>
        Spbp = 4,

        /// <summary>
        /// SHPP
        /// </summary>
        Shpp = 5,

        /// <summary>
        /// SSP
        /// </summary>
        Ssp = 6,

        /// <summary>
        /// SMP
        /// </summary>
        Smp = 7,

        /// <summary>
        /// SNCP
        /// </summary>
        Sncp = 8,

        /// <summary>
        /// Strike
        /// </summary>
        Strike = 9,

        /// <summary>
        /// Holiday
        /// </summary>
        Holiday = 10,

        /// <summary>
        /// Other leave
        /// </summary>
        OtherLeave = 11,

        /// <summary>
        /// Pension
        /// </summary>
        Pension = 12,

        /// <summary>
        /// Termination
        /// </summary>
        Termination = 13,

        /// <summary>
        /// Sporting testimonial
        /// </summary>
        SportingTestimonial = 14,

        /// <summary>
        /// student loan
        /// </summary>
        StudentLoan = 15,

        /// <summary>
        /// Attachment order
        /// </summary>
        AttachmentOrder = 16,

        /// <summary>
        /// Loan
        /// </summary>
        Loan = 17,

        /// <summary>
        /// Other
        /// </summary>
        Other = 18
    }

    /// <summary>
    /// Defines the pay frequency of an employee.
    /// </summary>
    [ComVisible(true)]
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PayFrequency
    {
        /// <summary>
        /// Weekly
        /// </summary>
        Weekly,

        /// <summary>
        /// Fortnightly
        /// </summary>
        Fortnightly,

        /// <summary>
        /// Lunar
        /// </summary>
        Lunar,

        /// <summary>
        /// Monthly
        /// </summary>
        Monthly,

        /// <summary>
        /// Quarterly
        /// </summary>
        Quarterly,

        /// <summary>
        /// HalfYearly
        /// </summary>
        HalfYearly,

        /// <summary>
        /// Annual
        /// </summary>
        Annual
    }

    /// <summary>
    /// Payment category
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PaymentCategory
    {
        /// <summary>
        /// BasePay
        /// </summary>
        BasePay = 0,

        /// <summary>
        /// Expense
        /// </summary>
        Expense = 1,

        /// <summary>
        /// SPP
        /// </summary>
        Spp = 2,

        /// <summary>
        /// SAP
        /// </summary>
        Sap = 3,

        /// <summary>
        /// SPBP
        /// </summary>
        Spbp = 4,

        /// <summary>
        /// SHPP
        /// </summary>
        Shpp = 5,

        /// <summary>
        /// SSP
        /// </summary>
        Ssp = 6,

        /// <summary>
        /// SMP
        /// </summary>
        Smp = 7,

        /// <summary>
        /// SNCP
        /// </summary>
        Sncp = 8,

        /// <summary>
        /// Strike
        /// </summary>
        Strike = 9,

        /// <summary>
        /// Holiday
        /// </summary>
        Holiday = 10,

        /// <summary>
        /// Other leave
        /// </summary>
        OtherLeave = 11,

        /// <summary>
        /// Pension
        /// </summary>
        Pension = 12,

        /// <summary>
        /// Termination
        /// </summary>
        Termination = 13,

        /// <summary>
        /// Sporting testimonial
        /// </summary>
        SportingTestimonial = 14,

        /// <summary>
        /// Other
        /// </summary>
        Other = 15
    }

    /// <summary>
    /// Defines the SubmissionMode enum.
    /// </summary>
    [ComVisible(true)]
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SubmissionMode
    {
        /// <summary>
        /// Development - Live SIXBA end-point
        /// </summary>
        DevLive,

        /// <summary>
        /// Development - Test HMRC end-point
        /// </summary>
        DevTest,

        /// <summary>
        /// Development - Live HMRC end-point
        /// </summary>
        Live,

        /// <summary>
        /// No submission
        /// </summary>
        None
    }

    /// <summary>
    /// Declared as IUnknown-only, so COM clients call through vtable slots in declaration order.
    /// Reordering, inserting or removing members, or changing the Guid, makes already-compiled
    /// clients call the wrong slot. New members go at the end. There is no IDispatch on this
    /// interface, so callers must bind early against it.
    /// </summary>
    [ComVisible(true)]
    [Guid("8B6FB3A3-4D19-4C25-8B6A-5300DE083B1E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEVCPayPeriodPayment
    {
        Currency Currency { get; set; }
        /// <summary>
        /// A default DateTime reaches COM as 1899-12-30, the same instant as
        /// StandardValue.VB6DateTimeMin.
        /// </summary>
        DateTime PayDate { get; set; }
        /// <summary>
        /// PayFrequency has no explicit values, so COM clients see its declaration positions
        /// (Weekly = 0 through Annual = 6). Inserting a member shifts every later value. With
        /// StringEnumConverter the JSON carries the member name, so renaming a member changes the
        /// payload.
        /// </summary>
        PayFrequency PayFrequency { get; set; }
    }

    /// <summary>
    /// Not derived from IEVCPayPeriodPayment; it repeats the same three members. An object exposing
    /// one interface therefore cannot be passed where the other is expected. The same vtable-order
    /// rule applies, with PayPeriods as the fourth slot.
    /// </summary>
    [ComVisible(true)]
    [Guid("1F916FD5-82DC-4739-9439-11BD65506FD6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEVCPayPeriodPaymentSAR
    {
        Currency Currency { get; set; }
        DateTime PayDate { get; set; }
        PayFrequency PayFrequency { get; set; }
        List<EVCEmployeePayPeriodSAR> PayPeriods { get; set; }
    }

    /// <summary>
    /// COM does not carry .NET interface inheritance into this vtable. Members of
    /// IEVCSubmissionItem are reached by querying for that interface, not through the slots
    /// declared here.
    /// </summary>
    [ComVisible(true)]
    [Guid("7F8A36AC-9FD5-4A52-BAB8-68CBD9784FF8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEVCEmployeeYearToDate : InteropInterfaces.IEVCSubmissionItem, ICacheableItem, ICacheChildItem
    {
        Guid Id { get; set; }
        String EmployerId { get; set; }
        string EmployeeId { get; set; }
        string DataVersion { get; set; }
        string PayrollProductVersion { get; set; }
        int TaxYear { get; set; }
        DateTime PayDate { get; set; }

        /// <summary>
        /// Each decimal member below crosses COM as CURRENCY: a 64-bit integer scaled by 10,000.
        /// For example, 1234.56 travels as 12,345,600. Only four decimal places survive. The range
        /// is -922,337,203,685,477.5808 to 922,337,203,685,477.5807, the same bounds as
        /// StandardValue.VB6CurrencyMinValue and VB6CurrencyMaxValue. A decimal outside that range
        /// fails with an overflow when marshalled rather than being clamped. The MarshalAs pair
        /// must stay on both get and set, or each direction falls back to DECIMAL, which changes
        /// the vtable signature.
        /// </summary>
        decimal TotalGrossEarnings { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal TotalTaxableEarnings { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal SickPay { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal PensionPay { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal TerminationPay { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal TaxPaid { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal NiPaid { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal NetPay { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal StudentLoanPaid { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal PensionContributions { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
    }

    /// <summary>
    /// Each optional value appears twice. A nullable member is hidden from COM, and a non-nullable
    /// "Com" twin is exposed. Nullable&lt;T&gt; is generic and cannot be exported to COM, so COM
    /// clients only ever see the twins.
    /// </summary>
    [ComVisible(true)]
    [Guid("E8B3DF35-F0BA-4EF8-BDAD-32D4998B9551")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEVCEmploymentInformation
    {
        DateTime StartDate { get; set; }

        /// <summary>
        /// Hidden from COM because DateTime? is a generic type. Removing ComVisible(false) makes
        /// the interface fail to export. Only .NET callers see null here.
        /// </summary>
        [ComVisible(false)]
        DateTime? LeaveDate { get; set; }

        /// <summary>
        /// COM-side twin of LeaveDate. It cannot be null, so a COM caller can only express "no
        /// leave date" with some date value. An unset DateTime arrives as 1899-12-30.
        /// </summary>
        DateTime LeaveDateCom { get; set; }

        [ComVisible(false)]
        DateTime? MostRecentHireDate { get; set; }

        /// <summary>
        /// Same pairing as LeaveDate/LeaveDateCom, for MostRecentHireDate.
        /// </summary>
        DateTime MostRecentHireDateCom { get; set; }

        String JobTitle { get; set; }

        String EmploymentType { get; set; }

        /// <summary>
        /// Hidden from COM for the same Nullable&lt;T&gt; reason; BasePayRateDescriptionCom is the
        /// COM-visible twin.
        /// </summary>
        [ComVisible(false)]
        BasePayRateDescription? BasePayRateDescription { get; set; }

        /// <summary>
        /// decimal? cannot cross COM, so BasePayRateCom below carries the rate for COM callers.
        /// </summary>
        [ComVisible(false)]
        decimal? BasePayRate { get; set; }

        BasePayRateDescription BasePayRateDescriptionCom { get; set; }

        /// <summary>
        /// Marshalled as CURRENCY, with the same four-place precision and range as the year-to-date
        /// amounts. The hidden BasePayRate has no such limit on the .NET side.
        /// </summary>
        decimal BasePayRateCom { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        // Methods
        bool IsValid();
    }

    /// <summary>
    /// Carries only EmployerId and WROptIn, two of the members IEVCEmployer also declares. This is
    /// a separate interface, not a base of IEVCEmployer.
    /// </summary>
    [ComVisible(true)]
    [Guid("A1B5203C-105C-41B0-AE45-88F8DD12B706")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEVCEmployerOptIn : PublisherCore.ISubmissionItem
    {
        string EmployerId { get; set; }
        bool WROptIn { get; set; }
    }

}

namespace Brarozo.Payroll.Components.EVC.Models.InteropInterfaces
{
    using Newtonsoft.Json.Linq;
    using System;

    /// <summary>
    /// IUnknown-only, so slot order is declaration order, including the SetIsChanged method between
    /// the property groups. Licence and CustomerName follow that method, and new members go after
    /// CustomerName. ISubmissionItem.IsChanged has no setter, so SetIsChanged is the one member
    /// here that takes a change flag.
    /// </summary>
    [ComVisible(true)]
    [Guid("10b3437f-bb4e-4943-beba-f72eecb84e6a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEVCEmployer : PublisherCore.ISubmissionItem
    {
        // Properties
        string EmployerId { get; set; }
        string ProductNumber { get; set; }
        string Name { get; set; }
        string TaxReference { get; set; }
        string Address1 { get; set; }
        string Address2 { get; set; }
        string Address3 { get; set; }
        string Address4 { get; set; }
        string PostCode { get; set; }
        bool WROptIn { get; set; }
        int NoOfActiveEmployeesInTaxYearCom { get; set; }
        int EmployeeCount { get; set; }
        DateTime WROptInChangedDate { get; set; }
        string DataVersion { get; set; }
        string PayrollProductVersion { get; set; }

        // Methods
        void SetIsChanged(bool changed);

        // Properties
        string Licence { get; set; }
        string CustomerName { get; set; }
    }

}

#endregion

namespace Brarozo.Payroll.Components.EVC.UI
{
    /// <summary>
    /// All four controller interfaces are IUnknown-only, with the same fixed-order, fixed-Guid rule
    /// as the model interfaces. Their optional parameters are exported as COM optional arguments,
    /// so a client that omits one gets the default written here.
    /// </summary>
    [ComVisible(true)]
    [Guid("A4E7CA67-AE67-47AC-A9CC-37A37B02691F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEVCEmployeeDeleteController
    {
        EVCEmployeeDeleteController This { get; }
        /// <summary>
        /// Omitting mode selects SubmissionMode.DevLive, not Live or None. showDialog and nonModal
        /// both default to false.
        /// </summary>
        void Initialize(SubmissionMode mode = SubmissionMode.DevLive, bool showDialog = false, bool nonModal = false);
        DialogResult ShowDialog(EVCEmployee employee);
        string[] Errors { get; }
        bool HasError { get; }
        bool LoadAlternateConfiguration(string alternateConfigurationId, SubmissionMode mode);
        EVCEmployer Employer { get; }
        void ShowErrors(bool showIfNoErrorsFound = false);
        void ShowHelpLink(string url = null);
    }

    [ComVisible(true)]
    [Guid("CB511DE5-ED82-418C-AE19-1A8FAF6A8D3C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEVCEmployeeSARController
    {
        EVCEmployeeSARController This { get; }
        /// <summary>
        /// Unlike the other controllers, this Initialize has no defaults, so every caller must pass
        /// mode, showDialog and nonModal explicitly.
        /// </summary>
        void Initialize(SubmissionMode mode, bool showDialog, bool nonModal);
        DialogResult ShowDialog(EVCEmployeeSAR employee);
        string[] Errors { get; }
        bool HasError { get; }
        bool LoadAlternateConfiguration(string alternateConfigurationId, SubmissionMode mode);
        EVCEmployer Employer { get; }
        void ShowErrors(bool showIfNoErrorsFound = false);
        void ShowHelpLink(string url = null);
    }

    [ComVisible(true)]
    [Guid("AD553010-4EAC-40FF-9372-E304145E6B1D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEVCManagementController
    {
        EVCManagementController This { get; }
        /// <summary>
        /// Same defaults as the delete controller: DevLive, no dialog, modal.
        /// </summary>
        void Initialize(SubmissionMode mode = SubmissionMode.DevLive, bool showDialog = false, bool nonModal = false);
        DialogResult ShowDialog(Object vb6Caller = null);
        DialogResult ShowOptInDialog(EVCEmployer employer);
        EVCEmployer AddEmployer(EVCEmployer employer = null);
        List<EVCEmployer> AddEmployers(List<EVCEmployer> employers);
        DialogResult SendSubmission(Object vb6Caller = null);

        string[] Errors { get; }
        bool HasError { get; }
        EVCEmployer Employer { get; }
        bool LoadAlternateConfiguration(string alternateConfigurationId, SubmissionMode mode);
        void ShowErrors(bool showIfNoErrorsFound = false);
        void ShowHelpLink(string url = null);
    }

    [ComVisible(true)]
    [Guid("63AAA59C-EC2A-420B-9F3A-E96DF99E89B7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEVCPublisherController
    {
        EVCPublisherController This { get; }
        /// <summary>
        /// showDialogs defaults to true here, while the other controllers default showDialog to
        /// false. Callers moving between controllers must not rely on the same default.
        /// </summary>
        void Initialize(SubmissionMode mode = SubmissionMode.DevLive, bool showDialogs = true, bool nonModal = false);
        
        string[] Errors { get; }
        bool HasError { get; }
        EVCEmployer Employer { get; }
        int EmployeeCount { get; }
        bool LoadAlternateConfiguration(string alternateConfigurationId, SubmissionMode mode);
        
        void AddEmployee(IEVCEmployee employee);
        void AddEmployees(IEnumerable<IEVCEmployee> employees);

        void AddEmployeePayPeriod(IEVCEmployeePayPeriod employeePayPeriod);
        void AddEmployeePayPeriods(IEnumerable<IEVCEmployeePayPeriod> payPeriods);

        void AddEmployeeYearToDate(IEVCEmployeeYearToDate employeeYearToDate);
        void AddEmployeeYearToDates(IEnumerable<IEVCEmployeeYearToDate> employeeYearToDates);

        DialogResult SendSubmission(Object vb6Caller = null);
        void ShowErrors(bool showIfNoErrorsFound = false);
        /// <summary>
        /// Settable after Initialize, so the value passed to Initialize is not necessarily the one
        /// in force when SendSubmission runs.
        /// </summary>
        bool ShowDialogs { get; set; }
        void ShowHelpLink(string url = null);
    }

}


#else
namespace Brarozo.Payroll.Components.PublisherCore
{
    #region Client/Remote Server interfaces [ISubmission / ISubmissionItem]

    /// <summary>
    /// ISubmissionItem
    /// </summary>
    public interface ISubmissionItem
    {
        /// <summary>
        /// Gets REST method to be used.
        /// </summary>
        /// <value>REST method</value>
        RestMethod RestMethod { get; }
        
        /// <summary>
        /// Gets a value indicating whether this instance is new.
        /// </summary>
        /// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
        bool IsNew { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is deleted.
        /// </summary>
        /// <value><c>true</c> if this instance is deleted; otherwise, <c>false</c>.</value>
        bool IsDeleted { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is changed.
        /// </summary>
        /// <value><c>true</c> if this instance is changed; otherwise, <c>false</c>.</value>
        bool IsChanged { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is pending. Independently calculated.
        /// </summary>
        /// <value><c>true</c> if this instance is pending; otherwise, <c>false</c>.</value>
        bool IsPending { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is sent. Set by the submission.
        /// </summary>
        /// <value><c>true</c> if this instance is sent; otherwise, <c>false</c>.</value>
        bool IsSent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is blocked. Either because the data is bad or because it depends on bad data - determined by the submission/submission item.
        /// </summary>
        /// <value><c>true</c> if this instance is blocked; otherwise, <c>false</c>.</value>
        bool IsBlocked { get; set; }

        /// <summary>
        /// Gets the group key, for organising items into batches by Epoch.
        /// </summary>
        /// <value>The group key.</value>
        decimal GroupKey { get; }

        /// <summary>
        /// Gets the errors.
        /// </summary>
        /// <value>The errors.</value>
        string[] Errors { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance has error.
        /// </summary>
        /// <value><c>true</c> if this instance has error; otherwise, <c>false</c>.</value>
        bool HasError { get; }
        String TypeAKA { get; }
    }

    /// <summary>
    /// ISubmissionItem which also allows an attachment
    /// </summary>
    /// <seealso cref="Brarozo.Payroll.Components.PublisherCore.ISubmissionItem" />
    public interface IFileAttachmentSubmissionItem : ISubmissionItem
    {
        /// <summary>
        /// Gets or sets the document path.
        /// </summary>
        /// <value>The document path.</value>
        string DocumentPath { get; set; }

        /// <summary>
        /// Gets or sets the user uid.
        /// </summary>
        /// <value>
        /// The user uid.
        /// </value>
        string UserUID { get; set; }

        /// <summary>
        /// Gets or sets the info.
        /// </summary>
        /// <value>The information.</value>
        Object Info { get; set; }
    }

    /// <summary>
    /// ISubmission
    /// </summary>
    public interface ISubmission
    {
        /// <summary>
        /// Gets a value indicating REST method to be used in the submission.
        /// </summary>
        RestMethod RestMethod { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is sent.
        /// </summary>
        /// <value><c>true</c> if this instance is sent; otherwise, <c>false</c>.</value>
        bool IsSent { get; }

        /// <summary>
        /// Gets the content.
        /// </summary>
        /// <value>The content.</value>
        Object Content { get; }

        /// <summary>
        /// Gets the URL.
        /// </summary>
        /// <value>The URL.</value>
        string Url { get; }

        /// <summary>
        /// Gets a value indicating whether this instance can resend.
        /// </summary>
        /// <value><c>true</c> if this instance can resend; otherwise, <c>false</c>.</value>
        bool CanResend { get; }

        /// <summary>
        /// Updates the submission item states.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>System.Boolean.</returns>
        bool UpdateItemStates(Response response);

        /// <summary>
        /// Processes the response.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <param name="publisherErrors">The publisher errors.</param>
        void ProcessResponse(Response response, IDictionary<string, string> publisherErrors);

        /// <summary>
        /// Adds a submission item.
        /// </summary>
        /// <param name="submissionItems">The submission items.</param>
        /// <param name="clear">if set to <c>true</c> [clear].</param>
        void AddSubmissionItems(IEnumerable<ISubmissionItem> submissionItems, Boolean clear = true);

        /// <summary>
        /// Gets a copy of the submission items.
        /// </summary>
        /// <returns>List&lt;ISubmissionItem&gt;.</returns>
        List<ISubmissionItem> GetSubmissionItems();
    }
    #endregion

    #region HTTP Client (Remote Server) Interfaces [IHTTPClient]

    /// <summary>
    /// Interface IHTTPClient
    /// </summary>
    public interface IHTTPClient
    {
        /// <summary>
        /// Creates the specified URL.
        /// </summary>
        /// <returns>HttpClient.</returns>
        HttpClient Create(Scheme scheme);

        /// <summary>
        /// Constructs the headers.
        /// </summary>
        /// <param name="request">The request.</param>
        void ConstructHeaders(ref HttpRequestMessage request);
    }
    #endregion

    #region Logger interfaces
    /// <summary>
    /// The category
    /// </summary>
    [Flags]
    public enum Category
    {
        /// <summary>
        /// Flag values are distinct powers of two so categories can be combined. For example,
        /// Status | Error is 20. Test membership with (value &amp; Category.Error) != 0 rather than
        /// equality. There is no zero member, so a value of 0 means no category.
        /// </summary>
        Debug = 1,
        System = 2,
        Status = 4,
        Progress = 8,
        Error = 16,
        /// <summary>
        /// All is 1 + 2 + 4 + 8 + 16 = 31. A new category needs the next power of two (32) and must
        /// be added here too, or All stops covering it.
        /// </summary>
        All = Debug | System | Status | Progress | Error
    }
    #endregion

    #region Json Converters

    #endregion

    #region Json Utilities interfaces

    /// <summary>
    /// The lowercase, underscore spelling matches the OAuth 2.0 grant_type values (password,
    /// client_credentials, refresh_token). Renaming a member changes its ToString text, so any code
    /// that sends the name as the grant type would send a different value.
    /// </summary>
    public enum GrantType
    {
        password,
        client_credentials,
        refresh_token,
        sso_token
    }

    /// <summary>
    /// The member names match the HTTP Authorization scheme names. IHTTPClient.Create takes one of
    /// these to build its client.
    /// </summary>
    public enum Scheme
    {
        Basic,
        Bearer
    }

    /// <summary>
    /// Defines the REST method.
    /// </summary>
    public enum RestMethod
    {
        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// PUT
        /// </summary>
        Put,

        /// <summary>
        /// PATCH
        /// </summary>
        Patch,

        /// <summary>
        /// POST
        /// </summary>
        Post,

        /// <summary>
        /// DELETE
        /// </summary>
        Delete,

        /// <summary>
        /// GET
        /// </summary>
        Get
    }

    #endregion
}


// Remnant of an embedded JSON.NET, left out: the Newtonsoft.Json package serves it.
#if false
#region JSON .NET Library Source

#region JSON.NET [Newtonsoft.Json]
namespace Newtonsoft.Json
{
    /// <summary>
    /// Specifies how constructors are used when initializing objects during deserialization by the <see cref="T:Newtonsoft.Json.JsonSerializer" />.
    /// </summary>
    public enum ConstructorHandling
    {
        /// <summary>
        /// First attempt to use the public default constructor, then fall back to a single public constructor with parameters.
        /// </summary>
        Default,
        /// <summary>
        /// Json.NET will use a non-public default constructor before falling back to a public one.
        /// </summary>
        AllowNonPublicDefaultConstructor
    }

    /// <summary>
    /// Specifies the format that will be used to represent a <see cref="T:System.DateTime" />.
    /// </summary>
    public enum DateFormatHandling
    {
        /// <summary>
        /// Dates are written in the ISO 8601 format, e.g. "2012-03-21T05:40Z".
        /// </summary>
        IsoDateFormat,
        /// <summary>
        /// Dates are written in the Microsoft JSON format, e.g. "\/Date(1198908717056)\/".
        /// </summary>
        MicrosoftDateFormat
    }

    /// <summary>
    /// Specifies how dates are parsed when reading JSON.
    /// </summary>
    public enum DateParseHandling
    {
        /// <summary>
        /// Date formatted strings are not parsed to a date type and are read as strings.
        /// </summary>
        None,
        /// <summary>
        /// Date formatted strings are parsed to a <see cref="T:System.DateTime" />.
        /// </summary>
        DateTime,
        /// <summary>
        /// Date formatted strings are parsed to a <see cref="T:System.DateTimeOffset" />.
        /// </summary>
        DateTimeOffset
    }

    /// <summary>
    /// Specifies how to treat the time value when converting between string and <see cref="T:System.DateTime" />.
    /// </summary>
    public enum DateTimeZoneHandling
    {
        /// <summary>
        /// Treat as local time. If the <see cref="T:System.DateTime" /> object represents a Coordinated Universal Time (UTC), it is converted to the local time.
        /// </summary>
        Local,
        /// <summary>
        /// Treat as a UTC. If the <see cref="T:System.DateTime" /> object represents a local time, it is converted to a UTC.
        /// </summary>
        Utc,
        /// <summary>
        /// Time zone information should be unspecified.
        /// </summary>
        Unspecified,
        /// <summary>
        /// Time zone information should be preserved when converting.
        /// </summary>
        RoundtripKind
    }

    /// <summary>
    /// Specifies default value handling options for the <see cref="T:Newtonsoft.Json.JsonSerializer" />.
    /// </summary>
    [Flags]
    public enum DefaultValueHandling
    {
        /// <summary>
        /// Include members where the member value is the same as the member's default value when serializing objects.
        /// Included members are written to JSON. Has no effect when deserializing.
        /// </summary>
        Include,
        /// <summary>
        /// Ignore members where the member value is the same as the member's default value when serializing objects
        /// so that is is not written to JSON.
        /// This option will ignore all default values (e.g. <c>null</c> for objects and nullable; <c>0</c> for integers,
        /// decimals and floating point numbers; and <c>false</c> for booleans). The default value ignored can be changed by
        /// <see cref="T:Newtonsoft.Json.Serialization.JsonObjectContract.DefaultValue" />.
        /// </summary>
        Ignore,
        /// <summary>
        /// Members with a default value but no JSON will be set to their default value when deserializing.
        /// </summary>
        Populate,
        /// <summary>
        /// Ignore members where the member value is the same as the member's default value when serializing objects and sets members to their default value when deserializing.
        /// </summary>
        IgnoreAndPopulate
    }

    /// <summary>
    /// Specifies float format handling options when writing special floating point numbers, e.g. <see cref="F:System.Double.NaN" />,
    /// <see cref="F:System.Double.PositiveInfinity" /> and <see cref="F:System.Double.NegativeInfinity" />) with <see cref="T:Newtonsoft.Json.JsonWriter" />.
    /// </summary>
    public enum FloatFormatHandling
    {
        /// <summary>
        /// Write special floating point numbers as strings.
        /// If the value is NaN, the string "NaN" is written, <c>Infinity</c> is written for positive infinity and <c>-Infinity</c> is written for negative infinity.
        /// </summary>
        String,
        /// <summary>
        /// Write special floating point numbers as JSON symbols.
        /// If the value is NaN, <c>NaN</c> is written, <c>Infinity</c> is written for positive infinity and <c>-Infinity</c> is written for negative infinity.
        /// These values are not JSON compliant.
        /// </summary>
        Symbol,
        /// <summary>
        /// Write special floating point numbers as the property's default value when serializing, e.g. 0.0 for <see cref="T:System.Single" /> and <see cref="T:System.Double" />. <c>null</c> for <see cref="P:Newtonsoft.Json.Linq.JValue.Value" />.
        /// </summary>
        DefaultValue
    }

    /// <summary>
    /// Specifies float parsing handling options when reading JSON.
    /// </summary>
    public enum FloatParseHandling
    {
        /// <summary>
        /// Floats are parsed to <see cref="T:System.Double" />.
        /// </summary>
        Double,
        /// <summary>
        /// Floats are parsed to <see cref="T:System.Decimal" />.
        /// </summary>
        Decimal
    }

    /// <summary>
    /// Specifies formatting options for the <see cref="T:Newtonsoft.Json.JsonTextWriter" />.
    /// </summary>
    public enum Formatting
    {
        /// <summary>
        /// No special formatting is applied. This is the default.
        /// </summary>
        None,
        /// <summary>
        /// Causes child objects to be indented according to the <see cref="P:Newtonsoft.Json.JsonTextWriter.Indentation" /> and <see cref="P:Newtonsoft.Json.JsonTextWriter.IndentChar" /> settings.
        /// </summary>
        Indented
    }

    /// <summary>
    /// Specifies how to handle when a property is encountered during deserialization but native metadata is being preserved.
    /// </summary>
    public enum MetadataPropertyHandling
    {
        /// <summary>
        /// Read metadata properties located at the start of a JSON object; other
        /// metadata properties will still be encountered during deserialization.
        /// If a metadata property is encountered after a value has been read then
        /// it will be considered an ordinary property.
        /// </summary>
        Default,
        /// <summary>
        /// Read metadata properties located at the start of a JSON object. If a metadata
        /// property is encountered after a value has been read then the reader will
        /// raise an exception.
        /// </summary>
        ReadAhead,
        /// <summary>
        /// Do not try to read native metadata properties like $type, $ref,
        /// $values and $id during deserialization.
        /// </summary>
        Ignore
    }

    /// <summary>
    /// Specifies missing member handling options for the <see cref="T:Newtonsoft.Json.JsonSerializer" />.
    /// </summary>
    public enum MissingMemberHandling
    {
        /// <summary>
        /// Ignore a missing member and do not attempt to deserialize it.
        /// </summary>
        Ignore,
        /// <summary>
        /// Throw a <see cref="T:Newtonsoft.Json.JsonSerializationException" /> when a missing member is encountered during deserialization.
        /// </summary>
        Error
    }

    /// <summary>
    /// Specifies null value handling options for the <see cref="T:Newtonsoft.Json.JsonSerializer" />.
    /// </summary>
    public enum NullValueHandling
    {
        /// <summary>
        /// Include null values when serializing and deserializing objects.
        /// </summary>
        Include,
        /// <summary>
        /// Ignore null values when serializing and deserializing objects.
        /// </summary>
        Ignore
    }

    /// <summary>
    /// Specifies how object creation is handled by the <see cref="T:Newtonsoft.Json.JsonSerializer" />.
    /// </summary>
    public enum ObjectCreationHandling
    {
        /// <summary>
        /// Reuse existing objects, create new objects when needed.
        /// </summary>
        Auto,
        /// <summary>
        /// Only reuse existing objects.
        /// </summary>
        Reuse,
        /// <summary>
        /// Always create new objects.
        /// </summary>
        Replace
    }

    /// <summary>
    /// Specifies reference loop handling options for the <see cref="T:Newtonsoft.Json.JsonSerializer" />.
    /// </summary>
    public enum ReferenceLoopHandling
    {
        /// <summary>
        /// Throw a <see cref="T:Newtonsoft.Json.JsonSerializationException" /> when a loop is encountered.
        /// </summary>
        Error,
        /// <summary>
        /// Ignore loop references and do not serialize.
        /// </summary>
        Ignore,
        /// <summary>
        /// Serialize loop references.
        /// </summary>
        Serialize
    }

    /// <summary>
    /// Specifies preserve references handling options for the <see cref="T:Newtonsoft.Json.JsonSerializer" />.
    /// </summary>
    [Flags]
    public enum PreserveReferencesHandling
    {
        /// <summary>
        /// Do not preserve references when serializing types.
        /// </summary>
        None = 0,
        /// <summary>
        /// Preserve references when serializing into a JSON object structure.
        /// </summary>
        Objects = 1,
        /// <summary>
        /// Preserve references when serializing into a JSON array structure.
        /// </summary>
        Arrays = 2,
        /// <summary>
        /// Preserve references when serializing.
        /// </summary>
        All = 3
    }

    /// <summary>
    /// Specifies how strings are escaped when writing JSON text.
    /// </summary>
    public enum StringEscapeHandling
    {
        /// <summary>
        /// Only control characters (e.g. newline) are escaped.
        /// </summary>
        Default,
        /// <summary>
        /// All non-ASCII and control characters (e.g. newline) are escaped.
        /// </summary>
        EscapeNonAscii,
        /// <summary>
        /// HTML (&lt;, &gt;, &amp;, ', ") and control characters (e.g. newline) are escaped.
        /// </summary>
        EscapeHtml
    }

    /// <summary>
    /// Indicates the method that will be used during deserialization for locating and loading assemblies.
    /// </summary>
    public enum TypeNameAssemblyFormatHandling
    {
        /// <summary>
        /// In simple mode, assemblies are specified without version, culture, or public key tokens (e.g. "MyNamespace.MyClass, MyAssembly").
        /// </summary>
        Simple,
        /// <summary>
        /// In full mode, assemblies are specified with their version, culture, and public key tokens (e.g. "MyNamespace.MyClass, MyAssembly, Version=1.0.0.0, Culture=en-US, PublicKeyToken=b77a5c561934e089").
        /// </summary>
        Full
    }

    /// <summary>
    /// Specifies type name handling options for the <see cref="T:Newtonsoft.Json.JsonSerializer" />.
    /// </summary>
    [Flags]
    public enum TypeNameHandling
    {
        /// <summary>
        /// Do not include the .NET type name when serializing types.
        /// </summary>
        None = 0,
        /// <summary>
        /// Include the .NET type name when serializing into a JSON object structure.
        /// </summary>
        Objects = 1,
        /// <summary>
        /// Include the .NET type name when serializing into a JSON array structure.
        /// </summary>
        Arrays = 2,
        /// <summary>
        /// Always include the .NET type name when serializing.
        /// </summary>
        All = 3,
        /// <summary>
        /// Include the .NET type name when the type of the object being serialized is not the same as its declared type.
        /// Note that this doesn't include the root serialized object by default. To include the root object's type name in JSON
        /// you must specify a root type object with <see cref="Overload:Newtonsoft.Json.JsonConvert.SerializeObject" />
        /// or use <see cref="T:Newtonsoft.Json.JsonSerializer" />.
        /// </summary>
        Auto = 4
    }

    /// <summary>
    /// Provides information about the items position in a JSON data structure, e.g. <see cref="P:System.IO.TextReader.LineNumber" /> and <see cref="P:System.IO.TextReader.LinePosition" />.
    /// </summary>
    internal interface IJsonLineInfo
    {
        /// <summary>
        /// Gets a value indicating whether the class can return line information.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if <see cref="P:Newtonsoft.Json.IJsonLineInfo.LineNumber" /> and <see cref="P:Newtonsoft.Json.IJsonLineInfo.LinePosition" /> can be provided; otherwise, <c>false</c>.
        /// </returns>
        bool HasLineInfo();

        /// <summary>
        /// Gets the current line number.
        /// </summary>
        /// <value>
        /// The current line number or 0 if no line information is available (for example, <see cref="M:Newtonsoft.Json.IJsonLineInfo.HasLineInfo" /> returns <c>false</c>).
        /// </value>
        int LineNumber { get; }

        /// <summary>
        /// Gets the current line position.
        /// </summary>
        /// <value>
        /// The current line position or 0 if no line information is available (for example, <see cref="M:Newtonsoft.Json.IJsonLineInfo.HasLineInfo" /> returns <c>false</c>).
        /// </value>
        int LinePosition { get; }
    }
}
#endregion

namespace Newtonsoft.Json.Serialization
{
    /// <summary>
    /// Returns the extension-data key/value pairs of object o, used when writing members that have
    /// no matching property.
    /// </summary>
    internal delegate IEnumerable<KeyValuePair<object, object>> ExtensionDataGetter(object o);

    /// <summary>
    /// Called once per unmatched JSON property with its key and value, so o can keep data it has no
    /// property for.
    /// </summary>
    internal delegate void ExtensionDataSetter(object o, string key, object value);

    /// <summary>
    /// Used by <see cref="T:Newtonsoft.Json.JsonSerializer" /> to resolver a <see cref="T:System.Type" />
    /// when deserializing interface types.
    /// </summary>
    public interface ISerializationBinder
    {
        /// <summary>
        /// When implemented, <see cref="T:Newtonsoft.Json.JsonSerializer" /> will use this method when deserializing
        /// interface types to create the object.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="typeName">Name of the type.</param>
        /// <returns>The type of the object the formatter creates a new instance of.</returns>
        Type BindToType(string assemblyName, string typeName);
        /// <summary>
        /// When implemented, <see cref="T:Newtonsoft.Json.JsonSerializer" /> will use this method when writing type names to JSON.
        /// </summary>
        /// <param name="serializedType">Type of the object.</param>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="typeName">Name of the type.</param>
        void BindToName(Type serializedType, out string assemblyName, out string typeName);
    }
}

namespace Newtonsoft.Json
{
    /// <summary>
    /// Rent may return an array longer than minimumLength, so callers must track the length they
    /// actually use. An array passed to Return must not be used afterwards.
    /// </summary>
    internal interface IArrayPool<T>
    {
        T[] Rent(int minimumLength);

        void Return(T[] array);
    }

    internal enum JsonContainerType
    {
        None,
        Object,
        Array,
        Constructor
    }

    /// <summary>
    /// OptOut serializes every public member unless it is excluded. OptIn serializes only members
    /// that are explicitly marked. Fields serializes all fields, public and private, and ignores
    /// properties.
    /// </summary>
    internal enum MemberSerialization
    {
        OptOut,
        OptIn,
        Fields
    }

    /// <summary>
    /// Default: the property may be missing or null. AllowNull: it must be present but may be null.
    /// Always: it must be present and non-null. DisallowNull: it may be missing, but if present it
    /// must not be null.
    /// </summary>
    internal enum Required
    {
        Default,
        AllowNull,
        Always,
        DisallowNull
    }
}

namespace Newtonsoft.Json.Converters
{
    /// <summary>
    /// Version is read-only, while Encoding and Standalone can be changed on an existing
    /// declaration.
    /// </summary>
    internal interface IXmlDeclaration : IXmlNode
    {
        string Version { get; }

        string Encoding { get; set; }

        string Standalone { get; set; }
    }

    /// <summary>
    /// IsEmpty reports an element with no content, which is written in short form.
    /// </summary>
    internal interface IXmlElement : IXmlNode
    {
        void SetAttributeNode(IXmlNode attribute);

        string GetPrefixOfNamespace(string namespaceUri);

        bool IsEmpty { get; }
    }
}

namespace Newtonsoft.Json.Linq
{
    /// <summary>
    /// Specifies how JSON comments are handled when loading JSON.
    /// </summary>
    public enum CommentHandling
    {
        /// <summary>
        /// Ignore comments.
        /// </summary>
        Ignore,
        /// <summary>
        /// Load comments as a <see cref="T:Newtonsoft.Json.Linq.JValue" /> that has a <see cref="F:Newtonsoft.Json.Linq.JTokenType.Comment" />.
        /// </summary>
        Load
    }

    /// <summary>
    /// Specifies how to handle when a property value is duplicated when loading JSON.
    /// </summary>
    public enum DuplicatePropertyNameHandling
    {
        /// <summary>
        /// Replace the existing value when there is a duplicate property.
        /// </summary>
        Replace,
        /// <summary>
        /// Ignore the new value when there is a duplicate property.
        /// </summary>
        Ignore,
        /// <summary>
        /// Throw a <see cref="T:System.ArgumentException" /> when there is a duplicate property.
        /// </summary>
        Error
    }

    /// <summary>
    /// Specifies how line information is handled when loading JSON.
    /// </summary>
    public enum LineInfoHandling
    {
        /// <summary>
        /// Ignore line information.
        /// </summary>
        Ignore,
        /// <summary>
        /// Load line information.
        /// </summary>
        Load
    }

    /// <summary>
    /// Specifies how null value properties are merged.
    /// </summary>
    [Flags]
    public enum MergeNullValueHandling
    {
        /// <summary>
        /// The content's null value properties will be ignored during merging.
        /// </summary>
        Ignore,
        /// <summary>
        /// The content's null value properties will be merged.
        /// </summary>
        Merge
    }

    /// <summary>
    /// Specifies how JSON arrays are merged together.
    /// </summary>
    public enum MergeArrayHandling
    {
        /// <summary>
        /// Concatenate arrays.
        /// </summary>
        Concat,
        /// <summary>
        /// Union arrays, skipping items that already exist.
        /// </summary>
        Union,
        /// <summary>
        /// Replace all array items.
        /// </summary>
        Replace,
        /// <summary>
        /// Merge array items together, matched by index.
        /// </summary>
        Merge
    }
}

namespace Newtonsoft.Json.Serialization
{
    /// <summary>
    /// Manages the creation and caching of <see cref="T:Newtonsoft.Json.Serialization.JsonContract" />s used by a <see cref="T:Newtonsoft.Json.JsonSerializer" />.
    /// </summary>
    public interface IContractResolver
    {
        /// <summary>
        /// Resolves the contract for a given type.
        /// </summary>
        /// <param name="type">The type to resolve a contract for.</param>
        /// <returns>The contract for a given type.</returns>
        JsonContract ResolveContract(Type type);
    }
}

namespace Newtonsoft.Json.Serialization
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The args are passed in the constructor's parameter order.
    /// </summary>
    internal delegate object ObjectConstructor<T>(params object[] args);

    /// <summary>
    /// Signature of the callbacks run around serialization and deserialization of object o.
    /// </summary>
    public delegate void SerializationCallback(object o, StreamingContext context);

    /// <summary>
    /// The handler receives the ErrorContext for the failure. Marking that error handled lets
    /// serialization continue; otherwise the exception propagates.
    /// </summary>
    public delegate void SerializationErrorCallback(object o, StreamingContext context, ErrorContext errorContext);

    /// <summary>
    /// Reads and writes one member on a given target object. target is the object that owns the
    /// member, not the member value.
    /// </summary>
    internal interface IValueProvider
    {
        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="target">The target to set the value on.</param>
        /// <param name="value">The value to set on the target.</param>
        void SetValue(object target, object value);

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="target">The target to get the value from.</param>
        /// <returns>The value.</returns>
        object GetValue(object target);
    }
}

namespace Newtonsoft.Json.Utilities
{
    internal delegate T Creator<T>();

    internal delegate TResult MethodCall<T, TResult>(T target, params object[] args);

    /// <summary>
    /// Overflow and Invalid are separate results, so a caller can tell well-formed text that does
    /// not fit the target type from text that is not a number at all.
    /// </summary>
    internal enum ParseResult
    {
        None,
        Success,
        Overflow,
        Invalid
    }

    /// <summary>
    /// UnderlyingCollection exposes the object being wrapped, so callers can reach the original
    /// collection instead of this non-generic view.
    /// </summary>
    internal interface IWrappedCollection : System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable
    {
        object UnderlyingCollection { get; }
    }

    /// <summary>
    /// UnderlyingDictionary exposes the wrapped dictionary in the same way for the non-generic
    /// IDictionary view.
    /// </summary>
    internal interface IWrappedDictionary : System.Collections.IDictionary, System.Collections.ICollection, System.Collections.IEnumerable
    {
        object UnderlyingDictionary { get; }
    }
}
#endregion
#endif

namespace Brarozo.Payroll.Components.PublisherCore.JsonUtilities
{
    using System.ComponentModel;

    /// <summary>
    /// Enum StandardValue
    /// </summary>
    public enum StandardValue
    {
        /// <summary>
        /// The null date LTE1900
        /// </summary>
        [DefaultValue(typeof(DateTime), "1900-01-01 00:00:00")]
        [NullRule(EvaluationRule.LessThanOrEqual)]
        NullDateLte1900,

        /// <summary>
        /// The VB6 date time min
        /// </summary>
        [DefaultValue(typeof(DateTime), "1899-12-30 00:00:00")]
        [NullRule(EvaluationRule.LessThanOrEqual)]
        VB6DateTimeMin,

        /// <summary>
        /// The VB6 currency minimum value
        /// </summary>
        [DefaultValue(typeof(decimal), "-922337203685477.5808")]
        [NullRule(EvaluationRule.LessThanOrEqual)]
        VB6CurrencyMinValue,

        /// <summary>
        /// The VB6 currency maximum value
        /// </summary>
        [DefaultValue(typeof(decimal), "922337203685477.5807")]
        [NullRule(EvaluationRule.GreaterThanOrEqual)]
        VB6CurrencyMaxValue
    }

    /// <summary>
    /// Defines the evaluation rule for whether to serialize a property.
    /// </summary>
    public enum EvaluationRule
    {
        /// <summary>
        /// Equal
        /// </summary>
        Equal,

        /// <summary>
        /// LessThan
        /// </summary>
        LessThan,

        /// <summary>
        /// LessThanOrEqual
        /// </summary>
        LessThanOrEqual,

        /// <summary>
        /// GreaterThan
        /// </summary>
        GreaterThan,

        /// <summary>
        /// GreaterThanOrEqual
        /// </summary>
        GreaterThanOrEqual,

        /// <summary>
        /// NotEqual
        /// </summary>
        NotEqual
    }
}
#endif
