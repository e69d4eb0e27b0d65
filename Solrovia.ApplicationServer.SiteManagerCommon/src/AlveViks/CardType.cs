using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A card type of a controller: the access levels its cards may use, passback and blocking
    /// rules, and the warning and maximum use counts with the output each one activates.
    /// </summary>
    [Serializable]
    [DefaultProperty("LogicalId")]
    [TypeConverter(typeof(PropertySorter))]
    public class CardType : AlveVik
    {
        /// <summary>
        /// Counts and months fit one byte of the card type record.
        /// </summary>
        private const int maxByteValue = 255;

        /// <summary>
        /// Activation times are held as whole minutes above 127 seconds, up to 127 minutes.
        /// </summary>
        private static readonly TimeSpan maxActivationTime = TimeSpan.FromMinutes(127);

        public CardType()
            : base(OpenAlveVikType.CardType)
        {
        }

        [Browsable(true)]
        [LocDisplayName("CardType_Display_ControllerId")]
        [LocCategory("CardType_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("CardType_Description_ControllerId")]
        public override long ParentId
        {
            get { return base.ParentId; }
            set
            {
                base.ParentId = value;
                IdentifyRtuType();
            }
        }

        [Browsable(false)]
        public override string Areas
        {
            get { return null; }
        }

        [Browsable(false)]
        public override int PhysicalId
        {
            get { return base.PhysicalId; }
            set { base.PhysicalId = value; }
        }

        [LocDisplayName("CardType_Display_MonthsUnusedBeforeCardDisabled")]
        [LocCategory("CardType_Category_General", 3)]
        [PropertyOrder(1)]
        [LocDescription("CardType_Description_MonthsUnusedBeforeCardDisabled")]
        public int MonthsUnusedBeforeCardDisabled { get; set; }

        [LocDisplayName("CardType_Display_ResetLatchedDoorAlarms")]
        [LocCategory("CardType_Category_General", 3)]
        [PropertyOrder(2)]
        [LocDescription("CardType_Description_ResetLatchedDoorAlarms")]
        public bool ResetLatchedDoorAlarms { get; set; }

        [LocDisplayName("CardType_Display_AllowPassbackOverride")]
        [LocCategory("CardType_Category_General", 3)]
        [PropertyOrder(3)]
        [LocDescription("CardType_Description_AllowPassbackOverride")]
        public bool AllowPassbackOverride { get; set; }

        [LocDisplayName("CardType_Display_AutoBlockCardAfterFiveAttempts")]
        [LocCategory("CardType_Category_General", 3)]
        [PropertyOrder(4)]
        [LocDescription("CardType_Description_AutoBlockCardAfterFiveAttempts")]
        public bool AutoBlockCardAfterFiveAttempts { get; set; }

        [LocDisplayName("CardType_Display_AllowAccessLevelOneFive")]
        [LocCategory("CardType_Category_General", 3)]
        [PropertyOrder(5)]
        [LocDescription("CardType_Description_AllowAccessLevelOneFive")]
        public bool AllowAccessLevelOneFive { get; set; }

        [LocDisplayName("CardType_Display_AllowAccessLevelTwoSix")]
        [LocCategory("CardType_Category_General", 3)]
        [PropertyOrder(6)]
        [LocDescription("CardType_Description_AllowAccessLevelTwoSix")]
        public bool AllowAccessLevelTwoSix { get; set; }

        [LocDisplayName("CardType_Display_AllowAccessLevelThreeSeven")]
        [LocCategory("CardType_Category_General", 3)]
        [PropertyOrder(7)]
        [LocDescription("CardType_Description_AllowAccessLevelThreeSeven")]
        public bool AllowAccessLevelThreeSeven { get; set; }

        [LocDisplayName("CardType_Display_AllowAccessLevelFourEight")]
        [LocCategory("CardType_Category_General", 3)]
        [PropertyOrder(8)]
        [LocDescription("CardType_Description_AllowAccessLevelFourEight")]
        public bool AllowAccessLevelFourEight { get; set; }

        [LocDisplayName("CardType_Display_WarningLimitControl")]
        [LocCategory("CardType_Category_WarningControl", 4)]
        [PropertyOrder(1)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("CardType_Description_WarningLimitControl")]
        public bool WarningLimitControl { get; set; }

        [LocDisplayName("CardType_Display_WarningCount")]
        [LocCategory("CardType_Category_WarningControl", 4)]
        [PropertyOrder(2)]
        [LocDescription("CardType_Description_WarningCount")]
        public int WarningCount { get; set; }

        [LocDisplayName("CardType_Display_WarningOutputType")]
        [LocCategory("CardType_Category_WarningControl", 4)]
        [PropertyOrder(3)]
        [SolroviaResourceEnum("CardType_Enum_ActivationType_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("CardType_Description_WarningOutputType")]
        public ActivationType WarningOutputType { get; set; }

        /// <summary>
        /// The id of the output, trigger or camera the warning activates.
        /// </summary>
        [LocDisplayName("CardType_Display_WarningOutputNumber")]
        [LocCategory("CardType_Category_WarningControl", 4)]
        [PropertyOrder(4)]
        [LocDescription("CardType_Description_WarningOutputNumber")]
        public long WarningOutputNumber { get; set; }

        [LocDisplayName("CardType_Display_WarningActivationTime")]
        [LocCategory("CardType_Category_WarningControl", 4)]
        [PropertyOrder(5)]
        [LocDescription("CardType_Description_WarningActivationTime")]
        public TimeSpan WarningActivationTime { get; set; }

        [LocDisplayName("CardType_Display_MaxLimitControl")]
        [LocCategory("CardType_Category_MaxControl", 5)]
        [PropertyOrder(1)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("CardType_Description_MaxLimitControl")]
        public bool MaxLimitControl { get; set; }

        [LocDisplayName("CardType_Display_MaxCount")]
        [LocCategory("CardType_Category_MaxControl", 5)]
        [PropertyOrder(2)]
        [LocDescription("CardType_Description_MaxCount")]
        public int MaxCount { get; set; }

        [LocDisplayName("CardType_Display_AllowAccessOverMaxCount")]
        [LocCategory("CardType_Category_MaxControl", 5)]
        [PropertyOrder(3)]
        [LocDescription("CardType_Description_AllowAccessOverMaxCount")]
        public bool AllowAccessOverMaxCount { get; set; }

        [LocDisplayName("CardType_Display_MaxControlOutputType")]
        [LocCategory("CardType_Category_MaxControl", 5)]
        [PropertyOrder(4)]
        [SolroviaResourceEnum("CardType_Enum_ActivationType_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("CardType_Description_MaxControlOutputType")]
        public ActivationType MaxControlOutputType { get; set; }

        [LocDisplayName("CardType_Display_MaxControlOutputNumber")]
        [LocCategory("CardType_Category_MaxControl", 5)]
        [PropertyOrder(5)]
        [LocDescription("CardType_Description_MaxControlOutputNumber")]
        public long MaxControlOutputNumber { get; set; }

        [LocDisplayName("CardType_Display_MaxControlActivationTime")]
        [LocCategory("CardType_Category_MaxControl", 5)]
        [PropertyOrder(6)]
        [LocDescription("CardType_Description_MaxControlActivationTime")]
        public TimeSpan MaxControlActivationTime { get; set; }

        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
                throw new ArgumentNullException("propertiesToFill");

            if (addClassProperty)
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);

            base.GetPropertiesToSave(propertiesToFill, false);
            AddPropertyValue(propertiesToFill, string.Empty, "MonthsUnusedBeforeCardDisabled", MonthsUnusedBeforeCardDisabled);
            AddPropertyValue(propertiesToFill, string.Empty, "ResetLatchedDoorAlarms", ResetLatchedDoorAlarms);
            AddPropertyValue(propertiesToFill, string.Empty, "AllowPassbackOverride", AllowPassbackOverride);
            AddPropertyValue(propertiesToFill, string.Empty, "AutoBlockCardAfterFiveAttempts", AutoBlockCardAfterFiveAttempts);
            AddPropertyValue(propertiesToFill, string.Empty, "AllowAccessLevelOneFive", AllowAccessLevelOneFive);
            AddPropertyValue(propertiesToFill, string.Empty, "AllowAccessLevelTwoSix", AllowAccessLevelTwoSix);
            AddPropertyValue(propertiesToFill, string.Empty, "AllowAccessLevelThreeSeven", AllowAccessLevelThreeSeven);
            AddPropertyValue(propertiesToFill, string.Empty, "AllowAccessLevelFourEight", AllowAccessLevelFourEight);
            AddPropertyValue(propertiesToFill, string.Empty, "WarningLimitControl", WarningLimitControl);
            AddPropertyValue(propertiesToFill, string.Empty, "WarningCount", WarningCount);
            AddPropertyValue(propertiesToFill, string.Empty, "WarningOutputType", WarningOutputType.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "WarningOutputNumber", WarningOutputNumber);
            AddPropertyValue(propertiesToFill, string.Empty, "WarningActivationTime", WarningActivationTime);
            AddPropertyValue(propertiesToFill, string.Empty, "MaxLimitControl", MaxLimitControl);
            AddPropertyValue(propertiesToFill, string.Empty, "MaxCount", MaxCount);
            AddPropertyValue(propertiesToFill, string.Empty, "AllowAccessOverMaxCount", AllowAccessOverMaxCount);
            AddPropertyValue(propertiesToFill, string.Empty, "MaxControlOutputType", MaxControlOutputType.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "MaxControlOutputNumber", MaxControlOutputNumber);
            AddPropertyValue(propertiesToFill, string.Empty, "MaxControlActivationTime", MaxControlActivationTime);
            GetCustomPropertiesToSave(propertiesToFill);
        }

        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = Id;
            nodeType = null;
            nodeId = null;
            name = ObjectName;
            idOfParent = ParentId;
            id = LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Needs a controller; counts and months fit a byte, activation times 127 minutes, and an
        /// enabled warning or maximum control needs its output.
        /// </summary>
        public override bool ValidateData()
        {
            ErrorMessage = string.Empty;
            if (ParentId <= 0)
                ErrorMessage = ResourceManager.GetString("Common_Error_NoController");
            else if (MonthsUnusedBeforeCardDisabled < 0 || MonthsUnusedBeforeCardDisabled > maxByteValue)
                ErrorMessage = ResourceManager.GetString("CardType_Error_MonthsUnusedOutOfRange");
            else if (WarningLimitControl && (WarningCount < 0 || WarningCount > maxByteValue))
                ErrorMessage = ResourceManager.GetString("CardType_Error_WarningCountOutOfRange");
            else if (WarningLimitControl && WarningOutputNumber <= 0)
                ErrorMessage = ResourceManager.GetString("CardType_Error_WarningOutputNumberNotSet");
            else if (WarningLimitControl && (WarningActivationTime < TimeSpan.Zero || WarningActivationTime > maxActivationTime))
                ErrorMessage = ResourceManager.GetString("CardType_Error_WarningActivationTimeOutOfRange");
            else if (MaxLimitControl && (MaxCount < 0 || MaxCount > maxByteValue))
                ErrorMessage = ResourceManager.GetString("CardType_Error_MaxCountOutOfRange");
            else if (MaxLimitControl && MaxControlOutputNumber <= 0)
                ErrorMessage = ResourceManager.GetString("CardType_Error_MaxControlOutputNumberNotSet");
            else if (MaxLimitControl && (MaxControlActivationTime < TimeSpan.Zero || MaxControlActivationTime > maxActivationTime))
                ErrorMessage = ResourceManager.GetString("CardType_Error_MaxControlActivationTimeOutOfRange");

            return ErrorMessage.Length == 0;
        }

        public override bool ValidateData(string propName, object newValue)
        {
            ErrorMessage = string.Empty;
            return true;
        }
    }
}
