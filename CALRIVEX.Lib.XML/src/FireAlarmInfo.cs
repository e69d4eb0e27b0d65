using System.Collections.Generic;

namespace CALRIVEX.Lib.XML
{
    /// <summary>
    /// One fire-alarm unit of the fire-alarm layer (FireAlarmUnit element): where its panel is
    /// reached and the key it answers the panel's challenge with.
    /// </summary>
    public class FireAlarmUnitInfo
    {
        public int fireAlarmUnitID;
        public string IPA;
        public int port;
        public int originID;
        public string LicenseKey;
    }

    /// <summary>
    /// One zone address of a fire-alarm unit (ZoneAddress element) and the cameras linked to it.
    /// </summary>
    public class ZoneAddressInfo
    {
        public int fireAlarmUnitID;
        public int zone;
        public int addr;
        public string zaName;
        public List<string> camLIDList = new List<string>();
    }
}
