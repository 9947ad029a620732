/*
 * Holds one shared static list of eight report names. The list is built when the class is first
 * used.
 */
using System.Collections.Generic;

namespace ReportEngineCommon.Utilities
{
    public static class SinglePagePayslips
    {
        /// <summary>
        /// readonly fixes only the reference: Add or Remove still change the contents, and every
        /// caller sees the change.
        /// </summary>
        public static readonly List<string> SeperatePayslipsPages = new List<string>() { "Laser Security Payslip",
                                                                                        "Obvezo 105 L Datamailer",
                                                                                        "Obvezo106Z Payslip",
                                                                                        "CIS-Invoice",
                                                                                        "Brarozo Laser Datamailer Payslip",
                                                                                        "Laser Payslip With Address",
                                                                                        "Pegasus 220",
                                                                                        "CIS-Remittance"}; 
    }
}
