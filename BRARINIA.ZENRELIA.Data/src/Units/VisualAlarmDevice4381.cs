/*
 * Models a visual alarm device on a loop with one relay output and a sequence number.
 * GetDGVRecords builds its grid row and caches it in DGVRecord until ClearDGVRecords, and
 * UpdateDGVRecords keeps the row in step with SequenceNumber. CloneFromLoopUnitDGVRecord moves the
 * output and the cached row to the new unit.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
    public class VisualAlarmDevice4381 : LoopUnit, IShortCircuitIsolator
    {
        LoopUnitDGVRecord DGVRecord;

        public VisualAlarmDevice4381()
          : base("", 0, null, 114, 1.6, 8.0) 
        {
            CreateOutputs();
        }

        public VisualAlarmDevice4381(string theName, uint theId, EBLObject theParent)
          : base(theName, theId, theParent, 114, 1.6, 8.0) 
        {
            CreateOutputs();
        }

        public virtual void CreateOutputs()
        {
            VADOutput = new RelayOutput("VAD Output", 0, this);
        }

        public RelayOutput VADOutput { get; private set; }

        public override Output[] GetOutputs()
        {
            // Wraps the single output in a new array on each call, so writes into the returned
            // array do not change VADOutput; Outputs returns the same kind of array.
            return new Output[1] { VADOutput };
        }
        
        public Output[] Outputs { get { return GetOutputs(); } }

        public override bool IsInterlockingLoopUnit
        {
            get { return false; }
        }

        public override int TreeViewImageListIndex
        {
            get { return 41; }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateVisualAlarmDevice4381PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override void ClearDGVRecords()
        {
            DGVRecord = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (DGVRecord == null)
            {
                // Uses the short record constructor with id, name and sequence number. The serial
                // number is stored as text, and the clone reads it back with FromString.
                DGVRecord = new LoopUnitDGVRecord(this,0, Id, Name, SequenceNumber);
                DGVRecord.SerialNumber = SerialNumber.ToString();
                DGVRecord.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
            }
            return new LoopUnitDGVRecord[] { DGVRecord };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord R)
        {

            VisualAlarmDevice4381 U = new VisualAlarmDevice4381(R.Name, R.Id, Parent);
            U.SequenceNumber = R.SCINo;
            // The private setter lets the clone take over this unit's output, whose Parent then
            // points to the clone.
            U.VADOutput = VADOutput; U.VADOutput.Parent = U;
            U.DGVRecord = DGVRecord;
            U.SerialNumber.FromString(R.SerialNumber);
            return U;
        }

        public override void UpdateDGVRecords()
        {
            if (DGVRecord != null) { DGVRecord.SCINo = SequenceNumber; }
        }

        public override bool EBLEquals(EBLObject obj)
        {
            VisualAlarmDevice4381 U = obj as VisualAlarmDevice4381;
            // Null or any other type compares unequal; the base comparison runs only when the
            // sequence numbers match.
            return U != null ? (SequenceNumber == U.SequenceNumber) && base.EBLEquals(obj) : false;
        }

        public uint SequenceNumber { get; set; }

    }
}
