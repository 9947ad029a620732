using System.ComponentModel;

namespace DaltaRen.Data.Models.Enums
{
    /// <summary>
    /// Members take implicit values from 0 in declaration order, so inserting one renumbers the
    /// rest. OverwriteAll and NoOverwriteAll answer every later question too, and CancelOverwrite
    /// ends the requesting process.
    /// </summary>
    public enum OverwriteResult
    {
        /// <summary>
        /// User chose overwrite field
        /// </summary>
        [Description("Overwrite")]
        Overwrite,
        /// <summary>
        /// user responded to overwrite but chose to not overwrite
        /// </summary>
        [Description("No Overwrite")]
        NoOverwrite,
        /// <summary>
        /// user chose overwrite all in the next questions
        /// </summary>
        [Description("Overwrite All")]
        OverwriteAll,
        /// <summary>
        /// User chose to not overwrite request and does not get overwritten (same as chosing tno ever requesting to overwrite
        /// </summary>
        [Description("No Overwrite All")]
        NoOverwriteAll,
        /// <summary>
        /// user chose to quit the current process that is making the request
        /// </summary>
        [Description("Cancel Overwrite")]
        CancelOverwrite,
        Yes = Overwrite,
        OverwriteOne = Overwrite,
        No = NoOverwrite,
        YesToAll = OverwriteAll,
        All = OverwriteAll,
        NoToAll = NoOverwriteAll,
        Stop = NoOverwriteAll,
        Cancel = CancelOverwrite,
        CloseWindow = CancelOverwrite
    }
}
