/*
 * Holds the connection settings for a server: its address, a client certificate, an API key and a
 * user name with a password. They are serializable by data contract and can be stored as an Entity
 * Framework complex type. The password is kept as Base64 of its UTF-8 bytes, and SetPassword and
 * GetPassword convert to and from that form.
 */
using log4net;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Serialization;

namespace DataWriterReaderLib
{	
    [Serializable]
    [ComplexType]
    [DataContract]
    public class ServerEntryPoint : ICloneable
    {
        public ServerEntryPoint()
        {
            // The default points at a WebSocket endpoint on the local machine, port 8082.
            this.Uri = "ws://127.0.0.1:8082";
            this.ClientCertificate = new CertificateConfig();
        }
        
        /// <summary>
        /// Entering point of the server
        /// </summary>
        [DataMember]
        public string Uri { get; set; }

        [DataMember]
        public CertificateConfig ClientCertificate { get; set; }

        [DataMember]
        public string APIKey { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }

        public object Clone()
        {
            // Copies the strings and clones the certificate configuration, which therefore must
            // not be null.
            return new ServerEntryPoint()
            {                
                Uri = this.Uri,
                ClientCertificate = this.ClientCertificate.Clone() as CertificateConfig,
                APIKey = this.APIKey,
                Username = this.Username,
                Password = this.Password
            };
        }

        /// <summary>
        /// Get password in plain text.
        /// </summary>
        /// <returns></returns>
        public string GetPassword()
        {
            string passwordPlainText = null;
            if (this.Password != null)
            {                
                // Reverses SetPassword: "YWJj" decodes to the bytes of "abc". A stored value that
                // is not valid Base64 throws a FormatException.
                passwordPlainText = Encoding.UTF8.GetString(Convert.FromBase64String(this.Password));
            }

            return passwordPlainText;
        }

        public static Byte[] EncryptKey = new byte[]{0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00}; 

        /// <summary>
        /// Set password.
        /// </summary>
        /// <param name="password"></param>
        public void SetPassword(string password)
        {
            if (password != null)
            {                
                // For example, "abc" is stored as "YWJj". A null password clears the stored value.
                this.Password = Convert.ToBase64String(Encoding.UTF8.GetBytes(password));
            }
            else
            {
                this.Password = null;
            }
        }
    }
}
