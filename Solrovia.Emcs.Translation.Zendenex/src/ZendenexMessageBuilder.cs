using System;
using System.Collections.Generic;
using System.Linq;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using System.Threading;
using System.Reflection;
using System.Reflection.Emit;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.Commands.Input;
using Solrovia.Emcs.Translation.Zendenex.Commands.Output;
using Solrovia.Emcs.Translation.Zendenex.Responses;
using Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation;
using Solrovia.Emcs.Translation.Zendenex.Streaming;

namespace Solrovia.Emcs.Translation.Zendenex
{
  /// <summary>
  /// This is the top-level message bulder class.  It is responsible for creating
  /// the correct IZendenexPayload-implementing class for a given payload.
  /// Call the methods ParseRtuMessage() and ParseBaseStationMessage() to
  /// get the Zendenex objects.
  /// </summary>
  public class ZendenexMessageBuilder
  {
    /// <summary>
    /// Signature every cached constructor has: takes the frame data without framing and returns the
    /// built payload.
    /// </summary>
    private delegate IZendenexPayload MessageConstructor(byte[] data);
    /// <summary>
    /// Cache for the generic path, keyed by function code; filled lazily by lookupConstructor from
    /// functionCodeTypeLookupTable.
    /// </summary>
    private readonly Dictionary<ZendenexFunctionCode, MessageConstructor> functionCodeConstructorLookup = new Dictionary<ZendenexFunctionCode, MessageConstructor>();
    /// <summary>
    /// Cache for the special cases, keyed by the concrete type picked from the payload, because one
    /// function code can map to several types.
    /// </summary>
    private readonly Dictionary<Type, MessageConstructor> messageConstructorLookup = new Dictionary<Type, MessageConstructor>();
    /// <summary>
    /// Guards both caches. Readers check for a key under the reader lock; new entries are added
    /// under the writer lock.
    /// </summary>
    private readonly ReaderWriterLock constructorLookupLock = new ReaderWriterLock();
    private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType, null);

    #region Instance Methods

    /// <summary>
    /// Parses data within a single SOLROVIA NP-NP-1000 message frame.  Contains handling
    /// of all generic and special cases.
    /// </summary>
    /// <param name="functionCode">
    /// Function code byte from within the Zendenex message
    /// </param>
    /// <param name="data">
    /// Array containing the frame data without the framing information
    /// </param>
    /// <returns>
    /// An IZendenexPayload-implementing object
    /// </returns>
    public IZendenexPayload ParseRtuMessage(ZendenexFunctionCode functionCode, byte[] data)
    {
      MessageConstructor constructor;
      IZendenexPayload returnVal;

      // Get the correct constructor for the given function code
      switch (functionCode)
      {
        // These function codes carry a sub-type in the payload, so the type comes from the data
        // rather than from the lookup table.
        case ZendenexFunctionCode.SystemCommand:
          Type type = SystemCommand.GetCommandType(data);
          if (type == null)
            return null;
          constructor = createMessageConstructorExceptionCase(type);
          break;
        case ZendenexFunctionCode.DownloadCommunicationParametersCommand:
          Type type2 = DownloadCommunicationParametersCommand.GetCommandType(data);
          if (type2 == null)
            return null;
          constructor = createMessageConstructorExceptionCase(type2);
          break;
        case ZendenexFunctionCode.DownloadConfigurationCommand:
          Type type3 = DownloadConfigurationCommand.GetCommandType(data);
          if (type3 == null)
            return null;
          constructor = createMessageConstructorExceptionCase(type3);
          break;
        case ZendenexFunctionCode.RtuStatusReport:
          // The generic argument only serves to reach the static GetEventType; the returned type
          // may be any status report type.
          Type eventType = RtuStatusReportBase<RtuStatusReportExtraParameters>.GetEventType(data);
          if (eventType == null)
            return null;
          constructor = createMessageConstructorExceptionCase(eventType);
          break;
        case ZendenexFunctionCode.DownloadUserIdsCommand:
          Type type4 = DownloadUserIdsCommand.GetCommandType(data);
          if (type4 == null)
            return null;
          constructor = createMessageConstructorExceptionCase(type4);
          break;
        case ZendenexFunctionCode.RtuDiagnosticFunctionResponse:
          Type type5 = RtuDiagnosticFunctionCommand.GetCommandType(data);
          if (type5 == null)
            return null;
          constructor = createMessageConstructorExceptionCase(type5);
          break;
        default:
          // Every other code goes through the table indexed by the function code value.
          constructor = lookupConstructor(functionCode);
          break;
      }

      // Null here means an unknown code, a table gap, or a type without a public byte[]
      // constructor.
      if (constructor == null)
        return null;

      returnVal = null;

      try
      {
        // Payload constructors report malformed data with ArgumentException. That is logged and
        // gives null; any other exception reaches the caller.
        returnVal = constructor(data);
      }
      catch (ArgumentException AE)
      {
        log.Error("Parse error: " + AE.Message);
      }

      return returnVal;
    }

