/*
 * COM-visible, IUnknown-based contract for one payroll payment. It covers the source and
 * destination accounts, the amount, currency and reference, the dates and status strings, the pay
 * week, month and year, the employee details, and any errors. Some flags and destination fields
 * can only be read.
 */
using System;
using System.Runtime.InteropServices;
using Brarozo.Payroll.Components.ModulrPublisher.Models;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models.InteropInterfaces
{
	[ComVisible(true)]
	[Guid("48232535-05BE-45D6-9C13-C7CB3556192E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPayment
	{
		string SourceAccountId { get; set; }
		IModulrDestinationAccount Destination { get; set; }

		string Currency { get; set; }

		decimal Amount
		{
			// Amount crosses COM as an OLE CURRENCY, a 64-bit integer scaled by 10,000, so values
			// beyond four decimal places cannot be carried.
			[return: MarshalAs(UnmanagedType.Currency)]
			get;
			[param: MarshalAs(UnmanagedType.Currency)]
			set;
		}

		string Reference { get; set; }

		DateTime? PaymentDate { get; set; }
		DateTime CreatedDate { get; set; }

		string ExternalReference { get; set; }

		string PaymentStatus { get; set; }

		string ApprovalStatus { get; set; }

		int WeekNo { get; set; }
		int MonthNo { get; set; }
		int Year { get; set; }

		int EmployeeID { get; set; }
		string Forename { get; set; }
		string Surname { get; set; }

		bool Displayed { get; set; }

		string SubmittedSourceAccountIDAndName { get; set; }
		string InitialSourceAccountIDAndName { get; set; }
		string[] Errors { get; set; }

		bool HasError { get; }
		bool IsSent { get; }
		bool IsBlocked { get; }

		string DestinationAccountNumber { get; }
		string DestinationSortCode { get; }
		string EmployeeCode { get; set; }

		void SetPaymentDate(DateTime paymentDate);
	}
}
