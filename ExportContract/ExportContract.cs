/*
 * Declares the System.AddIn contracts that the host and the export add-ins exchange for a pension
 * contribution and enrolment export. Header and detail records describe the employer and its
 * members. Post, check-status and retrieve operations return response contracts that carry a
 * status, messages and results. Every interface derives from IContract so that its instances can
 * cross the add-in isolation boundary, and collections use IListContract for the same reason.
 * Progress, messages and produced files are published back through IEventAggregatorContract.
 */
using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;

namespace ExportContract
{
    /// <summary>
    /// Starts at 1, so failed = 1, partial = 2 and success = 3; a default value of 0 matches none
    /// of the names.
    /// </summary>
    public enum eResponseStatus { failed = 1, partial, success }

    /// <summary>
    /// Values run fatal 0, error 1, warning 2, info 3.
    /// </summary>
    public enum LogType { fatal, error, warning, info }

    /// <summary>
    /// off is 0, so it is the default for both LogMethod and AuditMethod.
    /// </summary>
    public enum LogMethodType { off, fileOnly, publish, fileAndPublish }

    /// <summary>
    /// Also starts at 1: live = 1, test = 2, dev = 3 and fileOnly = 4, so 0 is none of them.
    /// </summary>
    public enum ModeType { live = 1, test, dev, fileOnly }

    /// <summary>
    /// The contract between the host's ExportHVA view and the add-ins' ExportAddInView.
    /// </summary>
    [AddInContract]
    public interface IExportContract : IContract
    {
        /// <summary>
        /// Readable and writable from either side of the boundary, as a flag for cancelling a run
        /// in progress.
        /// </summary>
        bool IsCancellationRequested { get; set; }
        IHeaderContract Header { get; set; }
        /// <summary>
        /// Detail records cross as IListContract, because ordinary generic lists are not contracts
        /// and can't pass the isolation boundary.
        /// </summary>
        IListContract<IDetailContract> DetailList { get; set; }
        IEventAggregatorContract EventAggregator { get; set; }
        /// <summary>
        /// Post results are kept as a list, while the status check and each retrieve operation have
        /// one response property each.
        /// </summary>
        IListContract<IPostOrCheckResponseContract> PostDataResponses { get; set; }
        IPostOrCheckResponseContract CheckStatusResponse { get; set; }
        IRetrieveUpdateContributionsResponseContract RetrieveUpdateContributionsResponse { get; set; }
        IRetrieveMemberEnrolmentResponseContract RetrieveMemberEnrolmentResponse { get; set; }
        IConfigurationContract Configuration { get; set; }
        void AddDetail(IDetailContract detail);
        /// <summary>
        /// Credentials are passed with each call, although IWebConfigurationContract also carries a
        /// Username and Password.
        /// </summary>
        void PostUpdateContributionsData(string username, string password);
        void GetUpdateContributionsResponse(string username, string password);
        void PostMemberEnrolmentData(string username, string password);
        void GetMemberEnrolmentResponse(string username, string password);
        void PostLeavingWorkersData(string username, string password);
        void CheckProcessingStatus(string url, string username, string password);
        void SetInitialSettings();
    }

    public interface IEventAggregatorContract : IContract
    {
        /// <summary>
        /// One call carries the text, a percentage, cancelling and completed flags, and an
        /// increment.
        /// </summary>
        void PublishProgress(string message, int percent, bool cancelling, bool completed, int increment);
        void PublishMessage(IMessageContract message);
        /// <summary>
        /// The file travels as a string rather than as an XML object, since only contracts and
        /// serializable values cross the boundary.
        /// </summary>
        void PublishFile(string xDoc);
        void ClearAllSubscriptions();
    }

    public interface IConfigurationContract : IContract
    {
        ModeType Mode { get; set; }
        LogType LogLevel { get; set; }
        LogMethodType LogMethod { get; set; }
        LogMethodType AuditMethod { get; set; }
        bool ValidationEnabled { get; set; }
        /// <summary>
        /// The nested settings groups are contracts themselves so that they can cross the boundary
        /// as well.
        /// </summary>
        IWebConfigurationContract Web { get; set; }
        IFileNameAndLocationConfigurationContract FileNameAndLocations { get; set; }
    }

    public interface IWebConfigurationContract : IContract
    {
        int RequestTimeoutInSeconds { get; set; }
        int MaxBytesPerPostFile { get; set; }
        string Username { get; set; }
        string Password { get; set; }
        string URL { get; set; }
        string ProductName { get; set; }
        string ProductVersion { get; set; }
        string CompanyNo { get; set; }
        string CompanyName { get; set; }
        DateTime FromDate { get; set; }
        DateTime ToDate { get; set; }
        bool IgnoreCertificateErrors { get; set; }
    }

