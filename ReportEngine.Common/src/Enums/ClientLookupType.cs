/*
 * Names four lookup kinds numbered 0 to 3, with Unspecified as default.
 */
namespace ReportEngine.Common.Enums
{
    public enum ClientLookupType
    {
        Unspecified = 0,
        SortBy = 1,
        eDetailLevel = 2,
        OutputFormat = 3,
    }
}
