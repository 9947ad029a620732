/*
 * Extension helpers read enum labels from DescriptionAttribute or CategoryAttribute and fall back
 * to the member name. GetValueFromDescription does the reverse lookup: it turns a label back into
 * an enum value.
 */
using System;

public static class enums
{
	public static string DescriptionAttr<T>(this T source)
	{
		if (source == null)
		{
			return "";
		}
		// Looks up the field named by ToString. For a value with no single named member, such as
		// an undefined number, GetField returns null and the chained call throws
		// NullReferenceException.
		System.ComponentModel.DescriptionAttribute[] fieldAttributes = (System.ComponentModel.DescriptionAttribute[])source.GetType().GetField(source.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
		if ((fieldAttributes != null) && (fieldAttributes.Length > 0))
		{
			return fieldAttributes[0].Description;
		}
		else
		{
			return source.ToString();
		}
	}
	/// <summary>
	/// Works like DescriptionAttr, but reads CategoryAttribute. A member without a category returns
	/// its own name.
	/// </summary>
	public static string CategoryAttr<T>(this T source)
	{
		if (source == null)
		{
			return "";
		}
		System.ComponentModel.CategoryAttribute[] fieldAttributes = (System.ComponentModel.CategoryAttribute[])source.GetType().GetField(source.ToString()).GetCustomAttributes(typeof(System.ComponentModel.CategoryAttribute), false);
		if ((fieldAttributes != null) && (fieldAttributes.Length > 0))
		{
			return fieldAttributes[0].Category;
		}
		else
		{
			return source.ToString();
		}
	}
	/// <summary>
	/// A field with a Description matches only on that text, and a field without one matches only
	/// on its name. The first match in field order wins. Any non-enum T throws
	/// InvalidOperationException, and no match throws ArgumentException.
	/// </summary>
	public static T GetValueFromDescription<T>(string description)
	{
		Type type = typeof(T);
		if (!type.IsEnum) {
			throw new InvalidOperationException();
		}
		foreach (var field in type.GetFields())
		{
			var attribute = Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute)) as System.ComponentModel.DescriptionAttribute;
			if (attribute != null)
			{
				if (attribute.Description == description)
					return (T)field.GetValue(null);
			}
			else
			{
				if (field.Name == description)
					return (T)field.GetValue(null);
			}
		}
		throw new ArgumentException("Not found.", "description");
	}
}
