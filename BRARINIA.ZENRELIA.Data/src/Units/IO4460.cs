/*
 * Models an IO unit on a loop with a single relay output that it owns through the output's Parent
 * link. Beyond the fields every loop unit has, it tracks a sequence number and shows it, with the
 * serial number, in its cached grid row. GetDGVRecords builds that row once and keeps it in R
 * until ClearDGVRecords. CloneFromLoopUnitDGVRecord reads name, id, sequence number and serial
 * number back from an edited row and moves the output to the new unit.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// EBL Class IO4460.
    /// </summary>
    public class IO4460 : LoopUnit, IShortCircuitIsolator
    {
        public Output[] Outputs { get; set; }

        /// <summary>
        /// Create a new IO Unit 4460.
        /// </summary>
        public IO4460()
          : base("", 0, null, 115, 1.7, 1.7)
        {
            CreateOutputs();
        }

        /// <summary>
        /// Create a new IO Unit 4460.
        /// </summary>
        /// <param name="theName">The IO Unit 4460 name.</param>
        /// <param name="theId">The IO Unit 4460 id.</param>
        /// <param name="theParent">The parent object.</param>
        public IO4460(string theName, uint theId, EBLObject theParent)
          : base(theName, theId, theParent, 115, 1.7, 1.7)
        {
            CreateOutputs();
        }

        public virtual void CreateOutputs()
        {
            Outputs = new Output[1];
            // Exactly one relay output, at index 0; GetOutputs and Trace expose this same array.
            Outputs[0] = new RelayOutput("Output 0", 0, this);
        }

        public override Output[] GetOutputs()
        {
            return Outputs;
        }

        public override int TreeViewImageListIndex
        {
            get { return 40; }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateIOUnit4460PropertyForm(Document, this, Parameters).ShowDialog();
        }


        public override void Trace(string Indent)
        {
            base.Trace(Indent);
            // Outputs are traced two spaces deeper than the unit.
            foreach (Output O in Outputs) O.Trace(Indent + "  ");
        }

        LoopUnitDGVRecord R;

        public override void ClearDGVRecords()
        {
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // The row is built once per cache lifetime. This class does not refresh the cached row
            // itself, so later changes to SequenceNumber or SerialNumber reach it only after
            // ClearDGVRecords.
            if (R == null)
            {
                LoopUnitDGVRecord.UIntRecord IdRec = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false); // Id may never be changed from the DGV.
                LoopUnitDGVRecord.StringRecord NameRec = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord ZoneRec = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                LoopUnitDGVRecord.UIntRecord AddressRec = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                LoopUnitDGVRecord.BoolRecord DelayedRec = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.BoolRecord QuietRec = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord DependentTCRec = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord DisableTCRec = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord AlertAnnunciationTCRec = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.StringRecord Text = new LoopUnitDGVRecord.StringRecord(string.Empty, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord Alg = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlg = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlgTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                // The serial number is shown as text, and CloneFromLoopUnitDGVRecord parses it
                // back with FromString.
                LoopUnitDGVRecord.StringRecord SerialNumberRec = new LoopUnitDGVRecord.StringRecord(this.SerialNumber.ToString(), true, true, false);
                R = new LoopUnitDGVRecord(this, 0, IdRec, NameRec, ZoneRec, AddressRec, DelayedRec, QuietRec,
                  DisableTCRec, AlertAnnunciationTCRec, DependentTCRec,
                  Text, Alg, AltAlg, AltAlgTC, SerialNumberRec);
                // SCINo and HausAlarm are not constructor arguments here, so they are set on
                // RecordData afterwards.
                R.RecordData.SCINo = new LoopUnitDGVRecord.UIntRecord(SequenceNumber, true, false, false);
                R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, true, true, false);
            }
            return new LoopUnitDGVRecord[1] { R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            IO4460 U = new IO4460(Rec.Name, Rec.Id, Parent);
            // The output array is handed over, not copied, and its outputs are re-parented. This
            // unit and the clone then share one array whose outputs belong to the clone.
            U.Outputs = Outputs;
            foreach (Output O in U.Outputs) O.Parent = U;

            // The sequence number and serial number come from the edited row Rec, while the cached
            // row object that is reused is this unit's R.
            U.SequenceNumber = Rec.SCINo;
            U.R = R;
            U.SerialNumber.FromString(Rec.SerialNumber);

            return U;
        }

        public override System.Windows.Forms.ContextMenuStrip GetContextMenuStrip(BRARINIA.ZENRELIA.UIToDataBridge.IEBLMenuFactory F)
        {
            return F.GetLoopUnitWithLEDContextMenu(this);
        }

     
        public override bool EBLEquals(EBLObject obj)
        {
            // Comparing with an object that is not an IO4460 does not return false outright but
            // falls back to base.EBLEquals. Between two IO4460 units, the sequence numbers must
            // match and are checked before the base comparison.
            IO4460 A = obj as IO4460;
            if (A != null)
            {
                return (SequenceNumber == A.SequenceNumber) && base.EBLEquals(obj);
            }
            else
            {
                 return base.EBLEquals(obj);
            }
        }

        public uint SequenceNumber { get; set; }
    }

}
