/*
 * Custom System.Text.Json converter for double: values are read unchanged and written rounded to
 * two decimals.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Torbelio.Baselib.Converter
{
   public class DecimalPlacesConverter : JsonConverter<double>
    {
        // 读取时直接返回原始值（无精度损失）
        public override double Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            return reader.GetDouble();
        }

        // 写入时保留两位小数
        public override void Write(Utf8JsonWriter writer, double value, JsonSerializerOptions options)
        {
            // Math.Round uses round-half-to-even by default, so 0.125 is written as 0.12, not
            // 0.13.
            double roundedValue = Math.Round(value, 2);
            writer.WriteNumberValue(roundedValue);
        }
    }
}
