using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DirectoryCrawler;
using Xunit;

namespace Undupe.Tests
{
    // The crawl and the content comparison, joined as MainWindow joins them.
    public class FinderEngineTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

        private readonly string folder = Directory.CreateTempSubdirectory("undupe-finder").FullName;

        public FinderEngineTests()
        {
            File.WriteAllText(Path.Combine(this.folder, "a.txt"), "the same content");
            File.WriteAllText(Path.Combine(this.folder, "b.txt"), "the same content");
            File.WriteAllText(Path.Combine(this.folder, "c.txt"), "other  content!!");
            File.WriteAllText(Path.Combine(this.folder, "unique.txt"), "a file of its own size");
            File.WriteAllText(Path.Combine(this.folder, "a.doc"), "the same content");
            Directory.CreateDirectory(Path.Combine(this.folder, "sub"));
            File.WriteAllText(Path.Combine(this.folder, "sub", "d.txt"), "the same content");
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        private static FileInfo[] Crawl(DirectoryCrawler.DirectoryCrawler crawler, long low, long high)
        {
            ManualResetEventSlim done = new ManualResetEventSlim();
            crawler.FoldersDone += (s, e) => done.Set();
            crawler.Crawl(low, high);
            Assert.True(done.Wait(Wait));
            return crawler.Files;
        }

        private static List<FSFileInfo> Compare(FileInfoProvider provider, FileInfo[] files)
        {
            List<FSFileInfo> duplicates = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            provider.AllFilesRead += (s, e) => { duplicates = e.Duplicates; done.Set(); };
            provider.PopulateInfos(files);
            Assert.True(done.Wait(Wait));
            return duplicates;
        }

        private static string[] Names(IEnumerable<FileInfo> files)
        {
            return files.Select(f => f.Name).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void CopiesInTheFolderAndItsSubfoldersAreReportedAsOneGroup()
        {
            List<string> folders = new List<string>();
            DirectoryCrawler.DirectoryCrawler crawler = new DirectoryCrawler.DirectoryCrawler(this.folder, ";*.txt");
            crawler.FolderChanged += (s, e) => folders.Add(((DirectoryCrawler.DirectoryCrawler)s).CurrentFolder);
            FileInfo[] files = Crawl(crawler, 0, long.MaxValue);

            List<FSFileInfo> duplicates = Compare(new FileInfoProvider(), files);

            Assert.Equal(new[] { "a.txt", "b.txt", "c.txt", "d.txt", "unique.txt" }, Names(files));
            Assert.Equal(2, folders.Count);
            Assert.Equal(new[] { "a.txt", "b.txt", "d.txt" }, duplicates.Select(d => d.Name).OrderBy(n => n).ToArray());
            Assert.Single(duplicates.Select(d => d.DuplicateSet).Distinct());
            Assert.Single(duplicates, d => !d.IsDuplicate);
        }

        [Fact]
        public void FilterAndSizeRangeLeaveOtherFilesOut()
        {
            Assert.Equal(new[] { "a.doc", "a.txt", "b.txt", "c.txt", "d.txt", "unique.txt" }, Names(Crawl(new DirectoryCrawler.DirectoryCrawler(this.folder, "*.*"), 0, long.MaxValue)));
            Assert.Equal(new[] { "a.doc" }, Names(Crawl(new DirectoryCrawler.DirectoryCrawler(this.folder, ";*.doc;*.xls"), 0, long.MaxValue)));
            Assert.Equal(new[] { "unique.txt" }, Names(Crawl(new DirectoryCrawler.DirectoryCrawler(this.folder, ";*.txt"), 17, 100)));
            Assert.Empty(Crawl(new DirectoryCrawler.DirectoryCrawler(Path.Combine(this.folder, "missing"), "*.*"), 0, long.MaxValue));
        }

        [Fact]
        public void CancelledCrawlAndComparisonStopEarlyAndStillReportDone()
        {
            DirectoryCrawler.DirectoryCrawler crawler = new DirectoryCrawler.DirectoryCrawler(this.folder, ";*.txt");
            crawler.FolderChanged += (s, e) => crawler.bCrawlingCancelled = true;
            Assert.DoesNotContain("d.txt", Names(Crawl(crawler, 0, long.MaxValue)));

            FileInfoProvider provider = new FileInfoProvider();
            provider.FileProgressed += (s, e) => provider.bPopulateInfoCancelled = true;
            FileInfo[] files = Crawl(new DirectoryCrawler.DirectoryCrawler(this.folder, ";*.txt"), 0, long.MaxValue);
            Assert.Empty(Compare(provider, files));
        }
    }
}