    /// <summary>
    /// Parses data within a single SOLROVIA NP-NP-1000 message frame at an RS-232 2/3 serial port.
    /// Contains handling of all generic and special cases.
    /// </summary>
    /// <param name="functionCode">
    /// Function code byte from within the Zendenex message
    /// </param>
    /// <param name="data">
    /// Array containing the frame data without the framing information
    /// </param>
    /// <returns>
    /// An IZendenexPayload-implementing object
    /// </returns>
    public IZendenexPayload ParseBaseStationMessage(ZendenexFunctionCode functionCode, NetworkElementType elementType, byte[] data)
    {
      MessageConstructor constructor = null;
      IZendenexPayload returnVal;

      // Get the correct constructor for the given function code
      switch (functionCode)
      {
        // Base station frames use the same caching as RTU frames, but some codes are read only for
        // a given network element type.
        case ZendenexFunctionCode.LineCardActivateRtuAccountCommand:
          Type type0 = LineCardActivateRtuAccountCommand.GetCommandType(data);
          if (type0 == null)
            return null;
          constructor = createMessageConstructorExceptionCase(type0);
          break;
        case ZendenexFunctionCode.BaseRequestCpuDatabase:
          // For any element type other than Cpu, constructor stays null and the method returns
          // null. The generic table is not tried as a fallback.
          if (elementType == NetworkElementType.Cpu)
          {
            Type type2 = RequestCpuDatabaseBase.GetCommandType(data);
            if (type2 == null)
              return null;
            constructor = createMessageConstructorExceptionCase(type2);
          }
          break;
        case ZendenexFunctionCode.BaseDownloadCpuDatabase:
          if (elementType == NetworkElementType.Cpu)
          {
            Type type4 = DownloadCpuDatabaseBase.GetCommandType(data);
            if (type4 == null)
              return null;
            constructor = createMessageConstructorExceptionCase(type4);
          }
          break;
        case ZendenexFunctionCode.CpuNetworkCommand:
          Type type5 = CpuNetworkCommandBase.GetCommandType(data);
          if (type5 == null)
            return null;
          constructor = createMessageConstructorExceptionCase(type5);
          break;
        case ZendenexFunctionCode.BaseUploadDatabase:
          if (elementType == NetworkElementType.Cpu)
          {
            Type type6 = CpuUploadDatabaseResponseBase.GetResponseType(data);
            if (type6 == null)
              return null;
            constructor = createMessageConstructorExceptionCase(type6);
          }
          else if (elementType == NetworkElementType.Nip)
          {
            // At least 3 bytes are needed because the length checks below read data[1] and
            // data[2].
            if ((data == null) || (data.Length < 3))
              return null;

            // A Nip element can send either a CCU or a NIP upload response under the same function
            // code. They are told apart by checking that the frame length fits the layout given by
            // the sub-code in data[0].
            bool isCcu = false;
            switch (data[0])
            {
              case 0x00:
                // Sub-codes 0x00 and 0x01 are a 3-byte header plus data[2] records of 17 bytes
                // each. For example, data[2] = 2 gives a CCU length of 2*17+3 = 37.
                if (data.Length == (data[2]*0x11 + 3))
                  isCcu = true;
                break;
              case 0x01:
                if (data.Length == (data[2]*0x11 + 3))
                  isCcu = true;
                break;
              case 0x02:
                // Sub-code 0x02 has a fixed CCU length of 17 bytes; any other length is read as
                // NIP.
                if (data.Length == 17)
                  isCcu = true;
                else
                  isCcu = false;
                break;
              case 0x03:
                // Sub-code 0x03 is a 2-byte header with a count in data[1] and 4 bytes per entry.
                // For example, data[1] = 3 gives a length of 14.
                if (data.Length == (data[1]*4 + 2))
                  isCcu = true;
                break;
              case 0x04:
                // Sub-code 0x04 is a 3-byte header with a count in data[2] and 4 bytes per entry.
                // For example, data[2] = 3 gives a length of 15.
                if (data.Length == (data[2]*4 + 3))
                  isCcu = true;
                break;
              default:
                isCcu = false;
                break;
            } // switch (data[0])

            // Any length mismatch or unknown sub-code falls through to the NIP response types.
            if (isCcu)
            {
              Type ccuType = CcuUploadDatabaseResponseBase.GetResponseType(data);
              if (ccuType == null)
                return null;
              constructor = createMessageConstructorExceptionCase(ccuType);
            } // if (isCcu)
            else
            {
              Type nipType = NipUploadDatabaseResponseBase.GetResponseType(data);
              if (nipType == null)
                return null;
              constructor = createMessageConstructorExceptionCase(nipType);
            }
          }
          break;
        case ZendenexFunctionCode.LineCardDownloadStatusInformation:
          if (elementType == NetworkElementType.Nip)
          {
            Type type7 = LineCardDownloadStatusInformationBase.GetResponseType(data);
            if (type7 == null)
              return null;
            constructor = createMessageConstructorExceptionCase(type7);
          }
          break;
        case ZendenexFunctionCode.NetworkElementStatus:
          if (elementType == NetworkElementType.Nip)
          {
            Type type9 = NetworkElementStatusResponse.GetResponseType(data);
            if (type9 == null)
              return null;
            constructor = createMessageConstructorExceptionCase(type9);
          }
          break;
        case ZendenexFunctionCode.ThirdPartyPanelEvent:
          Type type10 = ThirdPartyPanelEvent.GetEventType(data);
          if (type10 == null)
            return null;
          constructor = createMessageConstructorExceptionCase(type10);
          break;
        default:
          constructor = lookupConstructor(functionCode);
          break;
      }

      // Also reached when a code case above skips its element type and leaves constructor null.
      if (constructor == null)
        return null;

      returnVal = null;

      try
      {
        // Only ArgumentException is caught and logged; the method then returns null.
        returnVal = constructor(data);
      }
      catch (ArgumentException AE)
      {
        log.Error("Parse error: " + AE.Message);
      }

      return returnVal;
    }
    #endregion

