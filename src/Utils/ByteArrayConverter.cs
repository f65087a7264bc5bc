/*
 * Converts byte arrays for Newtonsoft.Json to JSON arrays of numbers and reads them back the same
 * way.
 */
using Newtonsoft.Json;

namespace Service.Utils.Converters
{
    /// <summary>
    /// Пишет byte[] массивом чисел (как ждут станции), а не строкой base64
    /// </summary>
    public class ByteArrayConverter : JsonConverter<byte[]>
    {
        public override void WriteJson(JsonWriter writer, byte[] value, JsonSerializer serializer)
        {
            writer.WriteStartArray();
            foreach (var b in value)
            {
                // Each byte is written as an integer, so {1, 255} becomes [1,255].
                writer.WriteValue(b);
            }
            writer.WriteEndArray();
        }

        public override byte[] ReadJson(JsonReader reader, Type objectType, byte[] existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // The int-to-byte cast keeps only the low 8 bits, so 256 reads as 0 and -1 as 255; a
            // JSON null gives null.
            return serializer.Deserialize<int[]>(reader)?.Select(i => (byte)i).ToArray();
        }
    }
}
