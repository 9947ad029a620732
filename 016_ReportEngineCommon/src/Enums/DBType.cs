namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Identifies which database a connection or query targets.
    /// </summary>
    public enum DBType
    {
        /// <summary>
        /// Zero default; the remaining members number on from it implicitly.
        /// </summary>
        MainData = 0,
        REPO,
        E32Sys,
        Library,
        ObvezoSys,
        IROS,
        Log,
        PaySys
    }
}
