/*
 * Wraps one node configuration object, DataObject, so that it can be edited in a property grid and
 * saved. Most properties are pass-throughs: they find a property of the same name on DataObject by
 * reflection and read or write it only when its type matches, so one container class serves
 * devices, ports, doors, readers and areas. A second group of values lives on the container
 * itself. The ISerializable constructor and GetObjectData carry that group, storing DataObject
 * beside it as a byte array, and GetPropertiesToSave writes a subset that depends on DataObject's
 * type into a DataTable. Some setters reach other objects through ParentObject and its Controller,
 * so DataObject and ParentObject must be assigned before those setters are used.
 */
using Solrovia.ApplicationServer.Common;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Serialized through its own ISerializable members rather than field by field, so only the
    /// keys named in GetObjectData travel; values that pass through to DataObject travel inside the
    /// DataObject bytes.
    /// </summary>
    [Serializable]
    public class AlveVikGenericNodeContainer : ISerializable
    {
        /// <summary>
        /// Plain-text web server password, held in memory only; GetObjectData and
        /// GetPropertiesToSave write EncryptedWebserverPassword instead.
        /// </summary>
        [NonSerialized] 
        private string webServerPassword;
        /// <summary>
        /// Plain-text GPRS password, likewise held in memory only; the persisted form is
        /// EncryptedGprsPassword.
        /// </summary>
        [NonSerialized] 
        private string gprsPassword;
        /// <summary>
        /// Backing field for InitializationStrings, the Id of a row in the controller's modem
        /// table; the setter compares the new value against it to detect a real change.
        /// </summary>
        private int initializationStrings;
        /// <summary>
        /// Protocol for a container built with the parameterless constructor; deserialization
        /// overwrites it.
        /// </summary>
        private PortProtocol portProtocol = PortProtocol.SolroviaDeviceLoopProtocol;

        /// <summary>
        /// Leaves DataObject and ParentObject null; until DataObject is assigned, every
        /// pass-through getter returns a default and every pass-through setter does nothing.
        /// </summary>
        public AlveVikGenericNodeContainer()
        {
        }

        /// <summary>
        /// Deserialization constructor; every key read here must match a key written in
        /// GetObjectData, and a missing key makes the SerializationInfo getters throw.
        /// </summary>
        public AlveVikGenericNodeContainer(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // DataObject is restored first, from its own byte form; a null entry leaves DataObject
            // null, so pass-through properties fall back to their defaults.
            var dataObject = (byte[])info.GetValue("DataObject", typeof(byte[]));
            if (dataObject != null)
                DataObject = ConfigurationSerializeHelper.Deserialize(dataObject);

            ApplyComplianceLevelDefaults = info.GetBoolean("ApplyComplianceLevelDefaults");
            // Runs the InitializationStrings setter, but ParentObject is still null at this point,
            // so the GPRS dial modifier is not touched during deserialization.
            InitializationStrings = info.GetInt32("InitializationStrings");
            Calendar = info.GetInt32("Calendar");
            IPAddressOfLocalNode = info.GetString("IPAddressOfLocalNode");
            UdpPortToSendDataTo = info.GetInt32("UdpPortToSendDataTo");
            DluPhoneNumber = info.GetString("DluPhoneNumber");
            EncryptedWebserverPassword = info.GetString("EncryptedWebserverPassword");
            EncryptedGprsPassword = info.GetString("EncryptedGprsPassword");
            PublicIPAddress = info.GetString("PublicIPAddress");
            PublicUdpPort = info.GetInt32("PublicUdpPort");
            HardwareVersion = info.GetString("HardwareVersion");
            SerialNumber = info.GetString("SerialNumber");
            MaxInputs = info.GetInt32("MaxInputs");
            MaxOutputs = info.GetInt32("MaxOutputs");
            MaxDoors = info.GetInt32("MaxDoors");
            DigitalReceiverTemplate = info.GetInt32("DigitalReceiverTemplate");
            // Enums are stored as boxed values, so they are read back with GetValue and cast to
            // their own type.
            PortProtocol = (PortProtocol)info.GetValue("PortProtocol", typeof(PortProtocol));
            NumberOfInputs = info.GetInt32("NumberOfInputs");
            NumberOfOutputs = info.GetInt32("NumberOfOutputs");
            AutoCreateControllerChildNodes = (Setup8003)info.GetValue("AutoCreateControllerChildNodes", typeof(Setup8003));
            AutoCreate = info.GetBoolean("AutoCreate");
        }

        /// <summary>
        /// Writes the same keys the deserialization constructor reads; a new persisted property has
        /// to be added in both places with an identical name and type.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // DataObject is flattened to bytes by ConfigurationSerializeHelper, so every property
            // routed through getProperty or setProperty is carried inside this one entry rather
            // than as a separate key.
            info.AddValue("DataObject", ConfigurationSerializeHelper.Serialize(DataObject));
            info.AddValue("ApplyComplianceLevelDefaults", ApplyComplianceLevelDefaults);
            info.AddValue("InitializationStrings", InitializationStrings);
            info.AddValue("Calendar", Calendar);
            info.AddValue("IPAddressOfLocalNode", IPAddressOfLocalNode);
            info.AddValue("UdpPortToSendDataTo", UdpPortToSendDataTo);
            info.AddValue("DluPhoneNumber", DluPhoneNumber);
            info.AddValue("EncryptedWebserverPassword", EncryptedWebserverPassword);
            info.AddValue("EncryptedGprsPassword", EncryptedGprsPassword);
            info.AddValue("PublicIPAddress", PublicIPAddress);
            info.AddValue("PublicUdpPort", PublicUdpPort);
            info.AddValue("HardwareVersion", HardwareVersion);
            info.AddValue("SerialNumber", SerialNumber);
            info.AddValue("MaxInputs", MaxInputs);
            info.AddValue("MaxOutputs", MaxOutputs);
            info.AddValue("MaxDoors", MaxDoors);
            info.AddValue("DigitalReceiverTemplate", DigitalReceiverTemplate);
            info.AddValue("PortProtocol", PortProtocol);
            info.AddValue("NumberOfInputs", NumberOfInputs);
            info.AddValue("NumberOfOutputs", NumberOfOutputs);
            info.AddValue("AutoCreateControllerChildNodes", AutoCreateControllerChildNodes);
            info.AddValue("AutoCreate", AutoCreate);
        }

        /// <summary>
        /// Owning node wrapper that supplies Controller, SiteId, ParentId, DisplayProvider and
        /// HardwareType to the setters with side effects; GetObjectData does not write it, so it
        /// has to be set again after deserialization.
        /// </summary>
        public AlveVikGeneric ParentObject { get; set; }

        /// <summary>
        /// Configuration object that the pass-through properties read and write by reflection; its
        /// runtime type also decides which entries GetPropertiesToSave writes.
        /// </summary>
        public ConfigurationBase DataObject { get; set; }

        /// <summary>
        /// Pass-through to an AreaId property on DataObject; it returns 0 and ignores writes when
        /// the current DataObject has no int property of that name, so one member serves inputs,
        /// outputs, readers and doors.
        /// </summary>
        [TypeConverter(typeof(GenericAreaIdConverter))]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Area, CurrentObjectType = OpenAlveVikType.Input)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Area, CurrentObjectType = OpenAlveVikType.Output)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Area, CurrentObjectType = OpenAlveVikType.Reader)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Area, CurrentObjectType = OpenAlveVikType.Door)]
        public int AreaId
        {
            get { return getProperty<int>("AreaId"); }
            set { setProperty(value, "AreaId"); }
        }

        /// <summary>
        /// List view of an int[] property on DataObject; the getter returns a new list each time,
        /// so adding to that list changes nothing until the whole list is assigned back through the
        /// setter.
        /// </summary>
        [TypeConverter(typeof(GenericAreaIdsConverter))]
        [Editor(typeof(CheckedListBoxEditor<int>), typeof(UITypeEditor))]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Area, CurrentObjectType = OpenAlveVikType.Device8003)]
        public List<int> AreaIds
        {
            get { return getListProperty<int>("AreaIds"); }
            set { setListProperty(value, "AreaIds"); }
        }

        /// <summary>
        /// Same array-backed pattern as AreaIds, here for the card format ids referenced by a
        /// reader.
        /// </summary>
        [TypeConverter(typeof(GenericCardFormatIdConverter))]
        [Editor(typeof(CheckedListBoxEditor<int>), typeof(UITypeEditor))]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.CardFormat, CurrentObjectType = OpenAlveVikType.Reader)]
        public List<int> CardFormatIds
        {
            get { return getListProperty<int>("CardFormatIds"); }
            set { setListProperty(value, "CardFormatIds"); }
        }

        [TypeConverter(typeof(GenericPresenceZoneIdConverter))]
        [Editor(typeof(CheckedListBoxEditor<int>), typeof(UITypeEditor))]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.PresenceZone, CurrentObjectType = OpenAlveVikType.Reader)]
        public List<int> EnterIntoPresenceZoneIds
        {
            get { return getListProperty<int>("EnterIntoPresenceZoneIds"); }
            set { setListProperty(value, "EnterIntoPresenceZoneIds"); }
        }

        /// <summary>
        /// Shares its converter and editor with EnterIntoPresenceZoneIds but maps to a separate
        /// array on DataObject.
        /// </summary>
        [TypeConverter(typeof(GenericPresenceZoneIdConverter))]
        [Editor(typeof(CheckedListBoxEditor<int>), typeof(UITypeEditor))]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.PresenceZone, CurrentObjectType = OpenAlveVikType.Reader)]
        public List<int> ExitOutOfPresenceZoneIds
        {
            get { return getListProperty<int>("ExitOutOfPresenceZoneIds"); }
            set { setListProperty(value, "ExitOutOfPresenceZoneIds"); }
        }

        /// <summary>
        /// Stores the logical id of the parent device on DataObject, then resolves it to the
        /// server-side id held in ParentObject.ParentId; RefreshProperties.Repaint makes the grid
        /// redraw after the change.
        /// </summary>
        [TypeConverter(typeof(GenericParentIdConverter))]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int ParentDeviceId
        {
            get { return getProperty<int>("ParentDeviceId"); }
            set
            {
                setProperty(value, "ParentDeviceId");
                // Order matters: the logical id is stored first and then setParentId queries the
                // controller; if neither a device nor a controller with that logical id is found,
                // ParentId receives the non-positive lookup result.
                setParentId(value);
            }
        }

        [TypeConverter(typeof(GenericTimeScheduleConverter))]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.TimeSchedule, CurrentObjectType = OpenAlveVikType.Area)]
        public int NormalScheduleId
        {
            get { return getProperty<int>("NormalScheduleId"); }
            set { setProperty(value, "NormalScheduleId"); }
        }

        [TypeConverter(typeof(GenericTimeScheduleConverter))]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.TimeSchedule, CurrentObjectType = OpenAlveVikType.Door)]
        public int EgressScheduleId
        {
            get { return getProperty<int>("EgressScheduleId"); }
            set { setProperty(value, "EgressScheduleId"); }
        }

        [TypeConverter(typeof(GenericTimeScheduleConverter))]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.TimeSchedule, CurrentObjectType = OpenAlveVikType.Reader)]
        public int ScheduleId
        {
            get { return getProperty<int>("ScheduleId"); }
            set { setProperty(value, "ScheduleId"); }
        }

        [TypeConverter(typeof(GenericExpansionCardSlotConverter))]
        public int ExpansionCardSlot
        {
            get { return getProperty<int>("ExpansionCardSlot"); }
            set { setProperty(value, "ExpansionCardSlot"); }
        }

        [TypeConverter(typeof(GenericPointNumberOnParentConverter))]
        public int PointNumberOnParent
        {
            get { return getProperty<int>("PointNumberOnParent"); }
            set { setProperty(value, "PointNumberOnParent"); }
        }

        [TypeConverter(typeof(GenericReaderConverter))]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Reader, CurrentObjectType = OpenAlveVikType.Door)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int ReaderInId
        {
            get { return getProperty<int>("ReaderInId"); }
            set
            {
                setProperty(value, "ReaderInId");
                
                // For a Door8003Configuration, choosing the entry reader also moves the door onto
                // that reader's parent device and point; other node types only store the id.
                if (DataObject is Door8003Configuration)
                    setDoorProperties(value);
            }
        }

        [TypeConverter(typeof(GenericReaderConverter))]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Reader, CurrentObjectType = OpenAlveVikType.Door)]
        public int ReaderOutId
        {
            get { return getProperty<int>("ReaderOutId"); }
            set { setProperty(value, "ReaderOutId"); }
        }

        [TypeConverter(typeof(DataBitConverter))]
        public int DataBits
        {
            get { return getProperty<int>("DataBits"); }
            set { setProperty(value, "DataBits"); }
        }

        [TypeConverter(typeof(GenericFirstDeviceAddressConverter))]
        public int FirstDeviceAddress
        {
            get { return getProperty<int>("FirstDeviceAddress"); }
            set { setProperty(value, "FirstDeviceAddress"); }
        }

        [Editor(typeof(DebugLoggingSubCategoryEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(DebugLoggingSubCategoryStringConverter))]
        public DebugLoggingSubCategory DebugLoggingSubCategory
        {
            // getProperty matches the declared type exactly, so DataObject must declare this
            // property with the same enum type or reads give the default value.
            get { return getProperty<DebugLoggingSubCategory>("DebugLoggingSubCategory"); }
            set { setProperty(value, "DebugLoggingSubCategory"); }
        }

        /// <summary>
        /// Stored as an int on DataObject; IntegerToFloatConverter supplies the displayed form, so
        /// any scaling lives in that converter and not here.
        /// </summary>
        [TypeConverter(typeof(IntegerToFloatConverter))]
        public int ExpectedTemperatureRangeLowerBound
        {
            get { return getProperty<int>("ExpectedTemperatureRangeLowerBound"); }
            set { setProperty(value, "ExpectedTemperatureRangeLowerBound"); }
        }

        [TypeConverter(typeof(IntegerToFloatConverter))]
        public int ExpectedTemperatureRangeUpperBound
        {
            get { return getProperty<int>("ExpectedTemperatureRangeUpperBound"); }
            set { setProperty(value, "ExpectedTemperatureRangeUpperBound"); }
        }

        [TypeConverter(typeof(IntegerToFloatConverter))]
        public int ExpectedInputVoltageRangeLowerBound
        {
            get { return getProperty<int>("ExpectedInputVoltageRangeLowerBound"); }
            set { setProperty(value, "ExpectedInputVoltageRangeLowerBound"); }
        }

        [TypeConverter(typeof(IntegerToFloatConverter))]
        public int ExpectedInputVoltageRangeUpperBound
        {
            get { return getProperty<int>("ExpectedInputVoltageRangeUpperBound"); }
            set { setProperty(value, "ExpectedInputVoltageRangeUpperBound"); }
        }

        [TypeConverter(typeof(IntegerToFloatConverter))]
        public int ExpectedBatteryVoltageRangeLowerBound
        {
            get { return getProperty<int>("ExpectedBatteryVoltageRangeLowerBound"); }
            set { setProperty(value, "ExpectedBatteryVoltageRangeLowerBound"); }
        }

        [TypeConverter(typeof(IntegerToFloatConverter))]
        public int ExpectedBatteryVoltageRangeUpperBound
        {
            get { return getProperty<int>("ExpectedBatteryVoltageRangeUpperBound"); }
            set { setProperty(value, "ExpectedBatteryVoltageRangeUpperBound"); }
        }

        [TypeConverter(typeof(IntegerToTimeSpanConverter))]
        public int BatteryTestDuration
        {
            get { return getProperty<int>("BatteryTestDuration"); }
            set { setProperty(value, "BatteryTestDuration"); }
        }

        /// <summary>
        /// DataObject keeps this value as a DateTime and only its time of day is used: the date
        /// part is ignored on read and set to today on write.
        /// </summary>
        public TimeSpan ContactIdHeartbeatTime
        {
            get { return getTimeSpanFromDateTime("ContactIdHeartbeatTime"); }
            set { setDateTimeFromTimeSpan(value, "ContactIdHeartbeatTime"); }
        }

        public TimeSpan FallbackReportingHeartbeatTime
        {
            get { return getTimeSpanFromDateTime("FallbackReportingHeartbeatTime"); }
            set { setDateTimeFromTimeSpan(value, "FallbackReportingHeartbeatTime"); }
        }

        public TimeSpan BatteryTestTime
        {
            get { return getTimeSpanFromDateTime("BatteryTestTime"); }
            set { setDateTimeFromTimeSpan(value, "BatteryTestTime"); }
        }

        /// <summary>
        /// The resource enum attribute limits the offered choices to None and UL and looks up each
        /// caption under the key pattern shown.
        /// </summary>
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum("AlveVikGeneric_Enum_ComplianceLevel_{0}", AllowedValues = new object[] { ComplianceLevel.None, ComplianceLevel.UL })]
        public ComplianceLevel ComplianceLevel
        {
            get { return getProperty<ComplianceLevel>("ComplianceLevel"); }
            set
            {
                // Reset on every assignment, so the flag is true only when the latest non-None
                // level was confirmed and its defaults applied; choosing None leaves it false.
                ApplyComplianceLevelDefaults = false;

                setProperty(value, "ComplianceLevel");

                if (value != ComplianceLevel.None)
                {
                    // The dialog appears only for Device8003Configuration nodes that have a
                    // display provider, and ParentObject must be non-null here; without a provider
                    // the level is stored but no defaults are applied.
                    if (DataObject is Device8003Configuration && ParentObject.DisplayProvider != null)
                    {
                        string messageCaption = ResourceManager.GetString("AlveVikGeneric_Enum_ComplianceLevel_" + value.ToString());

                        var text = new StringBuilder();
                        text.AppendLine(ResourceManager.GetString("AlveVikGeneric_Warning_ComplianceLevelSettings"));
                        text.AppendLine();

                        // Only a Yes answer applies the defaults; any other result keeps the
                        // existing settings alongside the new level.
                        DialogResult apply = ParentObject.DisplayProvider.DisplayGeneratedWarning(text.ToString(), messageCaption);

                        if (apply == DialogResult.Yes)
                        {
                            ApplyComplianceLevelDefaults = true;
                            DataObject.SetComplianceLevelDefaults(value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hidden from the grid but serialized, recording whether compliance defaults were applied
        /// after the last level change.
        /// </summary>
        [HideProperty(true)]
        public bool ApplyComplianceLevelDefaults { get; set; }

        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum("AlveVikGeneric_Enum_InputCategory_{0}", AllowedValues = new object[] { InputCategory.Normal, InputCategory.Tamper, InputCategory.Pir, InputCategory.PirPerimeter, InputCategory.Perimeter, InputCategory.Environment, InputCategory.Vault, InputCategory.Vibration, InputCategory.Raid, InputCategory.DayDelay, InputCategory.Fire, InputCategory.PreFire, InputCategory.FireFault, InputCategory.AlarmConfirmation, InputCategory.Shunt, InputCategory.SetUnset, InputCategory.FireTestKey, InputCategory.FinalSet, InputCategory.AlarmCancel })]
        public InputCategory InputCategory
        {
            get { return getProperty<InputCategory>("InputCategory"); }
            set { setProperty(value, "InputCategory"); }
        }

        [TypeConverter(typeof(TimeSpanInHundredMiliSecondConverter))]
        public TimeSpan ReportMaskingDelay
        {
            get { return getProperty<TimeSpan>("ReportMaskingDelay"); }
            set { setProperty(value, "ReportMaskingDelay"); }
        }

        public bool SuspectDeviceActivation
        {
            get { return getProperty<bool>("SuspectDeviceActivation"); }
            set
            {
                // If it is disabled set count to the default value
                if (!value)
                {
                    // Turning the feature off first restores SuspectDeviceActivationCounter to the
                    // DefaultValueAttribute declared on that property of the device configuration,
                    // read by reflection; the attribute value is cast to int, so it has to be
                    // declared as an int. Turning the feature on leaves the counter unchanged.
                    var device = DataObject as Device8003Configuration;
                    var defaultValueAttribute = device.GetType().GetProperty("SuspectDeviceActivationCounter").GetCustomAttribute(typeof(DefaultValueAttribute), false) as DefaultValueAttribute;
                    if (defaultValueAttribute != null)
                        setProperty((int)defaultValueAttribute.Value, "SuspectDeviceActivationCounter");
                }

                // The flag itself is written after the counter reset, through the same
                // type-checked pass-through.
                setProperty(value, "SuspectDeviceActivation");
            }
        }

        /// <summary>
        /// Unlike most members, this value is kept on the container and persisted by GetObjectData
        /// rather than stored on DataObject.
        /// </summary>
        [TypeConverter(typeof(GenericModemTypeConverter))]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.EmcsInstanceSetting, CurrentObjectType = OpenAlveVikType.ContactIDCentre)]
        public int InitializationStrings
        {
            get { return initializationStrings; }
            set 
            {
                // Captured before the assignment so that the CGDCONT copy below runs only on a
                // real change; assigning the current id again leaves a hand-edited DialModifier
                // alone.
                bool eventOccurred = initializationStrings != value;
                initializationStrings = value;

                // Applies only to GPRS ports with a reachable controller and only for positive
                // ids; zero or negative ids just store the value.
                if (initializationStrings > 0 && DataObject is Port8003GprsPortConfiguration && ParentObject != null && ParentObject.Controller != null)
                {
                    var config = (Port8003GprsPortConfiguration)DataObject;
                    // GetModemString returns a table; the row whose long Id equals the chosen id
                    // supplies its InitializationString, or null when no row matches.
                    string initStrings = ParentObject.Controller.GetModemString().AsEnumerable().Where(f => f.Field<long>("Id") == initializationStrings).Select(f => f.Field<string>("InitializationString")).FirstOrDefault();

                    if (!string.IsNullOrEmpty(initStrings) && eventOccurred)
                    {
                        // AT+CGDCONT = 1,"IP","CMNET"
                        string[] strings = initStrings.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                        // Commands are separated by CRLF and the first line starting with the
                        // exact prefix wins, with no space before the equals sign. Substring(2)
                        // then drops the leading AT, so AT+CGDCONT=1,... becomes +CGDCONT=1,... in
                        // DialModifier.
                        string cgdcont = strings.FirstOrDefault(f => f.StartsWith("AT+CGDCONT="));
                        if (!string.IsNullOrEmpty(cgdcont))
                            config.DialModifier = cgdcont.Substring(2);
                    }
                }
            }
        }

        /// <summary>
        /// Kept on the container and persisted; GetPropertiesToSave writes it only for 8003 device
        /// nodes.
        /// </summary>
        [LocDisplayName("AlveVikGeneric_Display_Calendar")]
        [LocCategory("Controller_Category_Calendar")]
        [MainProperty(true)]
        [TypeConverter(typeof(GenericCalendarConverter))]
        [NodeRelation(typeof(SolroviaCalendar))]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Calendar, CurrentObjectType = OpenAlveVikType.Controller)]
        public int Calendar { get; set; }

        /// <summary>
        /// Persisted by GetObjectData, but GetPropertiesToSave writes the IP port configuration's
        /// IPAddress under this key instead of this property.
        /// </summary>
        public string IPAddressOfLocalNode { get; set; }

        /// <summary>
        /// GetPropertiesToSave fills this key from the port configuration's SolroviaIsPortNumber
        /// rather than from this property.
        /// </summary>
        public int UdpPortToSendDataTo { get; set; }

        /// <summary>
        /// GetPropertiesToSave fills this key from the dial-up port's LocalPhoneNumber.
        /// </summary>
        public string DluPhoneNumber { get; set; }

        /// <summary>
        /// PasswordPropertyText masks the value in the grid; the value lives only in the
        /// non-serialized field.
        /// </summary>
        [LocDisplayName("AlveVikGeneric_Display_WebserverPassword")]
        [PasswordPropertyText(true)]
        public string WebserverPassword
        {
            get { return webServerPassword; }
            set { webServerPassword = value; }
        }

        /// <summary>
        /// Persisted form of the web server password; it is written to the save rows only for 8003
        /// device nodes.
        /// </summary>
        public string EncryptedWebserverPassword { get; set; }

        [LocDisplayName("AlveVikGeneric_Display_Password")]
        [MainProperty(false)]
        [PasswordPropertyText(true)]
        public string GprsPassword
        {
            get { return gprsPassword; }
            set { gprsPassword = value; }
        }

        /// <summary>
        /// Persisted form of the GPRS password; it is written to the save rows only for GPRS ports.
        /// </summary>
        public string EncryptedGprsPassword { get; set; }

        [LocDisplayName("AlveVikGeneric_Display_PublicIPAddress")]
        [DefaultValue("0.0.0.0")]
        [TypeConverter(typeof(IPStringAddressConverter))]
        [MainProperty(true)]
        public string PublicIPAddress { get; set; }

        /// <summary>
        /// Saved to the rows only for IP port configurations, together with PublicIPAddress.
        /// </summary>
        [LocDisplayName("AlveVikGeneric_Display_PublicUdpPort")]
        [MainProperty(false)]
        public int PublicUdpPort { get; set; }

        /// <summary>
        /// Read-only in the grid but settable in code; it is written to the save rows for every
        /// DeviceConfigurationBase node.
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("AlveVikGeneric_Display_HardwareVersion")]
        public string HardwareVersion { get; set; }

        [ReadOnly(true)]
        [LocDisplayName("Controller_Display_SerialNumber")]
        public string SerialNumber { get; set; }

        [ReadOnly(true)]
        [LocDisplayName("Device_Display_MaxInputPoints")]
        public int MaxInputs { get; set; }

        [ReadOnly(true)]
        [LocDisplayName("Device_Display_MaxOutputPoints")]
        public int MaxOutputs { get; set; }

        [ReadOnly(true)]
        [LocDisplayName("AlveVikGeneric_Display_MaxDoors")]
        public int MaxDoors { get; set; }

        /// <summary>
        /// Persisted, and written to the save rows only for 8003 device nodes.
        /// </summary>
        [LocDisplayName("AlveVikGeneric_Display_DigitalReceiverTemplate")]
        [TypeConverter(typeof(DigitalReceiverTemplateConverter))]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.DigitalReceiverTemplate, CurrentObjectType = OpenAlveVikType.Controller)]
        public int DigitalReceiverTemplate { get; set; }

        /// <summary>
        /// The attribute limits the offered choices; GetPropertiesToSave writes the value only for
        /// RS-485 port configurations.
        /// </summary>
        [LocDisplayName("AlveVikGeneric_Display_PortProtocol")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum("AlveVikGeneric_Enum_PortProtocol_{0}", AllowedValues = new object[] { PortProtocol.SolroviaDeviceLoopProtocol, PortProtocol.OpenSupervisedDeviceProtocol, PortProtocol.AsisProprietaryReaderProtocol })]
        public PortProtocol PortProtocol
        {
            get { return portProtocol; }
            set { portProtocol = value; }
        }

        /// <summary>
        /// Shown as space-separated two-digit hex pairs for a 16-byte array on DataObject; the byte
        /// array helpers below define the formatting and parsing.
        /// </summary>
        public string SecureChannelBaseKey
        {
            get { return getStringFromByteArray("SecureChannelBaseKey", 16); }
            set { setByteArrayFromString(value, "SecureChannelBaseKey", 16); }
        }

        /// <summary>
        /// Persisted by GetObjectData, like NumberOfOutputs and both auto-create members, but none
        /// of these appear in GetPropertiesToSave.
        /// </summary>
        [LocDisplayName("Device_Display_MaxInputPoints")]
        public int NumberOfInputs { get; set; }

        [LocDisplayName("Device_Display_MaxOutputPoints")]
        public int NumberOfOutputs { get; set; }

        [LocDisplayName("AlveVikGeneric_Display_AutoCreate")]
        [LocCategory("AlveVikGeneric_Category_AutoCreate")]
        [MainProperty(true)]
        public Setup8003 AutoCreateControllerChildNodes { get; set; }

        [LocDisplayName("AlveVikGeneric_Display_AutoCreate")]
        [LocCategory("AlveVikGeneric_Category_AutoCreate")]
        [MainProperty(true)]
        public bool AutoCreate { get; set; }

        /// <summary>
        /// Appends name/value rows for the values held on the container to propertiesToFill under
        /// propertyPath. __ClassName is written first for every node, and the other rows depend on
        /// DataObject's runtime type.
        /// </summary>
        public void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);

            if (DataObject is Device8003Configuration)
            {
                AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Calendar", Calendar);
                AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "EncryptedWebserverPassword", EncryptedWebserverPassword);
                AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "DigitalReceiverTemplate", DigitalReceiverTemplate);
            }
            else if (DataObject is Port8003ConfigurationBase)
            {
                // Dial-up and GPRS ports both carry modem initialization strings, so this check
                // sits outside the branch chain below.
                if (DataObject is Port8003DialupPortConfiguration || DataObject is Port8003GprsPortConfiguration)
                    AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "InitializationStrings", InitializationStrings);

                if (DataObject is Port8003IPPortConfiguration)
                {
                    // These values come from the port configuration itself, so the saved rows
                    // follow DataObject even if the container's own copies differ.
                    AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "IPAddressOfLocalNode", ((Port8003IPPortConfiguration)DataObject).IPAddress);
                    AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "UdpPortToSendDataTo", ((Port8003IPPortConfiguration)DataObject).SolroviaIsPortNumber);
                    AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PublicIPAddress", PublicIPAddress);
                    AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PublicUdpPort", PublicUdpPort);
                }
                else if (DataObject is Port8003DialupPortConfiguration)
                {
                    AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "DluPhoneNumber", ((Port8003DialupPortConfiguration)DataObject).LocalPhoneNumber);
                }
                else if (DataObject is Port8003GprsPortConfiguration)
                {
                    AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "EncryptedGprsPassword", EncryptedGprsPassword);
                }
                else if (typeof (Port8003RS485PortConfiguration).IsAssignableFrom(DataObject.GetType()))
                {
                    AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PortProtocol", PortProtocol);
                }
            }

            // Checked separately from the chain above, so one node can contribute both the 8003
            // device entries and these hardware details.
            if (DataObject is DeviceConfigurationBase)
            {
                AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "HardwareVersion", HardwareVersion);
                AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "SerialNumber", SerialNumber);
                AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "MaxInputs", MaxInputs);
                AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "MaxOutputs", MaxOutputs);
                AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "MaxDoors", MaxDoors);
            }
        }

        /// <summary>
        /// Reads an array property named propertyName on DataObject by reflection; the property
        /// must be an array whose element type is exactly T. A mismatch, a non-NodeConfiguration
        /// DataObject or a null array gives an empty list, so callers never receive null.
        /// </summary>
        private List<T> getListProperty<T>(string propertyName)
        {
            if (DataObject is NodeConfiguration)
            {
                var nodeDataObject = (NodeConfiguration)DataObject;
                var propertyInfo = nodeDataObject.GetType().GetProperty(propertyName);

                if (propertyInfo != null && propertyInfo.PropertyType.IsArray && propertyInfo.PropertyType.GetElementType() == typeof(T))
                {
                    var result = (T[])propertyInfo.GetValue(DataObject, null);
                    if (result != null)
                        return new List<T>(result);
                }
            }
            return new List<T>();
        }

        /// <summary>
        /// Counterpart of getListProperty: writes list.ToArray() to the matching array property and
        /// does nothing when DataObject or the property does not fit.
        /// </summary>
        private void setListProperty<T>(List<T> list, string propertyName)
        {
            if (DataObject is NodeConfiguration)
            {
                var nodeDataObject = (NodeConfiguration)DataObject;
                var propertyInfo = nodeDataObject.GetType().GetProperty(propertyName);

                if (propertyInfo != null && propertyInfo.PropertyType.IsArray && propertyInfo.PropertyType.GetElementType() == typeof(T))
                {
                    propertyInfo.SetValue(DataObject, list.ToArray());
                }
            }
        }

        /// <summary>
        /// Looks up propertyName on DataObject's runtime type and returns its value only when the
        /// declared type equals T exactly. An int? property read as int, a missing property or a
        /// non-NodeConfiguration DataObject all give default(T), such as 0 or false.
        /// </summary>
        private T getProperty<T>(string propertyName)
        {
            T result = default(T);
            if (DataObject is NodeConfiguration)
            {
                var nodeDataObject = (NodeConfiguration)DataObject;
                var propertyInfo = nodeDataObject.GetType().GetProperty(propertyName);

                if (propertyInfo != null && propertyInfo.PropertyType == typeof(T))
                    result = (T)propertyInfo.GetValue(DataObject, null);
            }

            return result;
        }

        /// <summary>
        /// Writes value under the same exact-type rule; mismatches are ignored without error, so a
        /// misspelt name or a wrong T silently loses the write.
        /// </summary>
        private void setProperty<T>(T value, string propertyName)
        {
            if (DataObject is NodeConfiguration)
            {
                var nodeDataObject = (NodeConfiguration)DataObject;
                var propertyInfo = nodeDataObject.GetType().GetProperty(propertyName);

                if (propertyInfo != null && propertyInfo.PropertyType == typeof(T))
                {
                    propertyInfo.SetValue(DataObject, value);
                }
            }
        }

        /// <summary>
        /// Returns the time of day of a DateTime property, discarding the date; the result is
        /// TimeSpan.Zero when the property is absent or is not a DateTime.
        /// </summary>
        private TimeSpan getTimeSpanFromDateTime(string propertyName)
        {
            var result = TimeSpan.Zero;
            if (DataObject is NodeConfiguration)
            {
                var nodeDataObject = (NodeConfiguration)DataObject;
                var propertyInfo = nodeDataObject.GetType().GetProperty(propertyName);

                if (propertyInfo != null && propertyInfo.PropertyType == typeof(DateTime))
                    result = ((DateTime)propertyInfo.GetValue(DataObject, null)).TimeOfDay;
            }

            return result;
        }

        /// <summary>
        /// Accepts values up to 23:59:59; a longer value such as 1 day 2 hours is ignored and the
        /// stored value stays unchanged. Milliseconds are dropped, so 08:30:15.7 is stored as
        /// 08:30:15 on today's date from the local clock.
        /// </summary>
        private void setDateTimeFromTimeSpan(TimeSpan value, string propertyName)
        {
            var maxValue = new TimeSpan(23, 59, 59);
            if (DataObject is NodeConfiguration)
            {
                var nodeDataObject = (NodeConfiguration)DataObject;
                var propertyInfo = nodeDataObject.GetType().GetProperty(propertyName);

                if (propertyInfo != null && propertyInfo.PropertyType == typeof(DateTime) && value <= maxValue)
                {
                    var date = DateTime.Now;
                    propertyInfo.SetValue(DataObject, new DateTime(date.Year, date.Month, date.Day, value.Hours, value.Minutes, value.Seconds));
                }
            }
        }

        /// <summary>
        /// Formats a byte array property as uppercase hex pairs separated by single spaces, so
        /// bytes 0x0A and 0xFF become 0A FF. A null array is shown as numberOfItems pairs of 00,
        /// and the trailing space left by either loop is cut at the last space.
        /// </summary>
        private string getStringFromByteArray(string propertyName, int numberOfItems)
        {
            string hexString = string.Empty;
            if (DataObject is NodeConfiguration)
            {
                var nodeConfig = (NodeConfiguration)DataObject;
                var propertyInfo = nodeConfig.GetType().GetProperty(propertyName);

                if (propertyInfo != null && propertyInfo.PropertyType == typeof(byte[]))
                {
                    var byteArray = (byte[])propertyInfo.GetValue(DataObject, null);
                    var result = new StringBuilder();
                    if (byteArray != null)
                    {
                        foreach (var key in byteArray)
                            result.AppendFormat("{0:X2} ", key);
                    }
                    else
                    {
                        for (int i = 0; i < numberOfItems; i++)
                            result.Append("00 ");
                    }
                    string s = result.ToString();
                    if (!string.IsNullOrEmpty(s))
                        hexString = s.Remove(s.LastIndexOf(' '));
                }
            }

            return hexString;
        }

        /// <summary>
        /// Parses space-separated hex tokens into a fixed array of numberOfItems bytes; when every
        /// token is 00, the property is set to null instead of an array. Otherwise tokens fill the
        /// array in order, an unparseable token becomes 0, unfilled positions stay 0 and tokens
        /// beyond numberOfItems are dropped. With 16 items, 0A zz FF gives 0A 00 FF followed by
        /// thirteen zero bytes.
        /// </summary>
        private void setByteArrayFromString(string value, string propertyName, int numberOfItems)
        {
            if (DataObject is NodeConfiguration)
            {
                var nodeConfig = (NodeConfiguration)DataObject;
                var propertyInfo = nodeConfig.GetType().GetProperty(propertyName);

                if (propertyInfo != null && propertyInfo.PropertyType == typeof(byte[]))
                {
                    string[] values = value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (values.All(i => i == "00"))
                    {
                        propertyInfo.SetValue(DataObject, null);
                    }
                    else
                    {
                        byte[] result = new byte[numberOfItems];
                        int index = 0;
                        foreach (var k in values)
                        {
                            byte keyValue;
                            // HexNumber accepts one or two hex digits in either case, so a and 0A
                            // both parse as 10, while a token above FF fails TryParse and is
                            // stored as 0.
                            if (byte.TryParse(k, System.Globalization.NumberStyles.HexNumber, null, out keyValue))
                            {
                                result[index++] = keyValue;
                            }
                            else
                            {
                                result[index++] = 0;
                            }
                            if (index == numberOfItems)
                                break;
                        }
                        propertyInfo.SetValue(DataObject, result);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a logical device number to the server-side id. The site is fetched by
        /// ParentObject.SiteId, then a request keyed by site number and logical id is serialized
        /// with BinaryFormatter and sent to GetAlveVikId, first as a device and, if that returns
        /// zero or less, as a controller.
        /// </summary>
        private void setParentId(int logicalId)
        {
            var site = (Site)ParentObject.Controller.GetAlveVik(ParentObject.SiteId);

            var data = new object[] { "Site", site.SiteNumber, "Device", logicalId };
            var dataId = ParentObject.Controller.GetAlveVikId(data.SerializeToByteArrayUsingBinaryFormatter());
            long id = dataId.DeserializeFromByteArrayUsingBinaryFormatter<long>();

            if (id <= 0)
            {
                data = new object[] { "Site", site.SiteNumber, "Controller", logicalId };
                dataId = ParentObject.Controller.GetAlveVikId(data.SerializeToByteArrayUsingBinaryFormatter());
                id = dataId.DeserializeFromByteArrayUsingBinaryFormatter<long>();
            }

            // Written even when both lookups fail, in which case ParentId holds the non-positive
            // result.
            ParentObject.ParentId = id;
        }

        /// <summary>
        /// Searches all readers of the site, keyed by site.Id here rather than by SiteNumber, and
        /// copies the chosen reader's parent device and point onto this door.
        /// </summary>
        private void setDoorProperties(int value)
        {
            // Get all the reader objects, and find the one which has the logical id which was chosen as 'ReaderIn' for this door
            var site = (Site)ParentObject.Controller.GetAlveVik(ParentObject.SiteId);

            var data = new object[] { OpenAlveVikType.Reader, site.Id };
            var dataId = ParentObject.Controller.GetAlveVikGenericsInSite(data.SerializeToByteArrayUsingBinaryFormatter());
            var result = dataId.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>();

            // Rows are matched on LogicalId and the first match wins; when no row matches, the
            // door is left unchanged.
            var doorDoorTable = result.AsEnumerable().Where(f => f.Field<int>("LogicalId") == value).FirstOrDefault();
            if (doorDoorTable != null && doorDoorTable.Table.Rows.Count > 0)
            {
                // Set the parent, the chosen reader belongs too
                ParentDeviceId = doorDoorTable.Field<int>("ParentDeviceId");

                // Assigning ParentDeviceId above runs its setter, so setParentId has already
                // updated ParentObject.ParentId before the point number is handled.
                var pointNumberOnParent = doorDoorTable.Field<int>("PointNumberOnParent");

                var hardwareType = Solrovia.Core.Contracts.HardwareType.Undefined;
                // The hardware type comes from the reader's parent node, fetched by its ParentId;
                // a missing parent or a null HardwareType leaves Undefined, and the point number
                // is then copied unchanged. For an 8003 parent, points 1 and 3 map to 1 and any
                // other point maps to 2, so a reader at point 4 gives 2.
                var parentObject = ParentObject.Controller.GetAlveVik(doorDoorTable.Field<long>("ParentId")) as AlveVikGeneric;
                if (parentObject != null && parentObject.HardwareType.HasValue)
                    hardwareType = parentObject.HardwareType.Value;

                // If the point is a 8003 device
                if (hardwareType == Solrovia.Core.Contracts.HardwareType.Solrovia8003)
                {
                    // If it is 1 or 3, it is 1. If it is not, it is 2
                    if (pointNumberOnParent == 1 || pointNumberOnParent == 3)
                        pointNumberOnParent = 1;
                    else
                        pointNumberOnParent = 2;
                }

                // Set the point number on parent, the chosen reader occupies
                PointNumberOnParent = pointNumberOnParent;
            }
        }
    }
}
