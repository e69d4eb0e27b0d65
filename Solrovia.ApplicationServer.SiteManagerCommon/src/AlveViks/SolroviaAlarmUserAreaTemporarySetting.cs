/*
 * Narrows an area setting for temporary users to the Enabled flag. The eight permission flags are
 * re-declared with Browsable(false) so a property grid hides them, and saving writes only the type
 * name and Enabled. The eight-area container creates these instead of the base type when it is
 * built with isTemporaryUser true.
 */
using System;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    [TypeConverter(typeof(SolroviaAlarmUserAreaSettingConverter))]
    public class SolroviaAlarmUserAreaTemporarySetting : SolroviaAlarmUserAreaSetting
    {
        [Browsable(false)]
        public override bool AllowAtmAccess { get; set; }

        [Browsable(false)]
        public override bool AllowPinManagement { get; set; }

        [Browsable(false)]
        public override bool AllowTestMode { get; set; }

        [Browsable(false)]
        public override bool AllowSingleAreaLogOn { get; set; }

        [Browsable(false)]
        public override bool AllowAlarmCancel { get; set; }

        [Browsable(false)]
        public override bool AllowStaffIsolate { get; set; }

        [Browsable(false)]
        public override bool AllowLateWork { get; set; }

        [Browsable(false)]
        public override bool AllowChangeMode { get; set; }

        /// <summary>
        /// The hidden flags keep whatever values they hold but produce no rows.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Enabled", Enabled);
        }
    }
}
