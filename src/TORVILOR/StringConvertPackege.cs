using UnityEngine;

namespace TORVILOR
{
    /// <summary>
    /// Reply fields arrive as strings; these helpers parse them into typed values.
    /// </summary>
    public class StringConvertPackege : INetPackage
    {
        #region 从网路返回的都是字符串，应该先转换
        protected string To_string(string value)
        {
            return value;
        }
        /// <summary>
        /// Numbers are read as replies write them (a dot before decimals), whatever the device's culture.
        /// Parse throws on null or badly formed text; it does not return a default.
        /// </summary>
        protected double To_double(string value)
        {
            return double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
        }
        protected float To_float(string value)
        {
            return float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
        }
        protected bool To_bool(string value)
        {
            return bool.Parse(value);
        }
        protected byte To_byte(string value)
        {
            return byte.Parse(value);
        }
        protected long To_long(string value)
        {
            return long.Parse(value);
        }
        protected int To_int(string value)
        {
            return int.Parse(value);
        }
        #endregion
    }
}
