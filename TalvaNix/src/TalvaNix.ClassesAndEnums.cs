/*
 * Declares the managed side of a COM type library: five creatable coclasses and the enums their
 * methods and events pass. Every class member is extern, so managed code holds no state and the
 * COM server does all the work. Creating a class with new activates the COM object registered
 * under its Guid. Subscribing to an event makes the runtime connect to the source interface named
 * in ComSourceInterfaces. Methods carry the dispatch ids from the type library, and enum arguments
 * and results cross the boundary as plain integers, so every explicit number here must match the
 * library.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TalvaNix
{
    /// <summary>
    /// atInteractiveMessaging CoClass
    /// </summary>
    [Guid("A06D1A45-C446-4AC7-B287-C989D246448B")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("TalvaNix._IatInteractiveMessagingEvents\0\0")]
    public class atInteractiveMessagingClass : IatInteractiveMessaging, atInteractiveMessaging, _IatInteractiveMessagingEvents_Event
    {
        /// <summary>
        /// These events are extern. Adding a handler makes the runtime attach to the COM object's
        /// event source and forward its callbacks to the delegate.
        /// </summary>
        public virtual extern event _IatInteractiveMessagingEvents_OnConnectionStatusEventHandler OnConnectionStatus;
        public virtual extern event _IatInteractiveMessagingEvents_OnResponseEventHandler OnResponse;
        public virtual extern event _IatInteractiveMessagingEvents_OnTransmissionStatusEventHandler OnTransmissionStatus;
        /// <summary>
        /// The DispIds are not contiguous (1, 18, 27, 28, 4, 7) because each must equal the id in
        /// the type library, not the declaration order. Renumbering one breaks calls made through
        /// dispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void QueryConnectionStatus();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void ClearProperties();
        /// <summary>
        /// Both the int result and pMessageID are filled by the COM server. RequestedMessageID is
        /// only passed in, and nothing on the managed side checks it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern int SendMessage([In] int RequestedMessageID, out int pMessageID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern int UpdateMessage([In] int MessageID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern int RemoveMessage([In] int MessageID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern int CreateNewOption([In] int RequestedOptionID);
    }

    /// <summary>
    /// The members before Unknown are numbered 0 to 4 in declaration order. Unknown is pinned at
    /// 255, which leaves 5 to 254 unnamed. A value in that range from the server still converts to
    /// this enum but compares unequal to every member.
    /// </summary>
    public enum atLicenseStatus
    {
        atLicenseStatus_Valid,
        atLicenseStatus_Invalid,
        atLicenseStatus_FileError,
        atLicenseStatus_WrongVersion,
        atLicenseStatus_ModuleKeyMismatch,
        atLicenseStatus_Unknown = 255
    }

    /// <summary>
    /// atLicensing CoClass
    /// </summary>
    [Guid("CF0E72E9-90F7-4D4B-A858-3181B2AB62FA")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("TalvaNix._IatLicensingEvents\0\0")]
    public class atLicensingClass : IatLicensing, atLicensing, _IatLicensingEvents_Event
    {
        public virtual extern event _IatLicensingEvents_OnConnectionStatusEventHandler OnConnectionStatus;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void QueryConnectionStatus();
        /// <summary>
        /// The file name is marshaled as a BSTR. The result is the server's integer read as
        /// atLicenseStatus, so it may fall outside the named members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: ComAliasName("TalvaNix.atLicenseStatus")]
        public virtual extern atLicenseStatus ValidateLicenseFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: ComAliasName("TalvaNix.atLicenseStatus")]
        public virtual extern atLicenseStatus ValidateLicenseString([In, MarshalAs(UnmanagedType.BStr)] string LicenseString);
        /// <summary>
        /// These four getters return plain ints with no enum mapping, so their meaning comes
        /// entirely from the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern int GetGatewayOptions();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern int GetGatewayModuleKey();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern int GetGatewayClients();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern int GetLocalClients();
    }

    /// <summary>
    /// Numbering starts at 1, so Undefined is 1, System900_Locator is 2, and so on up to Fixed at
    /// 7, with Unknown at 255. Zero names no member, so default(atLocationType) matches nothing
    /// here.
    /// </summary>
    public enum atLocationType
    {
        atLocationType_Undefined = 1,
        atLocationType_System900_Locator,
        atLocationType_SystemDECT_BaseStation,
        atLocationType_SystemDECT_Signpost,
        atLocationType_Manual,
        atLocationType_System900_RI,
        atLocationType_Fixed,
        atLocationType_Unknown = 255
    }

    /// <summary>
    /// atMessaging2 CoClass
    /// </summary>
    [Guid("8F593EE3-90C4-4347-9A85-849DA6FFFB8C")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("TalvaNix._IatMessaging2Events\0\0")]
    public class atMessaging2Class : IatMessaging2, atMessaging2, _IatMessaging2Events_Event
    {
        /// <summary>
        /// This class raises three events, for message status, acknowledgement and connection
        /// status.
        /// </summary>
        public virtual extern event _IatMessaging2Events_OnMessageStatusEventHandler OnMessageStatus;
        public virtual extern event _IatMessaging2Events_OnAcknowledgeEventHandler OnAcknowledge;
        public virtual extern event _IatMessaging2Events_OnConnectionStatusEventHandler OnConnectionStatus;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern int Send([In] int RequestedMsgID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void Erase([In] int RequestedMessageID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void QueryConnectionStatus();
        /// <summary>
        /// AlertType and Priority are sent as their integer values, so enumAlertType_3 goes over as
        /// 3 and enumPriority_5 as 5. Both strings are marshaled as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern int SendEx([In] int RequestedMsgID, [In, MarshalAs(UnmanagedType.BStr)] string CallNumber, [In, MarshalAs(UnmanagedType.BStr)] string DisplayMessage, [In, ComAliasName("TalvaNix.enumAlertType")] enumAlertType AlertType, [In, ComAliasName("TalvaNix.enumPriority")] enumPriority Priority);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern int TechnicalAcknowledge([In] int RequestedMsgID, [In, MarshalAs(UnmanagedType.BStr)] string CallNumber);
    }

    /// <summary>
    /// atMobileData2 CoClass
    /// </summary>
    [Guid("B4944C4F-4B57-4C7A-AEA5-6A132A8F84EE")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("TalvaNix._IatMobileData2Events\0\0")]
    public class atMobileData2Class : IatMobileData2, atMobileData2, _IatMobileData2Events_Event
    {
        /// <summary>
        /// The class's only method is QueryConnectionStatus, so everything else it delivers arrives
        /// through these two events.
        /// </summary>
        public virtual extern event _IatMobileData2Events_OnMobileDataEventHandler OnMobileData;
        public virtual extern event _IatMobileData2Events_OnConnectionStatusEventHandler OnConnectionStatus;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void QueryConnectionStatus();
    }

    /// <summary>
    /// atPagingSubscription CoClass
    /// </summary>
    [Guid("152C5BFE-6342-4099-969D-170E8662FAF6")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("TalvaNix._IatPagingSubscriptionEvents\0\0")]
    public class atPagingSubscriptionClass : IatPagingSubscription, atPagingSubscription, _IatPagingSubscriptionEvents_Event
    {
        /// <summary>
        /// As with mobile data, all paging content reaches managed code through OnPaging, not
        /// through a method call.
        /// </summary>
        public virtual extern event _IatPagingSubscriptionEvents_OnConnectionStatusEventHandler OnConnectionStatus;
        public virtual extern event _IatPagingSubscriptionEvents_OnPagingEventHandler OnPaging;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void QueryConnectionStatus();
    }

    /// <summary>
    /// The named levels run 0 to 4 in declaration order, and Unknown is fixed at 255.
    /// </summary>
    public enum atSystemStatusLevel
    {
        atSystemStatusLevel_Ok,
        atSystemStatusLevel_Information,
        atSystemStatusLevel_Warning,
        atSystemStatusLevel_Error,
        atSystemStatusLevel_Critical,
        atSystemStatusLevel_Unknown = 255
    }

    /// <summary>
    /// Values follow declaration order from Connected at 0 to StartOfApplication at 10. Unknown is
    /// 255.
    /// </summary>
    public enum atSystemStatusType
    {
        atSystemStatus_Connected,
        atSystemStatus_Disconnected,
        atSystemStatus_NoLicense,
        atSystemStatus_BatteryWarning,
        atSystemStatus_NoError,
        atSystemStatus_GeneralError,
        atSystemStatus_LostCommunicationToSubSystem,
        atSystemStatus_ErrorInSubSystem,
        atSystemStatus_ErrorInSubSystem_TransmitterError,
        atSystemStatus_ErrorInSubSystem_ReceiverError,
        atSystemStatus_StartOfApplication,
        atSystemStatus_Unknown = 255
    }

    /// <summary>
    /// atSystemStatus CoClass
    /// </summary>
    [Guid("5B1B8668-C296-4D20-A243-2F03C5C06F06")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("TalvaNix._IatSystemStatusEvents\0\0")]
    public class atSystemStatusClass : IatSystemStatus, atSystemStatus, _IatSystemStatusEvents_Event
    {
        /// <summary>
        /// This class has no result-bearing methods, so status arrives only through this event.
        /// </summary>
        public virtual extern event _IatSystemStatusEvents_OnSystemStatusEventHandler OnSystemStatus;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void QueryConnectionStatus();
    }

    /// <summary>
    /// NotReported is declared first but is set to 255. NoAbsence is 0, so it is the value an
    /// uninitialized field holds.
    /// </summary>
    public enum enumAbsentStatus
    {
        enumAS_NotReported = 255,
        enumAS_NoAbsence = 0,
        enumAS_IsAbsent = 1,
        enumAS_AbsentUnknown = 2
    }

    /// <summary>
    /// The values run 0 to 3, so None is the default.
    /// </summary>
    public enum enumAcknowledge
    {
        enumAcknowledge_None,
        enumAcknowledge_Automatic,
        enumAcknowledge_Manual,
        enumAcknowledge_Manual_AckNak
    }

    public enum enumAcknowledgeStatus
    {
        enumAcknowledgeStatus_None,
        enumAcknowledgeStatus_Ack,
        enumAcknowledgeStatus_Nak
    }

    /// <summary>
    /// Silent is 0, and each enumAlertType_N equals N, from 1 to 7.
    /// </summary>
    public enum enumAlertType
    {
        enumAlertType_Silent,
        enumAlertType_1,
        enumAlertType_2,
        enumAlertType_3,
        enumAlertType_4,
        enumAlertType_5,
        enumAlertType_6,
        enumAlertType_7
    }

    /// <summary>
    /// Disconnected is 0, so a zero-initialized status reads as disconnected. The other members run
    /// 1 to 8 in declaration order.
    /// </summary>
    public enum enumConnectionStatus
    {
        enumConnectionStatus_Disconnected,
        enumConnectionStatus_Connected,
        enumConnectionStatus_Connected_ReducedFunctionality,
        enumConnectionStatus_NoLicense,
        enumConnectionStatus_InvalidFunction,
        enumConnectionStatus_Warning_NoSystem,
        enumConnectionStatus_Warning_NoPCLine,
        enumConnectionStatus_Warning_TransmitterError,
        enumConnectionStatus_Warning_ReceiverError
    }

    /// <summary>
    /// NormalMessage is 0 and InfoPageMessage is 1.
    /// </summary>
    public enum enumInfoPageType
    {
        enumIP_NormalMessage,
        enumIP_InfoPageMessage
    }

    /// <summary>
    /// Numbering starts at 1, from Accepted at 1 to NoConnection at 6. Zero names no member.
    /// </summary>
    public enum enumMsgStatus
    {
        enumMsgStatus_Accepted = 1,
        enumMsgStatus_Ready,
        enumMsgStatus_NotAccepted,
        enumMsgStatus_TryAgain,
        enumMsgStatus_NoLicense,
        enumMsgStatus_NoConnection
    }

    /// <summary>
    /// Every value is explicit, so the descending declaration order has no effect on the numbers 1
    /// to 9. Zero is unnamed, so default(enumPriority) is not a named priority.
    /// </summary>
    public enum enumPriority
    {
        enumPriority_9 = 9,
        enumPriority_8 = 8,
        enumPriority_7 = 7,
        enumPriority_6 = 6,
        enumPriority_5 = 5,
        enumPriority_4 = 4,
        enumPriority_3 = 3,
        enumPriority_2 = 2,
        enumPriority_1 = 1
    }

    /// <summary>
    /// The values run 0 to 4 in declaration order, with None as the default.
    /// </summary>
    public enum enumSpeechType
    {
        enumSpeechType_None,
        enumSpeechType_MTM,
        enumSpeechType_Auto_Passive,
        enumSpeechType_Auto_Active,
        enumSpeechType_Individual
    }
}
