using System;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;
    using Solrovia.Serialization.Formatters.Asn1;

    /// <summary>
    /// Logon
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Set)]
    internal sealed class DataTransferLogOnMessage : DataTransferMessageBase, IPasswordLogOnMessage
    {
        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        public string SerialNumber
        {
            // Every property here reads through LogOnData. The parameterless constructor leaves
            // LogOnData null, so reading them before it is set throws.
            get { return this.LogOnData.SerialNumber; }
        }

        /// <summary>
        /// Gets the type of the request.
        /// </summary>
        /// <value>
        /// The type of the request.
        /// </value>
        public OpenSolroviaDataTransferRequestType RequestType
        {
            get { return this.LogOnData.RequestType; }
        }

        /// <summary>
        /// Gets what data
        /// </summary>
        /// <value>
        /// What data.
        /// </value>
        public string DataIdentifier
        {
            get { return this.LogOnData.DataIdentifier; }
        }

        /// <summary>
        /// Gets the data format.
        /// </summary>
        /// <value>
        /// The data format.
        /// </value>
        public DataEncodingFormat DataFormat
        {
            get { return this.LogOnData.DataFormat; }
        }

        /// <summary>
        /// Gets the maximum size of the block.
        /// </summary>
        /// <value>
        /// The maximum size of the block.
        /// </value>
        public int MaximumBlockSize
        {
            get { return this.LogOnData.MaximumBlockSize; }
        }

        /// <summary>
        /// Gets the data Crc.
        /// </summary>
        /// <value>
        /// The data Crc.
        /// </value>
        public byte[] DataCrc
        {
            get { return this.LogOnData.DataCrc; }
        }

        /// <summary>
        /// Gets the commissioned status.
        /// </summary>
        /// <value>
        /// The commissioned status.
        /// </value>
        public ControllerAuthenticationMode CommissionedStatus
        {
            get { return this.LogOnData.CommissionedStatus; }
        }

        /// <summary>
        /// Gets the key algorithm.
        /// </summary>
        /// <value>
        /// The key algorithm.
        /// </value>
        public KeyAlgorithmType KeyAlgorithm
        {
            get { return this.LogOnData.KeyAlgorithm; }
        }

        /// <summary>
        /// Gets the mac algorithm.
        /// </summary>
        /// <value>
        /// The mac algorithm.
        /// </value>
        public MacType MacAlgorithm
        {
            get { return this.LogOnData.MacAlgorithm; }
        }

        /// <summary>
        /// Gets the session key.
        /// </summary>
        /// <value>
        /// The session key.
        /// </value>
        public byte[] SessionKey
        {
            get { return this.LogOnData.SessionKey; }
        }

        /// <summary>
        /// Gets the diffie hellman mod value.
        /// </summary>
        /// <value>
        /// The diffie hellman mod value.
        /// </value>
        public byte[] DiffieHellmanModValue
        {
            get { return this.LogOnData.DiffieHellmanModValue; }
        }

        /// <summary>
        /// Gets the hash algorithm.
        /// </summary>
        /// <value>
        /// The hash algorithm.
        /// </value>
        public HashType HashAlgorithm
        {
            get { return this.LogOnData.HashAlgorithm; }
        }

        /// <summary>
        /// Gets the password session key.
        /// </summary>
        /// <value>
        /// The password session key.
        /// </value>
        public byte[] PasswordSessionKey
        {
            get { return this.LogOnData.PasswordSessionKey; }
        }

        /// <summary>
        /// Gets the log on id.
        /// </summary>
        /// <value>
        /// The log on id.
        /// </value>
        public int LogOnId
        {
            get { return this.LogOnData.LogOnId; }
        }

        /// <summary>
        /// Gets the start pointer.
        /// </summary>
        /// <value>
        /// The start pointer.
        /// </value>
        public int StartPointer
        {
            get { return this.LogOnData.StartPointer; }
        }

        /// <summary>
        /// Gets the size of the upload data.
        /// </summary>
        /// <value>
        /// The size of the upload data.
        /// </value>
        public int UploadDataSize
        {
            get { return this.LogOnData.UploadDataSize; }
        }

        /// <summary>
        /// Gets or sets the log on data.
        /// </summary>
        /// <value>
        /// The log on data.
        /// </value>
        public OpenSolroviaDataLogOn LogOnData { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferLogOnMessage" /> class.
        /// </summary>
        public DataTransferLogOnMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferLogOnMessage"/> class for download.
        /// </summary>
        /// <param name="protocolServiceAddress">The protocol service address.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="transferId">The transfer identifier.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="dataIdentifier">The data.</param>
        /// <param name="dataFormat">The data format.</param>
        /// <param name="maximumBlockSize">Size of the maximum block.</param>
        /// <param name="commissionedStatus">The commissioned status.</param>
        /// <param name="keyAlgorithm">The key algorithm.</param>
        /// <param name="macAlgorithm">The mac algorithm.</param>
        /// <param name="sessionKey">The session key.</param>
        /// <param name="diffieHellmanModValue">The diffie hellman mod value.</param>
        /// <param name="hashAlgorithm">The hash algorithm.</param>
        /// <param name="passwordSessionKey">The password session key.</param>
        /// <param name="logOnId">The log on id.</param>
        /// <param name="startPointer">The start pointer.</param>
        public DataTransferLogOnMessage(
            LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long transferId,
            string serialNumber,
            string dataIdentifier,
            DataEncodingFormat dataFormat,
            int maximumBlockSize,
            ControllerAuthenticationMode commissionedStatus,
            KeyAlgorithmType keyAlgorithm,
            MacType macAlgorithm,
            byte[] sessionKey,
            byte[] diffieHellmanModValue,
            HashType hashAlgorithm,
            byte[] passwordSessionKey,
            int logOnId,
            int startPointer)
            : this(
                protocolServiceAddress, controllerAddress, transferId,
                serialNumber,
                OpenSolroviaDataTransferRequestType.Download,
                dataIdentifier,
                dataFormat,
                maximumBlockSize,
                null,
                commissionedStatus,
                keyAlgorithm,
                macAlgorithm,
                sessionKey,
                diffieHellmanModValue,
                hashAlgorithm,
                passwordSessionKey,
                logOnId,
                startPointer,
                0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferLogOnMessage"/> class for upload.
        /// </summary>
        /// <param name="protocolServiceAddress">The protocol service address.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="transferId">The transfer identifier.</param>
        /// <param name="serialNumber">The serial number.</param>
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
        /// <param name="uploadDataSize">Size of the upload data.</param>
        public DataTransferLogOnMessage(
            LogicalAddress protocolServiceAddress, 
            LogicalAddress controllerAddress,
            long transferId,
            string serialNumber,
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
            int uploadDataSize) : 
            this(
                protocolServiceAddress, controllerAddress, transferId,
                serialNumber,
                OpenSolroviaDataTransferRequestType.Upload,
                dataIdentifier,
                dataFormat,
                maximumBlockSize,
                dataCrc,
                commissionedStatus,
                keyAlgorithm,
                macAlgorithm,
                sessionKey,
                diffieHellmanModValue,
                hashAlgorithm,
                passwordSessionKey,
                logOnId,
                0,
                uploadDataSize)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferLogOnMessage"/> class.
        /// </summary>
        /// <param name="protocolServiceAddress">The protocol service address.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="transferId">The transfer identifier.</param>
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
        public DataTransferLogOnMessage(
            LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long transferId,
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
            int uploadDataSize):
            this(
                (long)protocolServiceAddress.NodeId, controllerAddress, transferId, 
                new OpenSolroviaDataLogOn(
                    serialNumber, 
                    requestType,
                    dataIdentifier, 
                    dataFormat, 
                    maximumBlockSize, 
                    dataCrc, 
                    commissionedStatus,
                    keyAlgorithm, 
                    macAlgorithm, 
                    sessionKey, 
                    diffieHellmanModValue, 
                    hashAlgorithm, 
                    passwordSessionKey, 
                    logOnId, 
                    startPointer, 
                    uploadDataSize))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferLogOnMessage"/> class.
        /// </summary>
        /// <param name="dtpNodeId">The DTP node identifier.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="transferId">The transfer identifier.</param>
        /// <param name="messageData">The message data.</param>
        internal DataTransferLogOnMessage(
            long dtpNodeId, LogicalAddress controllerAddress, long transferId, OpenSolroviaDataLogOn messageData)
            : base(dtpNodeId, controllerAddress, transferId, OpenDataTransferMessageType.LogOn)
        {
            // Every public constructor funnels into this one. The type is always LogOn, and the
            // node id is the service address's NodeId, narrowed to uint in the base.
            this.LogOnData = messageData;
        }
    }
}
