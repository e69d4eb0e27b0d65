namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    using System;
    using Solrovia.Messaging.Enums;

    using Serialization.Formatters.Asn1;

    /// <summary>
    /// Log on message data
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Set)]
    public sealed class OpenSolroviaDataLogOn
    {
        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the type of the request.
        /// </summary>
        /// <value>
        /// The type of the request.
        /// </value>
        public OpenSolroviaDataTransferRequestType RequestType { get; set; }

        /// <summary>
        /// Gets or sets what data
        /// </summary>
        /// <value>
        /// What data.
        /// </value>
        public string DataIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the data format.
        /// </summary>
        /// <value>
        /// The data format.
        /// </value>
        public DataEncodingFormat DataFormat { get; set; }

        /// <summary>
        /// Gets or sets the maximum size of the block.
        /// </summary>
        /// <value>
        /// The maximum size of the block.
        /// </value>
        public int MaximumBlockSize { get; set; }

        /// <summary>
        /// Gets or sets the data Crc.
        /// </summary>
        /// <value>
        /// The data Crc.
        /// </value>
        public byte[] DataCrc { get; set; }

        /// <summary>
        /// Gets or sets the commissioned status.
        /// </summary>
        /// <value>
        /// The commissioned status.
        /// </value>
        public ControllerAuthenticationMode CommissionedStatus { get; set; }

        /// <summary>
        /// Gets or sets the key algorithm.
        /// </summary>
        /// <value>
        /// The key algorithm.
        /// </value>
        public KeyAlgorithmType KeyAlgorithm { get; set; }

        /// <summary>
        /// Gets or sets the mac algorithm.
        /// </summary>
        /// <value>
        /// The mac algorithm.
        /// </value>
        public MacType MacAlgorithm { get; set; }

        /// <summary>
        /// Gets or sets the session key.
        /// </summary>
        /// <value>
        /// The session key.
        /// </value>
        public byte[] SessionKey { get; set; }

        /// <summary>
        /// Gets or sets the diffie hellman mod value.
        /// </summary>
        /// <value>
        /// The diffie hellman mod value.
        /// </value>
        public byte[] DiffieHellmanModValue { get; set; }

        /// <summary>
        /// Gets or sets the hash algorithm.
        /// </summary>
        /// <value>
        /// The hash algorithm.
        /// </value>
        public HashType HashAlgorithm { get; set; }

        /// <summary>
        /// Gets or sets the password session key.
        /// </summary>
        /// <value>
        /// The password session key.
        /// </value>
        public byte[] PasswordSessionKey { get; set; }

        /// <summary>
        /// Gets or sets the log on id.
        /// </summary>
        /// <value>
        /// The log on id.
        /// </value>
        public int LogOnId { get; set; }

        /// <summary>
        /// Gets or sets the start pointer.
        /// </summary>
        /// <value>
        /// The start pointer.
        /// </value>
        public int StartPointer { get; set; }

        /// <summary>
        /// Gets or sets the size of the upload data.
        /// </summary>
        /// <value>
        /// The size of the upload data.
        /// </value>
        public int UploadDataSize { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSolroviaDataLogOn"/> class.
        /// </summary>
        public OpenSolroviaDataLogOn()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSolroviaDataLogOn"/> class.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="requestType">The request type.</param>
        /// <param name="dataIdentifier">The data.</param>
        /// <param name="dataFormat">The data format.</param>
        /// <param name="maximumBlockSize">Size of the maximum block.</param>
        /// <param name="dataCrc">The data Crc.</param>
        /// <param name="commissionedStatus">The commissioned status.</param>
        /// <param name="keyAlgorithm">The key algorithm.</param>
        /// <param name="macAlgorithm">The mac algorithm.</param>
        /// <param name="sessionKey">The session key.</param>
        /// <param name="diffieHellmanModValue">The diffie hellman mod value.</param>
        /// <param name="hashAlgorithm">The hash algorithm.</param>
        /// <param name="passwordSessionKey">The password session key.</param>
        /// <param name="logOnId">The log on id.</param>
        /// <param name="startPointer">The start pointer.</param>
        /// <param name="uploadDataSize">Size of the upload data.</param>
        public OpenSolroviaDataLogOn(
            string serialNumber, 
            OpenSolroviaDataTransferRequestType requestType,
            string dataIdentifier,
            DataEncodingFormat dataFormat,
            int maximumBlockSize,
            byte[] dataCrc,
            ControllerAuthenticationMode commissionedStatus,
            KeyAlgorithmType keyAlgorithm,
            MacType macAlgorithm,
            byte[] sessionKey,
            byte[] diffieHellmanModValue,
            HashType hashAlgorithm,
            byte[] passwordSessionKey,
            int logOnId,
            int startPointer,
            int uploadDataSize)
        {
            // All values are stored as given, with no checks. The download message passes a null
            // DataCrc and an UploadDataSize of 0, while the upload message passes a StartPointer
            // of 0. So which fields carry meaning depends on RequestType.
            this.SerialNumber = serialNumber;
            this.RequestType = requestType;
            this.DataIdentifier = dataIdentifier;
            this.DataFormat = dataFormat;
            this.MaximumBlockSize = maximumBlockSize;
            this.DataCrc = dataCrc;
            this.CommissionedStatus = commissionedStatus;
            this.KeyAlgorithm = keyAlgorithm;
            this.MacAlgorithm = macAlgorithm;
            this.SessionKey = sessionKey;
            this.DiffieHellmanModValue = diffieHellmanModValue;
            this.HashAlgorithm = hashAlgorithm;
            this.PasswordSessionKey = passwordSessionKey;
            this.LogOnId = logOnId;
            this.StartPointer = startPointer;
            this.UploadDataSize = uploadDataSize;
        }
    }
}
