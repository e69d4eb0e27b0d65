namespace Solrovia.ResourceManagement.Properties.Resources {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Normal reader command with:  Access attempted by:{9}  Site:[{4}]  Controller:[{5}]  Reader:[{6}]  Command ID {7}  Command parameter {8}.
        /// </summary>
        public static string FormatMessageDescription_NormalReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_NormalReaderCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open vault command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_OpenVaultCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_OpenVaultCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output activate message command with:  Channels:[{4}]  Output:[{5}]  Controller:[{6}].
        /// </summary>
        public static string FormatMessageDescription_OutputActivateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_OutputActivateCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output. Activate output:[{4}]. Port:[{5}]. Pulse Period:[{6}].
        /// </summary>
        public static string FormatMessageDescription_OutputActivateCommandMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_OutputActivateCommandMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output event:[{0}], Module:[{1}], Output State:[{4}]:[{5}]:[{6}].
        /// </summary>
        public static string FormatMessageDescription_OutputEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_OutputEventMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output isolate command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_OutputIsolateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_OutputIsolateCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port. Isolate:[{4}]. Issue No:[{5}]. State:[{6}].
        /// </summary>
        public static string FormatMessageDescription_OutputIsolateCommandMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_OutputIsolateCommandMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output isolate event.  Obj:[{0}], Status:[{1}], Data:[{2}].
        /// </summary>
        public static string FormatMessageDescription_OutputIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_OutputIsolateEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output status event.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_OutputStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_OutputStatusEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pass through command with:  Access attempted by:{9}  Site:{4}  Controller:{5}  Reader:{6}  Command ID {7}  Command parameter {8}.
        /// </summary>
        public static string FormatMessageDescription_PassThroughCommandMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PassThroughCommandMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pass through event with:  Access attempted by:{9}  Site:{4}  Controller:{5}  Reader:{6}  Command type:{7}  Command data{8}.
        /// </summary>
        public static string FormatMessageDescription_PassThroughEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PassThroughEventMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ports. Perform seismic detector test command. Object:[{0}]. Triggertype:[{1}]. Activation:[{2}[. Autoreset:[{3}]. Forevertimeout:[{4}]. Autoresettimeout:[{5}].
        /// </summary>
        public static string FormatMessageDescription_PerformSeismicDetectorTestCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PerformSeismicDetectorTestCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port  event:{0} Module:{1} Issue:{4} NewState:{5} Site:{6} Controller:{7} Port:{8}.
        /// </summary>
        public static string FormatMessageDescription_PortEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PortEventMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port isolate command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_PortIsolateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PortIsolateCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port isolate event.  Obj:[{0}], Status:[{1}], Data:[{2}].
        /// </summary>
        public static string FormatMessageDescription_PortIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PortIsolateEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port offline command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_PortOfflineCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PortOfflineCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port reboot command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_PortRebootCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PortRebootCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port reset errors command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_PortResetErrorsCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PortResetErrorsCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port restart command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_PortRestartCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PortRestartCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port status event   ... Port      :{0}  Module    :{1}  Status    :{2}  New Status:{7}  Issue     :{4}  Site      :{5}  Controller:{6}.
        /// </summary>
        public static string FormatMessageDescription_PortStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PortStatusEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power supply battery fail event.  Obj:[{0}], Status:[{1}], Data:[{2}].
        /// </summary>
        public static string FormatMessageDescription_PowerSupplyBatteryFailEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PowerSupplyBatteryFailEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power supply event:[{0}], Module:[{1}], Tamper Status:[{4}]:[{5}], Power Status:[{6}]:[{7}], Battery Status:[{8}]:[{9}].
        /// </summary>
        public static string FormatMessageDescription_PowerSupplyEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PowerSupplyEventMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power supply isolate command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_PowerSupplyIsolateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PowerSupplyIsolateCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power supply isolate event.  Obj:[{0}], Status:[{1}], Data:[{2}].
        /// </summary>
        public static string FormatMessageDescription_PowerSupplyIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PowerSupplyIsolateEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power supply power fail event.  Obj:[{0}], Status:[{1}], Data:[{2}].
        /// </summary>
        public static string FormatMessageDescription_PowerSupplyPowerFailEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PowerSupplyPowerFailEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power supply software download event.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_PowerSupplySoftwareDownloadEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PowerSupplySoftwareDownloadEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power supply test command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_PowerSupplyTestCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_PowerSupplyTestCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Process Passthrough Action NUL RS Api.GmsReceiver StrCRLFTab *-EVENT_30:C-2-A-1,+EVENT_30:C-2-A-1,SOLROVIA*2009-11-25,2009-11-25*16:38:16.8543259+11:00  1 * -EVENT_30:45:0x01:0x01,+EVENT_30:45:0x01:0x01,SOLROVIA*International*NONE test2*Access Granted 60:Granted.
        /// </summary>
        public static string FormatMessageDescription_ProcessPassThroughCommandMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ProcessPassThroughCommandMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Process Passthrough Action #CR #LF #HT RS ApiGmsReceiver strCrLfTab ￼		SOLROVIA|Master|*|00:00:00:00|*|*|C-48-A-16|1|*|*|Access Granted Opr` 49 Access Granted ow ` Admin ￼.
        /// </summary>
        public static string FormatMessageDescription_ProcessPassThroughEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ProcessPassThroughEventMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal reader command with:  Obj:[{4}]  Site:[{5}]  Controller[{6}]  Command[{7}].
        /// </summary>
        public static string FormatMessageDescription_ReaderAccessCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderAccessCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader activate buzzer command Site:[{4}] Controller:[{5}] Reader:[{6}] CommandID:[{7}].
        /// </summary>
        public static string FormatMessageDescription_ReaderActivateBuzzerCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderActivateBuzzerCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader activate denied LED command Site:[{4}] Controller:[{5}] Reader:[{6}] CommandID:[{7}].
        /// </summary>
        public static string FormatMessageDescription_ReaderActivateDeniedLedCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderActivateDeniedLedCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader activate interlock command Site:[{4}] Controller:[{5}] Reader:[{6}] CommandID:[{7}].
        /// </summary>
        public static string FormatMessageDescription_ReaderActivateInterlockCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderActivateInterlockCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader activate valid LED command Site:[{4}] Controller:[{5}] Reader:[{6}] CommandID:[{7}].
        /// </summary>
        public static string FormatMessageDescription_ReaderActivateValidLedCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderActivateValidLedCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader command event  Code:[{0}] Module:[{1}] Site:[{4}] Controller:[{5}] Reader:[{6}] CommandCode:[{7}].
        /// </summary>
        public static string FormatMessageDescription_ReaderCardEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderCardEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader command. Description:[{0}]. Command code:[{1}]. Output module:[{2}]. Form A output:[{3}]. Form B output:[{4}]. Trigger module:[{5}]. Trigger input:[{6}].
        /// </summary>
        public static string FormatMessageDescription_ReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader event  code:[{0}] module:[{1}] reader state:[{4}] forced state:[{5}] locked state:[{6}] site:[{8}] controller:[{9}] reader:[{10}].
        /// </summary>
        public static string FormatMessageDescription_ReaderEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderEventMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader extended access command Site:[{4}] Controller:[{5}] Reader:[{6}] CommandID:[{7}].
        /// </summary>
        public static string FormatMessageDescription_ReaderExtendedAccessCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderExtendedAccessCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader isolate command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_ReaderIsolateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderIsolateCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader isolate event.  Obj:[{0}], Status:[{1}], Data:[{2}].
        /// </summary>
        public static string FormatMessageDescription_ReaderIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderIsolateEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 
        ///Loading filter to reader.
        ///
        ///[{0}]
        ///Clear State:[{6}]
        ///Set State:[{7}]
        ///
        ///Site:[{1}]
        ///Controller:[{2}]
        ///Reader:[{3}]
        ///Filter No:[{4}]
        ///Priority:[{5}]
        ///.
        /// </summary>
        public static string FormatMessageDescription_ReaderRequestLoadFilterCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderRequestLoadFilterCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader set PIN code operation command Site:[{4}] Controller:[{5}] Reader:[{6}] CommandID:[{7}] Command parameter:[{8}] Command parameter 2:[{9}].
        /// </summary>
        public static string FormatMessageDescription_ReaderSetPinOperationCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderSetPinOperationCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader event {0]} Module:[{1}] IsolateType:[{4}] IsolateState:[{5}] IsolateSoak:[{6}] IsolateDuration:[{7}] IsolatePulseOnTime:[{8}] IsolatePulseOffTime:[{9}] Site:[{10}] Controller:[{11}] Reader:[{12}].
        /// </summary>
        public static string FormatMessageDescription_ReaderStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderStatusEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader unforce command Site:[{4}] Controller:[{5}] Reader:[{6}] CommandID:[{7}].
        /// </summary>
        public static string FormatMessageDescription_ReaderUnforceCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderUnforceCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader unlock command Site:[{4}] Controller:[{5}] Reader:[{6}] CommandID:[{7}].
        /// </summary>
        public static string FormatMessageDescription_ReaderUnlockCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ReaderUnlockCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset input command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_ResetInputCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ResetInputCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restart controller command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_RestartControllerCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_RestartControllerCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server event:[{0}], Module:[{1}].
        /// </summary>
        public static string FormatMessageDescription_ServerEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ServerEventMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CommServer Queue full event.  Obj:[{0}], Status:[{1}].
        /// </summary>
        public static string FormatMessageDescription_ServerQueueFullEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ServerQueueFullEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device information event   ... Site    :{4}  Controller  :{5}  Version   :{7}  Tag       :{6}.
        /// </summary>
        public static string FormatMessageDescription_SiteDeviceInformationEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_SiteDeviceInformationEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device inforamtion event.  Obj:[{0}], Status:[{1}], Data:[{2}].
        /// </summary>
        public static string FormatMessageDescription_SiteDeviceTreeStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_SiteDeviceTreeStatusEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site event:[{0}], Module:[{1}], Respond Message Type:[{4}], ID:[{5}].
        /// </summary>
        public static string FormatMessageDescription_SiteEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_SiteEventMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site extended status event   ... Site    :{4}  No of BadCrc  :{5}  No of BadLrc   :{7}  Protocol  :{6}.
        /// </summary>
        public static string FormatMessageDescription_SiteExtendedStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_SiteExtendedStatusEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legacy GMS site status.  Module:[{0}],Site:[{4}],Type:[{5}],ID:[{6}].
        /// </summary>
        public static string FormatMessageDescription_SiteLegacyGmsStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_SiteLegacyGmsStatusEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site status event   ... Site      :{4}  TAS   :{5}  Error   :{6}.
        /// </summary>
        public static string FormatMessageDescription_SiteShortStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_SiteShortStatusEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site status event.  Obj:[{0}], Status:[{1}], Data:[{2}].
        /// </summary>
        public static string FormatMessageDescription_SiteStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_SiteStatusEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Soak input command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_SoakInputCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_SoakInputCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activate spare output door command.  Obj:[{0}], Status:[{1}], Data:[{2}].
        /// </summary>
        public static string FormatMessageDescription_SpareOutputActivateDoorCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_SpareOutputActivateDoorCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deactivate spare output door command.  Obj:[{0}], Status:[{1}], Data:[{2}].
        /// </summary>
        public static string FormatMessageDescription_SpareOutputDeactivateDoorCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_SpareOutputDeactivateDoorCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Third party application event.  Code:[{0}], Module:[{1}].
        /// </summary>
        public static string FormatMessageDescription_ThirdPartyApplicationEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ThirdPartyApplicationEventMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Third party device event  area data[{0]} Module:[{1}] IsolateType:[{4}] IsolateState:[{5}].
        /// </summary>
        public static string FormatMessageDescription_ThirdPartyDeviceAreaEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ThirdPartyDeviceAreaEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Third party device event.  Data:[{0}] Module:[{1}] Type:[{4}] Latitude:[{5}] Longitude:[{6}].
        /// </summary>
        public static string FormatMessageDescription_ThirdPartyDeviceEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ThirdPartyDeviceEventMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Third party device isolate event.  Code:[{0}], Module:[{1}], Status:[{4}], Data:[{5}], Site:[{6}].
        /// </summary>
        public static string FormatMessageDescription_ThirdPartyDeviceIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ThirdPartyDeviceIsolateEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Third party device schedule event.  Obj:[{0}], Status:[{1}], Data:[{2}].
        /// </summary>
        public static string FormatMessageDescription_ThirdPartyDeviceScheduleEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ThirdPartyDeviceScheduleEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger activate command  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_TriggerActivateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_TriggerActivateCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Triggers. Trigger activate command. EventType:[{4}]. Site:[{5}]. Controller:[{6}]. Alt Port:[{7}]. Alt Module:[{8}]. Alt Input:[{9}]. Port Address:[{10}]. Module Address:[{11}]. Input Address:[{12}]. Isolation Period:[{13}]. Isolation State:[{14}]. Duration:[{15}] Duration State:[{16}]. Duration On Transition:[{17}]. Duration Off Transition:[{18}].
        /// </summary>
        public static string FormatMessageDescription_TriggerActivateCommandMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_TriggerActivateCommandMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger event:{0}, module:{1}, trigger state:{4}.
        /// </summary>
        public static string FormatMessageDescription_TriggerEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_TriggerEventMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger isolate event.  Obj:[{0}], Status:[{1}], Data:[{2}].
        /// </summary>
        public static string FormatMessageDescription_TriggerIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_TriggerIsolateEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlock door command.  Obj:[{0}], Attempted Access:[{9}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_UnlockDoorCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_UnlockDoorCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlock reader command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_UnlockReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_UnlockReaderCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsoak input command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_UnsoakInputCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_UnsoakInputCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Untranslated command message with total bytes:{0} command name:{1} Destination address:{2} sender address:{3} from site:{4} controller:{5} reader:{6] door:[7] spare output:[8] spare input:[9].
        /// </summary>
        public static string FormatMessageDescription_UntranslatedCommandMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_UntranslatedCommandMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Untranslated event message with total bytes:{0} message code:{1} event name:{2} message data:{3} from site:{4} controller:{5} reader:{6] door:[7] spare output:[8] spare input:[9].
        /// </summary>
        public static string FormatMessageDescription_UntranslatedEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_UntranslatedEventMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User event:[{0}], Module:[{1}], User:[{4}], Tag Format:[{5}], Card Number:[{6}], Pin Number:[{7}], Facility Code:[{8}].
        /// </summary>
        public static string FormatMessageDescription_UserEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_UserEventMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VaultController event:[{0}], Module:[{1}].
        /// </summary>
        public static string FormatMessageDescription_VaultControllerEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_VaultControllerEventMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault controller isolate command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_VaultControllerIsolateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_VaultControllerIsolateCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault controller isolate event.  Obj:[{0}], Status:[{1}], Data:[{2}].
        /// </summary>
        public static string FormatMessageDescription_VaultControllerIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_VaultControllerIsolateEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault controller software download event.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_VaultControllerSoftwareDownloadEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_VaultControllerSoftwareDownloadEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault event:[{0}], Module:[{1}], Tamper Status:[{4}]:[{5}], Seismic Status:[{6}]:[{7}], User Door1 Status:[{8}]:[{9}], User Door2 Status:[{10}]:[{11}], Timelock Status:[{12}]:[{13}], Door Tamper Status:[{14}]:[{15}], Primary Reset Status:[{16}]:[{17}], Alternate Reset Status:[{18}]:[{19}], Menu Reset Status:[{20}]:[{21}], External Test Status:[{22}]:[{23}], Output Enabled Status:[{24}]:[{25}], Time Delay Active Status:[{26}]:[{27}].
        /// </summary>
        public static string FormatMessageDescription_VaultEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_VaultEventMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault isolate command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_VaultIsolateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_VaultIsolateCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault isolate event.  Code:[{0}], Module:[{1}], Status:[{4}], Data:[{5}].
        /// </summary>
        public static string FormatMessageDescription_VaultIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_VaultIsolateEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open vault command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_VaultOpenCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_VaultOpenCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault seismic test command.  Obj:[{0}], Status:[{1}], Reason:[{2}].
        /// </summary>
        public static string FormatMessageDescription_VaultSeismicTestCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_VaultSeismicTestCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Admin Manager Service.
        /// </summary>
        public static string Forms_AboutBox_AdminManagerService {
            get {
                return ResourceManager.GetString("Forms_AboutBox_AdminManagerService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solrovia Access expert.
        /// </summary>
        public static string Forms_AboutBox_lblProgName {
            get {
                return ResourceManager.GetString("Forms_AboutBox_lblProgName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string Forms_AboutBox_rbtnOK {
            get {
                return ResourceManager.GetString("Forms_AboutBox_rbtnOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string Forms_AboutBox_rlblVersion {
            get {
                return ResourceManager.GetString("Forms_AboutBox_rlblVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Manager Service.
        /// </summary>
        public static string Forms_AboutBox_SiteManagerService {
            get {
                return ResourceManager.GetString("Forms_AboutBox_SiteManagerService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Information.
        /// </summary>
        public static string Forms_AboutBox_this {
            get {
                return ResourceManager.GetString("Forms_AboutBox_this", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audit Trail.
        /// </summary>
        public static string Forms_AuditTrail_gvAuditTrailInfo {
            get {
                return ResourceManager.GetString("Forms_AuditTrail_gvAuditTrailInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Results.
        /// </summary>
        public static string Forms_AuditTrail_lblResults {
            get {
                return ResourceManager.GetString("Forms_AuditTrail_lblResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audit trail.
        /// </summary>
        public static string Forms_AuditTrail_this {
            get {
                return ResourceManager.GetString("Forms_AuditTrail_this", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string Forms_BlackListedControllerView_btnClose {
            get {
                return ResourceManager.GetString("Forms_BlackListedControllerView_btnClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string Forms_BlackListedControllerView_btnRefresh {
            get {
                return ResourceManager.GetString("Forms_BlackListedControllerView_btnRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Remove.
        /// </summary>
        public static string Forms_BlackListedControllerView_btnRemove {
            get {
                return ResourceManager.GetString("Forms_BlackListedControllerView_btnRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to radTitleBar1.
        /// </summary>
        public static string Forms_CalendarView_ctlTitleBar {
            get {
                return ResourceManager.GetString("Forms_CalendarView_ctlTitleBar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calendar.
        /// </summary>
        public static string Forms_CalendarView_this {
            get {
                return ResourceManager.GetString("Forms_CalendarView_this", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Forms_CustomProperty_btnCancel {
            get {
                return ResourceManager.GetString("Forms_CustomProperty_btnCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string Forms_CustomProperty_btnOK {
            get {
                return ResourceManager.GetString("Forms_CustomProperty_btnOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Property &amp;Name:.
        /// </summary>
        public static string Forms_CustomProperty_lblName {
            get {
                return ResourceManager.GetString("Forms_CustomProperty_lblName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Property &amp;Type:.
        /// </summary>
        public static string Forms_CustomProperty_lblType {
            get {
                return ResourceManager.GetString("Forms_CustomProperty_lblType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Property.
        /// </summary>
        public static string Forms_CustomProperty_radLabel1 {
            get {
                return ResourceManager.GetString("Forms_CustomProperty_radLabel1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Property.
        /// </summary>
        public static string Forms_CustomProperty_this {
            get {
                return ResourceManager.GetString("Forms_CustomProperty_this", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DockableForm.
        /// </summary>
        public static string Forms_DockableForm_this {
            get {
                return ResourceManager.GetString("Forms_DockableForm_this", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Forms_FilterOption_btnCancel {
            get {
                return ResourceManager.GetString("Forms_FilterOption_btnCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select &amp;None.
        /// </summary>
        public static string Forms_FilterOption_btnNone {
            get {
                return ResourceManager.GetString("Forms_FilterOption_btnNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string Forms_FilterOption_btnOK {
            get {
                return ResourceManager.GetString("Forms_FilterOption_btnOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select &amp;All.
        /// </summary>
        public static string Forms_FilterOption_btnSelectAll {
            get {
                return ResourceManager.GetString("Forms_FilterOption_btnSelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Commands.
        /// </summary>
        public static string Forms_FilterOption_cbCommands {
            get {
                return ResourceManager.GetString("Forms_FilterOption_cbCommands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Events.
        /// </summary>
        public static string Forms_FilterOption_lblEvents {
            get {
                return ResourceManager.GetString("Forms_FilterOption_lblEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filter Name:.
        /// </summary>
        public static string Forms_FilterOption_lblFilterName {
            get {
                return ResourceManager.GetString("Forms_FilterOption_lblFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Type.
        /// </summary>
        public static string Forms_FilterOption_lblMessageType {
            get {
                return ResourceManager.GetString("Forms_FilterOption_lblMessageType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EventType.
        /// </summary>
        public static string Forms_FilterOption_tabEventType {
            get {
                return ResourceManager.GetString("Forms_FilterOption_tabEventType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Objects.
        /// </summary>
        public static string Forms_FilterOption_tabObjects {
            get {
                return ResourceManager.GetString("Forms_FilterOption_tabObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Option.
        /// </summary>
        public static string Forms_FilterOption_this {
            get {
                return ResourceManager.GetString("Forms_FilterOption_this", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Color.
        /// </summary>
        public static string Forms_FilterOption_tstrMain {
            get {
                return ResourceManager.GetString("Forms_FilterOption_tstrMain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        public static string Forms_FilterSelection_btnAdd {
            get {
                return ResourceManager.GetString("Forms_FilterSelection_btnAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Forms_FilterSelection_btnCancel {
            get {
                return ResourceManager.GetString("Forms_FilterSelection_btnCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Criteria.
        /// </summary>
        public static string Forms_FilterSelection_btnChange {
            get {
                return ResourceManager.GetString("Forms_FilterSelection_btnChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        public static string Forms_FilterSelection_btnCopy {
            get {
                return ResourceManager.GetString("Forms_FilterSelection_btnCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        public static string Forms_FilterSelection_btnDefault {
            get {
                return ResourceManager.GetString("Forms_FilterSelection_btnDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        public static string Forms_FilterSelection_btnNewTm {
            get {
                return ResourceManager.GetString("Forms_FilterSelection_btnNewTm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string Forms_FilterSelection_btnOK {
            get {
                return ResourceManager.GetString("Forms_FilterSelection_btnOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Remove.
        /// </summary>
        public static string Forms_FilterSelection_btnRemove {
            get {
                return ResourceManager.GetString("Forms_FilterSelection_btnRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Filters.
        /// </summary>
        public static string Forms_FilterSelection_lblFilters {
            get {
                return ResourceManager.GetString("Forms_FilterSelection_lblFilters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item 1.
        /// </summary>
        public static string Forms_FilterSelection_radComboBoxItem1 {
            get {
                return ResourceManager.GetString("Forms_FilterSelection_radComboBoxItem1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item 1.
        /// </summary>
        public static string Forms_FilterSelection_radListBoxItem1 {
            get {
                return ResourceManager.GetString("Forms_FilterSelection_radListBoxItem1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item 2.
        /// </summary>
        public static string Forms_FilterSelection_radListBoxItem2 {
            get {
                return ResourceManager.GetString("Forms_FilterSelection_radListBoxItem2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item 3.
        /// </summary>
        public static string Forms_FilterSelection_radListBoxItem3 {
            get {
                return ResourceManager.GetString("Forms_FilterSelection_radListBoxItem3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filter.
        /// </summary>
        public static string Forms_FilterSelection_this {
            get {
                return ResourceManager.GetString("Forms_FilterSelection_this", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Forms_FilterSetting_btCancel {
            get {
                return ResourceManager.GetString("Forms_FilterSetting_btCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string Forms_FilterSetting_btOk {
            get {
                return ResourceManager.GetString("Forms_FilterSetting_btOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filter.
        /// </summary>
        public static string Forms_FilterSetting_lblCriteria {
            get {
                return ResourceManager.GetString("Forms_FilterSetting_lblCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filters.
        /// </summary>
        public static string Forms_FilterSetting_this {
            get {
                return ResourceManager.GetString("Forms_FilterSetting_this", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string Forms_LicenseWarning_rbtnOK {
            get {
                return ResourceManager.GetString("Forms_LicenseWarning_rbtnOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Abort.
        /// </summary>
        public static string Forms_LocalizedMessageDialog_btnAbort {
            get {
                return ResourceManager.GetString("Forms_LocalizedMessageDialog_btnAbort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Forms_LocalizedMessageDialog_btnCancel {
            get {
                return ResourceManager.GetString("Forms_LocalizedMessageDialog_btnCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Ignore.
        /// </summary>
        public static string Forms_LocalizedMessageDialog_btnIgnore {
            get {
                return ResourceManager.GetString("Forms_LocalizedMessageDialog_btnIgnore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;No.
        /// </summary>
        public static string Forms_LocalizedMessageDialog_btnNo {
            get {
                return ResourceManager.GetString("Forms_LocalizedMessageDialog_btnNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string Forms_LocalizedMessageDialog_btnOK {
            get {
                return ResourceManager.GetString("Forms_LocalizedMessageDialog_btnOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Retry.
        /// </summary>
        public static string Forms_LocalizedMessageDialog_btnRetry {
            get {
                return ResourceManager.GetString("Forms_LocalizedMessageDialog_btnRetry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Yes.
        /// </summary>
        public static string Forms_LocalizedMessageDialog_btnYes {
            get {
                return ResourceManager.GetString("Forms_LocalizedMessageDialog_btnYes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Details.
        /// </summary>
        public static string Forms_LocalizedMessageDialog_lblDetails {
            get {
                return ResourceManager.GetString("Forms_LocalizedMessageDialog_lblDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        public static string Forms_LocalizedMessageDialog_lblText {
            get {
                return ResourceManager.GetString("Forms_LocalizedMessageDialog_lblText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (This section will disappear again when you press OK.).
        /// </summary>
        public static string Forms_LocalizedMessageDialog_txtDetails {
            get {
                return ResourceManager.GetString("Forms_LocalizedMessageDialog_txtDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Forms_LogOnForm_btnCancel {
            get {
                return ResourceManager.GetString("Forms_LogOnForm_btnCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log in.
        /// </summary>
        public static string Forms_LogOnForm_btnLogin {
            get {
                return ResourceManager.GetString("Forms_LogOnForm_btnLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto log in.
        /// </summary>
        public static string Forms_LogOnForm_cbAutoLogOn {
            get {
                return ResourceManager.GetString("Forms_LogOnForm_cbAutoLogOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language Type.
        /// </summary>
        public static string Forms_LogOnForm_lblLanguage {
            get {
                return ResourceManager.GetString("Forms_LogOnForm_lblLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password.
        /// </summary>
        public static string Forms_LogOnForm_lblPassword {
            get {
                return ResourceManager.GetString("Forms_LogOnForm_lblPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Name.
        /// </summary>
        public static string Forms_LogOnForm_lblUserName {
            get {
                return ResourceManager.GetString("Forms_LogOnForm_lblUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solrovia Access Expert - Log in.
        /// </summary>
        public static string Forms_LogOnForm_this {
            get {
                return ResourceManager.GetString("Forms_LogOnForm_this", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MultiPropertyGridBase.
        /// </summary>
        public static string Forms_MultiPropertyGridBase_this {
            get {
                return ResourceManager.GetString("Forms_MultiPropertyGridBase_this", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NonDock Form.
        /// </summary>
        public static string Forms_NonDockableForm_this {
            get {
                return ResourceManager.GetString("Forms_NonDockableForm_this", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NonDockableFormBase.
        /// </summary>
        public static string Forms_NonDockableFormBase_this {
            get {
                return ResourceManager.GetString("Forms_NonDockableFormBase_this", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Physical Hierarchy.
        /// </summary>
        public static string Forms_ObjectExplorer_this {
            get {
                return ResourceManager.GetString("Forms_ObjectExplorer_this", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string Forms_ObjectExplorerDetail_btnRefresh {
            get {
                return ResourceManager.GetString("Forms_ObjectExplorerDetail_btnRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronize.
        /// </summary>
        public static string Forms_ObjectExplorerDetail_btnSynchronize {
            get {
                return ResourceManager.GetString("Forms_ObjectExplorerDetail_btnSynchronize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Up.
        /// </summary>
        public static string Forms_ObjectExplorerDetail_btnUp {
            get {
                return ResourceManager.GetString("Forms_ObjectExplorerDetail_btnUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Contents.
        /// </summary>
        public static string Forms_ObjectExplorerDetail_gvAreaContent {
            get {
                return ResourceManager.GetString("Forms_ObjectExplorerDetail_gvAreaContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object Explorer Detail.
        /// </summary>
        public static string Forms_ObjectExplorerDetail_gvObjectExplorerDetail {
            get {
                return ResourceManager.GetString("Forms_ObjectExplorerDetail_gvObjectExplorerDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Node Name:.
        /// </summary>
        public static string Forms_ObjectExplorerDetail_lblNodeName {
            get {
                return ResourceManager.GetString("Forms_ObjectExplorerDetail_lblNodeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Node Path:.
        /// </summary>
        public static string Forms_ObjectExplorerDetail_lblNodePath {
            get {
                return ResourceManager.GetString("Forms_ObjectExplorerDetail_lblNodePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Physical hierarchy of Solrovia object.
        /// </summary>
        public static string Forms_ObjectExplorerDetail_lblPhysicalHierarchyOfAlveVik {
            get {
                return ResourceManager.GetString("Forms_ObjectExplorerDetail_lblPhysicalHierarchyOfAlveVik", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to radToolStrip1.
        /// </summary>
        public static string Forms_ObjectExplorerDetail_radToolStrip1 {
            get {
                return ResourceManager.GetString("Forms_ObjectExplorerDetail_radToolStrip1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open vault.
        /// </summary>
        public static string Forms_ObjectExplorerDetail_radToolStripElement1 {
            get {
                return ResourceManager.GetString("Forms_ObjectExplorerDetail_radToolStripElement1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset Tampers.
        /// </summary>
        public static string Forms_ObjectExplorerDetail_radToolStripItem1 {
            get {
                return ResourceManager.GetString("Forms_ObjectExplorerDetail_radToolStripItem1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device State.
        /// </summary>
        public static string Forms_ObjectExplorerDetail_rgvDeviceState {
            get {
                return ResourceManager.GetString("Forms_ObjectExplorerDetail_rgvDeviceState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object Explorer Details.
        /// </summary>
        public static string Forms_ObjectExplorerDetail_this {
            get {
                return ResourceManager.GetString("Forms_ObjectExplorerDetail_this", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Save.
        /// </summary>
        public static string Forms_ObjectExplorerDetail_tvPhysicalHierarchy {
            get {
                return ResourceManager.GetString("Forms_ObjectExplorerDetail_tvPhysicalHierarchy", resourceCulture);
            }
        }
    }
}
