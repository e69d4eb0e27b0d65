/*
 * Groups small control messages. There is a status request (31003), a 32-bit status flags message
 * (31004), a sync request with an integer code (31005) and an RS232 fault status message (31006).
 * Ping request/reply (2300/2301), reset user passwords (1812) and password changed (1814) complete
 * the set. All but the last two report IsLoggedByFireAlarm as false. The status flags message can
 * be filled from a raw 32-bit value, a byte reader or a character string, and every flag property
 * tests one bit of that value.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	/// <summary>
	/// Summary description for StatusRequest.
	/// </summary>
	public class StatusRequest : Message
	{
		public const UInt16 MessageId=31003;
		
		/// <summary>
		/// The id is passed as the literal 31003, which equals MessageId.
		/// </summary>
		public StatusRequest(Byte origin, DateTime dt, Boolean isSyncMessage) : base(origin, (UInt16)31003, dt, isSyncMessage)
		{
		}

		protected override String BuildString ()
		{
			string S = base.BuildString();
			BuildStringHelper.SetEvent(ref S, "GETSTATUS");
			return S;
		}		

		public override Boolean IsLoggedByFireAlarm { get { return false; }  }			
	}

	public class StatusFlagsMessage : Message
	{
		public const UInt16 MessageId=31004;

		protected UInt32 _Status;

		public StatusFlagsMessage(UInt32 S) 
		{
			_Status = S;
		}
		
		/// <summary>
		/// Characters 26 to 46 of S map to bits 0 to 20, and only the character '1' sets a bit. S
		/// must be at least 47 characters long or indexing throws. For example, '1' at positions 26
		/// and 34 gives bits 0 and 8, so _Status is 257 and both ExtinguisherActivated and Fire
		/// read true.
		/// </summary>
		public StatusFlagsMessage(String S)
		{
			_Status = 0;
			for (int Index=0; Index<21; Index++)
			{
				if (S[26+Index] == '1')
					_Status = _Status | (UInt32)(1 << Index);
			}
		}

		public StatusFlagsMessage(ByteArrayReader D) : base (D)
		{
			// The whole status is one 32-bit word after the base payload.
			_Status = D.NextLongWord();
		}


        public StatusFlagsMessage()
            : base()
        {
        }
        
        /// <summary>
        /// Each property below tests a single bit from bit 0 (value 1) up to bit 20 (value
        /// 1048576), matching the 21 characters read by the string constructor.
        /// </summary>
        public Boolean ExtinguisherActivated 
		{
			get {return (_Status & 1) == 1;}			
		}
		public Boolean VentilationActivated 
		{
			get { return (_Status & 2) == 2; }			
		}
		public Boolean ATRActivated 
		{
			get {return (_Status & 4) == 4;}			
		}
		public Boolean EncapsulatedAlarm 
		{
			get {return (_Status & 8) == 8;}			
		}
		public Boolean GeneralFault 
		{
			get {return (_Status & 16) == 16;}			
		}
		public Boolean TestMode
		{
			get {return (_Status & 32) == 32;}			
		}
		public Boolean GeneralBlocked 
		{
			get {return (_Status & 64) == 64;}			
		}
		public Boolean AlarmBellsOff 
		{
			get {return (_Status & 128) == 128;}			
		}
		public Boolean Fire 
		{
			get {return (_Status & 256) == 256;}			
		}
		public Boolean MoreAlarms 
		{
			get {return (_Status & 512) == 512;}			
		}

		public Boolean AlarmDevicesFault 
		{
			get {return (_Status & 1024) == 1024;}			
		}
		public Boolean PowerSupplyFault 
		{
			get {return (_Status & 2048) == 2048;}			
		}
		public Boolean OnlyNotAckedFaults 
		{
			get {return (_Status & 4096) == 4096;}			
		}
		public Boolean DoorOpen 
		{
			get {return (_Status & 8192) == 8192;}			
		}

		public Boolean ServiceSignal
		{
			get {return (_Status & 16384) == 16384;}			
		}
		public Boolean ATRBlocked 
		{
			get {return (_Status & 32768) == 32768;}			
		}
		public Boolean FTRBlocked 
		{
			get {return (_Status & 65536) == 65536;}			
		}
		public Boolean ExtinguisherBlocked 
		{
			get {return (_Status & 131072) == 131072;}			
		}

		public Boolean PowerOn 
		{
			get {return (_Status & 262144) == 262144;}			
		}
        public Boolean FTRActivated
        {
            get { return (_Status & 524288) == 524288; }
        }
        public Boolean AlertAnnunciationActivated
        {
            get { return (_Status & 1048576) == 1048576; }
        }

		public override Boolean IsLoggedByFireAlarm { get { return false; }  }		
	}

	public class SyncRequested : Message
	{
		public const UInt16 MessageId=31005;
		
		public Int32 Code
		{
			get { return _Code; }
			set { _Code = value; }
		}

		/// <summary>
		/// The default of 100 applies only until the constructor runs, and the only constructor
		/// always overwrites it.
		/// </summary>
		protected int _Code = 100;

		//! construction of sync request message
		public SyncRequested(Byte origin, DateTime dt, Boolean isSyncMessage, Int32 code) : 
			base(origin, (UInt16)31005, dt, isSyncMessage)
		{			
			_Code = code;
		}
		
		protected override String BuildString ()
		{
			string S = base.BuildString();
			// The code is written into the general code field of the string form.
			BuildStringHelper.SetGeneralCode(ref S, _Code);
			BuildStringHelper.SetEvent(ref S, "SYNC REQUEST");
			return S;
		}		

		public override Boolean IsLoggedByFireAlarm { get { return false; }  }
	}

	public class RS232StatusMessage : Message
	{
		public const UInt16 MessageId=31006;

		protected bool _Fault;
		public bool Fault
		{
			get { return _Fault; }
		}

        /// <summary>
        /// Reports the fault as 1 or 0 for callers that read this parameter through the Message
        /// override.
        /// </summary>
        public override int GetRS232FaultStatusParameter()
        {
            return _Fault ? 1 : 0;
        }

		//! construction of RS232 Event
		public RS232StatusMessage(Byte origin, DateTime dt, Boolean isSyncMessage, bool fault) : 
			base(origin, (UInt16)31006, dt, isSyncMessage)
		{			
			_Fault = fault;
		}
		
		public RS232StatusMessage(ByteArrayReader D) : base (D)
		{
			// Any nonzero byte counts as a fault.
			_Fault = (D.NextByte() > 0);
		}
		
		protected override String BuildString ()
		{
			string S = base.BuildString();
			BuildStringHelper.SetRS232Status(ref S, _Fault);
			BuildStringHelper.SetEvent(ref S, "RS232");

			return S;
		}		

		public override Boolean IsLoggedByFireAlarm { get { return false; }  }
	}
	
	public class PingRequest : Message
	{
		public PingRequest() : base((UInt16)2300)
		{
		}

		public PingRequest(ByteArrayReader D) : base(D) {}

		public override string EventDescription
		{
			get { return "PingRequest"; }
		}

		public override Boolean IsLoggedByFireAlarm { get { return false; }  }
	}

	public class PingReply : Message
	{
		public PingReply() : base((UInt16)2301)
		{
		}

		public PingReply(ByteArrayReader D) : base(D) {}

		public override string EventDescription
		{
			get { return "PingReply"; }
		}

		public override Boolean IsLoggedByFireAlarm { get { return false; }  }
	}

	public class ResetUserPasswordsRequest : Message
	{
		public ResetUserPasswordsRequest()
			: base((UInt16)1812)
		{
		}

		public ResetUserPasswordsRequest(ByteArrayReader D)
			: base(D)
		{ }

		public override string EventDescription
		{
			get { return string.Format(ControlUnitTexts.Latest.Texts.ResetUserPassWordsString); }
		}
	}

	public class PasswordChangedMessage : Message
	{
		private byte _LocalUser;
		private uint _ExtendedOrigin;
		private bool _NotAllSucceded;
		
		/// <summary>
		/// The constructors without a reader leave local user 0, extended origin 0 and the flag
		/// false, so Put then writes 0, 0, 0.
		/// </summary>
		public PasswordChangedMessage()
			: base((UInt16)1814)
		{
		}

		public PasswordChangedMessage(Byte origin, DateTime dt, Boolean isSyncMessage)
			: base(origin, (UInt16)1814, dt, isSyncMessage)
		{
		}

		/// <summary>
		/// The payload is read in the order local user byte, 32-bit extended origin, completion
		/// flag byte. Put writes the same order.
		/// </summary>
		public PasswordChangedMessage(ByteArrayReader D)
			: base(D)
		{
			_LocalUser = D.NextByte();
			_ExtendedOrigin = D.NextLongWord();
			_NotAllSucceded = D.NextByte() > 0;
		}

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = _LocalUser;
			B.NextLongWord = _ExtendedOrigin;
			B.NextByte = (Byte)(_NotAllSucceded ? 1 : 0);
		}
		
		public override string EventDescription
		{
			// Only the local user number is passed to the text pattern. The extended origin and
			// completion flag do not appear in the description.
			get { return string.Format(ControlUnitTexts.Latest.Texts.PasswordChangedEventPattern, _LocalUser); }
		}
	}
}
