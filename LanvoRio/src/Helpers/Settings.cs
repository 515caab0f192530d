/*
 * Static access to one string setting kept by the cross-platform settings plugin under a fixed
 * key: reading returns the stored value, or an empty string when none exists, and writing adds or
 * replaces it.
 */
using System.Collections.Generic;
using Plugin.Settings.Abstractions;

namespace LanvoRio.Helpers
{
    public static class Settings
    {
        #region Setting Constants

        const string SettingsKey = "settings_key";
        static readonly string SettingsDefault = string.Empty;

        #endregion


        private static ISettings AppSettings
        {
            get
            {
                return Plugin.Settings.CrossSettings.Current;
            }
        }


        #region Properties


        public static string GeneralSettings
        {
            get
            {
                return AppSettings.GetValueOrDefault(SettingsKey, SettingsDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SettingsKey, value);
            }
        }
        #endregion
    }
}
