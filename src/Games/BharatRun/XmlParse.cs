using System;
using System.Text;

namespace Games.BharatRun
{
    /// <summary>
    /// Text helpers for the config data.
    /// </summary>
    public static class XmlParse
    {
        /// <summary>
        /// The UTF-8 text a Base64 string holds.
        /// </summary>
        public static string DecodeFromBase64(string encoded)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(encoded));
        }
    }
}
