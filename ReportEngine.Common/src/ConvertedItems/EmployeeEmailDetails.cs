/*
 * Holds one employee's row for an email send run: identity, name, address, status, a Send flag,
 * sent and audit text, period, email password and a P60 flag; unlike its neighbours it has no COM
 * attributes.
 */
namespace ReportEngine.Common.ConvertedItems
{
    public class EmployeeEmailDetails
    {
        public int EmployeeNo { get; set; }
        public int EmployeeCode { get; set; }
        public string Surname { get; set; }
        public string Forename { get; set; }
        public string EmailAddress { get; set; }
        public string Status { get; set; }
        public bool Send { get; set; }
        public string Sent { get; set; }
        public string AuditText { get; set; }
        public int PeriodNo { get; set; }
        public string EmailPassword { get; set; }
        public bool IsP60 { get; set; }
    }
}
