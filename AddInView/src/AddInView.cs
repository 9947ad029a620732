#pragma warning disable 1591
namespace AddInView
{
    using System;
    using System.AddIn.Pipeline;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    ///<summary>
    /// The <see cref="ExportAddInView"/> class is the 'view' that receives the data
    /// from the host and any related information. This data can be changed
    /// and then sent back to the host, or cause the add-in to take any other actions.
    ///</summary>
    [AddInBase]
    public abstract class ExportAddInView
    {
        /// <summary>
        /// Gets or sets the header. Header is the property of ExportAddInView class.
        /// This is used to pass header information to the host.
        /// </summary>
        /// <value>Header type object</value>
        public abstract Header Header { get; set; }

        /// <summary>
        /// Gets or sets the detail collection. DetailList is the property of ExportAddInView class.
        /// This is used to pass detail information to the host.
        /// </summary>
        /// <value>IList{Detail}</value>
        public abstract IList<Detail> DetailList { get; set; }

        /// <summary>
        /// Gets or sets the configuration. Configuration is the property of ExportAddInView class.
        /// This is used to indicate how to process data to the host.
        /// </summary>
        /// <value>Configuration</value>
        public abstract Configuration Configuration { get; set; }


        /// <summary>
        /// Gets or sets the post data responses.
        /// </summary>
        /// <value>IList of PostOrCheckResponse</value>
        public abstract IList<PostOrCheckResponse> PostDataResponses { get; set; }


        /// <summary>
        /// Gets or sets the check status response.
        /// </summary>
        /// <value>PostOrCheckResponse</value>
        public abstract PostOrCheckResponse CheckStatusResponse { get; set; }

        /// <summary>
        /// Gets or sets the retrieve update contributions response.
        /// </summary>
        /// <value>RetrieveUpdateContributionsResponse</value>
        public abstract RetrieveUpdateContributionsResponse RetrieveUpdateContributionsResponse { get; set; }

        /// <summary>
        /// Gets or sets the retrieve member enrolment response.
        /// </summary>
        /// <value>RetrieveMemberEnrolmentResponse</value>
        public abstract RetrieveMemberEnrolmentResponse RetrieveMemberEnrolmentResponse { get; set; }

        /// <summary>
        /// Gets or sets the event aggregator instance.
        /// </summary>
        /// <value>The event aggregator.</value>
        public abstract IEventAggregator EventAggregator { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is cancellation requested.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is cancellation requested; otherwise, <c>false</c>.
        /// </value>
        public abstract bool IsCancellationRequested { get; set; }


        /// <summary>
        /// Adds the detail.
        /// </summary>
        /// <param name="detail">The detail.</param>
        public abstract void AddDetail(Detail detail);

        /// <summary>
        /// Checks the processing status.
        /// </summary>
        /// <param name="url">URL to call.</param>
        /// <param name="username">Username to perform web call</param>
        /// <param name="password">Password to perform web call</param>
        public abstract void CheckProcessingStatus(string url, string username, string password);

        /// <summary>
        /// Posts the update contributions data.
        /// </summary>
        /// <param name="username">Username to perform web call</param>
        /// <param name="password">Password to perform web call</param>
        public abstract void PostUpdateContributionsData(string username, string password);

        /// <summary>
        /// Gets the update contributions response.
        /// </summary>
        /// <param name="username">Username to perform web call</param>
        /// <param name="password">Password to perform web call</param>
        public abstract void GetUpdateContributionsResponse(string username, string password);

        /// <summary>
        /// Posts the member enrolment data.
        /// </summary>
        /// <param name="username">Username to perform web call</param>
        /// <param name="password">Password to perform web call</param>
        public abstract void PostMemberEnrolmentData(string username, string password);

        /// <summary>
        /// Gets the member enrolment response.
        /// </summary>
        /// <param name="username">Username to perform web call</param>
        /// <param name="password">Password to perform web call</param>
        public abstract void GetMemberEnrolmentResponse(string username, string password);

        /// <summary>
        /// Posts the leaving workers data.
        /// </summary>
        /// <param name="username">Username to perform web call</param>
        /// <param name="password">Password to perform web call</param>
        public abstract void PostLeavingWorkersData(string username, string password);

        /// <summary>
        /// Sets the initial settings.
        /// </summary>
        public abstract void SetInitialSettings();

    }

    #region Objects

    /// <summary>
    /// Event publisher
    /// </summary>
    public interface IEventAggregator
    {
        /// <summary>
        /// Publishes the progress.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="percent">The percent.</param>
        /// <param name="cancelling">if set to <c>true</c> [cancelling].</param>
        /// <param name="completed">if set to <c>true</c> [completed].</param>
        /// <param name="increment">The increment.</param>
        void PublishProgress(string message, int percent, bool cancelling, bool completed, int increment);

