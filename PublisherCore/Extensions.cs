using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Security.Cryptography;

namespace Brarozo.Payroll.Components.PublisherCore
{
    public static class Extensions
    {

        public static string NullFormat(this string value, Func<string, string> notnullTransform = null,  Func<string, string> nullTransform = null)
        {
            if (!value.IsNullOrEmpty())
            {
                return notnullTransform != null ? notnullTransform.Invoke(value) : value;
            }

            return nullTransform != null ? nullTransform.Invoke(value) : value;
        }
        /// <summary>
        /// Unwinds all exceptions and returns a string concatenating them using a '->' indicator.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static string GetMessage(this Exception source)
        {
            return source.Message + (source.InnerException != null ? " -> " + source.InnerException.GetMessage() : string.Empty);
        }

        /// <summary>
        /// Determines whether the specified value is null.  Excellent for Fluent expressions.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static bool IsNull<T>(this T source) where T : class
        {
            return source == null;
        }

        /// <summary>
        /// Determines whether the specified value is not null.  Excellent for Fluent expressions.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The value.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static bool IsNotNull<T>(this T source) where T : class
        {
            return source != null;
        }

        /// <summary>
        /// Throws if the source is not null.  Excellent for Fluent expressions.
        /// </summary>
        /// <param name="source">The source.</param>
        [DebuggerStepThrough]
        public static void Throw(this Exception source) 
        { 
            if (source != null) {
                throw source;
            } 
        }

        /// <summary>
        /// Nones the specified predicate.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <param name="predicate">The predicate.</param>
        /// <returns></returns>
        public static bool None<T>(this IEnumerable<T> source, Predicate<T> predicate)
        {
            if (source == null)
            {
                return true;
            }

            // Test the return value of Any using predicate and negate it
            return !source.Any(it => predicate.Invoke(it));
        }

