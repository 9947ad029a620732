/*
 * Stores the HR integration endpoint settings as a base address plus one method path per
 * operation. Each Uri property joins the base and one method by plain string concatenation. The
 * Uri properties are marked JsonIgnore, so only the parts are serialized and the full addresses
 * are rebuilt after deserialization.
 */
using Newtonsoft.Json;
using RemoteEntryWebModels.Logging;

namespace RemoteEntryPayrollModule
{
    public class HRIntegrationSettings
    {
        public string BaseURI { get; set; }
        public string RequestMethod { get; set; }
        public string LookUpMethod { get; set; }
        public string ProcessMethod { get; set; }
        public string SendCalendarsMethod { get; set; }
        public string UnlockPeriodMethod { get; set; }
        public double? DataLimitBytes { get; set; }

        [JsonIgnore]
        public string RequestUri
        {
            get
            {
                // No separator is added. BaseURI "…/hr/" with RequestMethod "request" gives
                // "…/hr/request", but without the trailing slash the two parts run together.
                return BaseURI + RequestMethod;
            }
        }

        [JsonIgnore]
        public string LookUpUri
        {
            get
            {
                return BaseURI + LookUpMethod;
            }
        }

        [JsonIgnore]
        public string ProcessUri
        {
            get
            {
                return BaseURI + ProcessMethod;
            }
        }

        [JsonIgnore]
        public string SendCalendarUri
        {
            get
            {
                return BaseURI + SendCalendarsMethod;
            }
        }

        [JsonIgnore]
        public string UnlockPerioUri
        {
            get
            {
                return BaseURI + UnlockPeriodMethod;
            }
        }
    }
}
