/*
 * Posts payroll calendars to the HR integration's SendCalendarUri and records the outcome on
 * Receiver.HRServiceReturnedData for the caller to read. Execute sorts each calendar's periods and
 * wraps the calendars' JSON as a string in a one-key body. It posts that body with an
 * authorization header and a 30 minute timeout, then maps the status code and any HRErrorList body
 * to a bool and to stored state. Any exception, from a bad URI to a network failure or a timeout,
 * ends in false.
 */
using Newtonsoft.Json;
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal class SendCalendarToHRIntegrationCommand : Command
    {
        #region Properties

        private const string CommandDescription = "Sending payroll calendar information";
        private List<HRPayrollCalendar> _calendars;
        private HRIntegrationSettings _hrIntegrationSettings;
        private string _hrUsername;
        private string _hrPassword;

        #endregion Properties

        #region Constructors

        public SendCalendarToHRIntegrationCommand(Receiver receiver, HRIntegrationSettings hrIntegrationSettings, List<HRPayrollCalendar> calendars, string hrUsername, string hrPassword)
            : base(receiver, CommandDescription)
        {
            _calendars = calendars;
            _hrIntegrationSettings = hrIntegrationSettings;
            _hrUsername = hrUsername;
            _hrPassword = hrPassword;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Sorts each calendar's Periods ascending by Period and assigns the new list back onto the
        /// caller's calendar objects, because the list holds references. A null Periods makes
        /// OrderBy throw, which Execute's catch turns into false.
        /// </summary>
        private void ReorderCalendars()
        {
            foreach (var calendar in _calendars)
            {
                calendar.Periods = calendar.Periods.OrderBy(p => p.Period).ToList();
            }
        }

        public async override Task<bool> Execute(IProgressManager progressManager, Logger logger = null)
        {
            try
            {
                // A fresh result object is created on each run so that values from a previous
                // command do not carry into this one. It stays empty if a later step throws.
                Receiver.HRServiceReturnedData = new HRReturned();

                ReorderCalendars();

                string json = JsonConvert.SerializeObject(_calendars);
                var uri = new Uri(_hrIntegrationSettings.SendCalendarUri);
                var client = new HttpClient
                {
                    DefaultRequestHeaders =
                {
                    Authorization = Utils.CreateAuthHeader(_hrUsername, _hrPassword)
                }
                };

                // ServicePointManager.SecurityProtocol is process-wide, so this setting also
                // applies to every other connection the process opens later.
                System.Net.ServicePointManager.SecurityProtocol =
            System.Net.SecurityProtocolType.Tls
            | System.Net.SecurityProtocolType.Tls11
            | System.Net.SecurityProtocolType.Tls12;

                // The calendar JSON is serialized again as the value of RPEJson, so it travels as
                // an escaped string, as in {"RPEJson":"[{...}]"}, not as a nested object.
                StringContent content = new StringContent(JsonConvert.SerializeObject(new Dictionary<string, string> { { "RPEJson", json } }), Encoding.UTF8, "application/json");
                client.Timeout = TimeSpan.FromMinutes(30);
                var response = await client.PostAsync(uri, content);
                var responseContent = await response.Content.ReadAsStringAsync();
                // The enum's numeric value is stored, for example 500 for InternalServerError.
                Receiver.HRServiceReturnedData.APIResponseState = Convert.ToInt16(response.StatusCode);
                Receiver.HRServiceReturnedData.APIResponseStateDescription = response.ReasonPhrase;

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    Receiver.HRServiceReturnedData.APIResponseErrorMessage = "";
                }

                try
                {
                    // A body that is not an HRErrorList lands in the catch below. So does a null
                    // result on a non-OK response, because the Error access then throws.
                    var deserializeObject = JsonConvert.DeserializeObject<HRErrorList>(responseContent);
                    Receiver.HRServiceReturnedData.HRAPIReturnedMessages = deserializeObject;

                    if (response.StatusCode != System.Net.HttpStatusCode.OK)
                    {
                        if (deserializeObject.Error != null && deserializeObject.Error.Count() > 0)
                        {
                            // Errors were returned but none survived filtering, so the response is
                            // rewritten as 200 OK and treated as success.
                            if (deserializeObject.FilteredErrors == null || deserializeObject.FilteredErrors.Count() == 0)
                            {
                                Receiver.HRServiceReturnedData.APIResponseErrorMessage = "";
                                Receiver.HRServiceReturnedData.APIResponseState = 200;
                                Receiver.HRServiceReturnedData.APIResponseStateDescription = "OK";
                                return true;
                            }
                        }
                        // The first entry of Error becomes the message and the command fails.
                        Receiver.HRServiceReturnedData.APIResponseErrorMessage = deserializeObject.Error.FirstOrDefault();
                        return false;
                    }
                }
                catch
                {
                    // An OK response counts as success even when its body cannot be read as an
                    // HRErrorList.
                    if (response.StatusCode != System.Net.HttpStatusCode.OK)
                    {
                        Receiver.HRServiceReturnedData.APIResponseErrorMessage = response.ReasonPhrase;
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion Methods
    }
}
