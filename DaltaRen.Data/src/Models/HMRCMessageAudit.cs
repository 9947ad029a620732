/*
 * Describes one downloaded HMRC message for an employee, with whether it was matched and
 * processed, given to the query builders as field and value arrays in matching order with ID first
 * only when asked.
 */
using System;
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// HMRC message downloaded for an employee, and whether it was matched and processed.
    /// </summary>
    public class HMRCMessageAudit : BaseModel
    {
        /// <summary>
        /// Nullable, so a message with no company or employee number writes null for these two.
        /// </summary>
        public int? CompanyNo { get; set; }
        public int? EmployeeNo { get; set; }
        public string FormType { get; set; }
        public string OperatorName { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string NINO { get; set; }
        public DateTime DateDownloaded { get; set; }
        public bool IsProcessed { get; set; }
        /// <summary>
        /// Not nullable, unlike the company and employee numbers, so a row whose date is never set
        /// carries DateTime's default.
        /// </summary>
        public DateTime ProcessedDate { get; set; }
        public bool IsMatched { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "CompanyNo", "EmployeeNo", "FormType", "OperatorName", "EmployeeCode", "EmployeeName", "NINO", "DateDownloaded", "IsProcessed", "ProcessedDate", "IsMatched" };
            else
                return new string[] { "CompanyNo", "EmployeeNo", "FormType", "OperatorName", "EmployeeCode", "EmployeeName", "NINO", "DateDownloaded", "IsProcessed", "ProcessedDate", "IsMatched" };
        }

        /// <summary>
        /// Twelve values with ID and eleven without, each at its field's index.
        /// </summary>
        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, CompanyNo, EmployeeNo, FormType, OperatorName, EmployeeCode, EmployeeName, NINO, DateDownloaded, IsProcessed, ProcessedDate, IsMatched };
            else
                return new object[] { CompanyNo, EmployeeNo, FormType, OperatorName, EmployeeCode, EmployeeName, NINO, DateDownloaded, IsProcessed, ProcessedDate, IsMatched };
        }
    }
}
