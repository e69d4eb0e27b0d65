/*
 * Represents one framed panel message: a first byte holding the sequence bit and a 7-bit length, a
 * 16-bit id, an origin byte and, for ids below NMASTMessageIDs.EBLWebClientDataOffset, a packed
 * timestamp and a user byte. The ByteArrayReader constructor decodes that header, and subclass
 * constructors then read their own fields from the same reader. GetData rebuilds the frame by
 * calling the virtual Put, which subclasses extend after base.Put, then pads the payload and
 * appends a CRC16. ToString uses the static Raw switch to choose between the hex dump and
 * EventDescription, and the many Get...Parameter methods return defaults that message types
 * override to expose their fields.
 */
using System;
using System.Collections.Generic;


using System.Diagnostics;
using System.Text;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using System.ComponentModel;
using Constants = BRARINIA.ZENRELIA.G3.Constants;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{


    /// <summary>
    /// Base of every message type; it holds the header fields and the default answers to the
    /// IMessage parameter queries.
    /// </summary>
    [Serializable]
	public class Message : BRARINIA.ZENRELIA.IMsgDev.IMessage
	{
        /// <summary>
        /// OriginString shows origin ids from 0 up to this value as two-digit numbers, so 7 becomes
        /// "07".
        /// </summary>
        public const byte OriginMaxEBL8000 = 29;
        public const byte OriginWin = 99;

        /// <summary>
        /// Origin ids 80 to 89 are shown as Ext0 to Ext9, counted from OriginExtMin.
        /// </summary>
        public const byte OriginExtMin = 80;
        public const byte OriginExtMax = 89;
        /// <summary>
        /// Two separate ranges, 90 to 94 and 50 to 69, both map to EBLWeb names numbered from their
        /// own minimum, so 92 and 52 both give "EBLWeb2".
        /// </summary>
        public const byte OriginWebMin = 90;
        public const byte OriginWebMax = 94;

        public const byte OriginWebMin2 = 50;
        public const byte OriginWebMax2 = 69;

        public const byte OriginOther = 97;

        /// <summary>
        /// The largest value the 7-bit OriginId can hold.
        /// </summary>
        public const byte OriginAll = 127;

        /// <summary>
        /// Bit 7 marks a synchronisation message and bits 0 to 6 hold the origin id; OriginId and
        /// IsSynchronised split this byte.
        /// </summary>
        private byte _Origin;
        /// <summary>
        /// The year is kept as an offset from 2000; when decoded from received data only 6 bits are
        /// filled, so 0 to 63 cover 2000 to 2063.
        /// </summary>
        private byte _Year;
        private byte _Month;
        private byte _Day;
        private byte _Hour;
        private byte _Minute;
        private byte _Second;
        
        #region basic message properties

	    /// <summary>
	    /// Sent in bytes 1 and 2 of the frame, low byte first. Ids at or above
	    /// NMASTMessageIDs.EBLWebClientDataOffset carry no timestamp or user byte.
	    /// </summary>
	    [Description("The Id of the message.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public UInt16 ExtendedId { get; set;  }
        /// <summary>
        /// Stored in bit 7 of the first frame byte; the reader constructor takes it from there and
        /// DoGetData writes it back.
        /// </summary>
        [Description("Sequence number. This number toggles between 0 and 1 for every successfully sent message.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public byte SequenceNumber { get; set;  }
        /// <summary>
        /// The ByteArrayReader constructor assigns this from the low 7 bits of the first frame
        /// byte; DoGetData computes the length it sends without storing it here.
        /// </summary>
        [Description("The length of the message.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public byte Length { get; private set;  }
        [Description("The origin of the message as a string.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public string OriginString 
		{
			// Ranges are tested in order and the first match wins: OriginId 83 gives "Ext3", 99
			// gives OriginStringWin, and 40 matches no range and falls through to
			// OriginStringOther.
			get
			{
                if (OriginId <= OriginMaxEBL8000)
                    return string.Format("{0:00}",OriginId);
                
                if (OriginExtMin <= OriginId && OriginId <= OriginExtMax)
                    return string.Format("Ext{0}",OriginId - OriginExtMin);

                if (OriginWebMin <= OriginId && OriginId <= OriginWebMax)
                    return string.Format("EBLWeb{0}",OriginId - OriginWebMin);

                if (OriginWebMin2 <= OriginId && OriginId <= OriginWebMax2)
                    return string.Format("EBLWeb{0}", OriginId - OriginWebMin2);

                if (OriginId == OriginWin)
                    return OriginStringWin;

                if (OriginId == OriginAll)
                    return OriginStringAll;

                return OriginStringOther;
			}
		}
		[Description("The origin of the message as an id.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public int OriginId 
		{
			get
			{
				// Masks off the synchronisation bit, so an _Origin of 0x85 reads as 5.
				return (int)(_Origin & 0x7F);
			}
		    set
		    {
		        // Only the low 7 bits are cleared, so setting the id keeps IsSynchronised
		        // unchanged; larger values are cut to their low 7 bits.
		        _Origin &= 0x80;
		        _Origin |= (byte) (value & 0x7F);
		    }
		}
        [Description("The user that created the message")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public byte User { get; set; } = 0xFF;
        [Description("The user that created the message")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public string UserDescription => User != 0xFF ? User.ToString() : string.Empty;
        [Description("If true, the message is due to a synchronisation.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public bool IsSynchronised
		{
			get
			{
				return ((_Origin & 0x80) == 0x80);
			}
		}
		[Description("The timestamp of the message.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
		public DateTime TimeStamp
		{
			get
			{
				// Decoded fields can form an impossible date, such as month 0. The DateTime
				// constructor then throws, and the current local time is returned instead.
				try
				{
					return new DateTime(Year, (int)Month, (int)Day, (int)Hour, (int)Minute, (int)Second);
				}
				catch
				{
					return DateTime.Now;
				}
			}

		}
		[Description("The type of message.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
		public string TypeOfMessage
		{
			get
			{
				// Returns the runtime type name, so each subclass reports its own class name.
				return this.GetType().Name;
			}
		}
        #endregion

        #region off-basic properties
        [Browsable(false)]
        public int Year => _Year+2000;
        [Browsable(false)]
        public byte Month => _Month;
        [Browsable(false)]
        public byte Day => _Day;
        [Browsable(false)]
        public byte Hour => _Hour;
        [Browsable(false)]
        public byte Minute => _Minute;
        [Browsable(false)]
        public byte Second => _Second;
        #endregion
        /// <summary>
        /// The origin given to messages built with Message(UInt16). It is static, so a change
        /// applies to every message created afterwards.
        /// </summary>
        public static byte OriginWhenSending = Message.OriginWin;
        public static string OriginStringEBL = "EBL512 G3";
        public static string OriginStringWin = "EBLWin";
        public static string OriginStringWeb = "Web512 G3";
        public static string OriginStringAll = "All";
        public static string OriginStringOther = "Unknown Origin";

        /// <summary>
        /// Static, so one converter is shared by all message instances.
        /// </summary>
        private static BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter _StringConverter;
        public static StringConverter EBLStringConverter
		{
			get
			{
				return _StringConverter;
			}
			set
			{
				_StringConverter = value;
			}
		}
        /// <summary>
        /// Leaves the origin and id at zero and stamps the current local time.
        /// </summary>
        public Message()
		{
			AssignTimeStamp(DateTime.Now);
		}
		/// <summary>
		/// Adding 128 sets bit 7, the synchronisation flag read by IsSynchronised, on top of the
		/// given origin.
		/// </summary>
		public Message(byte origin, UInt16 theMessageId, DateTime dt, bool isSyncMessage)
		{

            _Origin = origin;
            if (isSyncMessage)
                _Origin += 128;

			ExtendedId = theMessageId;
			AssignTimeStamp(dt);

		}
		/// <summary>
		/// Stores each part as a byte, with the year as its offset from 2000; milliseconds are
		/// dropped.
		/// </summary>
		public void AssignTimeStamp(DateTime dt)
		{

            _Year = (byte)(dt.Year - 2000);
			_Month = (byte) dt.Month;
			_Day = (byte) dt.Day;
			_Hour = (byte) dt.Hour;
			_Minute = (byte) dt.Minute;
			_Second = (byte) dt.Second;

		}
		/// <summary>
		/// Used to build a message for sending; the origin comes from the static OriginWhenSending,
		/// which is OriginWin (99) by default.
		/// </summary>
		public Message(UInt16 theMessageId)
		{
			_Origin = OriginWhenSending;
			ExtendedId = theMessageId;
			AssignTimeStamp(DateTime.Now);
		}
		/// <summary>
		/// Reads the header in wire order: the first byte (length in bits 0 to 6, sequence in bit
		/// 7), the 16-bit id, the origin byte, and then, for ids below EBLWebClientDataOffset, a
		/// 32-bit packed timestamp and a user byte. Subclass constructors continue from the same
		/// reader, so this must consume exactly the header that DoGetData and Put produce.
		/// </summary>
		public Message(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader theData)
		{

            byte FirstData = theData.NextByte();
			Length = (byte) ((byte) FirstData & 0x7F);
			SequenceNumber = (byte) ((byte) FirstData >> 7);
			ExtendedId = theData.NextWord();
			_Origin = theData.NextByte();
			if (ExtendedId < NMASTMessageIDs.EBLWebClientDataOffset)
			{
                // Bit layout from high to low: year 6 bits, month 4, day 5, hour 5, minute 6,
                // second 6, filling all 32 bits; Put packs the same layout. A value with only bit
                // 26 set decodes to year offset 1 with every other part 0.
                uint uData = theData.NextLongWord();
                _Year = (byte)((uData & 0xFC000000) >> 26);
                _Month = (byte)((uData & 0x03C00000) >> 22);
                _Day = (byte)((uData & 0x003E0000)>> 17);
                _Hour = (byte)((uData & 0x0001F000) >> 12);
                _Minute = (byte)((uData & 0x00000FC0) >> 6);
                _Second = (byte)((uData & 0x0000003F));

                User = theData.NextByte();
			}
			else
			{
                // Messages with these ids carry no timestamp, so the local receive time is stored
                // instead.
                _Year = (byte)(DateTime.Now.Year - 2000);
                _Month = (byte) DateTime.Now.Month;
				_Day = (byte) DateTime.Now.Day;
				_Hour = (byte) DateTime.Now.Hour;
				_Minute = (byte) DateTime.Now.Minute;
				_Second = (byte) DateTime.Now.Second;

                User = 0xFF;
            }
		}
		
		/// <summary>
		/// Writes the payload that follows the id: the origin byte, then, for ids below
		/// EBLWebClientDataOffset, the packed timestamp and user byte, in the order the reader
		/// constructor reads them. Overrides call base.Put first and then append their own fields.
		/// </summary>
		protected virtual void Put(BRARINIA.ZENRELIA.Common.Tools.ExpandableByteArrayWriter B)
		{
			B.NextByte = (byte)_Origin;
            if (this.ExtendedId < NMASTMessageIDs.EBLWebClientDataOffset)
            {
                uint uData = 0;
                uData = ((uint)_Year) << 26;
                uData |= ((uint)_Month) << 22;
                uData |= ((uint)_Day) << 17;
                uData |= ((uint)_Hour) << 12;
                uData |= ((uint)_Minute) << 6;
                uData |= _Second;

                B.NextLongWord = uData;
                B.NextByte = User;
            }
            
        }
        public string HexData
        {
            get
            {
                // Hex of the whole frame from GetData, including the length byte, id and CRC.
                return this.GetData().ToHexString();
            }
        }
        /// <summary>
        /// Builds the frame in one buffer: a placeholder first byte, the id, the payload from Put,
        /// one padding byte when the payload length is even, and a CRC16 over the first Length + 3
        /// bytes appended after. Unlike DoGetData, it stores the payload length in Length.
        /// </summary>
        private byte[] OldDoGetData()
        {
            BRARINIA.ZENRELIA.Common.Tools.ExpandableByteArrayWriter B = new BRARINIA.ZENRELIA.Common.Tools.ExpandableByteArrayWriter();

			B.NextByte = 0x00; // first byte
			B.NextWord = ExtendedId;

			Put(B);

			// Subtracts the first byte and the two id bytes to get the payload length.
			Length = (byte) (B.Length - 3);

			// Verify that the length of the data is even
			if (Length % 2 == 0)
			{
				// We need to add an odd byte
				B.NextByte = (byte) 0;
				Length++;
			}
            byte[] aData = B.Data;
            aData[0] = (byte) ((byte) Length | ((byte) (SequenceNumber << 7)));
            UInt16 CRC16 = BRARINIA.ZENRELIA.Common.Tools.Tools.CRC16(aData, 0, (int)Length + 3);
			
            // Here we manipulate the buffered data 
			// Nextword appends at end of data
			B.NextWord = CRC16;
			
            // Update firstbyte to put correct number of databytes (without the first byte and CRC)
            byte[] aFinalData = B.Data;
			aFinalData[0] = (byte) ((byte) Length | ((byte) (SequenceNumber << 7)));
            return aFinalData;
        }
        /// <summary>
        /// Frame layout: byte 0 is the payload length with the sequence number in bit 7, bytes 1
        /// and 2 are ExtendedId low byte first, then the payload, then the CRC16 low byte first.
        /// For example, a base message with an id below EBLWebClientDataOffset has a 6-byte
        /// payload, padded to 7, so the array is 7 + 5 = 12 bytes and byte 0 is 7 or 0x87.
        /// </summary>
        private byte[] DoGetData()
        {
            BRARINIA.ZENRELIA.Common.Tools.ExpandableByteArrayWriter B = new BRARINIA.ZENRELIA.Common.Tools.ExpandableByteArrayWriter();

            Put(B);

            // Pads the payload to an odd length, which with the 5 framing bytes makes the whole
            // frame even in length.
            if (B.Length % 2 == 0)
                B.NextByte = (byte)0; // Verify that the length of the data is even


            byte[] aData = new byte[B.Length + 1 + 2 + 2];// we add start and CRC

            aData[0] = (byte)((byte)B.Length | ((byte)(SequenceNumber << 7)));
            aData[1] = (byte)(ExtendedId);
            aData[2] = (byte)(ExtendedId >> 8);
            
            B.Data.CopyTo(aData, 3);

            // The CRC covers every byte before it, from the length byte to the end of the payload.
            UInt16 CRC16 = BRARINIA.ZENRELIA.Common.Tools.Tools.CRC16(aData, 0, (int)(aData.Length - 2));
            aData[aData.Length - 2] = (byte)CRC16;
            aData[aData.Length - 1] = (byte)(CRC16 >> 8);
            return aData;
        }
        
        
        public byte[] GetData()
		{
            return DoGetData();
		}
		protected virtual string BuildString()
		{
            return BuildStringHelperV2.InitString(this);
        }

        /// <summary>
        /// Hex of the complete frame, the same text as HexData.
        /// </summary>
        protected string BuildStringV2()
        {
            return this.GetData().ToHexString();
        }
        public string GetString()
		{
			return BuildString();
		}
		#region ToString

        /// <summary>
        /// Process-wide switch read by ToString: true gives ToRawString and false gives
        /// FriendlyToString, for every message type that does not override ToString.
        /// </summary>
        private static bool _raw = false;
        public static bool Raw
		{
			get
			{
				return _raw;
			}
			set
			{
				_raw = value;
			}
		}
        
        /// <summary>
        /// Returns EventDescription. If a subclass's description throws, the exception is traced
        /// and a summary of time, origin, origin id, id and length is returned instead. In this
        /// base class EventDescription is the raw string.
        /// </summary>
        public virtual string FriendlyToString()
        {
            try
            {
                return EventDescription;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Exception in " + GetType()?.ToString() + ".EventDescription");
                Trace.WriteLine(ex.StackTrace);
            }
            return string.Format("{0} {1} {2:000} {3:00000} {4:000} ",TimeStamp,OriginString,OriginId,ExtendedId,Length);

        }

        /// <summary>
        /// Header fields followed by the hex of the full frame. GetData runs on every call, so the
        /// frame and its CRC are rebuilt each time.
        /// </summary>
        public virtual string ToRawString()
        {
            byte[] D;
            System.Text.StringBuilder S;
            D = this.GetData();
            S = new System.Text.StringBuilder();
            S.AppendFormat("{0} {1} {2:000} {3:0000} {4:00} ",TimeStamp,OriginString,OriginId,ExtendedId,Length);
            S.Append(D.ToHexString());
            return S.ToString();
        }
        public override string ToString()
		{
			if (_raw)
				return ToRawString();
			else
				return FriendlyToString();
		}
		#endregion
		#region IMessage Members

        /// <summary>
        /// Subclasses override this with their own text; the base falls back to the raw hex form.
        /// </summary>
        public virtual string EventDescription => ToRawString();
        /// <summary>
        /// Hands this message to the bridge, which builds the deviation.
        /// </summary>
        public IDeviation CreateDeviation(IMsgDevBridge Bridge)
        {
			return Bridge.CreateDeviation(this);
        }

        #endregion
        /// <summary>
        /// This function should be overridden if techincal different event log records should be produced
        /// </summary>
        /// <returns></returns>
        public virtual BRARINIA.ZENRELIA.Types.EventLogRecord GetEventLogRecord()
        {
            // Zone and address are fixed at 0 here, and the category is Unknown.
            return new BRARINIA.ZENRELIA.Types.EventLogRecord
            {
                TimeStamp = this.TimeStamp,
                MessageId = this.ExtendedId,
                Description = this.EventDescription,
				Category = eEventLogCategory.Unknown,
				Origin = OriginId,
				User = User,
                Zone = 0,
                Address = 0,
            };
        }

        #region IMessage Members


        /// <summary>
        /// Most int parameter getters here return int.MinValue to mean that this message type has
        /// no such value; subclasses that carry the field override the matching getter.
        /// </summary>
        public virtual int GetControlUnitParameter()
        {
            return int.MinValue;
        }

        public virtual int GetLoopParameter()
        {
            return int.MinValue;
        }

        public virtual int GetSubLoopParameter()
        {
            return int.MinValue;
        }

        public virtual int GetZoneParameter()
        {
            return int.MinValue;
        }

		public virtual int GetAddressParameter()
		{
			return int.MinValue;
		}

		public virtual int GetZone2Parameter()
		{
			return int.MinValue;
		}
		public virtual int GetAddress2Parameter()
		{
			return int.MinValue;
		}

		public virtual int GetInputParameter()
		{
			return int.MinValue;
		}

		public virtual int GetOutputParameter()
		{
			return int.MinValue;
		}

		public virtual int GetAreaParameter()
		{
			return int.MinValue;
		}

		public virtual int GetPointParameter()
		{
			return int.MinValue;
		}

		public virtual int GetTimeChannelParameter()
		{
			return int.MinValue;
		}

		/// <summary>
		/// Enum-valued getters return a fixed member as their default rather than a not-present
		/// marker, so the result alone does not show whether the message carries the field.
		/// </summary>
		public virtual eDisableReason GetDisableReasonParameter()
		{
			return eDisableReason.DisabledInterlockingInput;

		}
		public virtual bool GetUseTimedReenableParameter()
		{
			return false;
		}

		public virtual int GetReenableHourParameter()
		{
			return int.MinValue;
		}
		public virtual int GetReenableMinuteParameter()
		{
			return int.MinValue;
		}
		public virtual int GetPWSOutParameter()
		{
			return int.MinValue;
		}

		public virtual eFuses GetFuseParameter()
		{
			return eFuses.FaultFusePWS1;
		}
        public virtual G3.Types.eControlUnitFaultType GetControlUnitFaultTypeParameter()
        {
            return G3.Types.eControlUnitFaultType.PowerModuleFault;
        }
        public virtual eExpansionBoardInputFaultType GetExpansionBoardInputFaultTypeParameter()
        {
            return eExpansionBoardInputFaultType.None;
        }

        /// <summary>
        /// Returns a new default TechnicalNumber on each call.
        /// </summary>
        public virtual TechnicalNumber GetTechnicalNumberParameter()
        {
            return new TechnicalNumber();
        }

        public virtual int GetDisplayUnitParameter()
        {
            return int.MinValue;
        }
        public virtual eDUFaultType GetDisplayUnitFaultTypeParameter()
        {
            return eDUFaultType.MainTaskFailure;
        }
        public virtual int GetExternalFaultNumberParameter()
        {
            return int.MinValue;
        }
        

        #endregion
        #region IMessage Members


        public virtual int GetExpansionBoardParameter()
        {
            return int.MinValue;
        }

        public virtual eOutputTypeFlags GetDeviceTypeFlagsParameter()
        {
            return eOutputTypeFlags.OutputDisabled;
        }

        public virtual eNMASTExpansionBoardFaultType GetNMASTExpansionBoardFaultTypeParameter()
        {
            return eNMASTExpansionBoardFaultType.None;
        }

        #endregion

        #region IMessage Members

        public virtual int GetFanControlParameter()
        {
            return int.MinValue;
        }

        #endregion

        #region IMessage Members


        public virtual eAlarmState GetAlarmStateParameter()
        {
            return eAlarmState.AlarmModeIAL;
        }
        public virtual eAlarmSource GetAlarmSourceParameter()
        {
            return eAlarmSource.Zone;
        }


        public virtual int GetAlgorithmParameter()
        {
            return int.MinValue;
        }

        public virtual eOutputType GetDeviceTypeParameter()
        {
            return eOutputType.Super;
        }
        public virtual int GetInterlockingInputIsActiveParemeter()
        {
            return int.MinValue;
        }

        public virtual int GetInterlockingOutputIsActiveParemeter()
        {
            return int.MinValue;
        }

        public virtual int GetInterlockingInputActivatedHourParemeter()
        {
            return int.MinValue;
        }

        public virtual int GetInterlockingInputActivatedMinuteParemeter()
        {
            return int.MinValue;
        }

        public virtual int GetInterlockingOutputActivatedHourParemeter()
        {
            return int.MinValue;
        }

        public virtual int GetInterlockingOutputActivatedMinuteParemeter()
        {
            return int.MinValue;
        }

        public virtual int GetInterlockingAffectBuzzerParameter()
        {
            return int.MinValue;
        }

        public virtual eIOMatrixBoardFaultType GetIOMatrixBoardFaultTypeParameter()
        {
            return eIOMatrixBoardFaultType.RS232ControllerFailure;
        }

        public virtual int GetKeyCabinetParameter()
        {
            return int.MinValue;
        }

        #endregion
        #region IMessage Members


        public virtual G3.Types.eLoopUnitFaultType GetLoopUnitFaultTypeParameter()
        {
            return G3.Types.eLoopUnitFaultType.PowerModuleFault;
        }

        public virtual eLoopUnitOutputFaultType GetLoopUnitOutputFaultTypeParameter()
        {
            return eLoopUnitOutputFaultType.None;
        }

        #endregion


        #region IMessage Members


        public virtual int GetFromSCIParameter()
        {
            return int.MinValue;
        }

        public virtual int GetToSCIParameter()
        {
            return int.MinValue;
        }

        public virtual int GetFromTechnicalAddressParameter()
        {
            return int.MinValue;
        }

        public virtual int GetToTechnicalAddressParameter()
        {
            return int.MinValue;
        }

        public virtual int GetFromControlUnitParameter()
        {
            return int.MinValue;
        }

        public virtual int GetToControlUnitParameter()
        {
            return int.MinValue;
        }

        #endregion

        #region IMessage Members


        public virtual G3.Types.eLoopFaultType GetLoopFaultTypeParameter()
        {
            return G3.Types.eLoopFaultType.Configuration;
        }
        public virtual G3.Types.eTwoAlarmPointsLoopUnitFaultType GetTwoAlarmPointsLoopUnitFaultTypeParameter()
        {
            return G3.Types.eTwoAlarmPointsLoopUnitFaultType.PowerModuleFault;
        }


        #endregion

        #region IMessage Members


        public virtual int GetOutputCardParameter()
        {
            return int.MinValue;
        }

        #endregion


        #region IMessage Members


        public virtual eRestartCause GetRestartCauseParameter()
        {
            return eRestartCause.RestartFromUSART;
        }

        /// <summary>
        /// Returns 0 rather than int.MinValue, as GetIdParameter and the loop current and
        /// resistance getters also do.
        /// </summary>
        public virtual uint GetRestartAddressParameter()
        {
            return 0;
        }

        public virtual int GetRS232FaultStatusParameter()
        {
            return int.MinValue;
        }

        #endregion



        /// <summary>
        /// Empty string when the message has no text parameter.
        /// </summary>
        public virtual string GetMessageStringParameter()
        {
            return string.Empty;
        }

        #region IMessage Members


        public virtual int GetRemoteControlUnitParameter()
        {
            return int.MinValue;
        }
        #endregion

        public virtual int GetChannelParameter()
        {
            return int.MinValue;
        }

        public virtual int GetMajorVersionParameter()
        {
            return int.MinValue;
        }

        public virtual int GetMinorVersionParameter()
        {
            return int.MinValue;
        }

        public virtual int GetSubVersionParameter()
        {
            return int.MinValue;
        }

        public virtual int GetSpecialVersionParameter()
        {
            return int.MinValue;
        }


        public virtual bool GetIsG3OrUnitedParameter()
        {
            return false;
        }

        public virtual int GetSSDChecksumParameter()
        {
            return int.MinValue;
        }

        #region IMessage Members


        /// <summary>
        /// Flag getters default to false for messages that do not carry the flag.
        /// </summary>
        public virtual bool GetAllSucceededFlag()
		{
			return false;
		}

		#endregion

	    public virtual FaultState GetFaultStateParameter()
	    {
	        return FaultState.NoFault;
	    }

	    public virtual ushort GetIdParameter()
	    {
	        return 0;
	    }

	    public virtual int GetUnitTypeParameter()
	    {
	        return int.MinValue;
	    }

	    public virtual int GetSCINumberParameter()
	    {
	        return int.MinValue;
	    }

	    public virtual int GetParentParameter()
	    {
	        return int.MinValue;
	    }

	    public virtual int GetStatusParameter()
	    {
	        return int.MinValue;
	    }

        /// <summary>
        /// Synchronised messages are reported as not logged by the fire alarm; NoAlarmInZoneMessage
        /// overrides this to false in every case.
        /// </summary>
        public virtual bool IsLoggedByFireAlarm => !IsSynchronised;

	    public virtual bool GetActiveFlag()
	    {
	        return false;
	    }
	    public virtual bool GetSmokeOnlyFlag()
	    {
	        return false;
	    }

	    public virtual bool GetDirtyByAgeFlag()
	    {
	        return false;
	    }

        #region IMessage Members


        /// <summary>
        /// Returns null, not an empty array, when the message carries no reply data.
        /// </summary>
        public virtual byte[] GetReplyData()
        {
            return null;
        }

        #endregion


        public virtual int GetLoopCurrentParameter()
        {
            return 0;
        }

        public virtual int GetLoopResistanceParameter()
        {
            return 0;
        }

        /// <summary>
        /// The subloop index is not used here, and 0 is returned for any value.
        /// </summary>
        public virtual int GetSubLoopCurrentParameter(int subloop)
        {
            return 0;
        }

        public virtual int GetSubLoopResistanceParameter(int subloop)
        {
            return 0;
        }

        

    }
}
