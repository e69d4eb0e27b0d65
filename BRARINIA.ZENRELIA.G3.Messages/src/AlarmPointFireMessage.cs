/*
 * Represents a fire alarm from a detector point and moves it between a byte stream, display text
 * and a fixed-layout event string. The ByteArrayReader constructor reads its fields after the base
 * class's fields, and Put writes them back in the same order, so the two must change together. A
 * single _Misc byte packs five boolean flags, and EventDescription uses them. EventDescription and
 * BuildString both treat zones 1000 and 1001 as key cabinet cases before falling back to the zone
 * and address layout.
 */
using System;
using System.Diagnostics;

using BRARINIA.ZENRELIA.Common.Tools;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;


namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class AlarmPointFireMessage : AlarmPointMessage, IAlarmPointTextMessage
    {
        /// <summary>
        /// Holds 80 bytes of control unit text that FreeText decodes as UTF-16 little endian, so at
        /// most 40 characters; it is set only through Text, and the reader constructor replaces it
        /// with a zeroed buffer.
        /// </summary>
        byte[] _Text = new byte[80];
        byte _State;
        eAlarmSource _AlarmSource;
        TechnicalNumber _TechNo = new TechnicalNumber();
        byte _Algorithm;
        /// <summary>
        /// Bit flags: bit 0 display on main control unit only, bit 1 acknowledged, bit 2 dependent,
        /// bit 3 alert annunciation, bit 4 HausAlarm; for example 0x0A means acknowledged with
        /// alert annunciation.
        /// </summary>
        byte _Misc;

        public byte[] Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public string FreeText
        {
            get
            {
                EBL512G3StringConverter ebl = new EBL512G3StringConverter(@"UTF-16 Little Endian");
                if (ebl != null)
                {
                    string res = string.Empty;

                    try
                    {
                        res = ebl.FromControlUnitString(_Text);

                        // A leading NUL char means no text was set, as in a zeroed buffer; if
                        // conversion returns an empty string, res[0] throws and the catch returns
                        // the failure text instead.
                        if (res[0] == 0)
                        {
                            res = string.Empty;
                        }
                    }
                    catch
                    {
                        System.Diagnostics.Trace.WriteLine("exception for " + res);

                        res = "string conversion failed";
                    }

                    return res;
                }

                return string.Empty;
            }
        }

        public byte State
        {
            get { return _State; }
            set { _State = value; }
        }

        public eAlarmSource AlarmSource
        {
            get { return _AlarmSource; }
            set { _AlarmSource = value; }
        }

        public TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }

        public byte Algorithm
        {
            get { return _Algorithm; }
            set { _Algorithm = value; }
        }

        public override eAlarmSource GetAlarmSourceParameter()
        {
            return _AlarmSource;
        }

        public override eAlarmState GetAlarmStateParameter()
        {
            // The raw byte is cast directly, so a value with no matching eAlarmState member comes
            // back as that number.
            return (eAlarmState)_State;
        }

        public override int GetAlgorithmParameter()
        {
            return _Algorithm;
        }

        public override TechnicalNumber GetTechnicalNumberParameter()
        {
            return _TechNo;
        }

        public bool DisplayOnMainCUOnly
        {
            // Each flag property tests its own bit; the setter sets it with OR and clears it by
            // AND with the inverted mask, here 0xFE, leaving the other four flags unchanged.
            get { return (_Misc & 1) == 1; }
            set { if (value) { _Misc |= 1; } else { _Misc &= 0xFE; } }
        }

        public bool AcknowledgedAlarm
        {
            get { return (_Misc & 2) == 2; }
            set { if (value) { _Misc |= 2; } else { _Misc &= 0xFD; } }
        }

        public bool Dependent
        {
            get { return (_Misc & 4) == 4; }
            set { if (value) { _Misc |= 4; } else { _Misc &= 0xFB; } }
        }

        public bool AlertAnnunciation
        {
            get { return (_Misc & 8) == 8; }
            set { if (value) { _Misc |= 8; } else { _Misc &= 0xF7; } }
        }

        public bool HausAlarm
        {
            get { return (_Misc & 16) == 16; }
            set { if (value) { _Misc |= 16; } else { _Misc &= 0xEF; } }
        }

        /// <summary>
        /// Starts a normal-state detector message at zone 0, address 0, and zeroes the existing
        /// TechNo fields in place, while the other constructors replace TechNo with a new instance.
        /// </summary>
        public AlarmPointFireMessage() : base(ePointType.Detector, 0, 0)
        {
            _State = (byte)eAlarmState.Normal;
            _AlarmSource = 0;

            _TechNo.ControlUnit = 0;
            _TechNo.Loop = 0;
            _TechNo.Address = 0;

            _Algorithm = 0;

            _Misc = 0;
        }

        public AlarmPointFireMessage(ushort zone) : base(ePointType.Detector, zone, 0)
        {
            _State = (byte)eAlarmState.Normal;
            _AlarmSource = 0;

            _TechNo = new TechnicalNumber();

            _Algorithm = 0;

            _Misc = 0;
        }

        public AlarmPointFireMessage(ushort zone, byte address) : base(ePointType.Detector, zone, address)
        {
            _State = (byte)eAlarmState.Normal;
            _AlarmSource = 0;

            _TechNo = new TechnicalNumber();

            _Algorithm = 0;

            _Misc = 0;
        }

        /// <summary>
        /// The point address goes to the base class, while controlunit, loop and nmastaddress fill
        /// TechNo; the flags start cleared.
        /// </summary>
        public AlarmPointFireMessage(byte origin, DateTime dt, bool isSyncMessage, ushort zone, byte address, byte controlunit, byte loop, byte nmastaddress, eAlarmSource alarmsource, byte algorithm, byte state) : base(origin, dt, isSyncMessage, (ushort)ePointType.Detector, zone, address)
        {
            _State = state;
            _AlarmSource = alarmsource;

            _TechNo.ControlUnit = controlunit;
            _TechNo.Loop = loop;
            _TechNo.Address = nmastaddress;

            _Algorithm = algorithm;

            _Misc = 0;
        }

        /// <summary>
        /// Fields follow the base fields in this order: state, alarm source, flags, technical
        /// number, algorithm; Put writes the same sequence.
        /// </summary>
        public AlarmPointFireMessage(ByteArrayReader theData) : base(theData)
        {
            _Text = new byte[80];
            _TechNo = new TechnicalNumber();

            _State = theData.NextByte();
            _AlarmSource = (eAlarmSource)theData.NextByte();
            _Misc = theData.NextByte();
            _TechNo.FromByteArrayReader(theData);
            _Algorithm = theData.NextByte();
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            B.NextByte = State;
            B.NextByte = (byte)AlarmSource;
            B.NextByte = _Misc;
            TechNo.ToByteArrayWriter(B);
            B.NextByte = _Algorithm;
        }

        public override string EventDescription
        {
            get
            {
                // Zones 1000 and 1001 describe key cabinet events instead of a detector; for 1000
                // the address fills the pattern.
                if (Zone == 1000)
                {
                    return string.Format(Texts.KeyCabinetAlarmEventPattern, Address);
                }
                else if (Zone == 1001)
                {
                    return Texts.KeyCabinetReleaseTriggeredString;
                }
                else
                {
                    string s;
                    // Only addresses 1 to 99 are shown, padded to two digits, so 7 becomes "07"; 0
                    // and 100 or more leave the address part empty.
                    if (Address > 0 && Address < 100)
                    {
                        s = string.Format("{0:00}", Address);
                    }
                    else
                    {
                        s = "";
                    }

                    string haUs = HausAlarm ? Texts.FireStatusHausAlarm + ", " : string.Empty;

                    // The acknowledged flag takes precedence over the state byte; haUs prefixes
                    // the acknowledged text and every matched state case, but not the base
                    // fallback.
                    if (AcknowledgedAlarm)
                        return haUs + string.Format(Texts.AcknowledgedAlarmEventPattern, Zone, s);
                    else
                        switch (_State)
                        {
                            case (byte)eAlarmState.FireAlarm: return haUs + string.Format(Texts.FireAlarmEventPattern, Zone, s);
                            case (byte)eAlarmState.PreFireAlarm: return haUs + string.Format(Texts.PreFireAlarmEventPattern, Zone, s);
                            case (byte)eAlarmState.MuchFireAlarm: return haUs + string.Format(Texts.MuchFireAlarmEventPattern, Zone, s);
                            case (byte)eAlarmState.HighHeatAlarm: return haUs + string.Format(Texts.HighHeatAlarmEventPattern, Zone, s);
                            case (byte)eAlarmState.WaitForDependencyFireAlarm: return haUs + string.Format(Texts.WaitForDependencyFireAlarmEventPattern, Zone, s);
                            case (byte)eAlarmState.WaitForAcknowledgeFireAlarm: return haUs + string.Format(Texts.WaitForAcknowledgeFireAlarmEventPattern, Zone, s);
                            case (byte)eAlarmState.WaitForInvestigationFireAlarm: return haUs + string.Format(Texts.WaitForInvestigationFireAlarmEventPattern, Zone, s);
                            // Both test-mode states share one pattern.
                            case (byte)eAlarmState.TestModeFireAlarmWithReset: return haUs + string.Format(Texts.TestModeFireAlarmEventPattern, Zone, s);
                            case (byte)eAlarmState.TestModeFireAlarmWithoutReset: return haUs + string.Format(Texts.TestModeFireAlarmEventPattern, Zone, s);
                            case (byte)eAlarmState.DelayedFireAlarm: return haUs + string.Format(Texts.DelayedAlarmEventPattern, Zone, s);
                            case (byte)eAlarmState.QuietAlarm: return haUs + string.Format(Texts.QuietAlarmEventPattern, Zone, s);
                            case (byte)eAlarmState.IsolatedFireAlarm: return haUs + string.Format(Texts.IsolatedAlarmEventPattern, Zone, s);
                            case (byte)eAlarmState.QuietTestModeFireAlarm: return haUs + string.Format(Texts.QuietTestAlarmEventPattern, Zone, s);
                            case (byte)eAlarmState.AVFOutput: return haUs + string.Format(Texts.AVFAlarmEventPattern, Zone, s);

                            // States with no pattern here, including Normal, fall back to the base
                            // description without the HausAlarm prefix.
                            default: return base.EventDescription;
                        }
                }
            }
        }
        public IDeviation CreateDeviation(IMsgDevBridge Bridge)
        {
            return Bridge.CreateDeviation((IMessage)this);
        }

        protected override string BuildString()
        {
            string res = string.Empty;

            // For key cabinet alarms the address is written as the control unit number in a fresh
            // string, skipping the base layout.
            if (Zone == 1000)
            {
                res = BuildStringHelper.InitString(this);
                BuildStringHelper.SetControlUnit(ref res, (byte)Address);
                BuildStringHelper.SetEvent(ref res, @"FIRE KEYCABINET");
                return res;
            }
            else
            {
                // Other zones start from the base string, then zero the control unit, loop and
                // NMAST address fields and put the raw state byte in the general code.
                res = base.BuildString();
                BuildStringHelper.SetControlUnit(ref res, 0);
                BuildStringHelper.SetLoop(ref res, 0);
                BuildStringHelper.SetNMASTAddress(ref res, 0);
                BuildStringHelper.SetAlarmSource(ref res, _AlarmSource);
                BuildStringHelper.SetAlgorithm(ref res, _Algorithm);
                BuildStringHelper.SetGeneralCode(ref res, _State);
                BuildStringHelper.SetEvent(ref res, @"FIRE ALARM");

                return res;
            }
        }
    }
}
