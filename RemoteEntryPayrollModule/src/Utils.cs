/*
 * Gathers static helpers for the payroll module: pay-frequency code conversions, reflection-based
 * property access and comparison, JSON posting to a configured service with bearer tokens,
 * passphrase encryption and password hashing, query-string encoding, service path builders and a
 * monthly text-file logger. Several path builders emit a "{userid}" placeholder, which PostAsync
 * replaces with the token's "oid" claim before prefixing config.ServiceUrl. PostObjectAsync sends
 * list items through PostAsync concurrently and turns failed responses into RemoteEntryMessage
 * values via ReadExceptionFromResponse, then either throws them inside an RPEException or
 * publishes them on the event aggregator. The pay-frequency converters fall back to a default for
 * unknown input.
 */
using Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory;
using Newtonsoft.Json;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.IdentityModel.Tokens.Jwt;
using System.Web;
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using System.Globalization;
using System.Reflection;

namespace RemoteEntryPayrollModule
{
    public static class Utils
    {
        /// <summary>
        /// Reads a property by name from the runtime type of obj, not from T. A null obj gives
        /// null. A name the runtime type lacks makes GetProperty return null, so the chained
        /// GetValue call throws.
        /// </summary>
        internal static object GetValueFromGeneric<T>(T obj, string property)
        {
            if (obj == null)
            {
                return null;
            }
            else
            {
                return obj.GetType().GetProperty(property).GetValue(obj);
            }
        }
        /// <summary>
        /// Writes a property by name on the runtime type of obj. The value must be assignable to
        /// that property's type, or reflection throws.
        /// </summary>
        internal static void SetValueOnGeneric<T>(T obj, string property, object value) where T : class
        {
            obj.GetType().GetProperty(property).SetValue(obj, value);
        }

        internal static readonly string DefaultHRIntegrationNoConnectionMessage = "Connection to HR cannot be established.";

        /// <summary>
        /// Builds a generic error message whose detail is the full exception text, including the
        /// stack trace.
        /// </summary>
        internal static RemoteEntryMessage GenerateUnhandledExceptionMessage(Exception ex, LogType logType = LogType.ERROR)
        {
            return new RemoteEntryMessage(logType, "An Error Ocurred", ex.ToString());
        }

        /// <summary>
        /// Chosen over the Exception overload only when the argument's static type is
        /// TaskCanceledException. A token that reports cancellation is read as the user cancelling.
        /// Any other case is reported as a timeout.
        /// </summary>
        internal static RemoteEntryMessage GenerateUnhandledExceptionMessage(TaskCanceledException ex, LogType logType = LogType.ERROR)
        {
            string detailMessage = ex.CancellationToken.IsCancellationRequested ? "User cancelled request" : "Timeout occurred when trying to communicate with requested resource.";
            return new RemoteEntryMessage(logType, "An Error Ocurred", detailMessage);
        }

        /// <summary>
        /// Maps a one-character code to the enum. Unrecognised input, including null or an empty
        /// string, becomes MONTHLY, so "X" then converts back to "M" rather than "X".
        /// </summary>
        public static RemoteEntryWebModels.PayFrequency ConvertPayFrequency(string payFrequency)
        {
            switch (payFrequency)
            {
                case "W":
                    return PayFrequency.WEEKLY;
                case "2":
                    return PayFrequency.TWOWEEKLY;
                case "4":
                    return PayFrequency.FOURWEEKLY;
                case "Q":
                    return PayFrequency.QUARTERLY;
                case "M":
                default:
                    return PayFrequency.MONTHLY;
            }
        }

        /// <summary>
        /// Collapses the codes to a unit word: the weekly-based codes give "Week", and everything
        /// else, including unknown codes, gives "Month".
        /// </summary>
        public static string PayFrequencyFullDescription(string shortDescription)
        {
            switch (shortDescription)
            {
                case "W":
                case "2":
                case "4":
                    return "Week";
                case "Q":
                case "M":
                default:
                    return "Month";
            }
        }

        /// <summary>
        /// Gives the display name for a code. Unknown codes read as "Monthly", which keeps this
        /// consistent with ConvertPayFrequency(string).
        /// </summary>
        public static string PayFrequencyLongDescription(string shortDescription)
        {
            switch (shortDescription)
            {
                case "W":
                    return "Weekly";
                case "2":
                    return "Two Weekly";
                case "4":
                    return "Four Weekly";
                case "Q":
                    return "Quarterly";
                case "M":
                    return "Monthly";
                default:
                    return "Monthly";
            }
        }

