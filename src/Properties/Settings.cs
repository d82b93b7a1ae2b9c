/*
 * Holds four user-scoped string values, each empty by default, read and written by key through the
 * indexer of ApplicationSettingsBase. All callers share the single instance exposed by Default.
 */
namespace DeDuplicatorUtility.Properties
{
    using System.Configuration;

    /// <summary>
    /// The user settings: the scheduler's values, kept between runs
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized returns a wrapper whose property access is locked, so several threads can
        /// share this one instance.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// User scope lets this value be changed at run time; the empty default applies until a
        /// value is saved.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Scheduler_frequency
        {
            // The key string must match the property name exactly, or the lookup fails.
            get { return (string)this["Scheduler_frequency"]; }
            set { this["Scheduler_frequency"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Scheduler_time
        {
            get { return (string)this["Scheduler_time"]; }
            set { this["Scheduler_time"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Scheduler_date
        {
            get { return (string)this["Scheduler_date"]; }
            set { this["Scheduler_date"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Startup_Switch
        {
            get { return (string)this["Startup_Switch"]; }
            set { this["Startup_Switch"] = value; }
        }
    }
}
