using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ApplicationServer.Common;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Hardware settings of a Timecon door controller: its site (first level) address, its
    /// address on the Timecon line, and whether it also records attendance. It has no inputs or
    /// outputs of its own.
    /// </summary>
    [Serializable]
    public class TimeconSettings : DeviceHardware
    {
        public TimeconSettings()
        {
        }

        public TimeconSettings(int address)
        {
            FirstLevelAddress = address;
        }

        [Browsable(false)]
        public override int MaxInputPoints
        {
            get { return 0; }
            set { /* Nothing */ }
        }

        [Browsable(false)]
        public override int MaxOutputPoints
        {
            get { return 0; }
            set { /* Nothing */ }
        }

        [LocDisplayName("DoorControllerSettings_Display_FirstLevelAddress")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("DoorControllerSettings_Description_FirstLevelAddress")]
        public int FirstLevelAddress { get; set; }

        [LocDisplayName("DoorControllerSettings_Display_SecondLevelAddress")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("DoorControllerSettings_Description_SecondLevelAddress")]
        public int SecondLevelAddress { get; set; }

        [LocDisplayName("DoorControllerSettings_Display_CombinedAccessAndAttendanceReader")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [LocDescription("DoorControllerSettings_Description_CombinedAccessAndAttendanceReader")]
        public bool CombinedAccessAndAttendanceReader { get; set; }

        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "FirstLevelAddress", FirstLevelAddress);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "SecondLevelAddress", SecondLevelAddress);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "CombinedAccessAndAttendanceReader", CombinedAccessAndAttendanceReader);
        }
    }
}
