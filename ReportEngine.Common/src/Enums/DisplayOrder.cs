namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Position of a report within its type in the report tables (the DisplayOrder column, a number).
    /// </summary>
    public enum DisplayOrder
    {
    }
}
