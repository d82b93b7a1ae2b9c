using DeDuplicatorUtility.Utility;
using H.NotifyIcon;
using System;
using System.Windows;
using System.Windows.Threading;

namespace DeDuplicatorUtility
{
    /// <summary>
    /// Interaction logic for NotifyIconDisplay.xaml
    /// </summary>
    public partial class NotifyIconDisplay : Window
    {
        #region :: Private members ::

        // Timer objects
        DispatcherTimer deDuplicatorDispTimer;

        // Config
        public static DateTime startDate = DateTime.Now;
        public static int noOfDays = 0;
        public static DateTime scheduleTime = DateTime.Now;
        public static bool IsSwitchOn = false;
        public static bool bShowWindow = false;

        #endregion :: Private members ::

        public NotifyIconDisplay()
        {
            InitializeComponent();
            tbIcon.ForceCreate(false);

            deDuplicatorDispTimer = new DispatcherTimer();
            deDuplicatorDispTimer.Interval = TimeSpan.FromSeconds(60);
            deDuplicatorDispTimer.Tick += deDuplicatorDispTimer_Tick;

            CreateSchedule();

            if (NotifyIconDisplay.bShowWindow == true)
                DisplayDuplicateFinder();
        }

        void deDuplicatorDispTimer_Tick(object sender, EventArgs e)
        {
            // next tick just after the next minute starts, so a late tick skips no minute
            deDuplicatorDispTimer.Interval = TimeSpan.FromSeconds(60 - DateTime.Now.Second);
            if (NotifyIconDisplay.noOfDays > 0)
            {
                if (IsDeDuplicatorScheduled(startDate, noOfDays, scheduleTime))
                {
                    DisplayDuplicateFinder();
                }
            }
        }

        private void TaskbarIcon_TrayMouseDoubleClick(object sender, RoutedEventArgs e)
        {
            DisplayDuplicateFinder();
        }

        private void mnuExit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void CreateSchedule()
        {
            bool status;
            string sValue;

            deDuplicatorDispTimer.Stop();
            status = true;

            sValue = UtilityClass.Instance.GetInfoFromConfig(Constants.Settings_Scheduler_frequency);
            if (!string.IsNullOrEmpty(sValue) && sValue.Trim().Length > 0 && Convert.ToInt32(sValue.Trim()) > 0)
                noOfDays = Convert.ToInt32(sValue.Trim());
            else
                noOfDays = 0;

            sValue = UtilityClass.Instance.GetInfoFromConfig(Constants.Settings_Scheduler_time);
            if (!string.IsNullOrEmpty(sValue) && sValue.Trim().Length > 0)
            {
                if (!DateTime.TryParseExact(sValue, "hh:mm tt", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out scheduleTime))
                    scheduleTime = DateTime.Now;
            }
            else
                scheduleTime = DateTime.Now;

            sValue = UtilityClass.Instance.GetInfoFromConfig(Constants.Settings_Scheduler_date);
            if (!string.IsNullOrEmpty(sValue) && sValue.Trim().Length > 0)
            {
                status = DateTime.TryParseExact(sValue, "MM-dd-yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out startDate);
            }
            else
                startDate = DateTime.Now;

            sValue = UtilityClass.Instance.GetInfoFromConfig(Constants.Settings_Startup_Switch);
            if (!string.IsNullOrEmpty(sValue) && sValue.Trim().Length > 0 && Convert.ToInt32(sValue.Trim()) == (int)UtilityClass.SwitchStatus.On)
            {
                if (status)
                {
                    IsSwitchOn = true;
                    deDuplicatorDispTimer.Start();
                }
            }
            else
                IsSwitchOn = false;
        }

        private void DisplayDuplicateFinder()
        {
            deDuplicatorDispTimer.Stop();
            if (!MainWindow.IsOpen)
                MainWindow.Instance.ShowDialog();
            CreateSchedule();
        }

        private bool IsDeDuplicatorScheduled(DateTime dtStartDate, int iNoOfDays, DateTime dtScheduledTime)
        {
            DateTime dtEndDate = DateTime.Now;
            TimeSpan ts = dtEndDate.Subtract(dtStartDate);
            int ldays = ts.Days;
            bool status = false;

            if (ts >= TimeSpan.Zero && ldays % iNoOfDays == 0)
            {
                DateTime datetimeNow = DateTime.Now;
                if (datetimeNow.ToString("hh:mm tt") == dtScheduledTime.ToString("hh:mm tt"))
                    status = true;
            }
            return status;
        }

    }
}