        /// <summary>
        /// Publishes the message.
        /// </summary>
        /// <param name="message">The message.</param>
        void PublishMessage(Message message);

        /// <summary>
        /// Publishes the file.
        /// </summary>
        /// <param name="xDoc">The x doc.</param>
        void PublishFile(string xDoc);

        /// <summary>
        /// Clears all subscriptions.
        /// </summary>
        void ClearAllSubscriptions();
    }

    /// <summary>
    /// Address class
    /// </summary>
    public abstract class Address
    {
        /// <summary>
        /// Gets or sets the two lines of address that used to validate the postcode
        /// provided in the Address Line 3
        /// </summary>
        /// <value>Address line 1</value>
        public abstract string AddressLine1 { get; set; }

        /// <summary>
        /// Gets or sets the two lines of address that used to validate the postcode
        /// provided in the Address Line 3
        /// </summary>
        /// <value>Address line 2</value>
        public abstract string AddressLine2 { get; set; }

        /// <summary>
        /// Gets or sets the town or city
        /// </summary>
        /// <value>town/city</value>
        public abstract string TownOrCity { get; set; }

        /// <summary>
        /// Gets or sets the county part of the address
        /// </summary>
        /// <value>county</value>
        public abstract string County { get; set; }

        /// <summary>
        /// Gets or sets the postcode.
        /// </summary>
        /// <value>postcode value</value>
        public abstract string PostCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the country
        /// </summary>
        /// <value>country name</value>
        public abstract string CountryName { get; set; }
    }

    /// <summary>
    /// ScheduleAndBulkUpdateDetails class
    /// </summary>
    public abstract class ScheduleAndBulkUpdateDetails
    {
        ///<summary>
        /// Gets or sets the earnings period end date.
        ///</summary>
        ///<value>The earnings period end date.</value>
        public abstract DateTime EarningsPeriodEndDate { get; set; }

        ///<summary>
        /// Gets or sets the due date.
        ///</summary>
        ///<value>The due date.</value>
        public abstract DateTime DueDate { get; set; }

        ///<summary>
        /// Gets or sets the earnings period start date.
        ///</summary>
        ///<value>The earnings period start date.</value>
        public abstract DateTime EarningsPeriodStartDate { get; set; }

        ///<summary>
        /// Gets or sets a value indicating whether [bulk update to no contribution due flag].
        ///</summary>
        ///<value>
        /// <c>true</c> if [bulk update to no contribution due flag]; otherwise, <c>false</c>.
        ///</value>
        public abstract bool BulkUpdateToNoContributionDueFlag { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether bulk update to no contribution due flag is used.
        /// </summary>
        /// <value>
        /// <c>true</c> if bulk update to no contribution due flag is not used; otherwise, <c>false</c>.
        /// </value>
        public abstract bool? _bulkUpdateToNoContributionDueFlag { get; set; }
    }

    /// <summary>
    /// Provide the total number of pending members and the total pensionable earnings/contributions relating to pending members
    /// </summary>
    public abstract class AmountAndCounts
    {
        /// <summary>
        /// Gets or sets the amount for corrected members.
        /// </summary>
        /// <value>
        /// Amount for corrected members.
        /// </value>
        public abstract double AmountForCorrectedMembers { get; set; }

        /// <summary>
        /// Gets or sets the total amount payable.
        /// </summary>
        /// <value>
        /// The total amount payable.
        /// </value>
        public abstract double TotalAmountPayable { get; set; }

        /// <summary>
        /// Gets or sets the count of pending members.
        /// </summary>
        /// <value>
        /// The count of pending members.
        /// </value>
        public abstract double CountOfPendingMembers { get; set; }
    }

    /// <summary>
    /// Success class
    /// </summary>
    public abstract class Success
    {
        ///<summary>
        /// Gets or sets the success record count.
        ///</summary>
        ///<value>The success record count.</value>
        public abstract int SuccessRecordCount { get; set; }
    }

    /// <summary>
    /// Response class
    /// </summary>
    public abstract class Response
    {
        /// <summary>
        /// Gets or sets the status code.
        /// </summary>
        /// <value>
        /// The status code.
        /// </value>
        public abstract int StatusCode { get; set; }

        /// <summary>
        /// Gets or sets the acknowledgement ID.
        /// </summary>
        /// <value>
        /// The acknowledgement ID.
        /// </value>
        public abstract string AcknowledgementID { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public abstract eResponseStatus Status { get; set; }

        ///<summary>
        /// Gets or sets the messages.
        ///</summary>
        ///<value>The messages.</value>
        public abstract IList<Message> Messages { get; set; }

    }

