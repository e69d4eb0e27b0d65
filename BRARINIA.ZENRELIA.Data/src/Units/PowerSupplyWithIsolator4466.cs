/*
 * Models an external power supply loop unit with a short-circuit isolator; it carries an
 * ExternalPowerSupplyConsumption object and a sequence number. Every constructor calls ExtraInit,
 * so the consumption object exists after construction. The grid record is built lazily,
 * UpdateDGVRecords keeps its sequence number current, and clones made from an edited record share
 * it.
 */
using BRARINIA.ZENRELIA.Types;
using System;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class PowerSupplyWithIsolator4466 : LoopUnit, IShortCircuitIsolator
    {
        protected ExternalPowerSupplyConsumption _Consumption;
        private LoopUnitDGVRecord DGVRecord;
        
        public PowerSupplyWithIsolator4466()
            : base("", 0, null, 95, 6, 6)
        {
            ExtraInit();
        }

        public PowerSupplyWithIsolator4466(IDocument doc)
            : base("", 0, null, 95, 6, 6)
        {
            ExtraInit();
        }

        public PowerSupplyWithIsolator4466(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, 95, 6, 6)
        {
            ExtraInit();
        }

        private void ExtraInit()
        {
            _Consumption = new ExternalPowerSupplyConsumption();
        }

        public override int TreeViewImageListIndex
        {
            get { return (int)TreeViewImageList4466.Unit; }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateEPS4466PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public uint SequenceNumber { get; set; }

        public override void ClearDGVRecords()
        {
            DGVRecord = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (DGVRecord == null)
            {
                LoopUnitDGVRecord.StringRecord SNRec             = new LoopUnitDGVRecord.StringRecord(SerialNumber.ToString(), true, true, false);
                // Uses the shorter record constructor, which takes id, name, sequence number and
                // the serial-number cell directly; no alarm-point cells are filled.
                DGVRecord = new LoopUnitDGVRecord(this, 0, Id, Name, SequenceNumber, SNRec);
                DGVRecord.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false); 
            }
            return new LoopUnitDGVRecord[] { DGVRecord };
        }

        /// <summary>
        /// The clone gets a new consumption object from ExtraInit, not this unit's, and shares the
        /// cached record. Only the name, id, sequence number and serial number come from the edited
        /// record.
        /// </summary>
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord R)
        {
            PowerSupplyWithIsolator4466 MU = new PowerSupplyWithIsolator4466(R.Name, R.Id, Parent);
            MU.SequenceNumber = R.SCINo;
            MU.SerialNumber.FromString(R.SerialNumber);
            MU.DGVRecord = DGVRecord;
            return MU;
        }

        /// <summary>
        /// Rewrites only the sequence-number cell of an existing record; when nothing is cached it
        /// does nothing, and the next GetDGVRecords builds a fresh record.
        /// </summary>
        public override void UpdateDGVRecords()
        {
            if (DGVRecord != null)
            {
                DGVRecord.SCINo = SequenceNumber;
            }
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetLoopUnitWithLEDContextMenu(this);
        }

        public ExternalPowerSupplyConsumption Consumption
        {
            get { return _Consumption; }
            set { _Consumption = value; }
        }

        /// <summary>
        /// Compares type, then sequence number, then base fields, then consumption through its own
        /// EBLEquals, and returns false at the first mismatch.
        /// </summary>
        public override bool EBLEquals(EBLObject obj)
        {
            PowerSupplyWithIsolator4466 dst = obj as PowerSupplyWithIsolator4466;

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

            if (Consumption.EBLEquals(dst.Consumption) == false)
            {
                return false;
            }

            return true;
        }
    }
}
