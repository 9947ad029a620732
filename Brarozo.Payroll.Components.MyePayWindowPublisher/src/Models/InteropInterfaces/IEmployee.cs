/*
 * Presents one employee to COM: a user ID and JalviFenId, nested Address, UserDetails,
 * EmployeeDetails, Phone and Email objects, and error and status flags. The nested objects have
 * getters only, so clients change their fields rather than replace them.
 */
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces
{
    [Guid("168CAF55-5E38-4F06-8B2A-009CC331EDBE")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEmployee
    {
        string UserUID { get; set; }
        int JalviFenId { get; set; }
        Address Address { get; }
        UserDetails UserDetails { get; }
        EmployeeDetails EmployeeDetails { get; }
        Phone Phone { get; }
        Email Email { get; }
        string[] Errors { get; set; }
        bool HasError { get; }
        bool IsSent { get; }
        bool IsBlocked { get; }

        /// <summary>
        /// Each converter takes raw input and returns an int, matching int-typed fields such as
        /// Frequency in the employee details.
        /// </summary>
        int ToFrequency(string payrollFrequency);
        int ToGender(bool isMale);
        int ToMaritalStatus(string maritalStatus);
    }
}
