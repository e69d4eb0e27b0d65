/*
 * Loop unit for an external power supply that owns one ExternalPowerSupplyConsumption object and
 * appears in the loop grid as a single row. Only the Id and Name cells carry real values, built
 * with the flags true, false, false. Every other cell gets an empty or zero value with the flags
 * false, true, false. The row is built lazily, cached in R until ClearDGVRecords discards it, and
 * handed on to clones made from a grid record.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class EPS3366 : LoopUnit
    {
        public ExternalPowerSupplyConsumption Consumption {
            get { return _Consumption; }
            set { _Consumption = value; }
        }
        private ExternalPowerSupplyConsumption _Consumption;

        /// <summary>
        /// Both constructors pass the same fixed base arguments and call ExtraInit, so Consumption
        /// is non-null right after construction whichever constructor is used.
        /// </summary>
        public EPS3366()
            : base(string.Empty, 0U, null, 9U, 15.0, 15.0)
        {
            ExtraInit();
        }

        public EPS3366(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, 9U, 15.0, 15.0)
        {
            ExtraInit();
        }
        private void ExtraInit()
        {
            _Consumption = new ExternalPowerSupplyConsumption();
        }
        public override int TreeViewImageListIndex => (int)eImageIndex.EPS;
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateEPS3366PropertyForm(Document, this, Parameters).ShowDialog();
        }

        /// <summary>
        /// Cached grid row: null means GetDGVRecords must rebuild it, and any other value is
        /// returned as is.
        /// </summary>
        LoopUnitDGVRecord R;

        public override void ClearDGVRecords()
        {
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // The row is built only while R is null, so repeated calls return the same record
            // object, each time wrapped in a new one-element array.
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

                // HausAlarm is not a constructor argument, so it is attached through the
                // RecordData initializer as another placeholder cell.
                R = new LoopUnitDGVRecord(this, 0, cellId, cellName, cellZone, cellAddress, cellDelay, cellQuiet, cellDisableTimeChannel, cellAlertAnnunciationTimeChannel, cellDependentTimeChannel, cellText, cellAlg, cellAltAlg, cellAltAlgTC)
                {
                    RecordData = { HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false) }
                };
            }
            return new LoopUnitDGVRecord[1] { R };
        }
        /// <summary>
        /// The clone takes Name and Id from the record but Parent from this instance, and shares
        /// the cached row. Consumption is not carried over: ExtraInit gives the clone a fresh
        /// ExternalPowerSupplyConsumption.
        /// </summary>
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            return new EPS3366(Rec.Name, Rec.Id, Parent)
            {
                R = R
            };
        }

        /// <summary>
        /// A null or non-EPS3366 argument makes the as-cast yield null, so the result is false
        /// before any field is compared. Otherwise both the base comparison and the Consumption
        /// comparison must hold.
        /// </summary>
        public override bool EBLEquals(EBLObject obj)
        {
            var clone = obj as EPS3366;
            return clone != null && (base.EBLEquals(obj) && Consumption.EBLEquals(clone.Consumption));
        }
    }
}
