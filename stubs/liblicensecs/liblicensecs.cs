// Stand-in for the vendor licence library liblicensecs. It reads licence files (XML with a payload of key/value
// items and a signature), but it holds no vendor key to verify a signature with, so the licence check always
// refuses: DefaultCheckOrClose returns null and no checker is run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace liblicensecs
{
    /// <summary>What a product asks of its licence: name, version range, machine code and demo product name.</summary>
    public class LicenseCheckerAttributes
    {
        public LicenseCheckerAttributes(string softwareName, Version maxVersion, string workstationCode, string demoSoftwareName)
        {
            SoftwareName = softwareName;
            MaxVersion = maxVersion;
            WorkstationCode = workstationCode;
            DemoSoftwareName = demoSoftwareName;
        }

        public string SoftwareName { get; private set; }
        public Version MaxVersion { get; private set; }
        public string WorkstationCode { get; private set; }
        public string DemoSoftwareName { get; private set; }
    }

    /// <summary>
    /// A licence file: &lt;License&gt;&lt;Software/&gt;&lt;Workstation/&gt;&lt;Payload&gt;&lt;Item Key=".."&gt;value&lt;/Item&gt;...&lt;/Payload&gt;&lt;Signature/&gt;&lt;/License&gt;.
    /// </summary>
    public class XmlLicense
    {
        private readonly Dictionary<string, string> payload = new Dictionary<string, string>();

        public string Software { get; private set; }
        public string Workstation { get; private set; }
        public string Signature { get; private set; }

        /// <summary>True for a licence of the demo product.</summary>
        public bool IsDemo { get; private set; }

        /// <summary>The payload value of the key, or null when the licence has no such key.</summary>
        public string GetPayloadValue(string key)
        {
            string value;
            return payload.TryGetValue(key, out value) ? value : null;
        }

        public static XmlLicense Load(string fileName)
        {
            var doc = new XmlDocument();
            doc.Load(fileName);
            XmlElement root = doc.DocumentElement;
            var license = new XmlLicense
            {
                Software = root["Software"]?.InnerText,
                Workstation = root["Workstation"]?.InnerText,
                Signature = root["Signature"]?.InnerText
            };
            XmlElement items = root["Payload"];
            if (items != null)
            {
                foreach (XmlElement item in items.GetElementsByTagName("Item"))
                    license.payload[item.GetAttribute("Key")] = item.InnerText;
            }
            return license;
        }

        internal void MarkDemo(string demoSoftwareName) { IsDemo = Software == demoSoftwareName; }
    }

    /// <summary>Reads the product's own payload keys; created checkers are run on a licence once it is verified.</summary>
    public abstract class XmlLicenseChecker
    {
        internal static readonly List<XmlLicenseChecker> Checkers = new List<XmlLicenseChecker>();

        protected XmlLicenseChecker()
        {
            lock (Checkers) Checkers.Add(this);
        }

        public abstract bool Check(XmlLicense xmlLicense);
    }

    public static class Workstation
    {
        /// <summary>A code for this machine: hash of the machine name and the first network address.</summary>
        public static string GetUniqueCode()
        {
            string mac = string.Empty;
            try
            {
                foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (n.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                    mac = n.GetPhysicalAddress().ToString();
                    if (mac.Length > 0) break;
                }
            }
            catch (NetworkInformationException)
            {
            }
            using (var sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + mac));
                return BitConverter.ToString(hash, 0, 8).Replace("-", string.Empty);
            }
        }
    }

    public static class LicenseHelper
    {
        /// <summary>Name of the licence file looked for beside the program when no file is given.</summary>
        public static string GetDefaultLicenseFile(LicenseCheckerAttributes attributes)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, attributes.SoftwareName + ".lic");
        }

        /// <summary>
        /// Loads the licence (the given file, else the default one) and verifies it. The stand-in cannot verify the
        /// vendor signature, so every licence is refused: the result is null and no checker runs.
        /// </summary>
        public static XmlLicense DefaultCheckOrClose(string licenseFile, bool showGUI, LicenseCheckerAttributes attributes)
        {
            string file = licenseFile ?? GetDefaultLicenseFile(attributes);
            if (!File.Exists(file)) return null;
            XmlLicense license = XmlLicense.Load(file);
            license.MarkDemo(attributes.DemoSoftwareName);
            if (!VerifySignature(license, attributes)) return null;
            lock (XmlLicenseChecker.Checkers)
            {
                foreach (XmlLicenseChecker checker in XmlLicenseChecker.Checkers)
                    if (!checker.Check(license)) return null;
            }
            return license;
        }

        private static bool VerifySignature(XmlLicense license, LicenseCheckerAttributes attributes)
        {
            // No vendor public key is available here: no signature can be shown to be genuine.
            return false;
        }
    }
}
