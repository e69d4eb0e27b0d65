namespace Solrovia.ResourceManagement.Properties.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Device.
        /// </summary>
        public static string MacroRule_Display_IsolatedStatus {
            get {
                return ResourceManager.GetString("MacroRule_Display_IsolatedStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keypad Category.
        /// </summary>
        public static string MacroRule_Display_KeypadCategory {
            get {
                return ResourceManager.GetString("MacroRule_Display_KeypadCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode.
        /// </summary>
        public static string MacroRule_Display_Mode {
            get {
                return ResourceManager.GetString("MacroRule_Display_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode Transition.
        /// </summary>
        public static string MacroRule_Display_Mode_StatusTransition {
            get {
                return ResourceManager.GetString("MacroRule_Display_Mode_StatusTransition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network.
        /// </summary>
        public static string MacroRule_Display_NetworkStatus {
            get {
                return ResourceManager.GetString("MacroRule_Display_NetworkStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notification Level.
        /// </summary>
        public static string MacroRule_Display_NotificationLevel {
            get {
                return ResourceManager.GetString("MacroRule_Display_NotificationLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order.
        /// </summary>
        public static string MacroRule_Display_Order {
            get {
                return ResourceManager.GetString("MacroRule_Display_Order", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solrovia Object Type.
        /// </summary>
        public static string MacroRule_Display_AlveVikType {
            get {
                return ResourceManager.GetString("MacroRule_Display_AlveVikType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel Status.
        /// </summary>
        public static string MacroRule_Display_PanelStatus {
            get {
                return ResourceManager.GetString("MacroRule_Display_PanelStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load Test.
        /// </summary>
        public static string MacroRule_Display_PerformLoadTest {
            get {
                return ResourceManager.GetString("MacroRule_Display_PerformLoadTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port Test.
        /// </summary>
        public static string MacroRule_Display_PortTest {
            get {
                return ResourceManager.GetString("MacroRule_Display_PortTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset Position.
        /// </summary>
        public static string MacroRule_Display_PresetPosition {
            get {
                return ResourceManager.GetString("MacroRule_Display_PresetPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader Category.
        /// </summary>
        public static string MacroRule_Display_ReaderCategory {
            get {
                return ResourceManager.GetString("MacroRule_Display_ReaderCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader(s).
        /// </summary>
        public static string MacroRule_Display_Readers {
            get {
                return ResourceManager.GetString("MacroRule_Display_Readers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote Action.
        /// </summary>
        public static string MacroRule_Display_RemoteAction {
            get {
                return ResourceManager.GetString("MacroRule_Display_RemoteAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote Solrovia Object Type.
        /// </summary>
        public static string MacroRule_Display_RemoteAlveVikType {
            get {
                return ResourceManager.GetString("MacroRule_Display_RemoteAlveVikType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset All IO.
        /// </summary>
        public static string MacroRule_Display_ResetAllIO {
            get {
                return ResourceManager.GetString("MacroRule_Display_ResetAllIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset Count.
        /// </summary>
        public static string MacroRule_Display_ResetAreaCount {
            get {
                return ResourceManager.GetString("MacroRule_Display_ResetAreaCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset Counter.
        /// </summary>
        public static string MacroRule_Display_ResetCounter {
            get {
                return ResourceManager.GetString("MacroRule_Display_ResetCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset Type.
        /// </summary>
        public static string MacroRule_Display_ResetType {
            get {
                return ResourceManager.GetString("MacroRule_Display_ResetType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rule Type.
        /// </summary>
        public static string MacroRule_Display_RuleType {
            get {
                return ResourceManager.GetString("MacroRule_Display_RuleType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Running State.
        /// </summary>
        public static string MacroRule_Display_RunningState {
            get {
                return ResourceManager.GetString("MacroRule_Display_RunningState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule Interval Status.
        /// </summary>
        public static string MacroRule_Display_ScheduleInterval_StatusTransition {
            get {
                return ResourceManager.GetString("MacroRule_Display_ScheduleInterval_StatusTransition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security.
        /// </summary>
        public static string MacroRule_Display_SecurityLevel {
            get {
                return ResourceManager.GetString("MacroRule_Display_SecurityLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site.
        /// </summary>
        public static string MacroRule_Display_Site {
            get {
                return ResourceManager.GetString("MacroRule_Display_Site", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State.
        /// </summary>
        public static string MacroRule_Display_StateValue {
            get {
                return ResourceManager.GetString("MacroRule_Display_StateValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm Condition.
        /// </summary>
        public static string MacroRule_Display_StatusAlarmCondition {
            get {
                return ResourceManager.GetString("MacroRule_Display_StatusAlarmCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status Condition.
        /// </summary>
        public static string MacroRule_Display_StatusCondition {
            get {
                return ResourceManager.GetString("MacroRule_Display_StatusCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status Transition.
        /// </summary>
        public static string MacroRule_Display_StatusTransition {
            get {
                return ResourceManager.GetString("MacroRule_Display_StatusTransition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status Type.
        /// </summary>
        public static string MacroRule_Display_StatusType {
            get {
                return ResourceManager.GetString("MacroRule_Display_StatusType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger.
        /// </summary>
        public static string MacroRule_Display_TriggerId {
            get {
                return ResourceManager.GetString("MacroRule_Display_TriggerId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Has no Trigger.
        /// </summary>
        public static string MacroRule_Display_TriggerSpecified {
            get {
                return ResourceManager.GetString("MacroRule_Display_TriggerSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cash Vault Category.
        /// </summary>
        public static string MacroRule_Display_VaultCategory {
            get {
                return ResourceManager.GetString("MacroRule_Display_VaultCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekday(s).
        /// </summary>
        public static string MacroRule_Display_Weekdays {
            get {
                return ResourceManager.GetString("MacroRule_Display_Weekdays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to add more action to the action list?.
        /// </summary>
        public static string MacroRule_Editor_Action_Question {
            get {
                return ResourceManager.GetString("MacroRule_Editor_Action_Question", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select &apos;Action Required&apos;, &apos;Device Type&apos;.
        /// </summary>
        public static string MacroRule_Editor_Action_Step1 {
            get {
                return ResourceManager.GetString("MacroRule_Editor_Action_Step1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select &apos;Device&apos;.
        /// </summary>
        public static string MacroRule_Editor_Action_Step2 {
            get {
                return ResourceManager.GetString("MacroRule_Editor_Action_Step2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to add more condition to the condition list?.
        /// </summary>
        public static string MacroRule_Editor_Condition_Question {
            get {
                return ResourceManager.GetString("MacroRule_Editor_Condition_Question", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select &apos;When&apos;, &apos;This&apos;.
        /// </summary>
        public static string MacroRule_Editor_Condition_Step1 {
            get {
                return ResourceManager.GetString("MacroRule_Editor_Condition_Step1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select &apos;Device&apos;, and type an appropriate value.
        /// </summary>
        public static string MacroRule_Editor_Condition_Step2 {
            get {
                return ResourceManager.GetString("MacroRule_Editor_Condition_Step2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macro Rules Editor.
        /// </summary>
        public static string MacroRule_Editor_Title {
            get {
                return ResourceManager.GetString("MacroRule_Editor_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action.
        /// </summary>
        public static string MacroRule_RuleType_Action {
            get {
                return ResourceManager.GetString("MacroRule_RuleType_Action", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Condition, when the rule type is,.
        /// </summary>
        public static string MacroRule_RuleType_Condition {
            get {
                return ResourceManager.GetString("MacroRule_RuleType_Condition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value of Analogue Input is.
        /// </summary>
        public static string MacroRule_Text_AnalogueInputCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_AnalogueInputCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to equals.
        /// </summary>
        public static string MacroRule_Text_AnalogueInputCondition_Equal {
            get {
                return ResourceManager.GetString("MacroRule_Text_AnalogueInputCondition_Equal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is equal to or less than.
        /// </summary>
        public static string MacroRule_Text_AnalogueInputCondition_EqualOrLess {
            get {
                return ResourceManager.GetString("MacroRule_Text_AnalogueInputCondition_EqualOrLess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is equal to or greater than.
        /// </summary>
        public static string MacroRule_Text_AnalogueInputCondition_GreatOrEqual {
            get {
                return ResourceManager.GetString("MacroRule_Text_AnalogueInputCondition_GreatOrEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Area count to.
        /// </summary>
        public static string MacroRule_Text_AreaAction_EndAreaCount {
            get {
                return ResourceManager.GetString("MacroRule_Text_AreaAction_EndAreaCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Area mode to.
        /// </summary>
        public static string MacroRule_Text_AreaAction_EndMode {
            get {
                return ResourceManager.GetString("MacroRule_Text_AreaAction_EndMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and &apos;Set to normal mode&apos; .
        /// </summary>
        public static string MacroRule_Text_AreaAction_EndReset {
            get {
                return ResourceManager.GetString("MacroRule_Text_AreaAction_EndReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and &apos;Set Area Security&apos; to.
        /// </summary>
        public static string MacroRule_Text_AreaAction_EndSecurity {
            get {
                return ResourceManager.GetString("MacroRule_Text_AreaAction_EndSecurity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and.
        /// </summary>
        public static string MacroRule_Text_AreaAction_Extra {
            get {
                return ResourceManager.GetString("MacroRule_Text_AreaAction_Extra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to this Area.
        /// </summary>
        public static string MacroRule_Text_AreaAction_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_AreaAction_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value of Area Count is.
        /// </summary>
        public static string MacroRule_Text_AreaCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_AreaCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and &apos;Capture Events&apos;.
        /// </summary>
        public static string MacroRule_Text_CameraAction_CaptureEvents {
            get {
                return ResourceManager.GetString("MacroRule_Text_CameraAction_CaptureEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Camera Category, &apos;.
        /// </summary>
        public static string MacroRule_Text_CameraAction_Category {
            get {
                return ResourceManager.GetString("MacroRule_Text_CameraAction_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and set &apos;Capture Disabled Cameras Status&apos; to.
        /// </summary>
        public static string MacroRule_Text_CameraAction_DisabledStatus {
            get {
                return ResourceManager.GetString("MacroRule_Text_CameraAction_DisabledStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to for.
        /// </summary>
        public static string MacroRule_Text_CameraAction_Duration {
            get {
                return ResourceManager.GetString("MacroRule_Text_CameraAction_Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To Preset Position - &apos;.
        /// </summary>
        public static string MacroRule_Text_CameraAction_PresetPosition {
            get {
                return ResourceManager.GetString("MacroRule_Text_CameraAction_PresetPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Camera.
        /// </summary>
        public static string MacroRule_Text_CameraAction_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_CameraAction_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and then to State is.
        /// </summary>
        public static string MacroRule_Text_CameraAction_StateValue {
            get {
                return ResourceManager.GetString("MacroRule_Text_CameraAction_StateValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Card Type.
        /// </summary>
        public static string MacroRule_Text_CardTypeAction_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_CardTypeAction_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm Event is.
        /// </summary>
        public static string MacroRule_Text_Condition_AlarmEvent {
            get {
                return ResourceManager.GetString("MacroRule_Text_Condition_AlarmEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Triggered.
        /// </summary>
        public static string MacroRule_Text_Condition_AlarmEventTrigger {
            get {
                return ResourceManager.GetString("MacroRule_Text_Condition_AlarmEventTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event is.
        /// </summary>
        public static string MacroRule_Text_Condition_Event {
            get {
                return ResourceManager.GetString("MacroRule_Text_Condition_Event", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Triggered.
        /// </summary>
        public static string MacroRule_Text_Condition_EventTrigger {
            get {
                return ResourceManager.GetString("MacroRule_Text_Condition_EventTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Controller Category, &apos;.
        /// </summary>
        public static string MacroRule_Text_ControllerAction_Category {
            get {
                return ResourceManager.GetString("MacroRule_Text_ControllerAction_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and perform remote action - &apos;.
        /// </summary>
        public static string MacroRule_Text_ControllerAction_Remote {
            get {
                return ResourceManager.GetString("MacroRule_Text_ControllerAction_Remote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Controller.
        /// </summary>
        public static string MacroRule_Text_ControllerAction_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_ControllerAction_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status of Controller is.
        /// </summary>
        public static string MacroRule_Text_ControllerCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_ControllerCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and Reset Counter.
        /// </summary>
        public static string MacroRule_Text_CounterAction_Reset {
            get {
                return ResourceManager.GetString("MacroRule_Text_CounterAction_Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value of Counter is.
        /// </summary>
        public static string MacroRule_Text_CounterAction_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_CounterAction_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status of , &apos;.
        /// </summary>
        public static string MacroRule_Text_DeviceCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_DeviceCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Door Category, &apos;.
        /// </summary>
        public static string MacroRule_Text_DoorAction_Category {
            get {
                return ResourceManager.GetString("MacroRule_Text_DoorAction_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and set to Isolation Mode.
        /// </summary>
        public static string MacroRule_Text_DoorAction_Isolate {
            get {
                return ResourceManager.GetString("MacroRule_Text_DoorAction_Isolate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Door.
        /// </summary>
        public static string MacroRule_Text_DoorAction_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_DoorAction_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status of Door Controller is.
        /// </summary>
        public static string MacroRule_Text_DoorControllerCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_DoorControllerCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Elevator.
        /// </summary>
        public static string MacroRule_Text_ElevatorAction_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_ElevatorAction_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and.
        /// </summary>
        public static string MacroRule_Text_Extra {
            get {
                return ResourceManager.GetString("MacroRule_Text_Extra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to to turn on/off.
        /// </summary>
        public static string MacroRule_Text_InputAction_End {
            get {
                return ResourceManager.GetString("MacroRule_Text_InputAction_End", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and.
        /// </summary>
        public static string MacroRule_Text_InputAction_Extra {
            get {
                return ResourceManager.GetString("MacroRule_Text_InputAction_Extra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turn on/off.
        /// </summary>
        public static string MacroRule_Text_InputAction_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_InputAction_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Category, &apos;.
        /// </summary>
        public static string MacroRule_Text_InputCategory_InternalCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_InputCategory_InternalCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Category, &apos;.
        /// </summary>
        public static string MacroRule_Text_InputCategory_NotifiedAlarm {
            get {
                return ResourceManager.GetString("MacroRule_Text_InputCategory_NotifiedAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and turn on/off.
        /// </summary>
        public static string MacroRule_Text_InputCategory_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_InputCategory_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This input is.
        /// </summary>
        public static string MacroRule_Text_InputCondition_InternalCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_InputCondition_InternalCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Input is.
        /// </summary>
        public static string MacroRule_Text_InputCondition_NotifiedAlarm {
            get {
                return ResourceManager.GetString("MacroRule_Text_InputCondition_NotifiedAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status of , &apos;.
        /// </summary>
        public static string MacroRule_Text_IODeviceCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_IODeviceCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Keypad.
        /// </summary>
        public static string MacroRule_Text_KeypadAction_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_KeypadAction_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status of Keypad is.
        /// </summary>
        public static string MacroRule_Text_KeypadCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_KeypadCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to to turn on/off and.
        /// </summary>
        public static string MacroRule_Text_OutputAction_End {
            get {
                return ResourceManager.GetString("MacroRule_Text_OutputAction_End", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to for.
        /// </summary>
        public static string MacroRule_Text_OutputAction_EndDuration {
            get {
                return ResourceManager.GetString("MacroRule_Text_OutputAction_EndDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to for, even if this object is isolated.
        /// </summary>
        public static string MacroRule_Text_OutputAction_Extra {
            get {
                return ResourceManager.GetString("MacroRule_Text_OutputAction_Extra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turn on/off.
        /// </summary>
        public static string MacroRule_Text_OutputAction_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_OutputAction_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status of , &apos;.
        /// </summary>
        public static string MacroRule_Text_OutputCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_OutputCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and set to &apos;force dial&apos; the number to.
        /// </summary>
        public static string MacroRule_Text_PortAction_ForceDial {
            get {
                return ResourceManager.GetString("MacroRule_Text_PortAction_ForceDial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Port.
        /// </summary>
        public static string MacroRule_Text_PortAction_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_PortAction_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and&apos;Perform Port Test&apos;.
        /// </summary>
        public static string MacroRule_Text_PortAction_Test {
            get {
                return ResourceManager.GetString("MacroRule_Text_PortAction_Test", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and Load Test State.
        /// </summary>
        public static string MacroRule_Text_PowerSupplyAction_LoadTest {
            get {
                return ResourceManager.GetString("MacroRule_Text_PowerSupplyAction_LoadTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Power supply.
        /// </summary>
        public static string MacroRule_Text_PowerSupplyAction_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_PowerSupplyAction_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status of Power supply is.
        /// </summary>
        public static string MacroRule_Text_PowerSupplyCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_PowerSupplyCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To request, send, export, &apos;.
        /// </summary>
        public static string MacroRule_Text_Prefix_Action_1 {
            get {
                return ResourceManager.GetString("MacroRule_Text_Prefix_Action_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos; attribute, and configure &apos;.
        /// </summary>
        public static string MacroRule_Text_Prefix_Action_2 {
            get {
                return ResourceManager.GetString("MacroRule_Text_Prefix_Action_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configure &apos;.
        /// </summary>
        public static string MacroRule_Text_Prefix_Condition_1_ContinuousLevel {
            get {
                return ResourceManager.GetString("MacroRule_Text_Prefix_Condition_1_ContinuousLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to When, &apos;.
        /// </summary>
        public static string MacroRule_Text_Prefix_Condition_1_SingleEdge {
            get {
                return ResourceManager.GetString("MacroRule_Text_Prefix_Condition_1_SingleEdge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to with &apos; attribute to.
        /// </summary>
        public static string MacroRule_Text_Prefix_Condition_2 {
            get {
                return ResourceManager.GetString("MacroRule_Text_Prefix_Condition_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader Category, &apos;.
        /// </summary>
        public static string MacroRule_Text_ReaderAction_Category {
            get {
                return ResourceManager.GetString("MacroRule_Text_ReaderAction_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and Clear Passback Status.
        /// </summary>
        public static string MacroRule_Text_ReaderAction_ClearPassbackStatus {
            get {
                return ResourceManager.GetString("MacroRule_Text_ReaderAction_ClearPassbackStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to for only.
        /// </summary>
        public static string MacroRule_Text_ReaderAction_Duration {
            get {
                return ResourceManager.GetString("MacroRule_Text_ReaderAction_Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and then set mode to.
        /// </summary>
        public static string MacroRule_Text_ReaderAction_Reset {
            get {
                return ResourceManager.GetString("MacroRule_Text_ReaderAction_Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Reader.
        /// </summary>
        public static string MacroRule_Text_ReaderAction_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_ReaderAction_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status of all , &apos;.
        /// </summary>
        public static string MacroRule_Text_ReaderCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_ReaderCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Timer.
        /// </summary>
        public static string MacroRule_Text_TimerAction {
            get {
                return ResourceManager.GetString("MacroRule_Text_TimerAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status of Timer is.
        /// </summary>
        public static string MacroRule_Text_TimerCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_TimerCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On&apos;, &apos;.
        /// </summary>
        public static string MacroRule_Text_TimeScheduleCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_TimeScheduleCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to devices,&apos;.
        /// </summary>
        public static string MacroRule_Text_TimeScheduleCondition_CustomAreaCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_TimeScheduleCondition_CustomAreaCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  and &apos;.
        /// </summary>
        public static string MacroRule_Text_TimeScheduleCondition_CustomTime {
            get {
                return ResourceManager.GetString("MacroRule_Text_TimeScheduleCondition_CustomTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and set to off.
        /// </summary>
        public static string MacroRule_Text_TriggerAction_End {
            get {
                return ResourceManager.GetString("MacroRule_Text_TriggerAction_End", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to for.
        /// </summary>
        public static string MacroRule_Text_TriggerAction_EndDuration {
            get {
                return ResourceManager.GetString("MacroRule_Text_TriggerAction_EndDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and value of Trigger Running State is.
        /// </summary>
        public static string MacroRule_Text_TriggerAction_Running {
            get {
                return ResourceManager.GetString("MacroRule_Text_TriggerAction_Running", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable.
        /// </summary>
        public static string MacroRule_Text_TriggerAction_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_TriggerAction_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status of Trigger is.
        /// </summary>
        public static string MacroRule_Text_TriggerCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_TriggerCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cash Vault Category, &apos;.
        /// </summary>
        public static string MacroRule_Text_VaultAction_Category {
            get {
                return ResourceManager.GetString("MacroRule_Text_VaultAction_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to for only.
        /// </summary>
        public static string MacroRule_Text_VaultAction_Duration {
            get {
                return ResourceManager.GetString("MacroRule_Text_VaultAction_Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Vault.
        /// </summary>
        public static string MacroRule_Text_VaultAction_Start {
            get {
                return ResourceManager.GetString("MacroRule_Text_VaultAction_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status of Vault is.
        /// </summary>
        public static string MacroRule_Text_VaultCondition {
            get {
                return ResourceManager.GetString("MacroRule_Text_VaultCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string MessageBox_Error_Caption {
            get {
                return ResourceManager.GetString("MessageBox_Error_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string MessageBox_Info_Caption {
            get {
                return ResourceManager.GetString("MessageBox_Info_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        public static string MessageBox_Warning_Caption {
            get {
                return ResourceManager.GetString("MessageBox_Warning_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login in failed, please check your username and password and try again.
        /// </summary>
        public static string MessageBoxError_LogOnCredentialsBlockedExceptionMessage {
            get {
                return ResourceManager.GetString("MessageBoxError_LogOnCredentialsBlockedExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login in failed, please check your username and password and try again.
        /// </summary>
        public static string MessageBoxError_LogOnCredentialsExceptionMessage {
            get {
                return ResourceManager.GetString("MessageBoxError_LogOnCredentialsExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login in failure.
        /// </summary>
        public static string MessageBoxError_LogOnMessageCaption {
            get {
                return ResourceManager.GetString("MessageBoxError_LogOnMessageCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login in failed, you don&apos;t have sufficient security permission to access the site.
        /// </summary>
        public static string MessageBoxError_LogOnSecurityExceptionMessage {
            get {
                return ResourceManager.GetString("MessageBoxError_LogOnSecurityExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security Error.
        /// </summary>
        public static string MessageBoxError_SecurityExceptionCaption {
            get {
                return ResourceManager.GetString("MessageBoxError_SecurityExceptionCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check whether the user has sufficient permission.
        /// </summary>
        public static string MessageBoxError_SecurityExceptionMessage {
            get {
                return ResourceManager.GetString("MessageBoxError_SecurityExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown Error.
        /// </summary>
        public static string MessageBoxError_UnknownExceptionCaption {
            get {
                return ResourceManager.GetString("MessageBoxError_UnknownExceptionCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please contact system administrator for further information.
        /// </summary>
        public static string MessageBoxError_UnknownExceptionMessage {
            get {
                return ResourceManager.GetString("MessageBoxError_UnknownExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string MessageBoxErrorCaption {
            get {
                return ResourceManager.GetString("MessageBoxErrorCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string MessageBoxInfoCaption {
            get {
                return ResourceManager.GetString("MessageBoxInfoCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Command Controller Settings.
        /// </summary>
        public static string MessagebusConfiguration_Category_CommandController {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Category_CommandController", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failover Settings.
        /// </summary>
        public static string MessagebusConfiguration_Category_Failover {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Category_Failover", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Settings.
        /// </summary>
        public static string MessagebusConfiguration_Category_General {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Category_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Logger Settings.
        /// </summary>
        public static string MessagebusConfiguration_Category_MessageLogger {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Category_MessageLogger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cache Pool Settings.
        /// </summary>
        public static string MessagebusConfiguration_Category_StatusCache {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Category_StatusCache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indicates whether the service should create a backup net.tcp connection (in addition to the HTTP one) for multicast communication.
        /// </summary>
        public static string MessagebusConfiguration_Description_8003Connection {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_8003Connection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indicates whether the status cache service should enable performance counters .
        /// </summary>
        public static string MessagebusConfiguration_Description_CachePerformanceCounterEnabled {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_CachePerformanceCounterEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indicates whether the command controller should enable performance counters.
        /// </summary>
        public static string MessagebusConfiguration_Description_CommandControllerPerformanceCounterEnabled {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_CommandControllerPerformanceCounterEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indicates whether replication between the ASAD and Backup Hubs should be enabled.
        /// </summary>
        public static string MessagebusConfiguration_Description_ReplicationEnabled {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_ReplicationEnabled", resourceCulture);
            }
        }
        
        public static string MessagebusConfiguration_Description_DialingRules {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_DialingRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indicates if service proxy will encrypt messages send over the MessageBus .
        /// </summary>
        public static string MessagebusConfiguration_Description_Encrypt {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_Encrypt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Heartbeat periodical checking time in seconds; default is 5 seconds.
        /// </summary>
        public static string MessagebusConfiguration_Description_HeartbeatFrequency {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_HeartbeatFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Heartbeat timeout in seconds; Default is 20 seconds.
        /// </summary>
        public static string MessagebusConfiguration_Description_HeartbeatTimeout {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_HeartbeatTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Machine license identifier of the ASAD .
        /// </summary>
        public static string MessagebusConfiguration_Description_MachineLicenseId {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_MachineLicenseId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indicates whether the message bus service should enable performance counters.
        /// </summary>
        public static string MessagebusConfiguration_Description_MessagebusPerformanceCounterEnabled {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_MessagebusPerformanceCounterEnabled", resourceCulture);
            }
        }
        
        public static string MessagebusConfiguration_Description_MessageLoggerBulkCopyMaxSize {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_MessageLoggerBulkCopyMaxSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Message Logger force run BCP interval in hours (0-23); Default is 12 hour.
        /// </summary>
        public static string MessagebusConfiguration_Description_MessageLoggerForceBcpInterval {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_MessageLoggerForceBcpInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indicates whether the message logger should enable performance counters .
        /// </summary>
        public static string MessagebusConfiguration_Description_MessageLoggerPerformanceCounterEnabled {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_MessageLoggerPerformanceCounterEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The routing retry band in seconds. This specifies the maximum tolerable delay in routing an asynchronous response back to the requesting client when a cache pool route is not known at the time the response is obtained. If the response cannot be routed within this band, it will be discarded; Default is 120 seconds.
        /// </summary>
        public static string MessagebusConfiguration_Description_RoutingRetryBand {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_RoutingRetryBand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Machine license identifier of the ABUH .
        /// </summary>
        public static string MessagebusConfiguration_Description_ServerLicenseId {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_ServerLicenseId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The queue size for buffering messages between subscriber application services and the message bus; Default is 50 Messages.
        /// </summary>
        public static string MessagebusConfiguration_Description_SubscriberMessageQueueSize {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Description_SubscriberMessageQueueSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dialing Rules.
        /// </summary>
        public static string MessagebusConfiguration_Display_DialingRules {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Display_DialingRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Heartbeat periodical checking time for subscribers; default is 5 seconds.
        /// </summary>
        public static string MessagebusConfiguration_Error_HeartbeatFrequency {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Error_HeartbeatFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Heartbeat timeout seconds; default is 120 seconds.
        /// </summary>
        public static string MessagebusConfiguration_Error_HeartbeatTimeout {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Error_HeartbeatTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Message Logger database bulk copy write record number; Default is 2000.
        /// </summary>
        public static string MessagebusConfiguration_Error_MessageLoggerBulkCopyMaxSize {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Error_MessageLoggerBulkCopyMaxSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Message Logger force run BCP interval in hours (1-24 hours); Default is 12 hours.
        /// </summary>
        public static string MessagebusConfiguration_Error_MessageLoggerForceBcpInterval {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Error_MessageLoggerForceBcpInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary 8003 Connection.
        /// </summary>
        public static string MessagebusConfiguration_Error_Primary8003Connection {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Error_Primary8003Connection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The queue size for buffering messages between subscriber application services and the message bus; Default is 50 Messages.
        /// </summary>
        public static string MessagebusConfiguration_Error_SubscriberMessageQueueSize {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_Error_SubscriberMessageQueueSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 8003 Connection.
        /// </summary>
        public static string MessagebusConfiguration_PropertyName_8003Connection {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_PropertyName_8003Connection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status Cache Performance Counter Enabled.
        /// </summary>
        public static string MessagebusConfiguration_PropertyName_CachePerformanceCounterEnabled {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_PropertyName_CachePerformanceCounterEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Command Controller Performance Counter Enabled.
        /// </summary>
        public static string MessagebusConfiguration_PropertyName_CommandControllerPerformanceCounterEnabled {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_PropertyName_CommandControllerPerformanceCounterEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replication Enabled.
        /// </summary>
        public static string MessagebusConfiguration_PropertyName_ReplicationEnabled {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_PropertyName_ReplicationEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encrypt.
        /// </summary>
        public static string MessagebusConfiguration_PropertyName_Encrypt {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_PropertyName_Encrypt", resourceCulture);
            }
        }
    }
}
