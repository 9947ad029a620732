/*
 * Describes one employee for payslip and P45 delivery and turns that employee into one delimited
 * name string. PeriodNo picks the month or week counter according to PayFrequency. GetFileName
 * cleans the employee code through ValidateEmpCode first. It then joins the code, email, full
 * name, report type, frequency letter, two-digit period, four-digit tax year and employee number
 * with the '¦' character.
 */
using System;
using System.Linq;

using ReportEngine.Common.Database;
using System.Data.OleDb;

namespace ReportEngine.Common.ConvertedItems
{
    public class OpenPAYEEmployee
    {
        public int EmpNo { get; set; }
        public string EmpCode { get; set; }
        public string Title { get; set; }
        public string Forename { get; set; }
        public string Surname { get; set; }
        public string PayFrequency { get; set; }
        public int MonthNo { get; set; }
        public int WeekNo { get; set; }
        /// <summary>
        /// Monthly ("M") and quarterly ("Q") payrolls use MonthNo and every other frequency uses
        /// WeekNo. Only the last two digits are kept, so MonthNo 1207 gives 7.
        /// </summary>
        public int PeriodNo
        {
            get
            {
                if (PayFrequency == "M" || PayFrequency == "Q")
                    return (MonthNo % 100);
                else
                    return (WeekNo % 100);
            }
        }
        public int TaxYear { get; set; }
        public string EmailAddress { get; set; }
        public bool ExcludeFromOpenPayslips { get; set; }

        public string FullName
        {
            get
            {
                return Forename + " " + Surname;
            }
        }

        public bool HasEmailAddress
        {
            get
            {
                // EmailAddress must not be null here. An empty string gives false.
                return (0 < EmailAddress.Length);
            }
        }

        public bool Exported { get; set; }

        public string P45PaidUpToPeriodFrequency { get; set; }
        public int P45PaidUpToPeriod { get; set; }


        /// <summary>
        /// The report type must not be null. An empty type is written as PAYSLIP and takes the pay
        /// frequency branch. "p45 " is trimmed and upper-cased to P45 and takes
        /// P45PaidUpToPeriodFrequency and P45PaidUpToPeriod instead, and then that frequency must
        /// not be null. Example: code "A/1", type "", PayFrequency "M", MonthNo 1207, TaxYear 2024
        /// and EmpNo 15 give "A-1¦&lt;email&gt;¦&lt;name&gt;¦PAYSLIP¦M¦07¦2024¦15".
        /// </summary>
        public string GetFileName(string strOpenPAYEReportType="")
        {
            string result = null;

            string strEmpCode = ValidateEmpCode();

            result = strEmpCode + "¦" + EmailAddress +"¦"+ FullName +"¦";
            if (0 < strOpenPAYEReportType.Length)
            {
                result += strOpenPAYEReportType.Trim().ToUpper()+"¦";
            }
            else
            {
                result += "PAYSLIP¦";
            }
            if (strOpenPAYEReportType.Trim().ToUpper() == "P45")
            {
                result += P45PaidUpToPeriodFrequency.Trim() + "¦";
                result += P45PaidUpToPeriod.ToString("00");
            }
            else
            {
                if (PayFrequency == "M" || PayFrequency == "Q")
                    result += "M¦";
                else
                    result += "W¦";

                result += PeriodNo.ToString("00");
            }
            result += "¦" + TaxYear.ToString("0000");
            result += "¦" + EmpNo.ToString();

            return result;
        }

        /// <summary>
        /// Checks each character of the trimmed EmpCode against the combined invalid file-name and
        /// path characters and replaces each match with '-', so the length does not change. EmpCode
        /// must not be null.
        /// </summary>
        private string ValidateEmpCode()
        {
            string strResult = "";
            string strBadChars = new string(System.IO.Path.GetInvalidFileNameChars()) + new string(System.IO.Path.GetInvalidPathChars());

            char charTest;
            string strResultChar;
            string strTrimEmpCode;
            int i;

            strTrimEmpCode = EmpCode.Trim();
            for (i = 0; i < strTrimEmpCode.Length; i++)
            {
                charTest = strTrimEmpCode[i];
                strResultChar = charTest.ToString();

                if (strBadChars.Contains(charTest))
                {
                    strResultChar = strResultChar.Replace(charTest.ToString(), "-");
                }
                strResult = strResult + strResultChar;
            }

            return strResult;
        }
    }
}
