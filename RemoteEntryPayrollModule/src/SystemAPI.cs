/*
 * Checks the remote system's settings endpoints through an AuthContext. One method reads a schema
 * version from a response header and the other reports whether the status endpoint answers with
 * success. Every failure goes one of two ways, chosen by
 * Configuration.ThrowExceptionsInsteadOfUsingEvents. In throw mode it is raised as an
 * RPEException. In event mode it is published on the EventAggregator, and the method returns null
 * or false. Both the aggregator and Configuration come from the constructor and are read on every
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("44A757E2-A285-4A95-A998-05CD730544A3")]
    public class SystemAPI : ISystemAPI
    {
        /// <summary>
        /// Issues each authenticated GET, taking the current Configuration as an argument on every
        /// request.
        /// </summary>
        private AuthContext _authContext;
        public SystemAPI(EventAggregator eventAggregator, CancellationTokenSource cancelToken, AuthContext auth, Configuration config)
        {
            /*
             _eventAggregator and Configuration MUST be set before other methods are called to avoid
             a null reference exception.
             */
            _eventAggregator = eventAggregator;
            _ts = cancelToken;
            _authContext = auth;
            Configuration = config;
        }
        #region Public Properties

        /// <summary>
        /// Read on each request and in every error path, so replacing it changes the error mode for
        /// later calls.
        /// </summary>
        public Configuration Configuration { get; set; }

        #endregion//Public Properties

        #region Private Properties

        private EventAggregator _eventAggregator { get; set; }
        private CancellationTokenSource _ts { get; set; }

        #endregion Private Properties

        #region Public Methods

        public async Task<Version> GetSchemaVersionAsync(String schemaName)
        {
            try
            {
                // A schemaName of " Payroll " becomes
                // "system/settings/windowsclient/payroll/v1/version". A null schemaName throws,
                // and the general catch below handles it.
                var response = await _authContext.GetAsync("system/settings/windowsclient/" + schemaName.Trim().ToLower() + "/v1/version", Configuration);
                if (response.IsSuccessStatusCode)
                {
                    // The version comes from a response header; the body of a successful response
                    // is not read.
                    var versionNumber = GetVersionFromHeader(response.Headers);
                    if (!String.IsNullOrWhiteSpace(versionNumber))
                    {
                        Version version = null;
                        // Version.TryParse needs at least major.minor, so "3" fails. A missing or
                        // unparsable header falls through to return null without raising or
                        // publishing anything.
                        if (Version.TryParse(versionNumber, out version))
                        {
                            return version;
                        }
                    }

                }
                else
                {
                    // In throw mode the error body is read once and wrapped. Otherwise the message
                    // is published and execution reaches the final return null.
                    if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                    {
                        var loc_httpResult = await response.Content.ReadAsStringAsync();
                        throw new RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, loc_httpResult));
                    }
                    _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                }
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException adalEx)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(adalEx, adalEx.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(adalEx, adalEx.ErrorCode));
            }
            catch (RPEException rpeEx)
            {
                // Rethrows the RPEException raised above so the general Exception catch does not
                // wrap it a second time.
                throw rpeEx;
            }
            catch (TaskCanceledException taskCancelledEx)
            {
                // Must stay ahead of the general Exception catch, since TaskCanceledException
                // derives from Exception. It builds the same kind of message with
                // LogType.RemoteEntry.
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(taskCancelledEx, RemoteEntryWebModels.LogType.RemoteEntry));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(taskCancelledEx, RemoteEntryWebModels.LogType.RemoteEntry));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, RemoteEntryWebModels.LogType.RemoteEntry));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, RemoteEntryWebModels.LogType.RemoteEntry));
            }
            // Reached after a published error or a success without a usable version header.
            return null;
        }
        /// <summary>
        /// Returns the first value of the schema-version header, or an empty string if it is absent
        /// or anything throws. When the key is missing, FirstOrDefault gives a default pair whose
        /// Value is null.
        /// </summary>
        private string GetVersionFromHeader(HttpResponseHeaders headers)
        {
            var schemaVersion = "";
            try
            {
                // The key is compared with ==, which is an exact, case-sensitive string match.
                var schemaHeader = ((IEnumerable<KeyValuePair<string, IEnumerable<string>>>)headers).FirstOrDefault(hr => hr.Key == "Brarozo-SchemaVersion");
                if (schemaHeader.Value != null)
                {
                    schemaVersion = schemaHeader.Value.First();
                }
            }
            catch { }
            return schemaVersion;
        }

        /// <summary>
        /// A non-success status code returns false without raising or publishing anything. Only
        /// exceptions go through the throw-or-publish handling.
        /// </summary>
        public async Task<bool> SystemStatusOKResponse()
        {
            try
            {
                var response = await _authContext.GetAsync("system/settings/v1/status", Configuration);
                return response.IsSuccessStatusCode;
            }
            catch (Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory.AdalException adalEx)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(adalEx, adalEx.ErrorCode));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(adalEx, adalEx.ErrorCode));
            }
            catch (RPEException rpeEx)
            {
                throw rpeEx;
            }
            catch (TaskCanceledException taskCancelledEx)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(taskCancelledEx, RemoteEntryWebModels.LogType.RemoteEntry));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(taskCancelledEx, RemoteEntryWebModels.LogType.RemoteEntry));
            }
            catch (Exception ex)
            {
                if (Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new RPEException(Utils.GenerateUnhandledExceptionMessage(ex, RemoteEntryWebModels.LogType.RemoteEntry));
                }
                _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, RemoteEntryWebModels.LogType.RemoteEntry));
            }
            // Reached only after an exception has been published in event mode.
            return false;
        }
        #endregion Public Methods
    }
}
