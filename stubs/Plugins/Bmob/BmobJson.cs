// Replacement for the cloud back end's JSON layer (cn.bmob.json): turns column values into LitJson values and back.
using System;
using System.Collections;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;

namespace cn.bmob.json
{
    internal static class BmobJson
    {
        internal static JsonData ToJson(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value is JsonData) return (JsonData)value;
            if (value is string) return new JsonData((string)value);
            if (value is bool) return new JsonData((bool)value);
            if (value is int || value is short || value is byte) return new JsonData(Convert.ToInt32(value));
            if (value is long) return new JsonData((long)value);
            if (value is float || value is double) return new JsonData(Convert.ToDouble(value));
            if (value is ObscuredInt) return new JsonData((int)(ObscuredInt)value);
            if (value is ObscuredFloat) return new JsonData((double)(float)(ObscuredFloat)value);

            JsonData json = new JsonData();
            if (value is IDictionary)
            {
                json.SetJsonType(JsonType.Object);
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    json[Convert.ToString(entry.Key, CultureInfo.InvariantCulture)] = ToJson(entry.Value);
                }
                return json;
            }
            if (value is IEnumerable)
            {
                json.SetJsonType(JsonType.Array);
                foreach (object item in (IEnumerable)value)
                {
                    json.Add(ToJson(item));
                }
                return json;
            }
            throw new ArgumentException("a column can't hold a " + value.GetType());
        }

        /// <summary>A stored value as the given type; a missing value gives the type's default.</summary>
        internal static object ToValue(JsonData value, Type type)
        {
            if (value == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            object plain;
            if (value.IsString) plain = (string)value;
            else if (value.IsInt) plain = (int)value;
            else if (value.IsLong) plain = (long)value;
            else if (value.IsDouble) plain = (double)value;
            else if (value.IsBoolean) plain = (bool)value;
            else if (type == typeof(string)) return value.ToJson();
            else throw new InvalidCastException("a JSON " + value.GetJsonType() + " is no " + type);
            return Convert.ChangeType(plain, type, CultureInfo.InvariantCulture);
        }

        internal static bool SameValue(JsonData a, JsonData b)
        {
            if (a == null || b == null)
            {
                return a == null && b == null;
            }
            return a.ToJson() == b.ToJson();
        }
    }
}