        /// <summary>
        /// Inverse of ConvertPayFrequency(string) for the five known values. Any other enum value
        /// falls through to "W".
        /// </summary>
        public static string ConvertPayFrequency(RemoteEntryWebModels.PayFrequency payFrequency)
        {
            switch (payFrequency)
            {
                case PayFrequency.MONTHLY:
                    return "M";
                case PayFrequency.QUARTERLY:
                    return "Q";
                case PayFrequency.TWOWEEKLY:
                    return "2";
                case PayFrequency.FOURWEEKLY:
                    return "4";
                case PayFrequency.WEEKLY:
                default:
                    return "W";
            }
        }

        /// <summary>
        /// Concatenates one code per entry, so [WEEKLY, MONTHLY] gives "WM" and an empty list gives
        /// "". A null list throws.
        /// </summary>
        public static string ConvertPayFrequency(List<PayFrequency> payFrequencies)
        {
            string frequencies = "";
            payFrequencies.ForEach(freq => frequencies += ConvertPayFrequency(freq));
            return frequencies;
        }

        /// <summary>
        /// Maps the enum to the string the HR side expects, for example WEEKLY to "52" and
        /// TWOWEEKLY to "26". Unlisted values get "12", the same as MONTHLY.
        /// </summary>
        internal static string ConvertPayFrequencyToHRIntegrationPayFrequency(RemoteEntryWebModels.PayFrequency payFrequency)
        {
            switch (payFrequency)
            {
                case PayFrequency.MONTHLY:
                    return "12";
                case PayFrequency.QUARTERLY:
                    return "4";
                case PayFrequency.TWOWEEKLY:
                    return "26";
                case PayFrequency.FOURWEEKLY:
                    return "13";
                case PayFrequency.WEEKLY:
                    return "52";
                default:
                    return "12";
            }
        }
        /// <summary>
        /// Chains the code-to-enum and enum-to-HR conversions, so an unknown code such as "X" ends
        /// up as "12".
        /// </summary>
        internal static string ConvertPayFrequencyToHRIntegrationPayFrequency(string payFrequency)
        {
            return ConvertPayFrequencyToHRIntegrationPayFrequency(ConvertPayFrequency(payFrequency));
        }


        /// <summary>
        /// Treats each character as a separate code, so "W2M" gives [WEEKLY, TWOWEEKLY, MONTHLY].
        /// Null or all-blank input gives an empty list. A space inside an otherwise non-blank
        /// string still adds MONTHLY.
        /// </summary>
        public static List<PayFrequency> ConvertPayFrequencies(string payFrequencies)
        {
            List<PayFrequency> frequencyList = new List<PayFrequency>();
            if (!string.IsNullOrWhiteSpace(payFrequencies))
            {
                for (int i = 0; i < payFrequencies.Length; i++)
                {
                    frequencyList.Add(ConvertPayFrequency(payFrequencies.Substring(i, 1)));
                }
            }
            return frequencyList;
        }

        /// <summary>
        /// The "authentication_canceled" code downgrades the message to INFORMATION. Every other
        /// code logs as ERROR.
        /// </summary>
        internal static RemoteEntryMessage GenerateUnhandledExceptionMessage(Exception ex, string errorCode)
        {
            return GenerateUnhandledExceptionMessage(ex, (errorCode == "authentication_canceled" ? LogType.INFORMATION : LogType.ERROR));

        }

        /// <summary>
        /// Applies the same downgrade rule as the string overload, using the exception's own
        /// ErrorCode. The call resolves to the Exception overload, so the detail is the full
        /// exception text.
        /// </summary>
        internal static RemoteEntryMessage GenerateUnhandledExceptionMessage(AdalException ex)
        {
            return GenerateUnhandledExceptionMessage(ex, (ex.ErrorCode == "authentication_canceled"? LogType.INFORMATION : LogType.ERROR));
        }

