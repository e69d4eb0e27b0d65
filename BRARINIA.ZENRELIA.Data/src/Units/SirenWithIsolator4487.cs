/*
 * Models a siren loop unit that isolates short circuits and drives three supervised voltage
 * outputs, one per priority, each paired with an integer sound type. The priority properties are
 * views onto fixed array slots: high at 0, medium at 1, low at 2. Replacing an output through a
 * property therefore replaces the entry GetOutputs returns. The grid record is cached until
 * cleared, UpdateDGVRecords copies the current sequence number into it, and HasUniqueSoundTypes
 * checks that the outputs in use do not share a sound type.
 */
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class SirenWithIsolator4487 : LoopUnit, IShortCircuitIsolator, ISounderLoopUnit
    {
        protected SupervisedVoltageOutput[] _Outputs;
        private LoopUnitDGVRecord DGVRecord;

        public int HighPrioritySoundType { get; set; }

        public SupervisedVoltageOutput HighPriorityOutput
        {
            get { return _Outputs[0]; }
            set { _Outputs[0] = value; }
        }

        public int LowPrioritySoundType { get; set; }
     
        public SupervisedVoltageOutput LowPriorityOutput
        {
            get { return _Outputs[2]; }
            set { _Outputs[2] = value; }
        }

        public int MediumPrioritySoundType { get; set; }
        
        public SupervisedVoltageOutput MediumPriorityOutput
        {
            get { return _Outputs[1]; }
            set { _Outputs[1] = value; }
        }

        public override bool IsSounderOrSirenType
        {
            get { return true; }
        }

        public SirenWithIsolator4487()
            : base("", 0, null, 93, 2, 10)
        {
            CreateOutputs();
        }

        public SirenWithIsolator4487(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, 93, 2, 10)
        {
            CreateOutputs();
        }

        /// <summary>
        /// The slot order set here decides which output each priority property reaches; reordering
        /// these lines would swap the priorities.
        /// </summary>
        public virtual void CreateOutputs()
        {
            _Outputs = new SupervisedVoltageOutput[3];
            _Outputs[0] = new SupervisedVoltageOutput("High Priority Output", 0, this);
            _Outputs[1] = new SupervisedVoltageOutput("Medium Priority Output", 1, this);
            _Outputs[2] = new SupervisedVoltageOutput("Low Priority Output", 2, this);
        }

        public override Output[] GetOutputs()
        {
            return _Outputs;
        }

        public override int TreeViewImageListIndex
        {
            get { return (int)TreeViewImageListSirenWithIsolator4487.Unit; }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateSirenWithIsolator4487PropertyForm(Document, this, Parameters).ShowDialog();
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
                // The record holds only id, name and sequence number; the serial number is written
                // onto it afterward.
                DGVRecord = new LoopUnitDGVRecord(this, 0, Id, Name, (uint)SequenceNumber);
                DGVRecord.SerialNumber = SerialNumber.ToString();
                DGVRecord.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false); 
            }
            return new LoopUnitDGVRecord[] { DGVRecord };
        }

        /// <summary>
        /// Copies this unit's three output objects into the clone's array slots through the
        /// priority properties, then reparents each one so it belongs to the clone. Sound types and
        /// the cached record carry over; the sequence and serial numbers come from the edited
        /// record.
        /// </summary>
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord R)
        {
            SirenWithIsolator4487 SU = new SirenWithIsolator4487(R.Name, R.Id, Parent);
            SU.SequenceNumber = R.SCINo;
            SU.HighPriorityOutput = HighPriorityOutput;
            SU.MediumPriorityOutput = MediumPriorityOutput;
            SU.LowPriorityOutput = LowPriorityOutput;
            foreach (SupervisedVoltageOutput o in SU._Outputs)
            {
                o.Parent = SU;
            }
            SU.HighPrioritySoundType   = HighPrioritySoundType;
            SU.MediumPrioritySoundType = MediumPrioritySoundType;
            SU.LowPrioritySoundType    = LowPrioritySoundType;
            SU.DGVRecord = DGVRecord;
            SU.SerialNumber.FromString(R.SerialNumber);
            return SU;
        }

        /// <summary>
        /// Rewrites only the sequence-number cell of an existing record; when nothing is cached it
        /// does nothing.
        /// </summary>
        public override void UpdateDGVRecords()
        {
            if (DGVRecord != null)
            {
                DGVRecord.SCINo = SequenceNumber;
            }
        }

        private bool EqualSoundTypes(SirenWithIsolator4487 sir)
        {
            return ((LowPrioritySoundType == sir.LowPrioritySoundType) && (MediumPrioritySoundType == sir.MediumPrioritySoundType) && (HighPrioritySoundType == sir.HighPrioritySoundType));
        }

        /// <summary>
        /// Sound types and sequence number are checked before the base comparison, so a mismatch in
        /// either returns false without calling the base.
        /// </summary>
        public override bool EBLEquals(EBLObject obj)
        {
            SirenWithIsolator4487 dst = obj as SirenWithIsolator4487;

            if (dst == null)
            {
                return false;
            }

            if (!EqualSoundTypes(dst))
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

        /// <summary>
        /// Only outputs whose IsUsed is set take part. Example: high in use with sound 3 and medium
        /// in use with sound 3 returns false. If medium is unused, its sound type is ignored, and a
        /// used low output with sound 3 is compared against high alone, so the result is again
        /// false. The low sound type is never added to the list because nothing is compared after
        /// it.
        /// </summary>
        public bool HasUniqueSoundTypes()
        {
            List<int> list = new List<int>();

            if (HighPriorityOutput.IsUsed)
            {
                list.Add(HighPrioritySoundType);
            }

            if (MediumPriorityOutput.IsUsed)
            {
                foreach (int i in list)
                {
                    if (i == MediumPrioritySoundType)
                    {
                        return false;
                    }
                }
                list.Add(MediumPrioritySoundType);
            }

            if (LowPriorityOutput.IsUsed)
            {
                foreach (int j in list)
                {
                    if (j == LowPrioritySoundType)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
