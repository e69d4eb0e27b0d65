/*
 * Defines loop-level and control-unit-level command and reply messages. Each class decodes its
 * fields in a reading constructor from a ByteArrayReader and encodes them in Put in the same
 * order. NMASTLoopMessage adds a loop byte after the control unit fields; the service mode and
 * check loop classes derive from it and add their own fields after the loop. The RS485 and service
 * level classes add their fields straight after ControlUnitMessage. Every Put here calls base.Put
 * first, so inherited fields always come before a subclass's fields on the wire, and
 * EventDescription turns the decoded fields into display text.
 */
using System;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	#region class NMASTLoopCommand / Check Loop

	/// <summary>
	/// Adds one loop byte after the control unit fields of the base.
	/// </summary>
	public abstract class NMASTLoopMessage : ControlUnitMessage
	{
		byte _Loop;

		public byte Loop
		{
			get { return _Loop; }
			set { _Loop = value; }
		}

		/// <summary>
		/// Exposes the loop through the generic parameter accessor of the base message, widened
		/// from byte to int, so loop 3 is returned as 3.
		/// </summary>
		public override int GetLoopParameter()
		{
			return _Loop;
		}

		public NMASTLoopMessage(UInt16 Id, byte theControlUnit, byte theLoop) : base(Id, theControlUnit)
		{
			_Loop = theLoop;
		}

		public NMASTLoopMessage(ByteArrayReader D) : base(D)
		{
			// The loop byte follows the control unit header that the base reads.
			_Loop = D.NextByte();
		}

		public NMASTLoopMessage(byte origin, UInt16 Id, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theLoop) : base(origin, Id, dt, isSyncMessage, theControlUnit)
        {
			_Loop = theLoop;
		}

		/// <summary>
		/// Writes the loop byte right after the control unit fields, mirroring the reading
		/// constructor; subclasses append their own bytes after this one.
		/// </summary>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = _Loop;
		}
	}
	#endregion

    #region class COMLoopServiceModeMessage 
    public class COMLoopServiceModeMessage : NMASTLoopMessage
    {
        /// <summary>
        /// The numeric values are written to the wire as one byte.
        /// </summary>
        public enum eServiceMode : int { Off = 0, ADir = 1, BDir = 2, Both = 3 };

        /// <summary>
        /// Keeps the raw byte rather than the enum, so a received value such as 7 goes back out as
        /// 7 through Put, while ServiceMode reports it as Both.
        /// </summary>
        byte _ServiceMode;
        public COMLoopServiceModeMessage.eServiceMode ServiceMode
        {
            get
            {
                // Any byte of 3 or more maps to Both, so unknown modes read as both directions.
                switch (_ServiceMode)
                {
                    case 0: return COMLoopServiceModeMessage.eServiceMode.Off;
                    case 1: return COMLoopServiceModeMessage.eServiceMode.ADir;
                    case 2: return COMLoopServiceModeMessage.eServiceMode.BDir;
                    default: return COMLoopServiceModeMessage.eServiceMode.Both;
                }
            }
        }

        /// <summary>
        /// Starts at control unit 0, loop 0 and mode Off; the parameterless subclass constructors
        /// use it to supply only their own id.
        /// </summary>
        public COMLoopServiceModeMessage(UInt16 MessageId) : base(MessageId, 0, 0)
        {
            _ServiceMode = 0;
        }

        public COMLoopServiceModeMessage(ByteArrayReader D) : base(D)
        {
            // Reads the mode byte after the loop. Put writes this byte after the loop.
            _ServiceMode = D.NextByte();
        }

        /// <summary>
        /// Appends the mode byte after the loop that base.Put writes, giving the order control unit
        /// fields, loop, mode.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = _ServiceMode;
        }

        public COMLoopServiceModeMessage(UInt16 MessageId, COMLoopServiceModeMessage.eServiceMode mode, byte cu, byte loop) : base(MessageId, cu, loop)
        {
            // Casting to byte keeps only the low 8 bits of the enum value; the defined values 0 to
            // 3 fit.
            _ServiceMode = (byte)mode;
        }
    }
    #endregion

    #region class SetServiceModeForCOMLoopRequest 

    public class SetServiceModeForCOMLoopRequest : COMLoopServiceModeMessage
    {
        /// <summary>
        /// Builds a request with id 0x70E, control unit 0, loop 0 and mode Off.
        /// </summary>
        public SetServiceModeForCOMLoopRequest() : base(0x70E)
        {
        }

        public SetServiceModeForCOMLoopRequest(ByteArrayReader D) : base(D)
        {
        }

        public SetServiceModeForCOMLoopRequest(COMLoopServiceModeMessage.eServiceMode mode, byte cu, byte loop) : base(0x70E, mode, cu, loop)
        {
        }

        /// <summary>
        /// Chooses the command text by mode; the default branch covers Both and any raw byte of 3
        /// or more, because ServiceMode maps those to Both.
        /// </summary>
        public override string EventDescription
        {
            get
            {
                switch (ServiceMode)
                {
                    case COMLoopServiceModeMessage.eServiceMode.Off:
                        // The pattern gets control unit as {0} and loop as {1}.
                        return String.Format(Texts.Latest.Texts.ServiceModeForCOMLoopOffCommandString, this.ControlUnit, this.Loop);
                    case COMLoopServiceModeMessage.eServiceMode.ADir:
                        return String.Format(Texts.Latest.Texts.ServiceModeForCOMLoopADirCommandString, this.ControlUnit, this.Loop);
                    case COMLoopServiceModeMessage.eServiceMode.BDir:
                        return String.Format(Texts.Latest.Texts.ServiceModeForCOMLoopBDirCommandString, this.ControlUnit, this.Loop);
                    default:
                        return String.Format(Texts.Latest.Texts.ServiceModeForCOMLoopBothDirCommandString, this.ControlUnit, this.Loop);
                }
            }
        }

    }
    #endregion

    #region class COMLoopInServiceModeMessage 

    public class COMLoopInServiceModeMessage : COMLoopServiceModeMessage
    {
        /// <summary>
        /// Uses id 0x70F with the same payload layout as the request with id 0x70E; only the id and
        /// the texts differ.
        /// </summary>
        public COMLoopInServiceModeMessage() : base(0x70F)
        {
        }

        public COMLoopInServiceModeMessage(ByteArrayReader D) : base(D)
        {
        }

        public COMLoopInServiceModeMessage(COMLoopServiceModeMessage.eServiceMode mode, byte cu, byte loop) : base(0x70F, mode, cu, loop)
        {
        }

        /// <summary>
        /// Uses the non-command texts with the same argument order as the request: control unit,
        /// then loop.
        /// </summary>
        public override string EventDescription
        {
            get
            {
                switch (ServiceMode)
                {
                    case COMLoopServiceModeMessage.eServiceMode.Off:
                        return String.Format(Texts.Latest.Texts.ServiceModeForCOMLoopOffString, this.ControlUnit, this.Loop);
                    case COMLoopServiceModeMessage.eServiceMode.ADir:
                        return String.Format(Texts.Latest.Texts.ServiceModeForCOMLoopADirString, this.ControlUnit, this.Loop);
                    case COMLoopServiceModeMessage.eServiceMode.BDir:
                        return String.Format(Texts.Latest.Texts.ServiceModeForCOMLoopBDirString, this.ControlUnit, this.Loop);
                    default:
                        return String.Format(Texts.Latest.Texts.ServiceModeForCOMLoopBothDirString, this.ControlUnit, this.Loop);
                }
            }
        }

    }
    #endregion

    #region class CheckLoopRequest 

	public class CheckLoopRequest : NMASTLoopMessage
	{
        /// <summary>
        /// Addresses control unit 0 and loop 0 until the caller changes them.
        /// </summary>
        public CheckLoopRequest() : base(0x073A, 0, 0)
        {
        }

        public CheckLoopRequest(byte ControlUnit, byte Loop) : base(0x073A, ControlUnit, Loop)
        {
        }

        public CheckLoopRequest(ByteArrayReader theData) : base(theData)
		{
		}

	    public override string EventDescription
        {
            get
            {
                // The argument order is loop first, then control unit, which is the reverse of the
                // service mode texts.
                return String.Format(ResManager.EventPatternCheckLoopRequest, Loop, ControlUnit);
            }
        }

        /// <summary>
        /// Check loop requests are kept out of the fire alarm log, as the matching reply is.
        /// </summary>
        public override bool IsLoggedByFireAlarm
        {
            get
            {
                return false;
            }
        }
    }
    #endregion

    #region class CheckLoopReply 
    /// <summary>
    /// The payload after the loop is a sequence id byte, a status byte and exactly 16 data bytes.
    /// </summary>
    public class CheckLoopReply : NMASTLoopMessage
    {
        /// <summary>
        /// Only the reading constructor sets the sequence id; every other constructor leaves it at
        /// 0, and ReplySequenceNumber has no setter.
        /// </summary>
        byte _Id;
        public const int ReplyLength = 16;
        byte[] _Data;

        public byte ReplySequenceNumber
        {
            get
            {
                return _Id;
            }
        }

        public eCheckLoopReplyStatus Status { get; set; }

        public byte[] Data
        {
            get
            {
                return _Data;
            }
        }

        /// <summary>
        /// Creates 16 zero data bytes so that Put can write a full reply straight away.
        /// </summary>
        public CheckLoopReply() : base(0x073B, 0, 0)
        {
            _Id = 0;
            Status = eCheckLoopReplyStatus.NoCheckLoopEndFound;
            _Data = new byte[ReplyLength];
        }

        /// <summary>
        /// Keeps the caller's array. Put writes 16 bytes from it, so a shorter array throws on send
        /// and a longer one is cut to 16.
        /// </summary>
        public CheckLoopReply(byte ControlUnit, byte Loop, byte[] Data) : base(0x073B, ControlUnit, Loop)
        {
            // Leaves the sequence id at 0 and Status at the enum's default value 0, not the
            // NoCheckLoopEndFound that the parameterless constructor sets.
            _Data = Data;
        }

        public CheckLoopReply(ByteArrayReader theData) : base(theData)
        {
            _Id = theData.NextByte();
            // The status byte is cast straight to the enum, so values with no named member stay as
            // plain numbers.
            Status = (eCheckLoopReplyStatus)theData.NextByte();
            // Always reads exactly 16 data bytes, whatever the frame length; a shorter frame runs
            // out partway through this loop.
            _Data = new byte[ReplyLength];

            for (int i = 0; i < ReplyLength; i++)
            {
                _Data[i] = theData.NextByte();
            }
        }

        /// <summary>
        /// Writes the id, the status cast to one byte and then 16 data bytes, the same order in
        /// which the reading constructor reads them.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = _Id;
            B.NextByte = (byte)Status;

            for (int i = 0; i < ReplyLength; i++)
            {
                B.NextByte = this._Data[i];
            }
        }

        public override string EventDescription
        {
            get
            {
                // Example result: "Check loop reply: Loop 2, Id 5, Status X 0A 1F ..." with 16 hex
                // pairs at the end.
                string desc = String.Format("Check loop reply: Loop {0}, Id {1}, Status {2}", Loop, _Id, Status);

                // Appends each byte as a space followed by two uppercase hex digits, so the byte
                // 10 appears as " 0A".
                for (int i = 0; i < ReplyLength; i++)
                {
                    desc += String.Format(" {0:X2}", _Data[i]);
                }

                return desc;
            }
        }

        /// <summary>
        /// Reply traffic from loop checks is excluded from the fire alarm log.
        /// </summary>
        public override bool IsLoggedByFireAlarm
        {
            get
            {
                return false;
            }
        }
    }
    #endregion

    #region class CheckRS485LineRequest 
    public class CheckRS485LineRequest : ControlUnitMessage
    {
        /// <summary>
        /// Carries no payload of its own; the frame holds only the header and the control unit
        /// fields.
        /// </summary>
        public CheckRS485LineRequest(byte ControlUnit) : base(0x0744, ControlUnit)
        {
        }

        public CheckRS485LineRequest(ByteArrayReader theData) : base(theData)
        {
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
    #endregion

    #region class CheckRS485LineReply 

    public class CheckRS485LineReply : ControlUnitMessage
    {
        /// <summary>
        /// Holds the 16 result bytes. The Result getter returns this array itself, so callers can
        /// fill it in place before sending.
        /// </summary>
        byte[] result;

        /// <summary>
        /// The result is always exactly 16 bytes, both when reading and when writing.
        /// </summary>
        const int ResultLength = 16;

        public byte[] Result
        {
            get { return result; }
        }

        /// <summary>
        /// Uses control unit 0 and 16 zero result bytes.
        /// </summary>
        public CheckRS485LineReply() : base(0x0745, 0)
        {
            result = new byte[ResultLength];
        }

        public CheckRS485LineReply(byte ControlUnit) : base(0x0745, ControlUnit)
        {
            result = new byte[ResultLength];
        }

        /// <summary>
        /// Reads exactly 16 bytes, bounded by the new array's length, directly after the control
        /// unit fields.
        /// </summary>
        public CheckRS485LineReply(ByteArrayReader theData) : base(theData)
        {

            result = new byte[ResultLength];

            for (int i = 0; i < result.Length; i++)
                result[i] = theData.NextByte();
        }

        /// <summary>
        /// Writes all 16 result bytes after the control unit fields, matching the reading
        /// constructor.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            for (int i = 0; i < result.Length; i++)
                B.NextByte = result[i];
        }

        public override string ToString()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();

            for (int i = 0; i < result.Length; i++)
            {
                // Hex pairs are joined with no separator, so 16 bytes give 32 characters.
                s.Append(String.Format("{0:X2}", result[i]));
            }

            // Appends the hex string directly to the base text with no separator between them.
            return base.ToString() + s;
        }
                
        public override bool IsLoggedByFireAlarm
        {
            get
            {
                return false;
            }
        }
    }
    #endregion


    #region class SetServiceLevelRequest	

	public class SetServiceLevelRequest : ControlUnitMessage
	{
		/// <summary>
		/// Only the value 1 means on. Every other value gives the off text.
		/// </summary>
		private byte _OnOff;

		public byte OnOff
		{
			get
			{
				return _OnOff;
			}
			set
			{
				_OnOff = value;
			}
		}

		/// <summary>
		/// Defaults to control unit 0 with the level off (byte 0).
		/// </summary>
		public SetServiceLevelRequest() : base(0x04A7, 0)

		{
			_OnOff = 0;
		}

		public SetServiceLevelRequest(byte theControlUnit, byte OnOrOff) : base(0x04A7, theControlUnit)
		{
			_OnOff = OnOrOff;
		}


		/// <summary>
		/// Reads the on/off byte that follows the control unit fields; Put writes it in the same
		/// place.
		/// </summary>
		public SetServiceLevelRequest(ByteArrayReader theData) : base(theData)
		{
			_OnOff = theData.NextByte();
		}

        protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = _OnOff;
		}

        public override string EventDescription
        {
            get
            {
                // For example, a byte of 1 gives the on text, and 0 or 2 give the off text.
                if (_OnOff == 1)
                    return Texts.Latest.Texts.SetServiceLevelOnCommandEventPattern;
                else
                    return Texts.Latest.Texts.SetServiceLevelOffCommandEventPattern;
            }
        }

    }
	#endregion
}
