/*
 * Each StandardValue member carries a DefaultValue sentinel and a NullRule attribute. EnumHelper
 * reads both by reflection, so a caller such as JsonNullConverter can get a member's typed
 * sentinel and the comparison that decides when a value counts as null.
 */
using System;
namespace Brarozo.Payroll.Components.PublisherCore.JsonUtilities
{
	public enum StandardValue
	{
		[System.ComponentModel.DefaultValue(typeof(DateTime), "1900-01-01 00:00:00")]
		[NullRule(EvaluationRule.LessThanOrEqual)]
		NullDateLte1900,
		[System.ComponentModel.DefaultValue(typeof(DateTime), "1899-12-30 00:00:00")]
		[NullRule(EvaluationRule.LessThanOrEqual)]
		VB6DateTimeMin,
		[System.ComponentModel.DefaultValue(typeof(decimal), "-922337203685477.5808")]
		[NullRule(EvaluationRule.LessThanOrEqual)]
		VB6CurrencyMinValue,
		[System.ComponentModel.DefaultValue(typeof(decimal), "922337203685477.5807")]
		[NullRule(EvaluationRule.GreaterThanOrEqual)]
		VB6CurrencyMaxValue
	}

	public static class EnumHelper
	{
		public static T GetAttributeOfType<T>(this Enum enumVal) where T :
				Attribute
		{
			// Finds the field named by the value's string. An undefined numeric value yields an
			// empty array, and indexing it throws.
			var attributes = (enumVal.GetType().GetMember(enumVal.ToString())[0])
					.GetCustomAttributes(typeof(T), false);
			// Returns the first matching attribute, or null when there is none.
			return (attributes.Length > 0)
					? (T)attributes[0]
					: default(T);
		}

		public static T GetValue<T>(this StandardValue value)
		{
			// This is an unboxing cast, so T must match the declared type exactly. For example,
			// VB6DateTimeMin.GetValue<DateTime>() gives 1899-12-30 00:00:00.
			return (T)((value.GetAttributeOfType<System.ComponentModel.
					DefaultValueAttribute>()).Value);
		}

		public static EvaluationRule GetNullRule(this StandardValue value)
		{
			// The attribute is dereferenced without a check, so a member that lacks NullRule would
			// throw.
			return (value.GetAttributeOfType<NullRuleAttribute>())
					.NullRule;
		}
	}
}
