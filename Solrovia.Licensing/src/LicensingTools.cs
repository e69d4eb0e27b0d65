using System;
using System.IO;
using System.Management;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Licensing
{
    /// <summary>
    /// Computes the machine fingerprint, and signs and verifies license XML with DSA keys given as
    /// XML strings.
    /// </summary>
    public static class LicensingTools
    {
        /// <summary>
        /// Holds the fingerprint for the life of the process; it is only assigned after hashing
        /// succeeds, so a failed attempt is retried on the next call.
        /// </summary>
        private static string m_strComputerSign;

        /// <summary>
        /// Gets the computer signature.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// The computer signature is a combination off:
        /// - Serial number of the volume on which the OS is installed
        /// - The processorID of the processor on this computer
        /// - The Windows product ID (or the OS serial number)
        /// as SHA1 has off all this concatenated
        /// </remarks>
        public static string GetComputerSignature()
        {
            // Later calls return the cached value, so hardware changes during a run are not seen.
            if (!string.IsNullOrEmpty(m_strComputerSign))
                return m_strComputerSign;

            try
            {
                ManagementScope MyScope = new ManagementScope
                {
                    Options = new ConnectionOptions { EnablePrivileges = true }
                };

                ManagementObjectSearcher MySearcher = new ManagementObjectSearcher(MyScope,
                    new ObjectQuery("SELECT * FROM Win32_OperatingSystem WHERE Primary='True'"));

                // If no primary OS reports SystemDrive, this stays empty and the disk query
                // matches nothing, leaving out the volume serial.
                string windowsDirectory = "";
                foreach (ManagementObject info in MySearcher.Get())
                {
                    if (info["SystemDrive"] != null)
                    {
                        windowsDirectory = (string)info["SystemDrive"];
                        // Only the first primary OS with a SystemDrive is used.
                        break;
                    }
                }

                StringBuilder physicalInfo = new StringBuilder();

                // Usually gives a drive such as "C:", which matches Win32_LogicalDisk's DeviceID
                // format.
                MySearcher.Query = new ObjectQuery(String.Format("SELECT * FROM Win32_LogicalDisk WHERE DeviceID='{0}'", windowsDirectory));
                foreach (ManagementObject info in MySearcher.Get())
                {
                    if (info["VolumeSerialNumber"] != null)
                        physicalInfo.Append(info["VolumeSerialNumber"]);
                }

                MySearcher.Query = new ObjectQuery("SELECT * FROM Win32_Processor");
                // Every processor's ID is appended in turn, so the socket count and enumeration
                // order change the fingerprint.
                foreach (ManagementObject info in MySearcher.Get())
                {
                    if (info["ProcessorId"] != null)
                        physicalInfo.Append(info["ProcessorId"]);
                }

                try
                {
                    MySearcher.Query = new ObjectQuery("SELECT * FROM Win32_WindowsProductActivation");
                    foreach (ManagementObject info in MySearcher.Get())
                    {
                        if (info["ProductID"] != null)
                            physicalInfo.Append(info["ProductID"]);
                    }
                }
                catch (ManagementException err)
                {
                    // Out of memory is passed on to the outer handler instead of falling back.
                    if (err.ErrorCode == ManagementStatus.OutOfMemory)
                    {
                        throw;
                    }

                    // Any other failure falls back to the OS serial number; this query has no
                    // Primary filter, so every OS instance is appended.
                    MySearcher.Query = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
                    foreach (ManagementObject info in MySearcher.Get())
                    {
                        if (info["SerialNumber"] != null)
                            physicalInfo.Append(info["SerialNumber"]);
                    }
                }

                // The parts are joined with no separator before hashing, so a different split of
                // the same characters gives the same hash. SHA1 output is 20 bytes, which is 28
                // Base64 characters.
                using (HashAlgorithm sha1object = HashAlgorithm.Create("SHA1"))
                {
                    byte[] infoBytes = sha1object.ComputeHash(Encoding.UTF8.GetBytes(physicalInfo.ToString()));
                    m_strComputerSign = Convert.ToBase64String(infoBytes);
                }
            }
            catch (ManagementException err)
            {
                if (err.ErrorCode == ManagementStatus.OutOfMemory)
                {
                    // Turned into OutOfMemoryException so callers can handle it like any other
                    // memory failure.
                    throw new OutOfMemoryException("GetComputerSignature() memory exception.", err);
                }
                throw;
            }
            return m_strComputerSign;
        }

        /// <summary>
        /// Reads the license.
        /// </summary>
        /// <param name="serializedLicense">The serialized license.</param>
        /// <param name="publicKey">The public key.</param>
        /// <returns></returns>
        public static License ReadLicense(string serializedLicense, string publicKey)
        {
            try
            {
                // Verification runs before deserializing; a document that is well formed but badly
                // signed is still read, only marked Invalid.
                bool validSignature = VerifyXml(serializedLicense, publicKey);

                StringReader sreader = new StringReader(serializedLicense);
                DataContractSerializer s = new DataContractSerializer(typeof(License));
                License lic = (License)s.ReadObject(XmlReader.Create(sreader));
                lic.Status = validSignature ? LicenseStatus.Verified : LicenseStatus.Invalid;
                return lic;
            }
            catch (Exception signatureError)
            {
                // Any failure, including a bad key or bad XML, returns an empty Invalid license
                // with the error attached, never an exception.
                return new License() { Status = LicenseStatus.Invalid, InvalidStatusError = signatureError };
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Security.Cryptography.DSACryptoServiceProvider", Justification = "Ignore.")]
        private static bool VerifyXml(string serializedLicense, string publicKey)
        {
            // A null or empty license string gives false without any parsing.
            bool result = false;
            if (!string.IsNullOrEmpty(serializedLicense))
            {
                DSACryptoServiceProvider Key = new DSACryptoServiceProvider();

                Key.FromXmlString(publicKey); //private key for signing, public key for checking
                // Create a new XML document.
                XmlDocument xmlLicense = new XmlDocument();

                // Keep the white space of the document.
                xmlLicense.PreserveWhitespace = true;

                // Do not resolve external resources.
                xmlLicense.XmlResolver = null;

                // Load the passed XML string.
                xmlLicense.LoadXml(serializedLicense);

                // Verify the signature of the signed XML.
                SignedXml signedXml = new SignedXml(xmlLicense);

                // Find the "Signature" node and create a new XmlNodeList object.
                XmlNodeList nodeList = xmlLicense.GetElementsByTagName("Signature");

                // Throw an exception if no signature was found.
                if (nodeList.Count <= 0)
                {
                    // A missing signature throws, and ReadLicense turns this into an Invalid
                    // license with the error attached.
                    throw new CryptographicException("Verification failed: No Signature was found in the document.");
                }

                // Throw an exception if more the one signature was found.
                if (nodeList.Count >= 2)
                {
                    // Exactly one Signature element is allowed, so a document with an extra
                    // signature is rejected outright.
                    throw new CryptographicException("Verification failed: More that one signature was found for the document.");
                }

                // Load the first <signature> node.
                // ReSharper disable once PossibleNullReferenceException
                signedXml.LoadXml((XmlElement)nodeList[0]);

                // Check the signature and return the result.                
                result = signedXml.CheckSignature(Key);
                return result;
            }
            return result;
        }

        /// <summary>
        /// Signs the whole document with an enveloped signature and appends it as the last child of
        /// the root element.
        /// </summary>
        private static XmlDocument SignXml(string privateKey, string serializedLicense)
        {
            // Generate a signing key
            DSACryptoServiceProvider Key = new DSACryptoServiceProvider();

            Key.FromXmlString(privateKey);

            // Create a new XML document.
            XmlDocument xmlLicense = new XmlDocument();

            // Keep the white space of the document.
            xmlLicense.PreserveWhitespace = true;

            // Load the passed XML string.
            xmlLicense.LoadXml(serializedLicense);

            // Create a SignedXml object.
            SignedXml signedXml = new SignedXml(xmlLicense)
            {
                // Add the key to the SignedXml document.
                SigningKey = Key
            };

            // Create a reference to be signed.
            Reference reference = new Reference
            {
                Uri = ""
            };

            // Add an enveloped transformation to the reference.
            XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
            // The enveloped transform leaves the Signature element out of the digest, so adding it
            // afterwards does not change the signed content.
            reference.AddTransform(env);

            // Add the reference to the SignedXml object.
            signedXml.AddReference(reference);

            // Compute the signature.
            signedXml.ComputeSignature();

            // Get the XML representation of the signature and save
            // it to an XmlElement object.
            XmlElement xmlDigitalSignature = signedXml.GetXml();

            // Append the element to the XML document.
            // ReSharper disable once PossibleNullReferenceException
            xmlLicense.DocumentElement.AppendChild(xmlLicense.ImportNode(xmlDigitalSignature, true));
            return xmlLicense;
        }

        /// <summary>
        /// Signs the license.
        /// <example>
        /// string privateKey;
        /// using (DSACryptoServiceProvider key = new DSACryptoServiceProvider())
        /// {
        /// 	key.PersistKeyInCsp = false;
        /// 	privateKey = key.ToXmlString(true);
        /// 	publicKey = key.ToXmlString(false);
        /// }
        /// string signedLic = LicensingTools.SignLicense(license, privateKey);
        /// </example>
        /// </summary>
        /// <param name="license">The license.</param>
        /// <param name="privateKey">The private key.</param>
        /// <returns></returns>
        public static string SignLicense(License license, string privateKey)
        {
            StringBuilder serializedLicense = new StringBuilder();
            // The XML is written into a StringBuilder, so it is UTF-16 in memory and no byte
            // encoding takes part in the signing.
            using (XmlWriter writer = XmlWriter.Create(serializedLicense))
            {
                DataContractSerializer s = new DataContractSerializer(typeof(License));
                s.WriteObject(writer, license);
            }

            string content = serializedLicense.ToString();
            XmlDocument doc = SignXml(privateKey, content);

            // The result must reach ReadLicense unchanged; whitespace is kept when loading, so
            // reformatting the text breaks verification.
            return doc.OuterXml;
        }
    }
}
