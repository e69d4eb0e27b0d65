/*
 * Models an alarm acknowledge facility control: a loop unit with a type, a zone number, a repeat
 * counter, a heat abort flag and a fixed set of five zone addresses. The constructor sets defaults
 * and builds the zone addresses, and GetCheckLoopTypeCode picks a code from the type. The grid row
 * follows the same build-once cache in R as the other loop units. Cloning and EBLEquals both cover
 * every one of these settings.
 */
using IDocument = BRARINIA.ZENRELIA.Data.IDocument;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class AlarmAcknowledgeFacilityControl : LoopUnit, IAlarmAcknowledgeFacilityControl
    {
        /// <summary>
        /// Declared limit of five zone addresses. CreateZoneAddresses and EBLEquals use the literal
        /// 5 rather than this constant, so changing it alone does not change the array size or the
        /// comparison.
        /// </summary>
        public const int MaxZA = 5;

        /// <summary>
        /// Cached grid row, built by GetDGVRecords, cleared by ClearDGVRecords and shared with
        /// clones.
        /// </summary>
        private LoopUnitDGVRecord R;

        public BRARINIA.ZENRELIA.Types.eAAFCType AAFCType { get; set; }

        public uint AAFCZone { get; set; }

        public BRARINIA.ZENRELIA.Types.ZoneAddress[] ZoneAddresses { get; set; }

        public AlarmAcknowledgeFacilityControl() : this("", 0u, null) { }

        /// <summary>
        /// Defaults are zone 0, the type whose underlying value is 0, a repeat counter of 1 and no
        /// abort on heat.
        /// </summary>
        public AlarmAcknowledgeFacilityControl(string Name, uint Id, EBLObject Parent)
            : base(Name, Id, Parent, (uint)BRARINIA.ZENRELIA.Types.eLoopUnitType.AAFC, 2, 5)
        {
            AAFCZone = 0;
            AAFCType = (BRARINIA.ZENRELIA.Types.eAAFCType)0;
            RepeatCounter = 1;
            AbortDelayOnHeat = false;
            CreateZoneAddresses();
        }

        /// <summary>
        /// Virtual and called from the constructor, so a subclass override runs before that
        /// subclass's constructor body. Each slot gets its own new ZoneAddress.
        /// </summary>
        public virtual void CreateZoneAddresses()
        {
            ZoneAddresses = new BRARINIA.ZENRELIA.Types.ZoneAddress[5];
            for (int i = 0; i < 5; i++)
            {
                ZoneAddresses[i] = new BRARINIA.ZENRELIA.Types.ZoneAddress();
            }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateAlarmAcknowledgeFacilityControlPropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override int TreeViewImageListIndex
        {
            get
            {
                return 29;
            }
        }

        /// <summary>
        /// Type value 1 yields 54; every other type, including the default 0, yields 2.
        /// </summary>
        public override int GetCheckLoopTypeCode()
        {
            if (AAFCType == (BRARINIA.ZENRELIA.Types.eAAFCType)1)
            {
                return 54;
            }
            return 2;
        }

        public override void ClearDGVRecords()
        {
            R = null;
        }

        /// <summary>
        /// Same layout as the other loop units: Id and Name come from this unit, all other columns
        /// start empty, and the HausAlarm record is replaced after construction.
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

                // No check box at AAFC 
                R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, false, false);
            }

            return new LoopUnitDGVRecord[] { R };
        }

        /// <summary>
        /// The clone takes its name and id from the grid record but shares the ZoneAddresses array
        /// and the cached row R with this object by reference, so editing one changes the other.
        /// AbortDelayOnHeat is copied along with the other settings.
        /// </summary>
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            return new AlarmAcknowledgeFacilityControl(Rec.Name, Rec.Id, Parent)
            {
                ZoneAddresses = ZoneAddresses,
                AAFCZone = AAFCZone,
                AAFCType = AAFCType,
                RepeatCounter = RepeatCounter,
                AbortDelayOnHeat = AbortDelayOnHeat,
                R = R
            };
        }

        public override bool EBLEquals(EBLObject obj)
        {
            AlarmAcknowledgeFacilityControl a = obj as AlarmAcknowledgeFacilityControl;
            if (a != null)
            {
                // Both arrays need at least five entries. Casting to object makes != compare
                // references and bypass any operator ZoneAddress defines, so two units whose zone
                // addresses hold the same values in separate objects are unequal.
                for (int i = 0; i < 5; i++)
                {
                    if ((object)ZoneAddresses[i] != (object)a.ZoneAddresses[i])
                    {
                        return false;
                    }
                }
                // AbortDelayOnHeat is compared here; the clone above carries it over.
                return (AAFCType == a.AAFCType && AAFCZone == a.AAFCZone && RepeatCounter == a.RepeatCounter && AbortDelayOnHeat == a.AbortDelayOnHeat && base.EBLEquals(obj));
            }
            return false;
        }

        /// <summary>
        /// Always true for this unit type.
        /// </summary>
        public override bool IsLimitedActive
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Starts at 1 in the constructor; cloning copies it and EBLEquals compares it.
        /// </summary>
        public int RepeatCounter { get; set; }

        public bool AbortDelayOnHeat { get; set; }
    }
}
