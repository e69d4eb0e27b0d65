/*
 * Manual call point holding a single AlarmPoint whose AlarmSource is set to Manual after it is
 * created. Its grid row shows Zone, Address, HausAlarm, alert-annunciation time channel and free
 * text from that alarm point, and fills every other cell with a placeholder. Cloning from a grid
 * record rebuilds the unit through the full constructor and shares the cached row. The unit
 * reports one address, its Id plus 128.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;
namespace BRARINIA.ZENRELIA.Data.Units
{
    public class MCP2333 : LoopUnit
    {
        /// <summary>
        /// Public field, so it can be replaced after construction. GetAlarmPoints and the grid row
        /// always read the current value.
        /// </summary>
        public AlarmPoint AlarmPoint;

        public MCP2333()
            : base(string.Empty, 0U, null, 73U, 2.0, 5.0)
        {
            // This CreateAlarmPoint overload takes no alarm source, so the source is assigned
            // right after creation in both constructors.
            AlarmPoint = CreateAlarmPoint();
            AlarmPoint.AlarmSource = eAlarmSource.Manual;
        }
        public MCP2333(string theName, uint theId, EBLObject theParent, uint Zone, uint Address,
            EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText)
            : base(theName, theId, theParent, 73U, 2.0, 5.0)
        {
            // The disable and dependent arguments reach the alarm point here, although the grid
            // row does not show them.
            AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, theFreeText);
            AlarmPoint.AlarmSource = eAlarmSource.Manual;
        }
        public override bool IsManualCallPointType { get { return true; } }

        public override AlarmPoint[] GetAlarmPoints() { return new AlarmPoint[1] { AlarmPoint }; }

        public override int TreeViewImageListIndex => (int)eImageIndex.MCP;
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateMCP2333PropertyForm(Document, this, Parameters).ShowDialog();
        }

        LoopUnitDGVRecord R;

        public override void ClearDGVRecords()
        {
            R = null;
        }
        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (R == null)
            {
                var cellId = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false);
                var cellName = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                // Values are copied when the row is built. Because the row stays cached, later
                // changes to AlarmPoint do not show until ClearDGVRecords resets R.
                var cellZone = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Zone, true, false, false);
                var cellAddress = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Address, true, false, false);
                var cellDelay = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                var cellHausAlarm = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.HausAlarm, true, false, false);
                var cellQuiet = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                var cellDependentTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                var cellAlertAnnunciationTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
                var cellDisableTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                var cellText = new LoopUnitDGVRecord.StringRecord(AlarmPoint.FreeText, true, false, false);
                var cellAlg = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                var cellAltAlg = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                var cellAltAlgTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);

                R = new LoopUnitDGVRecord(this, 0, cellId, cellName, cellZone, cellAddress, cellDelay, cellQuiet, cellDisableTimeChannel, cellAlertAnnunciationTimeChannel, cellDependentTimeChannel, cellText, cellAlg, cellAltAlg, cellAltAlgTC)
                {
                    RecordData = { HausAlarm = cellHausAlarm }
                };
            }
            return new LoopUnitDGVRecord[1] { R };
        }
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The clone passes null, false and null for the disable time channel, dependency flag
            // and dependent time channel, so those values are not carried over. The nested
            // AlarmPoint initializer sets HausAlarm on the alarm point the constructor just
            // created rather than replacing it.
            return new MCP2333(Rec.Name, Rec.Id, Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, null, false, null, Rec.Text)
            {
                AlarmPoint =
                {
                    HausAlarm = Rec.HausAlarm
                },
                R = R
            };
        }

        /// <summary>
        /// One address per unit, offset from the Id. For example, Id 5 gives 133.
        /// </summary>
        protected override uint[] GetAdresses() { return new uint[] { _Id + 128U }; }
        public override bool IsLimitedActive { get { return true; } }
    }
}
