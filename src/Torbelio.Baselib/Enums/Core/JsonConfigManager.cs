/*
 * Shared Newtonsoft.Json settings that write indented JSON and store any BaseEnum-derived value as
 * its Code string.
 */
using Newtonsoft.Json;

namespace Torbelio.Baselib.Enums.Core;

/// <summary>
/// 配置文件共用的 JSON 设置：枚举以 Code 保存，读回时还原为已有的静态成员
/// </summary>
public static class JsonConfigManager
{
    public static readonly JsonSerializerSettings Settings = new()
    {
        Formatting = Formatting.Indented,
        Converters = { new BaseEnumConverter() }
    };

    private sealed class BaseEnumConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => typeof(BaseEnum).IsAssignableFrom(objectType);

        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer) =>
            writer.WriteValue(((BaseEnum?)value)?.Code);

        /// <summary>
        /// A null token reads as null; otherwise the text is matched against the type's existing
        /// members, so an unknown code also yields null.
        /// </summary>
        public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue,
            JsonSerializer serializer) =>
            reader.TokenType == JsonToken.Null ? null : BaseEnum.OfCode(objectType, reader.Value?.ToString());
    }
}