    public interface IFileNameAndLocationConfigurationContract : IContract
    {
        string FileOutputLocation { get; set; }
        string LogLocation { get; set; }
        string XsdFolder { get; set; }
        string DatabaseConnectionString { get; set; }
    }

    public interface IHeaderContract : IContract
    {
        IEmployerContract Employer { get; set; }
        IPaymentSourceContract PaymentSource { get; set; }
        IFrequencyContract Frequency { get; set; }
        IScheduleAndBulkUpdateDetailsContract ScheduleAndBulkUpdateDetails { get; set; }
        IPensionRefFieldsContract PensionRefDetails { get; set; }
    }

    public interface IEmployerContract : IContract
    {
        string NESTEmployerReferenceNumber { get; set; }
    }

    public interface IPaymentSourceContract : IContract
    {
        string PaymentSourceName { get; set; }
    }

    public interface IFrequencyContract : IContract
    {
        string PaymentFrequency { get; set; }
    }

    public interface IScheduleAndBulkUpdateDetailsContract : IContract
    {
        DateTime EarningsPeriodStartDate { get; set; }
        DateTime EarningsPeriodEndDate { get; set; }
        DateTime DueDate { get; set; }
        bool BulkUpdateToNoContributionDueFlag { get; set; }
        /// <summary>
        /// A nullable twin with a leading underscore sits beside the plain bool, so "never set" can
        /// be told apart from false. IMemberContract and IOptOutDetailsContract repeat this
        /// pattern.
        /// </summary>
        bool? _bulkUpdateToNoContributionDueFlag { get; set; }
    }

    public interface IPensionRefFieldsContract : IContract
    {
        string UniqueIdOrERCode { get; set; }
        string SchemeRef { get; set; }
        string CategoryOrSchemeCode { get; set; }
        string WorkerGroup { get; set; }
        string PayGroupOrPayCode { get; set; }
    }

    public interface IDetailContract : IContract
    {
        IMemberContract Member { get; set; }
        IScheduleContract Schedule { get; set; }
        IContributionReasonsRelatedFieldsContract ContributionReasonsRelatedFields { get; set; }
    }

    public interface IMemberContract : IContract
    {
        string UniqueRecordIdentifier { get; set; }
        string Surname { get; set; }
        string NINumber { get; set; }
        string AlternativeUniqueId { get; set; }
        string Title { get; set; }
        string Forename { get; set; }
        string Middlename { get; set; }
        string WorkEmailAddress { get; set; }
        string PersonalEmailAddress { get; set; }
        string Gender { get; set; }
        string EnrolmentType { get; set; }
        string PayFrequency { get; set; }
        string MaritalStatus { get; set; }
        string Telephone { get; set; }
        /// <summary>
        /// These dates are not nullable, so a date that was never set reads as DateTime.MinValue.
        /// </summary>
        DateTime DateOfBirth { get; set; }
        DateTime StartDate { get; set; }
        DateTime AEDate { get; set; }
        DateTime CompanyLeaveDate { get; set; }
        DateTime CompanyStartDate { get; set; }
        DateTime JoinDate { get; set; }
        DateTime OptInDate { get; set; }
        DateTime PayDate { get; set; }
        DateTime PostponementDate { get; set; }
        bool IsNINumberUnavailable { get; set; }
        bool IsMemberAnOverseasNationalAwaitingAnNINumber { get; set; }
        bool InformationAboutWorkerEnrolmentReceived { get; set; }
        bool WorksOutsideUK { get; set; }
        bool MemberOfQualifyingScheme { get; set; }
        bool SalaryExchange { get; set; }
        bool? _isNINumberUnavailable { get; set; }
        bool? _isMemberAnOverseasNationalAwaitingAnNINumber { get; set; }
        bool? _informationAboutWorkerEnrolmentReceived { get; set; }
        /// <summary>
        /// Money and percentages are doubles, with separate fields for regular amounts and regular
        /// percentages.
        /// </summary>
        double CurrentAnnualSalary { get; set; }
        double EmployeeContribRegularAmount { get; set; }
        double EmployerContribRegularAmount { get; set; }
        double EmployeeContribRegularPercent { get; set; }
        double EmployerContribRegularPercent { get; set; }
        double PensionableAnnualSalary { get; set; }
        int WorkerStatus { get; set; }
        IAddressContract Address { get; set; }
        IGroupContract Group { get; set; }
        IPaymentSourceContract PaymentSource { get; set; }
        IPensionRefFieldsContract PensionRefDetails { get; set; }
    }

