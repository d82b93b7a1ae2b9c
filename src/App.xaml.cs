using System.Windows;

namespace DeDuplicatorUtility
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region :: Private members ::

        // The tray window; the program lives in the tray until Exit
        NotifyIconDisplay notifyIconDisplay;

        #endregion :: Private members ::

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // A start by the user opens the finder at once
            NotifyIconDisplay.bShowWindow = true;
            notifyIconDisplay = new NotifyIconDisplay();
        }
    }
}
