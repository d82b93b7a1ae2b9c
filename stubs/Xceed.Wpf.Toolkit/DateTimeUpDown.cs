// Stand-in for Xceed.Wpf.Toolkit.DateTimeUpDown (Extended WPF Toolkit), which NuGet does not serve here:
// a text box that shows a time ("hh:mm tt") and parses what is typed back into Value (null when it is no time).
namespace Xceed.Wpf.Toolkit
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;

    public class DateTimeUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(DateTime?), typeof(DateTimeUpDown), new PropertyMetadata(null, OnValueChanged));

        private const string TimeFormat = "hh:mm tt";

        private bool updating;

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (this.updating)
            {
                return;
            }

            DateTime time;
            this.updating = true;
            this.Value = DateTime.TryParseExact(this.Text, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : (DateTime?)null;
            this.updating = false;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DateTimeUpDown picker = (DateTimeUpDown)d;
            if (picker.updating)
            {
                return;
            }

            picker.updating = true;
            picker.Text = picker.Value.HasValue ? picker.Value.Value.ToString(TimeFormat, CultureInfo.InvariantCulture) : string.Empty;
            picker.updating = false;
        }
    }
}
