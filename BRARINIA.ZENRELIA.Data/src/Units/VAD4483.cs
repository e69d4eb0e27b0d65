/*
 * Models a visual alarm device on a loop that owns one relay output and a volume coverage setting.
 * The constructors create the output array, GetOutputs returns it, and CloneFromLoopUnitDGVRecord
 * moves it to a new unit. The grid row holds only id, name and fixed default columns, and it is
 * cached in R until ClearDGVRecords drops it.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// EBL Class VAD4483.
    /// </summary>
    public class VAD4483 : LoopUnit
    {
        /// <summary>
        /// Kept as a RelayOutput array. GetOutputs returns it as Output[] through array covariance,
        /// so storing any non-RelayOutput into the returned array throws
        /// ArrayTypeMismatchException.
        /// </summary>
        protected RelayOutput[] _Outputs;

        public RelayOutput[] Outputs
        {
            get { return _Outputs; }
            set { _Outputs = value; }
        }

        public Types.VolumeCoverage Coverage { get; set; }

        /// <summary>
        /// Create a new VAD4483.
        /// </summary>
        public VAD4483()
          : base("", 0, null, 116, 1.5, 3.5)
        {
            CreateOutputs();
        }

        /// <summary>
        /// Create a new VAD4483.
        /// </summary>
        /// <param name="theName">The VAD4483 name.</param>
        /// <param name="theId">The VAD4483 id.</param>
        /// <param name="theParent">The parent object.</param>
        public VAD4483(string theName, uint theId, EBLObject theParent)
          : base(theName, theId, theParent, 116, 1.5, 3.5)
        {
            CreateOutputs();
        }

        public virtual void CreateOutputs()
        {
            _Outputs = new RelayOutput[1];
            // Unlike the outputs of the other units here, this single output gets an empty name.
            _Outputs[0] = new RelayOutput("", 0, this);
        }

        public override Output[] GetOutputs()
        {
            return _Outputs;
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateVAD4483PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override bool IsInterlockingLoopUnit
        {
            get { return false; }
        }

        public override int TreeViewImageListIndex
        {
            get { return 32; }
        }

        LoopUnitDGVRecord R;

        public override void ClearDGVRecords()
        {
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // The row is built once and reused until ClearDGVRecords. The device has no zone,
            // address, algorithm or time channel data, so those columns hold fixed zero, false,
            // null or empty values.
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
                R = new LoopUnitDGVRecord(this, 0, IdRec, NameRec, ZoneRec, AddressRec, DelayedRec, QuietRec,
                  DisableTCRec, AlertAnnunciationTCRec, DependentTCRec,
                  Text, Alg, AltAlg, AltAlgTC);
                R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
            }
            // Returns a new one-element array on each call, always around the same cached record.
            return new LoopUnitDGVRecord[1] { R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            VAD4483 U = new VAD4483(Rec.Name, Rec.Id, Parent);
            // Coverage and the output array are carried over from this unit, and name and id from
            // Rec. The array is shared, not copied, and its outputs are re-parented to the clone.
            U.Coverage = Coverage;
            U.Outputs = Outputs;
            foreach (RelayOutput O in U.Outputs)
            {
                O.Parent = U;
            }

            // Clone and original share one cached record object.
            U.R = R;

            return U;
        }
    }

}
