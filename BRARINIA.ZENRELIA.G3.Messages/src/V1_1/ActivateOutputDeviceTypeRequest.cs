/*
 * Represents a request to switch outputs of one device type on or off, optionally in a test mode,
 * on a given control unit. The parsing constructor reads the payload that follows the base
 * device-type fields: a control unit byte, an activation byte, a timeout word, and then the test
 * on-time and off-time bytes. The parameterless constructor builds an empty request with every
 * field set to zero. EventDescription turns the device type and activation kind into a log text,
 * and it gives test and normal modes the same activate or deactivate wording.
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    using BRARINIA.ZENRELIA.Common.Tools;
    using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;

    public class ActivateOutputDeviceTypeRequest : DeviceTypeMessage
    {
        /// <summary>
        /// The members take the implicit values 0 to 3, which match the raw byte held in mActivate.
        /// </summary>
        public enum eActivationTypes
        {
            Activate,
            DeActivate,
            ActivateTest,
            DeActivateTest
        }

        /// <summary>
        /// Only the constructors set this field, and the property has no setter, so a request built
        /// with the parameterless constructor keeps control unit 0.
        /// </summary>
        private byte _ControlUnit;
        public byte ControlUnit
        {
            get { return _ControlUnit; }
        }

        /// <summary>
        /// Holds the raw wire byte. The Activate property casts it, so a byte above 3 comes back as
        /// an enum value with no named member.
        /// </summary>
        private byte mActivate;
        public eActivationTypes Activate
        {
            get { return (eActivationTypes)mActivate; }
            set { mActivate = (byte)value; }
        }

        private ushort mTimeout;
        public ushort Timeout
        {
            get { return mTimeout; }
            set { mTimeout = value; }
        }

        private byte mTestOnTime;
        public byte TestOnTime
        {
            get { return mTestOnTime; }
            set { mTestOnTime = value; }
        }

        private byte mTestOffTime;
        public byte TestOffTime
        {
            get { return mTestOffTime; }
            set { mTestOffTime = value; }
        }
        /// <summary>
        /// These reads run after base(theData) has consumed the device-type header, so the reader
        /// must already be positioned there. Reordering these lines would shift every value that
        /// follows.
        /// </summary>
        public ActivateOutputDeviceTypeRequest(ByteArrayReader theData)
            : base(theData)
        {
            _ControlUnit = theData.NextByte();
            mActivate = theData.NextByte();
            mTimeout = theData.NextWord();
            mTestOnTime = theData.NextByte();
            mTestOffTime = theData.NextByte();
        }

        public ActivateOutputDeviceTypeRequest()
            : base((ushort)MessageID.ACTIVATE_OUTPUT_DEVICE_TYPE_REQUEST)
        {
            _ControlUnit = 0;
            // Zero maps to eActivationTypes.Activate, so a fresh request reads as an activation
            // until the property is set.
            mActivate = 0;
            mTimeout = 0;
            mTestOnTime = 0;
            mTestOffTime = 0;
        }

        public override string EventDescription
        {
            get
            {
                switch (DeviceType)
                {
                    case BRARINIA.ZENRELIA.Types.eOutputType.Alarm:
                        // Activate and ActivateTest share the activate text. DeActivate,
                        // DeActivateTest and any unnamed byte value take the else branch. The
                        // empty string fills the {0} slot of the resource text.
                        if (Activate == eActivationTypes.Activate || Activate == eActivationTypes.ActivateTest)
                        {
                            return string.Format(Texts.ActivateAlarmDevicesCommandEventString, "");
                        }
                        else
                        {
                            return string.Format(Texts.DeActivateAlarmDevicesCommandEventString, "");
                        }
                    case BRARINIA.ZENRELIA.Types.eOutputType.ATR:
                        if (Activate == eActivationTypes.Activate || Activate == eActivationTypes.ActivateTest)
                        {
                            return string.Format(Texts.ActivateATRCommandEventString, "");
                        }
                        else
                        {
                            return string.Format(Texts.DeActivateATRCommandEventString, "");
                        }
                    case BRARINIA.ZENRELIA.Types.eOutputType.FTR:
                        if (Activate == eActivationTypes.Activate || Activate == eActivationTypes.ActivateTest)
                        {
                            return string.Format(Texts.ActivateFTRCommandEventString, "");
                        }
                        else
                        {
                            return string.Format(Texts.DeActivateFTRCommandEventString, "");
                        }
                    // Other device types get a built-in fallback text. For example, Activate with
                    // type Control gives "Activate output device type Control".
                    default:
                        return string.Format("{0} output device type {1}", Activate.ToString(), DeviceType.ToString());
                }
            }
        }
    }
}
