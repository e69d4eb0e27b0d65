using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>Requests the time zone data from the A1000PSP.</summary>
    [Serializable]
    public sealed class GetTimeZoneCommand : SystemCommand
    {
        /// <summary>The function code associated with writing to EEPROM.</summary>
        public override ZendenexFunctionCode FunctionCode
        {
            // Shares the Writeeeprom function code. The RequestTimeZoneData type byte marks this
            // as a request.
            get { return ZendenexFunctionCode.Writeeeprom; }
        }

        /// <summary>
        /// The parameterless constructor does not write the byte named by the second tag. That byte
        /// exists only in data passed to the byte-array constructor.
        /// </summary>
        private static string[] tags = {
                                           "SystemCommandType", "timezonestype"
                                       };

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <param name="info"><see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        private GetTimeZoneCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// Initializes a new instance of the <see cref="GetTimeZoneCommand" /> class.
        /// </summary>
        public GetTimeZoneCommand()
            : base(SystemCommandType.RequestTimeZoneData, new byte[0])
        { }
        /// Initializes a new instance of the <see cref="GetTimeZoneCommand"/> class.
        ///<param name="data">Sets the message data.</param> 
        public GetTimeZoneCommand(byte[] data)
            : base(data)
        { }

        /// <summary>Time Zone Type.</summary>
        public int TimeZoneType
        {
            // The parameterless constructor adds no payload, so this index is valid only on
            // messages built from data of at least two bytes.
            get { return GetBytes()[1]; }
        }
    }
}
