using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Skin colours for use in Reports
    /// </summary>
    [Guid("B25F72DF-D567-322B-AF13-4D3F29BA531C")]
    [ComVisible(true)]
    public enum SkinColour
    {
        /// <summary>
        /// Use colours from the Blue skin.
        /// </summary>
        Blue = 0,
        /// <summary>
        /// Use colours from the Black skin.
        /// </summary>
        Black = 1,
        /// <summary>
        /// Use colours from the Silver skin.
        /// </summary>
        Silver = 2
    }
}
