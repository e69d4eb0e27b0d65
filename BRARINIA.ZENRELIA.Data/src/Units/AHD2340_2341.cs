using System.Windows.Forms;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// This class represents the AHD2340_2341 alarm loop unit.
    /// </summary>
    public class AHD2340_2341 : LoopUnit
    {
        /// <summary>
        /// The alarm point of this loop unit.
        /// </summary>
        public AlarmPoint AlarmPoint;

        /// <summary>
        /// Constructor. Its default values are set.
        /// </summary> 
        public AHD2340_2341() : base("", 0, null, 74, 2.0, 5.0)
        {
            // The parameterless constructor starts from a default alarm point and then only sets
            // its source.
            AlarmPoint = CreateAlarmPoint();
            AlarmPoint.AlarmSource = eAlarmSource.eAS_AlarmLoopUnit;
        }

        /// <summary>
        /// Overridden constructor. Its values are set.
        /// </summary>
        /// <param name="theName"></param>
        /// <param name="theId"></param> ;
        /// <param name="theParent"></param>
        /// <param name="Zone"></param>
        /// <param name="Address"></param>
        /// <param name="AlertAnnunciationTimeChannel"></param>
        /// <param name="DisableTimeChannel"></param>
        /// <param name="fDependent"></param>
        /// <param name="DependentTimeChannel"></param>
        /// <param name="theFreeText"></param>
        public AHD2340_2341(string theName, uint theId, EBLObject theParent, uint Zone, uint Address,
            EBLObject AlertAnnunciationTimeChannel,
            EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText)
            : base(theName, theId, theParent, 74, 2.0, 5.0)
        {
            // The two-unit dependency flag is fixed at false here, whatever value fDependent is
            // given, while the dependent time channel is still passed on.
            AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel,
                fDependent, DependentTimeChannel, false, eAlarmSource.eAS_AlarmLoopUnit, theFreeText);
        }


        /// <summary>
        /// Get all alarm points. There exists only one alarm point for this type
        /// </summary>
        /// <returns></returns>
        public override AlarmPoint[] GetAlarmPoints()
        {
            return new AlarmPoint[] { AlarmPoint };
        }

        /// <summary>
        /// Return false, since this loop type hase no sensor informations.
        /// </summary>
        public override bool HasSensorInformation
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Return true, since this loop unit is a heat detector type.
        /// </summary>
        public override bool IsHeatDetectorType
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        ///  This ImageListIndex Defines the Icon for the Loop Unit in the Plan tree.
        /// </summary>
        public override int TreeViewImageListIndex
        {
            get { return 8; }
        }

        /// <summary>
        /// Create the Dialog box type, which has to show button,
        /// if the object is inserted into the plan tree and this dialog box
        /// has to be shown.
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="F"></param>
        /// <param name="Parameters"></param>
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateAHD2340_2341PropertyForm(Document, this, Parameters).ShowDialog();
        }

        /// <summary>
        /// Create the context menu for the AHD2340/2341 loop unit.
        /// </summary>
        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetSensorLoopUnitContextMenu(this);
        }
        public override void ClearDGVRecords()
        {
            // The next GetDGVRecords rebuilds the row from the current alarm point values.
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // The row is cached, so later changes to the alarm point do not reach the grid until
            // ClearDGVRecords runs.
            if (R == null)
            {
                LoopUnitDGVRecord.UIntRecord addressRecord = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false);
                LoopUnitDGVRecord.StringRecord nameRecord = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord zoneRecord = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Zone, true, false, false);
                LoopUnitDGVRecord.UIntRecord alarmGroupNoRecord = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Address, true, false, false);
                LoopUnitDGVRecord.BoolRecord delayedRecord = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.Delayed, true, false, false);
                LoopUnitDGVRecord.BoolRecord hausRecord = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.HausAlarm, true, false, false);
                // Quiet alarm is the only alarm column passed with the second flag false and the
                // third true, unlike the other alarm columns here.
                LoopUnitDGVRecord.BoolRecord quietRecord = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.QuietAlarm, false, true, false);
                // The algorithm column shows the two-unit dependent time channel; this unit has no
                // algorithm of its own.
                LoopUnitDGVRecord.EBLObjectRecord algRecord = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.TwoUnitDependentTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord algTimeRecord = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord algTResetRecord = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.DisableTimeChannel, true, false, false);
                LoopUnitDGVRecord.StringRecord textRecord = new LoopUnitDGVRecord.StringRecord(AlarmPoint.FreeText, true, false, false);
                // A heat detector has no regular or alternative algorithm, so these three columns
                // hold null.
                LoopUnitDGVRecord.EBLObjectRecord rAlgRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord rAlgTimeRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord rAlgTResetRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                // The time channel records are passed in reset, time, algorithm order, the reverse
                // of their declaration.
                R = new LoopUnitDGVRecord(this, 0, addressRecord, nameRecord, zoneRecord, alarmGroupNoRecord, delayedRecord, quietRecord, algTResetRecord, algTimeRecord, algRecord, textRecord, rAlgRecord, rAlgTimeRecord, rAlgTResetRecord);
                R.RecordData.HausAlarm = hausRecord;
            }
            return new LoopUnitDGVRecord[] { R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // fDependent is passed as false; the grid values for quiet, house alarm and delayed
            // are written into the new alarm point afterwards by the initializer.
            return new AHD2340_2341(Rec.Name, Rec.Id, Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, Rec.DisableTC, false, Rec.DependentTC, Rec.Text)
            {
                AlarmPoint =
                {
                    QuietAlarm = Rec.Quiet,
                    HausAlarm = Rec.HausAlarm,
                    Delayed = Rec.Delayed
                },
                R = R
            };
        }

        /// <summary>
        /// Get the addressed used by this loop unit. The adress equals the loop address + 128.
        /// </summary>
        /// <returns></returns>
        protected override uint[] GetAdresses()
        {
            // For example, loop address 5 gives unit address 133. A uint Id near its maximum wraps
            // around without an error.
            return new uint[] { this._Id + 128 };
        }
        /// <summary>
        /// Return true, since this loop unit type is limited active
        /// </summary>
        public override bool IsLimitedActive
        {
            get
            {
                return true;
            }
        }
        private LoopUnitDGVRecord R;
    }
}
