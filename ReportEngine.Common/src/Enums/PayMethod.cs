namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Report destinations for all reports.
    /// Values used as 'PayMethod' in summary reports
    /// </summary>
    public enum PayMethod
    {
        /// <summary>
        /// Summary value for EmployeesBurst breakdown only when produce a Credit Advice, Cheque, BACS
        /// </summary>
        Cash = 1,
        /// <summary>
        /// Summary value for EmployeesBurst breakdown only when produce a Credit Advice, Cheque, BACS
        /// </summary>
        BankCredit = 2,
        /// <summary>
        /// Summary value for EmployeesBurst breakdown only when produce a Credit Advice, Cheque, BACS
        /// </summary>
        Cheque = 3,
        /// <summary>
        /// Summary value for EmployeesBurst breakdown only when produce a Credit Advice, Cheque, BACS
        /// </summary>
        BACS = 4
    }
}
