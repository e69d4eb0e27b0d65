/*
 * Declares the .NET side of a COM automation library. It has dispatch event interfaces that the
 * COM server calls back into, delegate types that pass those callbacks on to .NET subscribers,
 * creatable classes whose members the runtime forwards to the COM object, and int-based enums for
 * the status and option codes exchanged. On a callback, the server calls an event method by its
 * DispId, the runtime turns BSTRs into strings and ints into the enum named by ComAliasName, and
 * the subscriber's delegate receives the result. Several named enums, such as atConnectionStatus2
 * and atAvailabilityStatus, repeat a __MIDL___MIDL_itf_lannoVex2 enum with the same members and
 * values, so a value cast between such a pair keeps its meaning. The connection-status families
 * number their states differently, so read a raw integer only through the enum of the signature it
 * arrived in.
 */
namespace TalvaNix {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// A subscriber's method must take exactly one atConnectionStatus2 argument. ComVisible(false)
    /// keeps the delegate out of any COM type export, because it serves only managed subscribers.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IatAlarm3Events_OnConnectionStatusEventHandler([In, ComAliasName("TalvaNix.atConnectionStatus2")] TalvaNix.atConnectionStatus2 Status);
    
    /// <summary>
    /// The server reaches this source interface through IDispatch, so each incoming call is matched
    /// by DispId, not by method name or declaration order. The DispId values must match the
    /// server's and must not be renumbered.
    /// </summary>
    [ComImport()]
    [Guid("671E0B41-C119-4292-9A14-3B68899822E7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IatAvailabilityEvents {
        /// <summary>
        /// In atConnectionStatus2, 0 means Connected and 1 means Disconnected. This is the reverse
        /// of the enumConnectionStatus_ codes, where 0 is Disconnected.
        /// </summary>
        [DispId(1)]
        void OnConnectionStatus([In, ComAliasName("TalvaNix.atConnectionStatus2")] TalvaNix.atConnectionStatus2 Status);
        
        /// <summary>
        /// The three strings arrive as BSTRs and are converted to managed strings. Status arrives
        /// as an int and is read as atAvailabilityStatus, so for example 2 is Absent and 3 is
        /// Communications_Error.
        /// </summary>
        [DispId(2)]
        void OnAvailability([In, MarshalAs(UnmanagedType.BStr)] string CallNumber, [In, ComAliasName("TalvaNix.atAvailabilityStatus")] TalvaNix.atAvailabilityStatus Status, [In, MarshalAs(UnmanagedType.BStr)] string Details, [In, MarshalAs(UnmanagedType.BStr)] string StorageRackPosition);
    }
    
    /// <summary>
    /// Same shape as the alarm and licensing connection handlers. It is still a distinct type, and
    /// a method group converts to any of them, but a delegate instance of one type cannot be
    /// assigned to another.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IatAvailabilityEvents_OnConnectionStatusEventHandler([In, ComAliasName("TalvaNix.atConnectionStatus2")] TalvaNix.atConnectionStatus2 Status);
    
    /// <summary>
    /// Interactive messaging reports connection state with atIMConnectionStatusConstants. That is a
    /// three-state code where 0 is Disconnected, 1 Connected and 2 NoLicense, not
    /// atConnectionStatus2.
    /// </summary>
    [ComImport()]
    [Guid("A16D5775-E1CA-4C4F-B197-7AB51981CAE3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IatInteractiveMessagingEvents {
        [DispId(1)]
        void OnConnectionStatus([ComAliasName("TalvaNix.atIMConnectionStatusConstants")] TalvaNix.atIMConnectionStatusConstants a_Status);
        
        /// <summary>
        /// Only MessageID is a number. The response text, the prompt text and the call number are
        /// separate BSTRs and must be read in this parameter order.
        /// </summary>
        [DispId(2)]
        void OnResponse([In] int MessageID, [In, MarshalAs(UnmanagedType.BStr)] string ResponseData, [In, MarshalAs(UnmanagedType.BStr)] string PromptData, [In, MarshalAs(UnmanagedType.BStr)] string CallNumber);
        
        /// <summary>
        /// Status is read as atIMTransmissionStatusConstants, whose members start at 1. A 0 matches
        /// no named member, so a handler that switches on it needs a default branch.
        /// </summary>
        [DispId(3)]
        void OnTransmissionStatus([In] int TransmissionID, [In, ComAliasName("TalvaNix.atIMTransmissionStatusConstants")] TalvaNix.atIMTransmissionStatusConstants Status, [In, MarshalAs(UnmanagedType.BStr)] string CallNumber);
    }
    
    [ComVisible(false)]
    public delegate void _IatInteractiveMessagingEvents_OnConnectionStatusEventHandler([ComAliasName("TalvaNix.atIMConnectionStatusConstants")] TalvaNix.atIMConnectionStatusConstants a_Status);

    /// <summary>
    /// Has the same parameters and marshaling as OnTransmissionStatus, so a method written against
    /// that interface method can be subscribed unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IatInteractiveMessagingEvents_OnTransmissionStatusEventHandler([In] int TransmissionID, [In, ComAliasName("TalvaNix.atIMTransmissionStatusConstants")] TalvaNix.atIMTransmissionStatusConstants Status, [In, MarshalAs(UnmanagedType.BStr)] string CallNumber);
    
    /// <summary>
    /// The licensing source interface carries only a connection callback at DispId 1, typed as
    /// atConnectionStatus2.
    /// </summary>
    [ComImport()]
    [Guid("DFDA4F63-9CA4-41CA-ABE7-8A25113E1C33")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IatLicensingEvents {
        [DispId(1)]
        void OnConnectionStatus([In, ComAliasName("TalvaNix.atConnectionStatus2")] TalvaNix.atConnectionStatus2 Status);
    }
    
    [ComVisible(false)]
    public delegate void _IatLicensingEvents_OnConnectionStatusEventHandler([In, ComAliasName("TalvaNix.atConnectionStatus2")] TalvaNix.atConnectionStatus2 Status);
    
    /// <summary>
    /// These messaging events use the enum-prefixed code families. OnConnectionStatus sits at
    /// DispId 3 here but at 1 in the other interfaces, so a dispatch ID cannot be inferred from its
    /// role across interfaces.
    /// </summary>
    [ComImport()]
    [Guid("C5A44943-F5EF-11D4-B401-00105A48419C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IatMessaging2Events {
        [DispId(1)]
        void OnMessageStatus([In] int MessageID, [In, ComAliasName("TalvaNix.enumMsgStatus")] TalvaNix.enumMsgStatus Status, [In, ComAliasName("TalvaNix.enumAbsentStatus")] TalvaNix.enumAbsentStatus AbsentStatus, [In, MarshalAs(UnmanagedType.BStr)] string DivertedCallNumber);
        
        [DispId(2)]
        void OnAcknowledge([In] int MessageID, [In, ComAliasName("TalvaNix.enumAcknowledgeStatus")] TalvaNix.enumAcknowledgeStatus Status, [In, MarshalAs(UnmanagedType.BStr)] string CallNumber);
        
        [DispId(3)]
        void OnConnectionStatus([In, ComAliasName("TalvaNix.enumConnectionStatus")] TalvaNix.enumConnectionStatus Status);
    }
    
    [ComVisible(false)]
    public delegate void _IatMessaging2Events_OnAcknowledgeEventHandler([In] int MessageID, [In, ComAliasName("TalvaNix.enumAcknowledgeStatus")] TalvaNix.enumAcknowledgeStatus Status, [In, MarshalAs(UnmanagedType.BStr)] string CallNumber);

    [ComVisible(false)]
    public delegate void _IatMessaging2Events_OnConnectionStatusEventHandler([In, ComAliasName("TalvaNix.enumConnectionStatus")] TalvaNix.enumConnectionStatus Status);

    /// <summary>
    /// Takes four parameters in the same order and with the same marshaling as OnMessageStatus. Two
    /// of them are int-based enums, MessageID is an int and the diverted call number is a BSTR.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IatMessaging2Events_OnMessageStatusEventHandler([In] int MessageID, [In, ComAliasName("TalvaNix.enumMsgStatus")] TalvaNix.enumMsgStatus Status, [In, ComAliasName("TalvaNix.enumAbsentStatus")] TalvaNix.enumAbsentStatus AbsentStatus, [In, MarshalAs(UnmanagedType.BStr)] string DivertedCallNumber);
    
    /// <summary>
    /// OnMobileData, at DispId 1, delivers the call number and the entered data as two BSTRs. The
    /// connection callback is DispId 2 and uses enumConnectionStatus.
    /// </summary>
    [ComImport()]
    [Guid("C5A44947-F5EF-11D4-B401-00105A48419C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IatMobileData2Events {
        [DispId(1)]
        void OnMobileData([In, MarshalAs(UnmanagedType.BStr)] string CallNumber, [In, MarshalAs(UnmanagedType.BStr)] string EnteredData);
        
        [DispId(2)]
        void OnConnectionStatus([In, ComAliasName("TalvaNix.enumConnectionStatus")] TalvaNix.enumConnectionStatus Status);
    }
    
    [ComVisible(false)]
    public delegate void _IatMobileData2Events_OnConnectionStatusEventHandler([In, ComAliasName("TalvaNix.enumConnectionStatus")] TalvaNix.enumConnectionStatus Status);
    
    [ComImport()]
    [Guid("B6E6A405-0F41-40BE-91DD-FF30728A5FAB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IatPagingSubscriptionEvents {
        [DispId(1)]
        void OnConnectionStatus([In, ComAliasName("TalvaNix.atConnectionStatus2")] TalvaNix.atConnectionStatus2 Status);
        
        /// <summary>
        /// AdditionalInfo is a struct passed by reference but marked In. It is marshaled into the
        /// handler only, so changes the handler makes to it are not copied back to the caller.
        /// </summary>
        [DispId(2)]
        void OnPaging([In, MarshalAs(UnmanagedType.BStr)] string CallNumber, [In, MarshalAs(UnmanagedType.BStr)] string DisplayMessage, [In] int Priority, [In] ref TalvaNix.PagingInfoStruct AdditionalInfo);
    }
    
    [ComVisible(false)]
    public delegate void _IatPagingSubscriptionEvents_OnConnectionStatusEventHandler([In, ComAliasName("TalvaNix.atConnectionStatus2")] TalvaNix.atConnectionStatus2 Status);
    
    [ComImport()]
    [Guid("41D9D607-CB40-4AED-850C-94CD905F6026")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IatSystemStatusEvents {
        /// <summary>
        /// StatusType and Level are int-based enums, while Origin and Description arrive as BSTRs.
        /// The Level numbers and their gap at 255 are described with the level codes below.
        /// </summary>
        [DispId(1)]
        void OnSystemStatus([In, ComAliasName("TalvaNix.atSystemStatusType")] TalvaNix.atSystemStatusType StatusType, [In, MarshalAs(UnmanagedType.BStr)] string Origin, [In, ComAliasName("TalvaNix.atSystemStatusLevel")] TalvaNix.atSystemStatusLevel Level, [In, MarshalAs(UnmanagedType.BStr)] string Description);
    }
    
    /// <summary>
    /// Nine priority codes numbered 9 down to 1, with no member for 0. A default-initialised
    /// variable of this type holds 0, which matches no name. The values equal those of
    /// atIMPriorityConstants.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0001 : int {
        
        atIMPriority_9 = 9,
        
        atIMPriority_8 = 8,
        
        atIMPriority_7 = 7,
        
        atIMPriority_6 = 6,
        
        atIMPriority_5 = 5,
        
        atIMPriority_4 = 4,
        
        atIMPriority_3 = 3,
        
        atIMPriority_2 = 2,
        
        atIMPriority_1 = 1,
    }
    
    /// <summary>
    /// Same three values as atIMConnectionStatusConstants: 0 Disconnected, 1 Connected, 2
    /// NoLicense.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0002 : int {
        
        atIMConnectionStatus_Disconnected = 0,
        
        atIMConnectionStatus_Connected = 1,
        
        atIMConnectionStatus_NoLicense = 2,
    }
    
    /// <summary>
    /// Outcome codes run from 1 to 11, identical to atIMTransmissionStatusConstants, and 0 is
    /// unnamed.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0003 : int {
        
        atIMTransmissionStatus_Failed = 1,
        
        atIMTransmissionStatus_InProgress = 2,
        
        atIMTransmissionStatus_TryAgain = 3,
        
        atIMTransmissionStatus_NotAccepted = 4,
        
        atIMTransmissionStatus_Completed = 5,
        
        atIMTransmissionStatus_SystemFailure = 6,
        
        atIMTransmissionStatus_NoLicense = 7,
        
        atIMTransmissionStatus_NoConnection = 8,
        
        atIMTransmissionStatus_Absent = 9,
        
        atIMTransmissionStatus_NoAbsence = 10,
        
        atIMTransmissionStatus_Redirection = 11,
    }
    
    /// <summary>
    /// Runs from 0 None to 5 Max, matching atIMIndicationIntensityConstants. A comparison such as
    /// value &gt;= atIMII_Normal (3) depends on this numeric order being kept.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0004 : int {
        
        atIMII_None = 0,
        
        atIMII_Silent = 1,
        
        atIMII_Low = 2,
        
        atIMII_Normal = 3,
        
        atIMII_High = 4,
        
        atIMII_Max = 5,
    }
    
    /// <summary>
    /// Message status codes begin at 1 for Accepted. A zeroed value matches no member.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0005 : int {
        
        enumMsgStatus_Accepted = 1,
        
        enumMsgStatus_Ready = 2,
        
        enumMsgStatus_NotAccepted = 3,
        
        enumMsgStatus_TryAgain = 4,
        
        enumMsgStatus_NoLicense = 5,
        
        enumMsgStatus_NoConnection = 6,
    }
    
    /// <summary>
    /// Declaration order differs from numeric order: NotReported is listed first but is 255, and 0
    /// is NoAbsence. A zero-initialised value therefore reads as no absence, not as not reported.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0006 : int {
        
        enumAS_NotReported = 255,
        
        enumAS_NoAbsence = 0,
        
        enumAS_IsAbsent = 1,
        
        enumAS_AbsentUnknown = 2,
    }
    
    /// <summary>
    /// Acknowledge modes 0 to 3. Manual_AckNak (3) is a separate value, not Manual combined with
    /// another flag.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0007 : int {
        
        enumAcknowledge_None = 0,
        
        enumAcknowledge_Automatic = 1,
        
        enumAcknowledge_Manual = 2,
        
        enumAcknowledge_Manual_AckNak = 3,
    }
    
