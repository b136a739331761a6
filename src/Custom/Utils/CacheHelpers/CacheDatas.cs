/*
 * Serializable wrappers that pair one int, string or float value with a double ts field, the same
 * two-field shape in each class.
 */
using UnityEngine;

namespace Custom.Utils.CacheHelpers
{
    ///
    /// primitives
    ///
    [System.Serializable]
    public class IntData
    {
        public int value;
        public double ts;
    }
    [System.Serializable]
    public class StringData
    {
        public string value;
        public double ts;
    }
    [System.Serializable]
    public class FloatData
    {
        public float value;
        public double ts;
    }
}
