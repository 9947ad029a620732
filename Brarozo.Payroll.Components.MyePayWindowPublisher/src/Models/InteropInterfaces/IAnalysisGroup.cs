/*
 * Exposes an analysis entry to COM clients as a type, a numeric ID and a name, plus an error list
 * and three read-only status flags that clients can check but not set.
 */
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces
{
    [Guid("93F5E773-5AC6-4DA3-92DD-A3B500786EC9")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnalysisGroup
    {
        string Type { get; set; }
        int AnalysisID { get; set; }
        string Name { get; set; }
        string[] Errors { get; set; }
        bool HasError { get; }
        bool IsSent { get; }
        bool IsBlocked { get; }
    }
}
