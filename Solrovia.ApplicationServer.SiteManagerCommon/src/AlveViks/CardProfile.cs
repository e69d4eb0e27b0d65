/*
 * Holds one card-format profile. It records where the card number, facility code and card issue
 * fields lie in a card's bit stream, the bit reversal and inversion flags, a degraded mode, and up
 * to three parity checks. Each field's start position and length is stored in units chosen by that
 * field's data type. The ...Display properties shown in the editor convert these to and from bit
 * positions on every read and write. GetPropertiesToSave writes the stored values as name/value
 * rows into a DataTable, ValidateData checks the profile, and the static Set... methods overwrite
 * a profile with fixed layouts.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Properties marked Browsable(false) are hidden from property grids. The rest carry localized
    /// display names, categories and a PropertyOrder number used within their category.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    [DefaultProperty("ObjectName")]
    public class CardProfile : AlveVik
    {
        /// <summary>
        /// A new profile counts all three fields in bits and takes designator 4 for the facility
        /// code and 2 for the card issue. Every position, length, mask and flag keeps its default
        /// of zero or false, so the all-zero layout check in ValidateData fails until at least one
        /// start position or length is set.
        /// </summary>
        public CardProfile() : base((OpenAlveVikType)44)
        {
            CardNumberDataType = CardFormatFieldType.Bits;
            FacilityCodeDataType = CardFormatFieldType.Bits;
            CardIssueDataType = CardFormatFieldType.Bits;
            FacilityCodeDesignator = 4;
            CardIssueDesignator = 2;
        }

        /// <summary>
        /// Copy constructor. Raw stored positions and lengths are copied together with their data
        /// types, so each field keeps its meaning; copying the Display values instead would depend
        /// on assignment order. ObjectName, LocalCardProfile and the base identifiers are not
        /// assigned here. A null profile throws NullReferenceException on first access. The
        /// suppression covers the call to the overridable PhysicalId setter.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public CardProfile(CardProfile profile) : base((OpenAlveVikType)44)
        {
            // The general flags and the per-field Visible flags are copied as well, even though no
            // method in this class reads the Visible flags.
            ReverseBits = profile.ReverseBits;
            InvertBits = profile.InvertBits;
            DegradedMode = profile.DegradedMode;
            NumOfWiegandBits = profile.NumOfWiegandBits;
            GeneralSettingsVisible = profile.GeneralSettingsVisible;
            CardNumberStartPosition = profile.CardNumberStartPosition;
            CardNumberLength = profile.CardNumberLength;
            CardNumberDataType = profile.CardNumberDataType;
            CardNumberDesignator = profile.CardNumberDesignator;
            CardNumberVisible = profile.CardNumberVisible;
            FacilityCodeStartPosition = profile.FacilityCodeStartPosition;
            FacilityCodeLength = profile.FacilityCodeLength;
            FacilityCodeDataType = profile.FacilityCodeDataType;
            FacilityCodeDesignator = profile.FacilityCodeDesignator;
            FacilityCodeVisible = profile.FacilityCodeVisible;
            CardIssueStartPosition = profile.CardIssueStartPosition;
            CardIssueLength = profile.CardIssueLength;
            CardIssueDataType = profile.CardIssueDataType;
            CardIssueDesignator = profile.CardIssueDesignator;
            CardIssueVisible = profile.CardIssueVisible;
            // The parity start positions go through the range-checked setters, which store only
            // values from 0 to 64.
            ParityCheck1StartPosition = profile.ParityCheck1StartPosition;
            ParityCheck1ParityType = profile.ParityCheck1ParityType;
            ParityCheck1Mask = profile.ParityCheck1Mask;
            ParityCheck1Visible = profile.ParityCheck1Visible;
            ParityCheck2StartPosition = profile.ParityCheck2StartPosition;
            ParityCheck2ParityType = profile.ParityCheck2ParityType;
            ParityCheck2Mask = profile.ParityCheck2Mask;
            ParityCheck2Visible = profile.ParityCheck2Visible;
            ParityCheck3StartPosition = profile.ParityCheck3StartPosition;
            ParityCheck3ParityType = profile.ParityCheck3ParityType;
            ParityCheck3Mask = profile.ParityCheck3Mask;
            ParityCheck3Visible = profile.ParityCheck3Visible;
            // PhysicalId is copied through the overriding property, which forwards to the base. A
            // further override in a derived class would run here, before that class's constructor
            // body.
            PhysicalId = profile.PhysicalId;
        }

        /// <summary>
        /// Overridden only so the name can be hidden from property grids; reads and writes go
        /// straight to the base.
        /// </summary>
        [Browsable(false)]
        public override string ObjectName
        {
            get { return base.ObjectName; }
            set { base.ObjectName = value; }
        }

        #region general

        /// <summary>
        /// ReverseBits and InvertBits are plain stored values; this class only copies, saves and
        /// resets them, and every preset sets both to false.
        /// </summary>
        [LocDisplayName("CardFormat_Display_ReverseBits")]
        [LocCategory("CardFormat_Category_General")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_ReverseBits")]
        [PropertyOrder(1)]
        public bool ReverseBits { get; set; }

        [LocDisplayName("CardFormat_Display_InvertBits")]
        [LocCategory("CardFormat_Category_General")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_InvertBits")]
        [PropertyOrder(2)]
        public bool InvertBits { get; set; }

        /// <summary>
        /// DegradedMode is edited through a resource-backed enum converter. The presets choose
        /// None, CardNumber, FacilityCode or FacilityCodeAndCardNumber.
        /// </summary>
        [LocDisplayName("CardFormat_Display_DegradedMode")]
        [LocCategory("CardFormat_Category_General")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_DegradedMode")]
        [PropertyOrder(3)]
        [SolroviaResourceEnum("CardFormat_Enum_CardFormatDegradedMode_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public CardFormatDegradedMode DegradedMode { get; set; }

        /// <summary>
        /// The nibble presets (Wiegand26, MagStripe2) set this to 0. Every bit preset sets it to
        /// the total bit count, from 26 up to 56.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num")]
        [LocDisplayName("CardFormat_Display_NumOfWiegandBits")]
        [LocCategory("CardFormat_Category_General")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_NumOfWiegandBits")]
        [PropertyOrder(4)]
        public int NumOfWiegandBits { get; set; }

        /// <summary>
        /// Hidden from the grid. It is copied and saved, but no preset assigns it.
        /// </summary>
        [Browsable(false)]
        public bool GeneralSettingsVisible { get; set; }

        #endregion

        #region cardnumber

        /// <summary>
        /// Stored start position, counted in units of CardNumberDataType. This is the value saved
        /// and validated, and it has no range check.
        /// </summary>
        [Browsable(false)]
        public int CardNumberStartPosition { get; set; }

        [LocDisplayName("CardFormat_Display_CardNumberStartPosition")]
        [LocCategory("CardFormat_Category_CardNumber")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_CardNumberStartPosition")]
        [PropertyOrder(1)]
        public int CardNumberStartPositionDisplay
        {
            // For Nibbles, the stored nibble index becomes the 1-based bit index of that nibble's
            // first bit: stored 3 gives (3 - 1) * 4 + 1 = 9. A stored value of zero or less shows
            // as 0, and Bits passes the value through unchanged.
            get { return (CardNumberDataType == CardFormatFieldType.Nibbles) ? ((CardNumberStartPosition > 0) ? ((CardNumberStartPosition - 1) * 4) + 1 : 0) : CardNumberStartPosition; }
            // Any bit index inside a nibble selects that nibble: writing 9, 10, 11 or 12 stores (n
            // - 1) / 4 + 1 = 3, which reads back as 9. Writing 0 or a negative stores 0. The
            // current data type is used, so set CardNumberDataType before writing here; changing
            // the type afterwards reinterprets the stored number (stored 3 then reads as 3 under
            // Bits).
            set { CardNumberStartPosition = (CardNumberDataType == CardFormatFieldType.Nibbles) ? ((value > 0) ? ((value - 1) / 4) + 1 : 0) : value; }
        }

        /// <summary>
        /// Stored length in units of CardNumberDataType; this is the value saved and validated.
        /// </summary>
        [Browsable(false)]
        public int CardNumberLength { get; set; }

        [LocDisplayName("CardFormat_Display_CardNumberLength")]
        [LocCategory("CardFormat_Category_CardNumber")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_CardNumberLength")]
        [PropertyOrder(2)]
        public int CardNumberLengthDisplay
        {
            // For Nibbles the length is shown in bits: stored 4 shows as 16.
            get { return (CardNumberDataType == CardFormatFieldType.Nibbles) ? CardNumberLength * 4 : CardNumberLength; }
            // Integer division drops partial nibbles. Writing 18 stores 4, which reads back as 16,
            // and writing 3 stores 0, which makes the field zero-length.
            set { CardNumberLength = (CardNumberDataType == CardFormatFieldType.Nibbles) ? value / 4 : value; }
        }

        /// <summary>
        /// Chooses the unit of CardNumberStartPosition and CardNumberLength. It is hidden from the
        /// grid, so only code and the presets change it.
        /// </summary>
        [Browsable(false)]
        public CardFormatFieldType CardNumberDataType { get; set; }

        /// <summary>
        /// No preset assigns the card number designator, so it keeps its prior value (0 on a new
        /// profile). It is still copied and saved.
        /// </summary>
        [Browsable(false)]
        public int CardNumberDesignator { get; set; }

        [Browsable(false)]
        public bool CardNumberVisible { get; set; }

        #endregion

        #region facilitycode

        /// <summary>
        /// Stored facility start position in units of FacilityCodeDataType; no range check.
        /// </summary>
        [Browsable(false)]
        public int FacilityCodeStartPosition { get; set; }

        [LocDisplayName("CardFormat_Display_FacilityCodeStartPosition")]
        [LocCategory("CardFormat_Category_FacilityCode")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_FacilityCodeStartPosition")]
        [PropertyOrder(1)]
        public int FacilityCodeStartPositionDisplay
        {
            // Same nibble-to-bit mapping as CardNumberStartPositionDisplay, keyed on
            // FacilityCodeDataType. Stored 1 shows as (1 - 1) * 4 + 1 = 1.
            get { return (FacilityCodeDataType == CardFormatFieldType.Nibbles) ? ((FacilityCodeStartPosition > 0) ? ((FacilityCodeStartPosition - 1) * 4) + 1 : 0) : FacilityCodeStartPosition; }
            // Bit positions 1 to 4 all store nibble 1. Set FacilityCodeDataType first, because the
            // division uses the type current at write time.
            set { FacilityCodeStartPosition = (FacilityCodeDataType == CardFormatFieldType.Nibbles) ? ((value > 0) ? ((value - 1) / 4) + 1 : 0) : value; }
        }

        [Browsable(false)]
        public int FacilityCodeLength { get; set; }

        [LocDisplayName("CardFormat_Display_FacilityCodeLength")]
        [LocCategory("CardFormat_Category_FacilityCode")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_FacilityCodeLength")]
        [PropertyOrder(2)]
        public int FacilityCodeLengthDisplay
        {
            // Nibbles are shown as bits: the Wiegand26 preset's stored length 2 shows as 8.
            get { return (FacilityCodeDataType == CardFormatFieldType.Nibbles) ? FacilityCodeLength * 4 : FacilityCodeLength; }
            // Partial nibbles are dropped: writing 10 stores 2 and reads back as 8.
            set { FacilityCodeLength = (FacilityCodeDataType == CardFormatFieldType.Nibbles) ? value / 4 : value; }
        }

        /// <summary>
        /// Unit of the facility start position and length; Bits on a new profile.
        /// </summary>
        [Browsable(false)]
        public CardFormatFieldType FacilityCodeDataType { get; set; }

        /// <summary>
        /// Set to 4 by the constructor, and every preset writes 4 again.
        /// </summary>
        [Browsable(false)]
        public int FacilityCodeDesignator { get; set; }

        [Browsable(false)]
        public bool FacilityCodeVisible { get; set; }

        #endregion

        #region cardissue

        /// <summary>
        /// Stored card issue start position in units of CardIssueDataType; no range check.
        /// </summary>
        [Browsable(false)]
        public int CardIssueStartPosition { get; set; }

        [LocDisplayName("CardFormat_Display_CardIssueStartPosition")]
        [LocCategory("CardFormat_Category_CardIssue")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_CardIssueStartPosition")]
        [PropertyOrder(1)]
        public int CardIssueStartPositionDisplay
        {
            // Same mapping keyed on CardIssueDataType. In the MagStripe2 preset, stored 4 shows as
            // (4 - 1) * 4 + 1 = 13.
            get { return (CardIssueDataType == CardFormatFieldType.Nibbles) ? ((CardIssueStartPosition > 0) ? ((CardIssueStartPosition - 1) * 4) + 1 : 0) : CardIssueStartPosition; }
            // Writing 13 to 16 stores nibble 4. The data type must already be set, as for the
            // other fields.
            set { CardIssueStartPosition = (CardIssueDataType == CardFormatFieldType.Nibbles) ? ((value > 0) ? ((value - 1) / 4) + 1 : 0) : value; }
        }

        [Browsable(false)]
        public int CardIssueLength { get; set; }

        [LocDisplayName("CardFormat_Display_CardIssueLength")]
        [LocCategory("CardFormat_Category_CardIssue")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_CardIssueLength")]
        [PropertyOrder(2)]
        public int CardIssueLengthDisplay
        {
            // MagStripe2's stored length 1 shows as 4 bits.
            get { return (CardIssueDataType == CardFormatFieldType.Nibbles) ? CardIssueLength * 4 : CardIssueLength; }
            // Values below 4 store 0 under Nibbles, which removes the card issue field.
            set { CardIssueLength = (CardIssueDataType == CardFormatFieldType.Nibbles) ? value / 4 : value; }
        }

        /// <summary>
        /// Unit of the card issue start position and length; Bits on a new profile.
        /// </summary>
        [Browsable(false)]
        public CardFormatFieldType CardIssueDataType { get; set; }

        /// <summary>
        /// Set to 2 by the constructor, and every preset writes 2 again.
        /// </summary>
        [Browsable(false)]
        public int CardIssueDesignator { get; set; }

        [Browsable(false)]
        public bool CardIssueVisible { get; set; }

        #endregion

        #region paritycheck1

        /// <summary>
        /// Backing field that lets the setter filter input. It starts at 0 and the setter writes
        /// only values from 0 to startPositionMaxValue.
        /// </summary>
        private int parityCheck1StartPosition;

        [LocDisplayName("CardFormat_Display_ParityCheck1StartPosition")]
        [LocCategory("CardFormat_Category_ParityCheck1")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_ParityCheck1StartPosition")]
        [PropertyOrder(1)]
        public int ParityCheck1StartPosition
        {
            get { return parityCheck1StartPosition; }
            // Writes below 0 or above 64 are ignored without an exception; the previous value
            // stays and nothing reports the rejection.
            set { if ((value >= 0) && (value <= startPositionMaxValue)) parityCheck1StartPosition = value; }
        }

        [LocDisplayName("CardFormat_Display_ParityCheck1ParityType")]
        [LocCategory("CardFormat_Category_ParityCheck1")]
        [MainProperty(true)]
        [SolroviaResourceEnum("CardFormat_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("CardFormat_Description_ParityCheck1ParityType")]
        [PropertyOrder(3)]
        public CardFormatParityType ParityCheck1ParityType { get; set; }

        /// <summary>
        /// A 64-bit mask edited as a plain number. Every preset leaves it 0 except
        /// SetGenericWiegand35.
        /// </summary>
        [LocDisplayName("CardFormat_Display_ParityCheck1Mask")]
        [LocCategory("CardFormat_Category_ParityCheck1")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_ParityCheck1Mask")]
        [PropertyOrder(4)]
        public ulong ParityCheck1Mask { get; set; }

        /// <summary>
        /// Hidden, copied and saved; nothing here reads it.
        /// </summary>
        [Browsable(false)]
        public bool ParityCheck1Visible { get; set; }

        #endregion

        #region paritycheck2

        /// <summary>
        /// Backing field for the second parity start position, filtered like the first.
        /// </summary>
        private int parityCheck2StartPosition;

        [LocDisplayName("CardFormat_Display_ParityCheck2StartPosition")]
        [LocCategory("CardFormat_Category_ParityCheck2")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_ParityCheck2StartPosition")]
        [PropertyOrder(1)]
        public int ParityCheck2StartPosition
        {
            get { return parityCheck2StartPosition; }
            // Same 0 to 64 rule as ParityCheck1StartPosition; out-of-range writes are dropped.
            set { if ((value >= 0) && (value <= startPositionMaxValue)) parityCheck2StartPosition = value; }
        }

        [LocDisplayName("CardFormat_Display_ParityCheck2ParityType")]
        [LocCategory("CardFormat_Category_ParityCheck2")]
        [MainProperty(true)]
        [SolroviaResourceEnum("CardFormat_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("CardFormat_Description_ParityCheck2ParityType")]
        [PropertyOrder(3)]
        public CardFormatParityType ParityCheck2ParityType { get; set; }

        /// <summary>
        /// Second parity mask; set non-zero only by SetGenericWiegand35.
        /// </summary>
        [LocDisplayName("CardFormat_Display_ParityCheck2Mask")]
        [LocCategory("CardFormat_Category_ParityCheck2")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_ParityCheck2Mask")]
        [PropertyOrder(4)]
        public ulong ParityCheck2Mask { get; set; }

        [Browsable(false)]
        public bool ParityCheck2Visible { get; set; }

        #endregion

        #region paritycheck3

        /// <summary>
        /// Backing field for the third parity start position.
        /// </summary>
        private int parityCheck3StartPosition;

        [LocDisplayName("CardFormat_Display_ParityCheck3StartPosition")]
        [LocCategory("CardFormat_Category_ParityCheck3")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_ParityCheck3StartPosition")]
        [PropertyOrder(1)]
        public int ParityCheck3StartPosition
        {
            get { return parityCheck3StartPosition; }
            // Same 0 to 64 rule; out-of-range writes leave the old value.
            set { if ((value >= 0) && (value <= startPositionMaxValue)) parityCheck3StartPosition = value; }
        }

        [LocDisplayName("CardFormat_Display_ParityCheck3ParityType")]
        [LocCategory("CardFormat_Category_ParityCheck3")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_ParityCheck3ParityType")]
        [SolroviaResourceEnum("CardFormat_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [PropertyOrder(3)]
        public CardFormatParityType ParityCheck3ParityType { get; set; }

        /// <summary>
        /// Third parity mask; set non-zero only by SetGenericWiegand35.
        /// </summary>
        [LocDisplayName("CardFormat_Display_ParityCheck3Mask")]
        [LocCategory("CardFormat_Category_ParityCheck3")]
        [MainProperty(true)]
        [LocDescription("CardFormat_Description_ParityCheck3Mask")]
        [PropertyOrder(4)]
        public ulong ParityCheck3Mask { get; set; }

        [Browsable(false)]
        public bool ParityCheck3Visible { get; set; }

        #endregion

        #region membervariables

        /// <summary>
        /// Overridden only to hide the physical id from property grids; it forwards to the base.
        /// </summary>
        [Browsable(false)]
        public override int PhysicalId
        {
            get { return base.PhysicalId; }
            set { base.PhysicalId = value; }
        }

        /// <summary>
        /// Hidden from the grid. Not copied by the copy constructor, not written by
        /// GetPropertiesToSave and not set by any preset.
        /// </summary>
        [Browsable(false)]
        public int LocalCardProfile
        {
            get;
            set;
        }

        /// <summary>
        /// Inclusive upper bound for all three parity start positions. The card number, facility
        /// code and card issue positions have no such bound.
        /// </summary>
        private const int startPositionMaxValue = 64;

        #endregion

        /// <summary>
        /// Supplies the identifiers for saving this object: its Id, a node type of "None", node id
        /// 0 rather than null, the name "CardFormat" (the same for every profile, whatever
        /// ObjectName holds), no parent, no region, and LogicalId as id.
        /// </summary>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = Id;
            nodeType = "None";
            nodeId = 0;
            name = "CardFormat";
            idOfParent = null;
            id = LogicalId;
            regionId = null;
        }

        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            // A null table throws before any row is written.
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // When requested, the class-name row comes first, keyed "__ClassName", with the full
            // runtime type name, so a derived type records its own name.
            if (addClassProperty)
            {
                AddPropertyValue(propertiesToFill, String.Empty, "__ClassName", GetType().FullName);
            }

            // Passes false for the base's class-name flag. The base's rows follow the optional
            // class-name row and come before this class's rows.
            base.GetPropertiesToSave(propertiesToFill, false);

            // Stored values are written, not the ...Display values. Positions and lengths
            // therefore stay in data-type units and are only meaningful alongside the matching
            // ...DataType rows.
            AddPropertyValue(propertiesToFill, String.Empty, "ReverseBits", ReverseBits);
            AddPropertyValue(propertiesToFill, String.Empty, "InvertBits", InvertBits);
            AddPropertyValue(propertiesToFill, String.Empty, "DegradedMode", DegradedMode);
            AddPropertyValue(propertiesToFill, String.Empty, "NumOfWiegandBits", NumOfWiegandBits);
            AddPropertyValue(propertiesToFill, String.Empty, "GeneralSettingsVisible", GeneralSettingsVisible);
            AddPropertyValue(propertiesToFill, String.Empty, "CardNumberStartPosition", CardNumberStartPosition);
            AddPropertyValue(propertiesToFill, String.Empty, "CardNumberLength", CardNumberLength);
            AddPropertyValue(propertiesToFill, String.Empty, "CardNumberDataType", CardNumberDataType);
            AddPropertyValue(propertiesToFill, String.Empty, "CardNumberDesignator", CardNumberDesignator);
            AddPropertyValue(propertiesToFill, String.Empty, "CardNumberVisible", CardNumberVisible);
            AddPropertyValue(propertiesToFill, String.Empty, "FacilityCodeStartPosition", FacilityCodeStartPosition);
            AddPropertyValue(propertiesToFill, String.Empty, "FacilityCodeLength", FacilityCodeLength);
            AddPropertyValue(propertiesToFill, String.Empty, "FacilityCodeDataType", FacilityCodeDataType);
            AddPropertyValue(propertiesToFill, String.Empty, "FacilityCodeDesignator", FacilityCodeDesignator);
            AddPropertyValue(propertiesToFill, String.Empty, "FacilityCodeVisible", FacilityCodeVisible);
            AddPropertyValue(propertiesToFill, String.Empty, "CardIssueStartPosition", CardIssueStartPosition);
            AddPropertyValue(propertiesToFill, String.Empty, "CardIssueLength", CardIssueLength);
            AddPropertyValue(propertiesToFill, String.Empty, "CardIssueDataType", CardIssueDataType);
            AddPropertyValue(propertiesToFill, String.Empty, "CardIssueDesignator", CardIssueDesignator);
            AddPropertyValue(propertiesToFill, String.Empty, "CardIssueVisible", CardIssueVisible);
            // Parity start positions are saved as held, always within 0 to 64 because of the
            // setter.
            AddPropertyValue(propertiesToFill, String.Empty, "ParityCheck1StartPosition", ParityCheck1StartPosition);
            AddPropertyValue(propertiesToFill, String.Empty, "ParityCheck1ParityType", ParityCheck1ParityType);
            AddPropertyValue(propertiesToFill, String.Empty, "ParityCheck1Mask", ParityCheck1Mask);
            AddPropertyValue(propertiesToFill, String.Empty, "ParityCheck1Visible", ParityCheck1Visible);
            AddPropertyValue(propertiesToFill, String.Empty, "ParityCheck2StartPosition", ParityCheck2StartPosition);
            AddPropertyValue(propertiesToFill, String.Empty, "ParityCheck2ParityType", ParityCheck2ParityType);
            AddPropertyValue(propertiesToFill, String.Empty, "ParityCheck2Mask", ParityCheck2Mask);
            AddPropertyValue(propertiesToFill, String.Empty, "ParityCheck2Visible", ParityCheck2Visible);
            AddPropertyValue(propertiesToFill, String.Empty, "ParityCheck3StartPosition", ParityCheck3StartPosition);
            AddPropertyValue(propertiesToFill, String.Empty, "ParityCheck3ParityType", ParityCheck3ParityType);
            AddPropertyValue(propertiesToFill, String.Empty, "ParityCheck3Mask", ParityCheck3Mask);
            AddPropertyValue(propertiesToFill, String.Empty, "ParityCheck3Visible", ParityCheck3Visible);

            // Custom property rows are appended last, after all fixed rows.
            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Both checks always run. ErrorMessage is cleared first and then holds the message of the
        /// last failing check, so when both fail only the all-zero message remains, while the
        /// result is still false.
        /// </summary>
        public override bool ValidateData()
        {
            var valid = true;

            ErrorMessage = String.Empty;

            // The logical id must be positive; zero or negative fails.
            if (LogicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("CardFormat_Error_NoLogicalId");
                valid = false;
            }

            // Fails only when all six stored values are zero; one non-zero start or length is
            // enough to pass. Zero means zero in both units, so comparing stored values gives the
            // same result as comparing display values. Fields are not checked against
            // NumOfWiegandBits or against each other for overlap.
            if ((CardNumberStartPosition == 0) && (CardNumberLength == 0) &&
                (FacilityCodeStartPosition == 0) && (FacilityCodeLength == 0) &&
                (CardIssueStartPosition == 0) && (CardIssueLength == 0))
            {
                ErrorMessage = ResourceManager.GetString("CardFormat_Error_Zero");
                valid = false;
            }

            return valid;
        }

        #region common format

        /// <summary>
        /// Overwrites the layout of an existing profile. The Visible flags, the card number
        /// designator, the ids and the name stay as they were, and a null argument throws
        /// NullReferenceException. This is a nibble layout: facility code in nibbles 1 to 2 and
        /// card number in nibbles 3 to 6, shown as bit 1 with length 8 and bit 9 with length 16.
        /// There is no card issue field.
        /// </summary>
        public static void SetWiegand26(CardProfile cardProfile)
        {
            cardProfile.ReverseBits = false;
            cardProfile.InvertBits = false;
            cardProfile.DegradedMode = CardFormatDegradedMode.FacilityCodeAndCardNumber;
            cardProfile.NumOfWiegandBits = 0;
            // Raw fields are assigned rather than Display properties, so setting the data type
            // after the position and length does not change them.
            cardProfile.CardNumberStartPosition = 3;
            cardProfile.CardNumberLength = 4;
            cardProfile.CardNumberDataType = CardFormatFieldType.Nibbles;
            cardProfile.FacilityCodeStartPosition = 1;
            cardProfile.FacilityCodeLength = 2;
            cardProfile.FacilityCodeDataType = CardFormatFieldType.Nibbles;
            cardProfile.FacilityCodeDesignator = 4;
            cardProfile.CardIssueStartPosition = 0;
            cardProfile.CardIssueLength = 0;
            cardProfile.CardIssueDataType = CardFormatFieldType.Nibbles;
            cardProfile.CardIssueDesignator = 2;                                 // default
            cardProfile.ParityCheck1StartPosition = 0;
            cardProfile.ParityCheck1ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck1Mask = 0x0;
            cardProfile.ParityCheck2StartPosition = 0;
            cardProfile.ParityCheck2ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck2Mask = 0x0;
            cardProfile.ParityCheck3StartPosition = 0;
            cardProfile.ParityCheck3ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck3Mask = 0x0;
        }

        /// <summary>
        /// Nibble layout: facility code in nibbles 1 to 3, card issue in nibble 4 and card number
        /// in nibbles 5 to 9. In bits these are start 1 length 12, start 13 length 4, and start 17
        /// length 20.
        /// </summary>
        public static void SetMagStripe2(CardProfile cardProfile)
        {
            cardProfile.ReverseBits = false;
            cardProfile.InvertBits = false;
            cardProfile.DegradedMode = CardFormatDegradedMode.None;
            cardProfile.NumOfWiegandBits = 0;
            cardProfile.CardNumberStartPosition = 5;
            cardProfile.CardNumberLength = 5;
            cardProfile.CardNumberDataType = CardFormatFieldType.Nibbles;
            cardProfile.FacilityCodeStartPosition = 1;
            cardProfile.FacilityCodeLength = 3;
            cardProfile.FacilityCodeDataType = CardFormatFieldType.Nibbles;
            cardProfile.FacilityCodeDesignator = 4;
            cardProfile.CardIssueStartPosition = 4;
            cardProfile.CardIssueLength = 1;
            cardProfile.CardIssueDataType = CardFormatFieldType.Nibbles;
            cardProfile.CardIssueDesignator = 2;                                 // default
            cardProfile.ParityCheck1StartPosition = 0;
            cardProfile.ParityCheck1ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck1Mask = 0x0;
            cardProfile.ParityCheck2StartPosition = 0;
            cardProfile.ParityCheck2ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck2Mask = 0x0;
            cardProfile.ParityCheck3StartPosition = 0;
            cardProfile.ParityCheck3ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck3Mask = 0x0;
        }

        /// <summary>
        /// Bit layout over 26 bits: facility code in bits 2 to 9 and card number in bits 10 to 25.
        /// Bits 1 and 26 lie outside both fields, and no parity check is set.
        /// </summary>
        public static void SetGenericWiegand26(CardProfile cardProfile)
        {
            cardProfile.ReverseBits = false;
            cardProfile.InvertBits = false;
            cardProfile.DegradedMode = CardFormatDegradedMode.None;
            cardProfile.NumOfWiegandBits = 26;
            cardProfile.CardNumberStartPosition = 10;
            cardProfile.CardNumberLength = 16;
            cardProfile.CardNumberDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeStartPosition = 2;
            cardProfile.FacilityCodeLength = 8;
            cardProfile.FacilityCodeDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeDesignator = 4;
            cardProfile.CardIssueStartPosition = 0;
            cardProfile.CardIssueLength = 0;
            cardProfile.CardIssueDataType = CardFormatFieldType.Bits;
            cardProfile.CardIssueDesignator = 2;                                 // default
            cardProfile.ParityCheck1StartPosition = 0;
            cardProfile.ParityCheck1ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck1Mask = 0x0;
            cardProfile.ParityCheck2StartPosition = 0;
            cardProfile.ParityCheck2ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck2Mask = 0x0;
            cardProfile.ParityCheck3StartPosition = 0;
            cardProfile.ParityCheck3ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck3Mask = 0x0;
        }

        /// <summary>
        /// The card number fills all 32 bits starting at bit 1. The facility code and card issue
        /// have zero length.
        /// </summary>
        public static void SetGenericWiegand32(CardProfile cardProfile)
        {
            cardProfile.ReverseBits = false;
            cardProfile.InvertBits = false;
            cardProfile.DegradedMode = CardFormatDegradedMode.CardNumber;
            cardProfile.NumOfWiegandBits = 32;
            cardProfile.CardNumberStartPosition = 1;
            cardProfile.CardNumberLength = 32;
            cardProfile.CardNumberDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeStartPosition = 0;
            cardProfile.FacilityCodeLength = 0;
            cardProfile.FacilityCodeDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeDesignator = 4;
            cardProfile.CardIssueStartPosition = 0;
            cardProfile.CardIssueLength = 0;
            cardProfile.CardIssueDataType = CardFormatFieldType.Bits;
            cardProfile.CardIssueDesignator = 2;                                 // default
            cardProfile.ParityCheck1StartPosition = 0;
            cardProfile.ParityCheck1ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck1Mask = 0x0;
            cardProfile.ParityCheck2StartPosition = 0;
            cardProfile.ParityCheck2ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck2Mask = 0x0;
            cardProfile.ParityCheck3StartPosition = 0;
            cardProfile.ParityCheck3ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck3Mask = 0x0;
        }

        /// <summary>
        /// Facility code in bits 1 to 12 and card number in bits 13 to 32, with bits 33 to 35
        /// outside both. This is the only preset that configures parity checks: one even and two
        /// odd, each with its own start position and mask.
        /// </summary>
        public static void SetGenericWiegand35(CardProfile cardProfile)
        {
            cardProfile.ReverseBits = false;
            cardProfile.InvertBits = false;
            cardProfile.DegradedMode = CardFormatDegradedMode.FacilityCodeAndCardNumber;
            cardProfile.NumOfWiegandBits = 35;
            cardProfile.CardNumberStartPosition = 13;
            cardProfile.CardNumberLength = 20;
            cardProfile.CardNumberDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeStartPosition = 1;
            cardProfile.FacilityCodeLength = 12;
            cardProfile.FacilityCodeDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeDesignator = 4;
            cardProfile.CardIssueStartPosition = 0;
            cardProfile.CardIssueLength = 0;
            cardProfile.CardIssueDataType = CardFormatFieldType.Bits;
            cardProfile.CardIssueDesignator = 2;                                 // default
            cardProfile.ParityCheck1StartPosition = 2;
            cardProfile.ParityCheck1ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck1Mask = 0x36DB6DB6C;
            // Start position 35 is within the setter's 0 to 64 range, so it is kept.
            cardProfile.ParityCheck2StartPosition = 35;
            cardProfile.ParityCheck2ParityType = CardFormatParityType.Odd;
            cardProfile.ParityCheck2Mask = 0x1B6DB6DB6;
            cardProfile.ParityCheck3StartPosition = 1;
            cardProfile.ParityCheck3ParityType = CardFormatParityType.Odd;
            cardProfile.ParityCheck3Mask = 0x7FFFFFFFE;
        }

        /// <summary>
        /// Facility code in bits 1 to 15 and card number in bits 16 to 35; bit 36 lies outside both
        /// fields.
        /// </summary>
        public static void SetGenericWiegand36(CardProfile cardProfile)
        {
            cardProfile.ReverseBits = false;
            cardProfile.InvertBits = false;
            cardProfile.DegradedMode = CardFormatDegradedMode.FacilityCode;
            cardProfile.NumOfWiegandBits = 36;
            cardProfile.CardNumberStartPosition = 16;
            cardProfile.CardNumberLength = 20;
            cardProfile.CardNumberDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeStartPosition = 1;
            cardProfile.FacilityCodeLength = 15;
            cardProfile.FacilityCodeDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeDesignator = 4;
            cardProfile.CardIssueStartPosition = 0;
            cardProfile.CardIssueLength = 0;
            cardProfile.CardIssueDataType = CardFormatFieldType.Bits;
            cardProfile.CardIssueDesignator = 2;                                 // default
            cardProfile.ParityCheck1StartPosition = 0;
            cardProfile.ParityCheck1ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck1Mask = 0x0;
            cardProfile.ParityCheck2StartPosition = 0;
            cardProfile.ParityCheck2ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck2Mask = 0x0;
            cardProfile.ParityCheck3StartPosition = 0;
            cardProfile.ParityCheck3ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck3Mask = 0x0;
        }

        /// <summary>
        /// Card number in bits 1 to 31 of 37, with no facility code or card issue field.
        /// </summary>
        public static void SetGenericWiegand37(CardProfile cardProfile)
        {
            cardProfile.ReverseBits = false;
            cardProfile.InvertBits = false;
            cardProfile.DegradedMode = CardFormatDegradedMode.None;
            cardProfile.NumOfWiegandBits = 37;
            cardProfile.CardNumberStartPosition = 1;
            cardProfile.CardNumberLength = 31;
            cardProfile.CardNumberDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeStartPosition = 0;
            cardProfile.FacilityCodeLength = 0;
            cardProfile.FacilityCodeDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeDesignator = 4;
            cardProfile.CardIssueStartPosition = 0;
            cardProfile.CardIssueLength = 0;
            cardProfile.CardIssueDataType = CardFormatFieldType.Bits;
            cardProfile.CardIssueDesignator = 2;                                 // default
            cardProfile.ParityCheck1StartPosition = 0;
            cardProfile.ParityCheck1ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck1Mask = 0x0;
            cardProfile.ParityCheck2StartPosition = 0;
            cardProfile.ParityCheck2ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck2Mask = 0x0;
            cardProfile.ParityCheck3StartPosition = 0;
            cardProfile.ParityCheck3ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck3Mask = 0x0;
        }

        /// <summary>
        /// Facility code in bits 1 to 16, card issue in bits 17 to 24 and card number in bits 25 to
        /// 56. Together they fill all 56 bits.
        /// </summary>
        public static void SetFull56GenericWiegand(CardProfile cardProfile)
        {
            cardProfile.ReverseBits = false;
            cardProfile.InvertBits = false;
            cardProfile.DegradedMode = CardFormatDegradedMode.None;
            cardProfile.NumOfWiegandBits = 56;
            cardProfile.CardNumberStartPosition = 25;
            cardProfile.CardNumberLength = 32;
            cardProfile.CardNumberDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeStartPosition = 1;
            cardProfile.FacilityCodeLength = 16;
            cardProfile.FacilityCodeDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeDesignator = 4;
            cardProfile.CardIssueStartPosition = 17;
            cardProfile.CardIssueLength = 8;
            cardProfile.CardIssueDataType = CardFormatFieldType.Bits;
            cardProfile.CardIssueDesignator = 2;                                 // default
            cardProfile.ParityCheck1StartPosition = 0;
            cardProfile.ParityCheck1ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck1Mask = 0x0;
            cardProfile.ParityCheck2StartPosition = 0;
            cardProfile.ParityCheck2ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck2Mask = 0x0;
            cardProfile.ParityCheck3StartPosition = 0;
            cardProfile.ParityCheck3ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck3Mask = 0x0;
        }

        /// <summary>
        /// Card number in bits 2 to 33 of 34; bits 1 and 34 lie outside it.
        /// </summary>
        public static void SetMifare34(CardProfile cardProfile)
        {
            cardProfile.ReverseBits = false;
            cardProfile.InvertBits = false;
            cardProfile.DegradedMode = CardFormatDegradedMode.CardNumber;
            cardProfile.NumOfWiegandBits = 34;
            cardProfile.CardNumberStartPosition = 2;
            cardProfile.CardNumberLength = 32;
            cardProfile.CardNumberDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeStartPosition = 0;
            cardProfile.FacilityCodeLength = 0;
            cardProfile.FacilityCodeDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeDesignator = 4;
            cardProfile.CardIssueStartPosition = 0;
            cardProfile.CardIssueLength = 0;
            cardProfile.CardIssueDataType = CardFormatFieldType.Bits;
            cardProfile.CardIssueDesignator = 2;                                 // default
            cardProfile.ParityCheck1StartPosition = 0;
            cardProfile.ParityCheck1ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck1Mask = 0x0;
            cardProfile.ParityCheck2StartPosition = 0;
            cardProfile.ParityCheck2ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck2Mask = 0x0;
            cardProfile.ParityCheck3StartPosition = 0;
            cardProfile.ParityCheck3ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck3Mask = 0x0;
        }

        /// <summary>
        /// Card number in bits 2 to 39 of 40; bits 1 and 40 lie outside it.
        /// </summary>
        public static void SetMifare40(CardProfile cardProfile)
        {
            cardProfile.ReverseBits = false;
            cardProfile.InvertBits = false;
            cardProfile.DegradedMode = CardFormatDegradedMode.CardNumber;
            cardProfile.NumOfWiegandBits = 40;
            cardProfile.CardNumberStartPosition = 2;
            cardProfile.CardNumberLength = 38;
            cardProfile.CardNumberDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeStartPosition = 0;
            cardProfile.FacilityCodeLength = 0;
            cardProfile.FacilityCodeDataType = CardFormatFieldType.Bits;
            cardProfile.FacilityCodeDesignator = 4;
            cardProfile.CardIssueStartPosition = 0;
            cardProfile.CardIssueLength = 0;
            cardProfile.CardIssueDataType = CardFormatFieldType.Bits;
            cardProfile.CardIssueDesignator = 2;                                 // default
            cardProfile.ParityCheck1StartPosition = 0;
            cardProfile.ParityCheck1ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck1Mask = 0x0;
            cardProfile.ParityCheck2StartPosition = 0;
            cardProfile.ParityCheck2ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck2Mask = 0x0;
            cardProfile.ParityCheck3StartPosition = 0;
            cardProfile.ParityCheck3ParityType = CardFormatParityType.Even;
            cardProfile.ParityCheck3Mask = 0x0;
        }

        #endregion
    }
}
