using System.Collections.Generic;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Represents the ASI4477. A sounder or siren loop unit.
    /// </summary>
    public class ASI4477 : SounderOrSiren, IShortCircuitIsolator, ISounderLoopUnit
    {
        /// <summary>
        /// Constructor. Its default values are set.
        /// </summary> 
        public ASI4477()
            : base(77, 1.8, 10.0)
        {
            // Units made without a sequence number start at 0.
            SequenceNumber = 0;
        }

        /// <summary>
        /// Overridden constructor. Its default values are set.
        /// The parameters <paramref name="theName"/>,<paramref name="theId"/> and <paramref name="theParent"/>
        /// are forwarded to the constructor of the superclass <see cref="LoopUnit"/>.
        /// </summary>
        /// <param name="theName"></param>
        /// <param name="theId"></param>
        /// <param name="theParent"></param>
        /// <param name="theSequenceNumber"></param>
        public ASI4477(string theName, uint theId, EBLObject theParent, uint theSequenceNumber)
            : base(theName, theId, theParent, 77, 1.8, 10.0)
        {
            SequenceNumber = theSequenceNumber;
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
            get { return 18; }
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
            F.CreateASI4477PropertyForm(Document, this, Parameters).ShowDialog();
        }
        public override void ClearDGVRecords()
        {
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (R == null)
            {
                LoopUnitDGVRecord.UIntRecord addressRecord = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false);
                LoopUnitDGVRecord.StringRecord nameRecord = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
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
                // The sequence number is copied only when the row is first built; UpdateDGVRecords
                // keeps it current afterwards.
                R = new LoopUnitDGVRecord(this, 0, addressRecord, nameRecord, zoneRecord, alarmGroupNoRecord, delayedRecord, quietRecord, algTResetRecord, algTimeRecord, algRecord, textRecord, rAlgRecord, rAlgTimeRecord, rAlgTResetRecord, SequenceNumber);
            }
            return new LoopUnitDGVRecord[] { R };
        }

        public override void UpdateDGVRecords()
        {
            // Without a cached row there is nothing to update; the next GetDGVRecords picks up the
            // current sequence number.
            if (R != null)
                R.SCINo = SequenceNumber;
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The sequence number is read back from the grid column SCINo, so edits made in the
            // grid reach the clone.
            ASI4477 unit = new ASI4477(Rec.Name, Rec.Id, Parent, Rec.SCINo)
            {
                HighPriorityOutput = HighPriorityOutput,
                HighPrioritySoundType = HighPrioritySoundType,
                MediumPriorityOutput = MediumPriorityOutput,
                MediumPrioritySoundType = MediumPrioritySoundType,
                LowPriorityOutput = LowPriorityOutput,
                LowPrioritySoundType = LowPrioritySoundType,
                R = R
            };
            // The outputs are shared by reference, so this moves their Parent from this unit to
            // the clone.
            unit.HighPriorityOutput.Parent = unit;
            unit.MediumPriorityOutput.Parent = unit;
            unit.LowPriorityOutput.Parent = unit;

            return unit;
        }

        /// <summary>
        /// Check, if all high, medium and low priority output sound types are unique.
        /// </summary>
        /// <returns></returns>
        public bool HasUniqueSoundTypes()
        {
            // Only used outputs are checked; an unused output may carry any sound type, even a
            // duplicate one.
            List<eSoundType> soundTypes = new List<eSoundType>();
            if(HighPriorityOutput.IsUsed)
            {
                soundTypes.Add(HighPrioritySoundType);
            }

            if(MediumPriorityOutput.IsUsed)
            {
                // For example, if High and Medium are both used and both have the same sound type,
                // this returns false.
                foreach(eSoundType soundType in soundTypes)
                {
                    if(soundType == MediumPrioritySoundType)
                    {
                        return false;
                    }
                }
                soundTypes.Add(MediumPrioritySoundType);
            }

            if(LowPriorityOutput.IsUsed)
            {
                // Low is not added to the list because it is the last one checked.
                foreach (eSoundType soundType in soundTypes)
                {
                    if (soundType == LowPrioritySoundType)
                    {
                        return false;
                    }
                }
            }
            // With fewer than two used outputs this is always true.
            return true;
        }

        /// <summary>
        /// Check, if the sound types of the current
        /// instance are equal to the ones of the passed Sounder/SirenLoopUnit <paramref name="sir"/>.
        /// </summary>
        /// <param name="sir"></param>
        /// <returns>Returns true, if the sound types of the current object are equal to the ones 
        /// of the passed Sounder/Siren loop unit; false otherwise.</returns>
        private bool EqualSoundTypes(ASI4477 sir)
        {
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
            ASI4477 oASI4477 = obj as ASI4477;
            // The sequence number is part of equality, so two units that differ only in
            // SequenceNumber are not equal.
            return oASI4477 != null && (EqualSoundTypes(oASI4477) && SequenceNumber == oASI4477.SequenceNumber && base.EBLEquals(obj));
        }

        /// <summary>
        /// Get or set the sequence number of the loop unit.
        /// </summary>
        public uint SequenceNumber
        {
            get;
            set;
        }
        private LoopUnitDGVRecord R;
    }
}
