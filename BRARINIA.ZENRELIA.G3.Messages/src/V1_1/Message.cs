/*
 * Base class for one binary message and its header. The header holds a length byte whose bit 7 is
 * the sequence bit, a 16-bit id, an origin byte whose bit 7 marks synchronisation, and six time
 * bytes with the year stored as an offset from 2000. A message is built either from fields for
 * sending or from a ByteArrayReader when received; subclasses read their payload after the base
 * constructor and write it by extending Put. GetData frames these bytes, pads the length to an odd
 * count and appends a CRC16.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    [Serializable]
    public class Message : IMessage
    {
        public const byte OriginMaxEBL8000= 29;
        public const byte OriginWin = 99;
        public const byte OriginWeb = 98;
        public const byte OriginOther = 97;
        /// <summary>
        /// Origin used by the Message(ushort) constructor; being static, setting it affects every
        /// message created afterwards in the process.
        /// </summary>
        public static byte OriginWhenSending = OriginWin;

        public static string OriginStringEBL = "EBL512 G3";
        public static string OriginStringWin = "Win512 G3";
        public static string OriginStringWeb = "Web512 G3";
        public static string OriginStringOther = "Unknown Origin";
        [Description("The Id of the message.")]
        [Category("Obsolete")]
        [Browsable(true)]
        private byte _SequenceNumber;
        /// <summary>
        /// Set from a received length byte or by GetData; counts the bytes after the id word,
        /// padding included, and leaves out the CRC.
        /// </summary>
        private byte _Length;
        /// <summary>
        /// Low 7 bits are the origin id and bit 7 is the synchronised flag.
        /// </summary>
        private byte _Origin;
        /// <summary>
        /// Raw time parts as received or assigned, with _Year holding the year minus 2000; nothing
        /// checks them on input, so TimeStamp validates them when read.
        /// </summary>
        private byte _Year, _Month, _Day, _Hour, _Minute, _Second;

        #region IMessage(Pseudo) Implementation

        /// <summary>
        /// Message id; the subclasses shown pass a fixed id such as 1204, 1205 or 9907 through
        /// their constructors.
        /// </summary>
        protected ushort _MessageId;
        [Description("The Id of the message.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public ushort ExtendedId { get { return _MessageId; } }

        /// <summary>
        /// Only bit 0 reaches the frame: GetData shifts the value into bit 7 of the length byte and
        /// the byte cast drops higher bits, so 2 is sent as 0.
        /// </summary>
        [Description("Sequence number. This number toggles between 0 and 1 for every successfully sent message.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public byte SequenceNumber
        {
            get { return _SequenceNumber; }
            set { _SequenceNumber = value; }
        }

        [Description("The length of the message.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public byte Length { get { return _Length; } }

        [Description("The origin of the message as a string.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public string OriginString
        {
            get {
                // Ids 0 to 29 map to the EBL string, 99 to Win and 98 to Web; every other id, 97
                // included, gives the unknown string.
                if (OriginId <= OriginMaxEBL8000)
                    return OriginStringEBL;
                else if (OriginId == OriginWin)
                    return OriginStringWin;
                else if(OriginId==OriginWeb)
                    return OriginStringWeb;
                else
                    return OriginStringOther;
            }
        }

        [Description("The origin of the message as an id.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public int OriginId
        {
            // Example: a stored origin of 133 (0x85) gives id 5, and IsSynchronised reports true.
            get { return ((int)_Origin)&127; }
            set
            {
                // Clears the id bits while keeping the sync bit, then stores the new id's low 7
                // bits, so an id of 130 is stored as 2.
                _Origin &= 128;
                _Origin |= (byte)(value & 127);
            }
        }

        [Description("If true, the message is due to a synchronisation.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public bool IsSynchronised
        {
            get { return ((int)_Origin & 128)==128; }
        }

        [Description("The timestamp of the message.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public DateTime TimeStamp
        {
            get {

                // Parts that form no valid date, such as the all-zero fields of the parameterless
                // constructor, make the DateTime constructor throw. The catch then returns the
                // current local time, so a bad stamp is never reported as an error.
                try
                {
                    var m = new DateTime(Year, Month, Day, Hour, Minute, Second);
                    return m;
                }
                catch { return DateTime.Now; }
            }
        }

 
        [Description("The type of message.")]
        [Category("Basic Message Info")]
        [Browsable(true)]
        public string TypeOfMessage
        {
            get { return this.GetType().Name; }
        }

         #endregion

        #region Internals


        [Browsable(false)]
        public int Year { get { return _Year + 2000; } }
        [Browsable(false)]
        public byte Month { get { return _Month; } }
        [Browsable(false)]
        public byte Day { get { return _Day; } }
        [Browsable(false)]
        public byte Hour { get { return _Hour; } }
        [Browsable(false)]
        public byte Minute { get { return _Minute; } }
        [Browsable(false)]
        public byte Second { get { return _Second; } }
        #endregion

        private static StringConverter _StringConverter;
        public static StringConverter EBLStringConverter
        {
            get { return _StringConverter; }
            set { _StringConverter = value; }
        }

        /// <summary>
        /// Each part is cast to a byte, so the year must lie between 2000 and 2255 to survive the
        /// round trip through Year.
        /// </summary>
        public void AssignTimeStamp(System.DateTime dt)
        {
            this._Year = (byte)(dt.Year - 2000);
            this._Month = (byte)(dt.Month);
            this._Day = (byte)(dt.Day);
            this._Hour = (byte)(dt.Hour);
            this._Minute = (byte)(dt.Minute);
            this._Second = (byte)(dt.Second);
        }

        /// <summary>
        /// Goes through TimeStamp so that adding the second rolls minutes, hours and days over; if
        /// the stored parts are invalid, the result is the current time plus one second.
        /// </summary>
        public void IncSecond()
        {
            var m = TimeStamp + new TimeSpan(0,0,1);
            AssignTimeStamp(m);
        }

        public Message()
        {}

        /// <summary>
        /// The origin must stay below 128, since the sync flag is added as 128 into bit 7.
        /// </summary>
        public Message(byte origin, ushort theMessageId, DateTime dt, bool isSyncMessage)                
        {
            this._Origin = origin;
            if (isSyncMessage)
            {
                this._Origin += 128;
            }
            this._MessageId = theMessageId;
            this._Year = (byte)(dt.Year - 2000);
            this._Month=(byte)(dt.Month);
            this._Day=(byte)(dt.Day);
            this._Hour=(byte)(dt.Hour);
            this._Minute=(byte)(dt.Minute);
            this._Second=(byte)(dt.Second);
        }

        /// <summary>
        /// Stamps the message with the current local time and the static OriginWhenSending, for
        /// messages created for sending.
        /// </summary>
        public Message(ushort theMessageId)        
        {
            this._Origin = OriginWhenSending;
            this._MessageId = theMessageId;
            this._Year=(byte)(DateTime.Now.Year-2000);
            this._Month=(byte)(DateTime.Now.Month);
            this._Day=(byte)(DateTime.Now.Day);
            this._Hour=(byte)(DateTime.Now.Hour);
            this._Minute=(byte)(DateTime.Now.Minute);
            this._Second=(byte)(DateTime.Now.Second);
        }

        /// <summary>
        /// Reads the header in the order GetData writes it, splitting the length byte into its low
        /// 7 bits and the sequence bit. The reader is left at the first payload byte for subclass
        /// constructors; the CRC is neither read nor checked here.
        /// </summary>
        public Message(ByteArrayReader theData)         
        {
            byte L=theData.NextByte();
            this._Length=(byte)(L & 0x7f);
            this._SequenceNumber=(byte)(L >> 7);
            this._MessageId=theData.NextWord();
            this._Origin=theData.NextByte();
            this._Year=theData.NextByte();
            this._Month=theData.NextByte();
            this._Day=theData.NextByte();
            this._Hour=theData.NextByte();
            this._Minute=theData.NextByte();
            this._Second=theData.NextByte();
        }

        /// <summary>
        /// Writes origin and time; the timestamp read or assigned earlier is sent as it is, and only
        /// one never set (as from the parameterless constructor) is sent as the current time.
        /// </summary>
        protected virtual void Put(ExpandableByteArrayWriter B)
        {
            // Subclasses call base.Put first, so origin and time always precede their payload, in
            // the same order their reading constructors consume bytes.
            B.NextByte=this._Origin;
            AssignTimeStamp(TimeStamp);
            B.NextByte=this._Year;
            B.NextByte=this._Month;
            B.NextByte=this._Day;
            B.NextByte=this._Hour;
            B.NextByte=this._Minute;
            B.NextByte=this._Second;
        }
        
        public byte[] GetData() 
        {
            ExpandableByteArrayWriter B=new ExpandableByteArrayWriter();
            B.NextByte=0; //Fill in length
            B.NextWord=ExtendedId;
            Put(B);
            // Counts what follows the length byte and id word: the base header alone gives 7, and
            // one payload byte gives 8.
            _Length=(byte)(B.Length-3);
            // An even count gets a zero pad byte so the length is always odd: 8 becomes 9, while 7
            // stays.
            if (_Length%2==0)
            {
                B.NextByte=(byte)0;//Fill in padding byte
                _Length++;
            }
            byte[] res=B.Data;
            // The length byte must be final before the CRC, because the CRC over _Length+3 bytes
            // covers the length byte, the id word and all counted bytes. The length must fit in 7
            // bits since bit 7 carries the sequence number.
            res[0]=(byte)(_Length | (_SequenceNumber << 7));

            ushort crc=Common.Tools.Tools.CRC16(res,0,_Length+3);
            B.NextWord=crc;
            // The first byte is set again on the array taken after the CRC word, so the result
            // carries the length byte however Data hands out its buffer.
            res=B.Data;
            res[0]=(byte)(_Length | (_SequenceNumber << 7));
            return res;
        }

       protected virtual string BuildString()
       {
           // A subclass can override this to write its own columns into the 129-character line
           // with BuildStringHelper.
           return BuildStringHelper.InitString(this);
        }

        public string GetString() 
        {
            return BuildString();
        }

        /// <summary>
        /// One static switch for all messages: true makes ToString show the header and hex bytes,
        /// false the header and event text.
        /// </summary>
        public static bool Raw { get; set; } = false;

        /// <summary>
        /// An exception from EventDescription is written to Trace and leaves the description empty,
        /// so ToString does not throw on it.
        /// </summary>
        public virtual string FriendlyToString()
        {
            string result=String.Empty;
            try
            {
                result=this.EventDescription;
            }
            catch(Exception E)
            {
                Trace.WriteLine("Exception in "+ GetType() +".EventDescription");
                Trace.WriteLine(E.StackTrace);
            }
            return String.Format("{0} {1} {2:000} {3:0000} {4:00} ",TimeStamp, OriginString, OriginId, ExtendedId, Length)+result;
            
        }
        public virtual string ToRawString()
        {
            // GetData runs first, so the Length printed below is freshly computed with any
            // padding, and the dump ends with the CRC word.
            byte[] D=GetData();
            StringBuilder S=new StringBuilder();
            S.Append(String.Format("{0} {1} {2:000} {3:0000} {4:00} ",TimeStamp,  OriginString, OriginId, ExtendedId, Length));
            foreach (byte B in D)
            {
                // Each byte as two upper-case hex digits and a space, so 10 becomes 0A.
                S.Append(B.ToString("X").PadLeft(2,'0'));
                S.Append(' ');
            }
            return S.ToString();
        }

        public override string ToString()
        {
            // A subclass that overrides ToString, as OutputBufferFullMessage does, bypasses this
            // switch.
            return (Raw) ? ToRawString() : FriendlyToString();
        }

        #region Basic
        /// <summary>
        /// Defaults to the raw hex form until a subclass supplies formatted text.
        /// </summary>
        public virtual string EventDescription { get { return ToRawString(); } }
        public IDeviation CreateDeviation(IMsgDevBridge Bridge)
        { return Bridge.CreateDeviation(this); }
        /// <summary>
        /// User, UserDescription and GetEventLogRecord throw NotImplementedException here, so
        /// callers must not rely on them for this class.
        /// </summary>
        public byte User { get { throw new NotImplementedException(); } }

        public string UserDescription { get { throw new NotImplementedException(); } }

        public EventLogRecord GetEventLogRecord()
        { throw new NotImplementedException(); }

        #endregion
        #region ControlUnitNumber
        /// <summary>
        /// Parameter getters return int.MinValue for numbers, or a fixed enum member, false, 0, an
        /// empty string or a new TechnicalNumber. A subclass overrides the getters for the fields
        /// it carries, as TimeChannelMessage does for its channel.
        /// </summary>
        public virtual int GetControlUnitParameter() { return int.MinValue; }
        #endregion
        #region TechnicalLoopNumber
        public virtual int GetLoopParameter() { return int.MinValue; }
        public virtual int GetZoneParameter() { return int.MinValue; }
        public virtual int GetAddressParameter() { return int.MinValue; }
        #endregion
        #region Input
        public virtual int GetInputParameter() { return int.MinValue; }
        #endregion
        #region Output
        public virtual int GetOutputParameter() { return int.MinValue; }
        #endregion
        #region Area
        public virtual int GetAreaParameter() { return int.MinValue; }
        #endregion
        #region Point
        public virtual int GetPointParameter() { return int.MinValue; }
        #endregion
        #region TimeChannel
        public virtual int GetTimeChannelParameter() { return int.MinValue; }
        #endregion
        #region DisableReason
        /// <summary>
        /// Unlike int.MinValue, these enum defaults are ordinary members, so the value alone does
        /// not show whether the message carries the field.
        /// </summary>
        public virtual eDisableReason GetDisableReasonParameter() { return eDisableReason.NoReason; }
        #endregion
        #region UseTimedReenable
        public virtual bool GetUseTimedReenableParameter() { return false; }
        #endregion
        #region ReenableHour
        public virtual int GetReenableHourParameter() { return int.MinValue; }
        #endregion
        #region ReenableMinute
        public virtual int GetReenableMinuteParameter() { return int.MinValue; }
        #endregion
        #region PWSOut
        public virtual int GetPWSOutParameter() { return int.MinValue; }
        #endregion
        #region Fuse
        public virtual eFuses GetFuseParameter() { return eFuses.AlarmDevicesOutput; }
        #endregion
        #region ControlUnitFaultType
        public virtual G3.Types.eControlUnitFaultType GetControlUnitFaultTypeParameter() { return G3.Types.eControlUnitFaultType.LoopNotsOK; }
        #endregion
        #region ExpansionBoardInputFaultType
        public virtual eExpansionBoardInputFaultType GetExpansionBoardInputFaultTypeParameter() { return eExpansionBoardInputFaultType.NMASTConfirmationFailed; }
        #endregion
        #region TechnicalNumber
        public virtual TechnicalNumber GetTechnicalNumberParameter() { return new TechnicalNumber(); }
        #endregion
        #region DisplayUnit
        public virtual int GetDisplayUnitParameter() { return int.MinValue; }
        #endregion
        #region DisplayUnitFaultType
        public virtual eDUFaultType GetDisplayUnitFaultTypeParameter() { return eDUFaultType.DUNotOK; }
        #endregion
        #region ExternalFaultNumber
        public virtual int GetExternalFaultNumberParameter() { return int.MinValue; }
        #endregion
        #region ExpansionBoard
        public virtual int GetExpansionBoardParameter() { return int.MinValue; }
        #endregion
        #region DeviceTypeFlags
        public virtual eOutputTypeFlags GetDeviceTypeFlagsParameter() { return eOutputTypeFlags.AlarmDevice; }
        #endregion
        #region NMASTExpansionBoardFaultType
        public virtual eNMASTExpansionBoardFaultType GetNMASTExpansionBoardFaultTypeParameter() { return eNMASTExpansionBoardFaultType.NMASTConfirmationFailed; }
        #endregion
        #region FanControl
        public virtual int GetFanControlParameter() { return int.MinValue; }
        #endregion
        #region AlarmState
        public virtual eAlarmState GetAlarmStateParameter() { return eAlarmState.AlarmState3; }
        #endregion
        #region AlarmSource
        public virtual eAlarmSource GetAlarmSourceParameter() { return eAlarmSource.Smoke; }
        #endregion
        #region Algorithm
        public virtual int GetAlgorithmParameter() { return int.MinValue; }
        #endregion
        #region DeviceType
        public virtual eOutputType GetDeviceTypeParameter() { return eOutputType.ALAS; }
        #endregion
        #region interlockingInputIsActive
        public virtual int GetInterlockingInputIsActiveParemeter() { return int.MinValue; }
        #endregion
        #region interlockingOutputIsActive
        public virtual int GetInterlockingOutputIsActiveParemeter() { return int.MinValue; }
        #endregion
        #region interlockingInputActivatedHour
        public virtual int GetInterlockingInputActivatedHourParemeter() { return int.MinValue; }
        #endregion
        #region interlockingInputActivatedMinute
        public virtual int GetInterlockingInputActivatedMinuteParemeter() { return int.MinValue; }
        #endregion
        #region interlockingOutputActivatedHour
        public virtual int GetInterlockingOutputActivatedHourParemeter() { return int.MinValue; }
        #endregion
        #region interlockingOutputActivatedMinute
        public virtual int GetInterlockingOutputActivatedMinuteParemeter() { return int.MinValue; }
        #endregion
        #region interlockingAffectBuzzer
        public virtual int GetInterlockingAffectBuzzerParameter() { return int.MinValue; }
        #endregion
        #region KeyCabinet
        public virtual int GetKeyCabinetParameter() { return int.MinValue; }
        #endregion
        #region LoopUnitFaultType
        public virtual G3.Types.eLoopUnitFaultType GetLoopUnitFaultTypeParameter() { return G3.Types.eLoopUnitFaultType.SCINumberIllegal; }
        #endregion
        #region FromSCI
        public virtual int GetFromSCIParameter() { return int.MinValue; }
        #endregion
        #region ToSCI
        public virtual int GetToSCIParameter() { return int.MinValue; }
        #endregion
        #region LoopFaultType
        public virtual G3.Types.eLoopFaultType GetLoopFaultTypeParameter() {return G3.Types.eLoopFaultType.NoResponseFromLoopUnit; }
        #endregion
        #region OutputCard
        public virtual int GetOutputCardParameter() { return int.MinValue; }
        #endregion
        #region IOMatrixBoardFaultType
        public virtual eIOMatrixBoardFaultType GetIOMatrixBoardFaultTypeParameter() { return eIOMatrixBoardFaultType.AMCONotOK; }
        #endregion
        #region RestartCause
        public virtual eRestartCause GetRestartCauseParameter() { return eRestartCause.Restart; }
        #endregion
        #region RestartAddress
        public virtual uint GetRestartAddressParameter() { return 0; }
        #endregion
        #region RS232FaultStatus
        public virtual int GetRS232FaultStatusParameter() { return int.MinValue; }
        #endregion
        #region MessageString
        public virtual string GetMessageStringParameter() { return String.Empty; }
        #endregion
        #region RemoteControlUnit
        public virtual int GetRemoteControlUnitParameter() { return int.MinValue; }
        #endregion
        #region Channel
        public virtual int GetChannelParameter() { return int.MinValue; }
        #endregion
        #region MajorVersion
        public virtual int GetMajorVersionParameter() { return int.MinValue; }
        #endregion
        #region MinorVersion
        public virtual int GetMinorVersionParameter() { return int.MinValue; }
        #endregion
        #region SubVersion  
        public virtual int GetSubVersionParameter() { return int.MinValue; }
        #endregion
        #region SpecialVersion
        public virtual int GetSpecialVersionParameter() { return int.MinValue; }
        #endregion
        #region IsG3orUnitedParameter
        public virtual bool GetIsG3OrUnitedParameter() { return false; }
        #endregion
        #region Checksum
        public virtual int GetSSDChecksumParameter() { return int.MinValue; }
        #endregion
        #region Zone2
        public virtual int GetZone2Parameter() { return int.MinValue; }
        #endregion
        #region Address2
        public virtual int GetAddress2Parameter() { return int.MinValue; }
        #endregion
        #region TwoAlarmPointsLoopUnitFaultType
        public virtual G3.Types.eTwoAlarmPointsLoopUnitFaultType GetTwoAlarmPointsLoopUnitFaultTypeParameter() { return G3.Types.eTwoAlarmPointsLoopUnitFaultType.SmokeFaultLoopNmbrAlarmPointOne; }
        #endregion
        #region GetAllSucceededFlag
        /// <summary>
        /// Not virtual, so a call through a Message reference always gets false.
        /// </summary>
        public bool GetAllSucceededFlag() { return false; }
        #endregion
        #region GetFaultState
        public virtual FaultState GetFaultStateParameter() { return FaultState.FaultActivated; }
        #endregion
        #region GetId
        public virtual ushort GetIdParameter() { return 0; }
        #endregion
        #region UnitType
        public virtual int GetUnitTypeParameter() { return int.MinValue; }
        #endregion
        #region SCINumber
        public virtual int GetSCINumberParameter() { return int.MinValue; }
        #endregion
        #region GetStatus
        public virtual int GetStatusParameter() { return int.MinValue; }
        #endregion

        #region IsLoggedByFireAlarm
        /// <summary>
        /// Fixed false for calls through a Message reference.
        /// </summary>
        public bool IsLoggedByFireAlarm => false;
        #endregion

        public eLoopUnitOutputFaultType GetLoopUnitOutputFaultTypeParameter() { return eLoopUnitOutputFaultType.Overcurrent; }

        /// <summary>
        /// GetActiveFlag throws NotImplementedException; GetSmokeOnlyFlag and GetDirtyByAgeFlag
        /// also throw here but are virtual, so a subclass can supply them.
        /// </summary>
        public bool GetActiveFlag() { throw new NotImplementedException(); }

        public virtual bool GetSmokeOnlyFlag() { throw new NotImplementedException(); }

        public virtual bool GetDirtyByAgeFlag() { throw new NotImplementedException(); }
        /// <summary>
        /// Returns a fixed text, not bytes; ToRawString gives the hex dump.
        /// </summary>
        public string HexData { get { return "Not implemented"; } }

        public byte[] GetReplyData()
        {
            throw new NotImplementedException();
        }

        public int GetSubLoopParameter()
        {
            throw new NotImplementedException();
        }

        #region GetFromTechnicalAddressParameter
        /// <summary>
        /// These getters throw NotImplementedException instead of returning int.MinValue, so
        /// callers have to know the message type before calling them.
        /// </summary>
        public int GetFromTechnicalAddressParameter() { throw new NotImplementedException(); }
        #endregion
        #region GetToTechnicalAddressParameter
        public int GetToTechnicalAddressParameter() { throw new NotImplementedException(); }
        #endregion
        #region GetLoopCurrentParameter
        public int GetLoopCurrentParameter() { throw new NotImplementedException(); }
        #endregion
        #region GetLoopResistanceParameter
        public int GetLoopResistanceParameter() { throw new NotImplementedException(); }
        #endregion
        #region GetSubLoopCurrentParameter
        public int GetSubLoopCurrentParameter(int subloop) { throw new NotImplementedException(); }
        #endregion
        #region GetSubLoopResistanceParameter
        public int GetSubLoopResistanceParameter(int subloop) { throw new NotImplementedException(); }
        #endregion
        #region GetFromControlUnitParameter
        public int GetFromControlUnitParameter() { return int.MinValue; }
        #endregion
        #region ToControlUnit
        public int GetToControlUnitParameter() { return int.MinValue; }
        #endregion
    }
}
