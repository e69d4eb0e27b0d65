namespace Solrovia.ApplicationServer.Common.Enums
{
    using System;

    /// <summary>
    ///  Solrovia object activity rights
    /// </summary>
    [Flags]
    public enum ActivityRights : long
    {
        /// <summary>
        /// None object activity rights
        /// </summary>
        None = 0,

        /// <summary>
        /// Add object activity rights
        /// </summary>
        AddResource = 1,

        /// <summary>
        /// Delete Resource object activity rights
        /// </summary>
        DeleteResource = 2,

        /// <summary>
        /// Delete object activity rights
        /// </summary>
        Delete = 4,

        /// <summary>
        /// Configure object activity rights
        /// </summary>
        Configure = 8,

        /// <summary>
        /// Execute object activity rights
        /// </summary>
        Execute = 16,

        /// <summary>
        /// Command with low priority rights
        /// </summary>
        CommandLow = 32,
        
        /// <summary>
        /// Command with medium priority activity rights
        /// </summary>
        CommandMedium = 64,

        /// <summary>
        /// Command High priority activity rights
        /// </summary>
        CommandHigh = 128,

        /// <summary>
        /// Command of all rights.
        /// </summary>
        CommandAll = CommandLow + CommandMedium + CommandHigh,

        /// <summary>
        /// View object activity rights
        /// </summary>
        View = 256,

        /// <summary>
        /// Traverse View object activity rights
        /// </summary>
        TraverseView = 512,

        /// <summary>
        /// All activity rights
        /// </summary>
        All = AddResource + DeleteResource + Delete + Configure + Execute + CommandAll + View + TraverseView,
    }

    /// <summary>
    /// Alarm user rights
    /// </summary>
    [Flags]
    public enum AlarmUserRights : long
    {
        /// <summary>
        /// None alarm user rights
        /// </summary>
        None = 0,

        /// <summary>
        /// Allow entry after hour
        /// </summary>
        AllowEntryOutsideHours = 1,

        /// <summary>
        /// Allow to log on to all area
        /// </summary>
        AllowLogOntoAllAreas = 2,

        /// <summary>
        /// Allow access control
        /// </summary>
        AllowAccessControl = 4,

        /// <summary>
        /// Allow camera management
        /// </summary>
        AllowCameraManagement = 8,

        /// <summary>
        /// Allow isolate alarm user rights
        /// </summary>
        AllowIsolate = 16,

        /// <summary>
        /// Allow staff ATM access alarm user rights
        /// </summary>
        AllowStaffAtmAccess = 32,

        /// <summary>
        /// Allow staff PIN management alarm user rights
        /// </summary>
        AllowStaffPinManagement = 64,

        /// <summary>
        /// Allow staff test mode alarm user rights
        /// </summary>
        AllowStaffTestMode = 128,

        /// <summary>
        /// Allow staff log on to area alarm user rights
        /// </summary>
        AllowStaffLogOntoArea = 256,

        /// <summary>
        /// Allow staff alarm restore alarm user rights
        /// </summary>
        AllowStaffAlarmRestore = 512,

        /// <summary>
        /// Allow staff isolate alarm user rights
        /// </summary>
        AllowStaffIsolate = 1024,

        /// <summary>
        /// Allow staff late work alarm user rights
        /// </summary>
        AllowStaffLateWork = 2048,

        /// <summary>
        /// Allow staff mode change alarm user rights
        /// </summary>
        AllowStaffModeChanges = 4096
    }
}
