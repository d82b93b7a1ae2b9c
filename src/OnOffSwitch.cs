using System.Windows;
using System.Windows.Controls.Primitives;

namespace DeDuplicatorUtility
{
    /// <summary>
    /// The schedule page's switch: a toggle button that reads ON or OFF
    /// </summary>
    public class OnOffSwitch : ToggleButton
    {
        public OnOffSwitch()
        {
            ShowState();
        }

        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);
            ShowState();
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            base.OnUnchecked(e);
            ShowState();
        }

        private void ShowState()
        {
            Content = IsChecked == true ? "ON" : "OFF";
        }
    }
}
