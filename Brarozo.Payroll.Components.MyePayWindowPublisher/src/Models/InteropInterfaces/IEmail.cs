/*
 * Wraps a single email address string so COM clients can pass it around as its own object.
 */
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces
{
    [Guid("41ECA1B3-4EFB-409A-B440-6205D36BB8B6")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEmail
    {
        string EmailAddress { get; set; }
    }
}
