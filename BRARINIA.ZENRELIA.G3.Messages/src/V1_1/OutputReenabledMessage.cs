/*
 * Output event with code 1057, the re-enabled counterpart of the disabled event. After the
 * OutputMessage fields it reads output type, disable reason and a siren-or-sounder-base flag. Its
 * description selects an unblocked pattern from card and address and inserts the same reason text
 * mapping. The built text gets the OUTPUT ENABLED label.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class OutputReenabledMessage : OutputMessage
    {
        private eOutputType _DeviceType;
        private eDisableReason _Reason;
        private bool _SirenOrSounderbase;

        public eOutputType DeviceType
        {
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }

        public eDisableReason Reason
        {
            get { return _Reason; }
            set { _Reason = value; }
        }

        public bool SirenOrSounderbase
        {
            get { return _SirenOrSounderbase; }
            set { _SirenOrSounderbase = value; }
        }

        public OutputReenabledMessage() : base(1057, 0, 0, 0, 0)
        {
            // Undefined type and reason have no case in ReasonDescription, so a fresh instance has
            // an empty reason text.
            _DeviceType = eOutputType.Undefined;
            _Reason = eDisableReason.Undefined;
            _SirenOrSounderbase = false;
        }

        public OutputReenabledMessage(ByteArrayReader theData) : base(theData)
        {
            // The bytes are cast straight to the enums, so any value without a named member falls
            // to the default reason branch.
            _DeviceType = (eOutputType) theData.NextByte();
            _Reason = (eDisableReason) theData.NextByte();
            // The flag is true only for a byte of 1.
            _SirenOrSounderbase = (theData.NextByte() == 1);
        }

        /// <summary>
        /// Neither this constructor nor the next sets type, reason or flag, so they keep the zero
        /// value of each enum and false.
        /// </summary>
        public OutputReenabledMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theCard, byte theAddress, byte theOutput) : base(origin, dt, isSyncMessage, 1057, theControlUnit, theCard, theAddress, theOutput) { }

        public OutputReenabledMessage(byte theControlUnit, byte theCard, byte theAddress, byte theOutput) : base(1057, theControlUnit, theCard, theAddress, theOutput) { }

        public String ReasonDescription
        {
            get
            {
                // Manual operation and initial share the manual text, the two door reasons share
                // the open door text, and key and key interlocking share the key text.
                // Interlocking manual operation comes from a separate resource manager, and any
                // other reason gives an empty string.
                switch (Reason)
                {
                    case eDisableReason.ManualOperation:
                    case eDisableReason.Initial:
                        return ControlUnitTexts.EBL128.Texts.ManualBlockString;
                    case eDisableReason.InterlockingOutput:
                        return ControlUnitTexts.EBL128.Texts.TimeChannelBlockString;
                    case eDisableReason.AccessLevelDoor:
                    case eDisableReason.ProgrammingDoor:
                        return ControlUnitTexts.EBL128.Texts.OpenDoorBlockString;
                    case eDisableReason.InterlockingManualOperation:
                        return DotNetResources.ResManager.BlockReasonManualInterlocking;
                    case eDisableReason.Key:
                    case eDisableReason.KeyInterlocking:
                        return ControlUnitTexts.EBL128.Texts.KeyBlockString;
                    default:
                        return String.Empty;
                }
            }
        }

        public override String EventDescription
        {
            get
            {
                return GetEventDescription();
            }
        }

        private String GetEventDescription()
        {
            // Cards 0 to 3 format output, address and reason into the loop unit pattern, card 4
            // chooses R for address 0 and S for address 1, and card 6 uses the expansion board
            // pattern. For example, card 2, address 7, output 0 formats 0 and 7 with the reason
            // text.
            switch (Card)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    return String.Format(ControlUnitTexts.EBL128.Texts.LoopUnitOutputUnBlockedEventPattern, Output, Address, ReasonDescription, String.Empty);
                case 4:
                    if (Address == 0)
                        return String.Format(ControlUnitTexts.EBL128.Texts.ROutputUnBlockedEventPattern, Output, ReasonDescription, String.Empty);
                    else if (Address == 1)
                        return String.Format(ControlUnitTexts.EBL128.Texts.SOutputUnBlockedEventPattern, Output, ReasonDescription, String.Empty);
                    // Card 4 with any other address reaches the empty string after the switch.
                    break;
                case 6:
                    return String.Format(ControlUnitTexts.EBL128.Texts.ExpansionBoardOutputUnBlockedEventPattern, Output, Address, ReasonDescription, String.Empty);
                default:
                    // Card 5 and every card above 6 get an empty description.
                    return String.Empty;
            }
            return String.Empty;
        }

        protected override string BuildString()
        {
            String E = base.BuildString();

            BuildStringHelper.SetEvent(ref E, "OUTPUT ENABLED");
            return E;
        }
    }
}
