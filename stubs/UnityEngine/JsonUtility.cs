// Part of the stand-in for the Unity engine (UnityEngine): JsonUtility, which writes and reads the
// fields Unity serializes (public or [SerializeField], not static, not [NonSerialized]; no properties):
// numbers, strings, bools, enums as numbers, arrays, List<T> and nested [Serializable] classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
                return "";
            var buffer = new System.IO.MemoryStream();
            using (var writer = new Utf8JsonWriter(buffer, new JsonWriterOptions { Indented = prettyPrint, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                WriteObject(writer, obj);
            return Encoding.UTF8.GetString(buffer.ToArray());
        }

        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
                return default(T);
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                if (document.RootElement.ValueKind != JsonValueKind.Object)
                    throw new ArgumentException("JSON must represent an object type.");
                return (T)Read(document.RootElement, typeof(T));
            }
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                fields.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))));
            }
            return fields.Where(f => IsSerializable(f.FieldType));
        }

        static bool IsSerializable(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string))
                return true;
            // Any array or List<T> counts as serializable here when its element type does, so
            // arrays of arrays, lists of lists and multidimensional arrays pass this check;
            // Unity's serializer does not serialize such nested or multidimensional containers and
            // skips those fields.
            if (type.IsArray)
                return IsSerializable(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializable(type.GetGenericArguments()[0]);
            return type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type) && !(type.IsGenericType && !type.IsValueType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>));
        }

        static void WriteObject(Utf8JsonWriter writer, object obj)
        {
            writer.WriteStartObject();
            foreach (FieldInfo field in SerializedFields(obj.GetType()))
            {
                writer.WritePropertyName(field.Name);
                WriteValue(writer, field.GetValue(obj), field.FieldType);
            }
            writer.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter writer, object value, Type type)
        {
            if (type == typeof(string))
                writer.WriteStringValue((string)value ?? "");
            else if (type == typeof(bool))
                writer.WriteBooleanValue((bool)value);
            else if (type.IsEnum)
                writer.WriteNumberValue(Convert.ToInt64(value));
            else if (type == typeof(float) || type == typeof(double))
                writer.WriteRawValue(Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture));
            else if (type.IsPrimitive)
                writer.WriteRawValue(Convert.ToString(value, CultureInfo.InvariantCulture));
            else if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                writer.WriteStartArray();
                if (value != null)
                    foreach (object item in (IEnumerable)value)
                        WriteValue(writer, item, element);
                writer.WriteEndArray();
            }
            else
                WriteObject(writer, value ?? Activator.CreateInstance(type, true));
        }

        static object Read(JsonElement element, Type type)
        {
            if (type == typeof(string))
                return element.ValueKind == JsonValueKind.String ? element.GetString() : element.ToString();
            if (type == typeof(bool))
                return element.ValueKind == JsonValueKind.True;
            if (type.IsEnum)
                return Enum.ToObject(type, element.GetInt64());
            if (type.IsPrimitive)
                return Convert.ChangeType(element.GetDouble(), type, CultureInfo.InvariantCulture);
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                List<object> items = element.ValueKind == JsonValueKind.Array
                    ? element.EnumerateArray().Select(e => Read(e, elementType)).ToList()
                    : new List<object>();
                IList list = type.IsArray ? Array.CreateInstance(elementType, items.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Count; i++)
                {
                    if (type.IsArray)
                        list[i] = items[i];
                    else
                        list.Add(items[i]);
                }
                return list;
            }
            object obj = Activator.CreateInstance(type, true);
            if (element.ValueKind != JsonValueKind.Object)
                return obj;
            foreach (FieldInfo field in SerializedFields(type))
            {
                if (element.TryGetProperty(field.Name, out JsonElement value) && value.ValueKind != JsonValueKind.Null)
                    field.SetValue(obj, Read(value, field.FieldType));
            }
            return obj;
        }
    }
}
