/*
 * Holds the settings for choosing an X.509 certificate, from the current user's personal store or
 * from a password-protected file, and loads it with GetX509Certificates. The class is marked for
 * binary, data-contract and entity complex-type storage. Clone copies every property into a new
 * instance. GetX509Certificates never reads UseCertificate, so callers must check that flag
 * themselves.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;


namespace DataWriterReaderLib {
    [Serializable]
    [ComplexType]
    [DataContract]
    public class CertificateConfig : ICloneable {
        public CertificateConfig() {
            UseCertificate = false;
            UseStore = false;

            // This is the default search type when a store filter is given, while path, password
            // and filter start as null.
            CertificateFilterBy = X509FindType.FindBySubjectName;
        }

        [DataMember]
        public bool UseCertificate { get; set; }


        [DataMember]
        public bool UseStore { get; set; }
        [DataMember]
        public string CertificatePath { get; set; }
        [DataMember]
        public string CertificatePassword { get; set; }

        [DataMember]
        public X509FindType CertificateFilterBy { get; set; }
        [DataMember]
        public string CertificateFilter { get; set; }

        public object Clone() {
            return new CertificateConfig() {
                UseCertificate = UseCertificate,
                UseStore = UseStore,
                CertificatePath = CertificatePath,
                CertificatePassword = CertificatePassword,
                CertificateFilterBy = CertificateFilterBy,
                CertificateFilter = CertificateFilter
            };
        }

        /// <summary>
        /// In store mode it returns the whole CurrentUser My store. With a non-empty filter it
        /// returns only the matches that also pass chain validation, because Find is called with
        /// validOnly true. In file mode it loads one certificate with an exportable key and throws
        /// if the file or password is rejected.
        /// </summary>
        public X509Certificate2Collection GetX509Certificates() {
            if (UseStore) {
                X509Store certStore = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                certStore.Open(OpenFlags.ReadOnly);

                X509Certificate2Collection certCollection = certStore.Certificates;
                if (!string.IsNullOrEmpty(CertificateFilter))
                    certCollection = certStore.Certificates.Find(CertificateFilterBy, CertificateFilter, true);

                return certCollection;
            } else {
                X509Certificate2Collection certCollection = new X509Certificate2Collection();
                X509Certificate2 certificate = new X509Certificate2(CertificatePath, CertificatePassword, X509KeyStorageFlags.Exportable);
                certCollection.Add(certificate);
                return certCollection;
            }
        }
    }
}
