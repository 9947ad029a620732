/*
 * Holds one category, name and value entry for a system status summary.
 */
using System.Web;
using Newtonsoft.Json;

namespace RemoteEntryWebModels
{
    public class SystemStatusSummary
    {
        public string Category { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }

        public SystemStatusSummary()
        {
        }

        public SystemStatusSummary(string category, string name, string value)
        {
            this.Category = category;
            this.Name = name;
            this.Value = value;
        }
    }
}
