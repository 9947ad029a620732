/*
 * P45 items carry a leaver's year-to-date pay and tax figures and are exposed to COM through IP45,
 * with every amount marshalled as the COM Currency type. P45s gathers them into one submission for
 * the employer, and its URL is built from the employer's UID.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    /// <summary>
    /// A leaver's P45 figures for the employee's portal user.
    /// </summary>
    [ComVisible(true)]
    [Guid("99F78AE5-2A1B-403E-89CE-30C234192FCA")]
    [ClassInterface(ClassInterfaceType.None)]
    public class P45 : MEPWReport, IP45
    {
        public int Year { get; set; }

        public bool Week1 { get; set; }

        public bool IsWeekly { get; set; }

        public int PeriodNo { get; set; }

        /// <summary>
        /// COM callers pass these amounts as Currency, a 64-bit integer scaled by 10,000, so values
        /// keep four decimal places.
        /// </summary>
        public decimal TotalPayTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        public decimal TotalTaxTD { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        public string TaxCode { get; set; }

        /// <summary>
        /// MEPWPublisher.AddP45 fills this from the employee code, where the other reports use
        /// EeRef.
        /// </summary>
        public string WorksNumber { get; set; }

        public bool StudentLoan { get; set; }

        public decimal PayTDThisEmt { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        public decimal TaxTDThisEmt { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        /// <summary>
        /// Exposes the inherited HasError through IP45 so COM callers can read it.
        /// </summary>
        bool IP45.HasError => HasError;
    }

    /// <summary>
    /// P45s uploaded for one employer, addressed by its UID.
    /// </summary>
    public class P45s : MEPWSubmission<P45>
    {
        public P45s(Employer employer, IEnumerable<P45> p45s = null) : base(employer, p45s) { }

        /// <summary>
        /// The UID is read each time Url is accessed, so the value the employer holds at send time
        /// is used.
        /// </summary>
        public override string Url => $"api/p45/{employer.EmployerUID}";
    }
}
