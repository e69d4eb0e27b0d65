/*
 * Lists zone numbers with a type byte under message id 3101, with no control unit byte. With the
 * default constructor the list is null and the count zero, so the description loop does not run.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for NoAlarmInZoneMessage.
	/// </summary>
	public class NoAlarmInZoneMessage : Message
	{
		private UInt16 _NumberOfZones;
		public UInt16 NumberOfZones
		{
			get { return _NumberOfZones; }
			set { _NumberOfZones = value; }
		}
		private UInt16 [] _Zones;
		public UInt16 [] Zones
		{
			get { return _Zones; }
			set { _Zones = value; }
		}
		private Byte _Type;
		public Byte Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
			
		public NoAlarmInZoneMessage () : base (3101)
		{
			_Type = 0;
			_NumberOfZones = 0;
			_Zones = null;
		}
		public NoAlarmInZoneMessage (ByteArrayReader  D) : base (D)
		{
			// The count is one byte on the wire, so at most 255 zones are read as 16-bit words,
			// with the type byte after the last one.
			_NumberOfZones = D.NextByte ();
			_Zones = new UInt16 [_NumberOfZones];
			for (int I = 0; I < _NumberOfZones; I ++)
			{
				_Zones[I] = D.NextWord ();
			}
			_Type = D.NextByte ();
		}
		public override string EventDescription
		{
			get
			{
				string T = string.Format(ResManager.EventPatternNoAlarmsInZoneMessage,
					_NumberOfZones, _Type);
				// Loops on NumberOfZones, not Zones.Length, so through the setters Zones must hold
				// at least that many entries.
				for (int I = 0; I < _NumberOfZones; I ++)
				{
					T += string.Format(ResManager.ZonePatternG3, _Zones[I]);
				}
				return T;
			}
		}
	}
}
