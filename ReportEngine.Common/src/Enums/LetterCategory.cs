using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Used on the various letter reports to provide an option to only print published letters;
    /// All letters; 
    /// </summary>
    [Guid("E97393EB-9343-35B2-9214-CF553616B584")]
    [ComVisible(true)]
    public enum LetterCategory
    {
        /// <summary>
        /// Zero; the default when no letter category is chosen.
        /// </summary>
        All_Letters,
        /// <summary>
        /// Only letters that have been published.
        /// </summary>
        Published_Letters,
        /// <summary>
        /// Only letters not yet published; members number implicitly, so add new ones at the end.
        /// </summary>
        Unpublished_Letters,
        All = All_Letters,
        NotSent = Unpublished_Letters,
        Sent = Published_Letters,
    }
}
