/*
 * COM-visible set of BACS export choices for a company, pairing each payment kind with a company
 * bank number and deriving an export file name from the kinds chosen.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.Utilities
{
    /// <summary>
    /// AutoDual exposes the members through a dual interface whose layout follows member order, so
    /// adding or reordering members changes what existing COM clients see.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("ReportEngineCommon.CompanyBACSOptions")]
    [Guid("1CEB4BFC-BD9F-40F8-B47D-3B39818ECFA9")]
    public class CompanyBACSOptions
    {
        public bool HMRC { get; set; }
        public int HMRCCompanyBankNo { get; set; }
        public bool Pensions { get; set; }
        public int PensionsCompanyBankNo { get; set; }
        public bool AEOs { get; set; }
        public int AEOsCompanyBankNo { get; set; }
        public bool OtherDeductions { get; set; }
        public int OtherDeductionsCompanyBankNo { get; set; }
        public bool IsMultipleExport { get; set; }
        public bool IncludeCompanyNo { get; set; }
        public string ExportFilepath { set; get; }
        public bool ExportEmployeeBACSToFolder { get; set; }

        public String ExportFilename 
        {
            get 
            {
                // Checks run in a fixed order: multiple export first, then HMRC, Pensions, AEOs
                // and OtherDeductions; with HMRC and Pensions both set this gives HMRC, and with
                // none set it gives an empty string.
                if (IsMultipleExport)
                {
                    return "Multiple";
                }
                else if (HMRC)
                {
                    return "HMRC";
                }
                else if (Pensions)
                {
                    return "Pension";
                }
                else if (AEOs)
                {
                    return "AEO";
                }
                else if (OtherDeductions)
                {
                    return "Other";
                }

                return "";
            }
        }
    }
}
