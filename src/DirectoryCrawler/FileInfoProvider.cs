namespace DirectoryCrawler
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Security.Cryptography;
    using System.Threading;

    /// <summary>
    /// Handles the events of FileInfoProvider
    /// </summary>
    /// <param name="sender">the provider</param>
    /// <param name="e">what was read</param>
    public delegate void FileInfoEventHandler(object sender, FileInfoEventArgs e);

    /// <summary>
    /// What FileInfoProvider has read
    /// </summary>
    public class FileInfoEventArgs : EventArgs
    {
        public FileInfoEventArgs(string fileName, long bytesRead, long totalBytes, List<FSFileInfo> duplicates)
        {
            this.FileName = fileName;
            this.BytesRead = bytesRead;
            this.TotalBytes = totalBytes;
            this.Duplicates = duplicates;
        }

        /// <summary>
        /// Gets the file being read
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Gets the bytes read so far, of all files
        /// </summary>
        public long BytesRead { get; private set; }

        /// <summary>
        /// Gets the bytes of all files
        /// </summary>
        public long TotalBytes { get; private set; }

        /// <summary>
        /// Gets the duplicates found, when all files are read
        /// </summary>
        public List<FSFileInfo> Duplicates { get; private set; }
    }

    /// <summary>
    /// Compares the contents of files, off the caller's thread, and finds the duplicates
    /// </summary>
    public class FileInfoProvider
    {
        #region Fields

        /// <summary>
        /// set to stop a running comparison; AllFilesRead still comes
        /// </summary>
        public bool bPopulateInfoCancelled;

        #endregion

        #region Events

        /// <summary>
        /// raised as a file's bytes are read
        /// </summary>
        public event FileInfoEventHandler FileProgressed;

        /// <summary>
        /// raised when a file is read
        /// </summary>
        public event FileInfoEventHandler FileDone;

        /// <summary>
        /// raised at the end, cancelled or not, with the duplicates among the files read
        /// </summary>
        public event FileInfoEventHandler AllFilesRead;

        #endregion

        #region Methods

        /// <summary>
        /// Starts comparing the files on a worker thread
        /// </summary>
        /// <param name="files">the files to compare</param>
        public void PopulateInfos(FileInfo[] files)
        {
            Thread worker = new Thread(() => this.CompareFiles(files));
            worker.IsBackground = true;
            worker.Start();
        }

        /// <summary>
        /// Reads each file, groups the files by size and content digest, and reports the groups of two or more
        /// </summary>
        /// <param name="files">the files to compare</param>
        private void CompareFiles(FileInfo[] files)
        {
            long totalBytes = 0;
            long bytesRead = 0;
            foreach (FileInfo file in files)
            {
                totalBytes += file.Length;
            }

            Dictionary<string, List<FileInfo>> groups = new Dictionary<string, List<FileInfo>>();
            List<string> order = new List<string>();
            byte[] buffer = new byte[65536];
            foreach (FileInfo file in files)
            {
                if (this.bPopulateInfoCancelled)
                {
                    break;
                }

                string key;
                try
                {
                    using (SHA256 digest = SHA256.Create())
                    using (FileStream stream = file.OpenRead())
                    {
                        int count;
                        while (!this.bPopulateInfoCancelled && (count = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            digest.TransformBlock(buffer, 0, count, null, 0);
                            bytesRead += count;
                            this.Raise(this.FileProgressed, new FileInfoEventArgs(file.FullName, bytesRead, totalBytes, null));
                        }

                        if (this.bPopulateInfoCancelled)
                        {
                            break;
                        }

                        digest.TransformFinalBlock(buffer, 0, 0);
                        key = file.Length + "-" + Convert.ToBase64String(digest.Hash);
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    continue;
                }
                catch (IOException)
                {
                    continue;
                }

                if (!groups.ContainsKey(key))
                {
                    groups.Add(key, new List<FileInfo>());
                    order.Add(key);
                }

                groups[key].Add(file);
                this.Raise(this.FileDone, new FileInfoEventArgs(file.FullName, bytesRead, totalBytes, null));
            }

            List<FSFileInfo> duplicates = new List<FSFileInfo>();
            foreach (string key in order)
            {
                if (groups[key].Count > 1)
                {
                    for (int i = 0; i < groups[key].Count; i++)
                    {
                        duplicates.Add(new FSFileInfo(groups[key][i], key, i > 0));
                    }
                }
            }

            this.Raise(this.AllFilesRead, new FileInfoEventArgs(null, bytesRead, totalBytes, duplicates));
        }

        /// <summary>
        /// Raises an event that has handlers
        /// </summary>
        private void Raise(FileInfoEventHandler handler, FileInfoEventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
    }
}
