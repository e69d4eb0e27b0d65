/*
 * Defines two display-unit messages about address setting. The first is a command that puts one
 * display unit, or all of them, into address setting mode; the second is the reply a unit sends
 * once its address is set. Both rely on DisplayUnitMessageV2 for the control unit, display unit
 * and channel header, and the reply adds one receiver byte. Their descriptions pick one of four
 * localized patterns based on whether the channel is 3 and whether the display unit is 99.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using Constants = BRARINIA.ZENRELIA.Constants;

namespace BRARINIA.ZENRELIA.Messages.V3_0
{
    /// <summary>
    /// Command putting one or all display units into address setting mode
    /// </summary>
    public class PutDUInAddressSettingModeCommandEvent : DisplayUnitMessageV2
    {
        /// <summary>
        /// The arguments go to the base in control unit, display unit, channel order.
        /// </summary>
        public PutDUInAddressSettingModeCommandEvent(byte theControlUnit, byte theDisplayUnit, byte theChannel)
            : base(MessageType.PutDuInAddressSettingModeCommand, theControlUnit, theDisplayUnit, theChannel)
        {
        }
        /// <summary>
        /// Constructor from a byte array.
        /// </summary>
        public PutDUInAddressSettingModeCommandEvent(ByteArrayReader D): base(D) {}

        public override string EventDescription
        {
            get 
            {
                // Channel 3 selects patterns that omit the channel, and display unit 99 selects
                // the patterns for all display units, which take no display unit argument.
                // Example: channel 1, display unit 4 and control unit 2 format with 4, 1, 2.
                if (this.Channel == 3)
                {
                    if (this.DisplayUnit == 99)
                    {
                        return string.Format(ControlUnitTexts.Latest.Texts.PutAllDUInAddressSettingModeCommandString, this.ControlUnit);
                    }
                    else
                    {
                        return string.Format(ControlUnitTexts.Latest.Texts.PutDUInAddressSettingModeCommandString, this.DisplayUnit, this.ControlUnit);
                    }
                }
                else
                {
                    if (this.DisplayUnit == 99)
                    {
                        return string.Format(ControlUnitTexts.Latest.Texts.PutAllDUInAddressSettingModeWithChannelCommandString, this.Channel, this.ControlUnit);
                    }
                    else
                    {
                        return string.Format(ControlUnitTexts.Latest.Texts.PutDUInAddressSettingModeWithChannelCommandString, this.DisplayUnit, this.Channel, this.ControlUnit);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reply from display unit that address has been set
    /// </summary>
    public class DUAddressSettingReplyEvent : DisplayUnitMessageV2
    {
        /// <summary>
        /// Receiver byte that follows the base header in the reply payload.
        /// </summary>
        private byte _Receiver;

        public byte Receiver
        {
            get { return _Receiver; }
            set { _Receiver = value; }
        }

        public DUAddressSettingReplyEvent(byte theControlUnit, byte theDisplayUnit, byte theChannel, byte theReceiver)
            : base(MessageType.DUAddressSettingReply, theControlUnit, theDisplayUnit, theChannel)
        {
            _Receiver = theReceiver;
        }
        /// <summary>
        /// Constructor from a byte array.
        /// </summary>
        public DUAddressSettingReplyEvent(ByteArrayReader D): base(D) 
        {
            // Read after the base constructor has consumed the header, so it is the first payload
            // byte.
            _Receiver = D.NextByte();
        }

        public override string EventDescription
        {
            get 
            {
                // Same choice as in the command: channel 3 drops the channel argument, and display
                // unit 99 drops the display unit argument.
                if (this.Channel == 3)
                {
                    if (this.DisplayUnit == 99)
                    {
                        return string.Format(ControlUnitTexts.Latest.Texts.AllDUAddressSettingEventPattern, this.ControlUnit);
                    }
                    else
                    {
                        return string.Format(ControlUnitTexts.Latest.Texts.DUAddressSettingEventPattern, this.DisplayUnit, this.ControlUnit);
                    }
                }
                else
                {
                    if (this.DisplayUnit == 99)
                    {
                        return string.Format(ControlUnitTexts.Latest.Texts.AllDUAddressSettingWithChannelEventPattern, this.Channel, this.ControlUnit);
                    }
                    else
                    {
                        return string.Format(ControlUnitTexts.Latest.Texts.DUAddressSettingWithChannelEventPattern, this.DisplayUnit, this.Channel, this.ControlUnit);
                    }
                }
            }
        }

    }


}
