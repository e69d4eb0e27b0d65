using System.IO;
using System.Xml;
using BRARINIA.ZENRELIA.EBLWeb.Utility;
using Xunit;

namespace BRARINIA.Tests
{
    public class IniZipImportTests
    {
        [Fact]
        public void IniFileIsWrittenAndReadBack()
        {
            WebUtilityFolders.Start();
            File.WriteAllText(Path.Combine(MyGlobal.SettingDir, "CHIP.INI"), "[IP]\r\nDHCP=0\r\nADDRESS=127.0.0.1\r\n[DEVICE]\r\nNAME=Old\r\n");
            using (var ini = new IniFileClass())
            {
                Assert.True(ini.OpenIniFile(MyGlobal.SettingDir, "CHIP.INI"));
                ini.SetKeyString("DEVICE", "NAME", "Hall");
                ini.SetKeyString("EBLNET", "PORT", "49152");
                ini.DeleteKey("IP", "DHCP");
                Assert.Equal("127.0.0.1", ini.GetKeyString("IP", "ADDRESS"));
                Assert.Equal("Hall", ini.GetKeyString("DEVICE", "NAME"));
                Assert.Equal("none", ini.GetKeyString("IP", "DHCP", "none"));
                Assert.Equal(new[] { "IP", "DEVICE", "EBLNET" }, ini.GetAllSectionsInFile());
                Assert.Equal(new[] { "ADDRESS" }, ini.GetAllKeysInSection("IP"));
            }
            using (var ini = new IniFileClass())
            {
                Assert.False(ini.OpenIniFile(MyGlobal.SettingDir, "MISSING.INI"));
            }
        }

        [Fact]
        public void SiteIsZippedAndUnzipped()
        {
            string dir = WebUtilityFolders.Start();
            File.WriteAllText(Path.Combine(MyGlobal.SettingDir, "CHIP.INI"), "[IP]\r\nDHCP=1\r\n");
            Directory.CreateDirectory(Path.Combine(MyGlobal.SettingDir, "Language"));
            File.WriteAllText(Path.Combine(MyGlobal.SettingDir, "Language", "SV.TXT"), "Brand");
            Directory.CreateDirectory(Path.Combine(MyGlobal.SettingDir, "Empty"));
            string site = Path.Combine(dir, "site.eblweb");
            ZIPFileClass.CreateZipFile(site, MyGlobal.SettingDir);

            string target = Path.Combine(dir, "unzipped");
            Assert.True(ZIPFileClass.OpenZipFile(site, target));
            Assert.Equal("[IP]\r\nDHCP=1\r\n", File.ReadAllText(Path.Combine(target, "CHIP.INI")));
            Assert.Equal("Brand", File.ReadAllText(Path.Combine(target, "Language", "SV.TXT")));
            Assert.True(Directory.Exists(Path.Combine(target, "Empty")));

            // Unzipping without overwrite keeps a file that is already there.
            File.WriteAllText(Path.Combine(target, "CHIP.INI"), "kept");
            ZIPFileClass.OpenZipFileNotOverWrite(site, target);
            Assert.Equal("kept", File.ReadAllText(Path.Combine(target, "CHIP.INI")));

            string broken = Path.Combine(dir, "broken.eblweb");
            File.WriteAllText(broken, "not a zip file");
            Assert.False(ZIPFileClass.OpenZipFile(broken, Path.Combine(dir, "none")));
        }

        [Fact]
        public void OldSiteIsImportedIntoTheSettingsFiles()
        {
            string dir = WebUtilityFolders.Start();
            string settings = MyGlobal.CurrentSettingDir;
            // PROJECT.XML and NETWORK.XML come with the default site.
            File.WriteAllText(Path.Combine(settings, "PROJECT.XML"), "<PROJECTSETTINGS />");
            File.WriteAllText(Path.Combine(settings, "NETWORK.XML"), "<NETWORKSETTINGS />");
            string old = Path.Combine(dir, "old.site");
            File.WriteAllLines(old, new[] {
                "[WebG3]", "VERSION=WebG3 1.1", "DEVICENAME=Hall", "DHCP=False", "IPADDRESS=127.0.0.1", "MASK=255.0.0.0",
                "EBLNETACTIVE=True", "EBLNETPORT=49200", "USESSL=True", "TYPEOFGATEWAY=4", "SMTPSERVER=mail.local",
                "FIREALARMEMAILRECEIVERS=a@site.local;b@site.local", "START=CUSTOMTEXT", "Line 1", "END=CUSTOMTEXT" });

            ImportOldSiteDataClass.LoadConfigurationFile(old);

            using (var ini = new IniFileClass())
            {
                ini.OpenIniFile(settings, "CHIP.INI");
                Assert.Equal("0", ini.GetKeyString("IP", "DHCP"));
                Assert.Equal("127.0.0.1", ini.GetKeyString("IP", "ADDRESS"));
                Assert.Equal("Hall", ini.GetKeyString("DEVICE", "NAME"));
                Assert.Equal("1", ini.GetKeyString("WEB", "SSL_ENABLE"));
                Assert.Equal("49200", ini.GetKeyString("EBLNET", "PORT"));
            }
            Assert.Equal("https://127.0.0.1/", Xml(settings, "NETWORK.XML", "NETWORK/URL"));
            Assert.Equal("2", Xml(settings, "PROJECT.XML", "GATEWAY/TYPE"));
            Assert.Equal("1", Xml(settings, "PROJECT.XML", "GATEWAY/EBLTALKTYPE"));
            Assert.Equal("Line 1\r\n", Xml(settings, "PROJECT.XML", "PROJECT/CUSTOMTEXT"));
            Assert.Equal("mail.local", Xml(settings, "SMTP.XML", "SMTP/SERVER"));
            Assert.Equal("b@site.local", Xml(settings, "EMAIL.XML", "FIREGAS/ADDRESS2"));
        }

        [Fact]
        public void OldSiteWhoseWebLinkBlockRunsToTheEndOfTheFileIsImported()
        {
            string dir = WebUtilityFolders.Start();
            string settings = MyGlobal.CurrentSettingDir;
            File.WriteAllText(Path.Combine(settings, "PROJECT.XML"), "<PROJECTSETTINGS />");
            File.WriteAllText(Path.Combine(settings, "NETWORK.XML"), "<NETWORKSETTINGS />");
            string old = Path.Combine(dir, "old.site");
            File.WriteAllLines(old, new[] { "[WebG3]", "VERSION=WebG3 1.1", "DEVICENAME=Hall", "STARTWEBLINK", "Home", "http://a", "http://b" });

            var import = System.Threading.Tasks.Task.Run(() => ImportOldSiteDataClass.LoadConfigurationFile(old));
            Assert.True(import.Wait(3000));
        }

        private static string Xml(string dir, string file, string path)
        {
            var doc = new XmlDocument();
            doc.Load(Path.Combine(dir, file));
            return doc.DocumentElement.SelectSingleNode(path).InnerText;
        }
    }
}
