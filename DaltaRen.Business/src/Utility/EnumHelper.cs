using System;
using System.ComponentModel;

namespace DaltaRen.Business.Utility
{
	/// <summary>
	/// Enum helpers.
	/// </summary>
	public static class EnumHelper
	{
		/// <summary>
		/// The value's Description attribute text, or its name when it has none.
		/// </summary>
		public static string GetDescription(this Enum value)
		{
			var field = value.GetType().GetField(value.ToString());
			var attributes = field == null ? null : (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
			return attributes != null && attributes.Length > 0 ? attributes[0].Description : value.ToString();
		}
	}
}
