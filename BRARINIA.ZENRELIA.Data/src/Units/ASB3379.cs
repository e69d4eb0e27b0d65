/*
 * Models a sounder or siren loop unit whose active current depends on a high-output switch, and
 * whose grid row fills zone, address and alarm settings with fixed values. GetDGVRecords builds
 * one row on first request and caches it in R until ClearDGVRecords drops it.
 * CloneFromLoopUnitDGVRecord makes a new unit from an edited row and carries over the priority
 * outputs, sound types, cached row and high-output flag. HasUniqueSoundTypes checks that the used
 * outputs do not repeat a sound type, and EBLEquals compares the high-output flag and all three
 * sound types before the base comparison.
 */
using System.Collections.Generic;

using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;

using System.Windows.Forms;

using BRARINIA.ZENRELIA.IMsgDev;




namespace BRARINIA.ZENRELIA.Data.Units
{
	public class ASB3379 : SounderOrSiren, ISounderLoopUnit
	{
		/// <summary>
		/// Returns the inherited AlternativeActiveConcumption3379 when HighSoundOutput is set;
		/// otherwise it returns 2.5, the same value passed as the last base constructor argument.
		/// </summary>
		public override double ActiveConsumption
		{
			get
			{
				if (_HighSoundOutput)
					return AlternativeActiveConcumption3379;
				else return 2.5;
			}
		}
		/// <summary>
		/// Both constructors start this false, so ActiveConsumption yields 2.5 until the flag is
		/// switched on.
		/// </summary>
		private bool _HighSoundOutput;
		public bool HighSoundOutput
		{
			get
			{
				return _HighSoundOutput;
			}
			set
			{
				_HighSoundOutput = value;
			}
		}

		public ASB3379()
		: base(0x51, 0.75, 2.5)
		{
			this._HighSoundOutput = false;
		}

		public ASB3379(string theName, uint theId, EBLObject theParent)
		: base( theName, theId, theParent, 0x51, 0.75, 2.5 )
		{
			this._HighSoundOutput = false;
		}

		#region EBLObject Members

		public override bool IsSounderOrSirenType
		{
			get
			{
				return true;
			}
		}

       
		public override int TreeViewImageListIndex
		{
			get
			{
				return 17;
			}
		}

		public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			F.CreateASB3379PropertyForm(Document, this, Parameters).ShowDialog();
		}

		#endregion

		LoopUnitDGVRecord R = null;

		public override void ClearDGVRecords()
		{
			R = null;
		}

		public override LoopUnitDGVRecord[] GetDGVRecords()
		{
			// The row is built once, and later calls return the same cached record in a fresh
			// one-element array. A changed Id or Name shows up only after ClearDGVRecords.
			if (R == null)
			{
				LoopUnitDGVRecord.UIntRecord IdStatus = new LoopUnitDGVRecord.UIntRecord( this.Id, true, false, false);
				LoopUnitDGVRecord.StringRecord NameStatus = new LoopUnitDGVRecord.StringRecord( this.Name, true, false, false);
				// Only Id and Name come from the unit; zone, address, delay, quiet, time channels,
				// free text and algorithm columns get fixed zero, false, null or empty values.
				LoopUnitDGVRecord.UIntRecord ZoneStatus = new LoopUnitDGVRecord.UIntRecord( 0, false, true, false);
				LoopUnitDGVRecord.UIntRecord AddressStatus = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
				LoopUnitDGVRecord.BoolRecord DelayedStatus = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
				LoopUnitDGVRecord.BoolRecord QuietStatus = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord DependentTCStatus = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord DateTCStatus = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord DisableTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.StringRecord FreeText = new LoopUnitDGVRecord.StringRecord(string.Empty, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AlgRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AltAlgRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AltAlgTCRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				// The time-channel records are passed in the order disable, date, dependent, which
				// differs from the order they were built in above.
				R = new LoopUnitDGVRecord(this, 0, IdStatus, NameStatus, ZoneStatus, AddressStatus, DelayedStatus, QuietStatus,
						DisableTC, DateTCStatus, DependentTCStatus, FreeText, AlgRecord, AltAlgRecord, AltAlgTCRecord);
				// The constructor call takes no HausAlarm argument, so a fixed false record is
				// attached to RecordData afterwards.
				R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
			}
			return new LoopUnitDGVRecord[] { R };
		}

		public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
		{
			ASB3379 SCopy = new ASB3379(Rec.Name, Rec.Id, this.Parent);

			// copy important subobjects which we do not or should not shall change while
			// editing the generic properties

			SCopy.HighPriorityOutput = this.HighPriorityOutput;
			// Each output is assigned from this unit and then has its Parent set to the copy.
			SCopy.HighPriorityOutput.Parent = SCopy;
			SCopy.MediumPriorityOutput = this.MediumPriorityOutput;
			SCopy.MediumPriorityOutput.Parent = SCopy;
			SCopy.LowPriorityOutput = this.LowPriorityOutput;
			SCopy.LowPriorityOutput.Parent = SCopy;

			SCopy.HighPrioritySoundType = this.HighPrioritySoundType;
			SCopy.MediumPrioritySoundType = this.MediumPrioritySoundType;
			SCopy.LowPrioritySoundType = this.LowPrioritySoundType;

			// The copy reuses this unit's cached row instead of building its own on first request.
			SCopy.R = this.R;

			// copy important subobjects which we do not or should not shall change while
			// editing the generic properties

			SCopy.HighSoundOutput = this.HighSoundOutput;

			return SCopy;
		}

        /// <summary>
        /// Collects the sound types of used outputs in priority order and returns false at the
        /// first repeat. Example: if high and medium are both used with type X, the medium check
        /// fails. If high is unused and medium and low are both X, the low check fails. Low is
        /// compared but never added, since nothing follows it.
        /// </summary>
        public bool HasUniqueSoundTypes()
        {
            List<eSoundType> SoundTypes = new List<eSoundType>();

            if (this.HighPriorityOutput.IsUsed)
            {
                SoundTypes.Add(this.HighPrioritySoundType);
            }

            if (this.MediumPriorityOutput.IsUsed)
            {
                foreach (eSoundType ThisSoundType in SoundTypes)
                {
                    if (ThisSoundType == this.MediumPrioritySoundType)
                    {
                        return false;
                    }
                }
                SoundTypes.Add(this.MediumPrioritySoundType);
            }

            if (this.LowPriorityOutput.IsUsed)
            {
                foreach (eSoundType ThisSoundType in SoundTypes)
                {
                    if (ThisSoundType == this.LowPrioritySoundType)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Compares all three sound types, whether or not the matching output is used.
        /// </summary>
        private bool EqualSoundTypes(ASB3379 sir)
        {
            if (this.LowPrioritySoundType != sir.LowPrioritySoundType) return false;
            if (this.MediumPrioritySoundType != sir.MediumPrioritySoundType) return false;
            if (this.HighPrioritySoundType != sir.HighPrioritySoundType) return false;
            return true;

        }

        public override bool EBLEquals(EBLObject obj)
        {
            // A null argument, or one that is not an ASB3379, compares unequal.
            ASB3379 OtherASB3379 = obj as ASB3379;
            if (OtherASB3379 == null) return false;

            if (this.HighSoundOutput != OtherASB3379.HighSoundOutput) return false;
            if (this.EqualSoundTypes(OtherASB3379) == false) return false;

            return base.EBLEquals(obj);
        }
    
    }
}
