/*
 * Turns received byte frames into message objects and builds outgoing request messages for a
 * communication layer that works through IMessageFactory. Incoming bytes are read as ASCII and
 * handed to MessageParser, and any parse error becomes a null result; raw text can instead be
 * wrapped whole in a StringMessage. The Is methods classify a received message by its runtime
 * type, and the matching Get accessors cast it and read one field, so a caller tests with the Is
 * method before using the accessor. The Create methods build a new request object from the control
 * unit, loop, zone or address values passed in.
 */
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.Types;
using Poll = BRARINIA.ZENRELIA.G3.Messages.Poll;

namespace BRARINIA.ZENRELIA.MonitoringSystem.Messages
{
    /// <summary>
    /// Extends the G3 message factory and implements IMessageFactory; the members here keep no
    /// fields of their own, and each call works only from its arguments.
    /// </summary>
    public class MessageFactory : BRARINIA.ZENRELIA.G3.Messages.MessageFactory, IMessageFactory
    {
        #region IMessageFactory Members

        /// <summary>
        /// ASCII decoding turns any byte above 127 into '?' before parsing. Returns the parsed
        /// message, or null whenever MessageParser throws for any reason, so callers must handle a
        /// null result instead of catching an exception.
        /// </summary>
        public IMessage CreateMessage(byte[] MessageData)
        {
            string s = System.Text.Encoding.ASCII.GetString(MessageData);

            // Every received frame is written to the trace output as text before parsing is
            // attempted.
            System.Diagnostics.Trace.WriteLine(s);
            if (s.Contains("NM101"))
            {
                System.Diagnostics.Trace.WriteLine(s);
            }

            try
            {
                return MessageParser.Parse(s);
            }
            catch (System.Exception)
            {
                // Message type unknown
                return null;
            }
        }

        /// <summary>
        /// Skips parsing entirely: the decoded text is kept as it is in a StringMessage, whose
        /// BuildString returns that same text, so the frame can be inspected or resent without
        /// knowing its type. An empty array yields a message holding an empty string.
        /// </summary>
        public IMessage CreateStringMessage(byte[] MessageData)
        {
            string s = System.Text.Encoding.ASCII.GetString(MessageData);

            return new StringMessage(s);
        }

        public IMessage CreateMessageNoCheck(byte[] MessageData)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Poll is the one type IsRealMessage rejects, which lets a caller tell polls apart from
        /// every other message.
        /// </summary>
        public IMessage CreatePollMessage()
        {
            return new Poll();
        }

        /// <summary>
        /// True for any message that is not a Poll; because the test uses is, types derived from
        /// Poll also count as not real.
        /// </summary>
        public bool IsRealMessage(IMessage M)
        {
            return !(M is Poll);
        }

        public bool IsWhoAreYouReply(IMessage M)
        {
            return M is WhoAreYouReply;
        }

        public bool IsSignOnReply(IMessage M)
        {
            return M is SignOnReply;
        }

        public bool IsLoginReply(IMessage M)
        {
            return M is LoginReply;
        }

        public bool IsLogoutReply(IMessage M)
        {
            return M is LogoutReply;
        }

        public bool IsSystemInformationReply(IMessage M)
        {
            return M is SystemInformationReply;
        }

        /// <summary>
        /// Reads the ControlUnit byte of any ControlUnitMessage, subclasses included; any other
        /// message, or null, raises InvalidCastException rather than returning a default value.
        /// </summary>
        public byte GetControlUnitParameter(IMessage M)
        {
            if (M is ControlUnitMessage)
            {
                return ((ControlUnitMessage)M).ControlUnit;
            }
            else
            {
                throw new System.InvalidCastException("Parameter M is not a control unit message.");
            }
        }
        
        /// <summary>
        /// Returns false only for CRC16FaultMessage and CommunicationFault, and their subclasses;
        /// every other message yields true, and so does null, since neither is test matches it.
        /// </summary>
        public bool ShouldPollImmediatelyAfterMessage(IMessage M)
        {
            return !((M is CRC16FaultMessage) || (M is CommunicationFault));
        }
        
        public IMessage CreateNoReplyMessage()
        {
            return new NoReplyMessage();
        }

        /// <summary>
        /// CommunicationFault is also one of the two types for which
        /// ShouldPollImmediatelyAfterMessage answers false.
        /// </summary>
        public IMessage CreateCommunicationFaultMessage()
        {
            return new CommunicationFault();
        }
        
        public IMessage CreateWhoAreYouRequest()
        {
            return new WhoAreYouRequest();
        }

        /// <summary>
        /// The control unit number goes into the request as given; no range check happens in this
        /// factory.
        /// </summary>
        public IMessage CreateSignOnRequest(byte CU)
        {
            return new SignOnCommand(CU);
        }
        
