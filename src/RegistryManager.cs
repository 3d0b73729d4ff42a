using System;
using System.IO;
using Microsoft.Win32;

namespace LanriRex
{
    /// <summary>
    /// The program's settings under HKEY_CURRENT_USER\Software\MelriNo 3.0. A value that is
    /// absent gives its default.
    /// </summary>
    class RegistryManager
    {
        private const string KEY_NAME = @"Software\MelriNo 3.0";

        private static object GetValue(string name, object defaultValue)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KEY_NAME))
                {
                    if (key != null)
                        return key.GetValue(name, defaultValue);
                }
            }
            catch
            {
            }
            return defaultValue;
        }

        private static void SetValue(string name, object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY_NAME))
            {
                key.SetValue(name, value);
            }
        }

        /// <summary>
        /// The install folder without a trailing separator; the program's own folder by default.
        /// </summary>
        public static string GetCurrentInstallPath()
        {
            string path = GetValue("InstallPath", AppDomain.CurrentDomain.BaseDirectory).ToString();
            return path.TrimEnd('\\', Path.DirectorySeparatorChar);
        }

        public static string GetCurrentBibleVersion()
        {
            return GetValue("BibleVersion", "LIB_TT").ToString();
        }

        /// <summary>
        /// The version keys in their order, separated by commas; "" keeps the load order.
        /// </summary>
        public static string GetOrderBibleVersion()
        {
            return GetValue("OrderBibleVersion", "").ToString();
        }

        public static int GetBibleZoom()
        {
            return Convert.ToInt32(GetValue("BibleZoom", 100));
        }

        public static int GetSeeMoreZoom()
        {
            return Convert.ToInt32(GetValue("SeeMoreZoom", 100));
        }

        #region Setters
        /// <summary>
        /// Writes a setting under the same key the getters read. False when the registry
        /// cannot be written; the old value is then kept.
        /// </summary>
        private static bool TrySetValue(string name, object value)
        {
            try
            {
                SetValue(name, value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The full key of the version the drop-downs start on, e.g. "LIB_TT".
        /// </summary>
        public static bool SetCurrentBibleVersion(string bibleVersion)
        {
            return TrySetValue("BibleVersion", bibleVersion);
        }

        /// <summary>
        /// The version keys in their order, separated by commas.
        /// </summary>
        public static bool SetOrderBibleVersion(string orderBibleVersion)
        {
            return TrySetValue("OrderBibleVersion", orderBibleVersion);
        }

        public static bool SetBibleZoom(int zoom)
        {
            return TrySetValue("BibleZoom", zoom);
        }

        public static bool SetSeeMoreZoom(int zoom)
        {
            return TrySetValue("SeeMoreZoom", zoom);
        }
        #endregion
    }
}
