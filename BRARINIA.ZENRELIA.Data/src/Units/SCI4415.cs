/*
 * Models a plain short-circuit isolator loop unit whose only state of its own is a sequence
 * number. Its grid record holds id, name and sequence number and stays cached until
 * ClearDGVRecords runs. Calling UpdateDGVRecords after the sequence number changes copies the new
 * value into the cached record.
 */
using BRARINIA.ZENRELIA.Types;
using System;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class SCI4415 : LoopUnit, IShortCircuitIsolator
    {
        public uint SequenceNumber { get; set; }
        private LoopUnitDGVRecord DGVRecord;

        /// <summary>
        /// Starts with sequence number 0, the value the auto-property would hold anyway.
        /// </summary>
        public SCI4415()
            : base("", 0, null, 91, 0, 0)
        {
            SequenceNumber = 0;
        }

        public SCI4415(string theName, uint theId, EBLObject theParent, uint theSequenceNumber)
            : base(theName, theId, theParent, 91, 0, 0)
        {
            SequenceNumber = theSequenceNumber;
        }

        public override int TreeViewImageListIndex
        {
            get { return (int)TreeViewImageListSCI4415.Unit; }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateSCI4415PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override void ClearDGVRecords()
        {
            DGVRecord = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (DGVRecord == null)
            {
                // The record constructor takes id, name and sequence number directly; HausAlarm is
                // attached to RecordData afterward, as in the other units.
                DGVRecord = new LoopUnitDGVRecord(this, 0, Id, Name, SequenceNumber);
                DGVRecord.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
            }
            return new LoopUnitDGVRecord[] { DGVRecord };
        }

        /// <summary>
        /// Unlike the other units here, the sequence number goes through the constructor. The
        /// cached record is shared with the clone.
        /// </summary>
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord R)
        {
            SCI4415 LU = new SCI4415(R.Name, R.Id, Parent, R.SCINo);
            LU.DGVRecord = this.DGVRecord;
            return LU;
        }

        public override void UpdateDGVRecords()
        {
            if (DGVRecord != null)
            {
                DGVRecord.SCINo = SequenceNumber;
            }
        }

        /// <summary>
        /// Rejects other types first, then a different sequence number, and only then consults the
        /// base comparison.
        /// </summary>
        public override bool EBLEquals(EBLObject obj)
        {
            SCI4415 dst = obj as SCI4415;

            if (dst == null)
            {
                return false;
            }

            if (!SequenceNumber.Equals(dst.SequenceNumber))
            {
                return false;
            }

            if (!base.EBLEquals(obj))
            {
                return false;
            }

            return true;
        }
    }
}
