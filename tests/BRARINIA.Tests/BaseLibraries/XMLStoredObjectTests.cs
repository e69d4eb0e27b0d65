using System;
using System.IO;
using BRARINIA.ZENRELIA;
using Xunit;

namespace BRARINIA.Tests
{
    public class StoredSample : XMLStoredObject
    {
        public string Name { get; set; }
        public int Count { get; set; }
    }

    public class XMLStoredObjectTests
    {
        private static string LocalPath(string name)
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name + Guid.NewGuid().ToString("N") + ".xml");
        }

        [Fact]
        public void SavedObjectLoadsBack()
        {
            var o = new StoredSample { Name = "panel", Count = 3, FilePath = LocalPath("br-xml-") };
            try
            {
                o.Save();
                var back = (StoredSample)new StoredSample { FilePath = o.FilePath }.Load();
                Assert.Equal("panel", back.Name);
                Assert.Equal(3, back.Count);
                Assert.Equal(o.FilePath, back.FilePath);
            }
            finally { File.Delete(o.FilePath); }
        }

        [Fact]
        public void SaveOutsideLocalAppDataWritesNothing()
        {
            string path = Path.Combine(Path.GetTempPath(), "br-xml-" + Guid.NewGuid().ToString("N") + ".xml");
            new StoredSample { Name = "x", FilePath = path }.Save();
            Assert.False(File.Exists(path));
        }
    }
}
