/*
 * A concrete Message whose members are plain auto-properties; the add-in fills one in to carry a
 * severity, a description and a detail into logging and publishing.
 */
using AddInView;
using LogType = AddInView.Configuration.LogType;

namespace AddIns
{
    class AddInMessage : Message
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
