namespace DirectoryCrawler
{
    using System;
    using System.IO;

    /// <summary>
    /// One listed duplicate
    /// </summary>
    public class FSFileInfo
    {
        /// <summary>
        /// Initializes a new instance of the FSFileInfo class
        /// </summary>
        /// <param name="file">the file</param>
        /// <param name="duplicateSet">the key its copies share</param>
        /// <param name="isDuplicate">false for the first of its set, true for the copies after it</param>
        public FSFileInfo(FileInfo file, string duplicateSet, bool isDuplicate)
        {
            this.Name = file.Name;
            this.DirectoryName = file.DirectoryName;
            this.FullName = file.FullName;
            this.Length = file.Length;
            this.LastWriteTime = file.LastWriteTime;
            this.DuplicateSet = duplicateSet;
            this.IsDuplicate = isDuplicate;
        }

        public string Name { get; private set; }

        public string DirectoryName { get; private set; }

        public string FullName { get; private set; }

        public long Length { get; private set; }

        public DateTime LastWriteTime { get; private set; }

        /// <summary>
        /// Gets the key the list groups the copies by
        /// </summary>
        public string DuplicateSet { get; private set; }

        /// <summary>
        /// Gets whether it is a copy after the first of its set (shown in red)
        /// </summary>
        public bool IsDuplicate { get; internal set; }
    }
}
