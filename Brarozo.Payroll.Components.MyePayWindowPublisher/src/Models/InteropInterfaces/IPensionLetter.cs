/*
 * Declares a second COM contract, shaped like the payslip one, for a letter record. It holds
 * employee and employer contact details, enrolment dates, contribution amounts with int
 * indicators, and threshold amounts per pay frequency. Every decimal crosses as an OLE CURRENCY
 * and every DateTime as an OLE DATE, and clients bind through the IUnknown vtable in declaration
 * order. The four To methods return ints, the type of Frequency, EmployeeWorkerStatus,
 * EmployeeTaxReliefIndicator and Letter. The three Fill address methods each take seven optional
 * string parts.
 */
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces {
	/// <summary>
	/// Its own Guid keeps it distinct from the payslip interface even where member names coincide.
	/// Reordering members here shifts vtable slots for compiled clients.
	/// </summary>
	[ComVisible(true), Guid("B305F3BB-3013-407A-92D0-34E4322E7A5B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPensionLetter {
		// Properties
		string UserUID { get; set; }
		/// <summary>
		/// Read-write int, so a result from ToLetter can be assigned to it directly.
		/// </summary>
		int Letter { get; set; }
		string EmployerContactName { get; set; }
		string EmployerContactTelephone { get; set; }
		string EmployerContactEmailAddress { get; set; }
		string EmployerContactSignatory { get; set; }
		DateTime StagingDate { get; set; }
		int EeID { get; set; }
		string EeRef { get; set; }
		int EmployeeWorkerStatus { get; set; }
		string Title { get; set; }
		string Initials { get; set; }
		string FirstName { get; set; }
		string LastName { get; set; }
		string Address { get; set; }
		int Frequency { get; set; }
		int EmployeePensionContributionIndicator { get; set; }
		decimal EmployeePensionContribution { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		int EmployerPensionContributionIndicator { get; set; }
		decimal EmployerPensionContribution { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		int EmployeeTaxReliefIndicator { get; set; }
		/// <summary>
		/// Each of these four DateTime members takes two slots and crosses as an OLE DATE double,
		/// so a time of 06:00 appears as a fraction of 0.25.
		/// </summary>
		DateTime EmployeeOptinDate { get; set; }
		DateTime EmployeeDeferralDate { get; set; }
		DateTime EmployeeAutomaticEnrolmentDate { get; set; }
		DateTime EmployeeJoinDate { get; set; }
		string PensionName { get; set; }
		string PensionAddress { get; set; }
		string PensionContactTelephone { get; set; }
		string PensionEmail { get; set; }
		string PensionWebsite { get; set; }
		string PensionContactPortalAddress { get; set; }
		/// <summary>
		/// The thresholds are separate Currency properties per frequency, not one indexed member,
		/// so a client sets each one on its own. A new frequency would need new members added at
		/// the end to keep the existing slots in place.
		/// </summary>
		decimal LowerEarningsThresholdAnnual { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal UpperEarningsThresholdAnnual { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal LowerEarningsThresholdWeekly { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal LowerEarningsThresholdFortnightly { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal LowerEarningsThreshold4Weekly { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal LowerEarningsThresholdMonthly { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal AutomaticEnrolmentTriggerWeekly { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal AutomaticEnrolmentTriggerFortnightly { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal AutomaticEnrolmentTrigger4Weekly { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal AutomaticEnrolmentTriggerMonthly { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal AutomaticEnrolmentTriggerAnnual { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		// Methods
		int ToFrequency(string payrollFrequency);
		int ToEmployeeWorkerStatus(string employeeWorkerStatus);
		int ToTaxReliefIndicator(string taxReliefIndicator);
		int ToLetter(string letter);
		/// <summary>
		/// The three address fillers share one signature with every part defaulting to an empty
		/// string. A call passing only postCode by name still gets the other six as empty strings.
		/// </summary>
		void FillAddress(string line1 = "", string line2 = "", string line3 = "", string townCity = "", string county = "", string postCode = "", string country = "");
		void FillEmployerAddress(string line1 = "", string line2 = "", string line3 = "", string townCity = "", string county = "", string postCode = "", string country = "");
		void FillPensionAddress(string line1 = "", string line2 = "", string line3 = "", string townCity = "", string county = "", string postCode = "", string country = "");
		/// <summary>
		/// Errors, HasError, IsSent and IsBlocked repeat the payslip interface's status members, so
		/// a client can check both kinds of record the same way.
		/// </summary>
		string[] Errors { get; set; }
		bool HasError { get; }
		bool IsSent { get; }
		bool IsBlocked { get; }
	}
}
