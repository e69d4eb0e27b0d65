/*
 * Output event with code 1056 that reads three more bytes after the OutputMessage fields: the
 * output type, the disable reason and a siren-or-sounder-base flag. The description picks a
 * localized pattern from card and address and inserts a reason text mapped from the disable
 * reason. The built text gets the OUTPUT DISABLED label.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class OutputDisabledMessage : OutputMessage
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

        public OutputDisabledMessage() : base(1056, 0, 0, 0, 0)
        {
            // Type and reason start as Undefined, which ReasonDescription maps to an empty text.
            _DeviceType = eOutputType.Undefined;
            _Reason = eDisableReason.Undefined;
            _SirenOrSounderbase = false;
        }

        public OutputDisabledMessage(ByteArrayReader theData) : base(theData)
        {
            // The casts do not check the byte against the named enum values; a reason with no
            // matching case ends in the default branch of ReasonDescription.
            _DeviceType = (eOutputType) theData.NextByte();
            _Reason = (eDisableReason) theData.NextByte();
            // Only a byte of exactly 1 sets the flag; 0 or any other value clears it.
            _SirenOrSounderbase = (theData.NextByte() == 1);
        }

        /// <summary>
        /// This constructor and the next skip the setup of the parameterless one, so type and
        /// reason keep the zero value of each enum and the flag stays false.
        /// </summary>
        public OutputDisabledMessage(byte theControlUnit, byte theCard, byte theAddress, byte theOutput) : base(1056, theControlUnit, theCard, theAddress, theOutput) { }

        public OutputDisabledMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theCard, byte theAddress, byte theOutput) : base(origin, dt, isSyncMessage, 1056, theControlUnit, theCard, theAddress, theOutput) { }

        public override String EventDescription
        {
            get
            {
                return GetEventDescription();
            }
        }

        public String ReasonDescription
        {
            get
            {
                // Pairs of reasons share a text. Manual operation and initial give the manual
                // block text, both door reasons give the open door text, and key and key
                // interlocking give the key text. Interlocking manual operation reads from a
                // separate resource manager.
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

        private String GetEventDescription()
        {
            // Cards 0 to 3 use the loop unit pattern, card 4 picks the R or S pattern for address
            // 0 or 1, and card 6 the expansion board pattern. For example, card 6, address 3,
            // output 1 with reason Key formats 1, 3 and the key text.
            switch (Card)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    return String.Format(ControlUnitTexts.EBL128.Texts.LoopUnitOutputBlockedEventPattern, Output, Address, ReasonDescription, String.Empty);
                case 4:
                    if (Address == 0)
                        return String.Format(ControlUnitTexts.EBL128.Texts.ROutputBlockedEventPattern, Output, ReasonDescription, String.Empty);
                    else if (Address == 1)
                        return String.Format(ControlUnitTexts.EBL128.Texts.SOutputBlockedEventPattern, Output, ReasonDescription, String.Empty);
                    // Card 4 with an address other than 0 or 1 leaves the switch and returns the
                    // empty string below.
                    break;
                case 6:
                    return String.Format(ControlUnitTexts.EBL128.Texts.ExpansionBoardOutputBlockedEventPattern, Output, Address, ReasonDescription, String.Empty);
                default:
                    return String.Empty;
            }
            return String.Empty;
        }

        protected override string BuildString()
        {
            String E = base.BuildString();

            BuildStringHelper.SetEvent(ref E, "OUTPUT DISABLED");
            return E;
        }
    }
}
