/*
 * COM-visible settings object that carries the mode, logging, audit and validation options, plus
 * nested web and file-location sections.
 */
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("CF568B67-8E2F-4135-8EB9-63A357AF471B")]
    public class Configuration : HostViewAdapter.Configuration
    {
        public override ModeType Mode { get; set; }
        public override LogType LogLevel { get; set; }
        public override LogMethodType LogMethod { get; set; }
        public override LogMethodType AuditMethod { get; set; }
        public override bool ValidationEnabled { get; set; }
        public override HostViewAdapter.WebConfiguration Web { get; set; }
        public override HostViewAdapter.FileLocationConfiguration FileNameAndLocations { get; set; }

        public Configuration()
        {
            // Both nested sections are created here, so after construction callers can set their
            // properties directly without checking for null.
            Web = new WebConfiguration();
            FileNameAndLocations = new FileNameAndLocationConfiguration();
        }
    }
}
