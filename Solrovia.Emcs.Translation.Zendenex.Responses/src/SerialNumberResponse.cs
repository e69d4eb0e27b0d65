using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// Serial Number Response is the ACK response to serial number command
    /// </summary>
    [Serializable]
    public sealed class SerialNumberResponse : ZendenexMessageBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SerialNumberResponse" /> class from the serial number
        /// </summary>
        /// <param name="unitName">PU name</param>
        /// <param name="mainUnitSerial">Main unit serial number</param>
        /// <param name="chassisSerial">Chassis serial number</param>
        public SerialNumberResponse(string unitName, string mainUnitSerial, string chassisSerial)
            : base(BytePacker.ByteConcatenate(
                BytePacker.ConvertToSetLengthByteArray(System.Text.Encoding.ASCII.GetBytes(unitName), 8),
                BytePacker.ConvertToSetLengthByteArray(System.Text.Encoding.ASCII.GetBytes(mainUnitSerial), 8),
                BytePacker.ConvertToSetLengthByteArray(System.Text.Encoding.ASCII.GetBytes(chassisSerial), 8)))
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SerialNumberResponse" /> class from the serial number
        /// </summary>
        /// <param name="messageData">Byte array data</param>
        public SerialNumberResponse(byte[] messageData)
            : base(messageData)
        { }

        /// <summary>
        /// Lets the base class restore the message when deserialized; private because the class is
        /// sealed.
        /// </summary>
        private SerialNumberResponse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
        #endregion

        #region Properties

        /// <summary>
        /// Contains the defined paramter value for each field, used for reflections.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags => new ReadOnlyCollection<string>(tags);

        /// <summary>
        /// One tag per payload byte, in wire order: 8 name bytes, 8 main unit serial bytes, 8
        /// chassis serial bytes, 24 in all. Keep it in step with the offsets the properties read.
        /// </summary>
        private static readonly String[] tags = { "puName1", "puName2", "puName3", "puName4", "puName5", "puName6", "puName7",
            "puName8", "mainUnitSerial1", "mainUnitSerial2", "mainUnitSerial3", "mainUnitSerial4", "mainUnitSerial5", "mainUnitSerial6", "mainUnitSerial7",
            "mainUnitSerial8", "chassisSerial1", "chassisSerial2", "chassisSerial3", "chassisSerial4", "chassisSerial5", "chassisSerial6", "chassisSerial7",
            "chassisSerial8" };

        /// <inheritdoc />
        public override ZendenexFunctionCode FunctionCode => ZendenexFunctionCode.SerialNumberResponse;

        /// <summary>
        /// Gets the PU Name
        /// </summary>
        public string UnitName
        {
            get
            {
                // Bytes 0 to 7. Nothing in this class checks the length of a raw payload, so one
                // shorter than 8 bytes makes this read throw.
                return System.Text.Encoding.ASCII.GetString(this.GetBytes(), 0, 8);
            }
        }

        /// <summary>
        /// Gets the main unit serial #
        /// </summary>
        public string MainUnitSerialNumber
        {
            get
            {
                // Bytes 8 to 15; needs a payload of at least 16 bytes.
                return System.Text.Encoding.ASCII.GetString(this.GetBytes(), 8, 8);
            }
        }

        /// <summary>
        /// Gets the chassis serial #
        /// </summary>
        public string ChassisSerialNumber
        {
            get
            {
                // Bytes 16 to 23; needs all 24 bytes. The string is not trimmed, so any padding
                // bytes stay in it.
                return System.Text.Encoding.ASCII.GetString(this.GetBytes(), 16, 8);
            }
        }
        #endregion


        /// <inheritdoc />
        public override string ToDebugString()
        {
            return $"{this.GetType().Name}, PU Name : {this.UnitName}, Main Unit Serial # : {this.MainUnitSerialNumber}, Chassis Serial # : {this.ChassisSerialNumber}";
        }
    }

}
