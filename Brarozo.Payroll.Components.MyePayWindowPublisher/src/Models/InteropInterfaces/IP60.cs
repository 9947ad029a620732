/*
 * Holds P60 figures for one employee and year, shaped for COM clients. It covers identity and name
 * strings, a single Address string, payment amounts such as SSP and SMP, pay and tax totals, loan
 * deductions and up to four numbered NI slots. Every money value is a decimal marshalled as OLE
 * Currency. FillAddress and AddNI each take a group of values in one call, and errors and status
 * flags sit at the end. Because the interface is IUnknown-based, COM clients bind by slot order,
 * so its members must not be reordered.
 */
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces
{
    [Guid("C70B96EA-FFF3-46A8-A032-72339A324CC7")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IP60
    {
        string UserUID { get; set; }
        int Year { get; set; }
        int EeID { get; set; }
        string EeRef { get; set; }

        string Title { get; set; }
        string Initials { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        /// <summary>
        /// Address is a single string here, unlike the Address object on IEmployee; FillAddress
        /// takes the same seven parts as IAddress.Fill but returns nothing.
        /// </summary>
        string Address { get; set; }
        string NINumber { get; set; }
        string NILetter { get; set; }
        string TaxCode { get; set; }

        /// <summary>
        /// Each decimal here crosses to COM as an OLE Currency, a 64-bit integer of
        /// ten-thousandths, so 95.125 becomes 951250. A fifth decimal place is lost, and values
        /// beyond about 922 trillion fail to convert.
        /// </summary>
        decimal SSP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal SMP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal SPP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal SAP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal SPBP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal SNCP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal PreviousPay { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal PreviousTax { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal ThisPay { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal ThisTax { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal ExpatForeignTax { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal ForeignTaxOffset { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal StudentLoanDeductions { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal PostgraduateLoanDeductions { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal TaxCredits { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal NIHoliday { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// NI data sits in four numbered slots. Each slot is a category string plus amount fields
        /// with the same suffix, such as NICategory2 with ToET2, ETtoUEL2 and EeCont2, so there is
        /// no place for a fifth category.
        /// </summary>
        string NICategory1 { get; set; }

        decimal ToET1 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal ETtoUEL1 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal EeCont1 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        string NICategory2 { get; set; }

        decimal ToET2 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal ETtoUEL2 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal EeCont2 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        string NICategory3 { get; set; }

        decimal ToET3 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal ETtoUEL3 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal EeCont3 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        string NICategory4 { get; set; }

        decimal ToET4 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal ETtoUEL4 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal EeCont4 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// The ToLEL, LELtoET and UAPtoUEL amounts belong to the same four slots as the fields
        /// above, even though they are declared in a separate block; slot n uses suffix n
        /// throughout.
        /// </summary>
        decimal ToLEL1 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal LELtoET1 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal UAPtoUEL1 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal ToLEL2 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal LELtoET2 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal UAPtoUEL2 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal ToLEL3 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal LELtoET3 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal UAPtoUEL3 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal ToLEL4 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal LELtoET4 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        decimal UAPtoUEL4 { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// ASPP sits after the NI block, away from the other payment amounts, and must keep that
        /// position for COM binding.
        /// </summary>
        decimal ASPP { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// Replacement is a plain flag that the client sets; nothing in this interface derives it.
        /// </summary>
        bool Replacement { get; set; }

        /// <summary>
        /// NICount is a settable int next to the four NI slots; nothing in the interface ties its
        /// value to how many slots are filled.
        /// </summary>
        int NICount { get; set; }

        /// <summary>
        /// Errors crosses to COM as an array of strings; HasError, IsSent and IsBlocked have only
        /// getters, so a client can read them but not set them.
        /// </summary>
        string[] Errors { get; set; }
        bool HasError { get; }
        bool IsSent { get; }
        bool IsBlocked { get; }

        /// <summary>
        /// Each of the seven address parts defaults to an empty string, so a caller may pass only
        /// the lines it has.
        /// </summary>
        void FillAddress(string line1 = "", string line2 = "", string line3 = "", string townCity = "", string county = "", string postCode = "", string country = "");

        /// <summary>
        /// AddNI takes one category plus the six amounts a single NI slot holds, each defaulting to
        /// zero and marshalled as Currency, so a call that gives only a category passes zero for
        /// every amount.
        /// </summary>
        void AddNI(string NICategory,
                    [MarshalAs(UnmanagedType.Currency)]
                    decimal ToLEL = (decimal)0.0,
                    [MarshalAs(UnmanagedType.Currency)]
                    decimal LELtoET = (decimal)0.0,
                    [MarshalAs(UnmanagedType.Currency)]
                    decimal ToET = (decimal)0.0,
                    [MarshalAs(UnmanagedType.Currency)]
                    decimal ETtoUEL = (decimal)0.0,
                    [MarshalAs(UnmanagedType.Currency)]
                    decimal UAPtoUEL = (decimal)0.0,
                    [MarshalAs(UnmanagedType.Currency)]
                    decimal EeCont = (decimal)0.0);
    }
}
