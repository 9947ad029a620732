/*
 * Json.NET converter that maps a sentinel value of T to JSON null and back. Reading a JSON null
 * returns the sentinel. Writing a value that passes NullConversionRule against the sentinel emits
 * null. JsonNullDecimalConverter fixes the sentinel for decimals.
 */
using System;
using Newtonsoft.Json;
namespace Brarozo.Payroll.Components.PublisherCore.JsonUtilities
{
	public class JsonNullConverter<T> : JsonConverter<T> where T : IComparable
	{
		public JsonNullConverter() { /* Deliberately empty. */ }
		public JsonNullConverter(T nullConversionValue)
		{
			NullConversionValue = nullConversionValue;
			NullReturnValue = NullConversionValue;
		}

		public JsonNullConverter(StandardValue nullConversionValue)
				: this(nullConversionValue.GetValue<T>())
		{
			// Only this constructor sets the rule. The others leave it at Equal, the enum's
			// default, so only values equal to the sentinel are written as null.
			NullConversionRule = nullConversionValue.GetNullRule();
		}

		public JsonNullConverter(Object nullConversionValue)
				: this((T)Convert.ChangeType(nullConversionValue, typeof(T)))
		{
			/* Deliberately empty. */
		}

		public T NullConversionValue { get; }
		public EvaluationRule NullConversionRule { get; private set; }

		public T NullReturnValue { get; set; }

		public override T ReadJson(JsonReader reader, Type objectType, T existingValue, bool hasExistingValue, JsonSerializer serializer)
		{
			if (reader.Value == null)
				return NullConversionValue;
			else
				return (T)Convert.ChangeType(reader.Value, objectType);
		}

		public override void WriteJson(JsonWriter writer, T value, JsonSerializer serializer)
		{
			// With VB6DateTimeMin the rule is LessThanOrEqual, so any date on or before 1899-12-30
			// is written as null rather than as a date.
			if (NullConversionRule.EvaluateRule(value, NullConversionValue))
				writer.WriteNull();
			else
				writer.WriteValue(value);
		}
	}

	public class JsonNullDecimalConverter : JsonNullConverter<decimal>
	{
		public const decimal Null = -922337000000000;
		public JsonNullDecimalConverter() : base(Null) { /* Deliberately empty. */ }
	}
}
