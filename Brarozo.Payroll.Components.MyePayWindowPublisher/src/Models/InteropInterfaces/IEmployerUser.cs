/*
 * Describes one user attached to an employer: a user ID, an int Status, names, an Email object,
 * flags and three DateTime stamps. Errors crosses to COM as an array of strings, while HasError,
 * IsSent and IsBlocked have getters only, so clients can read them but not set them.
 */
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces
{
    [Guid("7D0F56F3-1B97-4174-AF63-2F228422CC90")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEmployerUser
    {
        string UserUID { get; set; }
        int Status { get; set; }
        bool Anonymised { get; set; }
        bool Blacklisted { get; set; }
        DateTime LastInvite { get; set; }
        DateTime FirstLogin { get; set; }
        DateTime AcceptTerm { get; set; }
        bool SystemAccount { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        Email EmailAddress { get; set; }
        string[] Errors { get; set; }
        bool HasError { get; }
        bool IsSent { get; }
        bool IsBlocked { get; }

    }
}