        /// <summary>
        /// Executes the specified action for each item.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <param name="action">The action to execute.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static void Each<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source) {
                action(item);
            }
        }

        /// <summary>
        /// Eaches the specified function.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <param name="function">The function.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static IEnumerable<T> Each<T>(this IEnumerable<T> source, Func<T,T> function)
        {
            foreach (T item in source) {
                yield return function(item);
            }
        }

        [DebuggerStepThrough]
        public static T As<T>(this object source) where T : class
        {
            return source as T;
        }

        /// <summary>
        /// Returns a null value if the enumerable is empty.  This is useful when doing operations
        /// where issuing a null value is required.  If the enumerable contains data is simply returned.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static IEnumerable<T> EmptyToNull<T>(this IEnumerable<T> source)
        {
            return source == null || source?.Count() == 0 ? null : source;
        }

        /// <summary>
        /// Indicates whether the source string is null or empty.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static bool IsMissing(this string source)
        {
            return string.IsNullOrWhiteSpace(source);
        }
        /// <summary>
        /// Determines whether the specified source is null or empty.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static bool IsNullOrEmpty(this Guid? source)
        {
            return source == null || source == Guid.Empty;
        }

        /// <summary>
        /// Indicates whether the source string is null or empty.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static bool IsNullOrEmpty(this string source)
        {
            return string.IsNullOrEmpty(source);
        }

        /// <summary>
        /// Parses the Guid.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static Guid? ParseGuid(this string source)
        {
            return source.IsMissing() ? default(Guid?) : Guid.Parse(source);
        }

        /// <summary>
        /// Parses the specified string into a Uri object.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static Uri ToUri(this string source)
        {
            return new Uri(source);
        }
        /// <summary>
        /// Indicates whether the specified source is a valid Uri address.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static bool IsUri(this string source)
        {
            return Uri.IsWellFormedUriString(source, System.UriKind.Absolute);
        }
        /// <summary>
        /// Indicates whether the specified source is a valid Uri address using the specified scheme.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="uriScheme">The Uri Scheme. http or https.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static bool IsUri(this string source, string uriScheme)
        {
            return source.IsUri() && new Uri(source).Scheme == uriScheme;
        }

        /// <summary>
        /// Converts the name value collection to a enumerable of KeyValuePairs.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static IEnumerable<KeyValuePair<string, string>> ToKeyValuePairs(this NameValueCollection source)
        {
            foreach (string key in source.AllKeys)
            {
                yield return new KeyValuePair<string, string>(key, source[key]);
            }
        }

        /// <summary>
        /// Converts a JSON string to a generic object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static T JConvert<T>(this string source)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(source);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Converts an object into a JSON string.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static string ToJson<T>(this T source) where T : class
        {
            return JsonConvert.SerializeObject(source);
        }

        /// <summary>
        /// Converts an object to a Json object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static JObject ToJObject<T>(this T source) where T: class
        {
            return JObject.Parse(JsonConvert.SerializeObject(source));
        }

        /// <summary>
        /// Converts the JSON string to HttpContent
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static HttpContent ToHttpContent(this string source)
        {
            return new StringContent(source, Encoding.UTF8, "application/json");
        }

        /// <summary>
        /// Converts the NameValueCollection to form url encoded HttpContent.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static HttpContent ToHttpContent(this NameValueCollection source)
        {
            return new FormUrlEncodedContent(source?.ToKeyValuePairs());
        }

        /// <summary>
        /// Reads the content of the http response message returning a string.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static string ContentString(this HttpResponseMessage source)
        {
            return source.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Reads the content of the HTTP response message.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public static T GetContent<T>(this HttpResponseMessage source)
        {
            return source.Content.ReadAsStringAsync().Result.JConvert<T>();
        }

        public static string DecryptString(this string encryptedvalue, string encryptionkey)
        {
            MemoryStream memory = new MemoryStream(Convert.FromBase64String(encryptedvalue));
            string result = null;

            try
            {
                using (CryptoStream cryptographicStream = new CryptoStream(memory, GetAes(Aes.Create(), encryptionkey).CreateDecryptor(), CryptoStreamMode.Read))
                {
                    using (StreamReader reader = new StreamReader(cryptographicStream))
                    {
                        result = reader.ReadToEnd();
                    }
                }
            }
            catch (CryptographicException ex)
            {
                if (ex.Message == "Padding is invalid and cannot be removed.")
                {
                    throw new ApplicationException("Universal Microsoft Cryptographic Exception", ex);
                }
                throw;
            }

            return result;
        }

        public static string EncryptString(this string valueToEncrypt, string encryptionKey)
        {
            string result = null;
            try
            {
                using (MemoryStream memory = new MemoryStream())
                {
                    using (CryptoStream cryptographicStream = new CryptoStream(memory, GetAes(Aes.Create(), encryptionKey).CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        using (StreamWriter writer = new StreamWriter(cryptographicStream))
                        {
                            writer.Write(valueToEncrypt);
                        }
                    }
                    result = Convert.ToBase64String(memory.ToArray());
                }
            }
            catch (CryptographicException ex)
            {
                if (ex.Message == "Padding is invalid and cannot be removed.")
                {
                    throw new ApplicationException("Universal Microsoft Cryptographic Exception", ex);
                }
                throw;
            }
            
            return result;
        }

        [DebuggerStepThrough]
        public static Aes GetAes(this Aes aes, string encryptionkey)
        {
            // Placeholder salt; supply the real value from configuration.
            Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(encryptionkey, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });

            aes.Key = key.GetBytes(32);
            aes.IV = key.GetBytes(16);

            return aes;
        }

        public static Int32 ToInt(this String value)
        {
            return Convert.ToInt32(value);
        }

        public static int TaxYear(this DateTime date)
        {
            return (date.Month < 4) || (date.Month == 4 && date.Day < 6) ? date.Year - 1 : date.Year;
        }

        public static DateTime TaxYearStart(this DateTime date)
        {
            return new DateTime(date.TaxYear(), 4, 6);
        }

        public static DateTime AddWeeks(this DateTime date, int weeks)
        {
            return date.AddDays(weeks * 7);
        }
    }
}
