/*
 * Carries the payroll record of one employee: employee, department, cost centre and branch IDs,
 * tax and NI identifiers, pay frequency, start and leave dates, and subcontractor and CIS fields.
 * StatusEe, TypeEe, Frequency and SCStatus are plain ints rather than enum types, so a client may
 * store any integer there. The DateTime fields marshal to COM as OLE DATE values.
 */
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces
{
    [Guid("FEDCF0DB-5DB0-4051-9CC2-791FCE5AB17E")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEmployeeDetails
    {
        int EeID { get; set; }
        int DeptID { get; set; }
        int CostCentreID { get; set; }
        int BranchID { get; set; }
        string EeRef { get; set; }
        int StatusEe { get; set; }
        int TypeEe { get; set; }
        string TaxCode { get; set; }
        string NINumber { get; set; }
        string NILetter { get; set; }
        string PassportNumber { get; set; }
        int Frequency { get; set; }
        bool Leaver { get; set; }
        DateTime LeaveDate { get; set; }
        DateTime StartDate { get; set; }
        int SCStatus { get; set; }
        string SCReference { get; set; }
        bool CIS { get; set; }
        string CISTradingName { get; set; }
        string CISPartnershipName { get; set; }
        string CISUTR { get; set; }
        string CISPartnershipUTR { get; set; }
    }
}
