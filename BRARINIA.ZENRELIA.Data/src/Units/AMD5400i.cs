/*
 * Models a loop detector that carries one alarm point, one set of algorithm data, a smoke-detector
 * disable time channel, a sequence number and a detection mode. The constructors build the alarm
 * point and the algorithm data. The parameterised one also wires in the caller's time channels and
 * sets the mode to SmokeHeatDetection. GetDGVRecords builds one grid record from these fields and
 * caches it in DGVRecord. UpdateDGVRecords pushes the current SequenceNumber into that cached
 * record, and ClearDGVRecords drops it so that the next call rebuilds it.
 * CloneFromLoopUnitDGVRecord goes the other way: it builds a new detector from the edited record's
 * values, and EBLEquals adds the detector's own fields to the base comparison.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Common;
using IProtocol = BRARINIA.ZENRELIA.Protocol.IProtocol;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// this class represents an automatic fire detector with multi-sensor (up to 7 redundant sub-sensors) technology.
    /// </summary>
    public partial class AMD5400i : LoopUnit, IShortCircuitIsolator
    {
        #region Fields

        /// <summary>
        /// The single alarm point returned by GetAlarmPoints. The zone, address, flags, time
        /// channels and free text in the grid record are all read from it.
        /// </summary>
        public AlarmPoint AlarmPoint;   // AutomaticFireDetector spezial

        /// <summary>
        /// The single algorithm set returned by GetAlgorithmData. Its LearningMode is passed into
        /// the three algorithm cells and is the value of the learning-flag cell.
        /// </summary>
        public AdvancedAlgorithmData AlgorithmData;   // AutomaticFireDetector spezial 

        /// <summary>diese TC ist nur von der Sensorgeneration ab 02xxxxyy001 aufwärts vorhanden!</summary>
        public EBLObject SmokeDetectorDisableTimeChannel;

        /// <summary>
        /// Copied into the grid record and passed to the learning-flag cell. IsSmokeDetectorType
        /// and IsHeatDetectorType read only DetectorMode, so this flag does not change them.
        /// </summary>
        public Boolean OnlyHeatDetection;

        /// <summary>
        /// Cache for GetDGVRecords. It stays null until the first call and is set back to null by
        /// ClearDGVRecords.
        /// </summary>
        private LoopUnitDGVRecord DGVRecord;

        #endregion Fields

        /// <summary>
        /// Decides IsSmokeDetectorType and IsHeatDetectorType, and is part of EBLEquals.
        /// </summary>
        public eDetectionMode DetectorMode { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public AMD5400i() :
            base("", 0, null, 117u, 0.325, 1.325)
        {
            AlarmPoint = CreateAlarmPoint();  // AutomaticFireDetector spezial
            AlarmPoint.AlarmSource = eAlarmSource.Sensor;
            AlgorithmData = new AdvancedAlgorithmData();
            AlgorithmData.LearningMode = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AMD5400i(string theName, uint theId, EBLObject theParent,
            uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, Boolean fDependent, EBLObject DependentTimeChannel, String theFreeText,
            Algorithm theRegularAlgorithm, Algorithm theAlternativeAlgorithm, EBLObject theAlternativeAlgorithmTimeChannel,
            EBLObject theSmokeDetectorDisableTimeChannel) :
             base(theName, theId, theParent, 117u, 0.325, 1.325) 
        {
            // Builds the alarm point from the caller's zone, address, time channels, dependency
            // flag and free text, with the alarm source fixed to Sensor.
            AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, false, eAlarmSource.Sensor, theFreeText);  // AutomaticFireDetector spezial
            // Links the alarm point back to this detector as its parent.
            AlarmPoint.Parent = this;
            AlgorithmData = new AdvancedAlgorithmData();
            AlgorithmData.RegularAlgorithm = theRegularAlgorithm;
            AlgorithmData.AlternativeAlgorithm = theAlternativeAlgorithm;
            AlgorithmData.AlternativeAlgorithmTimeChannel = theAlternativeAlgorithmTimeChannel;
            AlgorithmData.LearningMode = false;
            SmokeDetectorDisableTimeChannel = theSmokeDetectorDisableTimeChannel;
            // New detectors from this constructor start as combined smoke and heat detectors, so
            // both IsSmokeDetectorType and IsHeatDetectorType return true.
            DetectorMode = eDetectionMode.SmokeHeatDetection;
        }

        #region EBLObject Overrides

        /// <summary>
        /// Returns a new one-element array on each call, so a caller that replaces the array entry
        /// does not change the detector's AlarmPoint field.
        /// </summary>
        public override AlarmPoint[] GetAlarmPoints() // AutomaticFireDetector spezial
        {
            return new[] { AlarmPoint };
        }

        //AutomaticFireDetector: virtual weil in Trio die Algorithmen für bestimmte LoopUnit-Typen nicht im Routine angesteuert werden
        public override AlgorithmData[] GetAlgorithmData()
        {
            return new AlgorithmData[] { AlgorithmData };
        }

        /// <summary>
        /// SmokeHeatDetection and SmokeDetection give true here; HeatDetection gives false.
        /// </summary>
        public override Boolean IsSmokeDetectorType => DetectorMode == eDetectionMode.SmokeHeatDetection || DetectorMode == eDetectionMode.SmokeDetection;

        public override Boolean IsHeatDetectorType => DetectorMode == eDetectionMode.SmokeHeatDetection || DetectorMode == eDetectionMode.HeatDetection;

        public override Boolean HasInstallDateSensorInformation => true;

        public override Int32 TreeViewImageListIndex => (Int32)BRARINIA.ZENRELIA.Resources.EBLObjectTreeViewImages.eIndex.AutomaticFireDetector;

        public override void UpdateDGVRecords()
        {
            // Does nothing until GetDGVRecords has built the record. Only the SCI number is
            // refreshed here; the other cells keep the values they had when the record was built.
            if (DGVRecord != null) 
                DGVRecord.SCINo = this.SequenceNumber;
        }

        public override void ClearDGVRecords()
        {
            // Clears the base records first, then drops this detector's cached record so the next
            // GetDGVRecords call builds a fresh one.
            base.ClearDGVRecords();
            DGVRecord = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // The record is built only once. Later changes to the detector's fields do not reach
            // it, apart from the SCI number set by UpdateDGVRecords.
            if (DGVRecord == null)
            {
                LoopUnitDGVRecord.UIntRecord uid = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false);
                LoopUnitDGVRecord.StringRecord name = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord zone = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Zone, true, false, false);
                LoopUnitDGVRecord.UIntRecord address = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Address, true, false, false);
                LoopUnitDGVRecord.BoolRecord delayed = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.Delayed, true, false, false);
                LoopUnitDGVRecord.BoolRecord quiet = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.QuietAlarm, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord dis = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.DisableTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord del = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord dep = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.TwoUnitDependentTimeChannel, true, false, false);
                LoopUnitDGVRecord.StringRecord ft = new LoopUnitDGVRecord.StringRecord(AlarmPoint.FreeText, true, false, false);
                // The three algorithm cells take LearningMode as their third argument, while most
                // other cells pass false there.
                LoopUnitDGVRecord.EBLObjectRecord ra = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.RegularAlgorithm, true, AlgorithmData.LearningMode, false);
                LoopUnitDGVRecord.EBLObjectRecord aa = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.AlternativeAlgorithm, true, AlgorithmData.LearningMode, false);
                LoopUnitDGVRecord.EBLObjectRecord aai = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.AlternativeAlgorithmTimeChannel, true, AlgorithmData.LearningMode, false);
                LoopUnitDGVRecord.EBLObjectRecord sdd = new LoopUnitDGVRecord.EBLObjectRecord(SmokeDetectorDisableTimeChannel, true, false, false);
                // The learning-flag cell passes OnlyHeatDetection as its third argument.
                LoopUnitDGVRecord.BoolRecord lFlag = new LoopUnitDGVRecord.BoolRecord(AlgorithmData.LearningMode, true, OnlyHeatDetection, false);
                LoopUnitDGVRecord.UIntRecord sci = new LoopUnitDGVRecord.UIntRecord(this.SequenceNumber, true, false, false);
                LoopUnitDGVRecord.BoolRecord housealarm = new LoopUnitDGVRecord.BoolRecord(this.AlarmPoint.HausAlarm, true, false, false);
                // The serial number goes in as text and is the only cell created with true as its
                // third argument.
                LoopUnitDGVRecord.StringRecord sn = new LoopUnitDGVRecord.StringRecord(SerialNumber.ToString(), true, true, false);
                // The house-alarm cell is not part of this argument list. It is attached to
                // RecordData separately after construction.
                DGVRecord = new LoopUnitDGVRecord(this, 0, uid, name, zone, address, delayed, quiet, dis, del, dep, ft, ra, aa, aai, sdd, lFlag, sci, sn);
                DGVRecord.OnlyHeatDetection = OnlyHeatDetection;
                DGVRecord.RecordData.HausAlarm = housealarm;
            }
            // Wraps the cached record in a new one-element array.
            return new[] { DGVRecord };
        }

    
        /// <summary>
        /// Builds a new detector from an edited grid record. The clone gets this detector's Parent,
        /// its dependency flag is always false, and its learning mode, flags, SCI number and serial
        /// number come from the record.
        /// </summary>
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // Rec.Alg and Rec.AltAlg are cast explicitly, so a record holding a non-null value of
            // another type throws InvalidCastException here.
            var theclone = new AMD5400i(Rec.Name, Rec.Id, Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, Rec.DisableTC, false, Rec.DependentTC, Rec.Text, (Algorithm)Rec.Alg, (Algorithm)Rec.AltAlg, Rec.AltAlgTC, Rec.SDDisableTC)
			{ SequenceNumber = Rec.SCINo };
			theclone.AlarmPoint.QuietAlarm = Rec.Quiet;
			theclone.AlarmPoint.HausAlarm = Rec.HausAlarm;
			theclone.AlarmPoint.Delayed = Rec.Delayed;
			theclone.AlgorithmData.LearningMode = Rec.Learning;
			theclone.OnlyHeatDetection = Rec.OnlyHeatDetection;
			// The serial number is parsed back from the text form that GetDGVRecords stored.
			theclone.SerialNumber.FromString(Rec.SerialNumber);
            // The clone takes over this detector's cached grid record instead of building a new
            // one.
            theclone.DGVRecord = this.DGVRecord;
            return theclone;
        }

        /// <summary>
        /// the edit method for a double click in the treeview
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="F"></param>
        /// <param name="Parameters"></param>
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            // Opens the detector's property form as a modal dialog.
            F.CreateAMD5400iPropertyForm(Document, this, Parameters).ShowDialog();
        }

        /// <summary>
        /// gets the context menu strip for this object type
        /// </summary>
        /// <param name="F">the menu factory</param>
        /// <returns>the context menu</returns>
        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            // Uses the shared context menu for sensor loop units with an LED.
            return F.GetSensorLoopUnitWithLEDContextMenu(this);
        }

        public override Boolean IsLimitedActive => true;

        public override Boolean EBLEquals(EBLObject obj)
        {
            var o = obj as AMD5400i;
            // A null SmokeDetectorDisableTimeChannel equals only a null on the other side.
            // SequenceNumber and DetectorMode are compared in addition to the base fields.
            return o != null && (SmokeDetectorDisableTimeChannel == null ? o.SmokeDetectorDisableTimeChannel == null : SmokeDetectorDisableTimeChannel.EBLEquals(o.SmokeDetectorDisableTimeChannel)) &&
                   SequenceNumber == o.SequenceNumber && DetectorMode == o.DetectorMode &&
                   base.EBLEquals(obj);
        }

        /// <summary>
        /// Shown as the SCI number in the grid record and compared in EBLEquals.
        /// </summary>
        public UInt32 SequenceNumber { get; set; }

        #endregion EBLObject Overrides
    }
}
