/*
 * Lets System.Text.Json read DateOnly and TimeOnly from JSON strings by calling Parse with
 * current-culture rules. Values are written in the round-trip "O" format with the invariant
 * culture: yyyy-MM-dd for dates, and a form such as 13:45:00.0000000 for times.
 */
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Service.Core;

public sealed class DateOnlyJsonConverter : JsonConverter<DateOnly>
{
    public override DateOnly Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // A null or unparsable string makes Parse throw, and deserialization fails.
        return DateOnly.Parse(reader.GetString());
    }

    public override void Write(Utf8JsonWriter writer, DateOnly value, JsonSerializerOptions options)
    {
        // The "O" StandardFormat identifier can be used to generate an invariant string representation. 
        writer.WriteStringValue(value.ToString("O", CultureInfo.InvariantCulture));
    }
}

public sealed class TimeOnlyJsonConverter : JsonConverter<TimeOnly>
{
    public override TimeOnly Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        return TimeOnly.Parse(reader.GetString());
    }

    public override void Write(Utf8JsonWriter writer, TimeOnly value, JsonSerializerOptions options)
    {
        writer.WriteStringValue(value.ToString("O", CultureInfo.InvariantCulture));
    }
}
