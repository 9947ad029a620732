/*
 * Static helpers that Connector imports with using static. They cover null and empty checks,
 * enumerable shortcuts, conversion of text to Guid, Uri and int, JSON conversion, building and
 * reading HTTP content, passphrase-based AES string encryption, and date arithmetic for a tax year
 * starting on 6 April. EncryptString and DecryptString both get their key and IV from GetAes, so a
 * given passphrase always yields the same key and IV, and decrypting with the passphrase used to
 * encrypt returns the original text. JConvert and GetContent swallow parse errors and return a
 * default value instead of throwing.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;

namespace Brarozo.Payroll.Components.PublisherCore
{
    public static class Extensions
    {
        /// <summary>
        /// Uses the string IsNullOrEmpty overload. A missing transform returns the value untouched,
        /// e.g. "".NullFormat(s =&gt; "[" + s + "]", s =&gt; "n/a") gives "n/a", while "x" with no
        /// notnullTransform gives "x".
        /// </summary>
        public static string NullFormat(this string value, Func<string, string> notnullTransform = null, Func<string, string> nullTransform = null)
        {
            if (IsNullOrEmpty(value))
            {
                return nullTransform == null ? value : nullTransform(value);
            }
            return notnullTransform == null ? value : notnullTransform(value);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static string GetMessage(this Exception source)
        {
            // Walks the InnerException chain recursively, so outer "A" wrapping inner "B" gives "A
            // -> B".
            return source.Message + (source.InnerException != null ? " -> " + GetMessage(source.InnerException) : string.Empty);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static bool IsNull<T>(this T source) where T : class
        {
            return source == null;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static bool IsNotNull<T>(this T source) where T : class
        {
            return source != null;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static void Throw(this Exception source)
        {
            // A null exception is a no-op rather than an error.
            if (source != null)
                throw source;
        }

        public static bool None<T>(this IEnumerable<T> source, Predicate<T> predicate)
        {
            // A null source counts as having no matches, and an empty one does too, because All is
            // true on an empty sequence.
            return source == null ? true : source.All(it => !predicate(it));
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static void Each<T>(this IEnumerable<T> source, Action<T> action)
        {
            // Runs the action immediately, unlike the Func overload, which does nothing until its
            // result is enumerated.
            foreach (var item in source)
                action(item);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static IEnumerable<T> Each<T>(this IEnumerable<T> source, Func<T, T> function)
        {
            // Deferred through yield, so the function runs only as the result is enumerated, and
            // runs again on each enumeration.
            foreach (var item in source)
                yield return function(item);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static T As<T>(this object source) where T : class
        {
            return source as T;
        }
        
        [System.Diagnostics.DebuggerStepThrough]
        public static IEnumerable<T> EmptyToNull<T>(this IEnumerable<T> source)
        {
            // Count enumerates the whole sequence once. Null and zero-length sequences both come
            // back as null.
            return source == null || (source != null && source.Count() == default(int)) ? null : source;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static bool IsMissing(this string source)
        {
            return string.IsNullOrWhiteSpace(source);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static bool IsNullOrEmpty(this Guid? source)
        {
            return source == null ? true : source == Guid.Empty ? true : false;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static bool IsNullOrEmpty(this string source)
        {
            return string.IsNullOrEmpty(source);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static Guid? ParseGuid(this string source)
        {
            // Blank or whitespace text gives null. Any other text that is not a GUID makes
            // Guid.Parse throw FormatException.
            return source.IsMissing() ? (Guid?)null : Guid.Parse(source);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static Uri ToUri(this string source)
        {
            return new Uri(source);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static bool IsUri(this string source)
        {
            return Uri.IsWellFormedUriString(source, UriKind.Absolute);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static bool IsUri(this string source, string uriScheme)
        {
            // Uri.Scheme is lower case, and the comparison is exact, so passing "HTTPS" never
            // matches.
            return source.IsUri() && new Uri(source).Scheme == uriScheme;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static IEnumerable<KeyValuePair<string, string>> ToKeyValuePairs(this NameValueCollection source)
        {
            // A key holding several values yields them as one comma-joined string, as the
            // NameValueCollection indexer returns them.
            foreach (var key in source.AllKeys)
                yield return new KeyValuePair<string, string>(key, source[key]);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static T JConvert<T>(this string source)
        {
            try
            {
                // Any failure, including malformed JSON or null input, yields default(T): null for
                // reference types, 0 for int.
                return JsonConvert.DeserializeObject<T>(source);
            }
            catch
            {
                return default(T);
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static string ToJson<T>(this T source) where T : class
        {
            return JsonConvert.SerializeObject(source);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static JObject ToJObject<T>(this T source) where T : class
        {
            return JObject.Parse(JsonConvert.SerializeObject(source));
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static HttpContent ToHttpContent(this string source)
        {
            return new StringContent(source, Encoding.UTF8, "application/json");
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static HttpContent ToHttpContent(this NameValueCollection source)
        {
            return new FormUrlEncodedContent(source != null ? source.ToKeyValuePairs() : null);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static string ContentString(this HttpResponseMessage source)
        {
            // Blocks the calling thread until the whole body has been read.
            return source.Content.ReadAsStringAsync().Result;
        }

        public static T GetContent<T>(this HttpResponseMessage source)
        {
            // Because it goes through JConvert, a body that cannot be parsed gives default(T)
            // rather than an exception.
            return source.Content.ReadAsStringAsync().Result.JConvert<T>();
        }

        public static string DecryptString(this string encryptedvalue, string encryptionkey)
        {
            // Input must be Base64 text, otherwise FormatException is thrown before any decryption
            // starts.
            var cipherBytes = Convert.FromBase64String(encryptedvalue);
            var ms = new MemoryStream(cipherBytes);
            string Decryptedvalue = null;
            try
            {
                using (var cs = new CryptoStream(ms, Aes.Create().GetAes(encryptionkey).CreateDecryptor(), CryptoStreamMode.Read))
                {
                    using (var sr = new StreamReader(cs))
                    {
                        Decryptedvalue = sr.ReadToEnd();
                    }
                }
            }

            catch (CryptographicException cx)
            {
                // Only a CryptographicException with exactly this message is wrapped, with the
                // original as the inner exception. Any other is rethrown unchanged.
                if (cx.Message == "Padding is invalid and cannot be removed.")
                {

                    throw new ApplicationException("Universal Microsoft Cryptographic Exception", cx);
                }
                else throw;
            }

            return Decryptedvalue;
        }


        /// <summary>
        /// This method is to encrypt the text
        /// </summary>
        public static string EncryptString(this string valueToEncrypt, string encryptionKey)
        {
            // Plaintext is written through StreamWriter into the encrypting stream, which writes
            // the ciphertext to the memory buffer.
            string encryptedvalue = null;
            try
            {
                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, Aes.Create().GetAes(encryptionKey).CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        using (var sw = new StreamWriter(cs))
                        {
                            sw.Write(valueToEncrypt);
                        }
                    }
                    // Read after the CryptoStream block ends, because disposing it writes the
                    // final padded block. MemoryStream.ToArray still works once the stream is
                    // closed.
                    encryptedvalue = Convert.ToBase64String(ms.ToArray());
                }
            }

            catch (CryptographicException cx)
            {
                if (cx.Message == "Padding is invalid and cannot be removed.")
                {

                    throw new ApplicationException("Universal Microsoft Cryptographic Exception", cx);
                }
                else throw;
            }

            return encryptedvalue;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static Aes GetAes(this Aes aes, string encryptionkey)
        {
            // Key and IV come from one derived byte stream with a fixed salt: the first 32 bytes
            // form a 256-bit key and the next 16 the IV. The same passphrase therefore always
            // gives the same pair.
            var rfc2898 = new Rfc2898DeriveBytes(encryptionkey, new byte[] {
                0x50, 0x4c, 0x41, 0x43, 0x45, 0x48,
                0x4f, 0x4c, 0x44, 0x45, 0x52, 0x30, 0x31});
            aes.Key = rfc2898.GetBytes(32);
            aes.IV = rfc2898.GetBytes(16);
            return aes;
        }

        public static int ToInt(this string value)
        {
            // A null string converts to 0, while non-numeric text throws FormatException.
            return Convert.ToInt32(value);
        }

        public static int TaxYear(this DateTime date)
        {
            // The year turns over on 6 April: 5 Apr 2024 gives 2023, 6 Apr 2024 gives 2024, and 1
            // Jan 2024 gives 2023.
            return date.Month < 4 || date.Month == 4 && date.Day < 6 ? date.Year - 1 : date.Year;
        }

        public static DateTime TaxYearStart(this DateTime date)
        {
            // For 1 Jan 2024 the tax year is 2023, so this returns 6 Apr 2023.
            return new DateTime(date.TaxYear(), 4, 6);
        }

        public static DateTime AddWeeks(this DateTime date, int weeks)
        {
            // The int multiplication happens before the cast, and negative weeks move the date
            // backwards.
            return date.AddDays((double)(weeks * 7));
        }
    }
}
