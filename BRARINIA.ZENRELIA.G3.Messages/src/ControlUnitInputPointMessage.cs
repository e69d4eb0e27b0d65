/*
 * Defines a control-unit message that carries one input activation type, plus two concrete
 * messages for that input turning on and off. Both subclasses fix their own message id and pass
 * everything else to the shared base. The base stores the type as one byte written after the
 * fields of ControlUnitMessage. The ByteArrayReader constructor reads that byte from the same
 * position where Put writes it, so the two must change together. The subclasses differ only in
 * which text pattern EventDescription formats with the control unit.
 */
using System;

using BRARINIA.ZENRELIA.Common.Messages;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class ControlUnitInputPointMessage : 
        ControlUnitMessage
	{
        private eControlUnitInputActivationType _Type;
        public eControlUnitInputActivationType Type
        {
            get { return _Type; }
        }

        /// <summary>
        /// Shorter form used by the subclasses; it takes only id, control unit and type, without
        /// origin, time or sync flag.
        /// </summary>
        protected ControlUnitInputPointMessage(ushort Id, byte theControlUnit, eControlUnitInputActivationType type) :
            base(Id, theControlUnit)
        {
            _Type = type;
        }

        public ControlUnitInputPointMessage(byte origin, ushort Id, DateTime dt, bool isSyncMessage, byte theControlUnit, eControlUnitInputActivationType type) :
            base(origin, Id, dt, isSyncMessage, theControlUnit)
        {
            _Type = type;
        }

        protected ControlUnitInputPointMessage(ByteArrayReader D) :
            base(D)
        {
            // Reads the type right after the base fields; the cast accepts any byte, including
            // values with no named enum member.
            this._Type = (eControlUnitInputActivationType)D.NextByte();
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            // Written after base.Put so the byte lands where the reader constructor expects it;
            // the byte cast keeps only the low eight bits of the enum value.
            B.NextByte = (byte)this._Type;
        }

    }
    public class ControlUnitInputPointActivatedMessage: ControlUnitInputPointMessage
	{

		protected ControlUnitInputPointActivatedMessage(byte theControlUnit, eControlUnitInputActivationType type) :
			base((ushort) CommonMessageId.MessageIdControlUnitInputPointActivated, theControlUnit, type)
		{
		}

        public ControlUnitInputPointActivatedMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, eControlUnitInputActivationType type) :
			base(origin, (ushort) CommonMessageId.MessageIdControlUnitInputPointActivated, dt, isSyncMessage, theControlUnit, type)
		{
        }


        public ControlUnitInputPointActivatedMessage(ByteArrayReader D) :
			base(D)
		{
		}

        public override string EventDescription
        {
            get
            {
                // The pattern gets only the control unit as {0}; the activation type does not
                // appear in the text.
                return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.EvacuateInputOnPattern, ControlUnit);
            }
        }
    }

    public class ControlUnitInputPointDeActivatedMessage : ControlUnitInputPointMessage
    {
        protected ControlUnitInputPointDeActivatedMessage(byte theControlUnit, eControlUnitInputActivationType type) :
            base((ushort)CommonMessageId.MessageIdControlUnitInputPointDeActivated, theControlUnit, type)
        {
        }

        public ControlUnitInputPointDeActivatedMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, eControlUnitInputActivationType type) :
            base(origin, (ushort)CommonMessageId.MessageIdControlUnitInputPointDeActivated, dt, isSyncMessage, theControlUnit, type)
        {
        }

        public ControlUnitInputPointDeActivatedMessage(ByteArrayReader D) :
            base(D)
        {
        }

        public override string EventDescription
        {
            get
            {
                return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.EvacuateInputOffPattern, ControlUnit);
            }
        }

	}
}
