/*
 * Builds one "Name: value" line per public instance property, leaving out values that are null,
 * equal to their type's default, or floating-point values within 0.000001 of zero.
 */
using System.Reflection;
using System.Text;

namespace Torbelio.Baselib.Extensions;

public static class ObjectExtensions
{
    public static string ToDetailString<T>(this T obj)
    {
        if (obj == null)
            return string.Empty;

        var builder    = new StringBuilder();
        // typeof(T) is the static type, so an object passed as a base type lists only the base
        // type's properties.
        var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

        foreach (var prop in properties)
        {
            var value = prop.GetValue(obj);
            if (value == null) continue;
            if (prop.PropertyType.IsValueType && Equals(Activator.CreateInstance(prop.PropertyType), value)) continue;

            if (prop.PropertyType.IsEnum) value = Enum.GetName(prop.PropertyType, value);
            if (value is double vd && Math.Abs(vd) < 0.000001) continue;
            if (value is float vf && Math.Abs(vf) < 0.000001f) continue;

            builder.AppendLine($"{prop.Name}: {value}");
        }

        return builder.ToString().TrimEnd();
    }
}
