/*
 * Represents a fan control fault on a control unit, carrying the control unit number and the fan
 * control number as two bytes after the base fields. The reader constructor and Put handle those
 * bytes in the same order, and BuildString writes them into the base text under the label FAN.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class EBL512FanControlFaultMessage : EBL512FaultMessage
    {
        private byte _ControlUnit;
        private byte _FanControl;

        public byte ControlUnit
        {
            get { return _ControlUnit; }
        }

        public byte FanControl
        {
            get { return _FanControl; }
        }

        /// <summary>
        /// Creates a cleared fault with both numbers set to zero.
        /// </summary>
        public EBL512FanControlFaultMessage()
            : base((ushort)MessageClasses.EBL512FanControlFault, (byte)FaultState.Clear)
        {
            _ControlUnit = 0;
            _FanControl = 0;
        }

        /// <summary>
        /// Reads the control unit byte and then the fan control byte, matching the order in which
        /// Put writes them.
        /// </summary>
        public EBL512FanControlFaultMessage(ByteArrayReader theData, FaultState theState) :
            base(theData, theState)
        {
            _ControlUnit = theData.NextByte();
            _FanControl = theData.NextByte();
        }

        public EBL512FanControlFaultMessage(byte theControlUnit, byte theFanControl, byte theState) :
            base((ushort)MessageClasses.EBL512FanControlFault, theState)
        {
            _ControlUnit = theControlUnit;
            _FanControl = theFanControl;
        }

        public EBL512FanControlFaultMessage(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit, byte theFanControl, byte theState) :
            base(origin, (UInt16)MessageClasses.EBL512FanControlFault, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _FanControl = theFanControl;
        }
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = _ControlUnit;
            B.NextByte = _FanControl;
        }

        /// <summary>
        /// Returns the same fixed text for every instance; no field is formatted into it.
        /// </summary>
        public override string FaultEventDescription
        {
            get
            {
                return string.Format("EBL512 Fan Control Fault: Text not implemented");
            }
        }
        /// <summary>
        /// The fan control number fills the general code slot, since this message carries no
        /// separate fault type.
        /// </summary>
        protected override string BuildString()
        {
            string theResult = base.BuildString();
            BuildStringHelper.SetControlUnit(ref theResult, ControlUnit);
            BuildStringHelper.SetGeneralCode(ref theResult, FanControl);
            BuildEvent(ref theResult, "FAN");
            return theResult;
        }
    }
}
