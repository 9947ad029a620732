/*
 * Holds a phone number as a country code and a number for COM clients and JSON. Both parts carry
 * the same null-handling converter.
 */
using System.Runtime.InteropServices;

using Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces;
using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;

using Newtonsoft.Json;

using Newtonsoft.Json.Converters;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    [ComVisible(true)]
    [Guid("3A690962-8231-48A6-877E-2B8323336A24")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Phone : IPhone
    {
        /// <summary>
        /// COM activation creates the object with no arguments, so removing this constructor breaks
        /// COM creation.
        /// </summary>
        public Phone() { /* Default constructor required for interop */
        }

        public Phone(string countryCode, string phoneNumber)
        {
            this.CountryCode = countryCode;
            this.PhoneNumber = phoneNumber;
        }

        /// <summary>
        /// Both string properties pass an empty string to JsonNullConverter, pairing null handling
        /// with the empty value.
        /// </summary>
        [JsonConverter(typeof(JsonNullConverter<string>), "")]
        public string CountryCode { get; set; }

        [JsonConverter(typeof(JsonNullConverter<string>), "")]
        public string PhoneNumber { get; set; }
    }
}
