/*
 * Static helpers that turn loosely typed values into strings, numbers and booleans with fallback
 * defaults, convert between Unix seconds and local time, encrypt text with AES to Base64 and back,
 * and hash strings to hex MD5, which the image and audio caches use as file names.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public class DataConverter
{
    public static string ToString(object value)
    {
        if (value == null)
        {
            return "";
        }
        else
        {
            return value.ToString();
        }
    }

    /// <summary>
    /// Parses the value's text, so null, abc or out-of-range text like 3000000000 all give
    /// defaultValue instead of throwing.
    /// </summary>
    public static int ToInt(object value, int defaultValue = 0)
    {
        if (value == null)
            return defaultValue;
        int ret = 0;
        if (int.TryParse(value.ToString(), out ret))
        {
            return ret;
        }
        return defaultValue;
    }

    public static long ToInt64(object value, long defaultValue = 0)
    {
        if (value == null)
            return defaultValue;
        long ret = 0;
        if (long.TryParse(value.ToString(), out ret))
        {
            return ret;
        }
        return defaultValue;
    }

    public static double ToDouble(object value, double defaultValue = 0)
    {
        if (value == null)
            return defaultValue;
        double ret = 0;
        if (double.TryParse(value.ToString(), out ret))
        {
            return ret;
        }
        return defaultValue;
    }

    public static float ToFloat(object value, float defaultValue = 0.0f)
    {
        if (value == null)
            return defaultValue;
        // Parses as double and narrows, so text such as 1e40 becomes infinity rather than the
        // default.
        double ret = 0;
        if (double.TryParse(value.ToString(), out ret))
        {
            return (float)ret;
        }
        return defaultValue;
    }

    public static bool ToBool(object value, bool defaultValue = false)
    {
        if (value == null)
            return defaultValue;
        if (value is bool)
        {
            return (bool)value;
        }
        // Strings are true only for true in any case or 1; anything else, e.g. yes, is false.
        // Other types go to Convert.ToBoolean, where an int 0 is false and any other int true.
        if (value is string)
        {
            if (value.ToString().ToLower() == "true" || value.ToString() == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return Convert.ToBoolean(value);
    }
    /// <summary>
    /// 时间戳转为C#格式时间
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string TimeStampToString(double time, string format = "yyyy-MM-dd HH:mm:ss")
    {
        // 当地时区
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // The epoch is shifted into local time first, so 0 yields the local clock reading of the
        // epoch, not UTC midnight.
        return startTime.AddSeconds(time).ToString(format);
    }
    /// <summary>
    /// DateTime时间格式转换为Unix时间戳格式
    /// </summary>
    /// <param name="dateTime"> DateTime时间格式</param>
    /// <returns>Unix时间戳格式</returns>
    public static long TimeToTimeStamp(DateTime dateTime)
    {
        //  Unix时间戳从1970年1月1日0时0分0秒开始的

        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Inverse of TimeStampToString for local times; fractions of a second are cut off by the
        // cast.
        return (long)(dateTime - startTime).TotalSeconds;
    }
    /// <summary>
    /// string time 转DateTime格式xxxx-xx-xx xx:xx:xx
    /// </summary>
    /// <param name="strTime"></param>
    /// <returns></returns>
    public static DateTime StringToDateTime(string strTime, string format = "yyyy-MM-dd HH:mm:ss")
    {
        System.Globalization.DateTimeFormatInfo myDtfi = new System.Globalization.DateTimeFormatInfo();
        // The format is given only as the short date pattern of the format info used for parsing.
        myDtfi.ShortDatePattern = format;
        return Convert.ToDateTime(strTime, myDtfi);
    }

    /// <summary>
    /// Encodes UTF-8, encrypts with the same key and ECB/PKCS7 settings as AesDecrypt, and returns
    /// Base64, so the two round-trip.
    /// </summary>
    public static string AesEncrypt(string data)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(data);
        var aes = new RijndaelManaged
        {
            Key = Encoding.UTF8.GetBytes("PLACEHOLDER_AES_KEY_32_BYTES_000"),
            Mode = CipherMode.ECB,
            Padding = PaddingMode.PKCS7
        };
        ICryptoTransform transform = aes.CreateEncryptor();
        byte[] results = transform.TransformFinalBlock(bytes, 0, bytes.Length);
        return Convert.ToBase64String(results);
    }
    public static string AesDecrypt(string data)
    {
        byte[] bytes = Convert.FromBase64String(data);
        var aes = new RijndaelManaged
        {
            Key = Encoding.UTF8.GetBytes("PLACEHOLDER_AES_KEY_32_BYTES_000"),
            Mode = CipherMode.ECB,
            Padding = PaddingMode.PKCS7
        };
        ICryptoTransform transform = aes.CreateDecryptor();
        byte[] results = transform.TransformFinalBlock(bytes, 0, bytes.Length);
        return Encoding.UTF8.GetString(results);
    }
    public static string StringToMd5(string value)
    {
        byte[] data = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(value.ToString()));
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < data.Length; i++)
        {
            // Single-digit bytes are zero-padded, e.g. 10 gives a then 0a, so the result is always
            // 32 lowercase hex digits; a null value throws.
            string item = data[i].ToString("x");
            if (item.Length == 1)
            {
                sb.Append("0");
            }
            sb.Append(item);
        }
        return sb.ToString();
    }
}
