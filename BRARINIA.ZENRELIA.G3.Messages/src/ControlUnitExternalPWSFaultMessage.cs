/*
 * Represents a fault on an external power supply output or an internal fuse of a control unit,
 * under message id 1240. It adds two bytes after the fields that FaultMessage reads and writes:
 * the control unit number, then the output code. The byte-array constructor and Put handle them in
 * that same order, so a written message can be read back. GetFuseParameter and
 * FaultEventDescription both read the output code as an eFuses value, and the description picks a
 * text pattern per fuse.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class ControlUnitExternalPWSFaultMessage : FaultMessage
    {
        byte _ControlUnit;
        byte _PWSOut;

        public byte ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        public byte PWSOut
        {
            get { return _PWSOut; }
            set { _PWSOut = value; }
        }

        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        public override int GetPWSOutParameter()
        {
            return _PWSOut;
        }

        public override eFuses GetFuseParameter()
        {
            // Returns the same byte as GetPWSOutParameter, only cast to eFuses; a code with no
            // matching member still casts and keeps its numeric value.
            return (eFuses)_PWSOut;
        }

        public ControlUnitExternalPWSFaultMessage()
            : base(1240, 0)
        {
            _ControlUnit = 0;
            _PWSOut = 0;
        }

        public ControlUnitExternalPWSFaultMessage(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
        {
            // The base constructor has already consumed the common header and the state byte, so
            // these two bytes must follow in the order Put writes them.
            _ControlUnit = theData.NextByte();
            _PWSOut = theData.NextByte();
        }

        public ControlUnitExternalPWSFaultMessage(byte theControlUnit, byte thePWSOut, byte theState)
            : base(1240, theState)
        {
            _ControlUnit = theControlUnit;
            _PWSOut = thePWSOut;
        }

        public ControlUnitExternalPWSFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte thePWSOut, byte theState)
            : base(origin, 1240, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _PWSOut = thePWSOut;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            B.NextByte = _ControlUnit;
            B.NextByte = _PWSOut;
        }

        public override string FaultEventDescription
        {
            get
            {
                // Every branch passes an empty string as the last argument and trims the result,
                // so a trailing placeholder in a pattern leaves no stray whitespace.
                switch ((eFuses)PWSOut)
                {
                    case eFuses.Fuse_S1:
                    case eFuses.Fuse_S2:
                    case eFuses.Fuse_S3:
                    case eFuses.Fuse_S4:
                        // PWSOut becomes an int before 100 is subtracted, so the result cannot
                        // wrap as a byte would; the two 485 cases below pass fixed way numbers
                        // instead.
                        return string.Format(Texts.Latest.Texts.InternalFuse_S_Pattern, PWSOut-100, ControlUnit, "").Trim();
                    case eFuses.Fuse_485_way19:
                        return string.Format(Texts.Latest.Texts.InternalFuse_485_Pattern, 19, ControlUnit, "").Trim();
                    case eFuses.Fuse_485_way18:
                        return string.Format(Texts.Latest.Texts.InternalFuse_485_Pattern, 18, ControlUnit, "").Trim();
                    case eFuses.Fuse_P0:
                        return string.Format(Texts.Latest.Texts.InternalFuse_P0_Pattern, ControlUnit, "").Trim();
                    case eFuses.Fuse_P1:
                        return string.Format(Texts.Latest.Texts.InternalFuse_P1_Pattern, ControlUnit, "").Trim();
                    case eFuses.Fuse_P2_4:
                        return string.Format(Texts.Latest.Texts.InternalFuse_P2to4_Pattern, ControlUnit, "").Trim();
                    case eFuses.Fuse_WWW:
                        return string.Format(Texts.Latest.Texts.InternalFuse_WWW_Pattern, ControlUnit, "").Trim();
                    case eFuses.Fuse_MMI:
                        return string.Format(Texts.Latest.Texts.InternalFuse_MMI_Pattern, ControlUnit, "").Trim();
                    case eFuses.Fuse_EXP:
                        return string.Format(Texts.Latest.Texts.InternalFuse_EXP_Pattern, ControlUnit, "").Trim();
                    case eFuses.Fuse_EXP_type2:
                        return string.Format(Texts.Latest.Texts.InternalFuse_EXP2_Pattern, ControlUnit, "").Trim();
                    default:
                        // Any code that matches none of the fuse cases is shown as its raw number
                        // through the generic external supply pattern.
                        return string.Format(Texts.Latest.Texts.ExternalPWSFaultPattern, PWSOut, ControlUnit, "").Trim();
                }
            }
        }

        protected override string BuildString()
        {
            string S = base.BuildString();
            BuildStringHelper.SetControlUnit(ref S, _ControlUnit);
            // The output code goes into the general code slot unchanged, and BuildEvent tags the
            // event with the current fault state.
            BuildStringHelper.SetGeneralCode(ref S, _PWSOut);
            BuildEvent(ref S, "CUEXTERNALPWS");
            return S;
        }
    }
}
