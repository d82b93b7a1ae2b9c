/*
 * Checks the scheduling inputs and cancels a running search. IsScheduleInfoValid tests the repeat
 * interval and then the start time, and stops at the first failure: it shows a localized error,
 * focuses the control that failed and returns false. CancelSearch sets the cancel flag on the
 * worker for the current phase.
 */
using System;
using System.Media;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Shell;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using DeDuplicatorUtility.Properties;

namespace DeDuplicatorUtility
{
    public partial class MainWindow : Window
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool IsScheduleInfoValid()
        {
            int iRepeatEvery;
            // Text that is not a number, or is zero or negative, fails here; "0" and "abc" both
            // show NumbersTimeErr.
            if (!((int.TryParse(txtEvery.Text, out iRepeatEvery))) || iRepeatEvery <= 0)
            {
                MessageBox.Show(GetResourceTextByKey("NumbersTimeErr"), this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                txtEvery.Focus();
                return false;
            }
            // Together with the check above, this limits the interval to 1 through 45; "46" is
            // rejected.
            if (iRepeatEvery > 45)
            {
                MessageBox.Show(GetResourceTextByKey("IntervalTimeZeroErr"), this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                txtEvery.Focus();
                return false;
            }

            if (tpAtTime.Value == null)
            {
                MessageBox.Show(GetResourceTextByKey("InitialTimeErr"), this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                // The picker is reset to the current time, so the next attempt starts with a
                // value.
                tpAtTime.Value = DateTime.Now;
                tpAtTime.Focus();
                return false;
            }

            DateTime? dtTimeForTask = tpAtTime.Value;
            if (dtTimeForTask.HasValue == false)
                dtTimeForTask = DateTime.Now;

            try
            {
                if (dtTimeForTask != null)
                {
                    DateTime dtStartTime = dtTimeForTask.Value;
                    // Formats the time with the current culture's short "g" pattern and parses it
                    // back. A throw is caught below and reported as InvalidTime.
                    DateTime.ParseExact(dtStartTime.ToString("g"), "g", CultureInfo.CurrentCulture);
                }
            }
            catch
            {
                MessageBox.Show(GetResourceTextByKey("InvalidTime"), this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                tpAtTime.Focus();
                return false;
            }

            return true;
        }



        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void CancelSearch()
        {
            // The message box is modal, so the cancel flag is set only after the user dismisses
            // it.
            MessageBox.Show("Please try to search again", this.Title, MessageBoxButton.OK, MessageBoxImage.Information);
            btnCancelSearch.IsEnabled = false;
            // During folder crawling the flag goes to DCSearch; otherwise it goes to DCFileInfo.
            if (bCrawlingInFolders == true)
            {
                if (DCSearch != null)
                {
                    DCSearch.bCrawlingCancelled = true;
                }
            }
            else
            {
                if (DCFileInfo != null)
                {
                    DCFileInfo.bPopulateInfoCancelled = true;
                }
            }
        }
        
    }
}
