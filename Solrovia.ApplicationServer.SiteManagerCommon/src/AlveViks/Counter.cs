/*
 * Holds the counter object shown in the site manager property grid, along with the converters and
 * editor that make its grid fields depend on its category. Category decides which fields matter: a
 * NormalPulseCounter is tied to a device and a physical input, while any other category is tied to
 * areas and a trigger area. The Category setter clears the fields that belong to the other mode.
 * The converters and editor read Category from the grid context to turn their drop-downs and
 * editing on or off. They fill their lists by asking the instance's Controller for serialized
 * DataTables of site objects, while ValidateData checks the fields and GetPropertiesToSave writes
 * them by name into a DataTable.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Drawing.Design;
using System.Text;
using System.Linq;
using Solrovia.Attributes;
using Solrovia.Serialization;
using Solrovia.Messaging;
using Solrovia.ApplicationServer.Common;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks {
  /// <summary>Counter class for SiteManager</summary>
  [Serializable]
  [DefaultProperty("ObjectName")]
  [TypeConverter(typeof(PropertySorter))]
  public class Counter : AlveVik {
    /// <summary>
    /// Backing field for Category; its setter resets Areas, Trigger, deviceId or hardwareType
    /// depending on the new value.
    /// </summary>
    private CounterCategory category;
    /// <summary>
    /// Written directly by the Category setter as well as through DeviceId, so that clearing it
    /// there skips the DeviceId setter's side effects on PhysicalId.
    /// </summary>
    private long deviceId;
    private HardwareType hardwareType;

    /// <summary>
    /// Upper bound for LogicalId in ValidateData; a LogicalId of 33 or more fails with
    /// Device_Error_MaxCounterNumber, while 1 to 32 passes this check.
    /// </summary>
    private const int MaxCounterNumber = 32;

    /// <summary>
    /// Passes OpenAlveVikType.Counter to the base so the base object is typed as a counter.
    /// </summary>
    public Counter()
      : base(OpenAlveVikType.Counter) {
    }


    #region AlveVik interface implementations

    /// <summary>
    /// The dependent editor offers area editing only when Category is not NormalPulseCounter, and
    /// the Category setter forces Areas to "0" for NormalPulseCounter.
    /// </summary>
    [LocDisplayName("AlveVik_Display_Area")]
    [LocCategory("AlveVik_Category_Identification", (int)Categories.Identification)]
    [Editor(typeof(SolroviaObjecCollectionDependentEditor), typeof(UITypeEditor))]
    [LocDescription("AlveVik_Description_Area")]
    [RtuConfigurationBlock(rtuOE.BlockExternalId.BM1, 1, 1)]
    [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Area)]
    public override string Areas {
      get { return base.Areas; }
      set { base.Areas = value; }
    }

    [Browsable(true)]
    [LocDisplayName("Counter_Display_DeviceId")]
    [LocCategory("Counter_Category_Connection", (int)Categories.Connection)]
    [PropertyOrder(1)]
    [MainProperty(true)]
    [TypeConverter(typeof(CounterDeviceIdDependentConverter))]
    [RefreshProperties(RefreshProperties.All)]
    [LocDescription("Counter_Description_DeviceId")]
    [RtuConfigurationBlock(rtuOE.BlockExternalId.RA0)]
    [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Device)]
    [ReferencingObject(ReferencingObjectType = OpenAlveVikType.DoorController)]
    public long DeviceId {
      get { return deviceId; }
      // Derives HardwareType from the referenced object, so the read-only device type column
      // follows the chosen device.
      set {
        // It may be that value is set before it is linked to the controller
        if (this.Controller != null && value != deviceId && value != 0) {
          // If the id resolves to neither a Device nor a DoorController, neither branch runs and
          // HardwareType keeps its previous value.
          AlveVik p = this.Controller.GetAlveVik(value);
          if (p is Device) {
            this.HardwareType = ((Device)p).HardwareType;
          }
          else if (p is DoorController) {
            this.HardwareType = ((DoorController)p).HardwareType;
          }
        }
        else if (value == 0) {
          // Choosing no device (id 0) also clears PhysicalId, because an input number means
          // nothing without a device.
          this.HardwareType = HardwareType.Unknown;
          PhysicalId = 0;
        }
        // Assigned last because the comparison value != deviceId above must see the old id.
        deviceId = value;
      }
    }

    // In the Category Edit window it must be available
    [ReadOnly(true)]
    [LocDisplayName("Counter_Display_DeviceType")]
    [LocCategory("Counter_Category_Connection", (int)Categories.Connection)]
    [PropertyOrder(2)]
    [MainProperty(true)]
    [TypeConverter(typeof(HardwareTypeConverter))]
    [LocDescription("Counter_Description_DeviceType")]
    [RtuConfigurationRelated]
    public HardwareType HardwareType {
      // Plain storage; nothing here validates the value, and the DeviceId setter and the Category
      // setter are the code paths that change it.
      get { return hardwareType; }
      set { hardwareType = value; }
    }

    [Browsable(true)]
    [LocDisplayName("Counter_Display_ControllerId")]
    [LocCategory("Counter_Category_Connection", (int)Categories.Connection)]
    [PropertyOrder(3)]
    [MainProperty(true)]
    [TypeConverter(typeof(ControllerIdConverter))]
    [LocDescription("Counter_Description_ControllerId")]
    public override long ParentId {
      get { return base.ParentId; }
      // The base value is stored before IdentifyRtuType runs, so that call sees the new parent id.
      set {
        base.ParentId = value;
        IdentifyRtuType();
      }
    }

    [Browsable(false)]
    [RtuConfigurationRelated]
    public OpenAlveVikType DeviceAlveVikType { get; set; }

    [Browsable(false)]
    public bool DeviceIdSet { get; set; }
    #endregion AlveVik interface implementations

    #region Counter interface implementations

    /// <summary>
    /// Its converter depends on the chosen device, and DeviceId resets it to 0 when the device is
    /// cleared; ValidateData requires it to be positive whenever a device is set.
    /// </summary>
    [LocDisplayName("Input_Display_PhysicalId")]
    [LocCategory("Input_Category_Connection", (int)Categories.Connection)]
    [PropertyOrder(4)]
    [MainProperty(true)]
    [TypeConverter(typeof(PulseCounterDeviceDependentConverter))]
    [LocDescription("Input_Description_PhysicalId")]
    [RtuConfigurationBlock(rtuOE.BlockExternalId.RA0)]
    public override int PhysicalId {
      get { return base.PhysicalId; }
      set { base.PhysicalId = value; }
    }

    [LocDisplayName("Counter_Display_Category")]
    [LocCategory("Counter_Category_General", (int)Categories.General)]
    [PropertyOrder(1)]
    [MainProperty(true)]
    [SolroviaResourceEnum("Counter_Enum_{1}_{0}")]
    [TypeConverter(typeof(SolroviaResourceEnumConverter))]
    [RefreshProperties(RefreshProperties.All)]
    [LocDescription("Counter_Description_Category")]
    [RtuConfigurationBlock(rtuOE.BlockExternalId.BM1, 2, 1)]
    public CounterCategory Category {
      get { return category; }
      // The field is set first, then the fields of the mode not chosen are cleared, so switching
      // category drops the old mode's links.
      set {
        category = value;
        // A normal pulse counter uses no areas: Areas becomes "0", the area info rows are emptied
        // and Trigger goes back to 0, which the trigger converter and ValidateData treat as unset.
        if (category == CounterCategory.NormalPulseCounter) {
          Areas = "0";
          this.AlveVikAreaInfo.Rows.Clear();
          Trigger = 0;
        }
        else {
          // Fields are written directly instead of through DeviceId, so PhysicalId is kept and no
          // Controller lookup runs.
          deviceId = 0;
          hardwareType = HardwareType.Unknown;
        }
      }
    }

    /// <summary>
    /// Holds the Id of an area; the TriggerIdDependentConverter shows it as "LogicalId. ObjectName"
    /// and lists areas only for categories other than NormalPulseCounter.
    /// </summary>
    [LocDisplayName("Counter_Display_Trigger")]
    [LocCategory("Counter_Category_General", (int)Categories.General)]
    [PropertyOrder(2)]
    [MainProperty(true)]
    [TypeConverter(typeof(TriggerIdDependentConverter))]
    [LocDescription("Counter_Description_Trigger")]
    [RtuConfigurationBlock(rtuOE.BlockExternalId.BM1, 3, 1)]
    [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Area)]
    public long Trigger { get; set; }

    [LocDisplayName("Counter_Display_EnableCounterChange")]
    [LocCategory("Counter_Category_General", (int)Categories.General)]
    [PropertyOrder(3)]
    [MainProperty(true)]
    [LocDescription("Counter_Description_EnableCounterChange")]
    [RtuConfigurationBlock(rtuOE.BlockExternalId.BM1, 4, 1)]
    public bool EnableCounterchange { get; set; }

    [LocDisplayName("Counter_Display_CountReportThreshold")]
    [LocCategory("Counter_Category_General", (int)Categories.General)]
    [PropertyOrder(4)]
    [TypeConverter(typeof(CountReportThresholdDependentIntConverter))]
    [LocDescription("Counter_Description_CountReportThreshold")]
    [RtuConfigurationBlock(rtuOE.BlockExternalId.RA18, 5, 2)]
    public int CountReportThreshold { get; set; }

    /// <summary>
    /// Active, ActiveSamples and ActiveSampleRate carry the same RtuConfigurationBlock arguments
    /// (RA18, 3, 1), just as the two inactive properties share (RA18, 4, 1).
    /// </summary>
    [ReadOnly(false)]
    [LocDisplayName("Counter_Display_Active")]
    [LocCategory("Counter_Category_ActivePulse", (int)Categories.ActivePulse)]
    [PropertyOrder(1)]
    [TypeConverter(typeof(ActivePulseDependentConverter))]
    [LocDescription("Counter_Description_Active")]
    [RtuConfigurationBlock(rtuOE.BlockExternalId.RA18, 3, 1)]
    public bool Active { get; set; }

    /// <summary>
    /// Starts at 1 rather than 0, so a new counter begins with one sample.
    /// </summary>
    private int activeSamples = 1;
    [LocDisplayName("Counter_Display_ActiveSamples")]
    [LocCategory("Counter_Category_ActivePulse", (int)Categories.ActivePulse)]
    [PropertyOrder(2)]
    [TypeConverter(typeof(SampleNumberDependentConverter))]
    [LocDescription("Counter_Description_ActiveSamples")]
    [RtuConfigurationBlock(rtuOE.BlockExternalId.RA18, 3, 1)]
    public int ActiveSamples {
      get { return activeSamples; }
      set { activeSamples = value; }
    }

    [LocDisplayName("Counter_Display_ActiveSampleRate")]
    [LocCategory("Counter_Category_ActivePulse", (int)Categories.ActivePulse)]
    [PropertyOrder(3)]
    [SolroviaResourceEnum("Counter_Enum_{1}_{0}")]
    [TypeConverter(typeof(SampleRateDependentEnumConverter))]
    [LocDescription("Counter_Description_ActiveSampleRate")]
    [RtuConfigurationBlock(rtuOE.BlockExternalId.RA18, 3, 1)]
    public SampleRate ActiveSampleRate { get; set; }


    /// <summary>
    /// Starts at 1, matching activeSamples.
    /// </summary>
    private int inactiveSamples = 1;
    [LocDisplayName("Counter_Display_InactiveSamples")]
    [LocCategory("Counter_Category_InactivePulse", (int)Categories.InactivePulse)]
    [PropertyOrder(1)]
    [TypeConverter(typeof(SampleNumberDependentConverter))]
    [LocDescription("Counter_Description_ActiveSamples")]
    [RtuConfigurationBlock(rtuOE.BlockExternalId.RA18, 4, 1)]
    public int InactiveSamples {
      get { return inactiveSamples; }
      set { inactiveSamples = value; }
    }

    [LocDisplayName("Counter_Display_InactiveSampleRate")]
    [LocCategory("Counter_Category_InactivePulse", (int)Categories.InactivePulse)]
    [PropertyOrder(2)]
    [SolroviaResourceEnum("Counter_Enum_{1}_{0}")]
    [TypeConverter(typeof(SampleRateDependentEnumConverter))]
    [LocDescription("Counter_Description_InactiveSampleRate")]
    [RtuConfigurationBlock(rtuOE.BlockExternalId.RA18, 4, 1)]
    public SampleRate InactiveSampleRate { get; set; }
    #endregion Counter interface implementations

    #region Overridden methods

    /// <summary>
    /// Writes every counter property as a name and value row into the given table; the names must
    /// match the property names so the rows can be matched back to the properties.
    /// </summary>
    public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty) {

      if (propertiesToFill == null) {
        throw new ArgumentNullException("propertiesToFill");
      }

      // Add class.
      if (addClassProperty) {
        // The class name row comes first and only when asked for, so that a reader of the table
        // can tell which type to create.
        AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", this.GetType().FullName);
      }

      // The base is called with false so it does not add a second __ClassName row.
      base.GetPropertiesToSave(propertiesToFill, false);

      AddPropertyValue(propertiesToFill, string.Empty, "Category", Category);
      AddPropertyValue(propertiesToFill, string.Empty, "Trigger", Trigger);
      AddPropertyValue(propertiesToFill, string.Empty, "EnableCounterchange", EnableCounterchange);
      AddPropertyValue(propertiesToFill, string.Empty, "DeviceId", DeviceId);
      AddPropertyValue(propertiesToFill, string.Empty, "HardwareType", HardwareType);
      AddPropertyValue(propertiesToFill, string.Empty, "CountReportThreshold", CountReportThreshold);

      AddPropertyValue(propertiesToFill, string.Empty, "Active", Active);
      AddPropertyValue(propertiesToFill, string.Empty, "ActiveSamples", ActiveSamples);
      AddPropertyValue(propertiesToFill, string.Empty, "ActiveSampleRate", ActiveSampleRate);
      AddPropertyValue(propertiesToFill, string.Empty, "InactiveSamples", InactiveSamples);
      AddPropertyValue(propertiesToFill, string.Empty, "InactiveSampleRate", InactiveSampleRate);

      // Custom properties are appended after the fixed ones.
      GetCustomPropertiesToSave(propertiesToFill);
    }

    /// <summary>
    /// Supplies the row identity for saving: the database Id, the parent controller id and
    /// LogicalId, with the fixed name "Counter" and no node type, node id or region.
    /// </summary>
    public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId) {
      alveVikId = this.Id;
      nodeType = null;
      nodeId = null;
      name = "Counter";
      idOfParent = this.ParentId;
      id = this.LogicalId;
      regionId = null;
    }

    /// <summary>
    /// Returns false on the first failing rule of each group, and ErrorMessage holds the text of
    /// the last failing rule.
    /// </summary>
    public override bool ValidateData() {
      bool success = true;
      ErrorMessage = string.Empty;

      // This chain stops at the first identity error: LogicalId must be within 1 to
      // MaxCounterNumber, then SiteId and ParentId must be positive.
      if (LogicalId <= 0) {
        ErrorMessage = ResourceManagement.ResourceManager.GetString("Device_Error_NoLogicalId");
        success = false;
      }
      else if (LogicalId > MaxCounterNumber) {
        ErrorMessage = ResourceManagement.ResourceManager.GetString("Device_Error_MaxCounterNumber");
        success = false;
      }
      else if (this.SiteId <= 0) {
        ErrorMessage = ResourceManagement.ResourceManager.GetString("Device_Error_NoSiteId");
        success = false;
      }
      else if (ParentId <= 0) {
        ErrorMessage = ResourceManagement.ResourceManager.GetString("Device_Error_NoController");
        success = false;
      }

      // This category check runs even after an identity error and may overwrite ErrorMessage. For
      // example, LogicalId 40 with DeviceId 5 and PhysicalId 0 ends with
      // Counter_Error_PhysicalIdNotSet, and success stays false.
      if (Category == CounterCategory.NormalPulseCounter) {
        // With no device (DeviceId 0), a normal pulse counter needs no physical input and passes
        // this part.
        if (DeviceId > 0) {
          if (PhysicalId <= 0) {
            ErrorMessage = ResourceManagement.ResourceManager.GetString("Counter_Error_PhysicalIdNotSet");
            success = false;
          }
          else if (!checkPhysicalAddress()) {
            success = false;
          }
        }
      }
      else {
        // Other categories must have at least one area according to CheckAreaSet, and then a
        // nonzero Trigger.
        if (!CommonUtilities.CheckAreaSet(this.Areas)) {
          ErrorMessage = ResourceManagement.ResourceManager.GetString("Counter_Error_NoAreaSet");
          success = false;
        }
        else if (Trigger == 0) {
          ErrorMessage = ResourceManagement.ResourceManager.GetString("Counter_Error_NoTriggerSet");
          success = false;
        }
      }

      return success;
    }
    #endregion Overridden methods

    /// <summary>Checks the physical address of the input to make sure that it is available in
    /// the device that is selected.</summary>
    /// <returns>True if the input is available in the selected device. Otherwise False.</returns>
    private bool checkPhysicalAddress() {

      // Returns true without checking when no Controller is attached.
      bool success = true;
      // Have to check whether there are other pulse counters using the same physical id on the selected device.
      if (Controller != null) {
        // The Controller is asked with SiteId and DeviceId for the pulse counters on the selected
        // device, and the table is copied after deserializing.
        object[] parameters = new object[] { SiteId, DeviceId };
        byte[] results = Controller.GetPulseCountersConnectedToDevice(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
        DataTable dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(results).Copy();

        StringBuilder filter = new StringBuilder();
        // Rows with this counter's own LogicalId are excluded, so a saved counter does not clash
        // with itself. For example, this counter with LogicalId 3 and PhysicalId 2 clashes with a
        // row having LogicalId 5 and PhysicalId 2, but not with the row for LogicalId 3.
        filter.Append("LogicalId <> " + LogicalId.ToString());
        filter.Append(" AND PhysicalId = " + PhysicalId.ToString());

        DataRow[] rows = dataTable.Select(filter.ToString());
        if (rows.Length > 0) {
          success = false;

          // Only the first clashing row is named in the message, even when several rows match.
          string otherPulseCounterAddr = CommonUtilities.FormatObjectName((int)rows[0]["LogicalId"], (string)rows[0]["ObjectName"]);
          ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Counter_Error_PhysicalIdUsed"), otherPulseCounterAddr);
        }
      }

      return success;
    }
  }

  /// <summary>
  /// Turns Trigger area ids into "LogicalId. ObjectName" texts and back, using a map filled from
  /// the site's areas; the map stays in the converter between calls and serves as a cache.
  /// </summary>
  internal class TriggerIdDependentConverter : Int64Converter {

    private Dictionary<string, long> list = new Dictionary<string, long>();

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
      bool ret = false;
      try {
        Counter instance = context.Instance as Counter;
        if (instance != null) {
          if (instance.Category != CounterCategory.NormalPulseCounter) ret = true;
        }
      }
      catch (Exception exc) {
        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
      }
      return ret;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
      AlveVik po = null;
      if (context != null) po = context.Instance as AlveVik;
      if (po != null) {
        try {
          object[] obj = new object[2];
          obj[0] = OpenAlveVikType.Area;
          obj[1] = po.SiteId;

          byte[] byteArrayResults = po.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(obj));
          DataTable dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(byteArrayResults).Copy();

          // Cleared only after the query succeeds, so a failed fetch keeps the old entries.
          list.Clear();

          foreach (DataRow row in dataTable.Rows) {
            StringBuilder sb = new StringBuilder();
            sb.Append(row["LogicalId"]);
            sb.Append(". ");
            sb.Append(row["ObjectName"]);
            // If two areas give the same text, Add throws; the error is shown and the map keeps
            // the rows added up to that point.
            list.Add(sb.ToString(), (long)row["Id"]);
          }
        }
        catch (Exception exc) {
          if (context != null) {
            ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
          }
        }
      }
      // Only the ids are returned; ConvertTo maps each id back to its text for display.
      return new StandardValuesCollection(list.Values);
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
      // True, so only the listed areas can be chosen and free text is not accepted.
      return true;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
      bool canConvert = false;
      try {
        // Conversion to long is declared supported, and any other target type is decided by
        // Int64Converter.
        if (destinationType == typeof(long)) {
          canConvert = true;
        }
        else {
          canConvert = base.CanConvertTo(context, destinationType);
        }
      }
      catch (Exception exc) {
        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
      }
      return canConvert;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
      // Starts empty, so an id not found in the map, including 0, is shown as an empty string.
      string ret = string.Empty;
      try {
        if (destinationType == typeof(string) && value is long) {
          // A positive id missing from the cached map triggers one reload of the site's areas
          // before the reverse lookup. For example, a Trigger of 12 saved before the map was
          // filled is found after the reload.
          if (((long)value) > 0 && list.ContainsValue((long)value) == false) {
            GetStandardValues(context);
          }
          foreach (KeyValuePair<string, long> keyValue in list) {
            if (keyValue.Value == (long)value) {
              ret = keyValue.Key;
              break;
            }
          }
        }
        else {
          ret = (string)base.ConvertTo(context, culture, value, destinationType);
        }
      }
      catch (Exception exc) {
        if (context != null) {
          ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
        }
      }
      return ret;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
      // Text input is accepted only for counters that are not NormalPulseCounter, so for normal
      // pulse counters the grid cannot edit Trigger from text.
      bool ret = false;
      try {
        Counter instance = context.Instance as Counter;
        if (instance != null) {
          if (instance.Category != CounterCategory.NormalPulseCounter) {
            if (sourceType == typeof(string)) {
              ret = true;
            }
            else {
              ret = base.CanConvertFrom(context, sourceType);
            }
          }
        }
      }
      catch (Exception exc) {
        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
      }
      return ret;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
      object ret = null;
      try {
        // Text is looked up as a key of the map filled by GetStandardValues; an unknown text
        // throws, the error is shown and null is returned.
        string strValue = value as string;
        if (strValue != null) {
          ret = list[strValue];
        }
        else {
          ret = base.ConvertFrom(context, culture, value);
        }
      }
      catch (Exception exc) {
        if (context != null) {
          ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
        }
      }
      return ret;
    }

  }

  /// <summary>
  /// Gives access to the area collection editor only to counters that are not NormalPulseCounter;
  /// every other case gets UITypeEditorEditStyle.None.
  /// </summary>
  internal class SolroviaObjecCollectionDependentEditor : SolroviaObjecCollectionEditor {

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
      UITypeEditorEditStyle ret = UITypeEditorEditStyle.None;
      try {
        Counter instance = context.Instance as Counter;
        if (instance != null) {
          if (instance.Category != CounterCategory.NormalPulseCounter) {
            ret = base.GetEditStyle(context);
          }
        }
      }
      catch (Exception exc) {
        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
      }
      return ret;
    }
  }

  /// <summary>
  /// Lists the devices a normal pulse counter can attach to, and enables the DeviceId drop-down
  /// only for that category.
  /// </summary>
  class CounterDeviceIdDependentConverter : BaseDatabaseIdConverter {

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
      bool ret = false;
      try {
        Counter instance = context.Instance as Counter;
        if (instance != null) {
          // The opposite of the trigger converter: the list is offered only when Category is
          // NormalPulseCounter.
          ret = instance.Category == CounterCategory.NormalPulseCounter;
        }
      }
      catch (Exception exc) {
        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
      }
      return ret;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
      // Builds the device list in the base class's List map, from two sources: the site's devices
      // and the site's input/output enabled door controllers.
      Counter po = null;
      if (context != null) po = context.Instance as Counter;
      if (po != null) {
        try {
          object[] obj = new object[2];
          obj[0] = OpenAlveVikType.Device;
          obj[1] = po.SiteId;

          byte[] byteArrayResults = po.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(obj));
          DataTable dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(byteArrayResults).Copy();

          List.Clear();
          // The none entry with id 0 is added first, so choosing it makes the DeviceId setter
          // clear HardwareType and PhysicalId.
          List.Add(CommonUtilities.FormatObjectName(0, ResourceManagement.ResourceManager.GetString("AlveVik_ObjectName_None")), 0);

          foreach (DataRow row in dataTable.Rows) {

            // HardwareType arrives as text and is parsed into the enum; a value that does not
            // parse throws, which ends the whole listing in the catch below.
            HardwareType hardwareType = (HardwareType)Enum.Parse(typeof(HardwareType), (string)row["HardwareType"]);
            // Only 1064B and 1064Oem devices and third party devices are checked; devices of any
            // other hardware type are left out of the list.
            switch (hardwareType) { 
              case HardwareType.Solrovia1064B:
              case HardwareType.Solrovia1064Oem:
                getAvailable1064(po, row);
                break;

              case HardwareType.ThirdPartyDevice:
                getAvailableThirdParty(po, row);
                break;
            }
          }

          DataTable devices = po.Controller.GetInputOutputEnabledDevicesOfOneSite(OpenAlveVikType.DoorController, po.SiteId);
          foreach (DataRow row in devices.Rows) {

            HardwareType hardwareType = (HardwareType)Enum.Parse(typeof(HardwareType), (string)row["HardwareType"]);
            // From door controllers, only those of type Solrovia1064Cri are offered, and they use
            // the same free input check as 1064 devices.
            if (hardwareType == HardwareType.Solrovia1064Cri) {
              getAvailable1064(po, row);
            }
          }
        }
        catch (Exception exc) {
          if (context != null) {
            ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
          }
        }
      }
      return new StandardValuesCollection(List.Values);
    }    

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
      // Text can be converted only when the drop-down is offered, so a non-normal counter cannot
      // set DeviceId through the grid.
      return GetStandardValuesSupported(context);
    }

    /// <summary>
    /// Adds the device only if none of its connected inputs uses a PhysicalId from 1 to 4. For
    /// example, a device with an input at PhysicalId 2 is left out, while one whose inputs sit only
    /// at 5 and 6 is added.
    /// </summary>
    private void getAvailable1064(AlveVik po, DataRow row) {
      object[] obj = new object[3];
      obj[0] = OpenAlveVikType.Input;
      obj[1] = po.SiteId;
      obj[2] = row["Id"];

      byte[] byteArrayResults = po.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(obj));
      DataTable connectedPoints = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(byteArrayResults).Copy();

      // Is there a pulse counter connection on this device.
      if (connectedPoints.Select("PhysicalId >= 1 and PhysicalId <= 4").Length == 0) {
        var key = CommonUtilities.FormatObjectName((int)row["LogicalId"], (string)row["ObjectName"]);
        // The ContainsKey guard keeps a device that appears in both sources, or twice, from making
        // Add throw.
        if (!List.ContainsKey(key)) List.Add(key, (long)row["Id"]);
      }
    }

    /// <summary>
    /// A third party device is offered when its hardware object is a DeviceThirdParty with at least
    /// one input point; no check is made for inputs already in use.
    /// </summary>
    private void getAvailableThirdParty(AlveVik po, DataRow row) {
      var device = po.Controller.GetAlveVik((long)row["Id"]) as Device;
      if (device != null) {
        var dt = device.DeviceHardware as DeviceThirdParty;
        if (dt != null && dt.MaxInputPoints > 0) {
          var key = CommonUtilities.FormatObjectName((int)row["LogicalId"], (string)row["ObjectName"]);
          if (!List.ContainsKey(key)) List.Add(key, (long)row["Id"]);
        }
      }
    }

  }
}
