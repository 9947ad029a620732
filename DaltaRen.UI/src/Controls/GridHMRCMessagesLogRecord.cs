/*
 * Holds one row of a message log grid, filled by a single constructor call that turns raw values
 * into display strings. Dates become day-first text, and placeholder inputs such as an employee
 * code of "0" or a fixed sentinel date become empty strings.
 */
using System;

namespace DaltaRen.UI.Controls
{
    public class GridHMRCMessagesLogRecord
    {
        public GridHMRCMessagesLogRecord(int recordID, int? companyNo, string formType, DateTime datedownloaded, string employeeName, string niNumber, string companyName, string employeeCode, bool processed, DateTime dateProcessed, string operatorName, HMRCMessageViews selectionType)
        {
            RecordID = recordID;
            CompanyNo = companyNo;            
            FormType = formType;
            // In a .NET custom format, "/" is replaced by the current culture's date separator, so
            // the text can vary by culture.
            DateDownloaded = datedownloaded.ToString("dd/MM/yyyy");
            EmployeeName = employeeName;
            NINumber = niNumber;
            CompanyName = companyName;
            // Only the exact string "0" is blanked; any other value, null included, passes through
            // unchanged.
            EmployeeCode = employeeCode == "0"? "" : employeeCode;
            // In the Unmatched view this column is blank whatever processed holds. Every other
            // view shows "Yes" for true and "No" for false.
            IsProcessed = selectionType != HMRCMessageViews.Unmatched? processed? "Yes" : "No" : "";
            // Only an exact match on this date, time included, gives an empty string.
            DateProcessed = dateProcessed == new DateTime(1899, 12, 30) ? "" : dateProcessed.ToString("dd/MM/yyyy HH:mm");
            OperatorName = operatorName;          
        }
        public int RecordID { get; set; }
        public int? CompanyNo { get; set; }
        public string FormType { get; set; }
        public string DateDownloaded { get; set; }        
        public string EmployeeName { get; set; }
        public string NINumber { get; set; }
        public string CompanyName { get; set; }
        public string EmployeeCode { get; set; }
        public string IsProcessed { get; set; }
        public string DateProcessed { get; set; }
        public string OperatorName { get; set; }
        public string SelectionType { get; set; }      
    }
}
