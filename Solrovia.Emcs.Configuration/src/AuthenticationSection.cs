/*
 * Keeps authentication options as strings in the inherited Settings store. Each typed getter
 * parses its entry on every read, and each setter writes the value back with ToString(), so a
 * value round-trips through its own key. DefaultSettings builds a fully populated instance, and
 * Copy moves every value from another section through these same accessors. Only AutoDecommission
 * has a fallback for a missing entry; every other getter parses whatever its key returns.
 */
namespace Solrovia.Emcs.Configuration
{
    using System;
    using System.Security.Cryptography;

    using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
    using Solrovia.Messaging.Enums;
    using Solrovia.Server;

    [Serializable]
    public class AuthenticationSection : ServerConfigurationSection, IAuthenticationSection
    {
        public const string SectionName = "Authentication";

        /// <summary>
        /// A new instance is built on every read, so a caller may change the result without
        /// affecting later reads. Every key except AutoDecommission is written here, so all the
        /// other getters can parse their entries.
        /// </summary>
        public static AuthenticationSection DefaultSettings
        {
            get
            {
                return new AuthenticationSection
                    {
                        AllowHashMD5 = true,
                        AllowHashSha256 = true,
                        AllowKeyAlgorithmDiffieHellman = true,
                        AllowMacEncrypted = true,
                        AllowMacHmac = true,
                        AllowHashSha1 = true,
                        AllowKeyAlgorithmAesHash = true,
                        AllowKeyAlgorithmNone = true,
                        AllowMacNone = true,
                        AllowSessionKeySize128 = true,
                        AllowSessionKeySize256 = true,
                        Default256BitKey = false,
                        DefaultHashAlgorithm = HashType.Sha1,
                        DefaultKeyAlgorithm = KeyAlgorithmType.AesHash,
                        DefaultMacAlgorithm = MacType.Hmac
                    };
            }
        }

        public MacType DefaultMacAlgorithm
        {
            // Enum.Parse matches names case-sensitively and throws on text that names no member.
            // The setter writes the member name, such as "Hmac", which parses back to the same
            // value.
            get { return (MacType)Enum.Parse(typeof(MacType), Settings["DefaultMacAlgorithm"]); }
            set { Settings["DefaultMacAlgorithm"] = value.ToString(); }
        }

        public HashType DefaultHashAlgorithm
        {
            get { return (HashType)Enum.Parse(typeof(HashType), Settings["DefaultHashAlgorithm"]); }
            set { Settings["DefaultHashAlgorithm"] = value.ToString(); }
        }

        public KeyAlgorithmType DefaultKeyAlgorithm
        {
            get { return (KeyAlgorithmType)Enum.Parse(typeof(KeyAlgorithmType), Settings["DefaultKeyAlgorithm"]); }
            set { Settings["DefaultKeyAlgorithm"] = value.ToString(); }
        }

        public bool Default256BitKey
        {
            // bool.Parse accepts "True" or "False" in any letter case, which covers what the
            // setter's bool.ToString() writes. Other text such as "1" or "yes" throws
            // FormatException.
            get { return bool.Parse(Settings["Default256BitKey"]); }
            set { Settings["Default256BitKey"] = value.ToString(); }
        }

        public bool AllowMacNone
        {
            get { return bool.Parse(Settings["AllowMacNone"]); }
            set { Settings["AllowMacNone"] = value.ToString(); }
        }

        public bool AllowMacHmac
        {
            get { return bool.Parse(Settings["AllowMacHmac"]); }
            set { Settings["AllowMacHmac"] = value.ToString(); }
        }

        public bool AllowMacEncrypted
        {
            get { return bool.Parse(Settings["AllowMacEncrypted"]); }
            set { Settings["AllowMacEncrypted"] = value.ToString(); }
        }

        public bool AllowHashMD5
        {
            // The stored key is spelled "AllowHashMd5", unlike the property name. A configuration
            // entry has to use that key to be found by this getter.
            get { return bool.Parse(Settings["AllowHashMd5"]); }
            set { Settings["AllowHashMd5"] = value.ToString(); }
        }