    /// <summary>
    /// Alert types 0 to 7: 0 is Silent and 1 to 7 are numbered types.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0008 : int {
        
        enumAlertType_Silent = 0,
        
        enumAlertType_1 = 1,
        
        enumAlertType_2 = 2,
        
        enumAlertType_3 = 3,
        
        enumAlertType_4 = 4,
        
        enumAlertType_5 = 5,
        
        enumAlertType_6 = 6,
        
        enumAlertType_7 = 7,
    }
    
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0009 : int {
        
        enumIP_NormalMessage = 0,
        
        enumIP_InfoPageMessage = 1,
    }
    
    /// <summary>
    /// Same nine values as the first priority enum, 9 down to 1, under enumPriority_ names. Casting
    /// between the two keeps the number.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0010 : int {
        
        enumPriority_9 = 9,
        
        enumPriority_8 = 8,
        
        enumPriority_7 = 7,
        
        enumPriority_6 = 6,
        
        enumPriority_5 = 5,
        
        enumPriority_4 = 4,
        
        enumPriority_3 = 3,
        
        enumPriority_2 = 2,
        
        enumPriority_1 = 1,
    }
    
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0011 : int {
        
        enumSpeechType_None = 0,
        
        enumSpeechType_MTM = 1,
        
        enumSpeechType_Auto_Passive = 2,
        
        enumSpeechType_Auto_Active = 3,
        
        enumSpeechType_Individual = 4,
    }
    
    /// <summary>
    /// Three acknowledge results. 0 is None, so a default value means neither Ack (1) nor Nak (2).
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0012 : int {
        
        enumAcknowledgeStatus_None = 0,
        
        enumAcknowledgeStatus_Ack = 1,
        
        enumAcknowledgeStatus_Nak = 2,
    }
    
    /// <summary>
    /// Nine connection codes, where 0 is Disconnected, 1 Connected and 2 Connected with reduced
    /// functionality. Values 5 to 8 are the Warning_ states, so a test for exactly 1 misses 2.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0013 : int {
        
        enumConnectionStatus_Disconnected = 0,
        
        enumConnectionStatus_Connected = 1,
        
        enumConnectionStatus_Connected_ReducedFunctionality = 2,
        
        enumConnectionStatus_NoLicense = 3,
        
        enumConnectionStatus_InvalidFunction = 4,
        
        enumConnectionStatus_Warning_NoSystem = 5,
        
        enumConnectionStatus_Warning_NoPCLine = 6,
        
        enumConnectionStatus_Warning_TransmitterError = 7,
        
        enumConnectionStatus_Warning_ReceiverError = 8,
    }
    
    /// <summary>
    /// Five states where 0 means Connected. A zero-initialised field of this type reads as
    /// Connected before any event has arrived.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0014 : int {
        
        atConnectionStatus2_Connected = 0,
        
        atConnectionStatus2_Disconnected = 1,
        
        atConnectionStatus2_NoLicense = 2,
        
        atConnectionStatus2_Warning_NoSystem = 3,
        
        atConnectionStatus2_Warning_DataLost = 4,
    }
    
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0015 : int {
        
        atAvailabilityStatus_Unknown = 0,
        
        atAvailabilityStatus_Present = 1,
        
        atAvailabilityStatus_Absent = 2,
        
        atAvailabilityStatus_Communications_Error = 3,
    }
    
    /// <summary>
    /// Alarm codes are not contiguous: 0 to 7, then 10, 128 and 255, with 8 and 9 unnamed. A range
    /// check such as value &lt;= 7 misses Automatic, Verification and Unknown.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0016 : int {
        
        atAlarmType_MonitorReceiver = 0,
        
        atAlarmType_Test = 1,
        
        atAlarmType_NoNewLocation = 2,
        
        atAlarmType_PushButton1 = 3,
        
        atAlarmType_PushButton2 = 4,
        
        atAlarmType_ManDown = 5,
        
        atAlarmType_PullCord = 6,
        
        atAlarmType_Auxiliary = 7,
        
        atAlarmType_Automatic = 10,
        
        atAlarmType_Verification = 128,
        
        atAlarmType_Unknown = 255,
    }
    
    /// <summary>
    /// Confirmation modes 0 to 3, the same values as atConfirmationTypeConst. 3 is Reject.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0017 : int {
        
        atConfirmation_None = 0,
        
        atConfirmation_Automatic = 1,
        
        atConfirmation_Manual = 2,
        
        atConfirmation_Reject = 3,
    }
    
    /// <summary>
    /// Codes 0 to 10 plus 255 for Unknown. NoError is 4 while 0 is Connected, so zero alone does
    /// not mean no error.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0018 : int {
        
        atSystemStatus_Connected = 0,
        
        atSystemStatus_Disconnected = 1,
        
        atSystemStatus_NoLicense = 2,
        
        atSystemStatus_BatteryWarning = 3,
        
        atSystemStatus_NoError = 4,
        
        atSystemStatus_GeneralError = 5,
        
        atSystemStatus_LostCommunicationToSubSystem = 6,
        
        atSystemStatus_ErrorInSubSystem = 7,
        
        atSystemStatus_ErrorInSubSystem_TransmitterError = 8,
        
        atSystemStatus_ErrorInSubSystem_ReceiverError = 9,
        
        atSystemStatus_StartOfApplication = 10,
        
        atSystemStatus_Unknown = 255,
    }
    
    /// <summary>
    /// Levels rise from 0 Ok to 4 Critical, and Unknown is 255. When ordering by value to find the
    /// most severe level, set 255 aside first, or Unknown outranks Critical.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0019 : int {
        
        atSystemStatusLevel_Ok = 0,
        
        atSystemStatusLevel_Information = 1,
        
        atSystemStatusLevel_Warning = 2,
        
        atSystemStatusLevel_Error = 3,
        
        atSystemStatusLevel_Critical = 4,
        
        atSystemStatusLevel_Unknown = 255,
    }
    
    /// <summary>
    /// 0 is Valid. Every other named value is Invalid, a file, version or key mismatch, or Unknown
    /// (255), so testing for zero is the same as testing for Valid.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0000_0020 : int {
        
        atLicenseStatus_Valid = 0,
        
        atLicenseStatus_Invalid = 1,
        
        atLicenseStatus_FileError = 2,
        
        atLicenseStatus_WrongVersion = 3,
        
        atLicenseStatus_ModuleKeyMismatch = 4,
        
        atLicenseStatus_Unknown = 255,
    }
    
    /// <summary>
    /// Location types start at 1 for Undefined, so 0 matches no member, unlike most enums in this
    /// namespace.
    /// </summary>
    public enum __MIDL___MIDL_itf_lannoVex2_0209_0001 : int {
        
        atLocationType_Undefined = 1,
        
        atLocationType_System900_Locator = 2,
        
        atLocationType_SystemDECT_BaseStation = 3,
        
        atLocationType_SystemDECT_Signpost = 4,
        
        atLocationType_Manual = 5,
        
        atLocationType_System900_RI = 6,
        
        atLocationType_Fixed = 7,
        
        atLocationType_Unknown = 255,
    }
    
    /// <summary>
    /// new on this class asks COM to create the object registered under its Guid, which FCanCreate
    /// allows. Extern members have no managed body, so each call and event is forwarded to that
    /// object. ClassInterfaceType.None stops the runtime from producing an extra class interface.
    /// The ComSourceInterfaces string is a null-separated list of source interface names that ends
    /// in a double null.
    /// </summary>
    [ComImport()]
    [Guid("6C6128D1-5FF0-4C65-9E76-B5F028CC2411")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("TalvaNix._IatAlarm3Events\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class atAlarm3Class : IatAlarm3, atAlarm3, _IatAlarm3Events_Event {
        public virtual extern event _IatAlarm3Events_OnAlarmEventHandler OnAlarm;
        public virtual extern event _IatAlarm3Events_OnConnectionStatusEventHandler OnConnectionStatus;
        
        /// <summary>
        /// Calls dispatch member 1 on the COM object late-bound through IDispatch. It returns
        /// nothing, so the caller gets no status from the call itself.
        /// </summary>
        [DispId(1)]
        public virtual extern void QueryConnectionStatus();
    }
    
    /// <summary>
    /// Same eleven values as the earlier atAlarmType_ enum, with the same gaps at 8 and 9 and
    /// between 10, 128 and 255. No base type is written, so it is int like the others.
    /// </summary>
    public enum atAlarmType
    {
        
        atAlarmType_MonitorReceiver = 0,
        
        atAlarmType_Test = 1,
        
        atAlarmType_NoNewLocation = 2,
        
        atAlarmType_PushButton1 = 3,
        
        atAlarmType_PushButton2 = 4,
        
        atAlarmType_ManDown = 5,
        
        atAlarmType_PullCord = 6,
        
        atAlarmType_Auxiliary = 7,
        
        atAlarmType_Automatic = 10,
        
        atAlarmType_Verification = 128,
        
        atAlarmType_Unknown = 255,
    }
    
    /// <summary>
    /// Built the same way as the alarm class, with its own Guid and source interface. Its events
    /// are typed by the two availability delegates.
    /// </summary>
    [ComImport()]
    [Guid("604882C8-8170-4AAA-AA90-C0C02606BAA0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("TalvaNix._IatAvailabilityEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class atAvailabilityClass : IatAvailability, atAvailability, _IatAvailabilityEvents_Event {
        public virtual extern event _IatAvailabilityEvents_OnConnectionStatusEventHandler OnConnectionStatus;
        public virtual extern event _IatAvailabilityEvents_OnAvailabilityEventHandler OnAvailability;
        
        [DispId(1)]
        public virtual extern void QueryConnectionStatus();
        
        /// <summary>
        /// Takes one call number as a BSTR and returns nothing to the caller.
        /// </summary>
        [DispId(2)]
        public virtual extern void QueryAvailability([In, MarshalAs(UnmanagedType.BStr)] string CallNumber);
    }
    
    public enum atAvailabilityStatus
    {
        
        atAvailabilityStatus_Unknown = 0,
        
        atAvailabilityStatus_Present = 1,
        
        atAvailabilityStatus_Absent = 2,
        
        atAvailabilityStatus_Communications_Error = 3,
    }
    
    public enum atConfirmationTypeConst
    {
        
        atConfirmation_None = 0,
        
        atConfirmation_Automatic = 1,
        
        atConfirmation_Manual = 2,
        
        atConfirmation_Reject = 3,
    }
    
    /// <summary>
    /// Shared by the alarm, availability, licensing and paging-subscription connection callbacks,
    /// all of which declare their parameter with this type.
    /// </summary>
    public enum atConnectionStatus2
    {
        
        atConnectionStatus2_Connected = 0,
        
        atConnectionStatus2_Disconnected = 1,
        
        atConnectionStatus2_NoLicense = 2,
        
        atConnectionStatus2_Warning_NoSystem = 3,
        
        atConnectionStatus2_Warning_DataLost = 4,
    }
    
    public enum atIMConnectionStatusConstants
    {
        
        atIMConnectionStatus_Disconnected = 0,
        
        atIMConnectionStatus_Connected = 1,
        
        atIMConnectionStatus_NoLicense = 2,
    }
    
    /// <summary>
    /// Six intensity levels from 0 None to 5 Max, the same values as the atIMII_ enum declared
    /// earlier.
    /// </summary>
    public enum atIMIndicationIntensityConstants
    {
        
        atIMII_None = 0,
        
        atIMII_Silent = 1,
        
        atIMII_Low = 2,
        
        atIMII_Normal = 3,
        
        atIMII_High = 4,
        
        atIMII_Max = 5,
    }
    
    /// <summary>
    /// Priorities 9 down to 1 with no zero member. These values must stay equal to the first
    /// priority enum for casts between them to hold.
    /// </summary>
    public enum atIMPriorityConstants
    {
        
        atIMPriority_9 = 9,
        
        atIMPriority_8 = 8,
        
        atIMPriority_7 = 7,
        
        atIMPriority_6 = 6,
        
        atIMPriority_5 = 5,
        
        atIMPriority_4 = 4,
        
        atIMPriority_3 = 3,
        
        atIMPriority_2 = 2,
        
        atIMPriority_1 = 1,
    }
    
    /// <summary>
    /// Transmission codes 1 to 11. Failed is 1, not 0, so a default value of this type names no
    /// outcome.
    /// </summary>
    public enum atIMTransmissionStatusConstants
    {
        
        atIMTransmissionStatus_Failed = 1,
        
        atIMTransmissionStatus_InProgress = 2,
        
        atIMTransmissionStatus_TryAgain = 3,
        
        atIMTransmissionStatus_NotAccepted = 4,
        
        atIMTransmissionStatus_Completed = 5,
        
        atIMTransmissionStatus_SystemFailure = 6,
        
        atIMTransmissionStatus_NoLicense = 7,
        
        atIMTransmissionStatus_NoConnection = 8,
        
        atIMTransmissionStatus_Absent = 9,
        
        atIMTransmissionStatus_NoAbsence = 10,
        
        atIMTransmissionStatus_Redirection = 11,
    }
}
