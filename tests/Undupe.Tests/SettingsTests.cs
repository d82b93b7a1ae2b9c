using DeDuplicatorUtility.Properties;
using DeDuplicatorUtility.Utility;
using Xunit;

namespace Undupe.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedValueIsReadBackAfterTheStoreIsReloaded()
        {
            string days = (System.DateTime.Now.Second % 40 + 2).ToString();
            UtilityClass.Instance.SaveInfoToConfig(Constants.Settings_Scheduler_frequency, days);
            UtilityClass.Instance.SaveInfoToConfig(Constants.Settings_Scheduler_time, "09:30 PM");

            Settings.Default.Reload();

            Assert.Equal(days, UtilityClass.Instance.GetInfoFromConfig(Constants.Settings_Scheduler_frequency));
            Assert.Equal("09:30 PM", UtilityClass.Instance.GetInfoFromConfig(Constants.Settings_Scheduler_time));
        }
    }
}
