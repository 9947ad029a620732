/*
 * Carries P45 figures for one employee and year: the period number, the Week1 and IsWeekly flags,
 * a tax code, a works number, a student loan flag and four money amounts. Like the other interop
 * interfaces it is IUnknown-based, so COM callers bind by member order.
 */
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces
{
    [Guid("D3C0C108-0A07-485B-886A-42B8A2897A3C")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IP45
    {
        string UserUID { get; set; }
        int EeID { get; set; }
        int Year { get; set; }
        bool Week1 { get; set; }
        bool IsWeekly { get; set; }
        int PeriodNo { get; set; }

        /// <summary>
        /// Currency marshalling sends each decimal as a 64-bit count of ten-thousandths, so 1234.5
        /// crosses as 12345000. More than four decimal places cannot be kept, and magnitudes beyond
        /// about 922 trillion fail to convert.
        /// </summary>
        decimal TotalPayTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal TotalTaxTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        string TaxCode { get; set; }
        string WorksNumber { get; set; }
        bool StudentLoan { get; set; }

        decimal PayTDThisEmt { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal TaxTDThisEmt { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }
        string[] Errors { get; set; }
        bool HasError { get; }
        bool IsSent { get; }
        bool IsBlocked { get; }

    }
}
