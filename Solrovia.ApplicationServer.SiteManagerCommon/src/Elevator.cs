namespace Solrovia.ApplicationServer.SiteManagerCommon
    .
    AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing.Design;
    using System.Runtime.CompilerServices;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.Attributes;
    using Solrovia.Diagnostics;
    using Solrovia.Messaging;
    using Solrovia.ResourceManagement;
    using Solrovia.Serialization;

    [Serializable,
     DefaultProperty("LogicalId"),
     TypeConverter(typeof(PropertySorter))]
    public class Elevator : AlveVik
    {
        private TimeSpan levelAccessTime;
        private bool disableHighLevelInerfaceOperation;
        private bool reportSecureFloorsOnly;
        private bool disableFloorChosenReporting;
        private bool disableElevatorFloorReporting;
        private long floorMonitorAddress;
        /// <summary>
        /// The eight level ids each cover 16 floors, and 8 × 16 = 128 is the same range
        /// DisplayElevatorLevelEditor offers. They are read-only in the grid and are not written by
        /// GetPropertiesToSave.
        /// </summary>
        private long level1to16;
        private long level17to32;
        private long level33to48;
        private long level49to64;
        private long level65to80;
        private long level81to96;
        private long level97to112;
        private long level113to128;
        private long timeZone;
        private long elevatorReader;
        /// <summary>
        /// Holds comma-separated, ascending level numbers in 1 to 128 as produced by
        /// DisplayElevatorLevelEditor, for example "3,17,40". An empty string means no level is
        /// selected.
        /// </summary>
        private string elevatorLevels;

        #region Constructors

        /// <summary>
        /// Constructs the base with the Elevator type, and nothing else is set up here.
        /// </summary>
        public Elevator()
            : base(OpenAlveVikType.Elevator)
        {
            /// Intentionally do nothing
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a string containing the IDs of the
        /// site map Areas the PomObject belongs to.
        /// </summary>
        [LocDisplayName("AlveVik_Display_Area"),
         LocCategory("AlveVik_Category_Identification", 1),
         Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor)),
         LocDescription("AlveVik_Description_Area"),
         ReferencingObject(ReferencingObjectType = OpenAlveVikType.SiteAndCameraMap), RtuConfigurationBlock("RC10", 2, 1)]
        public override string Areas
        {
            get
            {
                return base.Areas;
            }
            set
            {
                base.Areas = value;
            }
        }

        /// <summary>
        /// Gets or sets the ParentId
        /// </summary>
        [Browsable(true),
        LocDisplayName("Device_Display_ControllerId"),
        LocCategory("Device_Category_Connection", 2),
        PropertyOrder(1),
        MainProperty(true),
        TypeConverter(typeof(ControllerIdConverter)),
        RefreshProperties(RefreshProperties.All),
        LocDescription("Device_Description_ControllerId")]
        public override long ParentId
        {
            get
            {
                return base.ParentId;
            }
            set
            {
                // IdentifyRtuType runs after the base setter so it works from the new parent id.
                // RefreshProperties.All makes the grid reread every property after the change.
                base.ParentId = value;
                IdentifyRtuType();
            }
        }

        /// <summary>
        /// Gets or sets the floor monitor address.
        /// </summary>
        [Browsable(true),
        LocDisplayName("Elevator_Display_FloorMonitorAddress"),
        LocCategory("Device_Category_Connection", 2),
        PropertyOrder(2),
        DefaultValue(ElevatorDeviceType.Unknown),
        TypeConverter(typeof(FloorMonitorAddressIdConverter)),
        LocDescription("Elevator_Description_FloorMonitorAddress"),
        ReferencingObject(ReferencingObjectType = OpenAlveVikType.ElevatorReader),
        RtuConfigurationBlock("RC10", 4, 1)]
        public long FloorMonitorAddress
        {
            get
            {
                return floorMonitorAddress;
            }
            set
            {
                floorMonitorAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the elevator reader.
        /// </summary>
        [ReadOnly(true),
        LocDisplayName("Elevator_Display_ElevatorReader"),
        LocCategory("Device_Category_Connection", 2),
        PropertyOrder(3),
        TypeConverter(typeof(ElevatorReaderConverter)),
        LocDescription("Elevator_Description_FloorMonitorAddress")]
        public long ElevatorReader
        {
            get
            {
                return elevatorReader;
            }
            set
            {
                elevatorReader = value;
            }
        }

        /// <summary>
        /// Gets or sets the level access time.
        /// </summary>
        [Browsable(true),
        LocDisplayName("Elevator_Display_LevelAccessTime"),
        LocCategory("Elevator_Category_General", 3),
        TypeConverter(typeof(MinSecConverter)),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("Elevator_Description_LevelAccessTime"),
        RtuConfigurationBlock("RC10", 29, 1)]
        public TimeSpan LevelAccessTime
        {
            get
            {
                return levelAccessTime;
            }
            set
            {
                levelAccessTime = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [disable high level interface operation].
        /// </summary>
        [Browsable(true),
        LocDisplayName("Elevator_Display_DisableHighLevelInerfaceOperation"),
        LocCategory("Elevator_Category_General", 3),
        PropertyOrder(2),
        MainProperty(true),
        LocDescription("Elevator_Description_DisableHighLevelInerfaceOperation"),
        RtuConfigurationBlock("RC10", 1, 1)]
        public bool DisableHighLevelInterfaceOperation
        {
            get
            {
                return disableHighLevelInerfaceOperation;
            }
            set
            {
                disableHighLevelInerfaceOperation = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [report secure floors only].
        /// </summary>
        /// <value>
        /// <c>true</c> if [report secure floors only]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(true),
        LocDisplayName("Elevator_Display_ReportSecureFloorsOnly"),
        LocCategory("Elevator_Category_General", 3),
        PropertyOrder(3),
        MainProperty(true),
        LocDescription("Elevator_Description_ReportSecureFloorsOnly"),
        RtuConfigurationBlock("RC10", 1, 1)]
        public bool ReportSecureFloorsOnly
        {
            get
            {
                return reportSecureFloorsOnly;
            }
            set
            {
                reportSecureFloorsOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [disable floor chosen reporting].
        /// </summary>
        /// <value>
        /// <c>true</c> if [disable floor chosen reporting]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(true),
        LocDisplayName("Elevator_Display_DisableFloorChosenReporting"),
        LocCategory("Elevator_Category_General", 3),
        PropertyOrder(4),
        MainProperty(true),
        LocDescription("Elevator_Description_DisableFloorChosenReporting"),
        RtuConfigurationBlock("RC10", 1, 1)]
        public bool DisableFloorChosenReporting
        {
            get
            {
                return disableFloorChosenReporting;
            }
            set
            {
                disableFloorChosenReporting = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [disable elevator floor reporting].
        /// </summary>
        /// <value>
        /// <c>true</c> if [disable elevator floor reporting]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(true),
        LocDisplayName("Elevator_Display_DisableElevatorFloorReporting"),
        LocCategory("Elevator_Category_General", 3),
        PropertyOrder(5),
        MainProperty(true),
        LocDescription("Elevator_Description_DisableElevatorFloorReporting"),
        RtuConfigurationBlock("RC10", 1, 1)]
        public bool DisableElevatorFloorReporting
        {
            get
            {
                return disableElevatorFloorReporting;
            }
            set
            {
                disableElevatorFloorReporting = value;
            }
        }

        /// <summary>
        /// Gets or sets the time zone.
        /// </summary>
        /// <value>
        /// The time zone.
        /// </value>
        [Browsable(true),
        LocDisplayName("Elevator_Display_TimeZone"),
        LocCategory("Elevator_Category_TimeZone", 4),
        PropertyOrder(1),
        MainProperty(true),
        TypeConverter(typeof(TimeScheduleWithNoneConverter)),
        LocDescription("Elevator_Description_TimeZone"),
        RtuConfigurationBlock("RC10", 1, 1),
        RtuConfigurationBlock("RC12"), ReferencingObject(ReferencingObjectType = OpenAlveVikType.TimeSchedule)]
        public long TimeZone
        {
            get
            {
                return timeZone;
            }
            set
            {
                timeZone = value;
            }
        }

        /// <summary>
        /// Gets or sets the level 1 to 16 Solrovia system ID.
        /// </summary>
        [Browsable(true),
        ReadOnly(true),
        LocDisplayName("Elevator_Display_Level1to16"),
        LocCategory("Elevator_Category_LevelDeviceControllers", 5),
        PropertyOrder(1),
        TypeConverter(typeof(ElevatorLevelIdConverter)),
        RefreshProperties(RefreshProperties.All),
        LocDescription("Elevator_Description_Level1to16")]
        public long Level1To16
        {
            get
            {
                return level1to16;
            }
            set
            {
                level1to16 = value;
            }
        }

        /// <summary>
        /// Gets or sets the level 17 to 32 Solrovia system ID.
        /// </summary>
        [Browsable(true),
        ReadOnly(true),
        LocDisplayName("Elevator_Display_Level17to32"),
        LocCategory("Elevator_Category_LevelDeviceControllers"),
        PropertyOrder(2),
        TypeConverter(typeof(ElevatorLevelIdConverter)),
        RefreshProperties(RefreshProperties.All),
        LocDescription("Elevator_Description_Level17to32")]
        public long Level17To32
        {
            get
            {
                return level17to32;
            }
            set
            {
                level17to32 = value;
            }
        }

        /// <summary>
        /// Gets or sets the level 33 to 48 Solrovia system ID.
        /// </summary>
        [Browsable(true),
        ReadOnly(true),
        LocDisplayName("Elevator_Display_Level33to48"),
        LocCategory("Elevator_Category_LevelDeviceControllers", 5),
        PropertyOrder(3),
        TypeConverter(typeof(ElevatorLevelIdConverter)),
        RefreshProperties(RefreshProperties.All),
        LocDescription("Elevator_Description_Level33to48")]
        public long Level33To48
        {
            get
            {
                return level33to48;
            }
            set
            {
                level33to48 = value;
            }
        }

        /// <summary>
        /// Gets or sets the level 49 to 64 Solrovia system ID.
        /// </summary>
        [Browsable(true),
        ReadOnly(true),
        LocDisplayName("Elevator_Display_Level49to64"),
        LocCategory("Elevator_Category_LevelDeviceControllers", 5),
        PropertyOrder(4),
        TypeConverter(typeof(ElevatorLevelIdConverter)),
        RefreshProperties(RefreshProperties.All),
        LocDescription("Elevator_Description_Level49to64")]
        public long Level49To64
        {
            get
            {
                return level49to64;
            }
            set
            {
                level49to64 = value;
            }
        }

        /// <summary>
        /// Gets or sets the level 65 to 80 Solrovia system ID.
        /// </summary>
        [Browsable(true),
        ReadOnly(true),
        LocDisplayName("Elevator_Display_Level65to80"),
        LocCategory("Elevator_Category_LevelDeviceControllers", 5),
        PropertyOrder(5),
        TypeConverter(typeof(ElevatorLevelIdConverter)),
        RefreshProperties(RefreshProperties.All),
        LocDescription("Elevator_Description_Level65to80")]
        public long Level65To80
        {
            get
            {
                return level65to80;
            }
            set
            {
                level65to80 = value;
            }
        }

        /// <summary>
        /// Gets or sets the level 81 to 96 Solrovia system ID.
        /// </summary>
        [Browsable(true),
        ReadOnly(true),
        LocDisplayName("Elevator_Display_Level81to96"),
        LocCategory("Elevator_Category_LevelDeviceControllers", 5),
        PropertyOrder(6),
        TypeConverter(typeof(ElevatorLevelIdConverter)),
        RefreshProperties(RefreshProperties.All),
        LocDescription("Elevator_Description_Level81to96")]
        public long Level81To96
        {
            get
            {
                return level81to96;
            }
            set
            {
                level81to96 = value;
            }
        }

        /// <summary>
        /// Gets or sets the level 97 to 112 Solrovia system ID.
        /// </summary>
        [Browsable(true),
        ReadOnly(true),
        LocDisplayName("Elevator_Display_Level97to112"),
        LocCategory("Elevator_Category_LevelDeviceControllers", 5),
        PropertyOrder(7),
        TypeConverter(typeof(ElevatorLevelIdConverter)),
        RefreshProperties(RefreshProperties.All),
        LocDescription("Elevator_Description_Level97to112")]
        public long Level97To112
        {
            get
            {
                return level97to112;
            }
            set
            {
                level97to112 = value;
            }
        }

        /// <summary>
        /// Gets or sets the level 113 to 128 Solrovia system ID.
        /// </summary>
        [Browsable(true),
        ReadOnly(true),
        LocDisplayName("Elevator_Display_Level113to128"),
        LocCategory("Elevator_Category_LevelDeviceControllers", 5),
        PropertyOrder(8),
        TypeConverter(typeof(ElevatorLevelIdConverter)),
        RefreshProperties(RefreshProperties.All),
        LocDescription("Elevator_Description_Level113to128")]
        public long Level113To128
        {
            get
            {
                return level113to128;
            }
            set
            {
                level113to128 = value;
            }
        }

        /// <summary>
        /// Gets or sets the elevator levels.
        /// </summary>
        /// <value>
        /// The elevator levels.
        /// </value>
        [Browsable(true),
        LocDisplayName("Elevator_Display_ElevatorLevels"),
        LocCategory("Elevator_Category_ElevatorLevels", 6),
        PropertyOrder(1),
        Editor(typeof(DisplayElevatorLevelEditor), typeof(UITypeEditor)),
        TypeConverter(typeof(DisplayElevatorCollectionConverter)),
        MainProperty(true),
        LocDescription("Elevator_Description_ElevatorLevels"),
        RtuConfigurationBlock("RC10", 13, 16)]
        public string ElevatorLevels
        {
            get
            {
                return elevatorLevels;
            }
            set
            {
                elevatorLevels = value;
            }
        }

        /// <summary>
        /// Hidden from the grid, and the value is kept by the base.
        /// </summary>
        [Browsable(false)] public override int PhysicalId { get { return base.PhysicalId; } set { base.PhysicalId = value; } }

        /// <summary>
        /// Hidden from the grid and not among the values GetPropertiesToSave writes.
        /// </summary>
        [Browsable(false)]
        public bool GlobalTimeZone { get; set; }

        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType,
                                       out long? nodeId, out string name, out long? idOfParent,
                                       out int id, out int? regionId)
        {
            // The name is fixed to "Elevator" and id carries LogicalId. nodeType, nodeId and
            // regionId are always null for elevators.
            alveVikId = Id;
            nodeType = null;
            nodeId = null;
            name = "Elevator";
            idOfParent = ParentId;
            id = LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Gets a list of name/value pairs that make up the properties
        /// of this AlveVik that will be saved in the database and
        /// synchronised with the ConfigurationServer.
        /// </summary>
        /// <param name="propertiesToFill">
        /// A list of name/value pairs that map to column
        /// names in the AlveVik table.
        /// </param>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // The class name is added here, before any other value. The base is called with false
            // below so the name is written once, as this derived type's full name.
            if (addClassProperty)
            {
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
            }

            base.GetPropertiesToSave(propertiesToFill, false);
            // Stored as ticks of 100 ns, so 30 seconds is saved as 300,000,000.
            AddPropertyValue(propertiesToFill, string.Empty, "LevelAccessTime", LevelAccessTime.Ticks);
            AddPropertyValue(propertiesToFill, string.Empty, "DisableHighLevelInterfaceOperation", DisableHighLevelInterfaceOperation);
            AddPropertyValue(propertiesToFill, string.Empty, "ReportSecureFloorsOnly", ReportSecureFloorsOnly);
            AddPropertyValue(propertiesToFill, string.Empty, "DisableFloorChosenReporting", DisableFloorChosenReporting);
            AddPropertyValue(propertiesToFill, string.Empty, "DisableElevatorFloorReporting", DisableElevatorFloorReporting);
            AddPropertyValue(propertiesToFill, string.Empty, "FloorMonitorAddress", FloorMonitorAddress);
            AddPropertyValue(propertiesToFill, string.Empty, "ElevatorLevels", ElevatorLevels);
            AddPropertyValue(propertiesToFill, string.Empty, "TimeZone", TimeZone);
            // Custom properties go last, after the fixed ones. ElevatorReader, GlobalTimeZone and
            // the eight level ids are not among the values written here.
            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Validate this object instance.
        /// </summary>
        /// <returns></returns>
        public override bool ValidateData()
        {
            bool ok = true;
            // Cleared first so a passing instance never keeps a message from an earlier failed
            // check.
            ErrorMessage = string.Empty;

            // Checks run in order and stop at the first failure, so ErrorMessage names only one
            // problem at a time.
            if (LogicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Elevator_Error_NoLogicalId");
                ok = false;
            }
            else if (SiteId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Elevator_Error_NoSiteId");
                ok = false;
            }
            else if (ParentId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Elevator_Error_NoController");
                ok = false;
            }
            else if (!CommonUtilities.CheckAreaSet(Areas))
            {
                ErrorMessage = ResourceManager.GetString("Elevator_Error_NoAreaSet");
                ok = false;
            }
            else if (LevelAccessTime.TotalSeconds < 0 || LevelAccessTime.TotalSeconds > 255)
            {
                // The accepted range is 0 to 255 seconds inclusive, so 4 min 15 s passes and 255.5
                // s fails.
                ErrorMessage = ResourceManager.GetString("Elevator_Error_LevelAccessTime");
                ok = false;
            }

            return ok;
        }
        #endregion
    }

    #region DisplayTypeEditor class

    /// <summary>
    /// Drop-down editor for ElevatorLevels. It shows levels 1 to 128 as a check list and writes the
    /// ticked ones back as an ascending comma-separated string.
    /// </summary>
    public class DisplayElevatorLevelEditor : UITypeEditor
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayElevatorLevelEditor"/> class.
        /// </summary>
        [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        public DisplayElevatorLevelEditor()
        {
            /// Intentionally do nothing
        }
        #endregion

        /// <summary>
        /// Gets the editor style.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>drop down.</returns>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(
            ITypeDescriptorContext context)
        {
            // The DropDown style makes the grid show an arrow that opens the check list from
            // EditValue under the property.
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Displays the check list box, and gets the selected elevator levels.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="value">The value.</param>
        /// <returns>The new value.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")
         , System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(
            ITypeDescriptorContext context,
            IServiceProvider provider,
            object value)
        {
            // Returned unchanged when any step throws, so a malformed stored string leaves the
            // property as it was.
            string objectCollectionString = value as string;

            try
            {
                // Get list containing integers associated with
                // the selected levels.
                System.Collections.ArrayList list =
                    getListOfSelectedLogicalId(objectCollectionString);

                // Construct table of listbox data for levels 1 to 128.
                // The value of the listbox is set to TRUE if the level
                // is currently selected.

                DataTable tableOfListboxData = new DataTable();
                // Invariant culture keeps sorting and the level names independent of the user's
                // locale.
                tableOfListboxData.Locale = System.Globalization.CultureInfo.InvariantCulture;
                tableOfListboxData.Columns.Add(new DataColumn("LogicalId", typeof(int)));
                tableOfListboxData.Columns.Add(new DataColumn("Name", typeof(string)));
                tableOfListboxData.Columns.Add(new DataColumn("Value", typeof(bool)));

                // One row per level 1 to 128. Stored ids outside this range get no row, so they
                // are dropped when the string is rebuilt.
                for (int i = 1; i <= 128; i++)
                {
                    tableOfListboxData.Rows.Add(
                            new object[] { i, "Level " + i.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                list.Contains(i) ? true : false });
                }

                // The string is replaced only inside this call, and only when the table has rows.
                displayListboxAndUpdateValue(context, provider, tableOfListboxData, ref objectCollectionString);
            }
            catch (Exception ex)
            {
                IPropertyObject propObj = context.Instance as IPropertyObject;

                propObj.DisplayProvider.DisplayError(ex);
            }

            return objectCollectionString;
        }

        /// <summary>
        /// Gets a list of integers associated with level IDs.
        /// </summary>
        /// <param name="displayAreasString">Assumes format is {"level id", "level id", ...}.</param>
        /// <returns></returns>
        private static System.Collections.ArrayList getListOfSelectedLogicalId(
            string displayAreasString)
        {
            // Create list containing int IDs of level that have been "ticked".
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            // Null or empty input gives an empty list, meaning no level is ticked.
            if (!string.IsNullOrEmpty(displayAreasString))
            {
                // If there are any Ids in the database string parse & add them to the list.
                string[] displayAreasIds = displayAreasString.Split(
                            new char[] { ',' },
                            StringSplitOptions.RemoveEmptyEntries);

                // Empty entries are skipped and spaces trimmed, so " 3,, 17," yields 3 and 17. A
                // non-numeric entry makes Convert.ToInt32 throw, which EditValue catches.
                foreach (string displayAreaId in displayAreasIds)
                    list.Add(
                        Convert.ToInt32(displayAreaId.Trim(),
                        System.Globalization.CultureInfo.InvariantCulture));
            }

            return list;
        }

        /// <summary>
        /// Displays the check list box and updates the selected value.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="tableOfListboxData">The table of listbox data.</param>
        /// <param name="objectCollectionString">The object collection string.</param>
        private static void displayListboxAndUpdateValue(
            ITypeDescriptorContext context,
            IServiceProvider provider,
            DataTable tableOfListboxData,
            ref string objectCollectionString)
        {
            // Only a non-empty table can change the value, so otherwise the caller's string is
            // left as it was.
            if (tableOfListboxData != null && tableOfListboxData.Rows.Count > 0)
            {
                // Build a comma separated list of the IDs of the selected levels.

                System.Text.StringBuilder stringBuilder = null;

                // Get instance of selected device.

                Elevator elevator = context.Instance as Elevator;
                // Display the level selection drop down.
                elevator.SelectionListForDropDown.DisplayCheckedListBox(provider, tableOfListboxData);

                // The Value column is read after the drop-down returns, so ticks made there only
                // count if they are written into this same table.
                stringBuilder = new System.Text.StringBuilder();

                // Sort the items in the selection grid that
                // have been "ticked".

                tableOfListboxData.DefaultView.Sort = "LogicalId";

                // Construct a string containing the Ids of the checked levels.

                foreach (DataRowView rowViewer in tableOfListboxData.DefaultView)
                {
                    // The view sorts on the int column, giving numeric order: ticks on 40, 3 and
                    // 17 produce "3,17,40", and 100 comes after 20.
                    if ((bool)rowViewer["Value"])
                    {
                        if (stringBuilder.Length != 0)
                            stringBuilder.Append(",");

                        stringBuilder.Append(rowViewer["LogicalId"]);
                    }
                }

                // Unticking every level stores an empty string, not null.
                objectCollectionString = stringBuilder.Length == 0 ? string.Empty : stringBuilder.ToString();
            }
        }
    }
    #endregion

    /// <summary>
    /// Converter class to show DisplayElevatorLevelEditor in property sheet
    /// </summary>
    public class DisplayElevatorCollectionConverter : StringConverter
    {
        /// <summary>
        /// Reports that only standard values are valid. This converter supplies no standard values
        /// of its own, and edits go through DisplayElevatorLevelEditor.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
