/*
 * Models a smoke-detector-type loop unit with one alarm point and one set of regular and
 * alternative algorithm data, each exposed through a one-element array. The full constructor
 * builds the alarm point from zone, address, time channels and free text, and stores the three
 * algorithm settings. GetDGVRecords turns that state into one grid row cached in R until
 * ClearDGVRecords drops it. CloneFromLoopUnitDGVRecord builds a new unit from an edited row
 * through the same constructor and hands it this unit's cached row.
 */
using BRARINIA.ZENRELIA.Types;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Collections;

using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IMsgDev;


namespace BRARINIA.ZENRELIA.Data.Units
{
	public class ION2300 : LoopUnit
	{
		public AlarmPoint AlarmPoint;
		public AlgorithmData	 AlgorithmData;

		public ION2300()
		: base("", 0, null, 0x4b, 1.7, 3.7)
		{
			// The default constructor gives the alarm point a GENERAL source and a new, empty
			// AlgorithmData.
			this.AlarmPoint = CreateAlarmPoint();
			this.AlarmPoint.AlarmSource = eAlarmSource.GENERAL;
			this.AlgorithmData = new AlgorithmData();
		}
		public ION2300(string theName, uint theId, EBLObject theParent, uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText, Algorithm theRegularAlgorithm, Algorithm theAlternativeAlgorithm, EBLObject theAlternativeAlgorithmTimeChannel)
		: base(theName, theId, theParent, 0x4b, 1.7, 3.7)
		{
			// Passes a fixed false and the GENERAL source to CreateAlarmPoint, then sets the alarm
			// point's Parent to this unit.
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
			return new AlgorithmData[] { AlgorithmData };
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

			// The row is built once from the current alarm point and algorithm data. Later changes
			// to zone, address, flags or text are not reflected until ClearDGVRecords runs.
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
                // The algorithm records take the flags false, true, false, while the alarm point
                // records above take true, false, false.
                LoopUnitDGVRecord.EBLObjectRecord AlgRecord = new LoopUnitDGVRecord.EBLObjectRecord(this.AlgorithmData.RegularAlgorithm, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AltAlgRecord = new LoopUnitDGVRecord.EBLObjectRecord(this.AlgorithmData.AlternativeAlgorithm, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AltAlgTCRecord = new LoopUnitDGVRecord.EBLObjectRecord(this.AlgorithmData.AlternativeAlgorithmTimeChannel, false, true, false);

                R = new LoopUnitDGVRecord(this, 0, IdStatus, NameStatus, ZoneStatus, AddressStatus, DelayedStatus, QuietStatus,
                        DisableTC, DateTCStatus, DependentTCStatus, FreeText, AlgRecord, AltAlgRecord, AltAlgTCRecord);
                // The constructor call has no HausAlarm slot, so the record is attached to
                // RecordData afterwards.
                R.RecordData.HausAlarm = HausAlarmStatusA;
			}
			return new LoopUnitDGVRecord[] { R };
		}

		public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
		{
			// fDependent is always passed as false, and Quiet, HausAlarm and Delayed are set on
			// the new alarm point afterwards. A null Alg or AltAlg stays null; a value that is not
			// an Algorithm makes the cast throw InvalidCastException.
			ION2300 Copy = new ION2300(Rec.Name, Rec.Id, this.Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, Rec.DisableTC, false, Rec.DependentTC, Rec.Text, (Algorithm)Rec.Alg, (Algorithm)Rec.AltAlg, Rec.AltAlgTC);
				Copy.AlarmPoint.QuietAlarm =  Rec.Quiet;
			Copy.AlarmPoint.HausAlarm =  Rec.HausAlarm;
			Copy.AlarmPoint.Delayed = Rec.Delayed;
			// The copy reuses this unit's cached row.
			Copy.R = this.R;
			return Copy;	
		}

		#endregion

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateION2300PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override ContextMenuStrip GetContextMenuStrip( BRARINIA.ZENRELIA.UIToDataBridge.IEBLMenuFactory F )
        {
            return F.GetSensorLoopUnitContextMenu(this);
        }

        /// <summary>
        /// Reports one address, 128 above the id; for example, id 5 gives 133.
        /// </summary>
        protected override uint[] GetAdresses()
        {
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