    public interface IAddressContract : IContract
    {
        string AddressLine1 { get; set; }
        string AddressLine2 { get; set; }
        string TownOrCity { get; set; }
        string County { get; set; }
        string PostCode { get; set; }
        string CountryName { get; set; }
    }

    public interface IGroupContract : IContract
    {
        string NewOrSecondGroupName { get; set; }
        string GroupName { get; set; }
        DateTime GroupChangeEffectiveDate { get; set; }
    }

    /// <summary>
    /// The member's earnings and contributions for one pay period.
    /// </summary>
    public interface IScheduleContract : IContract
    {
        double PensionableEarnings { get; set; }
        double EmployerContribution { get; set; }
        double MemberContribution { get; set; }
        double GrossEarnings { get; set; }
        double QualifyingEarnings { get; set; }
        int PayPeriod { get; set; }
    }

    public interface IContributionReasonsRelatedFieldsContract : IContract
    {
        int Reason { get; set; }
        DateTime ContributionReasonEffectiveDate { get; set; }
        IMemberEarningsForFamilyLeaveContract MemberEarningsForFamilyLeave { get; set; }
        IPaymentSourceContract NewPaymentSource { get; set; }
        IGroupContract Group { get; set; }
        INewOrSecondGroupContributionsContract NewOrSecondGroupContributions { get; set; }
        IOptOutDetailsContract OptOutDetails { get; set; }
        ISecondEnrolmentContributionsContract SecondEnrolmentContributions { get; set; }
    }

    public interface IMemberEarningsForFamilyLeaveContract : IContract
    {
        double EmployeeEarningsFamilyLeave { get; set; }
    }

    public interface INewOrSecondGroupContributionsContract : IContract
    {
        double PensionableEarnings { get; set; }
        double EmployerContribution { get; set; }
        double MemberContribution { get; set; }
    }

    public interface ISecondEnrolmentContributionsContract : IContract
    {
        double PensionableEarnings { get; set; }
        double EmployerContribution { get; set; }
        double MemberContribution { get; set; }
    }

    public interface IOptOutDetailsContract : IContract
    {
        string OptOutReferenceNumber { get; set; }
        bool OptOutNoticeReceivedInTime { get; set; }
        bool? _optOutNoticeReceivedInTime { get; set; }
        DateTime ContributionsCeasedDate { get; set; }
        DateTime OptOutDate { get; set; }
    }

    public interface IMessageContract : IContract
    {
        LogType Severity { get; set; }
        string Description { get; set; }
        string Detail { get; set; }
        string UniqueRecordIdentifier { get; set; }
        string EmployeeName { get; set; }
        string Field { get; set; }
        string Data { get; set; }
    }

    /// <summary>
    /// The base of every response: a status code, an acknowledgement ID, a status and a list of
    /// messages. The three kinds below extend it.
    /// </summary>
    public interface IResponseContract : IContract
    {
        int StatusCode { get; set; }
        string AcknowledgementID { get; set; }
        eResponseStatus Status { get; set; }
        IListContract<IMessageContract> Messages { get; set; }
    }

    /// <summary>
    /// One type serves both post results and status checks, as PostDataResponses and
    /// CheckStatusResponse show.
    /// </summary>
    public interface IPostOrCheckResponseContract : IResponseContract
    {
        string Location { get; set; }
        DateTime ExpectedCompletionTime { get; set; }
    }

    /// <summary>
    /// Update-contributions retrieval returns the employees as detail records, plus amount and
    /// count totals.
    /// </summary>
    public interface IRetrieveUpdateContributionsResponseContract : IResponseContract
    {
        IListContract<IDetailContract> SuccessfulEmployees { get; set; }
        IAmountAndCountsContract AmountAndCounts { get; set; }
    }

    /// <summary>
    /// Member-enrolment retrieval returns a header and a success record count.
    /// </summary>
    public interface IRetrieveMemberEnrolmentResponseContract : IResponseContract
    {
        IHeaderContract Header { get; set; }
        ISuccessContract Success { get; set; }
    }

    public interface IAmountAndCountsContract : IContract
    {
        double AmountForCorrectedMembers { get; set; }
        double TotalAmountPayable { get; set; }
        double CountOfPendingMembers { get; set; }
    }

    public interface ISuccessContract : IContract
    {
        int SuccessRecordCount { get; set; }
    }
}
