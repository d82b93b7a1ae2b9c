// Stand-in for Codeplex.Dashboarding.Dial180North (the Codeplex Dashboarding gauges), which NuGet does not serve here:
// a progress bar from 0 to Maximum that also shows its value as text in ValueTextFormat.
namespace Codeplex.Dashboarding
{
    using System.Windows;
    using System.Windows.Controls;

    public class Dial180North : ProgressBar
    {
        public static readonly DependencyProperty FaceTextFormatProperty = DependencyProperty.Register(
            "FaceTextFormat", typeof(string), typeof(Dial180North), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty ValueTextFormatProperty = DependencyProperty.Register(
            "ValueTextFormat", typeof(string), typeof(Dial180North), new PropertyMetadata("0", OnValueTextFormatChanged));

        public Dial180North()
        {
            this.ShowValue();
        }

        public string FaceTextFormat
        {
            get { return (string)GetValue(FaceTextFormatProperty); }
            set { SetValue(FaceTextFormatProperty, value); }
        }

        public string ValueTextFormat
        {
            get { return (string)GetValue(ValueTextFormatProperty); }
            set { SetValue(ValueTextFormatProperty, value); }
        }

        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            this.ShowValue();
        }

        private static void OnValueTextFormatChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Dial180North)d).ShowValue();
        }

        private void ShowValue()
        {
            this.ToolTip = this.Value.ToString(this.ValueTextFormat);
        }
    }
}
