using System.IO;
using DataWriterEntryPointLib;
using liblicensecs;
using Xunit;

namespace DataWriter.Tests
{
    public class LicenseTests
    {
        private static readonly string File = Path.Combine(Path.GetDirectoryName(typeof(LicenseTests).Assembly.Location), "BaseLibraries", "flags.lic");

        [Fact]
        public void FlagsFromLicenceFileCountOnlyLowercaseTrue()
        {
            var checker = new DataWriterLicenseChecker();
            Assert.True(checker.Check(XmlLicense.Load(File)));

            Assert.True(checker.Ultimate);
            Assert.True(checker.Server);
            Assert.False(checker.SDK);          // "True"
            Assert.False(checker.Workstation);  // "1" clears the default true
            Assert.Equal(5, checker.MaxConnections);
            Assert.Equal("All", checker.LicenseModule);
            // Keys the licence does not hold keep their defaults.
            Assert.True(checker.CanManage);
            Assert.True(checker.DataPrinter);
            Assert.False(checker.Identities);
        }

        [Fact]
        public void CheckRefusesLicence()
        {
            Assert.Null(LicenseHelper.DefaultCheckOrClose(File, false, DataWriterLicenseHelper.Attributes));
            Assert.Null(LicenseHelper.DefaultCheckOrClose(null, false, DataWriterLicenseHelper.Attributes));
        }
    }
}
