using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace DSSaveEditor.Tests
{
    public class ZipUtilTests
    {
        static string[] SaveFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "root"));
            string rootFile = Path.Combine(dir, "root", "a.sav");
            string plainFile = Path.Combine(dir, "b.sav");
            File.WriteAllText(rootFile, "save a");
            File.WriteAllText(plainFile, "save b");
            return new[] { rootFile, plainFile };
        }

        static string[] EntryNames(string zipPath)
        {
            using (var zip = new ZipFile(zipPath))
                return zip.Cast<ZipEntry>().Select(e => e.Name).ToArray();
        }

        [Fact]
        public void GetAsZipFilePutsEachFileAtTheTop()
        {
            Assert.Equal(new[] { "a.sav", "b.sav" }, EntryNames(ZipUtil.GetAsZipFile(SaveFiles())));
        }

        [Fact]
        public void GetAsZipFileWithProgressKeepsRootAndReports()
        {
            var reported = new List<int>();

            string zipPath = ZipUtil.GetAsZipFile(SaveFiles(), p => reported.Add(p));

            Assert.EndsWith(".zip", zipPath);
            Assert.Equal(new[] { "root/a.sav", "b.sav" }, EntryNames(zipPath));
            Assert.Equal(new[] { 0, 50 }, reported);
        }

        [Fact]
        public void TempFolderExists()
        {
            Assert.True(Directory.Exists(ZipUtil.Get3DSSeTempFolder()));
        }
    }
}
