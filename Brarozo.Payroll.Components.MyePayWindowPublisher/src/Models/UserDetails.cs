/*
 * Holds a user's personal details for COM clients and JSON serialization. Marker values are used
 * where a field is unset: the payroll ID converter takes -1, and the date of birth starts at the
 * value that NullDateLte1900 maps to, matching its own converter.
 */
using System;
using System.Runtime.InteropServices;

using Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces;
using Brarozo.Payroll.Components.PublisherCore;
using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;

using Newtonsoft.Json;

using Newtonsoft.Json.Converters;

using static Brarozo.Payroll.Components.PublisherCore.JsonUtilities.StandardValue;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    [ComVisible(true)]
    [Guid("079A6E59-537E-4433-9D9A-320F75846F53")]
    [ClassInterface(ClassInterfaceType.None)]
    public class UserDetails : IUserDetails
    {
        /// <summary>
        /// The -1 given to the converter pairs a payroll ID marker with null handling. An unset int
        /// property is 0, not -1, so the caller must assign -1 for it to apply.
        /// </summary>
        [JsonConverter(typeof(JsonNullConverter<int>), -1)]
        public int PayrollID
        {
            get;
            set;
        }

        public string Initials
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// Initializing DoB from the same StandardValue its converter uses means an untouched
        /// instance already holds the marker date rather than DateTime.MinValue.
        /// </summary>
        [JsonConverter(typeof(JsonNullConverter<DateTime>), NullDateLte1900)]
        public DateTime DoB
        {
            get;
            set;
        } = EnumHelper.GetValue<DateTime>(NullDateLte1900);

        /// <summary>
        /// Gender, MaritalStatus and NbrChildren are stored as plain integers, with no range checks
        /// here.
        /// </summary>
        public int Gender
        {
            get;
            set;
        }

        public string FirstName
        {
            get;
            set;
        }

        public string LastName
        {
            get;
            set;
        }

        public int MaritalStatus
        {
            get;
            set;
        }

        public int NbrChildren
        {
            get;
            set;
        }

        public string Nationality
        {
            get;
            set;
        }

        public string SecretKey
        {
            get;
            set;
        }
    }
}