    #region Generic Constructor Lookup Logic

    /// <summary>
    /// Indexed directly by the numeric function code, 0x00 to 0xe4. An entry must stay at the index
    /// of its code, so inserting or removing one shifts every later mapping. A null entry makes the
    /// code unparseable. Codes past the end are rejected by the length check in lookupConstructor.
    /// Entries marked special case are normally reached through the switches above, not through
    /// this table.
    /// </summary>
    private readonly Type[] functionCodeTypeLookupTable = new Type[]{
      // 0x00
      null, // Invalid
      // 0x01
      typeof(ExternalAlarmSetEvent),
      // 0x02
      typeof(ExternalAlarmResetEvent),
      // 0x03
      typeof(InternalAlarmSetEvent),
      // 0x04
      typeof(InternalAlarmResetEvent),
      // 0x05
      typeof(CardAccessAlarmEvent),
      // 0x06
      null, // Invalid
      // 0x07
      typeof(PendingAlarmSetEvent),
      // 0x08
      typeof(PendingAlarmResetEvent),
      // 0x09
      typeof(ExternalPointIsolateEvent),
      // 0x0a
      typeof(ExternalPointDeisolateEvent),
      // 0x0b
      typeof(InternalPointIsolateEvent),
      // 0x0c
      typeof(InternalPointDeisolateEvent),
      // 0x0d
      typeof(RtuStatusReportEvent), // Special case - done elsewhere
      // 0x0e
      typeof(ManNumberReportEvent),
      // 0x0f
      typeof(OutputReportEvent),
      // 0x10
      typeof(CommunicationsAlarmSetEvent),
      // 0x11
      typeof(CommunicationsAlarmResetEvent),
      // 0x12
      typeof(NetworkAlarmSetEvent),
      // 0x13
      typeof(NetworkAlarmResetEvent),
      // 0x14
      typeof(NetworkStatusReportEvent),
      // 0x15
      typeof(SystemCommand), // Special case - done elsewhere
      // 0x16
      typeof(SetTimeCommand),
      // 0x17
      typeof(IsolateExternalPointCommand),
      // 0x18
      typeof(DeisolateExternalPointCommand),
      // 0x19
      typeof(IsolateDeviceCommand),
      // 0x1a
      typeof(DeisolateDeviceCommand),
      // 0x1b
      null, // Invalid
      // 0x1c
      null, // Invalid
      // 0x1d
      typeof(RequestCommunicationParametersCommand),
      // 0x1e
      typeof(DownloadCommunicationParametersCommand), // Special case - done elsewhere
      // 0x1f
      typeof(ActivateOrIsolateOutputCommand),
      // 0x20
      typeof(DeactivateOrDeisolateOutputCommand),
      // 0x21
      typeof(RequestFirmwareVersionCommand),
      // 0x22
      null, // Invalid
      // 0x23
      null, // Invalid, special case with DownloadUserIdsCommand
      // 0x24
      null, // Invalid
      // 0x25
      null, // Invalid
      // 0x26
      null, // Invalid
      // 0x27
      null, // Invalid
      // 0x28
      null, // Invalid
      // 0x29
      null, // Invalid
      // 0x2a
      null, // Invalid
      // 0x2b
      null, // Invalid
      // 0x2c
      null, // Invalid
      // 0x2d
      null, // Invalid
      // 0x2e
      null, // Invalid, special case with RtuDiagnosticFunctionResponse
      // 0x2f
      null, // Invalid
      // 0x30
      null, // Invalid
      // 0x31
      null, // Invalid
      // 0x32
      null, // Invalid
      // 0x33
      null, // Invalid
      // 0x34
      null, // Invalid
      // 0x35
      null, // Invalid
      // 0x36
      typeof(KeypadSendMessageCommand),
      // 0x37
      null, // Invalid
      // 0x38
      null, // Invalid
      // 0x39
      typeof(SetMasterKeyCommand),
      // 0x3a
      null, // Invalid
      // 0x3b
      null, // Invalid
      // 0x3c
      typeof(RequestRtuStatusUsingStreamingCommand),
      // 0x3d
      typeof(ProgramNewRtuAddressCommand),
      // 0x3e
      typeof(StreamControlToRtuBase),
      // 0x3f
      null, // Invalid
      // 0x40
      typeof(RtuToFromDisasterBackupCommand),
      // 0x41
      null, // Invalid
      // 0x42
      null, // Invalid
      // 0x43
      null, // Invalid
      // 0x44
      null, // Invalid, special case with DownloadConfigurationCommand
      // 0x45
      typeof(RtuDownloadGmsDataCommand),
      // 0x46
      typeof(RtuToRtuCommand),
      // 0x47
      null, // Invalid
      // 0x48
      null, // Invalid
      // 0x49
      null, // Invalid
      // 0x4a
      null, // Invalid
      // 0x4b
      null, // Invalid
      // 0x4c
      null, // Invalid
      // 0x4d
      null, // Invalid
      // 0x4e
      null, // Invalid
      // 0x4f
      null, // Invalid
      // 0x50
      null, // Invalid
      // 0x51
      null, // Invalid
      // 0x52
      null, // Invalid
      // 0x53
      null, // Invalid
      // 0x54
      null, // Invalid
      // 0x55
      null, // Invalid
      // 0x56
      null, // Invalid
      // 0x57
      null, // Invalid
      // 0x58
      null, // Invalid
      // 0x59
      null, // Invalid
      // 0x5a
      null, // Invalid
      // 0x5b
      null, // Invalid
      // 0x5c
      null, // Invalid
      // 0x5d
      null, // Invalid
      // 0x5e
      null, // Invalid
      // 0x5f
      null, // Invalid
      // 0x60
      typeof(LineCardActivateRtuAccountCommand), // Special case - done elsewhere
      // 0x61
      typeof(NipDeactivateRtuAccountCommand),
      // 0x62
      null, // Invalid
      // 0x63
      null, // Invalid
      // 0x64
      null, // Invalid
      // 0x65
      null, // Invalid
      // 0x66
      null, // Invalid
      // 0x67
      null, // Invalid
      // 0x68
      null, // Invalid
      // 0x69
      null, // Invalid
      // 0x6a
      null, // Invalid
      // 0x6b
      typeof(CpuRequestRtuCommunicationsStatusCommand),
      // 0x6c
      typeof(CpuSetTimeCommand),
      // 0x6d
      null, // Invalid
      // 0x6e
      typeof(CpuRequestStatusInformationCommand),
      // 0x6f
      null, // Invalid
      // 0x70
      null, // Invalid
      // 0x71
      null, // Invalid
      // 0x72
      null, // Invalid
      // 0x73
      null, // Invalid
      // 0x74
      null, // Invalid
      // 0x75
      null, // Invalid
      // 0x76
      null, // Invalid
      // 0x77
      null, // Invalid
      // 0x78
      null, // Invalid
      // 0x79
      null, // Invalid
      // 0x7a
      null, // Invalid
      // 0x7b
      null, // Invalid
      // 0x7c
      null, // Invalid
      // 0x7d
      null, // Invalid
      // 0x7e
      null, // Invalid
      // 0x7f
      null, // Invalid
      // 0x80
      typeof(HighLevelResponse),
      // 0x81
      null, // Invalid
      // 0x82
      null, // Invalid
      // 0x83
      null, // Invalid
      // 0x84
      typeof(ThirdPartyPanelStatusResponse),
      // 0x85
      null, // Invalid
      // 0x86
      typeof(FirmwareVersionResponse),
      // 0x87
      null, // Invalid
      // 0x88
      null, // Invalid
      // 0x89
      null, // Invalid
      // 0x8a
      null, // Invalid
      // 0x8b
      typeof(CommunicationParametersResponse),
      // 0x8c
      typeof(RtuAlarmReminderReportEvent),
      // 0x8d
      null, // Invalid
      // 0x8e
      null, // Invalid
      // 0x8f
      null, // Invalid
      // 0x90
      null, // Invalid
      // 0x91
      null, // Invalid
      // 0x92
      null, // Invalid
      // 0x93
      null, // Invalid
      // 0x94
      null, // Invalid
      // 0x95
      null, // Invalid
      // 0x96
      null, // Invalid
      // 0x97
      null, // Invalid
      // 0x98
      null, // Invalid
      // 0x99
      null, // Invalid
      // 0x9a
      typeof(StreamControlFromRtuBase),
      // 0x9b
      null, // Invalid
      // 0x9c
      typeof(GetTimeZoneResponse),
      // 0x9d
      null, // Invalid
      // 0x9e
      null, // Invalid
      // 0x9f
      null, // Invalid
      // 0xa0
      null, // Invalid
      // 0xa1
      null, // Invalid
      // 0xa2
      typeof(RtuUploadGmsDataResponse),
      // 0xa3
      null, // Invalid
      // 0xa4
      null, // Invalid
      // 0xa5
      null, // Invalid
      // 0xa6
      null, // Invalid
      // 0xa7
      null, // Invalid
      // 0xa8
      null, // Invalid
      // 0xa9
      null, // Invalid
      // 0xaa
      null, // Invalid
      // 0xab
      null, // Invalid
      // 0xac
      null, // Invalid
      // 0xad
      null, // Invalid
      // 0xae
      null, // Invalid
      // 0xaf
      null, // Invalid
      // 0xb0
      null, // Invalid
      // 0xb1
      null, // Invalid
      // 0xb2
      null, // Invalid
      // 0xb3
      null, // Invalid
      // 0xb4
      null, // Invalid
      // 0xb5
      null, // Invalid
      // 0xb6
      null, // Invalid
      // 0xb7
      null, // Invalid
      // 0xb8
      null, // Invalid
      // 0xb9
      null, // Invalid
      // 0xba
      null, // Invalid
      // 0xbb
      null, // Invalid
      // 0xbc
      null, // Invalid
      // 0xbd
      null, // Invalid
      // 0xbe
      null, // Invalid
      // 0xbf
      null, // Invalid
      // 0xc0
      null, // Invalid
      // 0xc1
      null, // Invalid
      // 0xc2
      typeof(HighLevelNetworkResponse),
      // 0xc3
      typeof(NetworkAlarmReminderReportEvent),
      // 0xc4
      null, // Invalid
      // 0xc5
      null, // Invalid
      // 0xc6
      null, // Invalid
      // 0xc7
      null, // Invalid
      // 0xc8
      null, // Invalid
      // 0xc9
      null, // Invalid
      // 0xca
      null, // Invalid
      // 0xcb
      null, // Invalid
      // 0xcc
      null, // Invalid
      // 0xcd
      typeof(ThirdPartyPanelEvent), // Special case - done elsewhere
      // 0xce
      null, // Invalid
      // 0xcf
      null, // Invalid
      // 0xd0
      null, // Invalid
      // 0xd1
      null, // Invalid
      // 0xd2
      null, // Invalid
      // 0xd3
      null, // Invalid
      // 0xd4
      null, // Invalid
      // 0xd5
      null, // Invalid
      // 0xd6
      null, // Invalid
      // 0xd7
      null, // Invalid
      // 0xd8
      null, // Invalid
      // 0xd9
      null, // Invalid
      // 0xda
      null, // Invalid
      // 0xdb
      null, // Invalid
      // 0xdc
      null, // Invalid
      // 0xdd
      null, // Invalid
      // 0xde
      null, // Invalid
      // 0xdf
      null, // Invalid
      // 0xe0
      null, // Invalid
      // 0xe1
      null, // Invalid
      // 0xe2
      null, // Invalid
      // 0xe3
      null, // Invalid
      // 0xe4
      typeof(Solrovia8003StatusEvent),
    };

