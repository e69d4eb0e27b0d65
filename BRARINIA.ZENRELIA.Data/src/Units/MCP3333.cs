/*
 * Manual call point with one AlarmPoint whose source is forced to Manual, structured like MCP2333
 * but with its own base arguments. It has no address override, so it keeps the base address
 * behaviour. Its grid row exposes Zone, Address, HausAlarm, alert-annunciation time channel and
 * free text, and a clone is rebuilt from a grid record while sharing the cached row.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class MCP3333 : LoopUnit
    {
        /// <summary>
        /// Public field read by GetAlarmPoints, the grid row and the clone, so replacing it changes
        /// what all three see.
        /// </summary>
        public AlarmPoint AlarmPoint;

        public MCP3333()
            : base(string.Empty, 0U, null, 5U, 2.0, 5.0)
        {
            AlarmPoint = CreateAlarmPoint();
            AlarmPoint.AlarmSource = eAlarmSource.Manual;
        }
        public MCP3333(string theName, uint theId, EBLObject theParent, uint Zone, uint Address,
            EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText)
            : base(theName, theId, theParent, 5U, 2.0, 5.0)
        {
            // Every constructor argument except the name, id and parent is forwarded to the alarm
            // point. AlarmSource is set afterwards because this overload takes no source.
            AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, theFreeText);
            AlarmPoint.AlarmSource = eAlarmSource.Manual;
        }
        public override bool IsManualCallPointType { get { return true; } }

        public override AlarmPoint[] GetAlarmPoints() { return new AlarmPoint[1] { AlarmPoint }; }

        public override int TreeViewImageListIndex => (int)eImageIndex.MCP;

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateMCP3333PropertyForm(Document, this, Parameters).ShowDialog();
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
                // The cells take the alarm point's values once, when the row is built.
                // ClearDGVRecords must run before edits to AlarmPoint appear in the grid.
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

                // HausAlarm is passed through RecordData because the record constructor has no
                // slot for it.
                R = new LoopUnitDGVRecord(this, 0, cellId, cellName, cellZone, cellAddress, cellDelay, cellQuiet, cellDisableTimeChannel, cellAlertAnnunciationTimeChannel, cellDependentTimeChannel, cellText, cellAlg, cellAltAlg, cellAltAlgTC)
                {
                    RecordData = { HausAlarm = cellHausAlarm }
                };
            }
            return new LoopUnitDGVRecord[1] { R };
        }
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The disable time channel, dependency flag and dependent time channel are reset to
            // null, false and null in the clone. HausAlarm is applied to the newly created alarm
            // point through the nested initializer.
            return new MCP3333(Rec.Name, Rec.Id, Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, null, false, null, Rec.Text)
            {
                AlarmPoint =
                {
                    HausAlarm = Rec.HausAlarm
                },
                R = R
            };
        }

        public override bool IsLimitedActive { get { return true; } }
    }
}
