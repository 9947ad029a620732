using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Enumeration for determining the destination of the exports.
    /// </summary>
    [Guid("7A1304DF-B9F7-3CDC-91AB-2EB3AD0EFD1E")]
    [ComVisible(true)]
    public enum ExportDestinations
    {
        /// <summary>
        /// To the Application.
        /// </summary>
        [Description("Application")]
        App = 0,
        /// <summary>
        /// To the Disk.
        /// </summary>
        [Description("Disk File")]
        Disk = 1,
        [Description("Application")]
        Preview = App,
        [Description("Disk File")]
        File = Disk,
        [Description("Disk File")]
        Path = Disk,
    }
}
