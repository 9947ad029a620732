namespace DaltaRen.Data.Models.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// The Description text supplies the display label, which can differ from the member name.
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// Stop Batch on next task, continue overall batch
        /// </summary>
        [Description("Continue")]
        Continue,

        /// <summary>
        /// Stop Batch on failure
        /// </summary>
        [Description("Stop After")]
        StopAfter,

        RunTask = Continue,

        CompanyEnd = StopAfter
    }
}
