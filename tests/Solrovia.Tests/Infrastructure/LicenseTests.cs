using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Solrovia.Licensing;
using Xunit;

namespace Solrovia.Tests
{
    public class LicenseTests
    {
        /// <summary>
        /// A public key only: its private half is dropped unused, so nothing can be signed for it.
        /// </summary>
        private static string publicKeyOnly()
        {
            using (var dsa = new DSACryptoServiceProvider { PersistKeyInCsp = false })
                return dsa.ToXmlString(false);
        }

        private static string licenseXml(string signature)
        {
            var license = new License(LicenseType.Normal) { CustomerName = "Sv2", ClientCount = 50 };
            license.ServerIDs.Add(new ComputerID { SignatureString = "any" });
            var text = new StringBuilder();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
                new DataContractSerializer(typeof(License)).WriteObject(writer, license);
            string xml = text.ToString();
            return signature == null ? xml : xml.Insert(xml.LastIndexOf("</"), signature);
        }

        [Fact]
        public void UnsignedOrForgedLicencesReadAsInvalidAndFailTheComputerCheck()
        {
            string forged =
                "<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><SignedInfo>" +
                "<CanonicalizationMethod Algorithm=\"http://www.w3.org/TR/2001/REC-xml-c14n-20010315\" />" +
                "<SignatureMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#dsa-sha1\" />" +
                "<Reference URI=\"\"><Transforms><Transform Algorithm=\"http://www.w3.org/2000/09/xmldsig#enveloped-signature\" /></Transforms>" +
                "<DigestMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#sha1\" /><DigestValue>AAAAAAAAAAAAAAAAAAAAAAAAAAA=</DigestValue></Reference>" +
                "</SignedInfo><SignatureValue>AQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQ==</SignatureValue></Signature>";
            string key = publicKeyOnly();

            foreach (string signature in new[] { null, forged })
            {
                License license = LicensingTools.ReadLicense(licenseXml(signature), key);
                Assert.Equal(LicenseStatus.Invalid, license.Status);
                Assert.False(license.ValidateComputer());
            }
            // A forged signature still lets the document be read, only marked Invalid.
            Assert.Equal("Sv2", LicensingTools.ReadLicense(licenseXml(forged), key).CustomerName);
        }

        [Theory]
        [InlineData(LicenseType.NoLicense)]
        [InlineData(LicenseType.Demo)]
        public void NoLicenseAndDemoNeverPassTheComputerCheck(LicenseType type)
        {
            var license = new License(type) { Status = LicenseStatus.Verified };
            license.ServerIDs.Add(new ComputerID { SignatureString = "any" });
            Assert.False(license.ValidateComputer());
        }
    }
}
