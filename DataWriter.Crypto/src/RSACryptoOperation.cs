using System;
using System.Linq;
using System.Numerics;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace DataWriter.Crypto
{
    /// <summary>
    /// RSA operation. The key pair is the XML key (XmlString) made by Generate, else the configured certificate.
    /// Encryption uses the public key (PKCS#1 v1.5), or the private key when PrivateEncrypt is set (then decryption
    /// uses the public key); signing signs the data with the chosen hash (SHA-256 when none).
    /// </summary>
    public class RSACryptoOperation : AsymmetricEncryptionCryptoOperation
    {
        public RSACryptoOperation()
        {
            Name = "RSA";
            KeySize = 2048;
        }

        /// <summary>Key pair as the .NET RSA XML key form.</summary>
        [DataMember]
        public string XmlString { get; set; }

        public override CryptoCategory Category
        {
            get { return CryptoCategory.Asymmetric; }
        }

        private RSACryptoServiceProvider GetRSA(bool privateKey)
        {
            var rsa = new RSACryptoServiceProvider();
            if (!string.IsNullOrEmpty(XmlString))
            {
                rsa.FromXmlString(XmlString);
            }
            else if (Certificate != null && Certificate.UseCertificate)
            {
                X509Certificate2 cert = Certificate.GetX509Certificates().Cast<X509Certificate2>().First();
                AsymmetricAlgorithm key = privateKey ? cert.PrivateKey : cert.PublicKey.Key;
                rsa.FromXmlString(key.ToXmlString(privateKey));
            }
            else
            {
                throw new CryptographicException("No RSA key: generate one or configure a certificate.");
            }
            return rsa;
        }

        protected override byte[] Encrypt(byte[] data)
        {
            if (PrivateEncrypt)
                return RawPkcs1(data, GetRSA(true).ExportParameters(true), true);
            using (RSACryptoServiceProvider rsa = GetRSA(false))
                return rsa.Encrypt(data, false);
        }

        protected override byte[] Decrypt(byte[] cdata)
        {
            if (PrivateEncrypt)
                return RawPkcs1(cdata, GetRSA(false).ExportParameters(false), false);
            using (RSACryptoServiceProvider rsa = GetRSA(true))
                return rsa.Decrypt(cdata, false);
        }

        protected override byte[] Sign(byte[] data)
        {
            using (RSACryptoServiceProvider rsa = GetRSA(true))
            using (HashAlgorithm hash = GetHashAlgo() ?? new SHA256Managed())
                return rsa.SignData(data, hash);
        }

        /// <summary>
        /// Private-key encryption (PKCS#1 v1.5 block type 1) and its public-key inverse, by modular exponentiation.
        /// </summary>
        private static byte[] RawPkcs1(byte[] data, RSAParameters key, bool encrypt)
        {
            int k = key.Modulus.Length;
            BigInteger n = ToBig(key.Modulus);
            if (encrypt)
            {
                if (data.Length > k - 11)
                    throw new CryptographicException("Data too long for the key.");
                byte[] block = new byte[k];
                block[1] = 0x01;
                for (int i = 2; i < k - data.Length - 1; i++) block[i] = 0xFF;
                Array.Copy(data, 0, block, k - data.Length, data.Length);
                return FromBig(BigInteger.ModPow(ToBig(block), ToBig(key.D), n), k);
            }
            byte[] plain = FromBig(BigInteger.ModPow(ToBig(data), ToBig(key.Exponent), n), k);
            int sep = Array.IndexOf(plain, (byte)0, 2);
            if (plain[0] != 0 || plain[1] != 1 || sep < 10)
                throw new CryptographicException("Bad padding.");
            return plain.Skip(sep + 1).ToArray();
        }

        private static BigInteger ToBig(byte[] bigEndian)
        {
            return new BigInteger(Enumerable.Reverse(bigEndian).Concat(new byte[] { 0 }).ToArray());
        }

        private static byte[] FromBig(BigInteger value, int length)
        {
            byte[] little = value.ToByteArray();
            byte[] result = new byte[length];
            for (int i = 0; i < Math.Min(length, little.Length); i++) result[length - 1 - i] = little[i];
            return result;
        }

        /// <summary>Makes a new key pair of KeySize bits.</summary>
        public override void Generate()
        {
            using (var rsa = new RSACryptoServiceProvider(KeySize))
                XmlString = rsa.ToXmlString(true);
        }

        public override byte[] GetPublicKey(KeyFormat format)
        {
            using (RSACryptoServiceProvider rsa = GetRSA(false))
                return format == KeyFormat.Xml ? Encoding.UTF8.GetBytes(rsa.ToXmlString(false)) : rsa.ExportCspBlob(false);
        }

        internal override byte[] GetPrivateKey(KeyFormat format)
        {
            using (RSACryptoServiceProvider rsa = GetRSA(true))
                return format == KeyFormat.Xml ? Encoding.UTF8.GetBytes(rsa.ToXmlString(true)) : rsa.ExportCspBlob(true);
        }

        public override void Clone(object o)
        {
            base.Clone(o);
            (o as RSACryptoOperation).XmlString = XmlString;
        }

        public override object Clone()
        {
            RSACryptoOperation o = new RSACryptoOperation();
            Clone(o);
            return o;
        }
    }
}
