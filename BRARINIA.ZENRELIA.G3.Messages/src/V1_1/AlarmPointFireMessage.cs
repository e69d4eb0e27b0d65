/*
 * Extends the zone and address message with id 1004. It adds a state byte, an alarm source, a
 * technical number, an algorithm byte and a flag byte. On the wire these follow the base fields in
 * that exact order: the reading constructor takes them in the same sequence that Put writes them,
 * so reordering one side breaks the other. The Get*Parameter overrides hand these fields to
 * callers that only know the base class. EventDescription and BuildString turn the state into
 * text, and zone 1000 takes a separate key-cabinet path in both.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IMsgDev;

using EBL128Texts = BRARINIA.ZENRELIA.ControlUnitTexts.EBL128.Texts;
using EBLG3Texts = BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Fire Alarm. Parameter.0  STATE (Additional and subtle alarm-description)
	/// </summary>

	public class AlarmPointFireMessage : AlarmPointMessage
	{
		private byte _State;
		private eAlarmSource _AlarmSource;
		private TechnicalNumber _TechNo = new TechnicalNumber();
		private byte _Algorithm;
		private byte _Misc;	// Bit0: main CU only, Bit1: Acknowledged Alarm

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

		public override eAlarmSource GetAlarmSourceParameter()			{ return _AlarmSource; }
		/// <summary>
		/// The raw state byte is cast without a check, so a value with no named eAlarmState member
		/// still comes through as a number.
		/// </summary>
		public override eAlarmState  GetAlarmStateParameter()			{ return (eAlarmState)_State; }
		public override int          GetAlgorithmParameter()			{ return _Algorithm; }
		public override TechnicalNumber    GetTechnicalNumberParameter()	{ return _TechNo; }

		public bool DisplayOnMainCUOnly
		{
			get { return (_Misc & 0x01) == 0x01; }
			// Clearing uses the mask 0xff-0x01 = 0xFE, so only bit 0 changes and the acknowledged
			// bit is kept.
			set { if(value == true) _Misc |= 0x01; else _Misc &= (0xff-0x01); }
		}

		public bool AcknowledgedAlarm
		{
			get { return (_Misc & 0x02) == 0x02; }
			// The mask 0xff-0x02 = 0xFD clears bit 1 and keeps bit 0, so the two flags never
			// disturb each other.
			set { if(value == true) _Misc |= 0x02; else _Misc &= (0xff-0x02); }
		}

		public AlarmPointFireMessage() : base(1004, 0, 0, false, false)
		{
			_State			= 0;
			_AlarmSource	= 0;
			_TechNo.ControlUnit		= 0;
			_TechNo.Loop			= 0;
			_TechNo.Address			= 0;
			_Algorithm		= 0;
			_Misc			= 0;
		}


		/// <summary>
		/// The zone-only and zone-and-address constructors both start with state 8, no alarm
		/// source, a fresh technical number and no flags.
		/// </summary>
		public AlarmPointFireMessage(ushort zone) : base(1004, zone, 0, false, false)
		{
			_State			= 8;
			_AlarmSource	= 0;
			_TechNo			= new TechnicalNumber();
			_Algorithm		= 0;
			_Misc			= 0;
		}
		
		public AlarmPointFireMessage(ushort zone, byte address) : base(1004, zone, address, false, false)
		{
			_State			= 8;	// Fire
			_AlarmSource	= 0;
			_TechNo			= new TechnicalNumber();
			_Algorithm		= 0;
			_Misc			= 0;
		}

		public AlarmPointFireMessage(byte origin, DateTime dt, bool isSyncMessage, 
                                     ushort zone, byte address, 
                                     TechnicalNumber techno, eAlarmSource alarmsource, 
                                     byte algorithm, byte state) 
							: base(origin, dt, isSyncMessage, 1004, zone, address, false, false)
		{
			_State			= state;
			_AlarmSource	= alarmsource;
			_TechNo			= techno;
			_Algorithm		= algorithm;
			_Misc			= 0;
		}

		/// <summary>
		/// The base constructor has already read zone, address and the two flag bytes, so the
		/// reader is positioned at the state byte. The technical number then reads its own bytes
		/// from the shared reader.
		/// </summary>
		public AlarmPointFireMessage(ByteArrayReader theData) : base(theData)
		{
			_TechNo			= new TechnicalNumber();
			_State			= theData.NextByte();
			_AlarmSource	= (eAlarmSource)theData.NextByte();
			_TechNo.FromByteArrayReader(theData);
			_Algorithm		= theData.NextByte();
			_Misc			= theData.NextByte();
		}

		/// <summary>
		/// Writes after the base fields, in the same order the reading constructor expects.
		/// </summary>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			B.NextByte = State;
			B.NextByte = (byte)AlarmSource;
			_TechNo.ToByteArrayWriter(B);
			B.NextByte = _Algorithm;
			B.NextByte = _Misc;
		}

		public override string EventDescription
		{
			get
			{
				string s;
				string bereich;

				if(Zone == 1000)	// Facepanel
				{
					return string.Format(EBLG3Texts.KeyCabinetAlarmEventPattern, "");
				}

				// The address fragment is filled only for addresses 1 to 99, and is left empty
				// otherwise.
				if(Address > 0 && Address < 100)
					bereich = string.Format(EBL128Texts.AddressPattern, Address);
				else
					bereich = "";
					

				// The acknowledged flag takes priority over the state. An acknowledged alarm gets
				// its own text whatever _State holds.
				if(AcknowledgedAlarm)
				{
					return string.Format(EBL128Texts.AcknowledgedFireAlarmEventPattern, Zone, bereich, "");
				}

				// Each state from 0 to 11 has its own pattern. For example, zone 12, address 0 and
				// state 1 give PreFireAlarmEventPattern with 12 and an empty address fragment.
				switch(this._State)
				{

					case 0:
						s = string.Format(EBLG3Texts.FireAlarmEventPattern, Zone, bereich);
						return s;
	
					case 1:
						s = string.Format(EBLG3Texts.PreFireAlarmEventPattern, Zone, bereich);
						return s;

					case 2:
						s = string.Format(EBLG3Texts.MuchFireAlarmEventPattern, Zone, bereich);
						return s;

					case 3:
						s = string.Format(EBLG3Texts.HighHeatAlarmEventPattern, Zone, bereich);
						return s;

					case 4:
						s = string.Format(EBLG3Texts.WaitForDependencyFireAlarmEventPattern, Zone, bereich);
						return s;

					case 5:
						s = string.Format(EBLG3Texts.WaitForAcknowledgeFireAlarmEventPattern, Zone, bereich);
						return s;
							
					case 6:
						s = string.Format(EBLG3Texts.WaitForInvestigationFireAlarmEventPattern, Zone, bereich);
						return s;

					case 7:
						s = string.Format(EBLG3Texts.TestModeFireAlarmEventPattern, Zone, bereich);
						return s;

					case 8:
						s = string.Format(EBLG3Texts.TestModeFireAlarmEventPattern, Zone, bereich);
						return s;

					case 9:		// "Delayed fire alarm" + Zone
						s = string.Format(EBL128Texts.DelayedFireAlarmEventPattern, Zone, bereich, "");
						return s;

					case 10:		// "Quiet Alarm - Zone"
						s = string.Format(EBL128Texts.QuietAlarmEventPattern, Zone, bereich, "");
						return s;

					case 11:		// "Isolated Fire Alarm - Zone"
						s = string.Format(EBL128Texts.IsolatedFireAlarmEventPattern, Zone, bereich, "");
						return s;

					// A state of 12 or higher falls back to the base class description.
					default:
						return base.EventDescription;
				}
			}
		}

		/// <summary>
		/// Hands this message to the bridge, and the bridge builds the deviation.
		/// </summary>
		public IDeviation CreateDeviation(IMsgDevBridge Bridge)
		{
			return Bridge.CreateDeviation(this);
		}

		protected override string BuildString()
		{
			string s = String.Empty;

			// For zone 1000 the log line starts from InitString instead of the base string, and
			// the address byte goes into the control-unit field.
			if(Zone == 1000)
			{
				s = BuildStringHelper.InitString(this);
				BuildStringHelper.SetControlUnit(ref s, Address) ;
				BuildStringHelper.SetEvent(ref s, "FIRE KEYCABINET");
			}
			else
			{
				s = base.BuildString();

				// Control unit, loop and address fields are written as 0 here rather than taken
				// from _TechNo. Source, algorithm and state come from this message.
				BuildStringHelper.SetControlUnit(ref s, 0);
				BuildStringHelper.SetLoop(ref s, 0);
				BuildStringHelper.SetNMASTAddress(ref s, 0);
				BuildStringHelper.SetAlarmSource(ref s, _AlarmSource);
				BuildStringHelper.SetAlgorithm(ref s, _Algorithm);
				BuildStringHelper.SetGeneralCode(ref s, _State) ;
				BuildStringHelper.SetEvent(ref s, "FIRE ALARM");
			}
			return s;
		}
	}
}
