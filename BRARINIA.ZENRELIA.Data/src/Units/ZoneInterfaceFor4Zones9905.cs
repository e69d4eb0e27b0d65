/*
 * Models a loop unit serving several alarm zones, each with its own zone-line alarm point and a
 * used flag. Init builds both arrays at the count given by a constant and marks every zone as
 * used. GetAlarmPoints returns only the points of zones still marked used. GetAdresses gives four
 * consecutive addresses starting at the unit's Id.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class ZoneInterfaceFor4Zones9905 : LoopUnit
    {
        private bool[] _zoneIsUsed;
        private ZoneLineAlarmPoint[] _zoneLineAlarmPoints;

        public bool[] ZoneIsUsed
        {
            get { return _zoneIsUsed; }
        }

        public ZoneLineAlarmPoint[] ZoneLineAlarmPoints
        {
            get { return _zoneLineAlarmPoints; }
        }

        public ZoneInterfaceFor4Zones9905()
            : base("", 0, null, (uint)eLoopUnitType7000.ZoneInterfaceFor4Zones, 4.0, 4.0)
        {
            Init();
        }

        /// <summary>
        /// The zone, address, channel, dependent and text arguments are not used. Only name, id and
        /// parent reach the base, and the alarm points come from Init alone.
        /// </summary>
        public ZoneInterfaceFor4Zones9905(string theName, uint theId, EBLObject theParent, uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, string theFreeText)
            : base(theName, theId, theParent, (uint)eLoopUnitType7000.ZoneInterfaceFor4Zones, 4.0, 4.0)
        {
            Init();
        }

        private void Init()
        {
            _zoneLineAlarmPoints = new ZoneLineAlarmPoint[Document.Constants.NumberOfAlarmZonesOnZoneInterface9905];
            _zoneIsUsed = new bool[Document.Constants.NumberOfAlarmZonesOnZoneInterface9905];

            for (int i = 0; i < Document.Constants.NumberOfAlarmZonesOnZoneInterface9905; i++)
            {
                // Every zone starts as used, so until a flag is cleared GetAlarmPoints returns all
                // the points.
                _zoneIsUsed[i] = true;
                _zoneLineAlarmPoints[i] = CreateZoneLineAlarmPoint();
            }
        }

        /// <summary>
        /// Works in two passes: first it counts the used zones, then it copies their points in zone
        /// order. For example, flags true, false, true, true give a three-element array holding the
        /// points of zones 0, 2 and 3.
        /// </summary>
        public override AlarmPoint[] GetAlarmPoints()
        {
            int n = 0;

            for (int i = 0; i < Document.Constants.NumberOfAlarmZonesOnZoneInterface9905; i++)
            {
                if (_zoneIsUsed[i])
                {
                    n++;
                }
            }

            AlarmPoint[] alarmPoints = new AlarmPoint[n];

            int j = 0;

            for (int i = 0; i < Document.Constants.NumberOfAlarmZonesOnZoneInterface9905; i++)
            {
                if (_zoneIsUsed[i])
                {
                    alarmPoints[j++] = _zoneLineAlarmPoints[i];
                }
            }

            return alarmPoints;
        }

        /// <summary>
        /// Address i is Id + i, so Id 10 gives 10, 11, 12 and 13. The count of 4 is written into
        /// the code rather than taken from the zone-count constant.
        /// </summary>
        protected override uint[] GetAdresses()
        {
            uint[] result = new uint[4];

            for (uint i = 0; i < 4; i++)
            {
                result[i] = Id + i;
            }
            return result;
        }

        public override eLoopUnitType8000 LUType8000
        {
            get
            {
                return eLoopUnitType8000.ZoneInterfaceFor4Zones9905;
            }
        }

        #region IEditable Members

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateIOUnit9905Form(Document, this, Parameters).ShowDialog();
        }

        #endregion
    }

}
