namespace DirectoryCrawler
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;

    /// <summary>
    /// Crawls a folder and its subfolders, off the caller's thread, for the files that match a filter
    /// </summary>
    public class DirectoryCrawler
    {
        #region Fields

        /// <summary>
        /// set to stop a running crawl; FoldersDone still comes
        /// </summary>
        public bool bCrawlingCancelled;

        private readonly string[] patterns;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the DirectoryCrawler class
        /// </summary>
        /// <param name="path">the folder to crawl</param>
        /// <param name="filter">"*.*", or patterns each behind a ';' such as ";*.txt;*.doc"</param>
        public DirectoryCrawler(string path, string filter)
        {
            this.PathOne = path;
            this.patterns = filter.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        #endregion

        #region Events

        /// <summary>
        /// raised for each folder the crawl enters
        /// </summary>
        public event EventHandler FolderChanged;

        /// <summary>
        /// raised at the end of the crawl, cancelled or not
        /// </summary>
        public event EventHandler FoldersDone;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the folder the crawl starts from
        /// </summary>
        public string PathOne { get; private set; }

        /// <summary>
        /// Gets or sets a folder the crawl leaves out
        /// </summary>
        public string DeleteToFolder { get; set; }

        /// <summary>
        /// Gets the folder the crawl is in
        /// </summary>
        public string CurrentFolder { get; private set; }

        /// <summary>
        /// Gets the files found, once FoldersDone is raised
        /// </summary>
        public FileInfo[] Files { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Starts the crawl on a worker thread
        /// </summary>
        /// <param name="low">smallest file size kept</param>
        /// <param name="high">largest file size kept</param>
        public void Crawl(long low, long high)
        {
            Thread worker = new Thread(() => this.CrawlFolders(low, high));
            worker.IsBackground = true;
            worker.Start();
        }

        /// <summary>
        /// Collects the matching files of every folder under PathOne
        /// </summary>
        /// <param name="low">smallest file size kept</param>
        /// <param name="high">largest file size kept</param>
        private void CrawlFolders(long low, long high)
        {
            List<FileInfo> found = new List<FileInfo>();
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            Stack<DirectoryInfo> folders = new Stack<DirectoryInfo>();
            folders.Push(new DirectoryInfo(this.PathOne));
            while (folders.Count > 0 && !this.bCrawlingCancelled)
            {
                DirectoryInfo folder = folders.Pop();
                if (!string.IsNullOrEmpty(this.DeleteToFolder) && string.Equals(folder.FullName.TrimEnd(Path.DirectorySeparatorChar), Path.GetFullPath(this.DeleteToFolder).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                this.CurrentFolder = folder.FullName;
                if (this.FolderChanged != null)
                {
                    this.FolderChanged(this, EventArgs.Empty);
                }

                try
                {
                    foreach (string pattern in this.patterns)
                    {
                        foreach (FileInfo file in folder.GetFiles(pattern))
                        {
                            if (file.Length >= low && file.Length <= high && seen.Add(file.FullName))
                            {
                                found.Add(file);
                            }
                        }
                    }

                    foreach (DirectoryInfo subFolder in folder.GetDirectories())
                    {
                        folders.Push(subFolder);
                    }
                }
                catch (UnauthorizedAccessException)
                {
                }
                catch (IOException)
                {
                }
            }

            this.Files = found.ToArray();
            if (this.FoldersDone != null)
            {
                this.FoldersDone(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
