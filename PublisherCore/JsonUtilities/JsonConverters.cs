/*
 * JSON converters that write sentinel values as JSON null. GUID strings become GUID values, or
 * null when empty, and comparable values that meet a null rule against a configured sentinel
 * become null. JsonNullConverter gets its sentinel directly, by conversion from an object, or from
 * a StandardValue whose attributes also supply the rule. On read, JSON null becomes the sentinel
 * again.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brarozo.Payroll.Components.PublisherCore.JsonUtilities
{
    /// <summary>
    /// This converter serializes Guid strings as Guid values
    /// </summary>
    public class JsonGuidStringConverter : JsonConverter
    {
        /// <summary>
        /// The converter is write-only, so the serializer does not call ReadJson, which throws if
        /// it is ever reached.
        /// </summary>
        public override bool CanRead => false;

        public override void
            WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // A null or empty string writes JSON null; any other text must parse as a GUID, or
            // Guid.Parse throws FormatException.
            if (((string)value ?? string.Empty) == string.Empty) writer.WriteNull();
            else writer.WriteValue(Guid.Parse((string) value));
        }

        /// <summary>
        /// Returns true for string and for any type a string can be assigned to, such as object.
        /// </summary>
        public override bool CanConvert(Type objectType) =>
            objectType.IsAssignableFrom(typeof(string));

        public override object ReadJson(
            JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            => throw new NotSupportedException();
    }

    // writes null when the value matches the null conversion value under the null conversion rule
    public class JsonNullConverter<T> : JsonConverter<T>
        where T : IComparable
    {
        public JsonNullConverter() {}

        public JsonNullConverter(T nullConversionValue)
        {
            NullConversionValue = nullConversionValue;
            NullReturnValue = NullConversionValue;
        }

        /// <summary>
        /// Only this constructor sets NullConversionRule; the other constructors leave it at the
        /// enum's default value.
        /// </summary>
        public JsonNullConverter(StandardValue nullConversionValue)
            : this(nullConversionValue.GetValue<T>())
        {
            NullConversionRule = nullConversionValue.GetNullRule();
        }

        /// <summary>
        /// Convert.ChangeType throws when the object cannot become T, for example a non-numeric
        /// string requested as decimal.
        /// </summary>
        public JsonNullConverter(object nullConversionValue)
            : this((T) Convert.ChangeType(nullConversionValue, typeof(T)))
        {
        }

        public T NullConversionValue { get; }

        public EvaluationRule NullConversionRule { get; private set; }

        public T NullReturnValue { get; set; }

        /// <summary>
        /// JSON null reads back as the sentinel. Any other token is converted to objectType, so a
        /// JSON integer 5 read as decimal gives 5m.
        /// </summary>
        public override T ReadJson(JsonReader reader, Type objectType, T existingValue,
            bool hasExistingValue, JsonSerializer serializer) => reader.Value == null
            ? NullConversionValue
            : (T)Convert.ChangeType(reader.Value, objectType);

        public override void WriteJson(JsonWriter writer, T value, JsonSerializer serializer)
        {
            // With rule Equal and the decimal sentinel Null, writing Null emits JSON null, while
            // any other decimal is written as a number.
            if (NullConversionRule.EvaluateRule(value, NullConversionValue)) writer.WriteNull();
            else writer.WriteValue(value);
        }
    }

    public class JsonNullDecimalConverter : JsonNullConverter<decimal>
    {
        /// <summary>
        /// The default sentinel used by both constructors when no other value is given.
        /// </summary>
        public const decimal Null = -922337000000000m;

        public JsonNullDecimalConverter() : base(Null) { }

        public JsonNullDecimalConverter(decimal? nullConversionValue = null) : base(nullConversionValue ?? Null) { }

    }
}
