/*
 * COM-visible group of path and connection settings: an output folder, a log location, a folder
 * for XSD files and a database connection string, all held as plain strings.
 */
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("FB744F99-FF61-4089-A1FA-53DFBF581CEB")]
    public class FileNameAndLocationConfiguration : HostViewAdapter.FileLocationConfiguration
    {
        public override string FileOutputLocation { get; set; }
        public override string LogLocation { get; set; }
        public override string XsdFolder { get; set; }
        public override string DatabaseConnectionString { get; set; }
    }
}
