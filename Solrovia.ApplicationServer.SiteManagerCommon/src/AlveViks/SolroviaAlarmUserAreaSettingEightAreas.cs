using System;
using Solrovia.ApplicationServer.Common;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Eight-area form of the all-area settings: slots 1 to 8 are real and slots 9 to 32 always
    /// read as null and ignore writes, so callers that loop over all 32 slots must skip nulls.
    /// </summary>
    [Serializable]
    public class SolroviaAlarmUserAreaSettingEightAreas : SolroviaAlarmUserAllAreaSettings
    {

        private SolroviaAlarmUserAreaSetting areaSetting1;
        private SolroviaAlarmUserAreaSetting areaSetting2;
        private SolroviaAlarmUserAreaSetting areaSetting3;
        private SolroviaAlarmUserAreaSetting areaSetting4;
        private SolroviaAlarmUserAreaSetting areaSetting5;
        private SolroviaAlarmUserAreaSetting areaSetting6;
        private SolroviaAlarmUserAreaSetting areaSetting7;
        private SolroviaAlarmUserAreaSetting areaSetting8;
        /// <summary>
        /// The parameterless form builds a standard (non-temporary) user, which is also what
        /// serializers and designers get when they create the object without arguments.
        /// </summary>
        public SolroviaAlarmUserAreaSettingEightAreas() : this(false) { }
        public SolroviaAlarmUserAreaSettingEightAreas(bool isTemporaryUser)
        {

            // The choice is made once here: every slot holds the same kind of setting, full or
            // temporary, and a later setter can still replace a slot with either kind.
            if (!isTemporaryUser)
            {
                // Full settings expose every permission flag per area.
                areaSetting1 = new SolroviaAlarmUserAreaSetting();
                areaSetting2 = new SolroviaAlarmUserAreaSetting();
                areaSetting3 = new SolroviaAlarmUserAreaSetting();
                areaSetting4 = new SolroviaAlarmUserAreaSetting();
                areaSetting5 = new SolroviaAlarmUserAreaSetting();
                areaSetting6 = new SolroviaAlarmUserAreaSetting();
                areaSetting7 = new SolroviaAlarmUserAreaSetting();
                areaSetting8 = new SolroviaAlarmUserAreaSetting();
            }
            else
            {
                // Temporary settings hide all flags except Enabled and save only Enabled, so a
                // temporary user keeps a much smaller saved footprint.
                areaSetting1 = new SolroviaAlarmUserAreaTemporarySetting();
                areaSetting2 = new SolroviaAlarmUserAreaTemporarySetting();
                areaSetting3 = new SolroviaAlarmUserAreaTemporarySetting();
                areaSetting4 = new SolroviaAlarmUserAreaTemporarySetting();
                areaSetting5 = new SolroviaAlarmUserAreaTemporarySetting();
                areaSetting6 = new SolroviaAlarmUserAreaTemporarySetting();
                areaSetting7 = new SolroviaAlarmUserAreaTemporarySetting();
                areaSetting8 = new SolroviaAlarmUserAreaTemporarySetting();
            }
        }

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
                // The owning alarm user is attached lazily on first read rather than in the
                // constructor, because AlarmUserSettings is usually assigned on the container
                // after construction. Once set it is not refreshed, so a slot keeps the first
                // owner it saw.
                if (areaSetting1.AlarmUserSettings == null)
                    areaSetting1.AlarmUserSettings = AlarmUserSettings;
                return areaSetting1; 
            }
            // A null assigned here makes the next read throw, since the getter dereferences the
            // field without a null check.
            set { areaSetting1 = value; }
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
                // Same lazy owner attachment as area 1; the getter and setter share the same null
                // rule.
                if (areaSetting2.AlarmUserSettings == null)
                    areaSetting2.AlarmUserSettings = AlarmUserSettings;
                return areaSetting2;
            }
            set { areaSetting2 = value; } 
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
                // Same lazy owner attachment as area 1.
                if (areaSetting3.AlarmUserSettings == null)
                    areaSetting3.AlarmUserSettings = AlarmUserSettings;
                return areaSetting3;
            }
            set { areaSetting3 = value; } 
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
                // Same lazy owner attachment as area 1.
                if (areaSetting4.AlarmUserSettings == null)
                    areaSetting4.AlarmUserSettings = AlarmUserSettings;
                return areaSetting4;
            }
            set { areaSetting4 = value; } 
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
                // Same lazy owner attachment as area 1.
                if (areaSetting5.AlarmUserSettings == null)
                    areaSetting5.AlarmUserSettings = AlarmUserSettings;
                return areaSetting5;
            }
            set { areaSetting5 = value; } 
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
                // Same lazy owner attachment as area 1.
                if (areaSetting6.AlarmUserSettings == null)
                    areaSetting6.AlarmUserSettings = AlarmUserSettings;
                return areaSetting6;
            }
            set { areaSetting6 = value; } 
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
                // Same lazy owner attachment as area 1.
                if (areaSetting7.AlarmUserSettings == null)
                    areaSetting7.AlarmUserSettings = AlarmUserSettings;
                return areaSetting7;
            }
            set { areaSetting7 = value; } 
        }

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
                // Same lazy owner attachment as area 1.
                if (areaSetting8.AlarmUserSettings == null)
                    areaSetting8.AlarmUserSettings = AlarmUserSettings;
                return areaSetting8;
            }
            set { areaSetting8 = value; }
        }

        /// <summary>
        /// Hidden from the property grid, and null is returned so that save and export code treats
        /// areas 9 to 32 as absent on this panel type.
        /// </summary>
        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting9
        {
            get { return null; }
            // Writes are dropped silently rather than rejected, so copying from a larger-area
            // object into this one loses areas 9 and up without an error.
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting10
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting11
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting12
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting13
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting14
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting15
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting16
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting17
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting18
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting19
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting20
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting21
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting22
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting23
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting24
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting25
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting26
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting27
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting28
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting29
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting30
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting31
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        [Browsable(false)]
        public override SolroviaAlarmUserAreaSetting AreaSetting32
        {
            get { return null; }
            set { /* You cannot set this area setting - this is for eight area systems only. */ }
        }

        /// <summary>
        /// Writes a class-name row first so that loading can recreate this eight-area type, then
        /// one group of rows per area under the path prefix, for example "User.AreaSetting3".
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill)
        {
            // The class name must be written before the area rows because it decides which
            // concrete type the other rows are loaded into.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // Reading through the property also attaches the owner to each slot as a side effect.
            // A slot whose field was set to null throws here instead of being skipped, because the
            // getter dereferences the field.
            if (AreaSetting1 != null)
                AreaSetting1.GetPropertiesToSave(propertyPath + ".AreaSetting1", propertiesToFill);
            if (AreaSetting2 != null)
                AreaSetting2.GetPropertiesToSave(propertyPath + ".AreaSetting2", propertiesToFill);
            if (AreaSetting3 != null)
                AreaSetting3.GetPropertiesToSave(propertyPath + ".AreaSetting3", propertiesToFill);
            if (AreaSetting4 != null)
                AreaSetting4.GetPropertiesToSave(propertyPath + ".AreaSetting4", propertiesToFill);
            if (AreaSetting5 != null)
                AreaSetting5.GetPropertiesToSave(propertyPath + ".AreaSetting5", propertiesToFill);
            if (AreaSetting6 != null)
                AreaSetting6.GetPropertiesToSave(propertyPath + ".AreaSetting6", propertiesToFill);
            if (AreaSetting7 != null)
                AreaSetting7.GetPropertiesToSave(propertyPath + ".AreaSetting7", propertiesToFill);
            // Only areas 1 to 8 are written; areas 9 to 32 are always null on this type, so no
            // rows are emitted for them.
            if (AreaSetting8 != null)
                AreaSetting8.GetPropertiesToSave(propertyPath + ".AreaSetting8", propertiesToFill);
        }
    }
}