    /// <summary>
    /// PostOrCheckResponse class
    /// </summary>
    /// <remarks>
    /// PostOrCheckResponse derives from Response.
    /// </remarks>
    public abstract class PostOrCheckResponse : Response
    {
        /// <summary>
        /// Gets or sets the location url.
        /// </summary>
        /// <value>
        /// The location.
        /// </value>
        public abstract string Location { get; set; }

        /// <summary>
        /// Gets or sets the expected completion time.
        /// </summary>
        /// <value>
        /// The expected completion time.
        /// </value>
        public abstract DateTime ExpectedCompletionTime { get; set; }
    }

    /// <summary>
    /// RetrieveUpdateContributionsResponse class
    /// </summary>
    public abstract class RetrieveUpdateContributionsResponse : Response
    {
        /// <summary>
        /// Gets or sets the success records.
        /// </summary>
        /// <value>
        /// The success records.
        /// </value>
        public abstract IList<Detail> SuccessfulEmployees { get; set; }

        /// <summary>
        /// Gets or sets the amount and counts.
        /// </summary>
        /// <value>
        /// The amount and counts.
        /// </value>
        public abstract AmountAndCounts AmountAndCounts { get; set; }
    }

    /// <summary>
    /// RetrieveMemberEnrolmentResponse class
    /// </summary>
    public abstract class RetrieveMemberEnrolmentResponse : Response
    {
        ///<summary>
        /// Gets or sets the header.
        ///</summary>
        ///<value>The header.</value>
        public abstract Header Header { get; set; }

        ///<summary>
        /// Gets or sets the success records.
        ///</summary>
        ///<value>The success records.</value>
        public abstract Success Success { get; set; }
    }

    /// <summary>
    /// Message class
    /// </summary>
    public abstract class Message
    {
        ///<summary>
        /// Gets or sets the description.
        ///</summary>
        ///<value>The description.</value>
        public abstract string Description { get; set; }

        ///<summary>
        /// Gets or sets the detail.
        ///</summary>
        ///<value>The detail.</value>
        public abstract string Detail { get; set; }

        ///<summary>
        /// Gets or sets the severity.
        ///</summary>
        ///<value>The severity.</value>
        public abstract Configuration.LogType Severity { get; set; }

        ///<summary>
        /// Gets or sets the unique record identifier.
        ///</summary>
        ///<value>The unique record identifier.</value>
        public abstract string UniqueRecordIdentifier { get; set; }

        ///<summary>
        /// Gets or sets the name of the employee.
        ///</summary>
        ///<value>The name of the employee.</value>
        public abstract string EmployeeName { get; set; }

        ///<summary>
        /// Gets or sets the field.
        ///</summary>
        ///<value>The field.</value>
        public abstract string Field { get; set; }

        ///<summary>
        /// Gets or sets the data.
        ///</summary>
        ///<value>The data.</value>
        public abstract string Data { get; set; }
    }

    /// <summary>
    /// ContributionReasonsRelatedFields class
    /// </summary>
    public abstract class ContributionReasonsRelatedFields
    {
        ///<summary>
        /// Gets or sets the reason.
        ///</summary>
        ///<value>The reason.</value>
        public abstract int Reason { get; set; }

        ///<summary>
        /// Gets or sets the contribution reason effective date.
        ///</summary>
        ///<value>The contribution reason effective date.</value>
        public abstract DateTime ContributionReasonEffectiveDate { get; set; }

        ///<summary>
        /// Gets or sets the member earnings for family leave.
        ///</summary>
        ///<value>The member earnings for family leave.</value>
        public abstract MemberEarningsForFamilyLeave MemberEarningsForFamilyLeave { get; set; }

        ///<summary>
        /// Gets or sets the new payment source.
        ///</summary>
        ///<value>The new payment source.</value>
        public abstract PaymentSource NewPaymentSource { get; set; }

        ///<summary>
        /// Gets or sets the group.
        ///</summary>
        ///<value>The group.</value>
        public abstract Group Group { get; set; }

        ///<summary>
        /// Gets or sets the new or second group contributions.
        ///</summary>
        ///<value>The new or second group contributions.</value>
        public abstract NewOrSecondGroupContributions NewOrSecondGroupContributions { get; set; }

        ///<summary>
        /// Gets or sets the opt out details.
        ///</summary>
        ///<value>The opt out details.</value>
        public abstract OptOutDetails OptOutDetails { get; set; }

        ///<summary>
        /// Gets or sets the contributions for second enrolment.
        ///</summary>
        ///<value>The contributions for second enrolment.</value>
        public abstract SecondEnrolmentContributions SecondEnrolmentContributions { get; set; }
    }

    /// <summary>
    /// Detail class
    /// </summary>
    public abstract class Detail
    {
        ///<summary>
        /// Gets or sets the member.
        ///</summary>
        ///<value>The member.</value>
        public abstract Member Member { get; set; }

        ///<summary>
        /// Gets or sets the schedule.
        ///</summary>
        ///<value>The schedule.</value>
        public abstract Schedule Schedule { get; set; }

