namespace ReportEngine.Common.ConvertedItems
{
    /// <summary>
    /// Holds the derived NI earnings values for a single payrun period
    /// </summary>
    public class NIEarnings
    {
        /// <summary>
        /// Employee number
        /// </summary>
        internal int EmployeeNumber { get; set; }
        /// <summary>
        /// Payrun period Number
        /// </summary>
        internal int PeriodNo { get; set; }
        /// <summary>
        /// NI letter / Category for the Payrun
        /// </summary>
        internal string NILetter { get; set; }
        /// <summary>
        /// Tax year of the Payrun period
        /// </summary>
        internal int TaxYear { get; set; }
        /// <summary>
        /// Gross NI'able for the payrun period
        /// </summary>
        internal double GrossNIable { get; set; }
        /// <summary>
        /// NI Earnings 1A for the payrun period
        /// </summary>
        internal double NIEarnings1A { get; set; }
        /// <summary>
        /// NI Earnings 1B for the payrun period
        /// </summary>
        internal double NIEarnings1B { get; set; }
        /// <summary>
        /// NI Earnings 1C for the payrun period
        /// </summary>
        internal double NIEarnings1C { get; set; }
        /// <summary>
        /// NI Earnings 1D for the payrun period
        /// </summary>
        internal double NIEarnings1D { get; set; }
        /// <summary>
        /// NI Earnings 1E for the payrun period
        /// </summary>
        internal double NIEarnings1E { get; set; }
        /// <summary>
        /// NI Employee deductions for the payrun period
        /// </summary>
        internal double EmployeeNI { get; set; }
        /// <summary>
        /// Employers NI deductions for the payrun period
        /// </summary>
        internal double EmployersNI { get; set; }
        /// <summary>
        /// SCON number for the payrun period
        /// </summary>
        internal string Scon { get; set; }

        /// <summary>
        /// Every field starts at zero or an empty string, so a value the loader never sets
        /// (NIEarnings1E, for example) reads as 0 rather than null.
        /// </summary>
        public NIEarnings()
        {
            EmployeeNumber = 0;
            PeriodNo = 0;
            NILetter = "";
            TaxYear = 0;
            GrossNIable = 0;
            NIEarnings1A = 0;
            NIEarnings1B = 0;
            NIEarnings1C = 0;
            NIEarnings1D = 0;
            NIEarnings1E = 0;
            EmployeeNI = 0;
            EmployersNI = 0;
            Scon = "";
        }


    }
}