        /// <summary>
        /// Returns the first DescriptionAttribute text on the enum field, or the value's name when
        /// the field has none. A value that matches no single named field, such as combined flags
        /// or an undefined number, makes GetField return null, and the call then throws.
        /// </summary>
        internal static string GetEnumDescription(Enum value)
        {
            System.ComponentModel.DescriptionAttribute[] attributes =
                (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);

            return attributes != null && attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }

        /// <summary>
        /// The list is passed by ref so that, when the caller's variable is null, it receives the
        /// newly created list holding the item.
        /// </summary>
        internal static void AddItemToList<T>(T item, ref List<T> list)
        {
            if (list == null)
            {
                list = new List<T>();
            }

            list.Add(item);
        }

        /// <summary>
        /// Resets the shared client's default headers on every call, then sets the bearer token and
        /// the product name and version headers from config. The final URL is config.ServiceUrl
        /// plus the service path, with "{userid}" replaced. Exceptions propagate to the caller
        /// unchanged.
        /// </summary>
        internal static async Task<HttpResponseMessage> PostAsync(HttpClient httpClient, AuthenticationResult result, string service, HttpContent stringContent, Configuration config)
        {
            try
            {
                httpClient.DefaultRequestHeaders.Clear();
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", result.Token);
                httpClient.DefaultRequestHeaders.Add("Brarozo-Product", config.ProductName);
                httpClient.DefaultRequestHeaders.Add("Brarozo-ProductVersion", config.ProductVersion);
                service = ReplaceServiceUrlObjectIdFromToken(service, result.Token);
                return await httpClient.PostAsync(config.ServiceUrl + service, stringContent);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Parses the token without validating it and takes the first "oid" claim. A token without
        /// that claim makes FirstOrDefault return null, so reading Value throws.
        /// </summary>
        private static string ReplaceServiceUrlObjectIdFromToken(string serviceUrl, string token)
        {
            //Read token
            var providedToken = new JwtSecurityToken(token);
            //Extract user object id
            var objectId = providedToken.Claims.FirstOrDefault(m => m.Type == "oid").Value;
            //Replace Service url
            return serviceUrl.Replace("{userid}", objectId);
        }

        /// <summary>
        /// Extension that posts every item at once and waits for all responses. The list is then
        /// emptied and refilled, in the original order, with the server's deserialized reply for
        /// each successful post. The process-wide connection limit is raised to 20 first, so up to
        /// 20 requests to one host can be open together.
        /// </summary>
        internal static async Task<List<T>> PostObjectAsync<T>(this List<T> items, HttpClient httpClient, AuthenticationResult result, string service, Configuration config, EventAggregator eventAgg)
        {
            System.Net.ServicePointManager.DefaultConnectionLimit = 20;
            List<Task<HttpResponseMessage>> requestTasks = new List<Task<HttpResponseMessage>>();
            foreach (var item in items)
            {
                var stringContent = new StringContent(JsonConvert.SerializeObject(item));
                requestTasks.Add(PostAsync(httpClient, result, service, stringContent, config));
            }

            // All requests finish before the list is cleared, so awaiting each task below returns
            // at once and the original items are no longer held in the list.
            await Task.WhenAll(requestTasks.ToArray());
            items.Clear();

            foreach (var requestTask in requestTasks)
            {
                HttpResponseMessage response = await requestTask;
                // A failed item is dropped from the result rather than replaced, so the returned
                // list can be shorter than the input.
                if (response.IsSuccessStatusCode)
                {
                    var responseTxt = await response.Content.ReadAsStringAsync();
                    var item = JsonConvert.DeserializeObject<T>(responseTxt);
                    items.Add(item);
                }
                else
                {
                   
                        //publish or throw the error
                    if(config.ThrowExceptionsInsteadOfUsingEvents)
                    {
                        
                        // In throwing mode, the first failure in list order stops the loop, and
                        // later responses are neither read nor added.
                        var statusCode = response.StatusCode;
                        var httpResponseText = await response.Content.ReadAsStringAsync();

                        throw new RPEException(GenerateErrorMessageFromHttpErrorResponse(statusCode, httpResponseText));
                    }
                    else
                    {
                        // In event mode, each failure is published separately and processing
                        // continues with the next response.
                        eventAgg.PublishMessage(GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }

                }
            }

            return items;
        }

        /// <summary>
        /// Tries to read the body as an ApiErrorMessage and returns its ReadOut when ErrorMessage
        /// has text. Otherwise, for example a NotFound status with body "x", it returns "NotFound:
        /// x". Non-JSON bodies throw during parsing and take the same fallback in the catch.
        /// </summary>
        internal static string ReadExceptionFromResponse(HttpStatusCode code, string rawText)
        {
            try
            {
                var errorMsg = JsonConvert.DeserializeObject<ApiErrorMessage>(rawText);

                if (errorMsg != null && !string.IsNullOrWhiteSpace(errorMsg.ErrorMessage))
                {
                    return errorMsg.ReadOut;
                }
                return code.ToString() + ": " + rawText;
            }
            catch
            {
                return code.ToString() + ": " + rawText;
            }

        }

        /// <summary>
        /// Compares the public instance properties declared by the static type T, skipping the
        /// names in ignore. Each pair is checked first by reference and then with Equals, so two
        /// equal boxed numbers match, but two separate lists with equal contents do not. If either
        /// side is null, the result is true only when both are null.
        /// </summary>
        public static bool PublicInstancePropertiesEqual<T>(this T self, T to, params string[] ignore) where T : class
        {
            if (self != null && to != null)
            {
                Type type = typeof(T);
                List<string> ignoreList = new List<string>(ignore);
                var equaltest = from pi in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                where !ignoreList.Contains(pi.Name)
                                let selfValue = type.GetProperty(pi.Name).GetValue(self, null)
                                let toValue = type.GetProperty(pi.Name).GetValue(to, null)
                                where selfValue != toValue && (selfValue == null || !selfValue.Equals(toValue))
                                select selfValue;
                return !equaltest.Any();
            }
            return self == to;
        }

        /// <summary>
        /// Every HTTP failure message built here is marked CRITICAL, whatever the status code.
        /// </summary>
        internal static RemoteEntryMessage GenerateErrorMessageFromHttpErrorResponse(HttpStatusCode code, string httpResponseText)
        {
            string errorMessage = ReadExceptionFromResponse(code, httpResponseText);

            return new RemoteEntryMessage(LogType.CRITICAL, errorMessage);
        }

        /// <summary>
        /// Returns false if codeBlock is still running when timeSpan elapses. The task is not
        /// stopped and keeps running in the background. If codeBlock throws before the limit, Wait
        /// raises an AggregateException, and its first inner exception is rethrown.
        /// </summary>
        internal static bool ExecuteWithTimeLimit(TimeSpan timeSpan, Action codeBlock)
        {
            try
            {
                Task task = Task.Factory.StartNew(() => codeBlock());
                task.Wait(timeSpan);
                return task.IsCompleted;
            }
            catch (AggregateException ae)
            {
                throw ae.InnerExceptions[0];
            }
        }

        /// <summary>
        /// Blocks the caller for about timeSpan by waiting on a sleeping pool task, then runs
        /// codeBlock and waits for it without a limit. It returns true whenever it returns
        /// normally, because a faulted task makes Wait throw instead.
        /// </summary>
        internal static bool ExecuteWithDelay(TimeSpan timeSpan, Action codeBlock)
        {
            try
            {
                Task.Factory.StartNew(() => { Thread.Sleep(timeSpan); }).Wait(timeSpan);
                Task task = Task.Factory.StartNew(() => codeBlock());
                task.Wait();
                return task.IsCompleted;
            }
            catch (AggregateException ae)
            {
                throw ae.InnerExceptions[0];
            }
        }

        #region Password Hasher
        //This constant is used to determine the keysize of the encryption algorithm in bits.
        //We divide this by 8 within the code below to get the equivalent number of bytes.
        private const int Keysize = 256;

        //This constant determines the number of iterations for the password bytes generation function.
        private const int DerivationIterations = 1000;

        /// <summary>
        /// Output layout is 32 bytes of salt, then 32 bytes of IV, then the ciphertext, all
        /// Base64-encoded. The key comes from Rfc2898DeriveBytes with 1000 iterations, and the
        /// 256-bit block size means the IV and every cipher block are 32 bytes. For example, 5
        /// bytes of plaintext pad to one 32-byte block, giving 96 bytes and a 128-character Base64
        /// string.
        /// </summary>
        public static string Encrypt(string plainText, string passPhrase)
        {
            // Salt and IV is randomly generated each time, but is preprended to encrypted cipher text
            // so that the same Salt and IV values can be used when decrypting.  
            var saltStringBytes = Generate256BitsOfRandomEntropy();
            var ivStringBytes = Generate256BitsOfRandomEntropy();
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            // The salt is passed to key derivation, so each call derives a different key even for
            // the same passphrase. Decrypt must therefore read the salt back from the output.
            using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                var keyBytes = password.GetBytes(Keysize / 8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    // The block size here must match the one Decrypt sets, and it fixes the IV
                    // length at Keysize / 8 bytes.
                    symmetricKey.BlockSize = Keysize;
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;
                    using (var encryptor = symmetricKey.CreateEncryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                            {
                                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                cryptoStream.FlushFinalBlock();
                                // The prefix order, salt and then IV, is the layout Decrypt slices
                                // by fixed offsets. Changing the order or the sizes breaks every
                                // stored value.
                                var cipherTextBytes = saltStringBytes.ToArray().Concat(ivStringBytes.ToArray()).ToArray().Concat(memoryStream.ToArray()).ToArray();
                                memoryStream.Close();
                                cryptoStream.Close();
                                return Convert.ToBase64String(cipherTextBytes);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reverses Encrypt by slicing the decoded bytes at the 32-byte and 64-byte offsets. It
        /// then derives the same key from the passphrase and the embedded salt, and decrypts the
        /// remainder with the embedded IV. Input shorter than 64 bytes leaves no ciphertext to
        /// decrypt.
        /// </summary>
        public static string Decrypt(string cipherText, string passPhrase)
        {
            // Get the complete stream of bytes that represent:
            // [32 bytes of Salt] + [32 bytes of IV] + [n bytes of CipherText]
            var cipherTextBytesWithSaltAndIv = Convert.FromBase64String(cipherText);
            // Get the saltbytes by extracting the first 32 bytes from the supplied cipherText bytes.
            var saltStringBytes = cipherTextBytesWithSaltAndIv.Take(Keysize / 8).ToArray();
            // Get the IV bytes by extracting the next 32 bytes from the supplied cipherText bytes.
            var ivStringBytes = cipherTextBytesWithSaltAndIv.Skip(Keysize / 8).Take(Keysize / 8).ToArray();
            // Get the actual cipher text bytes by removing the first 64 bytes from the cipherText string.
            var cipherTextBytes = cipherTextBytesWithSaltAndIv.Skip((Keysize / 8) * 2).Take(cipherTextBytesWithSaltAndIv.Length - ((Keysize / 8) * 2)).ToArray();

            using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                var keyBytes = password.GetBytes(Keysize / 8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.BlockSize = Keysize;
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;
                    using (var decryptor = symmetricKey.CreateDecryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                // The plaintext can never be longer than the padded ciphertext, so
                                // a buffer of that length is enough. Only decryptedByteCount bytes
                                // are decoded, which drops the unused tail.
                                var plainTextBytes = new byte[cipherTextBytes.Length];
                                var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                memoryStream.Close();
                                cryptoStream.Close();
                                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Supplies both the salt and the IV for Encrypt. Their 32-byte length equals Keysize / 8,
        /// which Decrypt relies on.
        /// </summary>
        private static byte[] Generate256BitsOfRandomEntropy()
        {
            var randomBytes = new byte[32]; // 32 Bytes will give us 256 bits.
            using (var rngCsp = new RNGCryptoServiceProvider())
            {
                // Fill the array with cryptographically secure random bytes.
                rngCsp.GetBytes(randomBytes);
            }
            return randomBytes;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes with SHA-512, with no salt, and returns 128 uppercase hex
        /// characters, because BitConverter gives dash-separated uppercase pairs and the dashes are
        /// removed.
        /// </summary>
        public static string HashPassword(string password)
        {
            SHA512Managed hashString = new SHA512Managed();

            return BitConverter.ToString(hashString.ComputeHash(Encoding.UTF8.GetBytes(password))).Replace("-", "");
        }

        /// <summary>
        /// Uses an ordinal, case-sensitive comparison, so the stored hash must be in the same
        /// uppercase hex form HashPassword produces.
        /// </summary>
        public static bool PasswordEqualsHash(string password, string hash)
        {
            return HashPassword(password) == hash;
        }


        #endregion

        /// <summary>
        /// Removes backtick characters only and leaves the rest of the address untouched. A null
        /// address throws.
        /// </summary>
        internal static string RemoveInvalidEmailChars(string emailAddress)
        {
            return emailAddress.Replace("`", "");
        }

        /// <summary>
        /// Rebuilds the text after the first "?" through an HttpUtility query collection, whose
        /// ToString URL-encodes each name and value. Each parameter is split at its first "=", and
        /// a repeated name keeps its last value. A parameter with no "=" makes Substring throw, so
        /// the catch returns the path exactly as it was passed in.
        /// </summary>
        internal static string EncodeQueryParams(string service)
        {
            try
            {
                string queryString = string.Empty;

                if (service.Contains("?"))
                {

                    var queryParams = service.Substring(service.IndexOf("?") + 1).Split('&');
                    NameValueCollection c;

                    //Parse raw query string to maintain case sensitivity
                    c = HttpUtility.ParseQueryString(string.Empty);
                    foreach (string queryParam in queryParams)
                    {
                        c[queryParam.Substring(0, queryParam.IndexOf("="))] = queryParam.Substring(queryParam.IndexOf("=") + 1);
                    }

                    queryString = c.ToString();
                    // Keeps everything up to and including the "?" so the encoded query string can
                    // be appended directly.
                    service = service.Substring(0, service.IndexOf("?") + 1);
                }


                return service + queryString;
            }
            catch
            {
                return service;
            }
        }

        /// <summary>
        /// Returns true for the seven punctuation categories and the four symbol categories listed.
        /// Letters, digits, separators, control and other characters return false.
        /// </summary>
        public static bool CheckSymbol(UnicodeCategory uc)
        {
            switch (uc)
            { // Allow punctuation & symbols into valid unicode
                case UnicodeCategory.ConnectorPunctuation:
                case UnicodeCategory.DashPunctuation:
                case UnicodeCategory.OpenPunctuation:
                case UnicodeCategory.ClosePunctuation:
                case UnicodeCategory.InitialQuotePunctuation:
                case UnicodeCategory.FinalQuotePunctuation:
                case UnicodeCategory.OtherPunctuation:
                case UnicodeCategory.MathSymbol:
                case UnicodeCategory.CurrencySymbol:
                case UnicodeCategory.ModifierSymbol:
                case UnicodeCategory.OtherSymbol:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Each character at or above U+0080 takes at least two UTF-8 bytes, so any such character
        /// makes the counts differ. For example, "café" has 4 characters but 5 bytes. A null value
        /// throws.
        /// </summary>
        public static bool IsASCII(this string value)
        {
            // ASCII encoding replaces non-ascii with question marks, so we use UTF8 to see if multi-byte sequences are there
            return Encoding.UTF8.GetByteCount(value) == value.Length;
        }

        /// <summary>
        /// With the user flag set, the path starts with "{userid}", which PostAsync fills in. For
        /// example, ("7", true, true) gives "Users/{userid}/Payrolls/7/v1/Departments?page=", and
        /// the caller appends the page number. Without pageFlag, the path ends in "/".
        /// </summary>
        public static string GetDepartmentsServiceURL(string pid, bool userFlag, bool pageFlag)
        {
            string Url = userFlag ? "Users/{userid}/Payrolls/" : "Payrolls/";
            Url += pid + "/v1/Departments";
            Url += pageFlag ? "?page=" : "/";
            return Url;
        }


        /// <summary>
        /// Same shape as the departments path, with the AccountGroups resource.
        /// </summary>
        public static string GetAccountGroupsServiceURL(string pid, bool userFlag, bool pageFlag)
        {
            string Url = userFlag ? "Users/{userid}/Payrolls/" : "Payrolls/";
            Url += pid + "/v1/AccountGroups";
            Url += pageFlag ? "?page=" : "/";
            return Url;
        }

        /// <summary>
        /// Same shape as the departments path, with the AnalysisLevels resource.
        /// </summary>
        public static string GetAnalyisLevelsServiceURL(string pid, bool userFlag, bool pageFlag)
        {
            string Url = userFlag ? "Users/{userid}/Payrolls/" : "Payrolls/";
            Url += pid + "/v1/AnalysisLevels";
            Url += pageFlag ? "?page=" : "/";
            return Url;
        }

        /// <summary>
        /// Nests the entries under one analysis level, so alid is placed before the version
        /// segment.
        /// </summary>
        public static string GetAnalyisLevelEntriesServiceURL(string pid, string alid, bool userFlag, bool pageFlag)
        {
            string Url = userFlag ? "Users/{userid}/Payrolls/" : "Payrolls/";
            Url += pid + "/AnalysisLevels/" + alid + "/v1/AnalysisEntries";
            Url += pageFlag ? "?page=" : "/";
            return Url;
        }

        /// <summary>
        /// Nests the cost splits under a payroll, a period and an employee, with the version
        /// segment just before the resource.
        /// </summary>
        public static string GetEmployeeSplitsServiceURL(string pid, string ppid, string eid, bool userFlag, bool pageFlag)
        {
            string Url = userFlag ? "Users/{userid}/Payrolls/" : "Payrolls/";
            Url += pid + "/Periods/" + ppid + "/Employees/" + eid + "/v1/CostSplits";
            Url += pageFlag ? "?page=" : "/";
            return Url;
        }

        /// <summary>
        /// Goes one level below GetEmployeeSplitsServiceURL, adding the cost split id before the
        /// version segment.
        /// </summary>
        public static string GetEmployeeSplitAnalysisServiceURL(string pid, string ppid, string eid, string csid, bool userFlag, bool pageFlag)
        {
            string Url = userFlag ? "Users/{userid}/Payrolls/" : "Payrolls/";
            Url += pid + "/Periods/" + ppid + "/Employees/" + eid + "/CostSplits/" + csid + "/v1/AnalysisLevelEntries";
            Url += pageFlag ? "?page=" : "/";
            return Url;
        }

        /// <summary>
        /// Always uses the per-user prefix and has no paging form. Only the date part is sent,
        /// formatted as year-month-day in a query parameter, so the time of day is dropped.
        /// </summary>
        public static string GetEmployeeDateChangedURL(string pid, long ppid, long eid, DateTime dateChanged)
        {
            string Url = "Users/{userid}/Payrolls/";
            Url += pid + "/Periods/" + ppid + "/Data/" + eid + "/v1/DateChanged?dateChanged=" + dateChanged.Date.ToString("yyyy-MM-dd");
            return Url;
        }

        /// <summary>
        /// Same path as the other overload, but without the dateChanged query parameter.
        /// </summary>
        public static string GetEmployeeDateChangedURL(string pid, long ppid, long tid)
        {
            string Url = "Users/{userid}/Payrolls/";
            Url += pid + "/Periods/" + ppid + "/Data/" +tid + "/v1/DateChanged"; ;
            return Url;
        }

        /// <summary>
        /// The endpoint text is inserted verbatim after "v1/". With pageFlag false, which is the
        /// default, the path ends in "/".
        /// </summary>
        public static string GetEmployeeStatuatoryServiceURL(string pid, long ppid, long eid, string endpoint, bool pageFlag = false)
        {
            string Url = "Users/{userid}/Payrolls/";
            Url += pid + "/Periods/" + ppid + "/Employees/" + eid + "/v1/" + endpoint;
            Url += pageFlag ? "?page=" : "/";

            return Url;
        }

        /// <summary>
        /// Hashes the bytes from Encoding.Default rather than UTF-8, so for non-ASCII text the
        /// result follows the platform's default encoding. Returns 64 uppercase hex characters.
        /// </summary>
        public static string GenerateSHA256String(string inputString)
        {
            SHA256 sha256 = SHA256.Create();
            byte[] bytes = Encoding.Default.GetBytes(inputString);
            byte[] hash = sha256.ComputeHash(bytes);
            return  GetStringFromHash(hash);
        }

        private static string GetStringFromHash(byte[] hash)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" writes each byte as exactly two uppercase hex digits, keeping leading
                // zeros, so 0x0A becomes "0A".
                result.Append(hash[i].ToString("X2"));
            }
            return result.ToString();
        }

        public static HRPayroll ConvertPayrollToHRPayroll(Payroll payroll)
        {
            // Converts by a JSON round trip, so properties are matched by their serialized names,
            // and those absent from the target type are dropped.
            return JsonConvert.DeserializeObject<HRPayroll>(JsonConvert.SerializeObject(payroll));
        }

        /// <summary>
        /// Inverse JSON round trip. Any data that HRPayroll does not carry comes back empty or at
        /// its default value.
        /// </summary>
        public static Payroll ConvertHRPayrollToPayroll(HRPayroll hrPayroll)
        {
            return JsonConvert.DeserializeObject<Payroll>(JsonConvert.SerializeObject(hrPayroll));
        }

        /// <summary>
        /// Copies the field through JSON in the same way as the payroll converters.
        /// </summary>
        public static HRTimesheetField ConvertTimesheetFieldToHRTimesheetFieldl(TimesheetField timesheetField)
        {
            return JsonConvert.DeserializeObject<HRTimesheetField>(JsonConvert.SerializeObject(timesheetField));
        }

        /// <summary>
        /// Builds a Basic header from "username:password" encoded as ASCII and then Base64. For
        /// example, "a" and "b" give "YTpi". Under ASCII encoding, non-ASCII characters become "?".
        /// </summary>
        public static AuthenticationHeaderValue CreateAuthHeader(string username, string password)
        {
            var credentials = string.Format("{0}:{1}", username, password);
            var credentialsBytes = Encoding.ASCII.GetBytes(credentials);
            var credentialsBase64 = Convert.ToBase64String(credentialsBytes);
            return new AuthenticationHeaderValue("Basic", credentialsBase64);
        }

        /// <summary>
        /// Class for handling logging
        /// </summary>
        public static class Logger
        {

            /// <summary>
            /// Logs a message to the log file
            /// </summary>
            /// <param name="msg"></param>
            public static void LogMessage(RemoteEntryMessage msg)
            {
                // The file is named from the current working directory and the year and month, so
                // a new file starts each month. Any failure, including an unwritable directory or
                // a null message, is swallowed.
                try
                {
                    string logFilePath = System.Environment.CurrentDirectory + "\\RPELog" + DateTime.Now.ToString("yyyyMM") + ".txt";
                    if (!System.IO.File.Exists(logFilePath))
                    {
                        System.IO.File.Create(logFilePath).Close();
                    }
                    using (System.IO.StreamWriter w = System.IO.File.AppendText(logFilePath))
                    {
                        Log(msg.Severity.ToString(), msg.Message, msg.Detail, w);
                    }
                }
                catch
                {

                }
            }

            /// <summary>
            /// Logs an exception that has been thrown
            /// </summary>
            /// <param name="ex"></param>
            public static void LogException(RPEException ex)
            {
                try
                {
                    // Uses the same monthly file as LogMessage and takes severity, message and
                    // detail from the wrapped RPEMessage.
                    string logFilePath = System.Environment.CurrentDirectory + "\\RPELog" + DateTime.Now.ToString("yyyyMM") + ".txt";
                    if (!System.IO.File.Exists(logFilePath))
                    {
                        System.IO.File.Create(logFilePath).Close();
                    }
                    using (System.IO.StreamWriter w = System.IO.File.AppendText(logFilePath))
                    {
                        Log(ex.RPEMessage.Severity.ToString(), ex.RPEMessage.Message, ex.RPEMessage.Detail, w);
                    }
                }
                catch
                {

                }
            }

            /// <summary>
            /// Always logs at ERROR, with the short message and the full exception text as the
            /// detail.
            /// </summary>
            public static void LogException(Exception ex)
            {
                try
                {
                    string logFilePath = System.Environment.CurrentDirectory + "\\RPELog" + DateTime.Now.ToString("yyyyMM") + ".txt";
                    if (!System.IO.File.Exists(logFilePath))
                    {
                        System.IO.File.Create(logFilePath).Close();
                    }
                    using (System.IO.StreamWriter w = System.IO.File.AppendText(logFilePath))
                    {
                        Log(LogType.ERROR.ToString(), ex.Message, ex.ToString(), w);
                    }
                }
                catch
                {

                }
            }

            /// <summary>
            /// Writes one pipe-separated line: a millisecond timestamp, then the level, the message
            /// and the detail. Pipes or line breaks inside the message or detail are written as
            /// they are, so they change how the line splits.
            /// </summary>
            private static void Log(string logLevel, string logMessage, string detail, TextWriter w)
            {
                try
                {
                    w.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "|" + logLevel + "|" + logMessage + "|" + detail);
                }
                catch
                {

                }
            }
        }
    }
}