    /// <summary>
    /// Builds a delegate that calls the public (byte[]) constructor without reflection on each
    /// call. Returns null when the type has no such constructor.
    /// </summary>
    private static MessageConstructor createConstructorDelegate(Type messageType)
    {
      Type[] paramType = new Type[1];
      paramType[0] = typeof(byte[]);

      ConstructorInfo ctor = messageType.GetConstructor(paramType);

      if (ctor == null)
        return null;

      // The dynamic method is tied to the message type's module, so the emitted code has access to
      // that type.
      DynamicMethod ctorMethod = new DynamicMethod("Constructor", messageType, paramType, messageType.Module);

      ILGenerator generator = ctorMethod.GetILGenerator();
      // The IL loads the byte[] argument, calls newobj on the constructor, and returns the new
      // object, which is the same as writing new T(data).
      generator.Emit(OpCodes.Ldarg_0);
      generator.Emit(OpCodes.Newobj, ctor);
      generator.Emit(OpCodes.Ret);

      return (MessageConstructor)ctorMethod.CreateDelegate(typeof(MessageConstructor));
    }

    /// <summary>
    /// Gets or creates the cached constructor for a type chosen from the payload. Returns null and
    /// logs an error if the type has no byte[] constructor.
    /// </summary>
    private MessageConstructor createMessageConstructorExceptionCase(Type exceptionType)
    {
      bool exists;

      try
      {
        constructorLookupLock.AcquireReaderLock(-1);
        exists = this.messageConstructorLookup.ContainsKey(exceptionType);
      }
      finally
      {
        constructorLookupLock.ReleaseReaderLock();
      }

      // Two threads can both get past this check and both build a delegate. The second ContainsKey
      // under the writer lock makes sure only the first one is stored.
      if (!exists)
      {
        MessageConstructor newMessageCtor = createConstructorDelegate(exceptionType);
        if (newMessageCtor != null)
        {
          try
          {
            constructorLookupLock.AcquireWriterLock(-1);
            if (!this.messageConstructorLookup.ContainsKey(exceptionType))
              this.messageConstructorLookup.Add(exceptionType, newMessageCtor);
          }
          finally
          {
            constructorLookupLock.ReleaseWriterLock();
          }

          log.Debug(() => string.Format("Added exception message : " + exceptionType.Name));
        }
        else
        {
          log.Error("Message exception type doesn't have byte[] constructor : " + exceptionType.Name);
          return null;
        }
      }

      // This read is done under the reader lock, and the entry is always present by this point.
      try
      {
        constructorLookupLock.AcquireReaderLock(-1);
        return messageConstructorLookup[exceptionType];
      }
      finally
      {
        constructorLookupLock.ReleaseReaderLock();
      }
    }

