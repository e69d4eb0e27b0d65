using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>Determines what facilityCode should be used when encoding and decoding</summary>
    [Serializable]
    public sealed class SetFacilityCodeCommand : SystemCommand
    {
        /// <summary>The function code associated with writing to EEPROM.</summary>
        public override ZendenexFunctionCode FunctionCode
        {
            // Shares the Writeeeprom function code. The SetFacilityCode type byte selects the
            // operation.
            get { return ZendenexFunctionCode.Writeeeprom; }
        }

        /// <summary>
        /// Byte 0 is the system command type and byte 1 is the facility code.
        /// </summary>
        private static string[] tags = {
                                           "SystemCommandType", "facilityCode"
                                       };

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <param name="info"><see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        private SetFacilityCodeCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetFacilityCodeCommand"/> class.
        /// </summary>
        /// <param name="facilityCode">The facility code.</param>
        public SetFacilityCodeCommand(byte facilityCode) : base(SystemCommandType.SetFacilityCode, new[] { facilityCode })
        { }

        /// Initializes a new instance of the <see cref="SetFacilityCodeCommand"/> class.
        ///<param name="data">Sets the message data.</param> 
        public SetFacilityCodeCommand(byte[] data)
            : base(data)
        { }

        /// <summary>The facility code.</summary>
        public int FacilityCode
        {
            // The facility code is a single byte, so it ranges from 0 to 255. Widening it to int
            // keeps that range.
            get { return GetBytes()[1]; }
        }
    }
}
