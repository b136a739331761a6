/*
 * Stores strings, ints and floats in PlayerPrefs under key_value, with an expiry timestamp as text
 * under key_expire, and returns them only while that timestamp has not passed. Expiry and current
 * time both come from TimeUtils as UTC milliseconds since 1970, so the stored deadline and the
 * check share one clock. A later Set with the same key overwrites both entries.
 */
using System;
using System.Globalization;
using UnityEngine;
using Custom.Utils;

namespace Custom.Utils.CacheHelpers
{
    public static class PlayerPrefsUtils
    {
        #region String

        public static void SetString(string key, string value, double milliseconds)
        {
            PlayerPrefs.SetString(key + "_value", value);
            // Expiry is absolute: UTC now plus milliseconds, counted from 1970. A value of 0 never
            // expires.
            PlayerPrefs.SetString(key + "_expire", GetExpiryTime(milliseconds).ToString(CultureInfo.InvariantCulture));
        }

        public static string GetString(string key, string defaultValue = "")
        {
            var val = PlayerPrefs.GetString(key + "_value", defaultValue);
            // The number is written and parsed with the invariant culture. A missing or unparsable
            // expiry gives 0, and 0 means the entry never expires.
            double.TryParse(PlayerPrefs.GetString(key + "_expire", "0"), NumberStyles.Float, CultureInfo.InvariantCulture, out var timeStamp);

            // An expiry at or below 0.0001 counts as the stored 0, so the entry never expires.
            // Example: writing with 1000 ms at time 5,000,000 stores 5,001,000; a read at
            // 5,000,800 returns val, one at exactly 5,001,000 still returns val, and one at
            // 5,001,200 returns defaultValue.
            if (timeStamp <= 0.0001 || (GetCurrTime() <= timeStamp))
            {
                return val;
            }
            else
            {
                // The expired entry stays in PlayerPrefs; only the returned value changes.
                return defaultValue;
            }
        }
        #endregion

        #region Integer
        /// <summary>
        /// Same layout as strings: the int goes under key_value, while the expiry is still saved as
        /// invariant-culture text under key_expire.
        /// </summary>
        public static void SetInt(string key, int value, double milliseconds)
        {
            PlayerPrefs.SetInt(key + "_value", value);
            PlayerPrefs.SetString(key + "_expire", GetExpiryTime(milliseconds).ToString(CultureInfo.InvariantCulture));
        }

        public static int GetInt(string key, int defaultValue)
        {
            // When key_value is missing, val is already defaultValue, so the result is the default
            // whatever the expiry says.
            var val = PlayerPrefs.GetInt(key + "_value", defaultValue);
            double.TryParse(PlayerPrefs.GetString(key + "_expire", "0"), NumberStyles.Float, CultureInfo.InvariantCulture, out var timeStamp);

            if (timeStamp <= 0.0001 || (GetCurrTime() <= timeStamp))
            {
                return val;
            }
            else
            {
                return defaultValue;
            }
        }
        #endregion

        #region Float
        public static void SetFloat(string key, float value, double milliseconds)
        {
            PlayerPrefs.SetFloat(key + "_value", value);
            PlayerPrefs.SetString(key + "_expire", GetExpiryTime(milliseconds).ToString(CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key, float defaultValue)
        {
            var val = PlayerPrefs.GetFloat(key + "_value", defaultValue);
            double.TryParse(PlayerPrefs.GetString(key + "_expire", "0"), NumberStyles.Float, CultureInfo.InvariantCulture, out var timeStamp);

            if (timeStamp <= 0.0001 || (GetCurrTime() <= timeStamp))
            {
                return val;
            }
            else
            {
                return defaultValue;
            }
        }
        #endregion

        #region Utils

        /// <summary>
        /// Same clock as GetCurrTime (TimeUtils, UTC); 0 milliseconds stores 0, "no expiry".
        /// </summary>
        private static double GetExpiryTime(double milliseconds)
        {
            // A negative duration gives a deadline already in the past, so the entry reads as
            // expired at once; any nonzero duration, even 1 ms, gets a real deadline.
            return milliseconds == 0 ? 0 : TimeUtils.GetExpiryTimeInMilliSeconds(milliseconds);
        }

        /// <summary>
        /// The value every getter compares against the stored expiry.
        /// </summary>
        public static double GetCurrTime()
        {
            return TimeUtils.GetCurrTimeInMilliSeconds();
        }
        #endregion

    }
}