        public bool AllowHashSha1
        {
            get { return bool.Parse(Settings["AllowHashSha1"]); }
            set { Settings["AllowHashSha1"] = value.ToString(); }
        }
        public bool AllowHashSha256
        {
            get { return bool.Parse(Settings["AllowHashSha256"]); }
            set { Settings["AllowHashSha256"] = value.ToString(); }
        }

        public bool AllowKeyAlgorithmNone
        {
            get { return bool.Parse(Settings["AllowKeyAlgorithmNone"]); }
            set { Settings["AllowKeyAlgorithmNone"] = value.ToString(); }
        }

        public bool AllowKeyAlgorithmDiffieHellman
        {
            get { return bool.Parse(Settings["AllowKeyAlgorithmDiffieHellman"]); }
            set { Settings["AllowKeyAlgorithmDiffieHellman"] = value.ToString(); }
        }

        public bool AllowKeyAlgorithmAesHash
        {
            get { return bool.Parse(Settings["AllowKeyAlgorithmAesHash"]); }
            set { Settings["AllowKeyAlgorithmAesHash"] = value.ToString(); }
        }

        public bool AllowSessionKeySize128
        {
            get { return bool.Parse(Settings["AllowSessionKeySize128"]); }
            set { Settings["AllowSessionKeySize128"] = value.ToString(); }
        }

        public bool AllowSessionKeySize256
        {
            get { return bool.Parse(Settings["AllowSessionKeySize256"]); }
            set { Settings["AllowSessionKeySize256"] = value.ToString(); }
        }

        public bool AutoDecommission
        {
            get
            {
                // The default of true applies only when the key is absent. If the key is present,
                // TryParse overwrites this variable and sets it to false when the text does not
                // parse. For example, "yes" yields false, not the default true.
                bool autoDecommission = true;
                if (Settings.ContainsKey("AutoDecommission"))
                    bool.TryParse(Settings["AutoDecommission"], out autoDecommission);
                return autoDecommission;
            }
            set { Settings["AutoDecommission"] = value.ToString(); }
        }

        /// <summary>
        /// Values are read through the source's getters, so the source must hold a parseable entry
        /// for every key except AutoDecommission, or a parse exception stops the copy partway.
        /// Entries already copied stay changed on this instance. Each setter writes its own key, so
        /// the order of the assignments does not affect the result.
        /// </summary>
        public void Copy(AuthenticationSection authenticationSection)
        {
            AllowHashMD5 = authenticationSection.AllowHashMD5;
            AllowHashSha1 = authenticationSection.AllowHashSha1;
            AllowHashSha256 = authenticationSection.AllowHashSha256;
            AllowKeyAlgorithmAesHash = authenticationSection.AllowKeyAlgorithmAesHash;
            AllowKeyAlgorithmDiffieHellman = authenticationSection.AllowKeyAlgorithmDiffieHellman;
            AllowKeyAlgorithmNone = authenticationSection.AllowKeyAlgorithmNone;
            AllowMacEncrypted = authenticationSection.AllowMacEncrypted;
            AllowMacHmac = authenticationSection.AllowMacHmac;
            AllowMacNone = authenticationSection.AllowMacNone;
            AllowSessionKeySize128 = authenticationSection.AllowSessionKeySize128;
            AllowSessionKeySize256 = authenticationSection.AllowSessionKeySize256;
            Default256BitKey = authenticationSection.Default256BitKey;
            DefaultHashAlgorithm = authenticationSection.DefaultHashAlgorithm;
            DefaultKeyAlgorithm = authenticationSection.DefaultKeyAlgorithm;
            DefaultMacAlgorithm = authenticationSection.DefaultMacAlgorithm;
            // The source's getter falls back to true when its key is absent, so after this line
            // this instance always holds an explicit AutoDecommission entry.
            AutoDecommission = authenticationSection.AutoDecommission;
        }
    }
}
