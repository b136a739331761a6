using UnityEngine;

namespace Games.BharatRun
{
    /// <summary>
    /// Flags kept on the device (PlayerPrefs). A flag never set reads true: a guide shows until
    /// it is cleared.
    /// </summary>
    public class ClassRVLocalSerialized
    {
        public static readonly ClassRVLocalSerialized Instance = new ClassRVLocalSerialized();

        public bool getOnePropertyIsBool(string key)
        {
            return PlayerPrefs.GetInt(key, 1) == 1;
        }

        public void setBoolProperty(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }
    }
}
