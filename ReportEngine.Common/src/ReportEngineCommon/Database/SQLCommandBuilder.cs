/*
 * Declares an empty internal class with only a parameterless constructor and no state.
 */
namespace ReportEngineCommon.Database
{
    internal class SQLCommandBuilder
    {
        public SQLCommandBuilder() { }
    }
}
