using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// CPU Upload Database Response from a CPU to a Master
    /// </summary>
    [Serializable]
    public class CpuUploadDatabaseResponseBase : ZendenexMessageBase
    {
        /// <summary>
        /// Only byte 0, the block type, is common to every upload database response.
        /// </summary>
        private static readonly string[] tags = new[] { "block" };

        #region Constructors

        /// <summary>
        /// Constructs a response instance from the specified message data.
        /// </summary>
        public CpuUploadDatabaseResponseBase(byte[] messageData)
            : base(messageData)
        {
        }

        /// <summary>
        /// Constructs an instance from serialized data.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes",
            Justification="The only other way that I can see of setting the internal byte data is by exposing the internal message contents.")]
        protected CpuUploadDatabaseResponseBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Returns the ZENDENEX function code associated with this command.
        /// </summary>
        /// <remarks>
        /// See the "Summary Status Nip Status Function Codes" PS1000-251 P7 paragraph 8.3.3.3 for details of
        /// the address, group and function code definitions.
        /// <para>
        /// All commands using the Cpu Upload database concept use function code 192 and address 1,
        /// so are grouped together.
        /// </para>
        /// </remarks>
        public override ZendenexFunctionCode FunctionCode
        {
            // Every upload database response shares function code 192 (0xC0), so the block byte is
            // the only way to tell them apart.
            get { return (ZendenexFunctionCode)0xC0; }
        }

        /// <summary>
        /// Returns a readonly list containing the field tags in logical order.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags);  }
        }

        /// <summary>
        /// Returns the cpu database block addressed by this response.
        /// </summary>
        public CpuDatabaseBlock Block
        {
            // The cast does not validate, so a byte with no matching enum member still comes back
            // as a CpuDatabaseBlock value.
            get { return (CpuDatabaseBlock)GetMessageByte(0); }
        }

        /// <summary>
        /// Returns the type of response contained in the specified data.
        /// </summary>
        /// <param name="data">PDU data from a function code 192 response. Cannot be null</param>
        /// <returns>Can return null.</returns>
        public static Type GetResponseType(byte[] data)
        {
            if (data==null) throw new ArgumentNullException("data");
            // Data shorter than two bytes throws here instead of returning a type, even though
            // only the first byte is examined.
            if (data.Length < 2) throw new ArgumentOutOfRangeException("data");

            // Casting a byte to an enum never throws, so an unknown block value reaches the switch
            // and falls through to the default.
            var block = (CpuDatabaseBlock)(data[0]);

            switch(block)
            {
                case CpuDatabaseBlock.CpuNipStatusCard: return typeof (CpuNipCardSummaryStatusResponse);
                case CpuDatabaseBlock.CpuGroupDetails: return typeof(CpuGroupSummaryStatusResponse);
                case CpuDatabaseBlock.CpuModemDetails: return typeof(CpuPstnCardSummaryStatusResponse);
                case CpuDatabaseBlock.CpuBackupStatusCard: return typeof(CpuBackupCardSummaryStatusResponse);
                case CpuDatabaseBlock.CpuRtuDialupDetails: return typeof(CpuRtuDialupBackupDetailsResponse);
                case CpuDatabaseBlock.CpuRtuDetails: return typeof(CpuFullRtuDetailsResponse);
            }
            // Unrecognised blocks map to the base class, so this code always returns a type and
            // never null.
            return typeof(CpuUploadDatabaseResponseBase);
        }

        /// <summary>
        /// Get a debug string.
        /// </summary>
        /// <remarks>
        /// Used by Unit Tests perform tests on the message.  Note that this is not intended to be robust implementation
        /// because it is not exposed to the user.
        /// </remarks>
        public override string ToDebugString()
        {
            // If the block value has no enum name, it is printed as its number.
            return string.Format("{0}, Block : {1}", GetType().Name, Block);
        }
        #endregion

    }
}
