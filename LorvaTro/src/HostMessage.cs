/*
 * Concrete, COM-visible message carrying severity, description, detail, record identifier,
 * employee name, data and field. EventAggregator.PublishMessage and
 * RetrieveUpdateContributionsResponse copy abstract messages into this type, and because it
 * implements IMessage it can be published through the aggregator.
 */
using System.Runtime.InteropServices;
using LorvaTro.HostViewAdapter;

namespace LorvaTro
{
    [ComVisible(true), ComSourceInterfaces(typeof(IMessage)), ClassInterface(ClassInterfaceType.AutoDual), Guid("D713DD6E-38B8-4338-AB81-209FF6B49F1C")]
    public class HostMessage : HostViewAdapter.Message, IMessage
    {
        public override LogType Severity { get; set; }
        public override string Description { get; set; }
        public override string Detail { get; set; }
        public override string UniqueRecordIdentifier { get; set; }
        public override string EmployeeName { get; set; }
        public override string Data { get; set; }
        public override string Field { get; set; }
    }
}
