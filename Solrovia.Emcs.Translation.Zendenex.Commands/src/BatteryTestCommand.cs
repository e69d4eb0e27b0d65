using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>Determines what type of battery data should be tested.</summary>
    [Serializable]
    public sealed class BatteryTestCommand : SystemCommand
    {
        /// <summary>The function code associated with writing to EEPROM.</summary>
        public override ZendenexFunctionCode FunctionCode
        {
            // Shares the Writeeeprom function code. The RequestBatteryTest type byte selects the
            // battery test.
            get { return ZendenexFunctionCode.Writeeeprom; }
        }

        /// <summary>
        /// Byte 0 is the system command type and byte 1 is the battery test type passed to the
        /// constructor.
        /// </summary>
        private static string[] tags = {
            "SystemCommandType", "batteryTestType"
        };

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <param name="info"><see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        private BatteryTestCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// Initializes a new instance of the <see cref="BatteryTestCommand" /> class.
        /// </summary>
        /// <param name="batteryTestType">Type of the battery test.</param>
        public BatteryTestCommand(byte batteryTestType)
            : base(SystemCommandType.RequestBatteryTest, new[] { batteryTestType })
        { }
        /// Initializes a new instance of the <see cref="BatteryTestCommand"/> class.
        ///<param name="data">Sets the message data.</param> 
        public BatteryTestCommand(byte[] data)
            : base(data)
        { }

        /// <summary>Battery test type sent to the A1000PSP.</summary>
        public int BatteryTestType
        {
            // Byte 1 follows the command type byte, so the value is always 0 to 255.
            get { return GetBytes()[1]; }
        }
    }
}
