/*
 * Defines the time-channel messages and the no-alarm-in-zone message, each decoded from a
 * ByteArrayReader after the base header fields. TimeChannelMessage adds one channel byte, which
 * its reader constructor reads and Put appends after the base fields. The activated and
 * deactivated variants differ only in the message id they pass and the resource pattern used for
 * EventDescription. NoAlarmInZoneMessage reads a count byte, that many 16-bit zone numbers and a
 * type byte.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class TimeChannelMessage : Message
	{
		#region properties

		protected byte _TimeChannel;
		public byte TimeChannel 
		{
			get 
			{
				return _TimeChannel;
			}
			set
			{
				_TimeChannel = value;
			}
		}

		#endregion
		#region constructors

		/// <summary>
		/// The constructors are protected, so only subclasses create these messages and supply the
		/// message id.
		/// </summary>
		protected TimeChannelMessage(UInt16 Id, byte theTimeChannel)
			: base(Id)
		{
			_TimeChannel = theTimeChannel;
		}

		protected TimeChannelMessage( ByteArrayReader D)
			: base(D)
		{

			_TimeChannel = D.NextByte();

		}

		#endregion
		#region protected methods

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = _TimeChannel;
		}

	    /// <summary>
	    /// Placeholder text; both concrete subclasses override it with a formatted description.
	    /// </summary>
	    public override string EventDescription => "protected constructors";

	    #endregion
	}

	public class TimeChannelActivated : TimeChannelMessage
	{
		#region constructors

		public TimeChannelActivated()
			: base(NMASTMessageIDs.TimeChannelActivated, 0)
		{
		}

		public TimeChannelActivated(byte theTimeChannel)
			: base(NMASTMessageIDs.TimeChannelActivated, theTimeChannel)
		{
		}

		public TimeChannelActivated(ByteArrayReader D)
			: base(D)
		{
		}

		#endregion
	    #region ToString

	    public override string EventDescription =>
	        String.Format(ResManager.EventPatternTimeChannelActivated, _TimeChannel);

	    #endregion
	}

	public class TimeChannelDeActivated : TimeChannelMessage
	{
		#region constructors

		public TimeChannelDeActivated()
			: base(NMASTMessageIDs.TimeChannelDeActivated, 0)
		{
		}

		public TimeChannelDeActivated(byte theTimeChannel)
			: base(NMASTMessageIDs.TimeChannelDeActivated, theTimeChannel)
		{
		}


		public TimeChannelDeActivated(ByteArrayReader D)
			: base(D)
		{
		}

		#endregion
	    #region ToString

	    public override string EventDescription =>
	        String.Format(ResManager.EventPatternTimeChannelDeActivated, _TimeChannel);

	    #endregion
	}

	public class NoAlarmInZoneMessage : Message
	{
		#region local variables
		private UInt16 _NumberOfZones;
		private UInt16[] _Zones;
		private byte _Type;
		#endregion
		#region public properties

		public UInt16 NumberOfZones
		{
			get
			{
				return _NumberOfZones;
			}
			set
			{
				_NumberOfZones = value;
			}
		}
		public UInt16[] Zones
		{
			get
			{
				return _Zones;
			}
			set
			{
				_Zones = value;
			}
		}
		public byte Type
		{
			get
			{
				return _Type;
			}
			set
			{
				_Type = value;
			}
		}
		#endregion
		#region constructors

		public NoAlarmInZoneMessage()
			: base(NMASTMessageIDs.NoAlarmsInZone)
		{
			_Type = 0;
			_NumberOfZones = 0;
			// With the count at 0, the EventDescription loop never touches the null zone array.
			_Zones = null;
		}
		public NoAlarmInZoneMessage(ByteArrayReader D)
			: base(D)
		{
			// The count is one byte on the wire, so at most 255 zones follow, each read as a
			// 16-bit word.
			_NumberOfZones = D.NextByte();
			_Zones= new ushort[_NumberOfZones];
			for (int I = 0;I < _NumberOfZones;I++)
			{
				_Zones[I] = D.NextWord();
			}
			_Type = D.NextByte ();
		}
		#endregion
		#region ToString

		public override string EventDescription
		{
			get
			{
				string T;
				T = String.Format(ResManager.EventPatternNoAlarmsInZoneMessage, _NumberOfZones, _Type);
				// Appends one ZonePatternG3 entry per zone after the header text; three zones give
				// the header followed by three zone entries.
				for (int I = 0;I < _NumberOfZones;I++)
				{
					T+= String.Format(ResManager.ZonePatternG3, _Zones[I]);
				}

				return T;
			}
		}

        /// <summary>
        /// Never logged by the fire alarm, even when the message is not synchronised, unlike the
        /// base rule.
        /// </summary>
        public override bool IsLoggedByFireAlarm => false;

        #endregion
	}
}
