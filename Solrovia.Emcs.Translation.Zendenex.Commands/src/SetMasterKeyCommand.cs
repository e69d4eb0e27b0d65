/*
 * Builds the command that sets the master key. The key bytes are used directly as the whole
 * payload, and the field tags name sixteen bytes. No constructor builds the payload from other
 * values.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [Serializable]
    public sealed class SetMasterKeyCommand : ZendenexMessageBase
    {
        private readonly static string[] tags =
            new string[] { "masterKey1", "masterKey2", "masterKey3", "masterKey4",
                "masterKey5", "masterKey6", "masterKey7", "masterKey8",
                "masterKey9", "masterKey10", "masterKey11", "masterKey12",
                "masterKey13", "masterKey14", "masterKey15", "masterKey16" };

        private SetMasterKeyCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// The data is passed to the base unchanged, and its length is not checked against the
        /// sixteen tagged fields.
        /// </summary>
        public SetMasterKeyCommand(byte[] data)
            : base(data)
        {
        }

        public override CommonUse.ZendenexFunctionCode FunctionCode
        {
            get { return CommonUse.ZendenexFunctionCode.SetMasterKey; }
        }

        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", 
            Justification = "The master code is best stored as a byte array.")]
        public byte[] MasterKey
        {
            // Returns the whole payload, since the key is the entire message body.
            get { return GetBytes(); }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
