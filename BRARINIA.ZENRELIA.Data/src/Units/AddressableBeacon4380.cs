/*
 * Models a beacon loop unit that owns one relay output and shows as one cached grid row. The
 * constructors call CreateOutputs to build the output, and GetOutputs hands the array to callers.
 * GetDGVRecords builds the row once and keeps it in R until ClearDGVRecords. Cloning moves the
 * existing outputs and row to the new unit instead of building fresh ones.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using Resources = BRARINIA.ZENRELIA.Resources;
using IDocument = BRARINIA.ZENRELIA.Data.IDocument;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class AddressableBeacon4380 : LoopUnit
    {
        /// <summary>
        /// Protected so subclasses overriding CreateOutputs can fill it; the Outputs setter and
        /// cloning replace the whole array.
        /// </summary>
        protected RelayOutput[] _Outputs;
        private LoopUnitDGVRecord R;

        public RelayOutput[] Outputs
        {
            get { return _Outputs; }
            set { _Outputs = value; }
        }

        #region CONSTRUCTORS
        // Creates a default AddressableBeacon4380
        public AddressableBeacon4380()
            : base("", 0u, null, (uint)BRARINIA.ZENRELIA.Types.eLoopUnitType.AddressableBeacon4380, 1.7, 5)
        {
            // CreateOutputs is virtual, so a subclass override runs here before that subclass's
            // own constructor body and cannot rely on fields that body sets.
            CreateOutputs();
        }

        // Creates a parameterized AddressableBeacon4380
        public AddressableBeacon4380(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, (uint)BRARINIA.ZENRELIA.Types.eLoopUnitType.AddressableBeacon4380, 1.7, 5)
        {
            CreateOutputs();
        }

        // Creates the outputs of the AddressableBeacon4380
        public virtual void CreateOutputs()
        {
            // Exactly one output with an empty name and id 0, parented to this unit.
            _Outputs = new RelayOutput[1];
            _Outputs[0] = new RelayOutput("", 0u, this);
        }
        #endregion CONSTRUCTORS

        #region METHODS
        /// <summary>
        /// Returns the stored array itself through array covariance. Changes to its elements reach
        /// this unit, and storing an element that is not a RelayOutput throws
        /// ArrayTypeMismatchException.
        /// </summary>
        public override Output[] GetOutputs()
        {
            Output[] temp = _Outputs;
            return temp;
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateAddressableBeacon4380PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override int TreeViewImageListIndex
        {
            get
            {
                return 32;
            }
        }

        public override void ClearDGVRecords()
        {
            R = null;
        }

        /// <summary>
        /// Id and Name come from the unit and all other columns start empty or false. The row is
        /// built once and reused until cleared.
        /// </summary>
        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (R == null)
            {
                LoopUnitDGVRecord.UIntRecord Id = new LoopUnitDGVRecord.UIntRecord(base.Id, true, false, false);
                LoopUnitDGVRecord.StringRecord Name = new LoopUnitDGVRecord.StringRecord(base.Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord SCINo = new LoopUnitDGVRecord.UIntRecord(0u, false, true, false);
                LoopUnitDGVRecord.UIntRecord PCScrambleNo = new LoopUnitDGVRecord.UIntRecord(0u, false, true, false);
                LoopUnitDGVRecord.BoolRecord PCIsWarCenter = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.BoolRecord PCActiv = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord Fire1Rec2Activ = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord InputDelay = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord FireBrigadeName = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.StringRecord BrigadeTag = new LoopUnitDGVRecord.StringRecord(string.Empty, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord DisplayInfoA = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord DisplayInfoB = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord ReSignalDelay = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                R = new LoopUnitDGVRecord(this, 0u, Id, Name, SCINo, PCScrambleNo, PCIsWarCenter, PCActiv, FireBrigadeName, InputDelay, Fire1Rec2Activ, BrigadeTag, DisplayInfoA, DisplayInfoB, ReSignalDelay);

                // No check box at AB 4380
                R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, false, false);
            }

            return new LoopUnitDGVRecord[] { R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The constructor builds a fresh output, which the next line throws away in favour of
            // this unit's array.
            AddressableBeacon4380 result = new AddressableBeacon4380(Rec.Name, Rec.Id, Parent);
            result.Outputs = Outputs;

            // Re-parenting points the shared outputs at the clone, so the original unit keeps the
            // same array but its outputs no longer name it as parent.
            foreach (RelayOutput rO in result.Outputs)
                rO.Parent = result;

            result.R = R;

            return result;
        }
        #endregion METHODS
    }
}
