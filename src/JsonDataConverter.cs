/*
 * Reads typed values from LitJson objects by key. Each getter returns its fallback when the object
 * is null or lacks the key. The numeric getters pass the value to DataConverter, GetBool uses
 * ToBool, and GetValue and GetString return the raw value or its text. ToBool maps booleans,
 * strings and integers to a bool by fixed rules and uses Boolean.TryParse for the remaining kinds.
 */
using LitJson;
using System;

    /// <summary>
    /// jsondata转换工具
    /// </summary>
    public class JsonDataConverter
    {
        /// <summary>
        /// 获取JsonData中指定的键的值
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="jsonData">Json data.</param>
        /// <param name="key">Key.</param>
        public static object GetValue(JsonData jsonData, string key) {
            if (jsonData == null) {
                return null;
            }
            System.Collections.IDictionary dictionary = jsonData;
            // Contains is checked first, so a missing key returns null without reaching the
            // indexer. A key present with a null value also returns null.
            if (dictionary.Contains(key)) {
                object value = dictionary [key];
                if (value != null)
                    return value;
            }
            return null;
        }

        /// <summary>
        /// 获取JsonData中指定的键的值
        /// </summary>
        /// <returns>The string value.</returns>
        /// <param name="jsonData">Json data.</param>
        /// <param name="key">Key.</param>
        public static string GetString (JsonData jsonData, string key) {
            if (jsonData == null) {
                return string.Empty;
            }
            System.Collections.IDictionary dictionary = jsonData;
            if (dictionary.Contains(key)) {
                object value = dictionary [key];
                // A present key with a null value gives string.Empty, the same as a missing key.
                // Any other value gives its ToString text.
                if (value != null)
                    return value.ToString ();
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取JsonData中指定的键的整数值
        /// </summary>
        /// <returns>The int value.</returns>
        /// <param name="jsonData">Json data.</param>
        /// <param name="key">Key.</param>
        /// <param name="defaultValue">Default value.</param>
        public static int GetInt (JsonData jsonData, string key, int defaultValue = 0) {
            if (jsonData == null) {
                return defaultValue;
            }
            if (((System.Collections.IDictionary)jsonData).Contains (key)) {
                JsonData data = jsonData [key];
                // The fallback passed to ToInt is 0, not defaultValue. So defaultValue applies
                // only to a null object, a missing key or a null value, not to a value ToInt
                // cannot convert.
                if(data != null)
                    return DataConverter.ToInt (data, 0);
            }
            return defaultValue;
        }

        /// <summary>
        /// 获取JsonData中指定的键的长整形值
        /// </summary>
        /// <returns>The int64 value.</returns>
        /// <param name="jsonData">Json data.</param>
        /// <param name="key">Key.</param>
        /// <param name="defaultValue">Default value.</param>
        public static long GetInt64 (JsonData jsonData, string key, long defaultValue = 0) {
            if (jsonData == null) {
                return defaultValue;
            }
            if (((System.Collections.IDictionary)jsonData).Contains (key)) {
                JsonData data = jsonData [key];
                // As in GetInt, a present value that DataConverter cannot convert falls back to 0,
                // not to defaultValue.
                if(data != null)
                    return DataConverter.ToInt64 (data, 0);
            }
            return defaultValue;
        }

        /// <summary>
        /// 获取JsonData中指定的键的浮点数值
        /// </summary>
        /// <returns>The float value.</returns>
        /// <param name="jsonData">Json data.</param>
        /// <param name="key">Key.</param>
        /// <param name="defaultValue">Default value.</param>
        public static float GetFloat(JsonData jsonData, string key, float defaultValue = 0f) {
            if (jsonData == null) {
                return defaultValue;
            }
            if (((System.Collections.IDictionary)jsonData).Contains(key)) {
                JsonData data = jsonData[key];
                // The same applies here: ToFloat is given 0 as its fallback, whatever defaultValue
                // is.
                if (data != null)
                    return DataConverter.ToFloat(data, 0);
            }
            return defaultValue;
        }

        /// <summary>
        /// 获取JsonData中指定的键的布尔值
        /// </summary>
        /// <returns>The bool value.</returns>
        /// <param name="jsonData">Json data.</param>
        /// <param name="key">Key.</param>
        public static bool GetBool (JsonData jsonData, string key, bool defaultValue = false) {
            if (jsonData == null) {
                return defaultValue;
            }
            if (((System.Collections.IDictionary)jsonData).Contains (key)) {
                // A present key goes straight to ToBool, which returns defaultValue only when the
                // value is null.
                return ToBool(jsonData [key], defaultValue);
            }
            return defaultValue;
        }

        /// <summary>
        /// 获取JsonData中指定的键的双精度数值
        /// </summary>
        /// <returns>The double value.</returns>
        /// <param name="jsonData">Json data.</param>
        /// <param name="key">Key.</param>
        /// <param name="defaultValue">Default value.</param>
        public static double GetDouble (JsonData jsonData, string key, double defaultValue = 0d) {
            if (jsonData == null) {
                return defaultValue;
            }
            if (((System.Collections.IDictionary)jsonData).Contains (key)) {
                JsonData data = jsonData [key];
                if(data != null)
                    return DataConverter.ToDouble (data, 0d);
            }
            return defaultValue;
        }

        public static bool ToBool(JsonData data, bool defaultValue = false)
        {
            if (data != null)
            {
                if (data.IsBoolean)
                {
                    return (bool)data;
                }
                else if (data.IsString)
                {
                    // "1" and "true" in any letter case give true. Any other string, such as "yes"
                    // or "0", gives false rather than defaultValue.
                    if (data.ToString() == "1" || data.ToString().ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
                else if (data.IsInt)
                {
                    // Only 1 counts as true; 0, 2 and -1 all give false.
                    if ((int)data == 1)
                    {
                        return true;
                    }
                    return false;
                }
                // Remaining kinds such as double or long go through Boolean.TryParse. On failure
                // TryParse sets result to false, so defaultValue is not kept here.
                string s = data.ToString();
                bool result = defaultValue;
                Boolean.TryParse(s, out result);
                return result;
            }
            return defaultValue;
        }

        /// <summary>
        /// Follows the same rules as ToBool, case for case, including the TryParse step at the end.
        /// </summary>
        public static bool ToBool2(JsonData data, bool defaultValue = false)
        {
            if (data != null)
            {
                if (data.IsBoolean)
                {
                    return (bool)data;
                }
                else if (data.IsString)
                {
                    if (data.ToString() == "1" || data.ToString().ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
                else if (data.IsInt)
                {
                    if ((int)data == 1)
                    {
                        return true;
                    }
                    return false;
                }
                string s = data.ToString();
                bool result = defaultValue;
                Boolean.TryParse(s, out result);
                return result;
            }
            return defaultValue;
        }
    }
