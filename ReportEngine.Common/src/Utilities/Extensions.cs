/*
 * Enum and string helpers. GetDescription returns an enum member's DescriptionAttribute text.
 * ToList pairs each value of an enum type with that text. Truncate cuts a string to a maximum
 * length.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace ReportEngine.Common.Utilities
{
	public static class Extensions
	{
		public static string GetDescription(this Enum element)
		{
			Type type = element.GetType();
			// If no member matches, such as a combined flags value, or the member has no
			// attribute, the method falls back to ToString.
			System.Reflection.MemberInfo[] memInfo = type.GetMember(element.ToString());
            if (memInfo != null && memInfo.Length > 0)
            {
			    object[] attributes = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
			    if (attributes != null && attributes.Length > 0)
				    return ((DescriptionAttribute)attributes[0]).Description;
            }

			return element.ToString();
		}

		public static IList ToList(this Type type)
		{
			if (type == null) throw new ArgumentNullException("type");

			ArrayList list = new ArrayList();
			System.Array enumValues = System.Enum.GetValues(type);

			foreach (Enum value in enumValues)
			{
				var item = new System.Collections.Generic.KeyValuePair<Enum, string>(value, value.GetDescription());
				if (!list.Contains(item)) // a second name of a member gives the same pair
					list.Add(item);
			}

			return list;
		}


        /// <summary>
        /// A string that fits is returned unchanged, and "Payslip" with 3 gives "Pay". A negative
        /// length makes Substring throw even for an empty string.
        /// </summary>
        public static string Truncate(this string source, int length)
        {
            if (source.Length > length)
            {
                source = source.Substring(0, length);
            }
            return source;
        }

	}
}
