/*
 * Represents a command that switches all outputs of one device type on or off, optionally as a
 * test, for a control unit. The byte-array constructor reads the device-type header through the
 * base class, then the unit, activation code, timeout, test on and off times and a test-timeout
 * flag. The other constructors build a fresh request with every timing field zero.
 * EventDescription turns the device type, activation code and unit into a localized text, and unit
 * 0xFF selects a text that names no unit.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.Messages.V2_8
{
    /// <summary>
    /// Request activating or deactivating all outputs of a device type
    /// </summary>
    public class ActivateOutputDeviceTypeRequest : DeviceTypeMessage
    {
        private byte _ControlUnit;
        /// <summary>
        /// Raw activation code as read from the wire. Activate casts it to eActivationTypes, so a
        /// byte outside 0 to 3 still yields an enum value, and EventDescription treats that value
        /// as a deactivation.
        /// </summary>
        private byte mActivate;
        private ushort mTimeout;
        private byte mTestOnTime;
        private byte mTestOffTime;

        public byte ControlUnit
        {
            get { return _ControlUnit; }
        }

        public eActivationTypes Activate
        {
            get { return (eActivationTypes)mActivate; }
            set { mActivate = (byte)value; }
        }

        public ushort Timeout
        {
            get { return mTimeout; }
            set { mTimeout = value; }
        }


        public byte TestOnTime
        {
            get { return mTestOnTime; }
            set { mTestOnTime = value; }
        }

        public byte TestOffTime
        {
            get { return mTestOffTime; }
            set { mTestOffTime = value; }
        }

        public bool TestTimeOut { get; set; }

        /// <summary>
        /// Creation of message.
        /// </summary>
        public ActivateOutputDeviceTypeRequest(ByteArrayReader theData) : base(theData)
        {
            // Field order after the base header is: unit byte, activation byte, 16-bit timeout,
            // test on byte, test off byte, then the boolean flag.
            _ControlUnit = theData.NextByte();
            mActivate = theData.NextByte();
            mTimeout = theData.NextWord();
            mTestOnTime = theData.NextByte();
            mTestOffTime = theData.NextByte();
            TestTimeOut = theData.NextBool();
        }
        /// <summary>
        /// Creation of message.
        /// </summary>
        public ActivateOutputDeviceTypeRequest() : base(MessageType.ActivateOutputDeviceTypeRequest)
        {
            // Zeroed so a request built this way starts with unit 0, activation code 0 (Activate)
            // and no timeout or test times.
            _ControlUnit = 0;
            mActivate = 0;
            mTimeout = 0;
            mTestOnTime = 0;
            mTestOffTime = 0;
            TestTimeOut = false;
        }

        /// <summary>
        /// Creation of message.
        /// </summary>
        public ActivateOutputDeviceTypeRequest(byte cu, eActivationTypes activation, eOutputType devicetype)
            : base(MessageType.ActivateOutputDeviceTypeRequest)
        {
            // DeviceType is set on the base so EventDescription can pick its text; the timing
            // fields stay zero until set through their properties.
            DeviceType = devicetype;
            _ControlUnit = cu;
            Activate = activation;
            mTimeout = 0;
            mTestOnTime = 0;
            mTestOffTime = 0;
            TestTimeOut = false;
        }

        public override string EventDescription
        {
            get
            {
                // Only alarm devices, ATR and FTR have their own texts; any other device type
                // falls to the generic English description in the default branch.
                switch (this.DeviceType)
                {
                    case eOutputType.AlarmDevice:
                        // Activate and ActivateTest share the activation texts, while DeActivate,
                        // DeActivateTest and any undefined code take the deactivation branch. For
                        // example, code 2 with unit 5 formats the per-unit activation text with 5.
                        if (this.Activate == eActivationTypes.Activate || Activate == eActivationTypes.ActivateTest)
                        {
                            // Unit 0xFF selects the text without a unit number; any other value is
                            // passed as the format argument.
                            if (ControlUnit == 0xFF)
                            {
                                return string.Format(ControlUnitTexts.Latest.Texts.ActivateAlarmDevicesTestCommandString);
                            }
                            else
                            {
                                return string.Format(ControlUnitTexts.Latest.Texts.ActivateAlarmDevicesCUTestCommandString, this.ControlUnit);
                            }
                        }
                        else
                        {
                            if (ControlUnit == 0xFF)
                            {
                                return string.Format(ControlUnitTexts.Latest.Texts.DeActivateAlarmDevicesTestCommandString);
                            }
                            else
                            {
                                return string.Format(ControlUnitTexts.Latest.Texts.DeActivateAlarmDevicesCUTestCommandString, this.ControlUnit);
                            }
                        }

                    case eOutputType.ATR:
                        if (this.Activate == eActivationTypes.Activate || Activate == eActivationTypes.ActivateTest)
                        {
                            return string.Format(ControlUnitTexts.Latest.Texts.ActivateATRCommandEventString);
                        }
                        else
                        {
                            return string.Format(ControlUnitTexts.Latest.Texts.DeActivateATRCommandEventString);
                        }

                    case eOutputType.FTR:
                        if (this.Activate == eActivationTypes.Activate || Activate == eActivationTypes.ActivateTest)
                        {
                            // The FTR texts receive an empty string as their single format
                            // argument.
                            return string.Format(ControlUnitTexts.Latest.Texts.ActivateFTRCommandEventString, "");
                        }
                        else
                        {
                            return string.Format(ControlUnitTexts.Latest.Texts.DeActivateFTRCommandEventString, "");
                        }
                    default:
                        // Example: DeActivate for a device type without its own case yields
                        // "DeActivate output device type " followed by the enum member name.
                        return string.Format("{0} output device type {1}", this.Activate.ToString(), this.DeviceType.ToString());
                }
            }
        }

        /// <summary>
        /// These values are the codes stored in the activation byte; the description branches group
        /// 0 with 2 and 1 with 3.
        /// </summary>
        public enum eActivationTypes
        {
            Activate = 0,
            DeActivate = 1,
            ActivateTest = 2,
            DeActivateTest = 3

        };

    }
}
