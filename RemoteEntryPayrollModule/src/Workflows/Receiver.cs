/*
 * Holds results that commands fill in as they run, with one instance per workflow. It is exposed
 * to COM, and its internal setters leave filling it to this assembly.
 */
using Newtonsoft.Json;
using RemoteEntryPayrollModule.Logging;
using RemoteEntryWebModels;
using System;
using System.Runtime.InteropServices;

namespace RemoteEntryPayrollModule.Workflows
{
    [ComSourceInterfaces(typeof(IMessage))]
    [Guid("84E4CB5E-15D0-4DE0-97E4-8F0FF24D6060")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class Receiver
    {
        public Payroll Payroll { get; internal set; }
        public User Account { get; internal set; }
        public HRReturned HRServiceReturnedData { get; internal set; }



    }
}
