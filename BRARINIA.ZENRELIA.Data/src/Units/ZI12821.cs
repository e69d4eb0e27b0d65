/*
 * Models a zone interface loop unit with type 1, drawing 5 idle and 20 active, which has one
 * public AlarmPoint. Its hardware address is its id plus 128. Its grid row is cached the first
 * time it is asked for and is filled from the alarm point, including the delayed and quiet flags.
 * Cloning from an edited row builds a new unit from the row's values and reuses this instance's
 * cached row.
 */
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class ZI12821 : LoopUnit
    {
        /// <summary>
        /// A public field set by each constructor. The clone's object initializer writes flags into
        /// it.
        /// </summary>
        public AlarmPoint AlarmPoint;

        public ZI12821()
          : base("", 0, null, 1, 5, 20)
        {
            AlarmPoint = CreateAlarmPoint();
        }

        public ZI12821(string theName, uint theId, EBLObject theParent,
                    uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel,
                    EBLObject DisableTimeChannel,
                    bool fDependent, EBLObject DependentTimeChannel,
                    string theFreeText)
          : base(theName, theId, theParent, 1, 5, 20)
        {
            AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel,
                                          DisableTimeChannel,
                                          fDependent, DependentTimeChannel,
                                          theFreeText);
        }


        public override int TreeViewImageListIndex { get { return 11; } }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            Form P = F.CreateZI12821PropertyForm(Document, this, Parameters);
            P.ShowDialog();
        }

        public override AlarmPoint[] GetAlarmPoints()
        {
            return new AlarmPoint[] { AlarmPoint };
        }

        /// <summary>
        /// The unit's only address is its id plus 128. For example, id 5 gives address 133.
        /// </summary>
        protected override uint[] GetAdresses()
        {
            return new uint[] { _Id + 128 };
        }


        #region DgvRecord

        /// <summary>
        /// Cached grid row, built by GetDGVRecords on first use and dropped by ClearDGVRecords.
        /// </summary>
        LoopUnitDGVRecord R;

        public override void ClearDGVRecords()
        {
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (R == null)
            {
                var uintId = new LoopUnitDGVRecord.UIntRecord(Id);
                var stringName = new LoopUnitDGVRecord.StringRecord(Name);
                var zone = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Zone);
                var address = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Address);
                // Delayed and quiet are taken from the alarm point. The quiet column also carries
                // three extra fixed flags.
                var delayed = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.Delayed);
                var hausAlarm = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.HausAlarm);
                var quiet = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.QuietAlarm, false, true, false);
                var dependentTC = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.TwoUnitDependentTimeChannel);
                var aatc = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.AlertAnnunciationTimeChannel);
                var disableTC = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.DisableTimeChannel);
                var text = new LoopUnitDGVRecord.StringRecord(AlarmPoint.FreeText);
                var aux1TC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true);
                var aux2TC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true);
                var aux3TC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true);
                R = new LoopUnitDGVRecord(this, 0, uintId, stringName, zone, address, delayed, quiet, disableTC, aatc, dependentTC, text, aux1TC, aux2TC, aux3TC);
                R.RecordData.HausAlarm = hausAlarm;
            }

            return new LoopUnitDGVRecord[] { R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The dependent flag is passed as false. The nested AlarmPoint initializer sets the
            // quiet, house alarm and delayed flags on the alarm point the constructor created. The
            // clone reuses this instance's cached row.
            return new ZI12821(Rec.Name, Rec.Id, Parent,
                                                   Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC,
                                                   Rec.DisableTC,
                                                   false, Rec.DependentTC,
                                                   Rec.Text)
            {
                AlarmPoint = 
                {
                    QuietAlarm = Rec.Quiet, 
                    HausAlarm = Rec.HausAlarm, 
                    Delayed = Rec.Delayed, 
                },
                R = R
            };
        }

        #endregion

        public override bool IsLimitedActive => true;
    }
}
