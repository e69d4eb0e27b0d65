/*
 * Holds alarm user settings for thirty-two areas, one object per area in its own field, each
 * exposed as an overriding property of SolroviaAlarmUserAllAreaSettings. The constructor fills
 * every field with either ordinary or temporary area objects. Each getter links its area to the
 * container's inherited AlarmUserSettings the first time it finds that link empty.
 * GetPropertiesToSave walks areas one to thirty-two through those getters, so saving also makes
 * any pending links. It writes each area's values under the caller's path plus the area's property
 * name, after one entry that records this object's runtime class name.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;

    using Solrovia.ApplicationServer.Common;

    /// <summary>
    /// Formatters that honour [Serializable], such as BinaryFormatter, write every instance field,
    /// private ones included. The thirty-two area objects are therefore written along with this
    /// container, and their runtime types, ordinary or temporary, must be serializable too. On
    /// deserialization through such a formatter the constructors do not run, and the fields are
    /// restored from the stream instead.
    /// </summary>
    [Serializable()]
    public class SolroviaAlarmUserAreaSettingThirtyTwoAreas : SolroviaAlarmUserAllAreaSettings
    {
        /// <summary>
        /// One backing field per area, numbered to match the property that exposes it. Each starts
        /// non-null from the constructor and changes afterwards only through its property's setter,
        /// which stores whatever it is given. The field type is the ordinary setting class, which
        /// is why it can also hold a temporary setting.
        /// </summary>
        private SolroviaAlarmUserAreaSetting areaSetting1;
        private SolroviaAlarmUserAreaSetting areaSetting2;
        private SolroviaAlarmUserAreaSetting areaSetting3;
        private SolroviaAlarmUserAreaSetting areaSetting4;
        private SolroviaAlarmUserAreaSetting areaSetting5;
        private SolroviaAlarmUserAreaSetting areaSetting6;
        private SolroviaAlarmUserAreaSetting areaSetting7;
        private SolroviaAlarmUserAreaSetting areaSetting8;
        private SolroviaAlarmUserAreaSetting areaSetting9;
        private SolroviaAlarmUserAreaSetting areaSetting10;
        private SolroviaAlarmUserAreaSetting areaSetting11;
        private SolroviaAlarmUserAreaSetting areaSetting12;
        private SolroviaAlarmUserAreaSetting areaSetting13;
        private SolroviaAlarmUserAreaSetting areaSetting14;
        private SolroviaAlarmUserAreaSetting areaSetting15;
        private SolroviaAlarmUserAreaSetting areaSetting16;
        private SolroviaAlarmUserAreaSetting areaSetting17;
        private SolroviaAlarmUserAreaSetting areaSetting18;
        private SolroviaAlarmUserAreaSetting areaSetting19;
        private SolroviaAlarmUserAreaSetting areaSetting20;
        private SolroviaAlarmUserAreaSetting areaSetting21;
        private SolroviaAlarmUserAreaSetting areaSetting22;
        private SolroviaAlarmUserAreaSetting areaSetting23;
        private SolroviaAlarmUserAreaSetting areaSetting24;
        private SolroviaAlarmUserAreaSetting areaSetting25;
        private SolroviaAlarmUserAreaSetting areaSetting26;
        private SolroviaAlarmUserAreaSetting areaSetting27;
        private SolroviaAlarmUserAreaSetting areaSetting28;
        private SolroviaAlarmUserAreaSetting areaSetting29;
        private SolroviaAlarmUserAreaSetting areaSetting30;
        private SolroviaAlarmUserAreaSetting areaSetting31;
        /// <summary>
        /// The count of thirty-two is fixed by these declarations. Adding an area takes a field,
        /// one line in each constructor branch, an overriding property and a save call, all using
        /// the same number.
        /// </summary>
        private SolroviaAlarmUserAreaSetting areaSetting32;

        /// <summary>
        /// Chains to the bool overload with false, so an instance made this way holds ordinary
        /// SolroviaAlarmUserAreaSetting objects in all thirty-two fields.
        /// </summary>
        public SolroviaAlarmUserAreaSettingThirtyTwoAreas()
            : this(false)
        {
        }

        /// <summary>
        /// Chooses the setting type for all thirty-two areas at once. Ordinary users get
        /// SolroviaAlarmUserAreaSetting and temporary users get
        /// SolroviaAlarmUserAreaTemporarySetting. Either way every field starts with a new,
        /// distinct object, so no two areas share one setting. None of them is linked to
        /// AlarmUserSettings here; each getter does that on first read.
        /// </summary>
        public SolroviaAlarmUserAreaSettingThirtyTwoAreas(bool isTemporaryUser)
        {
            // The flag is read only here and is not stored. After construction the only trace of
            // the choice is the runtime type of the objects in the fields.
            if (!isTemporaryUser)
            {
                // Both branches set every field. That is what lets each getter read
                // areaSettingN.AlarmUserSettings straight away without first checking the field
                // itself for null.
                this.areaSetting1 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting2 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting3 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting4 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting5 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting6 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting7 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting8 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting9 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting10 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting11 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting12 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting13 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting14 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting15 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting16 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting17 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting18 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting19 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting20 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting21 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting22 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting23 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting24 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting25 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting26 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting27 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting28 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting29 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting30 = new SolroviaAlarmUserAreaSetting();
                this.areaSetting31 = new SolroviaAlarmUserAreaSetting();
                // Last ordinary assignment. A field left out of either branch would start null,
                // and its getter would then fail on its first read, since it dereferences the
                // field.
                this.areaSetting32 = new SolroviaAlarmUserAreaSetting();
            }
            else
            {
                // SolroviaAlarmUserAreaTemporarySetting is stored in fields typed
                // SolroviaAlarmUserAreaSetting, so it has to stay assignable to that type for this
                // to compile. Callers see it only through the base type unless they cast.
                this.areaSetting1 = new SolroviaAlarmUserAreaTemporarySetting();
                // The temporary branch fills the same fields in the same order as the ordinary
                // one, so property N refers to area N for both kinds of user.
                this.areaSetting2 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting3 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting4 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting5 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting6 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting7 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting8 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting9 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting10 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting11 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting12 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting13 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting14 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting15 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting16 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting17 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting18 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting19 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting20 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting21 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting22 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting23 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting24 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting25 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting26 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting27 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting28 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting29 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting30 = new SolroviaAlarmUserAreaTemporarySetting();
                this.areaSetting31 = new SolroviaAlarmUserAreaTemporarySetting();
                // After construction the setters still accept any SolroviaAlarmUserAreaSetting. An
                // area of a temporary user can therefore be replaced by an ordinary setting, or
                // the other way round; the constructor is the only place the flag applies.
                this.areaSetting32 = new SolroviaAlarmUserAreaTemporarySetting();
            }
        }

        /// <summary>
        /// Every AreaSettingN property carries the same attribute set. Only the number in the three
        /// resource keys and the PropertyOrder value differ, and PropertyOrder equals the area
        /// number, here 1.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting1")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting1")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting1")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting1
        {
            get
            {
                // Lazy link: the area adopts the container's inherited AlarmUserSettings only
                // while its own value is null. If the container's value is itself still null on
                // this read, null is written back and the same check runs again on the next read.
                if (this.areaSetting1.AlarmUserSettings == null)
                    this.areaSetting1.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting1;
            }
            set
            {
                // The setter stores the object as given and does not link it. The next get makes
                // the link, and only if the new object's AlarmUserSettings is null, so an object
                // that arrives already pointing at other settings keeps them.
                this.areaSetting1 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting2")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting2")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting2")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting2
        {
            get
            {
                // Once linked, the area keeps that AlarmUserSettings object. If the container's
                // AlarmUserSettings is later replaced, this getter no longer copies it, because
                // the area's value is no longer null.
                if (this.areaSetting2.AlarmUserSettings == null)
                    this.areaSetting2.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting2;
            }
            set
            {
                this.areaSetting2 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting3")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting3")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting3")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting3
        {
            get
            {
                if (this.areaSetting3.AlarmUserSettings == null)
                    this.areaSetting3.AlarmUserSettings = this.AlarmUserSettings;
                // The returned object is the field itself, not a copy, so changes a caller makes
                // to it are changes to this container's area 3.
                return this.areaSetting3;
            }
            set
            {
                this.areaSetting3 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting4")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting4")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting4")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting4
        {
            get
            {
                // Example: on a new container with AlarmUserSettings set to S, the first read of
                // AreaSetting4 finds null and sets the area's value to S. A second read finds S
                // and skips the assignment.
                if (this.areaSetting4.AlarmUserSettings == null)
                    this.areaSetting4.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting4;
            }
            set
            {
                this.areaSetting4 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting5")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting5")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting5")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting5
        {
            get
            {
                if (this.areaSetting5.AlarmUserSettings == null)
                    this.areaSetting5.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting5;
            }
            set
            {
                // Assigning an object already held by another area makes both properties return
                // the same instance, so edits through one show through the other. The constructor
                // gives each area its own object, but this setter stores whatever it receives.
                this.areaSetting5 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting6")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting6")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting6")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting6
        {
            get
            {
                // A get can write to the area object, so merely reading AreaSetting6, for example
                // in a property view, can change that area's AlarmUserSettings from null to the
                // container's value.
                if (this.areaSetting6.AlarmUserSettings == null)
                    this.areaSetting6.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting6;
            }
            set
            {
                this.areaSetting6 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting7")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting7")]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting7")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting7
        {
            get
            {
                if (this.areaSetting7.AlarmUserSettings == null)
                    this.areaSetting7.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting7;
            }
            set
            {
                // A replaced area object is dropped from this container, but any link it received
                // from an earlier get stays on that object.
                this.areaSetting7 = value;
            }
        }

        /// <summary>
        /// Because this property overrides a member of SolroviaAlarmUserAllAreaSettings, code that
        /// holds this object through the base type still reaches this getter and its linking step.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting8")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting8")]
        [PropertyOrder(8)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting8")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting8
        {
            get
            {
                if (this.areaSetting8.AlarmUserSettings == null)
                    this.areaSetting8.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting8;
            }
            set
            {
                this.areaSetting8 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting9")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting9")]
        [PropertyOrder(9)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting9")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting9
        {
            get
            {
                // The container side of the link is read through this.AlarmUserSettings, a member
                // inherited from SolroviaAlarmUserAllAreaSettings. The area receives that same
                // reference; nothing here copies it.
                if (this.areaSetting9.AlarmUserSettings == null)
                    this.areaSetting9.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting9;
            }
            set
            {
                this.areaSetting9 = value;
            }
        }

        /// <summary>
        /// The three Loc resource keys use the base class name as their prefix, not this class's
        /// name, so renaming this class leaves the keys unchanged.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting10")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting10")]
        [PropertyOrder(10)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting10")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting10
        {
            get
            {
                if (this.areaSetting10.AlarmUserSettings == null)
                    this.areaSetting10.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting10;
            }
            set
            {
                this.areaSetting10 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting11")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting11")]
        [PropertyOrder(11)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting11")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting11
        {
            // GetPropertiesToSave reads this getter rather than the field. Area 11 is therefore
            // linked, if still unlinked, just before its values are written under the path ending
            // .AreaSetting11.
            get
            {
                if (this.areaSetting11.AlarmUserSettings == null)
                    this.areaSetting11.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting11;
            }
            set
            {
                this.areaSetting11 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting12")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting12")]
        [PropertyOrder(12)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting12")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting12
        {
            get
            {
                if (this.areaSetting12.AlarmUserSettings == null)
                    this.areaSetting12.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting12;
            }
            set
            {
                this.areaSetting12 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting13")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting13")]
        [PropertyOrder(13)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting13")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting13
        {
            get
            {
                if (this.areaSetting13.AlarmUserSettings == null)
                    this.areaSetting13.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting13;
            }
            set
            {
                this.areaSetting13 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting14")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting14")]
        [PropertyOrder(14)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting14")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting14
        {
            get
            {
                // Example with a replacement: set AreaSetting14 to a new object whose
                // AlarmUserSettings is null, then read it. The read assigns the container's
                // AlarmUserSettings to the new object, while the previous object keeps whatever it
                // had.
                if (this.areaSetting14.AlarmUserSettings == null)
                    this.areaSetting14.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting14;
            }
            set
            {
                this.areaSetting14 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting15")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting15")]
        [PropertyOrder(15)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting15")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting15
        {
            get
            {
                if (this.areaSetting15.AlarmUserSettings == null)
                    this.areaSetting15.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting15;
            }
            set
            {
                this.areaSetting15 = value;
            }
        }

        /// <summary>
        /// PropertyOrder runs from 1 to 32 with no gaps or repeats, one value per area, in the same
        /// order as the fields, the constructor lines and the save calls.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting16")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting16")]
        [PropertyOrder(16)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting16")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting16
        {
            get
            {
                if (this.areaSetting16.AlarmUserSettings == null)
                    this.areaSetting16.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting16;
            }
            set
            {
                this.areaSetting16 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting17")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting17")]
        [PropertyOrder(17)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting17")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting17
        {
            get
            {
                if (this.areaSetting17.AlarmUserSettings == null)
                    this.areaSetting17.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting17;
            }
            set
            {
                this.areaSetting17 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting18")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting18")]
        [PropertyOrder(18)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting18")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting18
        {
            get
            {
                if (this.areaSetting18.AlarmUserSettings == null)
                    this.areaSetting18.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting18;
            }
            set
            {
                this.areaSetting18 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting19")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting19")]
        [PropertyOrder(19)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting19")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting19
        {
            get
            {
                if (this.areaSetting19.AlarmUserSettings == null)
                    this.areaSetting19.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting19;
            }
            set
            {
                this.areaSetting19 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting20")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting20")]
        [PropertyOrder(20)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting20")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting20
        {
            get
            {
                // Nothing here clears a link. Setting the container's AlarmUserSettings to null
                // later leaves area 20's value untouched, since the check looks only at the area's
                // own value.
                if (this.areaSetting20.AlarmUserSettings == null)
                    this.areaSetting20.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting20;
            }
            set
            {
                this.areaSetting20 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting21")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting21")]
        [PropertyOrder(21)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting21")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting21
        {
            get
            {
                if (this.areaSetting21.AlarmUserSettings == null)
                    this.areaSetting21.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting21;
            }
            set
            {
                this.areaSetting21 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting22")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting22")]
        [PropertyOrder(22)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting22")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting22
        {
            get
            {
                if (this.areaSetting22.AlarmUserSettings == null)
                    this.areaSetting22.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting22;
            }
            set
            {
                this.areaSetting22 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting23")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting23")]
        [PropertyOrder(23)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting23")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting23
        {
            get
            {
                if (this.areaSetting23.AlarmUserSettings == null)
                    this.areaSetting23.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting23;
            }
            set
            {
                this.areaSetting23 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting24")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting24")]
        [PropertyOrder(24)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting24")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting24
        {
            // The getter returns the field after the check whether or not it made the link, so the
            // result is always the object last stored for area 24.
            get
            {
                if (this.areaSetting24.AlarmUserSettings == null)
                    this.areaSetting24.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting24;
            }
            set
            {
                this.areaSetting24 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting25")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting25")]
        [PropertyOrder(25)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting25")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting25
        {
            get
            {
                if (this.areaSetting25.AlarmUserSettings == null)
                    this.areaSetting25.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting25;
            }
            set
            {
                this.areaSetting25 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting26")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting26")]
        [PropertyOrder(26)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting26")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting26
        {
            get
            {
                if (this.areaSetting26.AlarmUserSettings == null)
                    this.areaSetting26.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting26;
            }
            set
            {
                this.areaSetting26 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting27")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting27")]
        [PropertyOrder(27)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting27")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting27
        {
            get
            {
                if (this.areaSetting27.AlarmUserSettings == null)
                    this.areaSetting27.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting27;
            }
            set
            {
                this.areaSetting27 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting28")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting28")]
        [PropertyOrder(28)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting28")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting28
        {
            get
            {
                if (this.areaSetting28.AlarmUserSettings == null)
                    this.areaSetting28.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting28;
            }
            set
            {
                // Assigning here does not touch the other thirty-one areas or the container's
                // AlarmUserSettings; each area is replaced on its own.
                this.areaSetting28 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting29")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting29")]
        [PropertyOrder(29)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting29")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting29
        {
            get
            {
                if (this.areaSetting29.AlarmUserSettings == null)
                    this.areaSetting29.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting29;
            }
            set
            {
                this.areaSetting29 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting30")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting30")]
        [PropertyOrder(30)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting30")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting30
        {
            get
            {
                if (this.areaSetting30.AlarmUserSettings == null)
                    this.areaSetting30.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting30;
            }
            set
            {
                this.areaSetting30 = value;
            }
        }

        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting31")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting31")]
        [PropertyOrder(31)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting31")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting31
        {
            get
            {
                if (this.areaSetting31.AlarmUserSettings == null)
                    this.areaSetting31.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting31;
            }
            set
            {
                this.areaSetting31 = value;
            }
        }

        /// <summary>
        /// Area 32 is the last one: PropertyOrder 32 places it after the other thirty-one, and the
        /// save method also handles it last.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting32")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting32")]
        [PropertyOrder(32)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting32")]
        [RtuConfigurationRelated]
        public override SolroviaAlarmUserAreaSetting AreaSetting32
        {
            get
            {
                if (this.areaSetting32.AlarmUserSettings == null)
                    this.areaSetting32.AlarmUserSettings = this.AlarmUserSettings;
                return this.areaSetting32;
            }
            set
            {
                this.areaSetting32 = value;
            }
        }

        /// <summary>
        /// Flattens this container into the caller's table: one entry for the class name, then
        /// whatever each area writes under its own path. Because the parent path comes in as an
        /// argument, the same container can be saved beneath any prefix. The table instance is
        /// handed on unchanged to every area call.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill)
        {
            // The class name comes from GetType at run time, so an instance of a derived class
            // records its own full name, not this class's. It is passed under propertyPath with
            // the name __ClassName before any area is saved.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);

            // Each area path is propertyPath plus a dot and the property name, so "User" becomes
            // "User.AreaSetting1". An empty propertyPath gives ".AreaSetting1", since nothing here
            // trims the dot. Each read goes through the getter, so the area is linked before it
            // saves.
            if (this.AreaSetting1 != null) this.AreaSetting1.GetPropertiesToSave(propertyPath + ".AreaSetting1", propertiesToFill);
            if (this.AreaSetting2 != null) this.AreaSetting2.GetPropertiesToSave(propertyPath + ".AreaSetting2", propertiesToFill);
            if (this.AreaSetting3 != null) this.AreaSetting3.GetPropertiesToSave(propertyPath + ".AreaSetting3", propertiesToFill);
            if (this.AreaSetting4 != null) this.AreaSetting4.GetPropertiesToSave(propertyPath + ".AreaSetting4", propertiesToFill);
            if (this.AreaSetting5 != null) this.AreaSetting5.GetPropertiesToSave(propertyPath + ".AreaSetting5", propertiesToFill);
            if (this.AreaSetting6 != null) this.AreaSetting6.GetPropertiesToSave(propertyPath + ".AreaSetting6", propertiesToFill);
            if (this.AreaSetting7 != null) this.AreaSetting7.GetPropertiesToSave(propertyPath + ".AreaSetting7", propertiesToFill);
            if (this.AreaSetting8 != null) this.AreaSetting8.GetPropertiesToSave(propertyPath + ".AreaSetting8", propertiesToFill);
            // The calls are made strictly in area order, 1 to 32, after the class-name call, so
            // each area writes its values after the areas numbered below it.
            if (this.AreaSetting9 != null) this.AreaSetting9.GetPropertiesToSave(propertyPath + ".AreaSetting9", propertiesToFill);
            if (this.AreaSetting10 != null) this.AreaSetting10.GetPropertiesToSave(propertyPath + ".AreaSetting10", propertiesToFill);
            if (this.AreaSetting11 != null) this.AreaSetting11.GetPropertiesToSave(propertyPath + ".AreaSetting11", propertiesToFill);
            if (this.AreaSetting12 != null) this.AreaSetting12.GetPropertiesToSave(propertyPath + ".AreaSetting12", propertiesToFill);
            if (this.AreaSetting13 != null) this.AreaSetting13.GetPropertiesToSave(propertyPath + ".AreaSetting13", propertiesToFill);
            if (this.AreaSetting14 != null) this.AreaSetting14.GetPropertiesToSave(propertyPath + ".AreaSetting14", propertiesToFill);
            if (this.AreaSetting15 != null) this.AreaSetting15.GetPropertiesToSave(propertyPath + ".AreaSetting15", propertiesToFill);
            // Every area receives the same table instance, so all thirty-two write into one table
            // rather than returning values for this method to merge.
            if (this.AreaSetting16 != null) this.AreaSetting16.GetPropertiesToSave(propertyPath + ".AreaSetting16", propertiesToFill);
            if (this.AreaSetting17 != null) this.AreaSetting17.GetPropertiesToSave(propertyPath + ".AreaSetting17", propertiesToFill);
            if (this.AreaSetting18 != null) this.AreaSetting18.GetPropertiesToSave(propertyPath + ".AreaSetting18", propertiesToFill);
            if (this.AreaSetting19 != null) this.AreaSetting19.GetPropertiesToSave(propertyPath + ".AreaSetting19", propertiesToFill);
            if (this.AreaSetting20 != null) this.AreaSetting20.GetPropertiesToSave(propertyPath + ".AreaSetting20", propertiesToFill);
            if (this.AreaSetting21 != null) this.AreaSetting21.GetPropertiesToSave(propertyPath + ".AreaSetting21", propertiesToFill);
            if (this.AreaSetting22 != null) this.AreaSetting22.GetPropertiesToSave(propertyPath + ".AreaSetting22", propertiesToFill);
            if (this.AreaSetting23 != null) this.AreaSetting23.GetPropertiesToSave(propertyPath + ".AreaSetting23", propertiesToFill);
            if (this.AreaSetting24 != null) this.AreaSetting24.GetPropertiesToSave(propertyPath + ".AreaSetting24", propertiesToFill);
            if (this.AreaSetting25 != null) this.AreaSetting25.GetPropertiesToSave(propertyPath + ".AreaSetting25", propertiesToFill);
            if (this.AreaSetting26 != null) this.AreaSetting26.GetPropertiesToSave(propertyPath + ".AreaSetting26", propertiesToFill);
            if (this.AreaSetting27 != null) this.AreaSetting27.GetPropertiesToSave(propertyPath + ".AreaSetting27", propertiesToFill);
            if (this.AreaSetting28 != null) this.AreaSetting28.GetPropertiesToSave(propertyPath + ".AreaSetting28", propertiesToFill);
            if (this.AreaSetting29 != null) this.AreaSetting29.GetPropertiesToSave(propertyPath + ".AreaSetting29", propertiesToFill);
            if (this.AreaSetting30 != null) this.AreaSetting30.GetPropertiesToSave(propertyPath + ".AreaSetting30", propertiesToFill);
            if (this.AreaSetting31 != null) this.AreaSetting31.GetPropertiesToSave(propertyPath + ".AreaSetting31", propertiesToFill);
            // After area 32 the method returns. Apart from the class-name entry, it adds nothing
            // of its own; all other values come from the area calls.
            if (this.AreaSetting32 != null) this.AreaSetting32.GetPropertiesToSave(propertyPath + ".AreaSetting32", propertiesToFill);
        }
    }
}
