namespace DeDuplicatorUtility
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using DeDuplicatorUtility.Utility;
    using DirectoryCrawler;
    using Microsoft.VisualBasic.FileIO;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Fields

        /// <summary>
        /// counts the groups the list names (Group_001, Group_002, ...)
        /// </summary>
        public static int GroupNumber = 0;

        private static MainWindow instance;

        private readonly int MAX_LENGTH_TRUNC = 60;

        private List<CheckBox> chkLst = new List<CheckBox>();

        private List<string[]> alFiles = new List<string[]>();

        private List<FSFileInfo> lstFileInfoObj;

        private FileInfo[] m_fileInfos;

        private DirectoryCrawler DCSearch;

        private FileInfoProvider DCFileInfo;

        private bool bCrawlingInFolders;

        private string firstFolder;

        private string m_deleteFolder;

        private int lastProgress = -1;

        #endregion

        #region Constructor

        public MainWindow()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets whether a finder window is open
        /// </summary>
        public static bool IsOpen
        {
            get { return instance != null; }
        }

        /// <summary>
        /// Gets the finder window; once closed, a new one
        /// </summary>
        public static MainWindow Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MainWindow();
                }

                return instance;
            }
        }

        #endregion

        #region Window events

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.chkLst = this.FindCheckBoxes(this.lbFileTypes);
            this.btnOnOff.IsChecked = NotifyIconDisplay.IsSwitchOn;
            this.txtEvery.Text = NotifyIconDisplay.noOfDays > 0 ? NotifyIconDisplay.noOfDays.ToString(CultureInfo.InvariantCulture) : string.Empty;
            this.tpAtTime.Value = NotifyIconDisplay.scheduleTime;
            this.ShowScheduleStatus();
            this.ResetData();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // stops a running search; the next call to Instance gives a new window
            if (this.DCSearch != null)
            {
                this.DCSearch.bCrawlingCancelled = true;
            }

            if (this.DCFileInfo != null)
            {
                this.DCFileInfo.bPopulateInfoCancelled = true;
            }

            instance = null;
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {
            this.txtSearchIn.Focus();
        }

        private void btnLogo_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(this.lblTitle.Content + " " + typeof(MainWindow).Assembly.GetName().Version, this.Title, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            this.cvTaskOptions.Visibility = Visibility.Collapsed;
            this.btnNext.Visibility = Visibility.Collapsed;
            this.cvSchedule.Visibility = Visibility.Visible;
        }

        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            if (this.btnOnOff.IsChecked == true && !this.IsScheduleInfoValid())
            {
                return;
            }

            this.SaveSchedule();
            this.cvSchedule.Visibility = Visibility.Collapsed;
            this.cvTaskOptions.Visibility = Visibility.Visible;
            this.btnNext.Visibility = Visibility.Visible;
        }

        #endregion

        #region Source selection events

        private void chkFileType_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            int tagValue = chk.Tag.ToString() == "all" ? 0 : int.Parse(chk.Tag.ToString(), CultureInfo.InvariantCulture);
            this.SelectUnselectItems(tagValue, chk.IsChecked == true);
        }

        private void txtSearchIn_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // a folder's name holds no invalid path character
            e.Handled = e.Text.IndexOfAny(Path.GetInvalidPathChars()) >= 0;
        }

        private void btnBrowseSourceFolder_Click(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                dialog.SelectedPath = this.txtSearchIn.Text;
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.txtSearchIn.Text = dialog.SelectedPath;
                }
            }
        }

        #endregion

        #region Task events

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            string folder = this.txtSearchIn.Text.Trim();
            if (folder.Length == 0 || !Directory.Exists(folder))
            {
                MessageBox.Show(Strings.NoSourceFolder, this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                this.txtSearchIn.Focus();
                return;
            }

            if (!this.chkLst.Any(ch => ch.IsChecked == true && ch.Tag.ToString() != "all"))
            {
                MessageBox.Show(Strings.NoFileType, this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            this.ResetData();
            this.lblSelectedSource.Content = folder;
            this.btnSearch.IsEnabled = false;
            this.SetCursors(Cursors.Wait);
            this.SearchFiles();
        }

        private void btnCancelSearch_Click(object sender, RoutedEventArgs e)
        {
            this.CancelSearch();
        }

        private void btnDeleteFiles_Click(object sender, RoutedEventArgs e)
        {
            this.DeleteSelectedFiles();
        }

        private void btnClearList_Click(object sender, RoutedEventArgs e)
        {
            this.ResetData();
        }

        #endregion

        #region Duplicate list events

        private void lvDuplicateFiles_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // the list shows its data context, grouped by duplicate set
            GroupNumber = 0;
            this.lvDuplicateFiles.ItemsSource = this.lvDuplicateFiles.DataContext as List<FSFileInfo>;
            if (this.lvDuplicateFiles.ItemsSource != null)
            {
                CollectionViewSource.GetDefaultView(this.lvDuplicateFiles.ItemsSource).GroupDescriptions.Add(new PropertyGroupDescription("DuplicateSet"));
            }
        }

        private void lvDuplicateFiles_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (this.lvDuplicateFiles.SelectedItems.Count == 0)
            {
                e.Handled = true;
                return;
            }

            this.mnuItemOpenFile.IsEnabled = this.lvDuplicateFiles.SelectedItems.Count == 1;
            this.mnuItemOpenFolder.IsEnabled = this.lvDuplicateFiles.SelectedItems.Count == 1;
        }

        private void mnuDeleteFile_Click(object sender, RoutedEventArgs e)
        {
            this.DeleteSelectedFiles();
        }

        private void mnuItemOpenFile_Click(object sender, RoutedEventArgs e)
        {
            FSFileInfo file = this.lvDuplicateFiles.SelectedItem as FSFileInfo;
            if (file != null)
            {
                Process.Start(new ProcessStartInfo(file.FullName) { UseShellExecute = true });
            }
        }

        private void mnuItemOpenFolder_Click(object sender, RoutedEventArgs e)
        {
            FSFileInfo file = this.lvDuplicateFiles.SelectedItem as FSFileInfo;
            if (file != null)
            {
                Process.Start("explorer.exe", "/select,\"" + file.FullName + "\"");
            }
        }

        #endregion

        #region Engine events

        private void DCSearch_FolderChanged(object sender, EventArgs e)
        {
            this.ShowStatus(this.TrunC(((DirectoryCrawler)sender).CurrentFolder, this.MAX_LENGTH_TRUNC));
        }

        private void DCSearch_FoldersDone(object sender, EventArgs e)
        {
            DirectoryCrawler crawler = (DirectoryCrawler)sender;
            if (crawler.bCrawlingCancelled)
            {
                this.EndSearch("Ready");
                return;
            }

            foreach (FileInfo file in crawler.Files)
            {
                this.alFiles.Add(new string[] { file.Name, file.DirectoryName });
            }

            this.m_fileInfos = this.SameSize(crawler.Files);
            this.lastProgress = -1;
            this.FindDuplicate();
        }

        private void DCFileInfo_FileProgressed(object sender, FileInfoEventArgs e)
        {
            int progress = (int)(e.BytesRead * 100 / Math.Max(1, e.TotalBytes));
            if (progress != this.lastProgress)
            {
                this.lastProgress = progress;
                this.ShowProgress(progress);
            }
        }

        private void DCFileInfo_FileDone(object sender, FileInfoEventArgs e)
        {
            this.ShowStatus(this.TrunC(e.FileName, this.MAX_LENGTH_TRUNC));
        }

        private void DCFileInfo_AllFilesRead(object sender, FileInfoEventArgs e)
        {
            this.SetMaximumValue(100);
            this.ShowProgress(100);
            if (((FileInfoProvider)sender).bPopulateInfoCancelled)
            {
                this.EndSearch("Ready");
                return;
            }

            this.addListItems(this.lvDuplicateFiles, e.Duplicates);
            this.EndSearch(string.Format(Strings.DuplicatesFound, e.Duplicates.Count, e.Duplicates.Select(f => f.DuplicateSet).Distinct().Count()));
        }

        #endregion

        #region Helpers

        /// <summary>
        /// sets the progress dial's value on the UI thread
        /// </summary>
        /// <param name="progressValue">the value</param>
        private void SetProgressValue(int progressValue)
        {
            this.dialFileOperation.Value = progressValue;
        }

        /// <summary>
        /// sets the status label on the UI thread
        /// </summary>
        /// <param name="status">the status text</param>
        private void SetStatusText(string status)
        {
            this.lblStatus.Content = status;
        }

        /// <summary>
        /// hands the duplicates to the list, which groups them by duplicate set
        /// </summary>
        /// <param name="lv">the list</param>
        /// <param name="lstFileInfoObj">the duplicates</param>
        private void SetListItemsSource(ListView lv, List<FSFileInfo> lstFileInfoObj)
        {
            this.lstFileInfoObj = lstFileInfoObj;
            lv.DataContext = lstFileInfoObj;
        }

        /// <summary>
        /// reads a text of the Strings resources
        /// </summary>
        /// <param name="key">the text's name</param>
        /// <returns>the text</returns>
        private string GetResourceTextByKey(string key)
        {
            return Strings.ResourceManager.GetString(key, Strings.Culture);
        }

        /// <summary>
        /// ends a search, finished or cancelled, on the UI thread
        /// </summary>
        /// <param name="status">the status to show</param>
        private void EndSearch(string status)
        {
            this.ShowStatus(status);
            this.SetCursors(null);
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                this.btnCancelSearch.IsEnabled = false;
                this.btnSearch.IsEnabled = true;
            }));
        }

        /// <summary>
        /// deletes the duplicates selected in the list, to the recycle bin or permanently
        /// </summary>
        private void DeleteSelectedFiles()
        {
            List<FSFileInfo> selected = this.lvDuplicateFiles.SelectedItems.Cast<FSFileInfo>().ToList();
            if (selected.Count == 0)
            {
                MessageBox.Show(Strings.NoFileSelected, this.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (MessageBox.Show(string.Format(Strings.DeleteConfirm, selected.Count), this.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }

            List<FSFileInfo> deleted = new List<FSFileInfo>();
            foreach (FSFileInfo file in selected)
            {
                try
                {
                    if (this.rdRecycle.IsChecked == true)
                    {
                        FileSystem.DeleteFile(file.FullName, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                    }
                    else
                    {
                        File.Delete(file.FullName);
                    }

                    deleted.Add(file);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format(Strings.DeleteFailed, file.FullName, ex.Message), this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            // a set that keeps one file is no longer a duplicate
            List<FSFileInfo> remaining = this.lstFileInfoObj.Except(deleted).GroupBy(f => f.DuplicateSet).Where(g => g.Count() > 1).SelectMany(g => g).ToList();
            foreach (IGrouping<string, FSFileInfo> duplicateSet in remaining.GroupBy(f => f.DuplicateSet))
            {
                // the first file left in a set is no longer a copy
                duplicateSet.First().IsDuplicate = false;
            }

            this.SetListItemsSource(this.lvDuplicateFiles, remaining);
        }

        /// <summary>
        /// saves the schedule where the tray window reads it
        /// </summary>
        private void SaveSchedule()
        {
            bool isOn = this.btnOnOff.IsChecked == true;
            UtilityClass.Instance.SaveInfoToConfig(Constants.Settings_Startup_Switch, ((int)(isOn ? UtilityClass.SwitchStatus.On : UtilityClass.SwitchStatus.Off)).ToString(CultureInfo.InvariantCulture));
            if (isOn)
            {
                UtilityClass.Instance.SaveInfoToConfig(Constants.Settings_Scheduler_frequency, int.Parse(this.txtEvery.Text, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                UtilityClass.Instance.SaveInfoToConfig(Constants.Settings_Scheduler_time, this.tpAtTime.Value.Value.ToString("hh:mm tt", CultureInfo.InvariantCulture));
                UtilityClass.Instance.SaveInfoToConfig(Constants.Settings_Scheduler_date, DateTime.Now.ToString("MM-dd-yyyy", CultureInfo.InvariantCulture));
            }

            this.ShowScheduleStatus();
        }

        /// <summary>
        /// shows what the schedule does
        /// </summary>
        private void ShowScheduleStatus()
        {
            if (this.btnOnOff.IsChecked == true && this.tpAtTime.Value.HasValue)
            {
                this.txtStatus.Text = string.Format(Strings.ScheduleOn, this.txtEvery.Text, this.tpAtTime.Value.Value.ToString("hh:mm tt", CultureInfo.InvariantCulture));
            }
            else
            {
                this.txtStatus.Text = Strings.ScheduleOff;
            }
        }

        /// <summary>
        /// finds the check boxes of the file types list
        /// </summary>
        /// <param name="parent">where to look</param>
        /// <returns>the check boxes</returns>
        private List<CheckBox> FindCheckBoxes(DependencyObject parent)
        {
            List<CheckBox> found = new List<CheckBox>();
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is CheckBox)
                {
                    found.Add((CheckBox)child);
                }
                else
                {
                    found.AddRange(this.FindCheckBoxes(child));
                }
            }

            return found;
        }

        #endregion
    }
}
