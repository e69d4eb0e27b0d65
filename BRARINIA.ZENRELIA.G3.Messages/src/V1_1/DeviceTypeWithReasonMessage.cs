/*
 * Adds a one-byte disable reason to a device-type message and turns it into display text. The
 * reason is stored as its raw byte and converted to and from eDisableReason by plain casts, with
 * no check against the defined members. ReasonDescription maps reasons to display strings.
 * BuildString passes the raw byte into the record text.
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    using BRARINIA.ZENRELIA.Common.Tools;
    using BRARINIA.ZENRELIA.Types;

    public class DeviceTypeWithReasonMessage : DeviceTypeMessage
    {
        private byte _Reason;

        private byte BlockReasonToByte(eDisableReason BlockReason)
        {
            return ((byte)(BlockReason));
        }
        private eDisableReason ByteToBlockReason(byte BlockReason)
        {
            return (eDisableReason)BlockReason;
        }

        /// <summary>
        /// Reading and writing go through the two cast helpers, so the field always holds the byte
        /// form.
        /// </summary>
        public eDisableReason Reason
        {
            get
            {
                return ByteToBlockReason(_Reason);
            }
            set
            {
                _Reason = BlockReasonToByte(value);
            }
        }

        public string ReasonDescription
        {
            get
            {
                // Manual and Manual2 share one text, as do the two open-door reasons and Key and
                // Key2. Interlocking draws its text from ResManager rather than from the
                // control-unit texts. Any reason without a case gives an empty string.
                switch (Reason)
                {
                    case eDisableReason.Manual:
                    case eDisableReason.Manual2:
                        return BRARINIA.ZENRELIA.ControlUnitTexts.EBL128.Texts.ManualBlockString;
                    case eDisableReason.Time:
                        return BRARINIA.ZENRELIA.ControlUnitTexts.EBL128.Texts.TimeChannelBlockString;
                    case eDisableReason.OpendoorFTR:
                    case eDisableReason.OpendoorATR:
                        return BRARINIA.ZENRELIA.ControlUnitTexts.EBL128.Texts.OpenDoorBlockString;
                    case eDisableReason.Interlocking:
                        return BRARINIA.ZENRELIA.DotNetResources.ResManager.BlockReasonManualInterlocking;
                    case eDisableReason.Key:
                    case eDisableReason.Key2:
                        return BRARINIA.ZENRELIA.ControlUnitTexts.EBL128.Texts.KeyBlockString;
                    default:
                        return string.Empty;
                }
            }
        }

        public override eDisableReason GetDisableReasonParameter()
        {
            return Reason;
        }

        public DeviceTypeWithReasonMessage(ushort MessageId)
            : base(MessageId)
        {
            // Stays zero until it is set through Reason.
            _Reason = 0;
        }

        public DeviceTypeWithReasonMessage(ByteArrayReader theData)
            : base(theData)
        {
            // Read directly after the base fields. Subclasses such as the disabled and re-enabled
            // messages read their control unit byte after this one.
            _Reason = theData.NextByte();
        }

        public DeviceTypeWithReasonMessage(byte origin, ushort msgid, System.DateTime dt, bool isSyncMessage, byte devicetype, byte reason)
            : base(origin, msgid, dt, isSyncMessage, devicetype)
        {
            _Reason = reason;
        }

        protected override string BuildString()
        {
            string text = base.BuildString();
            // The numeric byte is written, not ReasonDescription, so the record does not depend on
            // the display language.
            BuildStringHelper.SetReason(ref text, _Reason);

            return text;
        }

    }
}
