/*
 * Newtonsoft converter for nullable booleans: ReadJson switches on the token type and WriteJson
 * emits null or true/false, so a value written here reads back unchanged.
 */
using System;
using Newtonsoft.Json;

namespace GarviRex.Common.Unified.Helpers
{
    /// <summary>
    /// Reads a bool? given as a JSON boolean or as a string ("true"/"false", any case); null and
    /// an empty string read as null. Writes a plain boolean.
    /// </summary>
    public class StringToNullableBoolConverter : JsonConverter<bool?>
    {
        public override bool? ReadJson(JsonReader reader, Type objectType, bool? existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            switch (reader.TokenType)
            {
                case JsonToken.Null:
                    return null;
                case JsonToken.Boolean:
                    return (bool)reader.Value;
                case JsonToken.String:
                    // Surrounding whitespace is ignored, so " True " reads as true and "   " reads
                    // as null.
                    var text = ((string)reader.Value).Trim();
                    if (text.Length == 0)
                    {
                        return null;
                    }
                    // Anything bool.TryParse rejects, such as "yes" or "1", throws instead of
                    // becoming null.
                    if (bool.TryParse(text, out var value))
                    {
                        return value;
                    }
                    throw new JsonSerializationException($"Cannot convert '{text}' to a boolean.");
                default:
                    // A JSON number such as 1 also throws; only null, boolean and string tokens
                    // are accepted.
                    throw new JsonSerializationException($"Unexpected token {reader.TokenType} for a boolean.");
            }
        }

        public override void WriteJson(JsonWriter writer, bool? value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
            }
            else
            {
                writer.WriteValue(value.Value);
            }
        }
    }
}
