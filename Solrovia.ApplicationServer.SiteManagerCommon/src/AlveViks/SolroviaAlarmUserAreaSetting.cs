/*
 * Holds one area's permission flags for an alarm user, shows them in a property grid through
 * ComponentModel attributes, and moves them in and out of two stored forms. GetPropertiesToSave
 * writes a type-name row and then one row per flag into a DataTable through
 * AlveVik.AddPropertyValue, all keyed by the caller's propertyPath. FromXml and ToXml round-trip
 * the object through XmlSerializer. The eight-area container holds one instance per area, calls
 * GetPropertiesToSave with a per-area path suffix, and fills AlarmUserSettings when an area is
 * read while it is null.
 */
using System;
using System.Linq;
using System.Text;

using Solrovia.ApplicationServer.Common;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Every flag defaults to false, both by DefaultValue and because a new instance leaves the
    /// bools unset. The eight flags after Enabled are virtual so a subclass can re-declare them, as
    /// the temporary setting does to hide them from the grid.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(SolroviaAlarmUserAreaSettingConverter))]
    public class SolroviaAlarmUserAreaSetting : ICloneable
    {
        /// <summary>
        /// Enabled is the only property marked MainProperty(true). RefreshProperties.All makes a
        /// property grid re-read every property when this one changes, not just this row.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAreaSetting_Display_Enabled")]
        [LocCategory("SolroviaAlarmUserAreaSetting_Category_Enabled")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("SolroviaAlarmUserAreaSetting_Description_Enabled")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public bool Enabled { get; set; }

        /// <summary>
        /// Each flag carries the same two RtuConfigurationBlock tags as Enabled and differs only in
        /// order and resource keys. A new flag must also be added to Clone and GetPropertiesToSave,
        /// or it is lost on copy and save.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("SolroviaAlarmUserAreaSetting_Display_AllowATMAccess")]
        [LocCategory("SolroviaAlarmUserAreaSetting_Category_AllowATMAccess")]
        [PropertyOrder(2)]
        [MainProperty(false)]
        [DefaultValue(false)]
        [TypeConverter(typeof(AlarmUserTypeDependantConverter))]
        [LocDescription("SolroviaAlarmUserAreaSetting_Description_AllowATMAccess")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public virtual bool AllowAtmAccess { get; set; }

        [ReadOnly(false)]
        [LocDisplayName("SolroviaAlarmUserAreaSetting_Display_AllowPINManagement")]
        [LocCategory("SolroviaAlarmUserAreaSetting_Category_AllowPINManagement")]
        [PropertyOrder(3)]
        [MainProperty(false)]
        [DefaultValue(false)]
        [TypeConverter(typeof(AlarmUserTypeDependantConverter))]
        [LocDescription("SolroviaAlarmUserAreaSetting_Description_AllowPINManagement")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public virtual bool AllowPinManagement { get; set; }

        [ReadOnly(false)]
        [LocDisplayName("SolroviaAlarmUserAreaSetting_Display_AllowTestMode")]
        [LocCategory("SolroviaAlarmUserAreaSetting_Category_AllowTestMode")]
        [PropertyOrder(4)]
        [MainProperty(false)]
        [DefaultValue(false)]
        [TypeConverter(typeof(AlarmUserTypeDependantConverter))]
        [LocDescription("SolroviaAlarmUserAreaSetting_Description_AllowTestMode")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public virtual bool AllowTestMode { get; set; }

        [ReadOnly(false)]
        [LocDisplayName("SolroviaAlarmUserAreaSetting_Display_AllowSingleAreaLogOn")]
        [LocCategory("SolroviaAlarmUserAreaSetting_Category_AllowSingleAreaLogOn")]
        [PropertyOrder(5)]
        [MainProperty(false)]
        [DefaultValue(false)]
        [TypeConverter(typeof(AlarmUserTypeDependantConverter))]
        [LocDescription("SolroviaAlarmUserAreaSetting_Description_AllowSingleAreaLogOn")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public virtual bool AllowSingleAreaLogOn { get; set; }

        [ReadOnly(false)]
        [LocDisplayName("SolroviaAlarmUserAreaSetting_Display_AllowAlarmCancel")]
        [LocCategory("SolroviaAlarmUserAreaSetting_Category_AllowAlarmCancel")]
        [PropertyOrder(6)]
        [MainProperty(false)]
        [DefaultValue(false)]
        [TypeConverter(typeof(AlarmUserTypeDependantConverter))]
        [LocDescription("SolroviaAlarmUserAreaSetting_Description_AllowAlarmCancel")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public virtual bool AllowAlarmCancel { get; set; }

        [ReadOnly(false)]
        [LocDisplayName("SolroviaAlarmUserAreaSetting_Display_AllowStaffIsolate")]
        [LocCategory("SolroviaAlarmUserAreaSetting_Category_AllowStaffIsolate")]
        [PropertyOrder(7)]
        [MainProperty(false)]
        [DefaultValue(false)]
        [TypeConverter(typeof(AlarmUserTypeDependantConverter))]
        [LocDescription("SolroviaAlarmUserAreaSetting_Description_AllowStaffIsolate")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public virtual bool AllowStaffIsolate { get; set; }

        [ReadOnly(false)]
        [LocDisplayName("SolroviaAlarmUserAreaSetting_Display_AllowLateWork")]
        [LocCategory("SolroviaAlarmUserAreaSetting_Category_AllowLateWork")]
        [PropertyOrder(8)]
        [MainProperty(false)]
        [DefaultValue(false)]
        [TypeConverter(typeof(AlarmUserTypeDependantConverter))]
        [LocDescription("SolroviaAlarmUserAreaSetting_Description_AllowLateWork")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public virtual bool AllowLateWork { get; set; }

        [ReadOnly(false)]
        [LocDisplayName("SolroviaAlarmUserAreaSetting_Display_AllowChangeMode")]
        [LocCategory("SolroviaAlarmUserAreaSetting_Category_AllowChangeMode")]
        [PropertyOrder(9)]
        [MainProperty(false)]
        [DefaultValue(false)]
        [TypeConverter(typeof(AlarmUserTypeDependantConverter))]
        [LocDescription("SolroviaAlarmUserAreaSetting_Description_AllowChangeMode")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public virtual bool AllowChangeMode { get; set; }

        /// <summary>
        /// Hidden from the grid, not written by GetPropertiesToSave and not copied by Clone. The
        /// eight-area container sets it from its own AlarmUserSettings the first time an area is
        /// read while this is still null.
        /// </summary>
        [Browsable(false)]
        public SolroviaAlarmUser AlarmUserSettings { get; set; }

        #region ICloneable Members

        /// <summary>
        /// Builds a new base-type instance and copies the nine flags by value. AlarmUserSettings
        /// stays null on the copy, so a clone placed in a container picks it up on its next read.
        /// </summary>
        public object Clone()
        {
            return new SolroviaAlarmUserAreaSetting()
            {
                Enabled = Enabled,
                AllowAtmAccess = AllowAtmAccess,
                AllowPinManagement = AllowPinManagement,
                AllowTestMode = AllowTestMode,
                AllowSingleAreaLogOn = AllowSingleAreaLogOn,
                AllowAlarmCancel = AllowAlarmCancel,
                AllowStaffIsolate = AllowStaffIsolate,
                AllowLateWork = AllowLateWork,
                AllowChangeMode = AllowChangeMode
            };
        }

        #endregion
        /// <summary>
        /// Appends rows to propertiesToFill, all under the same propertyPath. For example, a
        /// container passing "X.AreaSetting3" gets rows named __ClassName, Enabled, AllowAtmAccess
        /// and so on under that path. An override replaces the whole list, so it must write
        /// __ClassName itself.
        /// </summary>
        public virtual void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill)
        {
            // GetType() records the runtime type, so a subclass instance saved through this method
            // is labelled with the subclass name.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Enabled", Enabled);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "AllowAtmAccess", AllowAtmAccess);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "AllowPinManagement", AllowPinManagement);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "AllowTestMode", AllowTestMode);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "AllowSingleAreaLogOn", AllowSingleAreaLogOn);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "AllowAlarmCancel", AllowAlarmCancel);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "AllowStaffIsolate", AllowStaffIsolate);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "AllowLateWork", AllowLateWork);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "AllowChangeMode", AllowChangeMode);
        }
        /// <summary>
        /// Reads a standalone document of this type, such as the output of ToXml. XmlSerializer
        /// throws InvalidOperationException for malformed XML, and a null string fails in the
        /// StringReader constructor.
        /// </summary>
        public static SolroviaAlarmUserAreaSetting FromXml(string xml)
        {
            XmlSerializer s = new XmlSerializer(typeof(SolroviaAlarmUserAreaSetting));
            SolroviaAlarmUserAreaSetting p = null;

            using (StringReader r = new StringReader(xml))
            {
                p = s.Deserialize(r) as SolroviaAlarmUserAreaSetting;
            }

            return p;
        }

        public string ToXml()
        {
            XmlSerializer s = new XmlSerializer(typeof(SolroviaAlarmUserAreaSetting));
            StringBuilder sb = new StringBuilder();

            XmlWriterSettings ws = new XmlWriterSettings();
            // With no declaration the output is just the element, so the string can sit inside
            // another XML document or a single stored value.
            ws.OmitXmlDeclaration = true;
            using (XmlWriter xw = XmlWriter.Create(sb, ws))
            {
                s.Serialize(xw, this);
            }

            // Read only after the using block, because disposing the XmlWriter flushes its
            // buffered output into sb. Reading earlier could return an incomplete string.
            string result = sb.ToString();
            return result;
        }
    }
}
