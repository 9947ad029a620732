using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.Threading.Tasks;
using RemoteEntryWebModels;
using Newtonsoft.Json;
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    /// <summary>
    /// Command that asks the HR lookup endpoint for its companies and reports whether _hrCompanyID
    /// is among them. Status, reason and error text are left on Receiver.HRServiceReturnedData for
    /// the caller.
    /// </summary>
    internal class CheckHRCompanyExistsCommand : Command
    {
        private const string CommandDescription = "Checking company exists";

        private HRIntegrationSettings _hrIntegrationSettings;
        private string _hrUsername;
        private string _hrPassword;
        private string _hrCompanyID;
        private string _companyName;

        //! Constructor.
        /*!
		  \code
        Receiver receiver;
          CheckHRCompanyExistsCommand cmd = new CheckHRCompanyExistsCommand(receiver,...);
          \endcode
		  \param receiver The Receiver for the Command
		  \param hrIntegrationSettings The HR Integration Settings
		  \param hrUsername The HR Username
          \param hrPassword The HR Password
          \param hrCompanyID The company ID.
          \param companyName The Company name.
        */
        public CheckHRCompanyExistsCommand(Receiver receiver, 
        HRIntegrationSettings hrIntegrationSettings, string hrUsername, string hrPassword, string hrCompanyID, string companyName) : base(receiver, CommandDescription)
        {
            _hrIntegrationSettings = hrIntegrationSettings;
            _hrUsername = hrUsername;
            _hrPassword = hrPassword;
            _hrCompanyID = hrCompanyID;
            _companyName = companyName;
        }

        //! Execute the Check HR Company Exists Command
        /*!
          \code
          Receiver receiver;
          CheckHRCompanyExistsCommand  cmd = new CheckHRCompanyExistsCommand (receiver,...);
          cmd.Execute(progressManager, logger);
          \endcode
          \param progressManager The current progress manager
          \param logger The current logger
          \return A boolean indicating whether the company exists on the HR system
        */
        public override async Task<bool> Execute(IProgressManager progressManager, Logger logger = null)
        {
            try
            {
                // A fresh HRReturned is set before anything can throw. This lets the outer catch
                // always write into it, and no data from an earlier run survives.
                Receiver.HRServiceReturnedData = new HRReturned();
                var client = new HttpClient();
                client.DefaultRequestHeaders.Authorization = Utils.CreateAuthHeader(_hrUsername, _hrPassword);

                //We need to check if the HR server is using TLS 1.2. If it is we need to set it explicitly here
                //as some client framworks use TSL 1.0 by default.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                var lookupUri = new Uri(_hrIntegrationSettings.LookUpUri);
                // The lookup is a form POST with a single Type=Company field.
                var content = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("Type", "Company"),
                });
                var response = client.PostAsync(lookupUri, content).Result;

                var responseString = await response.Content.ReadAsStringAsync();
                //What we expect to receive is a collection of Companies: none, one or many.
                Receiver.HRServiceReturnedData.APIResponseState = Convert.ToInt16(response.StatusCode);
                Receiver.HRServiceReturnedData.APIResponseStateDescription = response.ReasonPhrase;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    Receiver.HRServiceReturnedData.APIResponseErrorMessage = "";
                    Receiver.HRServiceReturnedData.HRCompanyList = new HRCompanyList();
                    //Handle the typical happy path of succesfully receiving some data back.
                    try
                    {
                        // A body that cannot be read as a company list leaves an empty
                        // HRCompanyList with no companies, which counts as "not found".
                        Receiver.HRServiceReturnedData.HRCompanyList.HRCompanies =
                            JsonConvert.DeserializeObject<List<HRCompany>>(responseString);
                    }
                    catch (Exception)
                    {
                        Receiver.HRServiceReturnedData.HRCompanyList = new HRCompanyList();
                    }
                }

                try
                {
                    // The body is also parsed as an HRErrorList, even on 200, but only non-OK
                    // statuses use it, taking the first filtered error. If it will not parse, the
                    // default no-connection message is used.
                    var errorList= JsonConvert.DeserializeObject<HRErrorList>(responseString);
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        Receiver.HRServiceReturnedData.APIResponseErrorMessage = errorList.FilteredErrors.FirstOrDefault();
                    }
                }
                catch
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        Receiver.HRServiceReturnedData.APIResponseErrorMessage = Utils.DefaultHRIntegrationNoConnectionMessage;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including a failed connection, is reported as 404 with the
                // no-connection message as both description and error. HRCompanyList stays null,
                // so false is returned.
                Receiver.HRServiceReturnedData.APIResponseState = 404;
                Receiver.HRServiceReturnedData.APIResponseStateDescription = Utils.DefaultHRIntegrationNoConnectionMessage;
                Receiver.HRServiceReturnedData.APIResponseErrorMessage = Receiver.HRServiceReturnedData.APIResponseStateDescription;
            }

            var companyExists = false;
            if((Receiver.HRServiceReturnedData.HRCompanyList != null) && (Receiver.HRServiceReturnedData.HRCompanyList.HRCompanies != null))
            {
                // Each company ID's string form must equal _hrCompanyID exactly.
                companyExists = Receiver.HRServiceReturnedData.HRCompanyList.HRCompanies.Count(c => c.ID.ToString() == _hrCompanyID) > 0;
            }

            // The "cannot be found" text is set only after a 200 with no recorded error, so a
            // connection or server error message is never overwritten.
            if (companyExists==false && Receiver.HRServiceReturnedData.APIResponseErrorMessage == "" && Receiver.HRServiceReturnedData.APIResponseState==200)
            {
                Receiver.HRServiceReturnedData.APIResponseErrorMessage = "Company " + _companyName + " cannot be found on the HR system.";
            }

            return companyExists;
        }
    }
}
