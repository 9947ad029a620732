/*
 * Declares the COM-visible contract through which unmanaged code fills in one payslip: period and
 * identity fields, employee details, many money amounts, and lines added with AddAdjustment,
 * AddRate and AddRateFactor. Every decimal member and parameter is marshalled as an OLE CURRENCY,
 * so amounts cross the boundary as 64-bit integers scaled by 10,000. The interface derives from
 * IUnknown only, so clients bind through the vtable, whose slots follow declaration order.
 * HasError, IsSent and IsBlocked are read-only status for the client, and Errors is read-write.
 */
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces {
	/// <summary>
	/// The Guid is the interface identity that compiled COM clients ask for through QueryInterface.
	/// InterfaceIsIUnknown gives a vtable-only interface with no IDispatch, so late-bound callers
	/// cannot reach it. Inserting, removing, reordering or re-typing any member below shifts the
	/// later slots and breaks clients built against the old layout, unless the Guid changes too.
	/// </summary>
	[ComVisible(true), Guid("CF07C343-FDB8-46E1-A9BC-CFD3B71A6750"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPayslip {
		// Properties
		int PayrollRunID { get; }
		int Frequency { get; set; }
		int Year { get; set; }
		int Period { get; set; }
		/// <summary>
		/// String members cross as BSTR under default COM marshalling, and a null string passes as
		/// a null BSTR.
		/// </summary>
		string UserUID { get; set; }
		/// <summary>
		/// bool members cross as VARIANT_BOOL under default COM marshalling, so the client sees
		/// true as -1 and false as 0.
		/// </summary>
		bool CIS { get; set; }
		/// <summary>
		/// DateTime members cross as an OLE DATE. This is a double whose integer part counts days
		/// and whose fraction is the time of day, so noon adds 0.5.
		/// </summary>
		DateTime PayDate { get; set; }
		DateTime PublishDate { get; set; }
		int EeID { get; set; }
		string EeRef { get; set; }
		string Title { get; set; }
		string Initials { get; set; }
		string FirstName { get; set; }
		string LastName { get; set; }
		string Address { get; set; }
		string NINumber { get; set; }
		string NILetter { get; set; }
		bool ContractedOut { get; set; }
		string CISTradingName { get; set; }
		string CISPartnershipName { get; set; }
		string CISUTR { get; set; }
		string CISPartnershipUTR { get; set; }
		bool Week1 { get; set; }
		string TaxCode { get; set; }
		int PayMethodID { get; set; }
		string BranchName { get; set; }
		string CostCentreName { get; set; }
		string DeptName { get; set; }
		string RunGroupName { get; set; }
		string PayGradeName { get; set; }
		/// <summary>
		/// The MarshalAs Currency on both the getter's return and the setter's parameter makes this
		/// amount cross as a CURRENCY, like every decimal here. Without the attribute it would
		/// cross as a 16-byte DECIMAL instead. 37.5 travels as 375000, only four decimal places
		/// survive, and the range is about plus or minus 922,337,203,685,477.5807.
		/// </summary>
		decimal Standard_Hours { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		string Note { get; set; }
		decimal CISMaterial { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		int SCStatus { get; set; }
		string SCVerificationRefNumber { get; set; }
		decimal CISPayment { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal SCTax { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal CISVAT { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal NetPayYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal NetPayTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal B01TotalYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal B01Total { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal B02TotalYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal B02Total { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal NIablePayYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal NIablePayTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployeeNIYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployerNIYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployeeNITP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployerNITP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployeeNIRebateYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployerNIRebateYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployeeNIRebateTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployerNIRebateTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal PensionableYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal PensionableTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployeePensionYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployerPensionYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployeePensionTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployerPensionTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployeeMinContribYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployerMinContribYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployeeMinContribTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployerMinContribTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal SSPTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal SSPYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal OtherStatTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal OtherStatYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal AVCsYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal AVCsTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal LoanBalances { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal AnnualSalary { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal TaxablePayTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal TaxablePayBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal Tax { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal TaxBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		/// <summary>
		/// This is an int among the Currency amounts, so it crosses as a plain 32-bit integer with
		/// no scaling by 10,000.
		/// </summary>
		int AdvancedPeriods { get; set; }
		decimal NIEarningsYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal NIEarningsTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployeeReductionTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal EmployeeReductionYTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal PrevP45PayBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal PrevP45TaxBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal HolAccumDaysBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal HolDaysTakenBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal HolAccumPayBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal HolPayTakenBF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal HolDaysPABF { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal HolDaysAccrueTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal HolDaysTakenTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal HolPayAccrueTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		decimal HolPayTP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
		string HolFreq { get; set; }
		// Methods
		void AddAdjustment(bool isPayment, string description, [MarshalAs(UnmanagedType.Currency)] decimal valueTP, [MarshalAs(UnmanagedType.Currency)] decimal valueYTD);
		/// <summary>
		/// Same shape as AddAdjustment plus rate and hours, all four as Currency, so a rate of
		/// 12.3456 keeps all its places while a fifth decimal would be lost.
		/// </summary>
		void AddRate(bool isPayment, string description, [MarshalAs(UnmanagedType.Currency)] decimal rate, [MarshalAs(UnmanagedType.Currency)] decimal hours, [MarshalAs(UnmanagedType.Currency)] decimal valueTP, [MarshalAs(UnmanagedType.Currency)] decimal valueYTD);
		/// <summary>
		/// The defaults are recorded as optional parameters: a caller passing only isPayment,
		/// description and hours gets valueTP 0, valueYTD 0 and rateDecimalPlaces 3. C# callers
		/// that omit them bake those values in at compile time, so changing a default does not
		/// reach already-built callers.
		/// </summary>
		void AddRateFactor(bool isPayment, string description, [MarshalAs(UnmanagedType.Currency)] decimal hours, [MarshalAs(UnmanagedType.Currency)] decimal valueTP = 0.0M, [MarshalAs(UnmanagedType.Currency)] decimal valueYTD = 0.0M, int rateDecimalPlaces = 3);
		/// <summary>
		/// Takes a BSTR and returns a 32-bit int, the same type as Frequency, so the result can be
		/// assigned to that property directly.
		/// </summary>
		int ToFrequency(string payrollFrequency);
		/// <summary>
		/// Returns an int, the type of PayMethodID, so the result fits that property directly.
		/// </summary>
		int ToPayMethodID(string payMethod);
		/// <summary>
		/// Every part defaults to an empty string, so a caller passing only line1 and line2 gets
		/// the other five as empty strings, not null.
		/// </summary>
		void FillAddress(string line1 = "", string line2 = "", string line3 = "", string townCity = "", string county = "", string postCode = "", string country = "");
		/// <summary>
		/// A string array crosses as a SAFEARRAY of BSTR under default COM marshalling.
		/// </summary>
		string[] Errors { get; set; }
		/// <summary>
		/// HasError, IsSent and IsBlocked have only getters, so the client can read them but cannot
		/// change them through this interface.
		/// </summary>
		bool HasError { get; }
		bool IsSent { get; }
		bool IsBlocked { get; }
	}
}
