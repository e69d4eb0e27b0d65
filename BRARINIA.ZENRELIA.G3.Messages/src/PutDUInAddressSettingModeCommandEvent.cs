/*
 * Defines two display unit messages for address setting. Command 1831 asks a display unit to enter
 * address setting mode, and reply 1919 adds a receiver byte after the display unit payload. In
 * both, display unit number 99 selects the "all display units" text pattern instead of the
 * single-unit pattern.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class PutDUInAddressSettingModeCommandEvent : DisplayUnitMessage 
    {
        public PutDUInAddressSettingModeCommandEvent(byte theControlUnit, byte theDisplayUnit) : base(1831,theControlUnit,theDisplayUnit)
        {
        }

        public PutDUInAddressSettingModeCommandEvent(ByteArrayReader D) : base(D)
        {
        }

        public override string EventDescription
        {
            get
            {
                // The value 99 stands for all display units. Its pattern takes only ControlUnit as
                // {0}, while the single-unit pattern takes DisplayUnit as {0} and ControlUnit as
                // {1}.
                if (DisplayUnit == 99)
                    return string.Format(ControlUnitTexts.Latest.Texts.PutAllDUInAddressSettingModeCommandString,ControlUnit);
                else
                    return string.Format(ControlUnitTexts.Latest.Texts.PutDUInAddressSettingModeCommandString, DisplayUnit, ControlUnit);
            }
        }
    }

    public class DUAddressSettingReplyEvent : DisplayUnitMessage
    {
        private byte _Receiver;

        public byte Receiver
        {
            get { return _Receiver; }
            set { _Receiver = value; }
        }

        public DUAddressSettingReplyEvent(byte theControlUnit, byte theDisplayUnit, byte theReceiver) : base(1919, theControlUnit, theDisplayUnit)
        {
            _Receiver = theReceiver;
        }

        public DUAddressSettingReplyEvent(ByteArrayReader D) : base(D)
        {
            // The receiver byte follows the DisplayUnitMessage payload.
            _Receiver = D.NextByte();
        }

        public override string EventDescription
        {
            get
            {
                // The same 99 rule applies here: for example, display unit 99 on control unit 2
                // formats the all-units pattern with 2.
                if (DisplayUnit == 99)
                    return string.Format(ControlUnitTexts.Latest.Texts.AllDUAddressSettingEventPattern,ControlUnit);
                else
                    return string.Format(ControlUnitTexts.Latest.Texts.DUAddressSettingEventPattern, DisplayUnit, ControlUnit);
            }
        }
    }
}
