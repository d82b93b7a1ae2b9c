/*
 * Supplies two WPF value converters and a delegate type declared on MainWindow that takes a
 * ListView and a list of FSFileInfo. BooleanToBrushConverter maps true to a red brush and false or
 * null to a grey one. GroupNameConverter ignores its input and builds a label from the shared
 * static MainWindow.GroupNumber counter, which every Convert call advances, so the labels depend
 * on the order of calls. Both ConvertBack methods return the value unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Collections.Generic;
using DirectoryCrawler;

namespace DeDuplicatorUtility
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public delegate void AddListItems(System.Windows.Controls.ListView lv, List<FSFileInfo> lstFileInfoObj);

    }

    public class BooleanToBrushConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            SolidColorBrush returnObj = null;

            if (value != null)
            {
                // A non-null value must be a Boolean, or this unboxing cast throws.
                Boolean statusParse = (Boolean)value;

                if (statusParse == true)
                {
                    returnObj = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                }
                else
                {
                    returnObj = new SolidColorBrush(Color.FromRgb(114, 112, 111));
                }
            }
            else
                returnObj = new SolidColorBrush(Color.FromRgb(114, 112, 111));


            return returnObj;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    public class GroupNameConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The prefix increment updates the shared counter before formatting, so a counter at 0
            // yields "Group_001".
            return "Group_" + GetSortableNum(++MainWindow.GroupNumber);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        private string GetSortableNum(int num)
        {
            var sortableNum = num.ToString();

            // This is the decimal digit count, not a zero count. For example, 7 gives floor(0.845
            // + 1) = 1, so the result is "007", and 42 gives 2, so the result is "042". Numbers
            // with four or more digits reach the default case and are not padded.
            var leadingZeroCount = (int)Math.Floor(Math.Log10((double)num) + 1);

            switch (leadingZeroCount)
            {
                case 1:
                    sortableNum = "00" + sortableNum;
                    break;
                case 2:
                    sortableNum = "0" + sortableNum;
                    break;
                case 3:
                    sortableNum = "" + sortableNum;
                    break;
                default:
                    break;
            }

            return sortableNum;
        }

    }
}
