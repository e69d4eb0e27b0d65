using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>Sets the time zone reference of the A1000PSP.</summary>
    [Serializable]
    public sealed class SetTimeZoneCommand : SystemCommand
    {
        /// <summary>The function code associated with writing to EEPROM.</summary>
        public override ZendenexFunctionCode FunctionCode
        {
            // Shares the Writeeeprom function code. The SetTimeZoneReference type byte selects the
            // operation.
            get { return ZendenexFunctionCode.Writeeeprom; }
        }

        /// <summary>
        /// Byte 0 is the system command type and byte 1 is the time zone type.
        /// </summary>
        private static string[] tags = {
                                           "SystemCommandType", "timezoneType"
                                       };

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <param name="info"><see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        private SetTimeZoneCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// Initializes a new instance of the <see cref="SetTimeZoneCommand" /> class.
        /// </summary>
        /// <param name="timeZoneType">Type of the time zone.</param>
        public SetTimeZoneCommand(byte timeZoneType) : base(SystemCommandType.SetTimeZoneReference, new[] { timeZoneType })
        { }

        /// Initializes a new instance of the <see cref="SetTimeZoneCommand"/> class.
        ///<param name="data">Sets the message data.</param> 
        public SetTimeZoneCommand(byte[] data)
            : base(data)
        { }

        /// <summary>Time Zone Type.</summary>
        public int TimeZoneType
        {
            // Byte 1 follows the type byte and holds the raw value given to the constructor, 0 to
            // 255.
            get { return GetBytes()[1]; }
        }
    }
}
