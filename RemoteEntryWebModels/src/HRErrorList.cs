/*
 * Wraps a list of error strings and drops every message that starts with "There is already a
 * conflicting '". GetFilteredErrorMessage then returns the first message left, or "" when none is
 * left.
 */
namespace RemoteEntryWebModels
{
    using System.Collections.Generic;
    using System.Linq;

    public class HRErrorList
    {
        public List<string> Error { get; set; }

        public List<string> FilteredErrors
        {
            get
            {
                if (this.Error != null
          && this.Error.Count > 0)
                {
                    // The list is rebuilt on every read, so GetFilteredErrorMessage builds it up
                    // to twice; the result is null only when Error is null or empty.
                    return (from m in this.Error select m into t where !t.StartsWith("There is already a conflicting '") select t).ToList();
                }
                return null;
            }
        }

        public string GetFilteredErrorMessage()
        {
            if (this.FilteredErrors != null
                && this.FilteredErrors.Count > 0)
            {
                return this.FilteredErrors.FirstOrDefault();
            }
            return "";
        }
    }
}
