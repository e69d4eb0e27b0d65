/*
 * Models one loop detector that owns a single alarm point and one set of advanced algorithm data,
 * along with a smoke detector disable time channel, a heat-only flag and a sequence number.
 * GetDGVRecords builds one grid record from these values on first use and caches it in DGVRecord
 * until ClearDGVRecords drops it. UpdateDGVRecords copies only the sequence number into an
 * existing cached record. CloneFromLoopUnitDGVRecord works the other way: it builds a new unit
 * from an edited record and hands the same cached record to that unit.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
    using System.Windows.Forms;
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.UIToDataBridge;

    public class AMD4400i : LoopUnit, IShortCircuitIsolator
    {
        public AlarmPoint AlarmPoint;
        public AdvancedAlgorithmData AlgorithmData;
        public EBLObject SmokeDetectorDisableTimeChannel;
        public bool OnlyHeatDetection;
        private LoopUnitDGVRecord DGVRecord;

        /// <summary>
        /// The fields left unset here stay at their defaults: SmokeDetectorDisableTimeChannel stays
        /// null, and the algorithms and their time channel are never assigned.
        /// </summary>
        public AMD4400i() : base("", 0, null, 0x60, 0.325, 1.325)
        {
            this.AlarmPoint = this.CreateAlarmPoint();
            this.AlarmPoint.AlarmSource = eAlarmSource.AlarmSourceLoop;
            this.AlgorithmData = new AdvancedAlgorithmData();
            // Both constructors start with learning mode off. GetDGVRecords passes this flag as
            // the third argument of the three algorithm-related records.
            this.AlgorithmData.LearningMode = false;
        }

        public AMD4400i(string theName, uint theId, EBLObject theParent, uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText, Algorithm theRegularAlgorithm, Algorithm theAlternativeAlgorithm, EBLObject theAlternativeAlgorithmTimeChannel, EBLObject theSmokeDetectorDisableTimeChannel) : base(theName, theId, theParent, 0x60, 0.325, 1.325)
        {
            // The dependent argument is fDependent, but the flag after DependentTimeChannel is
            // always false. Parent is set afterwards, so the alarm point refers back to this unit.
            this.AlarmPoint = this.CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, false, eAlarmSource.AlarmSourceLoop, theFreeText);
            this.AlarmPoint.Parent = this;
            this.AlgorithmData = new AdvancedAlgorithmData();
            this.AlgorithmData.RegularAlgorithm = theRegularAlgorithm;
            this.AlgorithmData.AlternativeAlgorithm = theAlternativeAlgorithm;
            this.AlgorithmData.AlternativeAlgorithmTimeChannel = theAlternativeAlgorithmTimeChannel;
            this.AlgorithmData.LearningMode = false;
            this.SmokeDetectorDisableTimeChannel = theSmokeDetectorDisableTimeChannel;
        }

        /// <summary>
        /// Each call returns a new one-element array, so replacing an array element does not change
        /// the AlarmPoint field.
        /// </summary>
        public override AlarmPoint[] GetAlarmPoints()
        {
            return new AlarmPoint[] { this.AlarmPoint };
        }

        public override AlgorithmData[] GetAlgorithmData()
        {
            return new AlgorithmData[] { this.AlgorithmData };
        }

        public override bool EBLEquals(EBLObject obj)
        {
            // If obj is not an AMD4400i, the cast yields null and the method returns false without
            // reaching base.EBLEquals.
            AMD4400i ied = obj as AMD4400i;
            // A null SmokeDetectorDisableTimeChannel on this side equals only a null on the other
            // side; a null on the other side is passed to its EBLEquals.
            return ((ied != null) && (((this.SmokeDetectorDisableTimeChannel == null ? ied.SmokeDetectorDisableTimeChannel == null : this.SmokeDetectorDisableTimeChannel.EBLEquals(ied.SmokeDetectorDisableTimeChannel)) && (this.SequenceNumber == ied.SequenceNumber)) && base.EBLEquals(obj)));
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // The record reflects the field values at the time it was built. Later changes to the
            // alarm point or algorithm data show up only after ClearDGVRecords; the one exception
            // is the sequence number, which UpdateDGVRecords refreshes.
            if (this.DGVRecord == null)
            {
                LoopUnitDGVRecord.UIntRecord id = new LoopUnitDGVRecord.UIntRecord(base.Id, true, false, false);
                LoopUnitDGVRecord.StringRecord name = new LoopUnitDGVRecord.StringRecord(base.Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord zone = new LoopUnitDGVRecord.UIntRecord(this.AlarmPoint.Zone, true, false, false);
                LoopUnitDGVRecord.UIntRecord address = new LoopUnitDGVRecord.UIntRecord(this.AlarmPoint.Address, true, false, false);
                LoopUnitDGVRecord.BoolRecord delayed = new LoopUnitDGVRecord.BoolRecord(this.AlarmPoint.Delayed, true, false, false);
                // The hausAlarm record is not a constructor argument; it is attached to RecordData
                // after the record is built.
                LoopUnitDGVRecord.BoolRecord hausAlarm = new LoopUnitDGVRecord.BoolRecord(this.AlarmPoint.HausAlarm, true, false, false);
                LoopUnitDGVRecord.BoolRecord quiet = new LoopUnitDGVRecord.BoolRecord(this.AlarmPoint.QuietAlarm, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord dependentTC = new LoopUnitDGVRecord.EBLObjectRecord(this.AlarmPoint.TwoUnitDependentTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord alertAnnunciationTC = new LoopUnitDGVRecord.EBLObjectRecord(this.AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord disableTC = new LoopUnitDGVRecord.EBLObjectRecord(this.AlarmPoint.DisableTimeChannel, true, false, false);
                LoopUnitDGVRecord.StringRecord text = new LoopUnitDGVRecord.StringRecord(this.AlarmPoint.FreeText, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord alg = new LoopUnitDGVRecord.EBLObjectRecord(this.AlgorithmData.RegularAlgorithm, true, this.AlgorithmData.LearningMode, false);
                LoopUnitDGVRecord.EBLObjectRecord altAlg = new LoopUnitDGVRecord.EBLObjectRecord(this.AlgorithmData.AlternativeAlgorithm, true, this.AlgorithmData.LearningMode, false);
                LoopUnitDGVRecord.EBLObjectRecord altAlgTC = new LoopUnitDGVRecord.EBLObjectRecord(this.AlgorithmData.AlternativeAlgorithmTimeChannel, true, this.AlgorithmData.LearningMode, false);
                LoopUnitDGVRecord.EBLObjectRecord sDDisableTC = new LoopUnitDGVRecord.EBLObjectRecord(this.SmokeDetectorDisableTimeChannel, true, false, false);
                // Here OnlyHeatDetection is the third argument. The algorithm records use
                // LearningMode in that position, and the other records use false.
                LoopUnitDGVRecord.BoolRecord learning = new LoopUnitDGVRecord.BoolRecord(this.AlgorithmData.LearningMode, true, this.OnlyHeatDetection, false);
                LoopUnitDGVRecord.UIntRecord sCINo = new LoopUnitDGVRecord.UIntRecord(this.SequenceNumber, true, false, false);
                // The serial number is stored as text. CloneFromLoopUnitDGVRecord reads it back
                // with SerialNumber.FromString.
                LoopUnitDGVRecord.StringRecord serialNumber = new LoopUnitDGVRecord.StringRecord(this.SerialNumber.ToString(), true, true, false);
                // Argument order matters and differs from the order of the locals above: delayed
                // and quiet come before the disable, alert annunciation and dependent time
                // channels.
                this.DGVRecord = new LoopUnitDGVRecord(this, 0, id, name, zone, address, delayed, quiet, disableTC, alertAnnunciationTC, dependentTC, text, alg, altAlg, altAlgTC, sDDisableTC, learning, sCINo, serialNumber);
                this.DGVRecord.OnlyHeatDetection = this.OnlyHeatDetection;
                this.DGVRecord.RecordData.HausAlarm = hausAlarm;
            }
            return new LoopUnitDGVRecord[] { this.DGVRecord };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // Parent comes from this unit, not from the record, and the dependent flag is always
            // passed as false. The sequence number is taken from the record's SCINo.
            AMD4400i mi = new AMD4400i(Rec.Name, Rec.Id, base.Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, Rec.DisableTC, false, Rec.DependentTC, Rec.Text, (Algorithm) Rec.Alg, (Algorithm) Rec.AltAlg, Rec.AltAlgTC, Rec.SDDisableTC) { SequenceNumber = Rec.SCINo };
            mi.AlarmPoint.QuietAlarm = Rec.Quiet;
            mi.AlarmPoint.HausAlarm = Rec.HausAlarm;
            mi.AlarmPoint.Delayed = Rec.Delayed;
            mi.AlgorithmData.LearningMode = Rec.Learning;
            mi.OnlyHeatDetection = Rec.OnlyHeatDetection;
            mi.SerialNumber.FromString(Rec.SerialNumber);
            // The clone and this unit share the same cached record object, so a rebuild through
            // ClearDGVRecords on either unit does not affect the other.
            mi.DGVRecord = this.DGVRecord;
            return mi;
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateAMD4400iPropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetSensorLoopUnitWithLEDContextMenu(this);
        }

        public override bool HasInstallDateSensorInformation
        {
            get
            {
                return true;
            }
        }

        public override bool IsHeatDetectorType
        {
            get
            {
                return true;
            }
        }

        public override bool IsLimitedActive
        {
            get
            {
                return true;
            }
        }

        public override bool IsSmokeDetectorType
        {
            get
            {
                // Turning on OnlyHeatDetection makes this false, while IsHeatDetectorType stays
                // true either way.
                return !this.OnlyHeatDetection;
            }
        }

        public uint SequenceNumber { get; set; }

        public override int TreeViewImageListIndex
        {
            get
            {
                return 20;
            }
        }

        /// <summary>
        /// The base records are cleared first, then the cache is dropped, so the next GetDGVRecords
        /// call rebuilds the record from the current fields.
        /// </summary>
        public override void ClearDGVRecords()
        {
            base.ClearDGVRecords();
            this.DGVRecord = null;
        }

        /// <summary>
        /// This does nothing when no record is cached. Otherwise only SCINo is refreshed, and all
        /// other cells keep their built values.
        /// </summary>
        public override void UpdateDGVRecords()
        {
            if (this.DGVRecord != null)
            {
                this.DGVRecord.SCINo = this.SequenceNumber;
            }
        }
    }
}
