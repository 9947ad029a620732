/*
 * Describes an employer for COM clients: UIDs, name and licence text, TaxDist, TaxDistCode and
 * TaxRef strings, flags such as Blacklisted and EPayslips, contact objects and error state.
 * Address, Email and Phone have setters here, unlike on the employee, so they can be replaced
 * whole. CopyFrom takes and returns the concrete Employer class, not this interface.
 */
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces
{
    [Guid("6D5D64B3-793B-4965-9C80-A7835F369EEF")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEmployer
    {
        bool IsChanged { get; set; }
        string EmployerUID { get; set; }
        string BureauUID { get; set; }
        bool Blacklisted { get; set; }
        bool Anonymised { get; set; }
        bool EPayslips { get; set; }
        bool Standalone { get; set; }
        bool PrivatePayroll { get; set; }
        int DataID { get; set; }
        string Name { get; set; }
        string LicenceName { get; set; }
        string KeyCode { get; set; }
        string TaxDist { get; set; }
        string TaxDistCode { get; set; }
        string TaxRef { get; set; }
        Address Address { get; set; }
        Email Email { get; set; }
        Phone Phone { get; set; }
        string[] Errors { get; set; }
        bool HasError { get; }
        bool IsSent { get; }
        bool IsBlocked { get; }

        Employer CopyFrom(Employer newEmployer);
    }
}
