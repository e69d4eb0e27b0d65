/*
 * Models a detector on a loop that owns exactly one alarm point and one set of advanced algorithm
 * data, each reported as a one-element array. The full constructor passes zone, address, time
 * channels, free text and both algorithms into those two objects; the parameterless one leaves
 * them to the CreateAlarmPoint defaults. GetDGVRecords fills a cached row from the two objects.
 * CloneFromLoopUnitDGVRecord rebuilds a new unit from an edited row, with learning mode deciding
 * whether the algorithm columns are read-only.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
    public class OPT5401i : LoopUnit, IShortCircuitIsolator
    {
        public AlarmPoint AlarmPoint;
        public AdvancedAlgorithmData AlgorithmData;

        LoopUnitDGVRecord R;

        /// <summary>
        /// Both constructors set the alarm source to eAdvancedV2 and switch learning mode off. Only
        /// the full constructor sets the alarm point's Parent explicitly and assigns the
        /// algorithms.
        /// </summary>
        public OPT5401i()
          : base("", 0, null, 121, 0.325, 1.325)
        {
            AlarmPoint = CreateAlarmPoint();
            AlarmPoint.AlarmSource = BRARINIA.ZENRELIA.Types.eAlarmSource.eAdvancedV2;
            AlgorithmData = new AdvancedAlgorithmData();
            AlgorithmData.LearningMode = false;
        }

        public OPT5401i(string theName, uint theId, EBLObject theParent,
          uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel,
          bool fDependent, EBLObject DependentTimeChannel, string theFreeText,
          Algorithm theRegularAlgorithm, Algorithm theAlternativeAlgorithm, EBLObject theAlternativeAlgorithmTimeChannel
          )
          : base(theName, theId, theParent, 121, 0.325, 1.325)
        {
            // fDependent is forwarded as given, while the boolean after DependentTimeChannel is
            // always false.
            AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel,
              DisableTimeChannel, fDependent, DependentTimeChannel, false, BRARINIA.ZENRELIA.Types.eAlarmSource.eAdvancedV2, theFreeText);
            AlarmPoint.Parent = this;
            AlgorithmData = new AdvancedAlgorithmData();
            AlgorithmData.RegularAlgorithm = theRegularAlgorithm;
            AlgorithmData.AlternativeAlgorithm = theAlternativeAlgorithm;
            AlgorithmData.AlternativeAlgorithmTimeChannel = theAlternativeAlgorithmTimeChannel;
            AlgorithmData.LearningMode = false;
        }

        public override AlarmPoint[] GetAlarmPoints()
        {
            return new AlarmPoint[1] { AlarmPoint };
        }

        public override AlgorithmData[] GetAlgorithmData()
        {
            return new AlgorithmData[1] { AlgorithmData };
        }

        public override bool IsSmokeDetectorType
        {
            get { return true; }
        }

        public override int TreeViewImageListIndex
        {
            get { return 3; }
        }

        public uint SequenceNumber { get; set; }

        public override void ClearDGVRecords()
        {
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // Every column reads live values from AlarmPoint and AlgorithmData, but only when the
            // row is first built. The row then stays unchanged until ClearDGVRecords.
            if (R == null)
            {
                LoopUnitDGVRecord.UIntRecord IdRec = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false); // Id may never be changed from the DGV.
                LoopUnitDGVRecord.StringRecord NameRec = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord ZoneRec = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Zone, true, false, false);
                LoopUnitDGVRecord.UIntRecord AddressRec = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Address, true, false, false);
                LoopUnitDGVRecord.BoolRecord DelayedRec = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.Delayed, true, false, false);
                LoopUnitDGVRecord.BoolRecord HausAlarmRec = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.HausAlarm, true, false, false);
                LoopUnitDGVRecord.BoolRecord QuietRec = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.QuietAlarm, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord DependentTCRec = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.TwoUnitDependentTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord DisableTCRec = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.DisableTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord AlertAnnunciationTCRec = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
                LoopUnitDGVRecord.StringRecord TextRec = new LoopUnitDGVRecord.StringRecord(AlarmPoint.FreeText, true, false, false);
                // The third flag of the three algorithm records follows LearningMode.
                // CloneFromLoopUnitDGVRecord later sets the ReadOnly of these same columns to the
                // row's learning value.
                LoopUnitDGVRecord.EBLObjectRecord AlgRec = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.RegularAlgorithm, true, AlgorithmData.LearningMode, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlgRec = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.AlternativeAlgorithm, true, AlgorithmData.LearningMode, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlgTCRec = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.AlternativeAlgorithmTimeChannel, true, AlgorithmData.LearningMode, false);
                LoopUnitDGVRecord.BoolRecord LearningRec = new LoopUnitDGVRecord.BoolRecord(AlgorithmData.LearningMode, true, false, false);
                LoopUnitDGVRecord.StringRecord SerialNumberRec = new LoopUnitDGVRecord.StringRecord(SerialNumber.ToString(), true, true, false);
                LoopUnitDGVRecord.UIntRecord SCINoRec = new LoopUnitDGVRecord.UIntRecord(SequenceNumber, true, false, false);

                R = new LoopUnitDGVRecord(this, 0, IdRec, NameRec, ZoneRec, AddressRec, DelayedRec, QuietRec,
                  DisableTCRec, AlertAnnunciationTCRec, DependentTCRec,
                  TextRec, AlgRec, AltAlgRec, AltAlgTCRec, LearningRec, SerialNumberRec);

                // SCINo and HausAlarm are not constructor arguments, so they go onto RecordData
                // after construction.
                R.RecordData.SCINo = SCINoRec;
                R.RecordData.HausAlarm = HausAlarmRec;
            }
            return new LoopUnitDGVRecord[1] { R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The dependent flag is passed as false whatever the row holds. The casts to Algorithm
            // throw InvalidCastException if an algorithm column holds an object of another type;
            // null passes through.
            OPT5401i U = new OPT5401i(Rec.Name, Rec.Id, Parent, Rec.Zone, Rec.Address,
              Rec.AlertAnnunciationTC, Rec.DisableTC, false, Rec.DependentTC, Rec.Text, (Algorithm)Rec.Alg, (Algorithm)Rec.AltAlg, Rec.AltAlgTC);

            // Quiet, HausAlarm and Delayed are copied after construction because the full
            // constructor takes no parameters for them.
            U.AlarmPoint.QuietAlarm = Rec.Quiet;
            U.AlarmPoint.HausAlarm = Rec.HausAlarm;
            U.AlarmPoint.Delayed = Rec.Delayed;
            U.AlarmPoint.HausAlarm = Rec.HausAlarm;

            // Learning mode from the row overrides the false set by the constructor.
            U.AlgorithmData.LearningMode = Rec.Learning;
            U.SerialNumber.FromString(Rec.SerialNumber);
            U.SequenceNumber = Rec.SCINo;

            // With Rec.Learning true, all three algorithm columns of the row become read-only;
            // with false they become editable again.
            Rec.RecordData.Alg.ReadOnly = Rec.Learning;
            Rec.RecordData.AltAlg.ReadOnly = Rec.Learning;
            Rec.RecordData.AltAlgTC.ReadOnly = Rec.Learning;

            // The clone caches the record passed in as its row.
            U.R = Rec;
            return U;
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateOPT5401iPropertyForm(Document, this, Parameters).ShowDialog();
        }
        public override System.Windows.Forms.ContextMenuStrip GetContextMenuStrip(BRARINIA.ZENRELIA.UIToDataBridge.IEBLMenuFactory F)
        {
            return F.GetSensorLoopUnitWithLEDContextMenu(this);
        }

        /// <summary>
        /// Fixed true for every instance of this type, like IsSmokeDetectorType.
        /// </summary>
        public override bool IsLimitedActive { get { return true; } }

        public override bool HasInstallDateSensorInformation { get { return true; } }

    }

}