    /// <summary>
    /// Gets or creates the cached constructor for a generic function code. Returns null for codes
    /// outside the table, null entries, or types without a byte[] constructor.
    /// </summary>
    private MessageConstructor lookupConstructor(ZendenexFunctionCode functionCode)
    {
      bool exists;

      try
      {
        constructorLookupLock.AcquireReaderLock(-1);
        exists = functionCodeConstructorLookup.ContainsKey(functionCode);
      }
      finally
      {
        constructorLookupLock.ReleaseReaderLock();
      }

      if (!exists)
      {
        log.Debug(() => string.Format("Not encountered function code : " + functionCode.ToString()));
        // Keeps the index inside the table; codes above 0xe4 give null rather than an exception.
        if ((int)functionCode < this.functionCodeTypeLookupTable.Length)
        {
          Type messageType = functionCodeTypeLookupTable[(int)functionCode];

          if (messageType == null)
            return null;

          MessageConstructor newMessageCtor = createConstructorDelegate(messageType);
          if (newMessageCtor != null)
          {
            try
            {
              constructorLookupLock.AcquireWriterLock(-1);
              // A second check under the writer lock, so that a concurrent add of the same code
              // does not throw on a duplicate key.
              if (!this.functionCodeConstructorLookup.ContainsKey(functionCode))
                this.functionCodeConstructorLookup.Add(functionCode, newMessageCtor);
            }
            finally
            {
              constructorLookupLock.ReleaseWriterLock();
            }

            log.Debug(() => string.Format("Added function code : " + functionCode.ToString()));
          }
          else
          {
            log.Error("Message type doesn't have byte[] constructor : " + messageType.Name);
            return null;
          }
        }
        else
        {
          return null;
        }
      }

      // This read is done under the reader lock, like the one in createMessageConstructorExceptionCase.
      try
      {
        constructorLookupLock.AcquireReaderLock(-1);
        return functionCodeConstructorLookup[functionCode];
      }
      finally
      {
        constructorLookupLock.ReleaseReaderLock();
      }
    }
    #endregion
  }
}
