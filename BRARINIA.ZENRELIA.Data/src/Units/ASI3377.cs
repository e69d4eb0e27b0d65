using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// This class represents the ASI 3377. This sounder/siren loop unit has three
    /// different output (high, Medium and low) and hence, three different sound types.
    /// </summary>
    public class ASI3377 : SounderOrSiren
    {
        /// <summary>
        /// Constructor. Its default values are set.
        /// </summary> 

        public ASI3377() : base(10, 1.0, 13.0)
        {
        }
        /// <summary>
        /// Overridden constructor. Its default values are set.
        /// The parameters <paramref name="theName"/>,<paramref name="theId"/> and <paramref name="theParent"/>
        /// are forwarded to the constructor of the superclass <see cref="LoopUnit"/>.
        /// </summary>
        /// <param name="theName"></param>
        /// <param name="theId"></param>
        /// <param name="theParent"></param>
        public ASI3377(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, 10, 1.0, 13.0)
        {
        }

        #region Properties of EBLObject

        /// <summary>
        ///  This ImageListIndex Defines the Icon for the Loop Unit in the Plan tree.
        /// </summary>
        public override int TreeViewImageListIndex
        {
            get { return 18; }
        }

        #endregion


        /// <summary>
        /// Return true, since this loop unit is a Sounder/Siren loop unit.
        /// </summary>
        public override bool IsSounderOrSirenType
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Edit the properties of the current loopunit by creating
        /// the property dialog. Hence, just call the factory method
        /// </summary>
        /// <param name="Document">Current document</param> 
        /// <param name="F">The factory</param>
        /// <param name="Parameters">The passed parameters to create the property form</param>
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateASI3377PropertyForm(Document, this, Parameters).ShowDialog();
        }
        public override void ClearDGVRecords()
        {
            // Clearing the cache forces the next GetDGVRecords to rebuild the row from the current
            // Id and Name.
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // The row is built once and reused until ClearDGVRecords resets it, so later changes
            // to Id or Name do not show until then.
            if (R == null)
            {
                LoopUnitDGVRecord.UIntRecord addressRecord = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false);
                LoopUnitDGVRecord.StringRecord nameRecord = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                // This sounder has no alarm point, so every alarm column holds a zero, false or
                // null value with the second flag false and the third true.
                LoopUnitDGVRecord.UIntRecord zoneRecord = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                LoopUnitDGVRecord.UIntRecord alarmGroupNoRecord = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                LoopUnitDGVRecord.BoolRecord delayedRecord = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.BoolRecord quietRecord = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord algRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord algTimeRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord algTResetRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.StringRecord textRecord = new LoopUnitDGVRecord.StringRecord(string.Empty, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord rAlgRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord rAlgTimeRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord rAlgTResetRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                // The time channel records go to the constructor in reset, time, algorithm order,
                // opposite to their declaration order above.
                R = new LoopUnitDGVRecord(this, 0, addressRecord, nameRecord, zoneRecord, alarmGroupNoRecord, delayedRecord, quietRecord, algTResetRecord, algTimeRecord, algRecord, textRecord, rAlgRecord, rAlgTimeRecord, rAlgTResetRecord);
                // HausAlarm has no constructor parameter, so it is assigned to the record data
                // afterwards.
                R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
            }
            return new LoopUnitDGVRecord[] { R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The outputs are assigned by reference, so the new unit and this one share the same
            // output objects.
            ASI3377 unit = new ASI3377(Rec.Name, Rec.Id, Parent)
            {
                HighPriorityOutput = HighPriorityOutput,
                MediumPriorityOutput = MediumPriorityOutput,
                LowPriorityOutput = LowPriorityOutput,
                HighPrioritySoundType = HighPrioritySoundType,
                MediumPrioritySoundType = MediumPrioritySoundType,
                LowPrioritySoundType = LowPrioritySoundType
            };
            // Setting Parent on the shared outputs hands them to the clone; they stop pointing
            // back to this unit.
            unit.HighPriorityOutput.Parent = unit;
            unit.MediumPriorityOutput.Parent = unit;
            unit.LowPriorityOutput.Parent = unit;
            // The clone reuses this unit's cached grid row instead of building its own.
            unit.R = R;

            return unit;
        }

        /// <summary>
        /// Check, if the sound types of the current
        /// instance are equal to the ones of the passed Sounder/SirenLoopUnit <paramref name="sir"/>.
        /// </summary>
        /// <param name="sir"></param>
        /// <returns>Returns true, if the sound types of the current object are equal to the ones 
        /// of the passed Sounder/Siren loop unit; false otherwise.</returns>
        private bool EqualSoundTypes(ASI3377 sir)
        {
            // Only the sound types take part here; everything else is left to base.EBLEquals.
            return LowPrioritySoundType == sir.LowPrioritySoundType &&
                   MediumPrioritySoundType == sir.MediumPrioritySoundType &&
                   HighPrioritySoundType == sir.HighPrioritySoundType;
        }

        /// <summary>
        /// Check, if the current instance equals the given object 
        /// <paramref name="obj"/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool EBLEquals(EBLObject obj)
        {
            ASI3377 oASI3377 = obj as ASI3377;
            // Null or any other type yields false without touching the sound types.
            return oASI3377 != null && (EqualSoundTypes(oASI3377) && base.EBLEquals(obj));
        }
        private LoopUnitDGVRecord R;
    }
}
