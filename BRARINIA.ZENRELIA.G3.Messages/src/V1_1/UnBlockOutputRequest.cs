/*
 * Output request with code 1055, passed to OutputMessage together with control unit, card, address
 * and output. The description chooses a localized unblock-command pattern from the card number,
 * and the built text gets the OUTPUT ENABLE event label.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class UnBlockOutputRequest : OutputMessage
    {
        /// <summary>
        /// Control unit, card, address and output all start at 0.
        /// </summary>
        public UnBlockOutputRequest() : base(1055, 0, 0, 0, 0)
        {
        }

        public UnBlockOutputRequest(ByteArrayReader theData) : base(theData)
        {
        }

        public UnBlockOutputRequest(byte theControlUnit, byte theCard, byte theAddress, byte theOutput) : base(1055, theControlUnit, theCard, theAddress, theOutput) { }

        public UnBlockOutputRequest(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theCard, byte theAddress, byte theOutput) : base(origin, dt, isSyncMessage, 1055, theControlUnit, theCard, theAddress, theOutput) { }

        private String GetEventDescription()
        {
            // Cards 0 to 3 use the loop unit pattern with output and address, card 4 decides by
            // address, and card 6 uses the expansion board pattern. Any other card, including 5,
            // returns an empty string.
            switch (Card)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    return String.Format(ControlUnitTexts.EBL128.Texts.UnBlockLoopUnitOutputCommandEventPattern, Output, Address, String.Empty);
                case 4:
                    // Address 0 on card 4 picks the R pattern and address 1 the S pattern, both
                    // formatted with the output only. For example, card 4, address 0, output 3
                    // gives the R text with 3.
                    if (Address == 0)
                        return String.Format(ControlUnitTexts.EBL128.Texts.UnBlockROutputCommandEventPattern, Output, String.Empty);
                    else if (Address == 1)
                        return String.Format(ControlUnitTexts.EBL128.Texts.UnBlockSOutputCommandEventPattern, Output, String.Empty);
                    // Other addresses on card 4 leave the switch and return the empty string
                    // below.
                    break;
                case 6:
                    return String.Format(ControlUnitTexts.EBL128.Texts.UnBlockExpansionBoardOutputCommandEventPattern, Output, Address, String.Empty);
                default:
                    return String.Empty;
            }
            return String.Empty;
        }

        public override String EventDescription
        {
            get
            {
                return GetEventDescription();
            }
        }
        protected override string BuildString()
        {
            String E = base.BuildString();

            BuildStringHelper.SetEvent(ref E, "OUTPUT ENABLE");
            return E;
        }
    }
}
