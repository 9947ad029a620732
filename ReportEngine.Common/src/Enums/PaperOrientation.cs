namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Enumerator for paper orientation
    /// </summary>
    public enum PaperOrientation
    {
        /// <summary>
        /// Landscape.
        /// </summary>
        Landscape = 0,
        /// <summary>
        /// Portrait.
        /// </summary>
        Portrait = 1
    }
}