        /// <summary>
        /// The password is passed as an unsigned integer straight into LoginCommand, with no
        /// formatting or checking in this method.
        /// </summary>
        public IMessage CreateLoginRequest(byte CU, uint Pwd)
        {
            return new LoginCommand(CU, Pwd);
        }
        
        public IMessage CreateLogoutRequest(byte CU)
        {
            return new LogoutCommand(CU);
        }

        /// <summary>
        /// Closing the communication is expressed as a QuitRequest, whose string carries the QUIT
        /// event.
        /// </summary>
        public IMessage CreateCloseCommunicationRequest()
        {
            return new QuitRequest();
        }
        
        public IMessage CreateSystemInformationRequest(byte CU)
        {
            return new SystemInformationRequest(CU);
        }
        
        /// <summary>
        /// Only this zone-and-address overload builds a message: it uses the parameterless
        /// constructor and then sets Zone and Address, so any other fields keep the defaults of
        /// AlarmPointFireMessage.
        /// </summary>
        public IMessage CreateFireAlarmMessage(ushort Zone, byte Address)
        {
            AlarmPointFireMessage Result;

            Result = new AlarmPointFireMessage();
            Result.Zone = Zone;
            Result.Address = Address;
            return Result;
        }
        
        public IMessage CreateFireAlarmMessage(byte Building, byte PBSM, byte Floor, ushort Region, ushort Number)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateDisableAlarmPointRequest(ushort Zone, byte Address)
        {
            throw new System.NotImplementedException();
        }

        public IMessage CreateDisableAlarmPointRequest(byte Building, byte PBSM, byte Floor, ushort Region, ushort Number)
        {
            throw new System.NotImplementedException();
        }