        /// <summary>
        /// Gets or sets the contribution reasons related fields.
        /// </summary>
        /// <value>The contribution reasons related fields.</value>
        public abstract ContributionReasonsRelatedFields ContributionReasonsRelatedFields { get; set; }
    }

    /// <summary>
    /// Employer class
    /// </summary>
    public abstract class Employer
    {
        /// <summary>
        /// Gets or sets the NEST employer reference number.
        /// </summary>
        /// <value>
        /// The NEST employer reference number.
        /// </value>
        public abstract string NESTEmployerReferenceNumber { get; set; }
    }

    /// <summary>
    /// Frequency class
    /// </summary>
    [XmlRoot("Frequency", Namespace = "http://www.ws.nestpensions.org.uk/ns/UpdateContributionsRequest")]
    public abstract class Frequency
    {
        /// <summary>
        /// Gets or sets the name of the payment frequency
        /// </summary>
        /// <value>
        /// The name of the payment frequency
        /// </value>
        [XmlElement("PaymentFrequency", Namespace = "http://www.ws.nestpensions.org.uk/ns/Group")]
        public abstract string PaymentFrequency { get; set; }
    }

    /// <summary>
    /// Group class
    /// </summary>
    public abstract class Group
    {
        ///<summary>
        /// Gets or sets the name of the new or second group.
        ///</summary>
        ///<value>The name of the new or second group.</value>
        public abstract string NewOrSecondGroupName { get; set; }

        ///<summary>
        /// Gets or sets the group change effective date.
        ///</summary>
        ///<value>The group change effective date.</value>
        public abstract DateTime GroupChangeEffectiveDate { get; set; }

        ///<summary>
        /// Gets or sets the name of the group.
        ///</summary>
        ///<value>The name of the group.</value>
        public abstract string GroupName { get; set; }
    }

    /// <summary>
    /// Header class
    /// </summary>
    public abstract class Header
    {
        /// <summary>
        /// Gets or sets the employer.
        /// </summary>
        /// <value>
        /// The employer.
        /// </value>
        public abstract Employer Employer { get; set; }

        /// <summary>
        /// Gets or sets the payment source.
        /// </summary>
        /// <value>
        /// The payment source.
        /// </value>
        public abstract PaymentSource PaymentSource { get; set; }

        /// <summary>
        /// Gets or sets the frequency.
        /// </summary>
        /// <value>
        /// The frequency.
        /// </value>
        public abstract Frequency Frequency { get; set; }

        ///<summary>
        /// Gets or sets the schedule and bulk update details.
        ///</summary>
        ///<value>The schedule and bulk update details.</value>
        public abstract ScheduleAndBulkUpdateDetails ScheduleAndBulkUpdateDetails { get; set; }

        /// <summary>
        /// Gets or sets the pension refer details.
        /// </summary>
        /// <value>The pension refer details.</value>
        public abstract PensionRefDetails PensionRefDetails { get; set; }
    }

    /// <summary>
    /// Member class
    /// </summary>
    /// <remarks>
    /// Member
    /// The details of the person who has joined the scheme.
    /// </remarks>
    public abstract class Member
    {
        ///<summary>
        /// Gets or sets the unique record identifier.
        ///</summary>
        ///<value>The unique record identifier.</value>
        ///This is the unique reference number that the transmitting system supplies and forms
        ///part of the confirmation files that are produced.
        ///This enables processors to easily identify a record, especially if it has rejected. 
        public abstract string UniqueRecordIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the member surname.
        /// </summary>
        /// <value>The member surname, character or digit (a-z, A-Z, 0-9).</value>
        /// This is an indication of how the member wishes to be known
        /// and is used for correspondence.
        public abstract string Surname { get; set; }

        /// <summary>
        /// Gets or sets the NI number.
        /// </summary>
        /// <value>The NI number.</value>
        public abstract string NINumber { get; set; }

        /// <summary>
        /// Gets or sets the alternative unique id.
        /// </summary>
        /// <value>The alternative unique id.</value>
        public abstract string AlternativeUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title character or digit (a-z, A-Z, 0-9).</value>
        /// This is an indication of how the member wishes to be known
        /// and is used for correspondence.
        public abstract string Title { get; set; }

        /// <summary>
        /// Gets or sets the forename.
        /// </summary>
        /// <value>The forename.</value>
        public abstract string Forename { get; set; }

        /// <summary>
        /// Gets or sets the middlename.
        /// </summary>
        /// <value>The middlename.</value>
        public abstract string Middlename { get; set; }

