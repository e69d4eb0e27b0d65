/*
 * Multipurpose unit set up as a fan controller: it keeps latching, supervision, timing, activation
 * and FanControl settings as properties and owns two relay outputs. ActiveConsumption is 12.0 when
 * InputSupervised is set, otherwise 2.2. The grid row carries only Id and Name. Cloning copies
 * most settings and shares the output objects, and EBLEquals compares a subset of settings plus
 * the FanControl objects.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;
namespace BRARINIA.ZENRELIA.Data.Units
{
    public class MIO3361ForFanControl : LoopUnit, IFanController
    {
        /// <summary>
        /// CreateOutputs uses the literal 2, not this constant, so a change to the output count
        /// must touch both.
        /// </summary>
        public const int NumberOfOutputs = 2;
        protected bool _OutputLatched;
        protected bool _OutputStopRelayLatched;
        private bool _EnhancedFanControl;
        protected FanControl _FanControl;
        protected bool _SupervisedInput;
        protected Output[] _Outputs;
        private bool _Activation;
        private ushort _FanControlSystemGlobalId;

        public override double ActiveConsumption
        {
            get
            {
                if (InputSupervised)
                    return 12.0;
                return 2.2;
            }
        }

        public bool OutputLatched
        {
            get { return _OutputLatched; }
            set { _OutputLatched = value; }
        }

        public bool OutputStopRelayLatched
        {
            get { return _OutputStopRelayLatched; }
            set { _OutputStopRelayLatched = value; }
        }

        public bool EnhancedFanControl
        {
            get { return _EnhancedFanControl; }
            set { _EnhancedFanControl = value; }
        }

        /// <summary>
        /// Starts at 30 for every new instance. The clone copies it and EBLEquals compares it.
        /// </summary>
        private uint _FaultDetectionTime = 30;
        public uint FaultDetectionTime
        {
            get { return _FaultDetectionTime; }
            set { _FaultDetectionTime = value; }
        }

        public bool InputSupervised
        {
            get { return _SupervisedInput; }
            set { _SupervisedInput = value; }
        }

        public bool Activation
        {
            get { return _Activation; }
            set { _Activation = value; }
        }

        public FanControl FanControl
        {
            get { return _FanControl; }
            set { _FanControl = value; }
        }

        public Output[] Outputs
        {
            get { return _Outputs; }
            set { _Outputs = value; }
        }

        /// <summary>
        /// Neither copied by CloneFromLoopUnitDGVRecord nor compared by EBLEquals.
        /// </summary>
        public ushort FanControlSystemGlobalId
        {
            get { return _FanControlSystemGlobalId; }
            set { _FanControlSystemGlobalId = value; }
        }

        /// <summary>
        /// SupplyAirFan and FanPhaseFault are neither copied by the clone nor compared by
        /// EBLEquals.
        /// </summary>
        public bool SupplyAirFan { get; set; }

        public EBLObject FanPhaseFault { get; set; }

        /// <summary>
        /// Only outputs are created here. This unit builds no Input objects of its own.
        /// </summary>
        public MIO3361ForFanControl()
            : base(string.Empty, 0U, null, 27U, 2.2, 2.2)
        {
            CreateOutputs();
        }

        public MIO3361ForFanControl(string Name, uint Id, EBLObject theParent)
            : base(Name, Id, theParent, 27U, 2.2, 2.2)
        {
            CreateOutputs();
        }

        public virtual void CreateOutputs()
        {
            _Outputs = new Output[2];
            for (int index = 0; index < 2; ++index)
                _Outputs[index] = new RelayOutput(string.Empty, (uint)index, this);
        }

        public override Output[] GetOutputs()
        {
            return _Outputs;
        }
        public override int TreeViewImageListIndex => (int)eImageIndex.Fan;

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateMIO3361ForFanControlPropertyForm(Document, this, Parameters).ShowDialog();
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
                var cellZone = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                var cellAddress = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                var cellDelay = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                var cellQuiet = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                var cellDependentTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                var cellAlertAnnunciationTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                var cellDisableTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                var cellText = new LoopUnitDGVRecord.StringRecord(string.Empty, false, true, false);
                var cellAlg = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                var cellAltAlg = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                var cellAltAlgTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);

                R = new LoopUnitDGVRecord(this, 0, cellId, cellName, cellZone, cellAddress, cellDelay, cellQuiet, cellDisableTimeChannel, cellAlertAnnunciationTimeChannel, cellDependentTimeChannel, cellText, cellAlg, cellAltAlg, cellAltAlgTC)
                {
                    RecordData = { HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false) }
                };
            }
            return new LoopUnitDGVRecord[1] { R };
        }
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // Outputs are assigned after the constructor has created new ones, so the clone uses
            // this unit's output objects and then takes them over as their Parent. FanControl is
            // shared by reference too.
            var loopUnitDgvRecord = new MIO3361ForFanControl(Rec.Name, Rec.Id, Parent)
            {
                Outputs = Outputs
            };
            foreach (Output output in loopUnitDgvRecord.Outputs)
                output.Parent = loopUnitDgvRecord;
            loopUnitDgvRecord.OutputLatched = OutputLatched;
            loopUnitDgvRecord.OutputStopRelayLatched = OutputStopRelayLatched;
            loopUnitDgvRecord.EnhancedFanControl = EnhancedFanControl;
            loopUnitDgvRecord.FanControl = FanControl;
            loopUnitDgvRecord.InputSupervised = InputSupervised;
            loopUnitDgvRecord.FaultDetectionTime = FaultDetectionTime;
            loopUnitDgvRecord.Activation = Activation;
            loopUnitDgvRecord.R = R;
            return loopUnitDgvRecord;
        }
        /// <summary>
        /// Uses base.Equals plus five settings. OutputStopRelayLatched, FanControlSystemGlobalId,
        /// SupplyAirFan and FanPhaseFault take no part.
        /// </summary>
        private bool IsEBLEqual(MIO3361ForFanControl mio) => 
                base.Equals(mio) && 
                OutputLatched == mio.OutputLatched && 
                EnhancedFanControl == mio.EnhancedFanControl && 
                InputSupervised == mio.InputSupervised && 
                FaultDetectionTime == mio.FaultDetectionTime && 
                Activation == mio.Activation;

        /// <summary>
        /// A null or differently typed argument gives false. If both FanControl values are null,
        /// only the settings are compared. If exactly one is null, the result is false. If both are
        /// set, the settings and FanControl.EBLEquals must both hold.
        /// </summary>
        public override bool EBLEquals(EBLObject obj)
        {
            if (obj is MIO3361ForFanControl mio)
                return FanControl != null ? (mio.FanControl != null && IsEBLEqual(mio) && FanControl.EBLEquals(mio.FanControl)) : (mio.FanControl == null && IsEBLEqual(mio));
            else
                return false;
        }
    }
}
