/*
 * Output request with code 1054, passed to OutputMessage along with control unit, card, address
 * and output. The description picks a localized block-command pattern from the card number, and
 * the built text gets the OUTPUT DISABLE event label.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class BlockOutputRequest : OutputMessage
    {
        public BlockOutputRequest() : base(1054, 0, 0, 0, 0)
        {
        }

        public BlockOutputRequest(ByteArrayReader theData) : base(theData)
        {
        }

        public BlockOutputRequest(byte theControlUnit, byte theCard, byte theAddress, byte theOutput) : base(1054, theControlUnit, theCard, theAddress, theOutput)
        {
        }

        public BlockOutputRequest(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theCard, byte theAddress, byte theOutput) : base(origin, dt, isSyncMessage, 1054, theControlUnit, theCard, theAddress, theOutput)
        {
        }

        #region IMessageObject-Interface

        public override String EventDescription
        {
            get
            {
                return GetEventDescription();
            }
        }

        private String GetEventDescription()
        {
            // Cards 0 to 3 share the loop unit pattern with output and address, card 4 chooses by
            // address, and card 6 uses the expansion board pattern. Any other card, 5 included,
            // yields an empty string.
            switch (Card)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    return String.Format(ControlUnitTexts.EBL128.Texts.BlockLoopUnitOutputCommandEventPattern, Output, Address, String.Empty);
                case 4:
                    // On card 4, address 0 selects the R pattern and address 1 the S pattern, each
                    // formatted with the output only. For example, card 4, address 1, output 2
                    // gives the S text with 2 inserted.
                    if (Address == 0)
                        return String.Format(ControlUnitTexts.EBL128.Texts.BlockROutputCommandEventPattern, Output, String.Empty);
                    else if (Address == 1)
                        return String.Format(ControlUnitTexts.EBL128.Texts.BlockSOutputCommandEventPattern, Output, String.Empty);
                    // Any other address on card 4 leaves the switch and reaches the empty string
                    // at the end.
                    break;
                case 6:
                    return String.Format(ControlUnitTexts.EBL128.Texts.BlockExpansionBoardOutputCommandEventPattern, Output, Address, String.Empty);
                default:
                    return String.Empty;
            }
            return String.Empty;
        }
        #endregion
        protected override string BuildString()
        {
            String E = base.BuildString();

            BuildStringHelper.SetEvent(ref E, "OUTPUT DISABLE");
            return E;
        }
    }
}
