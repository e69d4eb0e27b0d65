/*
 * Models a smoke-detector-type loop unit holding one alarm point and one AlgorithmData with
 * regular and alternative algorithms plus a time channel for the alternative. Constructor
 * arguments fill both; GetAlarmPoints and GetAlgorithmData wrap them in one-element arrays.
 * GetDGVRecords flattens that state into one grid row cached in R. CloneFromLoopUnitDGVRecord
 * turns an edited row back into a new unit through the full constructor, and ClearDGVRecords
 * forces the next row to be rebuilt from current state.
 */
using System;


using BRARINIA.ZENRELIA.Types;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Collections;

using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IMsgDev;


namespace BRARINIA.ZENRELIA.Data.Units
{
	public class OPT2304 : LoopUnit
	{
		// Attribute
		public AlarmPoint AlarmPoint;
		public AlgorithmData	 AlgorithmData;


		public OPT2304()
		: base("", 0, null, 0x4c, 1.8, 3.8)
		{
			// The parameterless constructor uses an empty name, id 0 and no parent, with a
			// GENERAL-source alarm point and a fresh AlgorithmData.
			this.AlarmPoint = CreateAlarmPoint();
			this.AlarmPoint.AlarmSource = eAlarmSource.GENERAL;
			this.AlgorithmData = new AlgorithmData();
		}
		public OPT2304(string theName, uint theId, EBLObject theParent, uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText, Algorithm theRegularAlgorithm, Algorithm theAlternativeAlgorithm, EBLObject theAlternativeAlgorithmTimeChannel)
		: base(theName, theId, theParent, 0x4c, 1.8, 3.8)
		{
			// CreateAlarmPoint receives a fixed false and the GENERAL source alongside the
			// caller's values, and the alarm point's Parent is then set to this unit.
			AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, false, eAlarmSource.GENERAL, theFreeText);
			AlarmPoint.Parent = this;
			this.AlgorithmData = new  AlgorithmData();
			this.AlgorithmData.RegularAlgorithm = theRegularAlgorithm;
			this.AlgorithmData.AlternativeAlgorithm = theAlternativeAlgorithm;
			this.AlgorithmData.AlternativeAlgorithmTimeChannel = theAlternativeAlgorithmTimeChannel;

		}

		public override AlarmPoint[] GetAlarmPoints()
		{
			return new AlarmPoint[] {AlarmPoint};
		}

		public override AlgorithmData[] GetAlgorithmData()
		{
			return new AlgorithmData[] { this.AlgorithmData };
		}

        public override bool IsSmokeDetectorType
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
				return 3;
			}
		}


		#region LoopUnitDGVRecord

		LoopUnitDGVRecord R = null;

		public override void ClearDGVRecords()
		{
			R = null;
		}

		public override LoopUnitDGVRecord[] GetDGVRecords()
		{

			// Reads the alarm point and algorithm data only when no row is cached. Edits made to
			// the unit afterwards stay out of the row until ClearDGVRecords resets R.
			if (R == null)
			{
                LoopUnitDGVRecord.UIntRecord IdStatus = new LoopUnitDGVRecord.UIntRecord(this.Id, true, false, false);
                LoopUnitDGVRecord.StringRecord NameStatus = new LoopUnitDGVRecord.StringRecord(this.Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord ZoneStatus = new LoopUnitDGVRecord.UIntRecord(this.AlarmPoint.Zone, true, false, false);
                LoopUnitDGVRecord.UIntRecord AddressStatus = new LoopUnitDGVRecord.UIntRecord(this.AlarmPoint.Address, true, false, false);
                LoopUnitDGVRecord.BoolRecord DelayedStatus = new LoopUnitDGVRecord.BoolRecord(this.AlarmPoint.Delayed, true, false, false);
                LoopUnitDGVRecord.BoolRecord HausAlarmStatusA = new LoopUnitDGVRecord.BoolRecord(this.AlarmPoint.HausAlarm, true, false, false);
                LoopUnitDGVRecord.BoolRecord QuietStatus = new LoopUnitDGVRecord.BoolRecord(this.AlarmPoint.QuietAlarm, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord DependentTCStatus = new LoopUnitDGVRecord.EBLObjectRecord(this.AlarmPoint.TwoUnitDependentTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord DateTCStatus = new LoopUnitDGVRecord.EBLObjectRecord(this.AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord DisableTC = new LoopUnitDGVRecord.EBLObjectRecord(this.AlarmPoint.DisableTimeChannel, true, false, false);
                LoopUnitDGVRecord.StringRecord FreeText = new LoopUnitDGVRecord.StringRecord(this.AlarmPoint.FreeText, true, false, false);
                // The three algorithm records use the flags false, true, false, unlike the true,
                // false, false of the alarm point records.
                LoopUnitDGVRecord.EBLObjectRecord AlgRecord = new LoopUnitDGVRecord.EBLObjectRecord(this.AlgorithmData.RegularAlgorithm, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AltAlgRecord = new LoopUnitDGVRecord.EBLObjectRecord(this.AlgorithmData.AlternativeAlgorithm, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AltAlgTCRecord = new LoopUnitDGVRecord.EBLObjectRecord(this.AlgorithmData.AlternativeAlgorithmTimeChannel, false, true, false);

                R = new LoopUnitDGVRecord(this, 0, IdStatus, NameStatus, ZoneStatus, AddressStatus, DelayedStatus, QuietStatus,
                        DisableTC, DateTCStatus, DependentTCStatus, FreeText, AlgRecord, AltAlgRecord, AltAlgTCRecord);
                // HausAlarm is not among the constructor arguments, so its record is attached to
                // RecordData after construction.
                R.RecordData.HausAlarm = HausAlarmStatusA;
			}
			return new LoopUnitDGVRecord[] { R };
		}

		public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
		{
			// The Alg and AltAlg casts pass null through but throw InvalidCastException for a
			// non-Algorithm value. fDependent is fixed to false, and Quiet, HausAlarm and Delayed
			// are copied onto the alarm point afterwards.
			OPT2304 Copy = new OPT2304(Rec.Name, Rec.Id, this.Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, Rec.DisableTC, false, Rec.DependentTC, Rec.Text, (Algorithm)Rec.Alg, (Algorithm)Rec.AltAlg, Rec.AltAlgTC);
			Copy.AlarmPoint.QuietAlarm =  Rec.Quiet;
			Copy.AlarmPoint.HausAlarm =  Rec.HausAlarm;
			Copy.AlarmPoint.Delayed = Rec.Delayed;
			// The new unit takes over this unit's cached row rather than building one from Rec.
			Copy.R = this.R;
			return Copy;
		}

		#endregion

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateOPT2304PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override ContextMenuStrip GetContextMenuStrip( BRARINIA.ZENRELIA.UIToDataBridge.IEBLMenuFactory F )
        {
            return F.GetSensorLoopUnitContextMenu(this);
        }

        protected override uint[] GetAdresses()
        {
            // Returns a single address equal to the id plus 128; for example, id 10 gives 138.
            return new uint[] { _Id + 128 };
        }

		public override bool IsLimitedActive
		{
			get
			{
				return true;
			}
		}

        
	}
}
