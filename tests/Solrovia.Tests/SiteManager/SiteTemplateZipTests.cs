using System;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Xunit;

namespace Solrovia.Tests
{
    // The site objects load WinForms (editors, the property grid): the classes of this collection run one after another.
    [Collection("Site object forms")]
    public class SiteTemplateZipTests
    {
        [Fact]
        public void SiteTemplatePackageIsWrittenAsAZipAndReadBack()
        {
            var site = new LogicalSite(new Site { SiteNumber = 40, SiteName = "Template site", Region = 3 });
            var controller = new Controller(HardwareType.Solrovia8001) { LogicalId = 1, EncryptedPassword = "secret" };
            site.SolroviaController = controller;
            foreach (SolroviaPort port in controller.CreateAllPorts())
            {
                site.Ports.Add(port.PhysicalId, port);
            }

            // Making a template strips what belongs to one site: its region and the controller's password.
            var template = new SolroviaSiteTemplate(site) { Label = "Depot", Description = "Standard depot" };
            Assert.True(template.IsValidTemplate());

            string folder = Path.Combine(Path.GetTempPath(), "site-template-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "depot.zip");
            try
            {
                SolroviaSiteTemplate.Export(template, file);

                // The package holds the template (depot.dat) and the header line of its import sheet (depot.csv).
                Assert.True(ZipFile.IsZipFile(file));
                using (var zip = ZipFile.Read(file))
                {
                    Assert.Equal(new[] { "depot.csv", "depot.dat" }, zip.EntryFileNames.OrderBy(n => n).ToArray());
                    using (var header = new StreamReader(zip["depot.csv"].OpenReader()))
                    {
                        Assert.StartsWith("SiteID,SiteName,Password,", header.ReadLine());
                    }
                }

                SolroviaSiteTemplate read = SolroviaSiteTemplate.Import(file);
                Assert.Equal("Depot", read.Label);
                Assert.Equal("Standard depot", read.Description);
                Assert.True(read.IsTemplate);
                Assert.Equal("Template site", read.LogicalSiteTemplate.SiteName);
                Assert.Equal(0, read.LogicalSiteTemplate.Region);
                Assert.Null(read.LogicalSiteTemplate.SolroviaController.EncryptedPassword);
                Assert.Equal(site.Ports.Count, read.LogicalSiteTemplate.Ports.Count);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TemplateOfOneSiteOrAFileThatIsNoZipIsRefused()
        {
            var template = new SolroviaSiteTemplate(new LogicalSite(new Site { SiteNumber = 41, SiteName = "Depot" }) { SolroviaController = new Controller(HardwareType.Solrovia8001) });
            template.LogicalSiteTemplate.Region = 2;
            Assert.False(template.IsValidTemplate());

            string folder = Path.Combine(Path.GetTempPath(), "site-template-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string file = Path.Combine(folder, "depot.zip");
                Assert.Throws<InvalidOperationException>(() => SolroviaSiteTemplate.Export(template, file));
                Assert.False(File.Exists(file));

                File.WriteAllText(file, "not a package");
                Assert.Throws<FileLoadException>(() => SolroviaSiteTemplate.Import(file));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
