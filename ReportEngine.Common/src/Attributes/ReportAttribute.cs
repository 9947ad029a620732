using System;

namespace ReportEngine.Common.Attributes
{
    /// <summary>
    /// Names the report group a report class is listed under and its key within that group.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ReportAttribute : Attribute
    {
        public string group;
        public string key;
    }
}
