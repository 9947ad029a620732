/*
 * Posts a payroll, together with the company ID, the HR pay frequency and the period dates, to the
 * HR integration's ProcessUri, and records the outcome on Receiver.HRServiceReturnedData. The
 * constructor converts the pay frequency once into two forms: the HR form for the request and a
 * long description for messages. Execute builds the body and derives the timeout from its size. It
 * refuses a body over the configured data limit without sending, otherwise posts and maps the
 * response status and any HRErrorList body to a bool. Any exception returns false.
 */
using Newtonsoft.Json;
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    internal class SendPayrollToHRIntegrationCommand : Command
    {
        #region Properties

        private const string CommandDescription = "Sending payroll information";
        /// <summary>
        /// The whole payroll is serialized as the RPEJson value of the request body.
        /// </summary>
        private Payroll _payroll;
        private List<TimesheetField> _timesheetFields;
        private List<Department> _departments;
        private HRIntegrationSettings _hrIntegrationSettings;
        private string _hrUsername;
        private string _hrPassword;
        private string _hrCompanyID;
        /// <summary>
        /// The HR-side frequency code from Utils.ConvertPayFrequencyToHRIntegrationPayFrequency,
        /// sent as Frequency.
        /// </summary>
        private string _hrPayFrequency;
        /// <summary>
        /// A readable frequency, used only in the data limit message together with _companyName.
        /// </summary>
        private string _longPayFrequency;
        private DateTime _periodStartDate;
        private DateTime _periodEndDate;
        private string _companyName;

        #endregion Properties

        #region Constructors

        public SendPayrollToHRIntegrationCommand(Payroll payroll, Receiver receiver, List<TimesheetField> timesheetFields, List<Department> departments, HRIntegrationSettings hrIntegrationSettings, string hrUsername, string hrPassword, string hrCompanyID, string payFrequency, DateTime periodStartDate, DateTime periodEndDate, string companyName) : base(receiver, CommandDescription)
        {
            _payroll = payroll;
            _departments = departments;
            _timesheetFields = timesheetFields;
            _hrIntegrationSettings = hrIntegrationSettings;
            _hrUsername = hrUsername;
            _hrPassword = hrPassword;
            _hrCompanyID = hrCompanyID;
            _hrPayFrequency = Utils.ConvertPayFrequencyToHRIntegrationPayFrequency(payFrequency);
            _longPayFrequency = Utils.PayFrequencyLongDescription(payFrequency);
            _periodStartDate = periodStartDate;
            _periodEndDate = periodEndDate;
            _companyName = companyName;
        }

        #endregion Constructors

        #region Methods

        public async override Task<bool> Execute(IProgressManager progressManager, Logger logger = null)
        {
            try
            {
                Receiver.HRServiceReturnedData = new HRReturned();

                string json = JsonConvert.SerializeObject(_payroll);
                var uri = new Uri(_hrIntegrationSettings.ProcessUri);
                var client = new HttpClient();
                client.DefaultRequestHeaders.Authorization = Utils.CreateAuthHeader(_hrUsername, _hrPassword);

                System.Net.ServicePointManager.SecurityProtocol =
                System.Net.SecurityProtocolType.Tls
                | System.Net.SecurityProtocolType.Tls11
                | System.Net.SecurityProtocolType.Tls12;

                // Dates go out as yyyy-MM-dd with the time dropped. RPEJson carries the payroll
                // JSON as an escaped string inside this outer object.
                StringContent content = new StringContent(JsonConvert.SerializeObject(new Dictionary<string, string> {
                        { "CompanyID", _hrCompanyID },
                        { "Frequency", _hrPayFrequency },
                        { "DateFrom", _periodStartDate.ToString("yyyy-MM-dd") },
                        { "DateTo", _periodEndDate.ToString("yyyy-MM-dd") },
                        { "RPEJson", json } }), Encoding.UTF8, "application/json");

                // StringContent knows its encoded length up front, so this is the UTF-8 byte count
                // of the body; 0 is only a fallback.
                long contentLength = content.Headers.ContentLength ?? 0;
                var dataSizeMB = ConvertBytesToMegabytes(contentLength);
                // The timeout is five minutes per started megabyte, with a floor of 30. For
                // example, 2.5 MB rounds up to 3 and gives 15, which is raised to 30; 7.2 MB
                // rounds up to 8 and gives 40 minutes.
                int timeoutMins = (int)Math.Ceiling(dataSizeMB) * 5;
                if (timeoutMins < 30)
                {
                    timeoutMins = 30;
                }
                client.Timeout = TimeSpan.FromMinutes(timeoutMins);

                // A null or non-positive DataLimitBytes means there is no limit. Over the limit,
                // the request is never sent.
                if (_hrIntegrationSettings.DataLimitBytes != null
                    && _hrIntegrationSettings.DataLimitBytes > 0
                    && contentLength > _hrIntegrationSettings.DataLimitBytes)
                {
                    Receiver.HRServiceReturnedData.APIResponseErrorMessage = $"The maximum file size for HR integration has been exceeded. You will not be able to get data from or send data to the HR system for {_companyName} {_longPayFrequency}";
                    // No HTTP call has happened at this point; these status values and the
                    // Critical icon are set here for the caller to read.
                    Receiver.HRServiceReturnedData.APIResponseState = 404;
                    Receiver.HRServiceReturnedData.APIResponseStateDescription = "Not Found";
                    Receiver.HRServiceReturnedData.VB6MessageBoxIcon = VB6MessageBoxIcon.Critical;

                    return false;
                }

                var response = await client.PostAsync(uri, content);

                var responseContent = await response.Content.ReadAsStringAsync();
                Receiver.HRServiceReturnedData.APIResponseState = Convert.ToInt16(response.StatusCode);
                Receiver.HRServiceReturnedData.APIResponseStateDescription = response.ReasonPhrase;

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    Receiver.HRServiceReturnedData.APIResponseErrorMessage = "";
                }

                try
                {
                    var deserializeObject = JsonConvert.DeserializeObject<HRErrorList>(responseContent);
                    Receiver.HRServiceReturnedData.HRAPIReturnedMessages = deserializeObject;

                    // For a non-OK response, if Error has entries but FilteredErrors is null or
                    // empty, the failure is rewritten to 200 OK and counts as success. Otherwise
                    // the first filtered error becomes the message and the command fails.
                    if (response.StatusCode != System.Net.HttpStatusCode.OK)
                    {
                        if (deserializeObject.Error != null && deserializeObject.Error.Count() > 0)
                        {
                            if (deserializeObject.FilteredErrors == null || deserializeObject.FilteredErrors.Count() == 0)
                            {
                                Receiver.HRServiceReturnedData.APIResponseErrorMessage = "";
                                Receiver.HRServiceReturnedData.APIResponseState = 200;
                                Receiver.HRServiceReturnedData.APIResponseStateDescription = "OK";
                                return true;
                            }
                        }
                        // If FilteredErrors is null here, the access throws and the catch stores
                        // the reason phrase instead.
                        Receiver.HRServiceReturnedData.APIResponseErrorMessage = deserializeObject.FilteredErrors.FirstOrDefault();
                        return false;
                    }
                }
                catch
                {
                    // Only non-OK responses fail here; an OK response with an unreadable body
                    // still returns true.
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

        double ConvertBytesToMegabytes(long bytes)
        {
            // Divides twice by 1024, so 1,048,576 bytes gives 1.0. Float division keeps the
            // fraction for the ceiling above.
            return (bytes / 1024f) / 1024f;
        }

        #endregion Methods
    }
}
