/*
 * Models a short-circuit isolator loop unit with type 12 and a draw of 1.3 both idle and active,
 * which carries the sequence number used by Loop's isolator lookups. It shows in the grid as one
 * cached record holding the id, name and number. Cloning from an edited record builds a new
 * isolator from that record's values, and equality also compares the sequence number.
 */
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class SCI4370 : LoopUnit, IShortCircuitIsolator
    {
        public SCI4370()
            : base("", 0, null, 12, 1.3, 1.3)
        {
            SequenceNumber = 0;
        }

        public SCI4370(string theName, uint theId, EBLObject theParent, uint theSequenceNumber)
            : base(theName, theId, theParent, 12, 1.3, 1.3)
        {
            SequenceNumber = theSequenceNumber;
        }

        #region LoopUnit

        public override eLoopUnitType8000 LUType8000 { get { return eLoopUnitType8000.SCI4370; } }
        public override int TreeViewImageListIndex { get { return 21; } }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            Form P = F.CreateSCI4370PropertyForm(Document, this, Parameters);
            P.ShowDialog();
        }

        #endregion
        #region DgvRecord

        /// <summary>
        /// Cached grid row, built by GetDGVRecords on first use and dropped by ClearDGVRecords.
        /// </summary>
        LoopUnitDGVRecord DGVRecord;

        public override void ClearDGVRecords()
        {
            DGVRecord = null;
        }

        /// <summary>
        /// Only the sequence number is pushed to an existing row. Nothing happens when no row has
        /// been built yet.
        /// </summary>
        public override void UpdateDGVRecords()
        {
            if (DGVRecord != null)
            {
                DGVRecord.SCINo = SequenceNumber;
            }
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (DGVRecord == null)
            {
                DGVRecord = new LoopUnitDGVRecord(this, 0, Id, Name, SequenceNumber);

                // The HausAlarm column gets fixed flags, not a value from this unit.
                DGVRecord.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
            }

            return new LoopUnitDGVRecord[] { DGVRecord };
        }

        /// <summary>
        /// Name, id and number come from the edited record, while the parent and the cached row
        /// come from this instance. This means the clone reuses the same row object.
        /// </summary>
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord R)
        {
            var Clone = new SCI4370(R.Name, R.Id, Parent, R.SCINo);
            Clone.DGVRecord = DGVRecord;
            return Clone;
        }

        #endregion

        #region ILoopUnit Members

        public uint SequenceNumber { get; set; }

        #endregion


        /// <summary>
        /// Equal only when the other object is an SCI4370 with the same sequence number and the
        /// base comparison also holds.
        /// </summary>
        public override bool EBLEquals(EBLObject obj)
        {
            return obj is SCI4370 a &&
                SequenceNumber == a.SequenceNumber &&
                base.EBLEquals(obj);
        }
    }
}
