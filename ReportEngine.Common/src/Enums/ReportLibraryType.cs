using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Used to identify what database the reports reside in
    /// </summary>
    [Guid("EF5D10A9-04A3-3E76-BDC1-534FB2775F9C")]
    [ComVisible(true)]
    public enum ReportLibraryType
    {
        /// <summary>
        /// Flags a report as a BACS report only 
        /// </summary>
        BACS_Payments,

        /// <summary>
        /// Flags a report as a company salary report 
        /// </summary>
        Company,

        /// <summary>
        /// Flags a report as an employee salary report 
        /// </summary>
        Employee,

        /// <summary>
        /// Flags a report as a period based report 
        /// </summary>
        Multi_Period,

        /// <summary>
        /// Value reserved when new report is added to the IROS file so no .DLL file is created.
        /// </summary>
        None,

        /// <summary>
        /// Flags a report as extracted or loaded report ready for extraction
        /// </summary>
        Other,

        /// <summary>
        /// Flags a report as any sort of payslip style report 
        /// </summary>
        Payslip,

        /// <summary>
        /// Flags a report as a pension report 
        /// </summary>
        Pension,

        /// <summary>
        /// Flags a report as a summary report
        /// </summary>
        Summary,

        /// <summary>
        /// Flags a report as a year end report 
        /// </summary>
        Year_End,

        /// <summary>
        /// Flags a report as a company BACS report
        /// </summary>
        CompBACS
    }
}
