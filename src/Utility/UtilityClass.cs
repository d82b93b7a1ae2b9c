using DeDuplicatorUtility.Properties;

namespace DeDuplicatorUtility.Utility
{
    /// <summary>
    /// Reads and saves the program's settings
    /// </summary>
    public class UtilityClass
    {
        #region :: Private members ::

        private static readonly UtilityClass instance = new UtilityClass();

        #endregion :: Private members ::

        public enum SwitchStatus
        {
            Off = 0,
            On = 1
        }

        public static UtilityClass Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Gets a setting's value
        /// </summary>
        /// <param name="key">one of the Constants</param>
        /// <returns>the value, or an empty string</returns>
        public string GetInfoFromConfig(string key)
        {
            return (string)Settings.Default[key] ?? string.Empty;
        }

        /// <summary>
        /// Saves a setting's value
        /// </summary>
        /// <param name="key">one of the Constants</param>
        /// <param name="value">the value</param>
        public void SaveInfoToConfig(string key, string value)
        {
            Settings.Default[key] = value;
            Settings.Default.Save();
        }
    }

    /// <summary>
    /// The names of the settings
    /// </summary>
    public static class Constants
    {
        public const string Settings_Scheduler_frequency = "Scheduler_frequency";
        public const string Settings_Scheduler_time = "Scheduler_time";
        public const string Settings_Scheduler_date = "Scheduler_date";
        public const string Settings_Startup_Switch = "Startup_Switch";
    }
}
