/*
 * Abstract COM-visible settings contract. It covers the run mode, logging level and output, audit
 * output and a validation switch, plus two nested objects for web access and file locations.
 */
using System.Runtime.InteropServices;

namespace LorvaTro.HostViewAdapter
{
    /// <summary>
    /// The host view adapter for Configuration
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class Configuration
    {
        public abstract ModeType Mode { get; set; }

        public abstract LogType LogLevel { get; set; }

        public abstract LogMethodType LogMethod { get; set; }

        /// <summary>
        /// AuditMethod reuses LogMethodType, so audit output has the same choices as logging: off,
        /// file only, publish, or both.
        /// </summary>
        public abstract LogMethodType AuditMethod { get; set; }
                
        public abstract bool ValidationEnabled { get; set; }

        public abstract WebConfiguration Web { get; set; }

        public abstract FileLocationConfiguration FileNameAndLocations { get; set; }
    }
}
