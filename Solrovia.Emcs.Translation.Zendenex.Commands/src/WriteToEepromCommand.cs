using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>Determines what type of eeprom data should be written.</summary>
    [Serializable]
    public sealed class WriteToEepromCommand : SystemCommand
    {
        /// <summary>The function code associated with writing to EEPROM.</summary>
        public override ZendenexFunctionCode FunctionCode
        {
            // Every SystemCommand here sends this same Writeeeprom function code. Only the
            // SystemCommandType byte tells the operations apart.
            get { return ZendenexFunctionCode.Writeeeprom; }
        }

        /// <summary>
        /// Byte 0 is the system command type. Byte 1 is the EEPROM number, the one-byte payload.
        /// </summary>
        private static string[] tags = {
                                           "SystemCommandType", "EepromNumber"
                                       };

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <param name="info"><see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        private WriteToEepromCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// Initializes a new instance of the <see cref="WriteToEepromCommand" /> class.
        /// </summary>
        /// <param name="eepromNumberType">Type of the eepromNumber.</param>
        public WriteToEepromCommand(byte eepromNumberType) 
            : base(SystemCommandType.WriteEeprom, new[] { eepromNumberType }) 
        { }
        /// Initializes a new instance of the <see cref="WriteToEepromCommand"/> class.
        ///<param name="data">Sets the message data.</param> 
        public WriteToEepromCommand(byte[] data)
            : base(data)
        { }

        /// <summary>EepromNumber sent to the A1000PSP.</summary>
        public int EepromNumberType
        {
            // Index 1 skips the system command type byte. Data of a single byte throws
            // IndexOutOfRangeException.
            get { return GetBytes()[1]; }
        }
    }
}
