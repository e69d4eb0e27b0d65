using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;

using Solrovia.Diagnostics;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A class that represents a AreaProfile instance.
    /// </summary>
    [Serializable]
    [DefaultProperty("ObjectName")]
    [TypeConverter(typeof(PropertySorter))]
    public class AreaProfile : AlveVik
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaProfile"/> class.
        /// </summary>
        public AreaProfile()
            : base(OpenAlveVikType.AreaProfile)
        {
        }

        #endregion

        #region Properties

        #region Connection

        /// <summary>
        /// Gets or sets the AlveVik ID of the AlveVik to which this device is connected.
        /// </summary>
        /// <value>The parent ID.</value>
        [Browsable(true)]
        [LocDisplayName("AreaProfile_Display_ControllerId")]
        [LocCategory("AreaProfile_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [LocDescription("AreaProfile_Description_ControllerId")]
        public override long ParentId
        {
            get { return base.ParentId; }
            set
            {
                base.ParentId = value;
                // Runs after the base value is stored, so it sees the new parent. There is no
                // equality check, so it runs on every assignment, even one that sets the same ID
                // again.
                IdentifyRtuType();
            }
        }

        #endregion

        #region General

        /// <summary>
        /// Gets or sets the type of the area.
        /// </summary>
        /// <value>The type of area.</value>
        [LocDisplayName("AreaProfile_Display_AreaType")]
        [LocCategory("AreaProfile_Category_General", 3)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [SolroviaResourceEnum("AreaProfile_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("AreaProfile_Description_AreaType")]
        [RtuConfigurationBlock("RC3", 5, 1)]
        public AreaProfileType AreaType { get; set; }

        /// <summary>
        /// Gets or sets the enable status of mode changed.
        /// </summary>
        /// <value>The status of the enable mode changed.</value>
        [LocDisplayName("AreaProfile_Display_EnableModeChanged")]
        [LocCategory("AreaProfile_Category_General", 3)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("AreaProfile_Description_EnableModeChanged")]
        [RtuConfigurationBlock("RC3", 5, 1)]
        public bool EnableModeChanged { get; set; }

        /// <summary>
        /// Gets or sets the inactivity timer for pin entry.
        /// </summary>
        /// <value>The inactivity timer for pin entry.</value>
        [LocDisplayName("AreaProfile_Display_InactivityTimerForPinEntry")]
        [LocCategory("AreaProfile_Category_General", 3)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(MinSecConverter))]
        [LocDescription("AreaProfile_Description_InactivityTimerForPinEntry")]
        [RtuConfigurationBlock("RC3", 8, 1)]
        public TimeSpan InactivityTimerForPinEntry { get; set; }

        /// <summary>
        /// Gets or sets the change mode max count reached.
        /// </summary>
        /// <value>The change mode max count reached.</value>
        [LocDisplayName("AreaProfile_Display_ChangeModeMaxCountReached")]
        [LocCategory("AreaProfile_Category_General", 3)]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("AreaProfile_Description_ChangeModeMaxCountReached")]
        [RtuConfigurationBlock("RC3", 5, 1)]
        public bool ChangeModeMaxCountReached { get; set; }

        /// <summary>
        /// Gets or sets the dual mode exit enable.
        /// </summary>
        /// <value>The dual mode exit enable.</value>
        [LocDisplayName("AreaProfile_Display_DualModeExitEnable")]
        [LocCategory("AreaProfile_Category_General", 3)]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [LocDescription("AreaProfile_Description_DualModeExitEnable")]
        [RtuConfigurationBlock("RC3", 5, 1)]
        public bool DualModeExitEnable { get; set; }

        /// <summary>
        /// Gets or sets the override invalid in out count.
        /// </summary>
        /// <value>The override invalid in out count.</value>
        [LocDisplayName("AreaProfile_Display_OverrideInvalidInOutCount")]
        [LocCategory("AreaProfile_Category_General", 3)]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [LocDescription("AreaProfile_Description_OverrideInvalidInOutCount")]
        [RtuConfigurationBlock("RC3", 5, 1)]
        public bool OverrideInvalidInOutCount { get; set; }

        /// <summary>
        /// Gets or sets the max access count.
        /// </summary>
        /// <value>The max access count.</value>
        [LocDisplayName("AreaProfile_Display_MaxAccessCount")]
        [LocCategory("AreaProfile_Category_General", 3)]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [LocDescription("AreaProfile_Description_MaxAccessCount")]
        [RtuConfigurationBlock("RC3", 25, 2)]
        public int MaxAccessCount { get; set; }

        #endregion

        #region Duress

        /// <summary>
        /// Gets or sets the duress code.
        /// </summary>
        /// <value>The duress code.</value>
        [LocDisplayName("AreaProfile_Display_DuressCode")]
        [LocCategory("AreaProfile_Category_Duress", 4)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("AreaProfile_Description_DuressCode")]
        [RtuConfigurationBlock("RC3", 9, 1)]
        public int DuressCode { get; set; }

        /// <summary>
        /// Gets or sets the duress code at end.
        /// </summary>
        /// <value>The duress code at end.</value>
        [LocDisplayName("AreaProfile_Display_DuressCodeAtEnd")]
        [LocCategory("AreaProfile_Category_Duress", 4)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("AreaProfile_Description_DuressCodeAtEnd")]
        [RtuConfigurationBlock("RC3", 9, 1)]
        public bool DuressCodeAtEnd { get; set; }

        /// <summary>
        /// Gets or sets the duress increment setting: enabled - incremented, disabled - decremented.
        /// </summary>
        /// <value>The duress incrementation setting.</value>
        [LocDisplayName("AreaProfile_Display_DuressIncrementByOne")]
        [LocCategory("AreaProfile_Category_Duress", 4)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [LocDescription("AreaProfile_Description_DuressIncrementByOne")]
        [RtuConfigurationBlock("RC3", 5, 1)]
        public bool DuressIncrementByOne { get; set; }

        #endregion

        #region Activation

        /// <summary>
        /// Gets or sets the type of the activation.
        /// </summary>
        /// <value>The type of the activation.</value>
        [LocDisplayName("AreaProfile_Display_Activation")]
        [LocCategory("AreaProfile_Category_Activation", 5)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [SolroviaResourceEnum("AreaProfile_Enum_ActivationType_{0}", AllowedValues = new object[] { ActivationType.GeneralPurposeOutput, ActivationType.Trigger })]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("AreaProfile_Description_Activation")]
        [RtuConfigurationBlock("RC3", 6, 1)]
        public ActivationType Activation { get; set; }

        /// <summary>
        /// Gets or sets the activate when count reached.
        /// </summary>
        /// <value>The activate when count reached.</value>
        [LocDisplayName("AreaProfile_Display_ActivateWhenCountReached")]
        [LocCategory("AreaProfile_Category_Activation", 5)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("AreaProfile_Description_ActivateWhenCountReached")]
        [RtuConfigurationBlock("RC3", 6, 1)]
        public int ActivateWhenCountReached { get; set; }

        #endregion

        #region Master Code

        /// <summary>
        /// Gets or sets the facility field.
        /// </summary>
        /// <value>The facility field.</value>
        [LocDisplayName("AreaProfile_Display_FacilityField")]
        [LocCategory("AreaProfile_Category_MasterCode", 6)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("AreaProfile_Description_FacilityField")]
        [RtuConfigurationBlock("RC3", 17, 2)]
        public int FacilityField { get; set; }

        /// <summary>
        /// Gets or sets the issue field.
        /// </summary>
        /// <value>The issue field.</value>
        [LocDisplayName("AreaProfile_Display_IssueField")]
        [LocCategory("AreaProfile_Category_MasterCode", 6)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("AreaProfile_Description_IssueField")]
        [RtuConfigurationBlock("RC3", 19, 1)]
        public int IssueField { get; set; }

        /// <summary>
        /// Gets or sets the code field.
        /// </summary>
        /// <value>The code field.</value>
        [LocDisplayName("AreaProfile_Display_CodeField")]
        [LocCategory("AreaProfile_Category_MasterCode", 6)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [LocDescription("AreaProfile_Description_CodeField")]
        [RtuConfigurationBlock("RC3", 20, 4)]
        public long CodeField { get; set; }

        #endregion

        #region From AlveVik
        /// <summary>
        /// Gets or sets the physical ID.
        /// </summary>
        /// <value>The physical ID.</value>
        [Browsable(false)]
        public override int PhysicalId
        {
            // This override and the one for Areas only pass through to the base. Their only effect
            // is the Browsable(false) attribute, which hides them from the property grid.
            get
            {
                return base.PhysicalId;
            }
            set
            {
                base.PhysicalId = value;
            }
        }

        /// <summary>
        /// Gets or sets the areas.
        /// </summary>
        /// <value>The areas.</value>
        [Browsable(false)]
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

        #endregion

        #endregion

        #region Methods

        #region GetPropertiesToSave, GetAlveVikSaveParameters, ValidateData

        /// <summary>
        /// Fills the given DataTable with properties of this AlveVik for saving purposes.
        /// </summary>
        /// <param name="propertiesToFill">The properties to fill.</param>
        /// <param name="addClassProperty">If set to true, the "__ClassName" property will added to "properties to save".</param>
        public override void GetPropertiesToSave(System.Data.DataTable propertiesToFill, bool addClassProperty)
        {
            // Thrown before any row is added, so a null table never leads to partial output.
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // The class name row is written first, and only when the caller asks for it.
            if (addClassProperty)
                AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);

            // Passing false stops the base from writing the class name a second time. Base rows
            // come after the optional class name row and before this type's own rows.
            base.GetPropertiesToSave(propertiesToFill, false);
            // Saved as the enum member name, so renaming an AreaProfileType member changes the
            // stored text.
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "AreaType", this.AreaType.ToString());
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnableModeChanged", EnableModeChanged);
            // Saved as ticks, not seconds. One tick is 100 ns, so 30 seconds is stored as
            // 300,000,000.
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "InactivityTimerForPinEntry", InactivityTimerForPinEntry.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "ChangeModeMaxCountReached", ChangeModeMaxCountReached);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "DualModeExitEnable", DualModeExitEnable);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "OverrideInvalidInOutCount", OverrideInvalidInOutCount);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "MaxAccessCount", MaxAccessCount);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "DuressCode", DuressCode);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "DuressCodeAtEnd", DuressCodeAtEnd);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "DuressIncrementByOne", DuressIncrementByOne);
            // Unlike AreaType, the enum value itself is passed here, so the stored form depends on
            // AddPropertyValue.
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "Activation", Activation);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "ActivateWhenCountReached", ActivateWhenCountReached);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "FacilityField", FacilityField);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "IssueField", IssueField);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "CodeField", CodeField);

            // Called last, so custom rows always follow the standard ones.
            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Gets the AlveVik save parameters.
        /// </summary>
        /// <param name="alveVikId">The AlveVik id.</param>
        /// <param name="nodeType">Type of the node.</param>
        /// <param name="nodeId">The node id.</param>
        /// <param name="name">The name.</param>
        /// <param name="idOfParent">The id of parent.</param>
        /// <param name="id">The id.</param>
        /// <param name="regionId">The region id.</param>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId
            , out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = this.Id;

            // Node type, node ID and region ID are always null for this type. Only the ID, parent
            // ID and logical ID carry values.
            nodeType = null;
            nodeId = null;
            // Always the fixed text "AreaProfile", not the object's own name.
            name = "AreaProfile";
            idOfParent = this.ParentId;
            // The logical ID, not the physical ID, is returned as id.
            id = this.LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Validates the AlveVik data.
        /// </summary>
        /// <returns>True if valid, otherwise false</returns>
        public override bool ValidateData()
        {
            bool valid = true;
            // Cleared first so a message from an earlier failed run does not survive a later
            // successful one.
            this.ErrorMessage = string.Empty;

            // The checks form one else-if chain, so only the first failing rule sets ErrorMessage
            // and later fields are not checked until that one passes. Identity fields are tested
            // before any value range.
            if (this.LogicalId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Device_Error_NoLogicalId");
                valid = false;
            }
            else if (this.SiteId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Device_Error_NoSiteId");
                valid = false;
            }
            else if (this.ParentId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Device_Error_NoController");
                valid = false;
            }
            else if (InactivityTimerForPinEntry.TotalSeconds < 0
                || InactivityTimerForPinEntry.TotalSeconds > 255)
            {
                // TotalSeconds is fractional, so 255.5 seconds fails while 254.9 passes. A
                // TimeSpan can be negative, and negative spans are rejected here too.
                this.ErrorMessage = ResourceManager.GetString("AreaProfile_Error_InactivityTimerOutOfRange");
                valid = false;
            }
            else if (MaxAccessCount < 0
                || MaxAccessCount > 65535)
            {
                // 0 to 65535 is the unsigned 16-bit range.
                this.ErrorMessage = ResourceManager.GetString("AreaProfile_Error_MaxAccessCountOutOfRange");
                valid = false;
            }
            else if (DuressCode < 0
                || DuressCode > 9)
            {
                // DuressCode must be a single decimal digit, 0 through 9.
                this.ErrorMessage = ResourceManager.GetString("AreaProfile_Error_DuressCodeOutOfRange");
                valid = false;
            }
            else if (ActivateWhenCountReached < 0
                || ActivateWhenCountReached > 127)
            {
                // 0 to 127 is the range of 7 bits.
                this.ErrorMessage = ResourceManager.GetString("AreaProfile_Error_ActivateCountOutOfRange");
                valid = false;
            }
            else if (FacilityField < 0
                || FacilityField > 65535)
            {
                // This is the same unsigned 16-bit range as MaxAccessCount.
                this.ErrorMessage = ResourceManager.GetString("AreaProfile_Error_FacilityFieldOutOfRange");
                valid = false;
            }
            else if (IssueField < 0
                || IssueField > 255)
            {
                // This is the unsigned 8-bit range, 0 to 255.
                this.ErrorMessage = ResourceManager.GetString("AreaProfile_Error_IssueFieldOutOfRange");
                valid = false;
            }
            else if (CodeField < 0
                || CodeField > 4294967295L)
            {
                // 4294967295 is 2^32 - 1, the unsigned 32-bit maximum. An int cannot hold it, but
                // CodeField is a long and can.
                this.ErrorMessage = ResourceManager.GetString("AreaProfile_Error_CodeFieldOutOfRange");
                valid = false;
            }

            // On false, ErrorMessage holds the localized text for the first rule that failed; on
            // true it stays empty.
            return valid;
        }

        #endregion

        #endregion
    }
}
