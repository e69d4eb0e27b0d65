/*
 * Describes a wireless base station unit on a loop that carries a sequence number in addition to
 * the name, id and parent held by LoopUnit. GetDGVRecords builds its grid row on first use and
 * caches it in R until ClearDGVRecords drops it. UpdateDGVRecords copies SequenceNumber into that
 * cached row, and CloneFromLoopUnitDGVRecord builds a new unit that reuses the same row. EBLEquals
 * adds the sequence number to the base comparison.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
    public class AddressableBaseStationForWirelessUnits4630 : LoopUnit, IShortCircuitIsolator
    {
        public AddressableBaseStationForWirelessUnits4630()
          : base("", 0, null, 120, 6, 6) { }

        /// <summary>
        /// Unlike the parameterless constructor, this one sets SequenceNumber; the three trailing
        /// base arguments are the same fixed values in both.
        /// </summary>
        public AddressableBaseStationForWirelessUnits4630(string theName, uint theId, EBLObject theParent, uint theSequenceNumber)
          : base(theName, theId, theParent, 120, 6, 6) 
        {
            SequenceNumber = theSequenceNumber;
        }

        public override int TreeViewImageListIndex
        {
            get { return 26; }
        }

        public uint SequenceNumber { get; set; }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.Create4630PropertyForm(Document, this, Parameters).ShowDialog();
        }

        /// <summary>
        /// Cached grid row; null means the next GetDGVRecords call rebuilds it.
        /// </summary>
        LoopUnitDGVRecord R;


        public override void ClearDGVRecords()
        {
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // The row is built once per cache lifetime. Later changes to Id or Name reach it only
            // after ClearDGVRecords, and changes to the sequence number also through
            // UpdateDGVRecords.
            if (R == null)
            {
                LoopUnitDGVRecord.UIntRecord IdRec = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false); // Id may never be changed from the DGV.
                LoopUnitDGVRecord.StringRecord NameRec = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                // The unit holds no zone, address, algorithm or time channel data of its own, so
                // these columns get fixed zero, false, null or empty values.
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
                  Text, Alg, AltAlg, AltAlgTC, SequenceNumber);
                R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, false, false);
            }
            // Each call returns a fresh one-element array, but it always wraps the same cached
            // record.
            return new LoopUnitDGVRecord[1] { R };
        }

        public override void UpdateDGVRecords()
        {
            // Does nothing while no row is cached, because the next GetDGVRecords builds the row
            // from the current SequenceNumber anyway.
            if (R != null) { R.SCINo = SequenceNumber; }
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The sequence number comes from this unit's cached R, not from Rec, so GetDGVRecords
            // must have run first. Only name, id, parent, sequence number and the cached row carry
            // over; Multihop and Channel start as false and 0.
            AddressableBaseStationForWirelessUnits4630 U = new AddressableBaseStationForWirelessUnits4630(Rec.Name, Rec.Id, Parent, R.SCINo);
            // Clone and original then hold one and the same record object, so edits made through
            // either show in both.
            U.R = R;
            return U;
        }

        bool _Multihop = false;
        public bool Multihop
        {
            get { return _Multihop; }
            set { _Multihop = value; }
        }

        int _Channel = 0;
        public int Channel
        {
            get { return _Channel; }
            set { _Channel = value; }
        }

        public override bool EBLEquals(EBLObject obj)
        {
            AddressableBaseStationForWirelessUnits4630 U = obj as AddressableBaseStationForWirelessUnits4630;
            // Null or any other type compares unequal. With two base stations the sequence numbers
            // are checked first, and base.EBLEquals runs only if they match.
            return U != null ? (SequenceNumber == U.SequenceNumber) && base.EBLEquals(obj) : false;
        }


    }

}
