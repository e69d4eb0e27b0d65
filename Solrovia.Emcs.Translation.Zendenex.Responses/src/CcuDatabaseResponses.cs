using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    ///     Base type for CCU upload database response.
    /// </summary>
    [Serializable]
    public class CcuUploadDatabaseResponseBase : ZendenexMessageBase
    {
        /// <summary>
        ///     Tags
        /// </summary>
        private static readonly string[] tags = { "block" };

        /// <inheritdoc />
        protected override ReadOnlyCollection<string> FieldTags
        {
            // A new read-only wrapper is built on each call, so callers cannot change the shared
            // static tag array.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        ///     Construct instance
        /// </summary>
        /// <param name="messageData">RCOMMAND message data.</param>
        public CcuUploadDatabaseResponseBase(byte[] messageData)
            : base(messageData)
        {
        }

        /// <summary>
        ///     Construct instance.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected CcuUploadDatabaseResponseBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        ///     Gets the function code for this message.
        /// </summary>
        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.CcuUploadDatabaseResponse; }
        }

        /// <summary>
        ///     Block specific to the response.
        /// </summary>
        public LineCardDatabaseBlock Block
        {
            // The first message byte is the block code. The subclasses chosen by GetResponseType
            // keep it at the same position.
            get { return GetMessageByte<LineCardDatabaseBlock>(0); }
        }

        /// <summary>
        ///     Checks the block type from the data.
        /// </summary>
        /// <param name="data">Data to check </param>
        /// <returns>Returns the required type.</returns>
        public static Type GetResponseType(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // Data shorter than two bytes is rejected, even though only the first byte decides the
            // type.
            if (data.Length < 2)
                throw new ArgumentOutOfRangeException("data");

            // Casting to the enum succeeds for any byte value, including undefined ones, so
            // unknown codes reach the default branch.
            var blockSentCode = (LineCardDatabaseBlock)data[0];

            switch (blockSentCode)
            {
                case LineCardDatabaseBlock.CcuTransferAccountToCpu:
                    return typeof(CcuUploadAccountsToCpuResponse);
                case LineCardDatabaseBlock.CcuTransferAccountToGms:
                    return typeof(CcuUploadAccountsToGmsResponse);
                case LineCardDatabaseBlock.CcuActivateAccount:
                    return typeof(CcuActivateAccountResponse);
                case LineCardDatabaseBlock.CcuListPortProtocols:
                    return typeof(CcuListPortProtocolsResponse);
                case LineCardDatabaseBlock.CcuListActiveRtu:
                    return typeof(CcuListActiveRtusWithGraphicStatusResponse);
                default:
                    // Unrecognised blocks still map to this base type, so the message can be built
                    // and its Block read.
                    return typeof(CcuUploadDatabaseResponseBase);
            }
        }

        /// <inheritdoc />
        public override string ToDebugString()
        {
            // GetType() gives the runtime type, so each subclass reports its own name.
            return string.Format("{0}, Block : {1}", GetType().Name, Block.ToString());
        }
    }

    /// <summary>
    ///     Represents an response from the CCU to an CcuActivateAccount command.
    /// </summary>
    [Serializable]
    public sealed class CcuActivateAccountResponse : CcuUploadDatabaseResponseBase
    {
        /// <summary>
        ///     GetCommand length
        /// </summary>
        public const int CommandLength = 17;

        /// <summary>
        ///     Fields.
        /// </summary>
        private static string[] tags = { "block", "rtuLow", "rtuHigh", "lineMask", "cpuPort", "masterCode1", "masterCode2", "masterCode3",
            "highId0", "highId1", "highId2", "highId3", "highId4", "highId5", "highId6", "highId7", "highId8" };

        /// <inheritdoc />
        protected override ReadOnlyCollection<string> FieldTags
        {
            // There is one tag per byte, in byte order: block 1, address 2, line mask 1, CPU port
            // 1, master code 3, high id 9. That makes 17, matching CommandLength.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        ///     Construct instance
        /// </summary>
        /// <param name="rtuNumber">RTU number, valid numbers are between 1 and 127.</param>
        /// <param name="currentlyActive">What is the current activation status for this RTU.</param>
        /// <param name="lineMask">Lines allocated to RTU.</param>
        /// <param name="cpuPort">CPU port allocated to the RTU.</param>
        /// <param name="masterCode">Host primary code of the account.</param>
        /// <param name="highId">Is the High - ID of the account. 
        ///         For GMT or Satellite RTUs this is the GMT or SAT operator code. 
        ///         For MSAS RTUs this is the Permitel 0900 service number. 
        ///         For SCADA users this is set to spaces.
        /// </param>
        public CcuActivateAccountResponse(int rtuNumber, bool currentlyActive, LineCardLineMasks lineMask, int cpuPort, byte[] masterCode, byte[] highId)
            : base(
            BytePacker.ByteConcatenate(new[]
                {
                    new byte[] { (byte) ZendenexUploadDatabaseBlock.ActivateAccount, 
                                        RtuAddressConverterForCcu.ConvertRtuNumberToAddress1(rtuNumber), 
                                        (byte)(currentlyActive
                                                ? RtuAddressConverterForCcu.ConvertRtuNumberToAddress2(rtuNumber) | 0x80
                                                : RtuAddressConverterForCcu.ConvertRtuNumberToAddress2(rtuNumber)), 
                                        (byte) lineMask, 
                                        (byte) cpuPort
                    },
                    masterCode, 
                    highId
                }))
        {
        }

        /// <summary>
        ///     Construct instance
        /// </summary>
        /// <param name="data">The serialized data</param>
        public CcuActivateAccountResponse(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        ///     Construct instance
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes", 
            Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents.")]
        private CcuActivateAccountResponse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region ISerializable Implementation

        /// <summary>
        ///     Adds the required object data to the SerializationInfo object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The null check runs before the base call, so a null info fails here with this
            // parameter name.
            if (info == null)
                throw new ArgumentNullException("info");

            base.GetObjectData(info, context);
        }

        #endregion

        /// <summary>
        ///     RTU the response should go to. This is mapped by the ZENDENEX client through reception of task works.
        /// </summary>
        public int RtuNumber
        {
            get
            {
                // The top bit of byte 2 holds the activation flag, so it is masked off before
                // address conversion. For example, byte 2 = 0x85 gives 0x05 as the second address
                // part and CurrentlyActive true.
                return RtuAddressConverterForCcu.ConvertRtuAddress(GetMessageByte(1), BytePacker.GetMaskedData(GetMessageByte(2), 0x7F));
            }
        }

        /// <summary>
        ///     Report current activation mode
        /// </summary>
        public bool CurrentlyActive
        {
            get
            {
                // This reads the same byte 2 as RtuNumber, and only its top bit.
                return BytePacker.GetMaskedData(GetMessageByte(2), 0x80) != 0;
            }
        }

        /// <summary>
        /// LineMask value.
        /// </summary>
        public LineCardLineMasks LineMask
        {
            get
            {
                return GetMessageByte<LineCardLineMasks>(3);
            }
        }

        /// <summary>
        ///     CpuPort a value between 1 and 31 r 255 for default allocation  
        /// </summary>
        public int CpuPort
        {
            get
            {
                // The raw byte is returned unchanged, so any value from 0 to 255 can appear.
                return GetMessageByte(4);
            }
        }

        /// <summary>
        ///     MasterCode value.
        /// </summary>
        public byte[] MasterCode
        {
            get
            {
                var data = new byte[3];
                // Three bytes are copied from offset 5 into a new array, so changing the result
                // never alters the message. A shorter buffer makes BlockCopy throw.
                Buffer.BlockCopy(GetBytes(), 5, data, 0, 3);
                return data;
            }
        }

        /// <summary>
        ///     HighLevelId.
        /// </summary>
        public byte[] HighLevelId
        {
            get
            {
                var all = GetBytes();
                var data = new byte[9];
                // The nine bytes start at offset 8, directly after the three master code bytes (5
                // + 3). A buffer shorter than 17 bytes makes BlockCopy throw.
                Buffer.BlockCopy(all, 8, data, 0, 9);
                return data;
            }
        }
    }
}
