using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// This class represents the ASB 3378. This sounder/siren loop unit has three
    /// different output (high, Medium and low) and hence, three different sound types.
    /// </summary>
    public class ASB3378 : SounderOrSiren
    {
        /// <summary>
        /// Constructor. Its default values are set.
        /// </summary> 
        public ASB3378() : base(11, 2.0, 12.0)
        {
        }

        /// <summary>
        /// Overridden constructor. Its values are set too.
        /// </summary>
        /// <param name="theName"></param>
        /// <param name="theId"></param>
        /// <param name="theParent"></param>
        public ASB3378(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, 11, 2.0, 12.0)
        {
        }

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
        ///  This ImageListIndex Defines the Icon for the Loop Unit in the Plan tree.
        /// </summary>
        public override int TreeViewImageListIndex
        {
            get { return 17; }
        }

        /// <summary>
        /// Create the Dialog box type, which has to show button,
        /// if the object is inserted into the plan tree and this dialog box
        /// has to be shown.
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="F"></param>
        /// <param name="Parameters"></param>
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            // The dialog is modal, so this call returns only after the user closes the property
            // form.
            F.CreateASB3378PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override void ClearDGVRecords()
        {
            // Dropping the cached row makes the next GetDGVRecords build a fresh one from the
            // current Id and Name.
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // The row is built once and cached, so the grid keeps editing the same record object
            // until ClearDGVRecords is called.
            if (R == null)
            {
                LoopUnitDGVRecord.UIntRecord addressRecord = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false);
                LoopUnitDGVRecord.StringRecord nameRecord = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                // A sounder has no alarm point, so zone, group and the algorithm columns are
                // filled with zero, false or null and passed with the second flag false and the
                // third true.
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
                // The record constructor takes the three time channel records in reset, time,
                // algorithm order, which is the reverse of how they are declared above.
                R = new LoopUnitDGVRecord(this, 0, addressRecord, nameRecord, zoneRecord, alarmGroupNoRecord, delayedRecord, quietRecord, algTResetRecord, algTimeRecord, algRecord, textRecord, rAlgRecord, rAlgTimeRecord, rAlgTResetRecord);
                // HausAlarm is set after construction because the constructor call here has no
                // parameter for it.
                R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
            }
            return new LoopUnitDGVRecord[] { R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // Outputs are taken over by reference, not copied, so the clone and this unit share
            // the same output objects.
            ASB3378 unit = new ASB3378(Rec.Name, Rec.Id, Parent)
            {
                HighPriorityOutput = HighPriorityOutput,
                MediumPriorityOutput = MediumPriorityOutput,
                LowPriorityOutput = LowPriorityOutput,
                HighPrioritySoundType = HighPrioritySoundType,
                MediumPrioritySoundType = MediumPrioritySoundType,
                LowPrioritySoundType = LowPrioritySoundType
            };
            // Reparenting the shared outputs moves them to the clone, so after this call they no
            // longer point back to this unit.
            unit.HighPriorityOutput.Parent = unit;
            unit.MediumPriorityOutput.Parent = unit;
            unit.LowPriorityOutput.Parent = unit;
            // The clone keeps the cached grid row, so the row built for this unit now also stands
            // for the clone.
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
        private bool EqualSoundTypes(ASB3378 sir)
        {
            // Only the three sound types are compared here; outputs and power values are left to
            // the base comparison.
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
            ASB3378 oASB3378 = obj as ASB3378;
            // A null or a unit of another type gives false before any sound type is read.
            return oASB3378 != null && (EqualSoundTypes(oASB3378) && base.EBLEquals(obj));
        }

        private LoopUnitDGVRecord R;
    }
}
