/*
 * Helper methods for the duplicate-file window. They turn ticked checkboxes into a
 * semicolon-joined wildcard filter, start a DirectoryCrawler over the chosen folder, and later
 * hand m_fileInfos to a FileInfoProvider whose FileProgressed, FileDone and AllFilesRead events
 * report back. SameSize narrows a file set to those whose byte length is shared by another file.
 * The progress, status and cursor helpers route control updates through a Dispatcher, so code
 * running on another thread can still change the window. ResetData clears the shared alFiles,
 * lstFileInfoObj, GroupNumber and dial state.
 */
namespace DeDuplicatorUtility
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using DirectoryCrawler;
    using Xceed.Wpf.Toolkit;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Methods

        /// <summary>
        /// sets Checkbox Checked
        /// </summary>
        /// <param name="tagValue">selection types as value</param>
        /// <param name="isChecked">true or false</param>
        private void SelectUnselectItems(int tagValue, bool isChecked)
        {
            // A tagValue of 0 applies isChecked to every box in chkLst. Any other value only keeps
            // the box tagged "all" in step with the other boxes.
            switch (tagValue)
            {
                case 0:
                    if (this.chkLst != null)
                    {
                        chkLst.ToList().ForEach(ch => ch.IsChecked = isChecked);
                    }

                    break;

                default:
                    if (isChecked)
                    {
                        // Checking a box also checks "all" once every other box is checked. For
                        // example, with 8 boxes and 7 non-"all" boxes checked, 7 == 8 - 1. This
                        // expects exactly one box tagged "all": SingleOrDefault yields null if
                        // there is none and throws if there are several.
                        if (chkLst.ToList().FindAll(ch => ch.IsChecked == true && ch.Tag.ToString() != "all").Count == (chkLst.Count() -1))
                        {
                            chkLst.Where(ch => ch.Tag.ToString() == "all").SingleOrDefault().IsChecked = isChecked;
                        }
                    }
                    else
                    {
                        // Unchecking a box clears "all" as soon as fewer than all the other boxes
                        // remain checked. Unlike case 0, this branch does not test chkLst for
                        // null.
                        if (chkLst.ToList().FindAll(ch => ch.IsChecked == true && ch.Tag.ToString() != "all").Count != (chkLst.Count() - 1))
                        {
                            chkLst.Where(ch => ch.Tag.ToString() == "all").SingleOrDefault().IsChecked = isChecked;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// resets the UI
        /// </summary>
        private void ResetData()
        {
            // Clears the list view and collected data, and returns the dial to 0 before showing
            // "Ready".
            lvDuplicateFiles.ItemsSource = null;
            lstFileInfoObj = null;
            alFiles.Clear();
            GroupNumber = 0;
            dialFileOperation.Value = 0;
            this.dialFileOperation.FaceTextFormat = "MMMM";
            this.dialFileOperation.ValueTextFormat = "0";
            this.ShowStatus(this.TrunC("Ready", 100));
        }

        /// <summary>
        /// Search Files
        /// </summary>
        private void SearchFiles()
        {
            string fileSearchPattern = string.Empty;
            // The "all" box is excluded here. Each remaining Tag is parsed as an invariant-culture
            // integer, and a Tag that is not numeric makes int.Parse throw.
            List<CheckBox> chkSelectedSearchTypes = this.chkLst.Where(ch => ch.IsChecked == true && ch.Tag.ToString() != "all").ToList();

            // The filter starts empty, so each appended pattern brings a leading ";". For example,
            // tags 2 then 3 give ";*.txt;*.mp3". If no box is selected, the filter stays empty,
            // and tags with no branch here, such as 6, add nothing.
            string fileFilter = fileSearchPattern;
            foreach (CheckBox chk in chkSelectedSearchTypes)
            {
                // Tag 0 replaces whatever was collected so far with "*.*" and stops the loop, so
                // any earlier patterns are dropped.
                if (int.Parse(chk.Tag.ToString(), CultureInfo.InvariantCulture) == 0)
                {
                    fileFilter = "*.*";
                    break;
                }
                else if (int.Parse(chk.Tag.ToString(), CultureInfo.InvariantCulture) == 2)
                {
                    fileFilter +=";*.txt";
                }
                else if(int.Parse(chk.Tag.ToString(), CultureInfo.InvariantCulture) == 1)
                {
                    fileFilter += ";*.doc";
                }
                else if (int.Parse(chk.Tag.ToString(), CultureInfo.InvariantCulture) == 4)
                {
                    fileFilter +=";*.mp4";
                }
                else if (int.Parse(chk.Tag.ToString(), CultureInfo.InvariantCulture) == 3)
                {
                    fileFilter += ";*.mp3";
                }
                else if (int.Parse(chk.Tag.ToString(), CultureInfo.InvariantCulture) == 5)
                {
                    fileFilter += ";*.jpeg;*.jpg;*.bmp";
                }
                else if (int.Parse(chk.Tag.ToString(), CultureInfo.InvariantCulture) == 7)
                {
                    fileFilter += ";*.xls";
                }
            }

            // The size bounds are 0 and long.MaxValue, so Crawl is given no practical size limit.
            long[] fileSize = new long[2];
            fileSize[1] = long.MaxValue;
            long fileLowSize = fileSize[0];
            long fileHighSize = fileSize[1];
            string searchLocation = this.lblSelectedSource.Content.ToString();
            // Results from any earlier run are discarded before the new crawler is built.
            m_fileInfos = null;
            alFiles = new List<string[]>();
            this.DCSearch = new DirectoryCrawler(searchLocation, fileFilter);
            firstFolder = this.DCSearch.PathOne.ToString();
            this.DCSearch.DeleteToFolder = m_deleteFolder;
            // Handlers are attached to each new crawler instance, and the flags are set before
            // Crawl runs, so they are in place when its events fire.
            this.DCSearch.FolderChanged += new EventHandler(this.DCSearch_FolderChanged);
            this.DCSearch.FoldersDone += new EventHandler(this.DCSearch_FoldersDone);
            this.ShowStatus(this.TrunC(Strings.InProcess, this.MAX_LENGTH_TRUNC));
            this.bCrawlingInFolders = true;
            this.DCSearch.bCrawlingCancelled = false;
            this.btnCancelSearch.IsEnabled = true;
            this.DCSearch.Crawl(fileLowSize, fileHighSize);
        }

        /// <summary>
        /// Handles same size comparison
        /// </summary>
        /// <param name="filesToCompare">File Infos Object</param>
        /// <returns>File Info Object</returns>
        private FileInfo[] SameSize(FileInfo[] filesToCompare)
        {
            int numFiles = filesToCompare.Length;
            // Maps each byte length, boxed as a long, to the number of files that have that
            // length.
            Hashtable issameSzs = new Hashtable();
            for (int outercntr = 0; outercntr < numFiles; outercntr++)
            {
                if (!issameSzs.ContainsKey(filesToCompare[outercntr].Length))
                {
                    issameSzs.Add(filesToCompare[outercntr].Length, 1);
                }
                else
                {
                    issameSzs[filesToCompare[outercntr].Length] = (int)issameSzs[filesToCompare[outercntr].Length] + 1;
                }
            }

            // Lengths seen exactly once belong to files that cannot have a same-size match.
            List<long> keysWithOneValue = new List<long>();
            IDictionaryEnumerator numerator = issameSzs.GetEnumerator();
            while (numerator.MoveNext())
            {
                DictionaryEntry keyValue = (DictionaryEntry)numerator.Entry;
                if ((int)keyValue.Value == 1)
                {
                    keysWithOneValue.Add((long)keyValue.Key);
                }
            }

            // Each unique length stands for exactly one file, so this array is filled exactly. For
            // example, lengths 10,10,20,30,30 give counts {10:2, 20:1, 30:2}; one key is unique,
            // so the result holds 4 files in their original order.
            FileInfo[] finfo = new FileInfo[numFiles - keysWithOneValue.Count];
            int innercnt = 0;
            for (int ctr = 0; ctr < numFiles; ctr++)
            {
                if (keysWithOneValue.Contains(filesToCompare[ctr].Length))
                {
                    continue;
                }

                finfo[innercnt++] = filesToCompare[ctr];
            }

            return finfo;
        }

        /// <summary>
        /// Finds Duplicates
        /// </summary>
        private void FindDuplicate()
        {
            // Clears the crawl flag and subscribes the provider's events before PopulateInfos
            // reads m_fileInfos, which SearchFiles reset to null.
            this.bCrawlingInFolders = false;
            this.DCFileInfo = new FileInfoProvider();
            this.DCFileInfo.FileProgressed += new FileInfoEventHandler(this.DCFileInfo_FileProgressed);
            this.DCFileInfo.FileDone += new FileInfoEventHandler(this.DCFileInfo_FileDone);

            this.DCFileInfo.AllFilesRead += new FileInfoEventHandler(this.DCFileInfo_AllFilesRead);
            this.DCFileInfo.bPopulateInfoCancelled = false;
            this.DCFileInfo.PopulateInfos(this.m_fileInfos);
        }

        /// <summary>
        /// SetMaximumValue function that helps in Reading FileInfos
        /// </summary>
        /// <param name="maximumValue">maximum bytes value</param>
        private void SetMaximumValue(int maximumValue)
        {
            // When called off the dial's thread, the method re-enters itself through the dial's
            // Dispatcher and waits for it to finish; on the dial's thread it sets Maximum
            // directly.
            if (!dialFileOperation.CheckAccess())
            {
                this.dialFileOperation.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<int>(this.SetMaximumValue), maximumValue);
            }
            else
            {
                this.dialFileOperation.Maximum = maximumValue;
            }
        }

        /// <summary>
        /// sets Cursor Method for UI thread
        /// </summary>
        /// <param name="cursorObj">Cursor Object</param>
        private void SetCursors(Cursor cursorObj)
        {
            // Always marshals through the window's Dispatcher and waits for completion, even when
            // already on the UI thread.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => this.Cursor = cursorObj));
        }

        /// <summary>
        /// ShowProgress method for UI thread
        /// </summary>
        /// <param name="progressValue">progress integer value</param>
        private void ShowProgress(int progressValue)
        {
            // Invoke is synchronous, so the caller blocks until SetProgressValue has run at Loaded
            // priority.
            this.dialFileOperation.Dispatcher.Invoke(DispatcherPriority.Loaded, new Action<int>(this.SetProgressValue), progressValue);
        }

        /// <summary>
        /// sets Show status label for UI thread
        /// </summary>
        /// <param name="status">show status string</param>
        private void ShowStatus(string status)
        {
            this.lblStatus.Dispatcher.Invoke(DispatcherPriority.Loaded, new Action<string>(this.SetStatusText), status);
        }

        /// <summary>
        /// Shortens a text to the given length by cutting out its middle
        /// </summary>
        /// <param name="text">text to shorten</param>
        /// <param name="nMX">maximum length</param>
        /// <returns>the shortened text</returns>
        private string TrunC(
            string text,
            int nMX)
        {
            // Keeps the head and tail and drops the middle. For example, with length 20 and nMX
            // 10: r=10, m=10, left=3, start=17, giving 3 chars + "..." + 3 chars = 9 chars.
            if (text.Length <= nMX)
            {
                return text;
            }

            int r = text.Length - nMX;
            int m = (int)(text.Length / 2f);
            int left = m - r / 2 - 2;
            int start = m + r / 2 + 2;

            // When left is zero or negative, or start runs past the end, the text is returned
            // unchanged even though it is longer than nMX. For example, length 4 with nMX 0 gives
            // left=-2.
            if (left * start <= 0 || start >= text.Length)
            {
                return text;
            }

            string finalText = text.Substring(0, left) + "...";

            return finalText + text.Substring(start);
        }

        /// <summary>
        /// add list items to ListView through a delegate
        /// </summary>
        /// <param name="lv">listview parameter</param>
        /// <param name="lstFileInfoObj">List view object of FSFileInfo</param>
        private void addListItems(ListView lv, List<FSFileInfo> lstFileInfoObj)
        {
            // Use lv.Dispatcher to invoke the code on the main thread, not the worker thread
            lv.Dispatcher.Invoke(
                DispatcherPriority.Normal,
                new Action<ListView, List<FSFileInfo>>(this.SetListItemsSource), lv, lstFileInfoObj);
        }

        #endregion
    }
}
