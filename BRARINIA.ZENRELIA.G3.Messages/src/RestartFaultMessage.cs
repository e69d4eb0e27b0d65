/*
 * Reports a restart fault of a control unit under message id 1690, with the unit number, a restart
 * cause and a 32-bit address. After the FaultMessage fields the payload is one byte for the unit,
 * one for the cause and four for the address, six bytes in all. The byte-array constructor reads
 * them and Put writes them in that order. The Browsable properties show the values in property
 * views, and both BuildString and FaultEventDescription give the cause as its number.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using System.ComponentModel;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class RestartFaultMessage : FaultMessage
    {
        byte _ControlUnit;
        eRestartCause _Cause;
        uint _Address;

        [Browsable(true)]
        public byte ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        [Browsable(true)]
        public eRestartCause Cause
        {
            get { return _Cause; }
        }

        [Browsable(true)]
        public string CauseDescription
        {
            get
            {
                // Gives the enum member's name, or the plain number when the byte read has no
                // matching member.
                return _Cause.ToString();
            }
        }

        [Browsable(true)]
        public uint Address
        {
            get { return _Address; }
        }

        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        public override eRestartCause GetRestartCauseParameter()
        {
            return _Cause;
        }

        public override UInt32 GetRestartAddressParameter()
        {
            return _Address;
        }


        public RestartFaultMessage()
            : base(1690, 0)
        {
            // _Address is left at its default of 0.
            _ControlUnit = 0;
            _Cause = eRestartCause.ErrorWrongValue; 
        }

        public RestartFaultMessage(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
        {
            _ControlUnit = theData.NextByte(); 
            // Cast without validation, so any cause byte is kept as it is.
            _Cause = (eRestartCause)theData.NextByte();
            // Reads four bytes, matching the NextLongWord that Put writes.
            _Address = theData.NextLongWord(); 
        }

        public RestartFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, eRestartCause cause, uint address, byte theState)
            : base(origin, 1690, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _Cause = cause;
            _Address = address;
        }

        //die internen Fehlermeldungen bauen
        public RestartFaultMessage(byte theControlUnit, eRestartCause cause, uint address, byte theState)
            : base(1690, theState)
        {
            _ControlUnit = theControlUnit;
            _Cause = cause;
            _Address = address;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            B.NextByte = _ControlUnit;
            B.NextByte = (byte)_Cause;
            B.NextLongWord = _Address;
        }

        protected override string BuildString()
        {
            string S = base.BuildString();
            BuildStringHelper.SetControlUnit(ref S, _ControlUnit);
            BuildStringHelper.SetGeneralCode(ref S, (int)_Cause);
            // Besides the control unit and the cause code, the restart address is also exported.
            BuildStringHelper.SetRestartAddress(ref S, _Address);
            BuildEvent(ref S, "RESTART");
            return S;
        }

        public override string FaultEventDescription
        {
            // The empty last argument and Trim drop any unused trailing placeholder.
            get { return string.Format(Texts.Latest.Texts.RestartFaultPattern, _ControlUnit, (int)_Cause, _Address, "").Trim(); }
        }

    }
}