        /// <summary>
        /// Gets or sets the date of birth.
        /// </summary>
        /// <value>The date of birth.</value>
        ///Date of birth must be a valid date back to 01/01/1900
        /// This date cannot be in the future
        public abstract DateTime DateOfBirth { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is NI number unavailable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is NI number unavailable; otherwise, <c>false</c>.
        /// </value>
        /// This flag will be used by employers who are unable to provide
        /// an NI number for any of their jobholders,
        /// usually these will be overseas born staff.
        public abstract bool IsNINumberUnavailable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether member is an overseas national awaiting an NI number.
        /// </summary>
        /// <value>
        /// <c>true</c> if member is an overseas national awaiting an NI number; otherwise, <c>false</c>.
        /// </value>
        /// This flag identifies a member who has
        /// applied for an NI number but has not yet received it.
        /// In these instances member should provide a
        /// valid Passport of National identity card Id Number in the NINumber field.
        /// This will allow NEST to match the correct member to the
        /// NI number when it is supplied by HMRC.
        /// We can immediately start accepting contributions for these members.
        public abstract bool IsMemberAnOverseasNationalAwaitingAnNINumber { get; set; }


        /// <summary>
        /// Gets or sets the nullable flag indicating whether this is NI number unavailable or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is NI number unavailable; otherwise, <c>false</c>.
        /// </value>
        public abstract bool? _isNINumberUnavailable { get; set; }

        /// <summary>
        /// Gets or sets a value in order to work out whether member is an overseas national awaiting an NI number is set or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if member is an overseas national awaiting an NI number; otherwise, <c>false</c>.
        /// </value>
        public abstract bool? _isMemberAnOverseasNationalAwaitingAnNINumber { get; set; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        public abstract Address Address { get; set; }

        /// <summary>
        /// Gets or sets the work email address.
        /// </summary>
        /// <value>The work email address.</value>
        /// Members email address where communications
        /// relating to work (pensions) will be sent
        /// and where NOW:Pensions access emails are to be sent.
        public abstract string WorkEmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the personal email address.
        /// </summary>
        /// <value>The personal email address.</value>
        /// Members Email address where communications
        /// relating to work and their pension will be sent
        /// and where NOW:Pensions access emails are to be sent.
        public abstract string PersonalEmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the gender.
        /// </summary>
        /// <value>The gender.</value>
        /// Used in differentiating records in the event of data match failures.
        /// The Gender type is an enumeration which is restricted
        /// to the supplied values of MALE, FEMALE or UNSPECIFIED.
        public abstract string Gender { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether information about worker enrolment received.
        /// </summary>
        /// <value>
        /// <c>true</c> if information about worker enrolment received; otherwise, <c>false</c>.
        /// </value>
        public abstract bool InformationAboutWorkerEnrolmentReceived { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether information about worker enrolment received is used.
        /// </summary>
        /// <value>
        /// <c>true</c> if information about worker enrolment received otherwise, <c>false</c> or not used.
        /// </value>
        public abstract bool? _informationAboutWorkerEnrolmentReceived { get; set; }

        /// <summary>
        /// Gets or sets the type of the enrolment.
        /// </summary>
        /// <value>The type of the enrolment.</value>
        /// Information applicable for ‘under consideration’ type members.
        /// Enrolment type can be Automatic or On-demand.
        public abstract string EnrolmentType { get; set; }

        /// <summary>
        /// Gets or sets the group.
        /// </summary>
        /// <value>The group.</value>
        public abstract Group Group { get; set; }

        /// <summary>
        /// Gets or sets the payment source.
        /// </summary>
        /// <value>The payment source.</value>
        public abstract PaymentSource PaymentSource { get; set; }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>The start date.</value>
        public abstract DateTime StartDate { get; set; }

        /// <summary>
        /// Gets or sets the AE date.
        /// </summary>
        /// <value>The AE date.</value>
        public abstract DateTime AEDate { get; set; }

        /// <summary>
        /// Gets or sets the company leave date.
        /// </summary>
        /// <value>The company leave date.</value>
        public abstract DateTime CompanyLeaveDate { get; set; }

        /// <summary>
        /// Gets or sets the company start date.
        /// </summary>
        /// <value>The company start date.</value>
        public abstract DateTime CompanyStartDate { get; set; }

        /// <summary>
        /// Gets or sets the join date.
        /// </summary>
        /// <value>The join date.</value>
        public abstract DateTime JoinDate { get; set; }

        /// <summary>
        /// Gets or sets the opt in date.
        /// </summary>
        /// <value>The opt in date.</value>
        public abstract DateTime OptInDate { get; set; }

        /// <summary>
        /// Gets or sets the pay date.
        /// </summary>
        /// <value>The pay date.</value>
        public abstract DateTime PayDate { get; set; }

        /// <summary>
        /// Gets or sets the postponement date.
        /// </summary>
        /// <value>The postponement date.</value>
        public abstract DateTime PostponementDate { get; set; }

        /// <summary>
        /// Gets or sets the pension ref details.
        /// </summary>
        /// <value>The pension ref details.</value>
        public abstract PensionRefDetails PensionRefDetails { get; set; }

        /// <summary>
        /// Gets or sets the current annual salary.
        /// </summary>
        /// <value>The current annual salary.</value>
        public abstract double CurrentAnnualSalary { get; set; }

        /// <summary>
        /// Gets or sets the employee contrib regular amount.
        /// </summary>
        /// <value>The employee contrib regular amount.</value>
        public abstract double EmployeeContribRegularAmount { get; set; }

        /// <summary>
        /// Gets or sets the employer contrib regular amount.
        /// </summary>
        /// <value>The employer contrib regular amount.</value>
        public abstract double EmployerContribRegularAmount { get; set; }

        /// <summary>
        /// Gets or sets the employee contrib regular percent.
        /// </summary>
        /// <value>The employee contrib regular percent.</value>
        public abstract double EmployeeContribRegularPercent { get; set; }

        /// <summary>
        /// Gets or sets the employer contrib regular percent.
        /// </summary>
        /// <value>The employer contrib regular percent.</value>
        public abstract double EmployerContribRegularPercent { get; set; }

        /// <summary>
        /// Gets or sets the pensionable annual salary.
        /// </summary>
        /// <value>The pensionable annual salary.</value>
        public abstract double PensionableAnnualSalary { get; set; }

        /// <summary>
        /// Gets or sets the name of the pay frequency.
        /// </summary>
        /// <value>The name of the pay frequency.</value>
        public abstract string PayFrequency { get; set; }

        /// <summary>
        /// Gets or sets the marital status.
        /// </summary>
        /// <value>The marital status.</value>
        public abstract string MaritalStatus { get; set; }

        /// <summary>
        /// Gets or sets the telephone.
        /// </summary>
        /// <value>The telephone.</value>
        public abstract string Telephone { get; set; }

        /// <summary>
        /// Gets or sets the status of the worker.
        /// </summary>
        /// <value>The status of the worker.</value>
        public abstract int WorkerStatus { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [works outside UK].
        /// </summary>
        /// <value><c>true</c> if [works outside UK]; otherwise, <c>false</c>.</value>
        public abstract bool WorksOutsideUK { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [member of qualifying scheme].
        /// </summary>
        /// <value><c>true</c> if [member of qualifying scheme]; otherwise, <c>false</c>.</value>
        public abstract bool MemberOfQualifyingScheme { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [salary exchange].
        /// </summary>
        /// <value><c>true</c> if [salary exchange]; otherwise, <c>false</c>.</value>
        public abstract bool SalaryExchange { get; set; }
    }

    /// <summary>
    /// MemberEarningsForFamilyLeave class
    /// </summary>
    public abstract class MemberEarningsForFamilyLeave
    {
        ///<summary>
        /// Gets or sets the employee earnings family leave.
        ///</summary>
        ///<value>The employee earnings family leave.</value>
        public abstract double EmployeeEarningsFamilyLeave { get; set; }
    }
    
    /// <summary>
    /// NewOrSecondGroupContributions class
    /// </summary>
    public abstract class NewOrSecondGroupContributions
    {
        ///<summary>
        /// Gets or sets the pensionable earnings.
        ///</summary>
        ///<value>The pensionable earnings.</value>
        public abstract double PensionableEarnings { get; set; }

        ///<summary>
        /// Gets or sets the employer contribution.
        ///</summary>
        ///<value>The employer contribution.</value>
        public abstract double EmployerContribution { get; set; }

        ///<summary>
        /// Gets or sets the member contribution.
        ///</summary>
        ///<value>The member contribution.</value>
        public abstract double MemberContribution { get; set; }
    }

    /// <summary>
    /// OptOutDetails class
    /// </summary>
    public abstract class OptOutDetails
    {
        ///<summary>
        /// Gets or sets the opt out reference number.
        ///</summary>
        ///<value>The opt out reference number.</value>
        public abstract string OptOutReferenceNumber { get; set; }

        ///<summary>
        /// Gets or sets a value indicating whether [opt out notice received in time].
        ///</summary>
        ///<value>
        ///   <c>true</c> if [opt out notice received in time]; otherwise, <c>false</c>.
        ///</value>
        public abstract bool OptOutNoticeReceivedInTime { get; set; }

        ///<summary>
        /// Gets or sets the contributions ceased date.
        ///</summary>
        ///<value>The contributions ceased date.</value>
        public abstract DateTime ContributionsCeasedDate { get; set; }

        ///<summary>
        /// Gets or sets the opt out date.
        ///</summary>
        ///<value>The opt out date.</value>
        public abstract DateTime OptOutDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether opt out notice received in time field is used.
        /// </summary>
        /// <value>
        /// <c>true</c> if opt out notice received in time field is not used; otherwise, <c>false</c>.
        /// </value>
        public abstract bool? _optOutNoticeReceivedInTime { get; set; }
    }

    /// <summary>
    /// PaymentSource class
    /// </summary>
    public abstract class PaymentSource
    {
        ///<summary>
        /// Gets or sets the name of the payment source.
        ///</summary>
        ///<value>The name of the payment source.</value>
        public abstract string PaymentSourceName { get; set; }
    }

    /// <summary>
    /// Schedule class.
    /// </summary>
    public abstract class Schedule
    {
        ///<summary>
        /// Gets or sets the pensionable earnings.
        ///</summary>
        ///<value>The pensionable earnings.</value>
        public abstract double PensionableEarnings { get; set; }

        ///<summary>
        /// Gets or sets the employer contribution.
        ///</summary>
        ///<value>The employer contribution.</value>
        public abstract double EmployerContribution { get; set; }

        ///<summary>
        /// Gets or sets the member contribution.
        ///</summary>
        ///<value>The member contribution.</value>
        public abstract double MemberContribution { get; set; }

        ///<summary>
        /// Gets or sets the pay period.
        ///</summary>
        ///<value>The pay period.</value>
        public abstract int PayPeriod { get; set; }

        ///<summary>
        /// Gets or sets the gross earnings.
        ///</summary>
        ///<value>The gross earnings.</value>
        public abstract double GrossEarnings { get; set; }

        ///<summary>
        /// Gets or sets the qualifying earnings.
        ///</summary>
        ///<value>The qualifying earnings.</value>
        public abstract double QualifyingEarnings { get; set; }
    }

    /// <summary>
    /// PensionRefDetails class.
    /// </summary>
    public abstract class PensionRefDetails
    {
        ///<summary>
        /// Gets or sets the unique id or ER code.
        ///</summary>
        ///<value>The unique id or ER code.</value>
        public abstract string UniqueIdOrERCode { get; set; }

        ///<summary>
        /// Gets or sets the scheme ref.
        ///</summary>
        ///<value>The scheme ref.</value>
        public abstract string SchemeRef { get; set; }

        ///<summary>
        /// Gets or sets the category or scheme code.
        ///</summary>
        ///<value>The category or scheme code.</value>
        public abstract string CategoryOrSchemeCode { get; set; }

        ///<summary>
        /// Gets or sets the worker group.
        ///</summary>
        ///<value>The worker group.</value>
        public abstract string WorkerGroup { get; set; }

        ///<summary>
        /// Gets or sets the pay group or pay code.
        ///</summary>
        ///<value>The pay group or pay code.</value>
        public abstract string PayGroupOrPayCode { get; set; }
    }

    /// <summary>
    /// SecondEnrolmentContributions class.
    /// </summary>
    public abstract class SecondEnrolmentContributions
    {
        ///<summary>
        /// Gets or sets the pensionable earnings.
        ///</summary>
        ///<value>The pensionable earnings.</value>
        public abstract double PensionableEarnings { get; set; }

        ///<summary>
        /// Gets or sets the employer contribution.
        ///</summary>
        ///<value>The employer contribution.</value>
        public abstract double EmployerContribution { get; set; }

        ///<summary>
        /// Gets or sets the member contribution.
        ///</summary>
        ///<value>The member contribution.</value>
        public abstract double MemberContribution { get; set; }
    }
    #endregion

    #region enums

    ///<summary>
    /// Response status enum
    ///</summary>
    public enum eResponseStatus
    {
        ///<summary>
        /// enum member failed
        ///</summary>
        failed = 1,

        ///<summary>
        /// enum member partial
        ///</summary>
        @partial = 2,

        ///<summary>
        /// enum member success
        ///</summary>
        success = 3
    }
    #endregion

    #region Attributes

    ///<summary>
    /// Configuration class
    ///</summary>
    [ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    public abstract class Configuration
    {
        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>
        /// The mode setting for host to use
        /// </value>
        public abstract ModeType Mode { get; set; }

        /// <summary>
        /// Gets or sets the log level.
        /// </summary>
        /// <value>
        /// The log level setting for host to use
        /// </value>
        public abstract LogType LogLevel { get; set; }

        /// <summary>
        /// Gets or sets the log method.
        /// </summary>
        /// <value>
        /// The logging method setting for host to use
        /// </value>
        public abstract LogMethodType LogMethod { get; set; }
        /// <summary>
        /// Gets or sets the audit method.
        /// </summary>
        /// <value>
        /// The audit method setting for host to use
        /// </value>
        public abstract LogMethodType AuditMethod { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [validation enabled].
        /// </summary>
        /// <value>
        /// The validation enabled setting for host to use
        /// </value>
        public abstract bool ValidationEnabled { get; set; }
        
        /// <summary>
        /// Gets or sets the web.
        /// </summary>
        /// <value>
        /// The web settings for host to use
        /// </value>
        public abstract WebConfiguration Web { get; set; }

        /// <summary>
        /// Gets or sets the file locations.
        /// </summary>
        /// <value>
        /// The file folder settings to use
        /// </value>
        public abstract FileLocationConfiguration FileLocations { get; set; }

        /// <summary>
        /// LogMethodType enum
        /// </summary>
        public enum LogMethodType
        {
            ///<summary>
            /// enum member off
            ///</summary>
            off,
            
            ///<summary>
            /// enum member fileOnly
            ///</summary>
            fileOnly,
            
            ///<summary>
            /// enum member publish
            ///</summary>
            publish,
            
            ///<summary>
            /// enum member fileAndPublish
            ///</summary>
            fileAndPublish,

            File = fileOnly,

            Log = publish,

            Both = fileAndPublish
        }

        /// <summary>
        /// ModeType enum
        /// </summary>
        public enum ModeType
        {
            ///<summary>
            /// enum member live
            ///</summary>
            live = 1, 
            
            ///<summary>
            /// enum member test
            ///</summary>
            test, 
            
            ///<summary>
            /// enum member dev
            ///</summary>
            dev, 

            /// <summary>
            /// enum member fileOnly
            /// </summary>
            fileOnly,

            ExportOnly = fileOnly
        };

        /// <summary>
        /// LogType enum
        /// </summary>
        public enum LogType
        {
            ///<summary>
            /// enum member fatal
            ///</summary>
            fatal, 
            
            ///<summary>
            /// enum member error
            ///</summary>
            error, 
            
            ///<summary>
            /// enum member warning
            ///</summary>
            warning, 
            
            ///<summary>
            /// enum member info
            ///</summary>
            info,

            Error = error,

            Warning = warning,

            Info = info,

            Debug
        };
    }

    ///<summary>
    /// WebConfiguration class
    ///</summary>
    public abstract class WebConfiguration
    {
        /// <summary>
        /// Gets or sets the request timeout in seconds.
        /// </summary>
        /// <value>
        /// The request timeout to use
        /// </value>
        public abstract int RequestTimeoutInSeconds { get; set; }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>
        /// The username to use for web validation
        /// </value>
        public abstract string Username { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password to use for web validation
        /// </value>
        public abstract string Password { get; set; }

        /// <summary>
        /// Gets or sets the max bytes per post file.
        /// </summary>
        /// <value>
        /// The maximum bytes per post value
        /// </value>
        public abstract int MaxBytesPerPostFile { get; set; }

        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>
        /// The URL to connect to
        /// </value>
        public abstract string URL { get; set; }

        /// <summary>
        /// Gets or sets Name of the product.
        /// </summary>
        /// <value>
        /// The product name provided by the employer
        /// </value>
        public abstract string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the product version.
        /// </summary>
        /// <value>
        /// The product version provided by the employer
        /// </value>
        public abstract string ProductVersion { get; set; }

        /// <summary>
        /// Gets or sets from date.
        /// </summary>
        /// <value>
        /// The from date.
        /// </value>
        public abstract DateTime FromDate { get; set; }

        /// <summary>
        /// Gets or sets to date.
        /// </summary>
        /// <value>
        /// The to date.
        /// </value>
        public abstract DateTime ToDate { get; set; }

        /// <summary>
        /// Gets or sets the company no.
        /// </summary>
        /// <value>
        /// The company no.
        /// </value>
        public abstract string CompanyNo { get; set; }

        /// <summary>
        /// Gets or sets the name of the company.
        /// </summary>
        /// <value>
        /// The name of the company.
        /// </value>
        public abstract string CompanyName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [ignore certificate errors].
        /// </summary>
        /// <value>
        /// The flag setting to use to ignore certificate errors
        /// </value>
        public abstract bool IgnoreCertificateErrors { get; set; }
    }

    ///<summary>
    /// FileLocationConfiguration class
    ///</summary>
    public abstract class FileLocationConfiguration
    {
        /// <summary>
        /// Gets or sets the file output location.
        /// </summary>
        /// <value>
        /// The file output location.
        /// </value>
        public abstract string FileOutputLocation { get; set; }

        /// <summary>
        /// Gets or sets the log location.
        /// </summary>
        /// <value>
        /// The log location.
        /// </value>
        public abstract string LogLocation { get; set; }

        /// <summary>
        /// Gets or sets the XSD folder.
        /// </summary>
        /// <value>
        /// The XSD folder.
        /// </value>
        public abstract string XsdFolder { get; set; }

        /// <summary>
        /// Gets or sets the database connection string.
        /// </summary>
        /// <value>
        /// The database connection string.
        /// </value>
        public abstract string DatabaseConnectionString { get; set; }
    }
    #endregion
}

#pragma warning restore 1591
