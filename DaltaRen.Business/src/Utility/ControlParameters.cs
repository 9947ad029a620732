using System.Collections.Generic;
using DaltaRen.Data.Models.Enums;

namespace DaltaRen.Business.Utility
{
	///<summary>
	/// Contains generic control overriding parameters to be used by a <see cref="IView"/>.
	///</summary>
	public class ControlParameters
	{
		/// <summary>
		/// Created once by the constructor and already seeded with the three default keys from
		/// Parameter.
		/// </summary>
		public Parameter<object, object> Parameters;

		public ControlParameters()
		{
			Parameters = new Parameter<object, object>();
		}

		///<summary>
		/// Returns the value of a given parameter, providing a default value if that parameter was not defaulted.
		///</summary>
		///<param name="key"></param>
		///<param name="defaultValue"></param>
		public object GetValueWithDefault(object key, object defaultValue)
		{
			if (Parameters.ContainsKey(key))
			{
				return Parameters[key];
			}
			return defaultValue;
		}
	}

	/// <summary>
	/// The generic arguments K and V are not used; keys and values are always object.
	/// </summary>
	public class Parameter<K, V> : Dictionary<object, object>
	{
		//Default constructor allows for conventional object initialisation (using braces),
		//which as these are user graphical controls, is rather convenient.
		public Parameter()
		{
			// Keys are the enum Description strings, so lookups must use GetDescription() text
			// such as "companyId", not the enum value.
			Add(ParameterKey.CompanyId.GetDescription(), -1);
			Add(ParameterKey.TasksFilter.GetDescription(), "");
			Add(ParameterKey.ControlIsReadOnly.GetDescription(), false);
		}

		///<summary>
		/// Wraps the base Add implementation in order to handle presence of key.
		///</summary>
		///<param name="key"></param>
		///<param name="value"></param>
		public new void Add(string key, object value)
		{
			if (ContainsKey(key))
			{
				Remove(key);
			}
			base.Add(key, value);
		}
	}
}
