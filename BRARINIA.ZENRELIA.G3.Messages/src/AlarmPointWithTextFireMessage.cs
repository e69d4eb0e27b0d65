/*
 * Holds a fire alarm from one alarm point along with a fixed 82-byte text field. The stream
 * constructor and Put must handle the fields in the same order: base fields, state byte, alarm
 * source byte, a flag byte, the technical number, the algorithm byte, then the text bytes. The
 * flag byte _Misc backs five boolean properties, one bit each. EventDescription builds a line from
 * the latest control unit texts using zone, address, flags and state. The Get...Parameter
 * overrides pass the raw fields to the shared parameter interface.
 */
using System;
using System.Diagnostics;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class AlarmPointWithTextFireMessage : AlarmPointMessage
    {
        public const ushort MessageId = 1001;

        /// <summary>
        /// Text field size in bytes, which is 41 UTF-16 code units; the reader and Put each copy
        /// exactly this many bytes.
        /// </summary>
        private const int textdatalength = 82;

        /// <summary>
        /// Flag bits used by the boolean properties below: 0x1 main CU only, 0x2 acknowledged, 0x4
        /// dependent, 0x8 alert annunciation, 0x10 HausAlarm. Other bits pass through read and
        /// write untouched. For example, a stored 0x12 reads as AcknowledgedAlarm and HausAlarm
        /// set, and the other three clear.
        /// </summary>
        private byte _Misc = 0;

        public string Text
        {
            get
            {
                // The raw bytes are decoded as UTF-16 little endian on every read, with nothing
                // cached, so the result always follows the current buffer.
                EBL512G3StringConverter Converter = new EBL512G3StringConverter("UTF-16 Little Endian");
                string result = string.Empty;

                try
                {
                    result = Converter.FromControlUnitString(textdata);
                    // A leading NUL character marks an unset text, which is reported as an empty
                    // string.
                    if (result[0] == (char)0)
                        result = string.Empty;
                }
                catch
                {
                    // Any exception inside the try is traced and replaced by a fixed message, so
                    // this getter does not throw.
                    Trace.WriteLine("exception for " + result);
                    result = "string conversion failed";
                }
                return result;
            }
        }

        /// <summary>
        /// Raw state byte: EventDescription reads it as FireAlarmState, while
        /// GetAlarmStateParameter casts the same number to eAlarmState.
        /// </summary>
        public byte State { get; set; }

        public eAlarmSource AlarmSource { get; set; }

        public byte Algorithm { get; set; }

        public override eAlarmSource GetAlarmSourceParameter()
        {
            return AlarmSource;
        }

        public override eAlarmState GetAlarmStateParameter()
        {
            // This is a plain numeric cast with no mapping, so the byte value reaches eAlarmState
            // unchanged.
            return (eAlarmState)State;
        }

        public override int GetAlgorithmParameter()
        {
            return Algorithm;
        }

        public override TechnicalNumber GetTechnicalNumberParameter()
        {
            return TechNo;
        }

        public bool DisplayOnMainCUOnly
        {
            get { return (_Misc & 0x1) == 0x1; }
            set
            {
                // Setting ORs the bit in, and clearing ANDs with its complement. The cast needs
                // unchecked because ~0x1 is the int -2, which only becomes byte 0xFE that way. The
                // other four flag setters follow this pattern with their own bit.
                if (value)
                    _Misc |= 0x1;
                else
                    _Misc &= unchecked((byte)~0x1);
            }
        }

        public bool AcknowledgedAlarm
        {
            get { return (_Misc & 0x2) == 0x2; }
            set
            {
                if (value)
                    _Misc |= 0x2;
                else
                    _Misc &= unchecked((byte)~0x2);
            }
        }

        public bool Dependent
        {
            get { return (_Misc & 0x4) == 0x4; }
            set
            {
                if (value)
                    _Misc |= 0x4;
                else
                    _Misc &= unchecked((byte)~0x4);
            }
        }

        public bool AlertAnnunciation
        {
            get { return (_Misc & 0x8) == 0x8; }
            set
            {
                if (value)
                    _Misc |= 0x8;
                else
                    _Misc &= unchecked((byte)~0x8);
            }
        }

        public bool HausAlarm
        {
            get { return (_Misc & 0x10) == 0x10; }
            set
            {
                if (value)
                    _Misc |= 0x10;
                else
                    _Misc &= unchecked((byte)~0x10);
            }
        }

        /// <summary>
        /// Created before any constructor body runs; only the stream constructor fills it, and the
        /// other constructors leave it as allocated.
        /// </summary>
        private readonly byte[] textdata = new byte[AlarmPointWithTextFireMessage.textdatalength];

        /// <summary>
        /// Initialized here so that constructors can set its fields, or read into it, without
        /// creating it first.
        /// </summary>
        public TechnicalNumber TechNo { get; set; } = new TechnicalNumber();

        /// <summary>
        /// Starts in the Alarm state and zeroes the fields of the existing technical number. The
        /// zone-taking constructors below start in Test instead and replace the technical number.
        /// </summary>
        public AlarmPointWithTextFireMessage()
            : base(AlarmPointWithTextFireMessage.MessageId, 0, 0)
        {
            State = (byte)FireAlarmState.Alarm;

            AlarmSource = 0;

            TechNo.ControlUnit = 0;
            TechNo.Loop = 0;
            TechNo.Address = 0;

            Algorithm = 0;

            _Misc = 0;
        }

        public AlarmPointWithTextFireMessage(UInt16 zone)
            : base(AlarmPointWithTextFireMessage.MessageId, zone, 0)
        {
            State = (byte)FireAlarmState.Test;

            AlarmSource = 0;

            TechNo = new TechnicalNumber();

            Algorithm = 0;
            _Misc = 0;
        }

        public AlarmPointWithTextFireMessage(UInt16 zone, Byte address)
            : base(AlarmPointWithTextFireMessage.MessageId, zone, address)
        {
            State = (byte)FireAlarmState.Test;

            AlarmSource = 0;

            TechNo = new TechnicalNumber();

            Algorithm = 0;
            _Misc = 0;
        }

        /// <summary>
        /// The flag byte starts cleared and the text buffer stays as allocated.
        /// </summary>
        public AlarmPointWithTextFireMessage(Byte origin, System.DateTime dt, Boolean isSyncMessage,
            UInt16 zone, Byte address, Byte controlunit, Byte loop, Byte nmastaddress, eAlarmSource alarmsource, Byte algorithm, Byte state)
            : base(origin, dt, isSyncMessage,
            AlarmPointWithTextFireMessage.MessageId, zone, address)
        {
            State = state;

            AlarmSource = alarmsource;

            TechNo.ControlUnit = controlunit;
            TechNo.Loop = loop;
            TechNo.Address = nmastaddress;

            Algorithm = algorithm;
            _Misc = 0;
        }

        /// <summary>
        /// Fields are read in exactly the order Put writes them; changing one order without the
        /// other shifts every later field.
        /// </summary>
        public AlarmPointWithTextFireMessage(ByteArrayReader theData)
            : base(theData)
        {
            State = theData.NextByte();

            AlarmSource = (eAlarmSource)theData.NextByte();

            _Misc = theData.NextByte();

            TechNo.FromByteArrayReader(theData);

            Algorithm = theData.NextByte();

            // The reader must still hold 82 bytes after the algorithm byte.
            for (int i = 0; i < AlarmPointWithTextFireMessage.textdatalength; i++)
            {
                textdata[i] = theData.NextByte(); // message text
            }
        }


        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = State;
            B.NextByte = (byte)AlarmSource;

            B.NextByte = _Misc;
            TechNo.ToByteArrayWriter(B);

            B.NextByte = Algorithm;
            for (int i = 0; i < AlarmPointWithTextFireMessage.textdatalength; i++)
            {
                B.NextByte = textdata[i];
            }
        }

        public override string EventDescription
        {
            get
            {

                // Zones 1000 and 1001 skip the address, flag and state logic and use the key
                // cabinet texts; only 1000 includes the address.
                if (Zone == 1000)
                {
                    return string.Format(ControlUnitTexts.Latest.Texts.KeyCabinetAlarmEventPattern, this.Address);
                }
                if (Zone == 1001)
                {
                    return ControlUnitTexts.Latest.Texts.KeyCabinetReleaseTriggeredString;
                }
                string address;
                // Only addresses 1 to 99 appear, padded to two digits: 7 becomes "07" and 42 stays
                // "42". An address of 0, or 100 and above, gives an empty string.
                if (Address>0 && Address<100)
                {
                     address = string.Format("{0:00}", Address);
                }
                else
                {
                    address = "";
                }
                // When the HausAlarm bit is set, its label and a comma are prefixed to the pattern
                // chosen below.
                string txt_haus = HausAlarm ? ControlUnitTexts.Latest.Texts.FireStatusHausAlarm + ", " : string.Empty;

                // The acknowledged flag overrides State, so an acknowledged message uses this
                // pattern whatever its state.
                if (AcknowledgedAlarm)
                {
                    return txt_haus+string.Format(ControlUnitTexts.Latest.Texts.AcknowledgedAlarmEventPattern,
                        this.Zone, address);
                }

                switch ((FireAlarmState)State)
                {
                    case FireAlarmState.Alarm:
                        return txt_haus+ string.Format(ControlUnitTexts.Latest.Texts.FireAlarmEventPattern, this.Zone, address);
                    case FireAlarmState.PreAlarm:
                        return txt_haus + string.Format(ControlUnitTexts.Latest.Texts.PreFireAlarmEventPattern, this.Zone, address);
                    case FireAlarmState.MuchSmokeAlarm:
                        return txt_haus + string.Format(ControlUnitTexts.Latest.Texts.MuchFireAlarmEventPattern, this.Zone, address);
                    case FireAlarmState.HighHeatAlarm:
                        return txt_haus + string.Format(ControlUnitTexts.Latest.Texts.HighHeatAlarmEventPattern, this.Zone, address);
                    case FireAlarmState.WaitForDependectAlarm:
                        return txt_haus + string.Format(ControlUnitTexts.Latest.Texts.WaitForDependencyFireAlarmEventPattern,
                            this.Zone, address);
                    case FireAlarmState.WaitForAcknowledgmentAlarm:
                        return txt_haus + string.Format(ControlUnitTexts.Latest.Texts.WaitForAcknowledgeFireAlarmEventPattern,
                            this.Zone, address);
                    case FireAlarmState.WaitForInvestigationAlarm:
                        return txt_haus + string.Format(ControlUnitTexts.Latest.Texts.WaitForInvestigationFireAlarmEventPattern,
                            this.Zone, address);
                    case FireAlarmState.SensorTestAlarm:
                        return txt_haus + string.Format(ControlUnitTexts.Latest.Texts.TestModeFireAlarmEventPattern, this.Zone, address);
                    // Sensor test and plain test share the test mode pattern.
                    case FireAlarmState.Test:
                        return txt_haus + string.Format(ControlUnitTexts.Latest.Texts.TestModeFireAlarmEventPattern, this.Zone, address);
                    case FireAlarmState.DelayedAlarm:
                        return txt_haus + string.Format(ControlUnitTexts.Latest.Texts.DelayedAlarmEventPattern, this.Zone, address);
                    case FireAlarmState.QuietAlarm:
                        return txt_haus + string.Format(ControlUnitTexts.Latest.Texts.QuietAlarmEventPattern, this.Zone, address);
                    case FireAlarmState.Isolated:
                        return txt_haus + string.Format(ControlUnitTexts.Latest.Texts.IsolatedAlarmEventPattern, this.Zone, address);
                    case FireAlarmState.QuietSensorTest:
                        return txt_haus + string.Format(ControlUnitTexts.Latest.Texts.QuietTestAlarmEventPattern,
                            this.Zone, address);
                    case FireAlarmState.AVFAlarm:
                        return txt_haus + string.Format(ControlUnitTexts.Latest.Texts.AVFAlarmEventPattern, this.Zone, address);
                    // Unlisted state values use the base description, without the HausAlarm
                    // prefix.
                    default:
                        return base.EventDescription;
                }
            }
        }

        public IDeviation CreateDeviation(IMsgDevBridge Bridge)
        {
            // The bridge builds the deviation from this message; this class adds nothing.
            return Bridge.CreateDeviation(this);
        }
    }
}
