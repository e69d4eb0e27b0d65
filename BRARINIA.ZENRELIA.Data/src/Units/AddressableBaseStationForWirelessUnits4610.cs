/*
 * Models a wireless base station loop unit that carries a sequence number and shows itself to a
 * grid as one cached LoopUnitDGVRecord. GetDGVRecords builds that row once and keeps it in R until
 * ClearDGVRecords drops it. UpdateDGVRecords pushes SequenceNumber into the row's SCINo.
 * CloneFromLoopUnitDGVRecord builds a new unit that shares the same row, and equality adds the
 * sequence number to the base comparison.
 */
using IDocument = BRARINIA.ZENRELIA.Data.IDocument;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class AddressableBaseStationForWirelessUnits4610 : LoopUnit, IShortCircuitIsolator
    {
        /// <summary>
        /// Cached grid row. It is null until GetDGVRecords runs and again after ClearDGVRecords,
        /// and it is shared by reference with any clone.
        /// </summary>
        private LoopUnitDGVRecord R;

        public uint SequenceNumber { get; set; }

        /// <summary>
        /// SequenceNumber stays at 0 here; the parameterized constructor passes the same type code
        /// and size arguments.
        /// </summary>
        public AddressableBaseStationForWirelessUnits4610() : base("", 0u, null, (uint)BRARINIA.ZENRELIA.Types.eLoopUnitType.RAS, 6.0, 6.0) { }

        public AddressableBaseStationForWirelessUnits4610(string theName, uint theId, EBLObject theParent, uint theSequenceNumber)
            : base(theName, theId, theParent, (uint)BRARINIA.ZENRELIA.Types.eLoopUnitType.RAS, 6.0, 6.0)
        {
            SequenceNumber = theSequenceNumber;
        }

        public override int TreeViewImageListIndex
        {
            get
            {
                return 26;
            }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateWirelessBaseStationPropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override void ClearDGVRecords()
        {
            R = null;
        }

        /// <summary>
        /// Only the Id and Name records start from the unit's own values; every other column starts
        /// at 0, false, null or an empty string, and SequenceNumber goes to the row constructor.
        /// Repeated calls return a new one-element array around the same row object.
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
                R = new LoopUnitDGVRecord(this, 0u, Id, Name, SCINo, PCScrambleNo, PCIsWarCenter, PCActiv, FireBrigadeName, InputDelay, Fire1Rec2Activ, BrigadeTag, DisplayInfoA, DisplayInfoB, ReSignalDelay, SequenceNumber);

                // No check box at RAS 4610
                R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, false, false);
            }
            return new LoopUnitDGVRecord[] { R };
        }

        /// <summary>
        /// Does nothing before the row exists, so a later GetDGVRecords call is what first hands
        /// the sequence number to a row.
        /// </summary>
        public override void UpdateDGVRecords()
        {
            if (R != null)
            {
                R.SCINo = SequenceNumber;
            }
        }

        /// <summary>
        /// Reads the sequence number from R.SCINo, not from Rec, so R must already be built or this
        /// throws NullReferenceException; only name and id come from Rec.
        /// </summary>
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            return new AddressableBaseStationForWirelessUnits4610(Rec.Name, Rec.Id, Parent, R.SCINo)
            {
                R = R
            };
        }

        public override bool EBLEquals(EBLObject obj)
        {
            AddressableBaseStationForWirelessUnits4610 a = obj as AddressableBaseStationForWirelessUnits4610;
            return a != null && SequenceNumber == a.SequenceNumber && base.EBLEquals(obj);
        }
    }
}
