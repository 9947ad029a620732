/*
 * Abstract COM-visible message that implements IMessage. It carries a LogType severity, text
 * describing the problem, and where the problem lies: record identifier, employee name, field and
 * data value.
 */
using System.Runtime.InteropServices;
using LorvaTro;

namespace LorvaTro.HostViewAdapter
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class Message : IMessage
    {
        public abstract LogType Severity { get; set; }

        public abstract string Description { get; set; }

        public abstract string Detail { get; set; }

        public abstract string UniqueRecordIdentifier { get; set; }

        public abstract string EmployeeName { get; set; }

        public abstract string Field { get; set; }

        public abstract string Data { get; set; }
    }
}
