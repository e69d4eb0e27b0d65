/*
 * Optical smoke detector holding one AlarmPoint with source Optical and one AlgorithmData with
 * regular and alternative algorithms. Unlike the other units, its grid row fills every cell from
 * these two objects, including delay, quiet, time channels and algorithms. A clone is rebuilt from
 * a grid record, casting its algorithm cells back to Algorithm. It also supplies a context menu
 * from the menu factory.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;
namespace BRARINIA.ZENRELIA.Data.Units
{
    public class OPT4301 : LoopUnit
    {
        public AlarmPoint AlarmPoint;
        /// <summary>
        /// Holds the regular algorithm, the alternative algorithm and the time channel that selects
        /// the alternative one.
        /// </summary>
        public AlgorithmData AlgorithmData;

        public OPT4301()
            : base(string.Empty, 0U, null, 2U, 0.3, 2.3)
        {
            // The parameterless constructor leaves AlgorithmData empty and sets the source after
            // creating the alarm point.
            AlarmPoint = CreateAlarmPoint();
            AlarmPoint.AlarmSource = eAlarmSource.Optical;
            AlgorithmData = new AlgorithmData();
        }

        public OPT4301(string theName, uint theId, EBLObject theParent, uint Zone, uint Address,
            EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText,
            Algorithm theRegularAlgorithm, Algorithm theAlternativeAlgorithm, EBLObject theAlternativeAlgorithmTimeChannel)
            : base(theName, theId, theParent, 2U, 0.3, 2.3)
        {
            // This overload takes the alarm source directly. The Parent assignment that follows
            // ties the alarm point to this detector explicitly.
            AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, false, eAlarmSource.Optical, theFreeText);
            AlarmPoint.Parent = this;
            AlgorithmData = new AlgorithmData()
            {
                RegularAlgorithm = theRegularAlgorithm,
                AlternativeAlgorithm = theAlternativeAlgorithm,
                AlternativeAlgorithmTimeChannel = theAlternativeAlgorithmTimeChannel
            };
        }
        /// <summary>
        /// Each call wraps the same objects in a new one-element array.
        /// </summary>
        public override AlarmPoint[] GetAlarmPoints() { return new AlarmPoint[1] { AlarmPoint }; }
        public override AlgorithmData[] GetAlgorithmData() { return new AlgorithmData[1] { AlgorithmData }; }

        public override bool IsSmokeDetectorType { get { return true; } }

        public override int TreeViewImageListIndex => (int)eImageIndex.OPT;
        /// <summary>
        /// Discards the cached row so the next GetDGVRecords rebuilds it from current values.
        /// </summary>
        public override void ClearDGVRecords()
        {
            R = null;
        }

        LoopUnitDGVRecord R;

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (R == null)
            {
                var cellId = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false);
                var cellName = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                // Every cell here uses the flags true, false, false, and all of them read live
                // fields of AlarmPoint or AlgorithmData at build time.
                var cellZone = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Zone, true, false, false);
                var cellAddress = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Address, true, false, false);
                var cellDelay = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.Delayed, true, false, false);
                var cellHausAlarm = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.HausAlarm, true, false, false);
                var cellQuiet = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.QuietAlarm, true, false, false);
                var cellDependentTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.TwoUnitDependentTimeChannel, true, false, false);
                var cellAlertAnnunciationTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
                var cellDisableTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.DisableTimeChannel, true, false, false);
                var cellText = new LoopUnitDGVRecord.StringRecord(AlarmPoint.FreeText, true, false, false);
                var cellAlg = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.RegularAlgorithm, true, false, false);
                var cellAltAlg = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.AlternativeAlgorithm, true, false, false);
                var cellAltAlgTC = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.AlternativeAlgorithmTimeChannel, true, false, false);


                R = new LoopUnitDGVRecord(this, 0, cellId, cellName, cellZone, cellAddress, cellDelay, cellQuiet, cellDisableTimeChannel, cellAlertAnnunciationTimeChannel, cellDependentTimeChannel, cellText, cellAlg, cellAltAlg, cellAltAlgTC)
                {
                    RecordData = { HausAlarm = cellHausAlarm }
                };
            }
            return new LoopUnitDGVRecord[1] { R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // Rec.Alg and Rec.AltAlg are cast to Algorithm, so a null passes through but a
            // non-Algorithm value throws InvalidCastException. The dependency flag is passed as
            // false. Quiet, HausAlarm and Delayed are then set on the new alarm point through the
            // nested initializer.
            return new OPT4301(Rec.Name, Rec.Id, Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, Rec.DisableTC, false, Rec.DependentTC, Rec.Text, (Algorithm)Rec.Alg, (Algorithm)Rec.AltAlg, Rec.AltAlgTC)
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
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateOPT4301PropertyForm(Document, this, Parameters).ShowDialog();
        }

        /// <summary>
        /// The context menu comes from the factory's sensor-with-LED menu, built for this instance.
        /// </summary>
        public override System.Windows.Forms.ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetSensorLoopUnitWithLEDContextMenu(this);
        }

        public override bool IsLimitedActive { get { return true; } }
    }
}
