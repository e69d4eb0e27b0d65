using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Licensing
{
    /// <summary>
    /// A license document and its checked state; Status and InvalidStatusError carry no DataMember,
    /// so they are never part of the signed content.
    /// </summary>
    [DataContract]
    public class License
    {
        public License()
        {
            // A new license starts as Invalid with no type, so only ReadLicense after a good
            // signature marks it Verified.
            Status = LicenseStatus.Invalid;
            ServerIDs = new List<ComputerID>();
            Type = LicenseType.NoLicense;
            NodeLimits = new List<NodeTypeGroup>();
            // The default client count is 1, not 0.
            ClientCount = 1;
            EnabledDeviceTypes = new List<EnabledDevice>();
            EnabledClientFunctions = new List<ClientFunction>();
        }

        public License(LicenseType licenseType) : this()
        {
            Type = licenseType;
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Can't change without changing in Unison also.")]
        [DataMember]
        public LicenseType Type { get; set; }

        /// <summary>
        /// Gets or sets the name of the product.
        /// </summary>
        /// <value>The name of the product.</value>
        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the license version.
        /// </summary>
        /// <value>The license version.</value>
        [DataMember]
        public int LicenseVersion { get; set; }

        /// <summary>
        /// Gets or sets the name of the facility.
        /// </summary>
        /// <value>The name of the facility.</value>
        [DataMember]
        public string FacilityName { get; set; }

        /// <summary>
        /// Gets or sets the name of the customer.
        /// </summary>
        /// <value>The name of the customer.</value>
        [DataMember]
        public string CustomerName { get; set; }

        /// <summary>
        /// Gets or sets the product version.
        /// </summary>
        /// <value>The product version.</value>
        [DataMember]
        public string ProductVersion { get; set; }

        /// <summary>
        /// Gets or sets the license type resource.
        /// </summary>
        /// <value>The license type resource.</value>
        [DataMember]
        public Dictionary<string, string> LicenseTypeResource { get; set; }

        /// <summary>
        /// Gets or sets the license ID.
        /// </summary>
        /// <value>The license ID.</value>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "Can't change without changing in Unison also.")]
        [DataMember]
        public Guid LicenseID { get; set; }

        /// <summary>
        /// Gets or sets the server I ds.
        /// </summary>
        /// <value>The server I ds.</value>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "IDs", Justification = "Can't change without changing in Unison also.")]
        [DataMember]
        public List<ComputerID> ServerIDs { get; set; }

        /// <summary>
        /// Gets or sets the client count.
        /// </summary>
        /// <value>The client count.</value>
        [DataMember]
        public int ClientCount { get; set; }

        /// <summary>
        /// Gets or sets the node limits.
        /// </summary>
        /// <value>The node limits.</value>
        [DataMember]
        public List<NodeTypeGroup> NodeLimits { get; set; }

        /// <summary>
        /// Gets or sets the enabled device types.
        /// </summary>
        /// <value>The enabled device types.</value>
        [DataMember]
        public List<EnabledDevice> EnabledDeviceTypes { get; set; }

        /// <summary>
        /// Gets or sets the enabled client functions.
        /// </summary>
        /// <value>The enabled client functions.</value>
        [DataMember]
        public List<ClientFunction> EnabledClientFunctions { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public LicenseStatus Status { get; set; }

        /// <summary>
        /// Set by ReadLicense when reading or verifying fails, and null otherwise.
        /// </summary>
        public Exception InvalidStatusError { get; set; }

        /// <summary>
        /// Returns the first exact, case-sensitive match, or null when ServerIDs is empty or has no
        /// match.
        /// </summary>
        private ComputerID FindComputerID(string strSignature)
        {
            foreach (ComputerID id in ServerIDs)
                if (id.SignatureString == strSignature)
                    return id;

            return null;
        }

        /// <summary>
        /// Validates the computer.
        /// </summary>
        /// <returns></returns>
        public bool ValidateComputer()
        {
            // The signature check comes first, so an unverified document never reaches the machine
            // lookup.
            if (Status == LicenseStatus.Invalid)
                return false;
            switch (Type)
            {
                // NoLicense and Demo licenses are never bound to a machine, so they always fail
                // this check even when verified.
                case LicenseType.NoLicense:
                case LicenseType.Demo:
                    return false;
                default:
                    break;
            }

            // This runs WMI queries on the first call only; later calls reuse the cached value.
            string strSignature = LicensingTools.GetComputerSignature();
            var strToFind = strSignature;
            ComputerID lic = FindComputerID(strToFind);
            if (lic == null)
                return false;
            return true;
        }
    }
}
