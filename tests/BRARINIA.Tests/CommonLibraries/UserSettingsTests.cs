using System;
using System.Drawing;
using System.IO;
using BRARINIA.ZENRELIA.G3;
using Xunit;

namespace BRARINIA.Tests
{
    public class UserSettingsTests
    {
        [Fact]
        public void UserSettingsSavedAndLoaded()
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            Directory.CreateDirectory(dir);
            var s = new UserSettings { FilePath = Path.Combine(dir, "br-usersettings-" + Guid.NewGuid().ToString("N") + ".xml") };
            Assert.True(s.FirstRun);
            Assert.Equal(new Size(584, 393), s.MainFormSize);
            s.FirstRun = false;
            s.Port = 3;
            s.Culture = "sv-SE";
            s.MainFormLocation = new Point(10, 20);
            try
            {
                s.Save();
                var back = (UserSettings)new UserSettings { FilePath = s.FilePath }.Load();
                Assert.False(back.FirstRun);
                Assert.Equal(3, back.Port);
                Assert.Equal("sv-SE", back.Culture);
                Assert.Equal(new Point(10, 20), back.MainFormLocation);
                Assert.Equal(85u, back.PrintLabelLeftMargin);
            }
            finally { File.Delete(s.FilePath); }
        }
    }
}
