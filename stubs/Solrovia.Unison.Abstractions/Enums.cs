// Stand-in for the enums of the building-management host (Solrovia.Unison) that device handlers
// use: debug levels, registration flags, term comparators, alarm types and method results.
using System;

namespace Solrovia.Unison.Abstractions.Enums
{
    public enum DebugLevel
    {
        Critical = 0,
        Error = 1,
        Warning = 2,
        Info = 3,
        Type3 = 4,
        Debug = 5,
        Detail = 6,
        Verbose = 7,
        Tracing = 8,
        Devel = 9,
        Paranoid = 10,

        DEBUGLEVEL_ERROR = Error,
        DEBUGLEVEL_WARNING = Warning,
        DEBUGLEVEL_INFO = Info,
    }

    /// <summary>How an event status is compared with a term's value.</summary>
    public enum TermComparator
    {
        EQ,
        NE,
        GE,
        AH,
        EqualTo = EQ,
    }

    [Flags]
    public enum EventFlags
    {
        None = 0,
        DefaultAlarm = 1,
        DefaultInformation = 2,
        DefaultDisabled = 4,
        HasDefaultState = 8,
        KeepOnSync = 16,
        NotTransmitted = 32,
        ShowMessageBox = 64,
        SoundConfirmation = 128,
    }

    public enum GlobalAlarmType
    {
        None,
        Fire,
        FaultAlarm,
        Fault,
        PreWarning,
        AlertAnnunciation,
        DependentAction,
        Restart,
        ServiceSignal,
        TechnicalAlarm,
        TechnicalWarning,
    }

    [Flags]
    public enum NodeTypeFlags
    {
        None = 0,
        Device = 1,
        Channel = 2,
        Folder = 4,
        TimeConditionalBase = 8,
    }

    [Flags]
    public enum MethodFlags
    {
        None = 0,
        Hidden = 1,
        ParamNumeric = 2,
        PopupCollection = 4,
        ShowResultFormatted = 8,
    }

    public enum EventGlobalType
    {
        None,
        DeviceGlobal,
        DisplayUnitGlobal,
    }

    public enum MethodResponseStatus
    {
        Success,
        Failed,
        Canceled,
        Progress,
        Successful = Success,
    }

    public enum NodeTypeCategory
    {
        None,
        Input,
        TimeChannel,
    }

    public enum RelationGlobalType
    {
        None,
        ZoneMember,
    }

    /// <summary>The value of an alarm status event.</summary>
    public enum AlarmStatus
    {
        Normal = 0,
        Alarm = 1,
    }

    /// <summary>Event status values with a fixed meaning.</summary>
    public static class EventID
    {
        /// <summary>The status of an event that is off.</summary>
        public const int swSystemOff = 0;
    }

    /// <summary>Whether the host goes on to start/stop the children of a node.</summary>
    public enum ChildNodeRunMode
    {
        Continue,
        Skip,
    }
}

namespace WELNETEC.Devices
{
    /// <summary>The kind of block a block method asks for: block (until), isolate, inhibit/disable.</summary>
    public enum BlockMethodType
    {
        Block,
        IS,
        ID,
    }
}
