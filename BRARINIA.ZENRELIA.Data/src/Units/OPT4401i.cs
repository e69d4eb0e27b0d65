/*
 * Models a smoke detector loop unit that also isolates short circuits and holds one alarm point
 * and one set of advanced algorithm settings. Both constructors create the alarm point with
 * Techsubzone as its alarm source and start the algorithm data with learning mode off.
 * GetDGVRecords turns the alarm point and algorithm settings into one cached grid record, and
 * CloneFromLoopUnitDGVRecord goes the other way, building a new unit from an edited record.
 * ClearDGVRecords must run before the record shows later changes to the unit.
 */
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using System.Xml.Schema;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class OPT4401i : LoopUnit, IShortCircuitIsolator
    {
        /// <summary>
        /// The single alarm point returned by GetAlarmPoints and read by GetDGVRecords; both
        /// constructors assign it.
        /// </summary>
        public AlarmPoint AlarmPoint;

        /// <summary>
        /// Holds the regular and alternative algorithms, the alternative's time channel and the
        /// learning flag; the grid record reads these, and cloning rebuilds them.
        /// </summary>
        public AdvancedAlgorithmData AlgorithmData;

        private LoopUnitDGVRecord R;

        /// <summary>
        /// Leaves zone, address and text to CreateAlarmPoint's defaults and the algorithms to those
        /// of AdvancedAlgorithmData; it sets only the alarm source and learning mode.
        /// </summary>
        public OPT4401i()
            : base("", 0, null, 112, 0.325d, 1.325d)
        {
            AlarmPoint = CreateAlarmPoint();

            AlarmPoint.AlarmSource = BRARINIA.ZENRELIA.Types.eAlarmSource.Techsubzone;
            AlgorithmData = new AdvancedAlgorithmData();
            AlgorithmData.LearningMode = false;
        }

        /// <summary>
        /// Passes the location and time-channel arguments to CreateAlarmPoint with a fixed false
        /// argument and the Techsubzone source. It then makes this unit the alarm point's parent
        /// and fills the algorithm data; learning mode always starts off.
        /// </summary>
        public OPT4401i(string theName,
                        uint theId,
                        EBLObject theParent,
                        uint Zone,
                        uint Address,
                        EBLObject AlertAnnunciationTimeChannel,
                        EBLObject DisableTimeChannel,
                        bool fDependent,
                        EBLObject DependentTimeChannel,
                        string theFreeText,
                        Algorithm theRegularAlgorithm,
                        Algorithm theAlternativeAlgorithm,
                        EBLObject theAlternativeAlgorithmTimeChannel)
           : base(theName, theId, theParent, 112, 0.325d, 1.325d)
        {
            AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, false, BRARINIA.ZENRELIA.Types.eAlarmSource.Techsubzone, theFreeText);
            AlarmPoint.Parent = this;
            AlgorithmData = new AdvancedAlgorithmData();
            AlgorithmData.RegularAlgorithm = theRegularAlgorithm;
            AlgorithmData.AlternativeAlgorithm = theAlternativeAlgorithm;
            AlgorithmData.AlternativeAlgorithmTimeChannel = theAlternativeAlgorithmTimeChannel;
            AlgorithmData.LearningMode = false;
        }

        /// <summary>
        /// Wraps the current field in a new one-element array, so callers get the same AlarmPoint
        /// object that the unit holds.
        /// </summary>
        public override AlarmPoint[] GetAlarmPoints()
        {
            return new AlarmPoint[] { AlarmPoint };
        }

        public override AlgorithmData[] GetAlgorithmData()
        {
            return new AlgorithmData[] { AlgorithmData };
        }

        public override bool IsSmokeDetectorType
        {
            get { return true; }
        }

        public override int TreeViewImageListIndex
        {
            get { return (int)TreeViewImageListOPT4401i.Unit; }
        }

        public uint SequenceNumber { get; set; }

        public override void ClearDGVRecords()
        {
            R = null;
        }

        /// <summary>
        /// Built once and cached in R; most cells take their values from AlarmPoint and
        /// AlgorithmData at the moment of building. The three algorithm cells pass LearningMode as
        /// their third argument, so their setting follows the learning flag. The serial-number cell
        /// passes true in that position either way. The call returns exactly one record.
        /// </summary>
        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (R == null)
            {
                LoopUnitDGVRecord.UIntRecord ZoneRec             = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false);
                LoopUnitDGVRecord.StringRecord NameRec           = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord AdrRec              = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Zone, true, false, false);
                LoopUnitDGVRecord.UIntRecord RulesRec            = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Address, true, false, false);
                LoopUnitDGVRecord.BoolRecord DelayRec            = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.Delayed, true, false, false);
                LoopUnitDGVRecord.BoolRecord HausRec             = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.HausAlarm, true, false, false);
                LoopUnitDGVRecord.BoolRecord QuietRec            = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.QuietAlarm, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord DisableTCRec   = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.TwoUnitDependentTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord AlertTCRec     = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord DependantTCRec = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.DisableTimeChannel, true, false, false);
                LoopUnitDGVRecord.StringRecord TextRec           = new LoopUnitDGVRecord.StringRecord(AlarmPoint.FreeText, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord AlgRec         = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.RegularAlgorithm, true, AlgorithmData.LearningMode, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlgRec      = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.AlternativeAlgorithm, true, AlgorithmData.LearningMode, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlgTimeCRec = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.AlternativeAlgorithmTimeChannel, true, AlgorithmData.LearningMode, false);
                LoopUnitDGVRecord.BoolRecord LearningCRec        = new LoopUnitDGVRecord.BoolRecord(AlgorithmData.LearningMode, true, false, false);
                LoopUnitDGVRecord.StringRecord SNRec             = new LoopUnitDGVRecord.StringRecord(SerialNumber.ToString(), true, true, false);
                LoopUnitDGVRecord.UIntRecord SCIRec              = new LoopUnitDGVRecord.UIntRecord(SequenceNumber, true, false, false);

                R = new LoopUnitDGVRecord(this, 0, ZoneRec, NameRec, AdrRec, RulesRec, DelayRec, QuietRec,
                                          DependantTCRec, AlertTCRec, DisableTCRec, TextRec, AlgRec, AltAlgRec,
                                          AltAlgTimeCRec, LearningCRec, SNRec);
                // As in MIO4461, the sequence-number and HausAlarm cells are attached to
                // RecordData after the main constructor.
                R.RecordData.SCINo = SCIRec;
                R.RecordData.HausAlarm = HausRec;
            }
            return new LoopUnitDGVRecord[] { R };
        }

        /// <summary>
        /// Builds a new detector from the edited record with the dependent flag fixed at false. It
        /// then copies the values the constructor does not take: the quiet, HausAlarm and delayed
        /// flags, learning mode, and the serial and sequence numbers. Rec.Alg and Rec.AltAlg are
        /// cast directly to Algorithm, so a null passes, but an object of another type throws
        /// InvalidCastException.
        /// </summary>
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            OPT4401i AlarmUnit = new OPT4401i(Rec.Name,
                                              Rec.Id,
                                              Parent,
                                              Rec.Zone,
                                              Rec.Address,
                                              Rec.AlertAnnunciationTC,
                                              Rec.DisableTC,
                                              false,
                                              Rec.DependentTC,
                                              Rec.Text,
                                              (Algorithm)Rec.Alg,
                                              (Algorithm)Rec.AltAlg,
                                              Rec.AltAlgTC);

            AlarmUnit.AlarmPoint.QuietAlarm  = Rec.Quiet;
            AlarmUnit.AlarmPoint.HausAlarm   = Rec.HausAlarm;
            AlarmUnit.AlarmPoint.Delayed     = Rec.Delayed;
            AlarmUnit.AlarmPoint.HausAlarm   = Rec.HausAlarm;
            AlarmUnit.AlgorithmData.LearningMode = Rec.Learning;
            AlarmUnit.SerialNumber.FromString(Rec.SerialNumber);
            AlarmUnit.SequenceNumber = Rec.SCINo;

            // The record's three algorithm cells become read-only when it says learning mode is on
            // and are unlocked when it is off. This matches the LearningMode argument
            // GetDGVRecords gives those cells; this unit's cached record then goes to the clone.
            Rec.RecordData.Alg.ReadOnly = Rec.Learning;
            Rec.RecordData.AltAlg.ReadOnly = Rec.Learning;
            Rec.RecordData.AltAlgTC.ReadOnly = Rec.Learning;
            AlarmUnit.R = this.R;
            return AlarmUnit;
        }


        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateOPT4401iPropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetSensorLoopUnitWithLEDContextMenu(this);
        }

        /// <summary>
        /// Always true for this detector, whereas MIO4461 derives it from input 0.
        /// </summary>
        public override bool IsLimitedActive
        {
            get 
            { 
                return true; 
            }
        }

        public override bool HasInstallDateSensorInformation
        {
            get
            {
                return true;
            }
        }


    }
}
