/*
 * Converts the library Color to and from one JSON number, with alpha in the top byte, then red,
 * green and blue.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Color = Core.Framework.Extension.System.Color;

namespace Common.Domain.Persistence
{
    /// <summary>
    /// Writes a colour as its ARGB number.
    /// </summary>
    public sealed class ColorJsonConverter : JsonConverter<Color>
    {
        public override Color Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // GetUInt32 throws on a number outside the uint range, so negative values are not
            // accepted.
            uint argb = reader.GetUInt32();
            return Color.FromArgb((int)(argb >> 24), (int)((argb >> 16) & 0xFF), (int)((argb >> 8) & 0xFF), (int)(argb & 0xFF));
        }

        public override void Write(Utf8JsonWriter writer, Color value, JsonSerializerOptions options)
        {
            // A=255, R=16, G=32, B=48 packs to 0xFF102030, written as 4279246896; Read shifts it
            // apart again.
            writer.WriteNumberValue(((uint)value.A << 24) | ((uint)value.R << 16) | ((uint)value.G << 8) | value.B);
        }
    }
}
