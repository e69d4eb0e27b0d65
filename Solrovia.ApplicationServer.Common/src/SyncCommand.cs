using System.Collections.Generic;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Synchronous commands understood by the server
    /// </summary>
    public enum SyncCommand
    {
        // Server filter
        DeleteFilter,			        // filter settings
        /// <summary>
        /// No member has an explicit value, so each code is its position in the list: DeleteFilter
        /// is 0 and SaveFilter is 1. Client and server must be built from the same list.
        /// </summary>
        SaveFilter,				        // new filter
        GetFilterSettings,		        // filter name
        /// <summary>
        /// Inserting, removing or reordering any member shifts the number of every member after it,
        /// which breaks clients and servers running different builds.
        /// </summary>
        GetFilterList,
        SetDefaultFilter,		        // set the filter to the default
        UnsubscribeFilter,

        // security
        SecurityLogOn,			        // logon (username,password)
        SecurityLogOff,			        // logoff ()
        SubscribeToMessageBusEvent,     // new message bus event ()
        IsSubscribedToMessageBusEvent,  // is subscribed to the event ()

        GetCommandList,			        // full list of commands
        GetContextMenuCommandList,		// flat list of commands
        /// <summary>
        /// This carries a raw byte payload that is not tied to a controller, matching
        /// ITaskCommandsDispatcher.SendSysCmd.
        /// </summary>
        SendSysCmd,				        // non controller specific command
        /// <summary>
        /// This and the next member carry the same note, but they are separate codes, 10 and 11.
        /// </summary>
        TransactionData,		        // Asynchronous call to get transaction info
        TransactionDataAsync,		    // Asynchronous call to get transaction info
        /// <summary>
        /// This is used when the client has no server connection.
        /// </summary>
        TransactionDataLocalMode,       // Asynchronous call to get transaction info when non connected
        UpdateTransactionFormatter,     // update transaction formatter?

        ControllerAllow,		        // null
        ControllerBlacklist,	        // null
        ControllerIgnore,       

        FilterData,             
        FilterDetails,          
        SetFilterDefault,       
        NewFilter,              
        CopyFilter,             
        UpdateFilter,
        ControllerNew,
        ControllerActioned,
        ControllerConfigurationChange,
        ControllerConfigurationUploadComplete,
        SetAlveVikConfiguration,
        SetHardwareConfiguration,
        ServerException,		
        /// <summary>
        /// The server signals this so the client can show an error after being logged off the
        /// application server.
        /// </summary>
        ServerNoSimulator,          //So that gui can display error swhen it has been logged off the appserver
        // for real time transactions (i.e. door disabled/enabled)
        RealTimeTransaction,	        // SolroviaMessage
        
        GetSiteGroups,			        // no params, return data:- List<groups>
        GetSiteGroup,			        // group name
        GetSitesByGroupRange,
        SaveSiteGroup,
        DeleteSiteGroup,

        /// <summary>
        /// This carries no parameters and is answered with false. Its only purpose is to keep the
        /// connection from timing out.
        /// </summary>
        Heartbeat,                      // heartbeat to keep the connection alive (no params, return false)
        
        GetAllSites,                    // get all the sites
        GetAllBaseStations,             // Get all the base stations
        GetAllTransITs,                 // Get TransITs
        GetSiteDetailOfOneSite,         // Get site detail of one site (include result of update factory config)
        GetControllerOfOneSite,
        GetDeviceOfOneSite,
        GetOutputOfOneSite,
        GetInputOfOneSite,
        SaveOutputConfigurations,
        DeleteSite,
        GetNotActionedControllers,

        // GMS Manager
        GetPropertyValuesOfOneAlveVik,  // Get the values of a alvevik using sqlname and siteid
        GetSitesInSiteRange,
        SaveAlveVik,
        
        /// <summary>
        /// Node-child commands load the explorer tree one level at a time, starting from the root.
        /// </summary>
        GetRootNodeChild,               // Start node, get node of sites(or site groups if there's more than 1), user data.
        GetSiteNodeChild,
        GetSiteGroupCollectionNodeChild,
        GetSiteGroupNodeChild,
        GetSiteRangeNodeChild,
        GetSiteCollectionNodeChild,
        GetTopSiteCollectionNodeChild,
        GetAlveVikCollectionNodeChild,
        /// <summary>
        /// The site and object lookups here depend on the node the request was made for.
        /// </summary>
        GetAvailableSitesInOneNode,         // Get the site which can be used to create new alvevik if there has
        GetAvailableObjectsInOneNode,       // Get the alvevik which can be created using sitenumber and type.
        GetRootNodeContentDetail,
        GetSiteGroupCollectionNodeContentDetail,
        GetSiteCollectionNodeContentDetail,
        GetSiteGroupNodeNodeContentDetail,
        GetSiteRangeNodeContentDetail,
        GetSiteNodeContentDetail,
        GetAlveVikCollectionNodeContentDetail,
        GetAlveVik,
        DeleteAlveVik,
        DeleteAlveVikCollection,    // For alarm user collection.
        CleanupAlveVikCollection,
        
        GetSecurityRoles,
        GetEffectiveRights,
        DeleteSecurityRole,
        SaveSecurityRole,
        GetAlveVikTypeList,
        GetSecurityRole,
        SaveAlarmRole,
        GetAllAlarmRoles,
        GetAlarmRole,
        DeleteAlarmRole,
        SaveAlarmUser,
        GetAllAlarmUsers,
        GetAlarmUser,
        DeleteAlarmUser,
        ValidateCombinedRoles,
        GetAlarmUserAccessToSite,
        GetNextAvailableUserId,
        ValidateTemporaryRoles,
        GetAlarmUserStaffRights,
        GetAlarmUserOfPin,

        BulkUpdateAlveVikProperty,
        BulkUpdateAlveVikArea,

        GetBulkUpdateSiteCollectionNodes,
        GetBulkUpdateSiteCollectionNodesArea,

        GetLogicalSite,
        SaveTemplatedSite,

        GetPortGroupPortsWithProperties,
        GetProtocolServicePortGroups,
        GetProtocolServices,
        DeleteProtocolService,
        GetPortGroupNumbers,
        GetPort,
        SavePort,
        DeletePort,
        GetPortGroup,
        SavePortGroup,
        DeletePortGroup,
        GetProtocolService,
        SaveProtocolService,

        GetAllUsers,
        DeleteApplicationUser,
        UpdateRoleUsers,
        SaveApplicationUser,
        GetAllUsersForRole,
        GetAllUsersForRoleId,
        GetAllRolesForUser,
        GetApplicationUserDetail,
        SaveUserPassword,

        // Communication - Controller port group
        GetControllerPortGroups,
        GetControllerPortGroup,
        SaveControllerPortGroup,
        DeleteControllerPortGroup,
        GetControllerPortGroupConnection,
        GetControllerPortGroupConnections,
        SaveControllerPortGroupConnection,
        DeleteControllerPortGroupConnection,

        // Dashboard
        GetAllUsersWithoutDashboardTemplates,

        //Task
        GetTask,
        GetTasks,
        SaveTask,
        DeleteTask,
        ExecuteTask,
        /// <summary>
        /// This is for internal use only, not for user-started tasks.
        /// </summary>
        ExecuteTaskById,            //For Solrovia GMS internal usage
        TaskCompleted,
        /// <summary>
        /// The application server raises this to every open report window.
        /// </summary>
        ReportTaskCompleted,        //For report window, intend to fire from app server to all windows' task failed event
        CancelTask,                 //Cancel the running task 
        RefreshTasks,               //Refresh next running time and status
        /// <summary>
        /// This is an event the server sends to clients, not a request sent by them.
        /// </summary>
        TaskStatusChanged,          //Fire event when task status changed
        GetReportTaskSubtypes,      //Get available report task subtype
        GetCommandTaskParentTypes,  //Get available command task parent type
        GetDatabaseTaskSubtypes,    //Get available database task subtype
        GetAllTaskSubtypes,         //Get available all task subtype

        GetAvailableSiteNames,
        GetAvailableSiteGroupNames,

        RegisterClientListener,
        SearchAuditInfo,
        GetPhysicalHierarchyData,
        /// <summary>
        /// The reply holds the user name and password.
        /// </summary>
        GetLogOnSettings,           // Get username and password
        DeviceStateEvent,
        GetAlveVikInOneArea,
        GetUserPasswordRules,
        
        IdentifyRtuType,
        GetDeviceStatus,
        GetStatusOfDevices,

        // For multiple users
        GetAvailableRoleNames,
        GetAvailableTaskNames,
        GetAvailableApplicationUserNames,

        SyncCommonAreaProperties,
        SyncCommonProperties,

        RequestServerList,

        // Day types
        GetDayTypes,
        GetRegionSpecificDayTypes,
        GetCommonDayTypes,
        GetUsedInformationOfDayType,
        SaveDayType,
        DeleteDayType,

        // Standard week
        GetStandardWeek,
        GetStandardWeeks,
        SaveStandardWeek,
        DeleteStandardWeek,

        GetRegion,
        GetRegions,
        SaveRegion,
        DeleteRegion,
        GetRegionDayTypes,
        GetCalendarDays,
        GetCalendarDay,
        GetCalendar,
        SaveCalendar,
        SaveCalendarDay,
        DeleteCalendar,
        DeleteCalendarDay,
        GetTimeSchedule,
        GetTimeSchedules,
        GetTimeSchedulesOfSite,
        GetTimeSchedulesOfRegion,
        GetTimeSchedulesByRegion,
        SaveTimeSchedule,
        DeleteTimeSchedule,
        GetTimeScheduleUsedStatus,
        GetTimeInterval,
        GetTimeIntervalsOfTimeSchedule,
        SaveTimeInterval,
        DeleteTimeInterval,
        GetSitesByRegion,
        GetRegionDayTypeInfo,
        GetAlveViksOfOneSiteConnectedToParticularParentObject,

        // Otherpeer notification
        NotifyNewPrimaryServer,
        NewPrimaryServerAck,
        NotifyServerStatus,

        // Non primary computer register itself
        RegisterServer,

        GetNextLogicalIdForAlveVik,
        GetInputOutputEnabledDevicesOfOneSite,

        RemoveDependentInputsOutputs,
        GetAlveVikId,
        GetSiteIdFromSiteNumberInOneRegion,
        GetSiteNumberFromSiteId,
        GetSiteIdFromSiteNumber,
        GetRegionIdFromSiteId,
        
        //Auto generate role by site
        GetAutoGenerateSiteRoles,
        GetSiteSummaryStatus,

        // Computer management for remote desktop
        GetNetworkComputerNames,
        GetMachineShares,
        GetDirectoryContents,

        // Admin - Server management
        GetSystemComponents,            // Get sorted by priority order all the services, backup service, controllers to connect.
        /// <summary>
        /// The new order must cover the whole array, because each entry's priority is set from it.
        /// </summary>
        SetServicePriority,             // Set new priority ordering, must iterate whole array and set priority.
        /// <summary>
        /// This removes the service both from the backup services and from the controllers to
        /// connect.
        /// </summary>
        DeleteService,                  // Remove from backup service and controller to connect.
        RefreshAdminManager,            //Refresh Admin Manager
        GetApplicationServerSettingsData,   //For admin - Application Server
        SaveApplicationServerSettingsData,  //For admin - Application Server
        GetMessageBusSettingsData,          //For admin - Message Bus
        SaveMessageBusSettingsData,         //For admin - Message Bus
        GetProtocolServiceSettingsData,     //For admin - Protocol Service
        SaveProtocolServiceSettingsData,     //For admin - Protocol Service

        // Admin - Diagnostics    
        GetPublishersSubscribersSnapshot,   //For admin - Diagnostics - Publishers Subscribers Snapshot
        GetSubscribersMessageQueue,         //For admin - Diagnostics - MessageBus Event Tracking
        GetSubscriptionForSubscriber,       //For admin - Diagnostics - MessageBus Event Tracking

        GetFilteredDirectoryContents,

        // Printers
        GetPrinters,
        IsPrinterValid,

        // Interface status
        StatusSubscribeSite,
        StatusUnsubscribeSite,
        StatusUnsubscribeAllSites,

        /// <summary>
        /// The reply holds every version compatible with the current one, plus the latest version.
        /// </summary>
        ListCompatibleVersions,    // Gets all versions compatible with current, plus the latest, from the Capability Table

        GetFilteredSiteNodes,

        // Active Directory
        GetApplicationUserDetailBySid,

        // License manager
        GetLicenseInformation,
        GetAvailableStandardWeeks,
        GetAvailableDayTypes,
        GetAvailableTimeSchedules,
        GetAvailableRegions,
        GetActiveDirectoryUsersCount,

        // System password
        GetControllerSecurityInfo,
        UpdateSystemPassword,
        UpdateSerialNumber,
        UpdatePeerParameter,
        UpdateHighLevelInterfaceParameter,

        // Import,convert and link GMS
        GetGmsDatabaseConnection,
        SetGmsDatabaseConnection,
        GetGmsSites,
        ImportGmsSite,
        GetGmsSiteGroups,
        GetSystemSettingsData,
        SaveSystemSettingsData,

        // Reference data
        GetModeChangeList,
        GetAlarmCategoryList,
        GetCardStatusList,
        GetCardTransactionStatusList,
        GetSiteGroupList,

        // Blacklist
        GetBlacklistedControllers,
        SaveBlacklistedControllers,
        RemoveBlacklistedController,

        SaveNewController,

        // External system
        GetThirdPartyMessageFilter,
        UpdateThirdPartyMessageFilter,
        GetMessageFilterReferenceData,
        DeleteDigitalReceiverTemplate,
        SaveDigitalReceiverTemplate,
        ListDigitalReceiverTemplates,
        GetDigitalReceiverTemplateXml,
        GetExternalConnections,
        GetExternalConnection,
        SaveExternalConnection,
        DeleteExternalConnection,
        GetSerialPorts,
        GetTcpIPPorts,

        // Dashboard
        GetDashboardTemplates,
        GetAllUsersForDashboardTemplate,
        UpdateDashboardTemplateUsers,
        GetControllerPortGroupPorts,
        ListPortsForControllerPortGroup,
        UpdatePortsToControllerPortGroup,
        
        // Update controller connection
        UpdateControllerConnectionTable,

        // License Information
        GetLicenseCapacityAvailableCount,
        GetSitesInRange,

        // BaseStation
        SendBaseStationCmd,

        // Decommissioned the controller
        DecommissionController,

        // Get license
        SaveLicenseInformation,
        InvalidLicense,

        //pending configuration
        SavePendingConfiguration,
        GetPendingConfiguration,
        DeleteNonApprovedPendingBlocks,
        DeletePendingConfigBlock,
        
        //Firmware management
        GetFirmwareManagement,
        SaveFirmwareManagement,
        GetSoftwarePackages,
        UpdateSoftwarePackage,
        UpdateSoftwarePackageEntry,        
        GetPackageInfo,
        GetPackageEntryInfo,
        ImportFullSoftwarePackage,
        DeleteSoftwarePackage,
        GetSoftwarePackageExistenceByName,

        GetSiteTimeZones,

        // elevator
        GetDevicesConnectedToElevator,

        //CommonAreaConfig
        GetAlveViksInSystem,
        InsertSystemObjectToPendingConfig,

        // modem string configuration
        GetModemString,
        UpdateModemString,
        DeleteModemString,

        //management
        GetAlveViksUseTimeSchedule,

        GetConfigurationSection,

        ReferencedByObject,

        GetInputUsingActivation,

        SetEventNotification,
        RemoveEventNotification,
        EventNotification,

        //TFTP Download Settings
        UpdateTftpDownloadParameter,

        NotifyUploadedSite,

        //Status
        GetSiteStatusList,
        GetLog4NetPath,
        GetControllerShortStatus,

        //SNMPSettings
        UpdateSnmpParameter,

        //BMS
        GetPulseCountersConnectedToDevice,
        GetBmsInputsConnectedToDevice,
        GetBmsDeviceTypesOfOneSite,

        //IConfigurationObject
        GetCountAlveViksOfOneSite,
        GetPortsOfOneSite,
        GetAlveVikLogicalId,
        AlveVikChangeAsync,

        GetAlveVikNames,
        AlveVikNameChangeAsync,

        GetControllersHardwareType,
        ControllerHardwareTypesChangeAsync,

        SetPanelCustomCode,

        //BMS Panel
        GetAlveVikGenericsInSite,

        //New RTU
        GetAlveVikOfAllSiteWitNewRtu,
        InitializeHardwareConfiguration,

        //user groups
        GetUserGroups,
        SaveUserGroup,
        DeleteUserGroup,

        //For script
        ConvertSolroviaControllerToBackupConfiguration,
        ConvertToAlveViks,
        /// <summary>
        /// The digits are part of the name as it stands. The same applies to the 8003 connection
        /// commands below.
        /// </summary>
        Update8003AlveViks,

        GetAllTimeSchedules,
        GetCommonTimeSchedules,
        GetAllControllers,

        GetKeypadLanguages,
        SaveKeypadLanguage,
        DeleteKeypadLanguage,

        InsertDigitalReceiverTemplateToPendingConfig,

        GetControllersOfOneSite,

        GetAllControllerIds,

        GetControllerConnection8003,
        DeleteControllerConnection8003,
        SaveControllerConnection8003,

        ConfigurationModified,

        /// <summary>
        /// Add new commands after this member, so that the numbers of existing commands stay the
        /// same.
        /// </summary>
        GetProtocolServiceConnectionSummary,
    }
}