        public IMessage CreateEnableAlarmPointRequest(ushort Zone, byte Address)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateEnableAlarmPointRequest(byte Building, byte PBSM, byte Floor, ushort Region, ushort Number)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreatePrepareCheckLoopRequest(byte CU, byte L)
        {
            // Not implemented
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateCheckLoopRequest(byte CU, byte L, CheckLoopUnitsData Data)
        {
            // Not implemented
            throw new System.NotImplementedException();
        }
        
        public bool IsLoopBlockedMessage(IMessage M)
        {
            return M is LoopBlockedMessage;
        }
        
        /// <summary>
        /// The direct cast throws InvalidCastException for any other message type, so call
        /// IsLoopBlockedMessage first; a null M passes the cast and then throws
        /// NullReferenceException when ControlUnit is read. The loop accessor below behaves the
        /// same way.
        /// </summary>
        public byte GetControlUnitFromLoopBlockedMessage(IMessage M)
        {
            LoopBlockedMessage Message = (LoopBlockedMessage)M;
            
            return Message.ControlUnit;
        }
        
        public byte GetLoopFromLoopBlockedMessage(IMessage M)
        {
            LoopBlockedMessage Message = (LoopBlockedMessage)M;

            return Message.Loop;
        }
        
        public bool IsCheckLoopReply(IMessage M)
        {
            return M is CheckLoopReply;
        }

        /// <summary>
        /// Same pattern for CheckLoopReply: the cast fails for other types, so check
        /// IsCheckLoopReply first. The sequence number, status and data accessors further down read
        /// fields of the same reply object.
        /// </summary>
        public byte GetControlUnitFromCheckLoopReply(IMessage M)
        {
            CheckLoopReply Message = (CheckLoopReply)M;
            
            return Message.ControlUnit;
        }
        
        public byte GetLoopFromCheckLoopReply(IMessage M)
        {
            CheckLoopReply Message = (CheckLoopReply)M;

            return Message.Loop;
        }

        public IMessage CreateDisableInterlockingRequest(ushort Area, byte Point)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateDisableInterlockingRequest(byte Type, byte Building, byte PBSM, byte Floor, ushort Region)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateEnableInterlockingRequest(ushort Area, byte Point)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateEnableInterlockingRequest(byte Type, byte Building, byte PBSM, byte Floor, ushort Region)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateActivateInterlockingOutputRequest(byte Type, byte Building, byte PBSM, byte Floor, ushort Region)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateDeActivateInterlockingOutputRequest(byte Type, byte Building, byte PBSM, byte Floor, ushort Region)
        {
            throw new System.NotImplementedException();
        }
        
        /// <summary>
        /// This two-argument overload is the one that returns a real CheckLoopRequest for a control
        /// unit and loop number.
        /// </summary>
        public IMessage CreateCheckLoopRequest(byte CU, byte L)
        {
            return new CheckLoopRequest(CU, L);
        }
        
        /// <summary>
        /// Enabling a loop is sent as an UnBlockLoopRequest; IsLoopUnBlockedMessage and the
        /// accessors below read the LoopUnBlockedMessage type.
        /// </summary>
        public IMessage CreateEnableLoopRequest(byte CU, byte L)
        {
            return new UnBlockLoopRequest(CU, L);
        }

        public bool IsLoopUnBlockedMessage(IMessage M)
        {
            return M is LoopUnBlockedMessage;
        }
        
        /// <summary>
        /// Cast without a type check, like the loop-blocked accessors: a wrong message type throws
        /// InvalidCastException, and null throws when its field is read.
        /// </summary>
        public byte GetControlUnitFromLoopUnBlockedMessage(IMessage M)
        {
            LoopUnBlockedMessage Message = (LoopUnBlockedMessage)M;
            
            return Message.ControlUnit;
        }
        
        public byte GetLoopFromLoopUnBlockedMessage(IMessage M)
        {
            LoopUnBlockedMessage Message = (LoopUnBlockedMessage)M;
            
            return Message.Loop;
        }

        public byte GetReplySequenceNumberFromCheckLoopReply(IMessage M)
        {
            CheckLoopReply Message = (CheckLoopReply)M;
            
            return Message.ReplySequenceNumber;
        }
        
        /// <summary>
        /// Status comes back as the eCheckLoopReplyStatus value the reply holds, with no
        /// translation in this method.
        /// </summary>
        public eCheckLoopReplyStatus GetStatusFromCheckLoopReply(IMessage M)
        {
            CheckLoopReply Message = (CheckLoopReply)M;
            
            return Message.Status;
        }
        
        /// <summary>
        /// Returns whatever array the reply's Data property gives; no copy is made in this method.
        /// </summary>
        public byte[] GetDataFromCheckLoopReply(IMessage M)
        {
            CheckLoopReply Message = (CheckLoopReply)M;
            
            return Message.Data;
        }

        public IMessage CreateDisableGasPointRequest(byte Building, byte PBSM, byte Floor, ushort Region)
        {
            throw new System.NotImplementedException();
        }

        public IMessage CreateEnableGasPointRequest(byte Building, byte PBSM, byte Floor, ushort Region)
        {
            throw new System.NotImplementedException();
        }
        
        /// <summary>
        /// Only this zone-and-address overload builds a message, a ResetAlarmPointRequest carrying
        /// the two values unchanged.
        /// </summary>
        public IMessage CreateAlarmResetMessage(ushort Zone, byte Address)
        {
            return new ResetAlarmPointRequest(Zone, Address);
        }

        public IMessage CreateAlarmResetMessage(ushort Zone, byte Address, TechnicalNumber tnr)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateAlarmResetMessage(byte Building, byte PBSM, byte Floor, ushort Region, ushort Number)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateTestFireAlarmMessage(ushort Zone, byte Address)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateTestFireAlarmMessage(byte Building, byte PBSM, byte Floor, ushort Region, ushort Number)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateActivateTestGasLeakMessage(byte Building, byte PBSM, byte Floor, ushort Region)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateDeActivateTestGasLeakMessage(byte Building, byte PBSM, byte Floor, ushort Region)
        {
            throw new System.NotImplementedException();
        }

        public IMessage CreateForceActivateOutputRequest(byte ControlUnit, byte Card, byte Address, byte Output, byte DeviceType)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateResetOutputRequest(byte ControlUnit, byte Card, byte Address, byte Output, byte DeviceType)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateEnableOutputRequest(byte ControlUnit, byte Card, byte Address, byte Output)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreateDisableOutputRequest(byte ControlUnit, byte Card, byte Address, byte Output)
        {
            throw new System.NotImplementedException();
        }
        
        public bool IsResetAllAlarmsRequest(IMessage M)
        {
            throw new System.NotImplementedException();
        }
        
        /// <summary>
        /// Builds a RestartControlUnitRequest addressed to the given control unit.
        /// </summary>
        public IMessage CreateRestartControlUnitRequest(byte CU)
        {
            return new RestartControlUnitRequest(CU);
        }
        
        public IMessage CreatePrepareForDownloadToFlashRequest(eMemoryType theSSDMemory)
        {
            throw new System.NotImplementedException();
        }
        
        public IMessage CreatePrepareForDownloadToFlashRequest(byte ControlUnit, eMemoryType theSSDMemory)
        {
            throw new System.NotImplementedException();
        }

        public bool IsReadyForDownloadToFlashReply(IMessage M)
        {
            throw new System.NotImplementedException();
        }

        #endregion // IMessageFactory Members
   }
}
