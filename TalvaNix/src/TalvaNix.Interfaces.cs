using System;
using System.Runtime.InteropServices;

namespace TalvaNix
{
    // Interop declarations of the lannoVex2 type library that the coclasses, sinks and event
    // providers of this assembly use. The source interface IIDs come from the providers; the
    // IIDs of the default interfaces are assigned here (they are dispatch interfaces, so calls
    // go by the DispIds the coclasses give), as are the layout of PagingInfoStruct (no fields,
    // as nothing here reads it) and the parameters of OnAlarm.

    [ComImport]
    [Guid("34751048-D78A-5873-8B99-E6CBAAED9D2F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IatAlarm3
    {
        [DispId(1)]
        void QueryConnectionStatus();
    }

    [ComImport]
    [Guid("34751048-D78A-5873-8B99-E6CBAAED9D2F")]
    [CoClass(typeof(atAlarm3Class))]
    public interface atAlarm3 : IatAlarm3, _IatAlarm3Events_Event
    {
    }

    [ComEventInterface(typeof(_IatAlarm3Events), typeof(_IatAlarm3Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IatAlarm3Events_Event
    {
        event _IatAlarm3Events_OnAlarmEventHandler OnAlarm;
        event _IatAlarm3Events_OnConnectionStatusEventHandler OnConnectionStatus;
    }

    [ComImport]
    [Guid("AD5BFF88-F22A-5ECA-8476-C7CADB4702B1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IatAvailability
    {
        [DispId(1)]
        void QueryConnectionStatus();

        [DispId(2)]
        void QueryAvailability([In, MarshalAs(UnmanagedType.BStr)] string CallNumber);
    }

    [ComImport]
    [Guid("AD5BFF88-F22A-5ECA-8476-C7CADB4702B1")]
    [CoClass(typeof(atAvailabilityClass))]
    public interface atAvailability : IatAvailability, _IatAvailabilityEvents_Event
    {
    }

    [ComEventInterface(typeof(_IatAvailabilityEvents), typeof(_IatAvailabilityEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IatAvailabilityEvents_Event
    {
        event _IatAvailabilityEvents_OnConnectionStatusEventHandler OnConnectionStatus;
        event _IatAvailabilityEvents_OnAvailabilityEventHandler OnAvailability;
    }

    [ComImport]
    [Guid("2B2959B6-28BB-52E1-BD60-47595A79D548")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IatInteractiveMessaging
    {
        [DispId(1)]
        void QueryConnectionStatus();

        [DispId(18)]
        void ClearProperties();

        [DispId(27)]
        int SendMessage([In] int RequestedMessageID, out int pMessageID);

        [DispId(28)]
        int UpdateMessage([In] int MessageID);

        [DispId(4)]
        int RemoveMessage([In] int MessageID);

        [DispId(7)]
        int CreateNewOption([In] int RequestedOptionID);
    }

    [ComImport]
    [Guid("2B2959B6-28BB-52E1-BD60-47595A79D548")]
    [CoClass(typeof(atInteractiveMessagingClass))]
    public interface atInteractiveMessaging : IatInteractiveMessaging, _IatInteractiveMessagingEvents_Event
    {
    }

    [ComEventInterface(typeof(_IatInteractiveMessagingEvents), typeof(_IatInteractiveMessagingEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IatInteractiveMessagingEvents_Event
    {
        event _IatInteractiveMessagingEvents_OnConnectionStatusEventHandler OnConnectionStatus;
        event _IatInteractiveMessagingEvents_OnResponseEventHandler OnResponse;
        event _IatInteractiveMessagingEvents_OnTransmissionStatusEventHandler OnTransmissionStatus;
    }

    [ComImport]
    [Guid("5464DED7-4455-5C86-91BC-DD5EC98CBFED")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IatLicensing
    {
        [DispId(1)]
        void QueryConnectionStatus();

        [DispId(2)]
        [return: ComAliasName("TalvaNix.atLicenseStatus")]
        atLicenseStatus ValidateLicenseFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(3)]
        [return: ComAliasName("TalvaNix.atLicenseStatus")]
        atLicenseStatus ValidateLicenseString([In, MarshalAs(UnmanagedType.BStr)] string LicenseString);

        [DispId(5)]
        int GetGatewayOptions();

        [DispId(6)]
        int GetGatewayModuleKey();

        [DispId(7)]
        int GetGatewayClients();

        [DispId(8)]
        int GetLocalClients();
    }

    [ComImport]
    [Guid("5464DED7-4455-5C86-91BC-DD5EC98CBFED")]
    [CoClass(typeof(atLicensingClass))]
    public interface atLicensing : IatLicensing, _IatLicensingEvents_Event
    {
    }

    [ComEventInterface(typeof(_IatLicensingEvents), typeof(_IatLicensingEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IatLicensingEvents_Event
    {
        event _IatLicensingEvents_OnConnectionStatusEventHandler OnConnectionStatus;
    }

    [ComImport]
    [Guid("EAD752E7-350B-5009-B09F-EF78D0DFF2A7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IatMessaging2
    {
        [DispId(5)]
        int Send([In] int RequestedMsgID);

        [DispId(8)]
        void Erase([In] int RequestedMessageID);

        [DispId(10)]
        void QueryConnectionStatus();

        [DispId(11)]
        int SendEx([In] int RequestedMsgID, [In, MarshalAs(UnmanagedType.BStr)] string CallNumber, [In, MarshalAs(UnmanagedType.BStr)] string DisplayMessage, [In, ComAliasName("TalvaNix.enumAlertType")] enumAlertType AlertType, [In, ComAliasName("TalvaNix.enumPriority")] enumPriority Priority);

        [DispId(13)]
        int TechnicalAcknowledge([In] int RequestedMsgID, [In, MarshalAs(UnmanagedType.BStr)] string CallNumber);
    }

    [ComImport]
    [Guid("EAD752E7-350B-5009-B09F-EF78D0DFF2A7")]
    [CoClass(typeof(atMessaging2Class))]
    public interface atMessaging2 : IatMessaging2, _IatMessaging2Events_Event
    {
    }

    [ComEventInterface(typeof(_IatMessaging2Events), typeof(_IatMessaging2Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IatMessaging2Events_Event
    {
        event _IatMessaging2Events_OnMessageStatusEventHandler OnMessageStatus;
        event _IatMessaging2Events_OnAcknowledgeEventHandler OnAcknowledge;
        event _IatMessaging2Events_OnConnectionStatusEventHandler OnConnectionStatus;
    }

    [ComImport]
    [Guid("95CDB8C0-BE29-519C-8B60-7FD04DCFCFC6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IatMobileData2
    {
        [DispId(2)]
        void QueryConnectionStatus();
    }

    [ComImport]
    [Guid("95CDB8C0-BE29-519C-8B60-7FD04DCFCFC6")]
    [CoClass(typeof(atMobileData2Class))]
    public interface atMobileData2 : IatMobileData2, _IatMobileData2Events_Event
    {
    }

    [ComEventInterface(typeof(_IatMobileData2Events), typeof(_IatMobileData2Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IatMobileData2Events_Event
    {
        event _IatMobileData2Events_OnMobileDataEventHandler OnMobileData;
        event _IatMobileData2Events_OnConnectionStatusEventHandler OnConnectionStatus;
    }

    [ComImport]
    [Guid("8DCD4A19-1BB9-516A-B181-99241478CA15")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IatPagingSubscription
    {
        [DispId(1)]
        void QueryConnectionStatus();
    }

    [ComImport]
    [Guid("8DCD4A19-1BB9-516A-B181-99241478CA15")]
    [CoClass(typeof(atPagingSubscriptionClass))]
    public interface atPagingSubscription : IatPagingSubscription, _IatPagingSubscriptionEvents_Event
    {
    }

    [ComEventInterface(typeof(_IatPagingSubscriptionEvents), typeof(_IatPagingSubscriptionEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IatPagingSubscriptionEvents_Event
    {
        event _IatPagingSubscriptionEvents_OnConnectionStatusEventHandler OnConnectionStatus;
        event _IatPagingSubscriptionEvents_OnPagingEventHandler OnPaging;
    }

    [ComImport]
    [Guid("49848F50-5B78-569D-9F9B-2E621CA4846F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IatSystemStatus
    {
        [DispId(1)]
        void QueryConnectionStatus();
    }

    [ComImport]
    [Guid("49848F50-5B78-569D-9F9B-2E621CA4846F")]
    [CoClass(typeof(atSystemStatusClass))]
    public interface atSystemStatus : IatSystemStatus, _IatSystemStatusEvents_Event
    {
    }

    [ComEventInterface(typeof(_IatSystemStatusEvents), typeof(_IatSystemStatusEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IatSystemStatusEvents_Event
    {
        event _IatSystemStatusEvents_OnSystemStatusEventHandler OnSystemStatus;
    }

    [ComImport]
    [Guid("4D723BBF-D8A0-463A-B45C-A5096D6A0FCD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IatAlarm3Events
    {
        [DispId(1)]
        void OnConnectionStatus([In, ComAliasName("TalvaNix.atConnectionStatus2")] TalvaNix.atConnectionStatus2 Status);

        [DispId(2)]
        void OnAlarm([In, MarshalAs(UnmanagedType.BStr)] string CallNumber, [In, ComAliasName("TalvaNix.atAlarmType")] TalvaNix.atAlarmType AlarmType, [In, ComAliasName("TalvaNix.atLocationType")] TalvaNix.atLocationType LocationType, [In, MarshalAs(UnmanagedType.BStr)] string Location);
    }

    [ComVisible(false)]
    public delegate void _IatAlarm3Events_OnAlarmEventHandler([In, MarshalAs(UnmanagedType.BStr)] string CallNumber, [In, ComAliasName("TalvaNix.atAlarmType")] TalvaNix.atAlarmType AlarmType, [In, ComAliasName("TalvaNix.atLocationType")] TalvaNix.atLocationType LocationType, [In, MarshalAs(UnmanagedType.BStr)] string Location);

    [ComVisible(false)]
    public delegate void _IatAvailabilityEvents_OnAvailabilityEventHandler([In, MarshalAs(UnmanagedType.BStr)] string CallNumber, [In, ComAliasName("TalvaNix.atAvailabilityStatus")] TalvaNix.atAvailabilityStatus Status, [In, MarshalAs(UnmanagedType.BStr)] string Details, [In, MarshalAs(UnmanagedType.BStr)] string StorageRackPosition);

    [ComVisible(false)]
    public delegate void _IatInteractiveMessagingEvents_OnResponseEventHandler([In] int MessageID, [In, MarshalAs(UnmanagedType.BStr)] string ResponseData, [In, MarshalAs(UnmanagedType.BStr)] string PromptData, [In, MarshalAs(UnmanagedType.BStr)] string CallNumber);

    [ComVisible(false)]
    public delegate void _IatMobileData2Events_OnMobileDataEventHandler([In, MarshalAs(UnmanagedType.BStr)] string CallNumber, [In, MarshalAs(UnmanagedType.BStr)] string EnteredData);

    [ComVisible(false)]
    public delegate void _IatPagingSubscriptionEvents_OnPagingEventHandler([In, MarshalAs(UnmanagedType.BStr)] string CallNumber, [In, MarshalAs(UnmanagedType.BStr)] string DisplayMessage, [In] int Priority, [In] ref TalvaNix.PagingInfoStruct AdditionalInfo);

    [ComVisible(false)]
    public delegate void _IatSystemStatusEvents_OnSystemStatusEventHandler([In, ComAliasName("TalvaNix.atSystemStatusType")] TalvaNix.atSystemStatusType StatusType, [In, MarshalAs(UnmanagedType.BStr)] string Origin, [In, ComAliasName("TalvaNix.atSystemStatusLevel")] TalvaNix.atSystemStatusLevel Level, [In, MarshalAs(UnmanagedType.BStr)] string Description);

    /// <summary>
    /// Additional paging information passed by reference with OnPaging
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct PagingInfoStruct
    {
    }
}
