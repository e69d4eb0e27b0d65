using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// This class represents the ADB2330 loop unit.
    /// </summary>
    public class ADB2330 : LoopUnit
    {
        /// <summary>
        /// The alarm point of this loop unit.
        /// </summary>
        public AlarmPoint AlarmPoint;

        /// <summary>
        /// Constructor. Its default values are set.
        /// </summary> 
        public ADB2330() : base("", 0, null, 80, 1.7, 3.9)
        {
            AlarmPoint = CreateAlarmPoint();
            AlarmPoint.AlarmSource = eAlarmSource.eAS_FireAlarmBox;
            // The external line is on by default, which selects the higher consumption values.
            _UseExternalLine = true;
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
        public ADB2330(string theName, uint theId, EBLObject theParent, uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel,
            EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText)
            : base(theName, theId, theParent, 80, 1.7, 3.9)
        {
            AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel,
                fDependent, DependentTimeChannel, false, eAlarmSource.eAS_FireAlarmBox, theFreeText);
            _UseExternalLine = true;

        }

        public bool UseExternalLine
        {
            get { return _UseExternalLine; }
            set { _UseExternalLine = value; }
        }

        /// <summary>
        /// Get the active consumption, depending on whether the external line is used.
        /// </summary>
        public override double ActiveConsumption
        {
            get
            {
                // The active consumption comes from the 2330 constants, not from the values passed
                // to the base constructor.
                if (_UseExternalLine)
                {
                    return AlternativeActiveConcumption2330;
                }
                else
                {
                    return ActiveConcumption2330;
                }
            }
        }
        public override double QuiescentConsumption
        {
            get
            {
                // For example, with the external line the quiescent draw is 3.5 rather than 1.7,
                // so the 1.7 given to the base constructor holds only when the line is off.
                if (_UseExternalLine)
                {
                    return 3.5;
                }
                else
                {
                    return 1.7;
                }
            }
        }

        /// <summary>
        /// Return true, since this loop unit type is limited active.
        /// </summary>
        public override bool IsLimitedActive
        {
            get
            {
                return true;
            }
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
        /// Return false, since this loop type is not a heat dectetor type.
        /// </summary>
        public override bool IsHeatDetectorType
        {
            get
            {
                return false;
            }
        }

        public override int TreeViewImageListIndex
        {
            get { return 37; }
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
            F.CreateADB2330PropertyForm(Document, this, Parameters).ShowDialog();
        }
        public override void ClearDGVRecords()
        {
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // The row is cached until ClearDGVRecords drops it, so later changes show only after that.
            if (R == null)
            {
                LoopUnitDGVRecord.UIntRecord addressRecord = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false);
                LoopUnitDGVRecord.StringRecord nameRecord = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord zoneRecord = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Zone, true, false, false);
                LoopUnitDGVRecord.UIntRecord alarmGroupNoRecord = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Address, true, false, false);
                LoopUnitDGVRecord.BoolRecord delayedRecord = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.Delayed, true, false, false);
                LoopUnitDGVRecord.BoolRecord hausRecord = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.HausAlarm, true, false, false);
                // Quiet alarm is passed with the second flag false and the third true, unlike the
                // other alarm columns here.
                LoopUnitDGVRecord.BoolRecord quietRecord = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.QuietAlarm, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord algRecord = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.TwoUnitDependentTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord algTimeRecord = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord algTResetRecord = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.DisableTimeChannel, true, false, false);
                LoopUnitDGVRecord.StringRecord textRecord = new LoopUnitDGVRecord.StringRecord(AlarmPoint.FreeText, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord rAlgRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord rAlgTimeRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord rAlgTResetRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                R = new LoopUnitDGVRecord(this, 0, addressRecord, nameRecord, zoneRecord, alarmGroupNoRecord, delayedRecord, quietRecord, algTResetRecord, algTimeRecord, algRecord, textRecord, rAlgRecord, rAlgTimeRecord, rAlgTResetRecord);
                R.RecordData.HausAlarm = hausRecord;
            }
            return new LoopUnitDGVRecord[] { R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The external line setting is not a grid column, so it is copied from this unit
            // instead of read from Rec.
            return new ADB2330(Rec.Name, Rec.Id, Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, Rec.DisableTC, false, Rec.DependentTC, Rec.Text)
            {
                AlarmPoint =
                {
                    QuietAlarm = Rec.Quiet,
                    Delayed = Rec.Delayed,
                    HausAlarm = Rec.HausAlarm
                },
                R = R,
                _UseExternalLine = _UseExternalLine
            };
        }

        /// <summary>
        /// Get the addressed used by this loop unit. The adress equals the loop address + 128.
        /// </summary>
        /// <returns></returns>
        protected override uint[] GetAdresses()
        {
            // For example, loop address 12 gives unit address 140; a uint Id near its maximum
            // wraps around.
            return new uint[] { this._Id + 128 };
        }

        /// <summary>
        /// Whether the external line is used.
        /// </summary>
        private bool _UseExternalLine;

        private LoopUnitDGVRecord R;
    }
}
