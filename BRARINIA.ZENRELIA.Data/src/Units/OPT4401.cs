/*
 * Models a smoke-detector-type loop unit with one alarm point and advanced algorithm data carrying
 * a learning-mode flag, which starts false in both constructors. GetDGVRecords caches one grid row
 * that adds a learning-mode column and a serial number, and ties the third flag of each algorithm
 * column to the learning mode. CloneFromLoopUnitDGVRecord rebuilds a unit from an edited row and
 * copies learning mode and serial number. It also sets the edited row's algorithm columns
 * read-only while learning is on.
 */
using BRARINIA.ZENRELIA.Types;
using System.Windows.Forms;


using BRARINIA.ZENRELIA.IMsgDev;

using BRARINIA.ZENRELIA.Collections;


namespace BRARINIA.ZENRELIA.Data.Units
{
	public class OPT4401 : LoopUnit
	{

		public AlarmPoint AlarmPoint;
		/// <summary>
		/// Declared as AdvancedAlgorithmData so LearningMode is reachable; GetAlgorithmData still
		/// hands it out as plain AlgorithmData.
		/// </summary>
		public AdvancedAlgorithmData AlgorithmData;

		public OPT4401()
		: base("", 0, null, 0x4f, 0.325, 1.325)
		{
			AlarmPoint = CreateAlarmPoint();
			this.AlarmPoint.AlarmSource = eAlarmSource.GENERAL;
			this.AlgorithmData = new AdvancedAlgorithmData();
			this.AlgorithmData.LearningMode = false;
		}
		public OPT4401(string theName, uint theId, EBLObject theParent, uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText, Algorithm theRegularAlgorithm, Algorithm theAlternativeAlgorithm, EBLObject theAlternativeAlgorithmTimeChannel)
		: base(theName, theId, theParent, 0x4f, 0.325, 1.325)
		{
			// Passes a fixed false and the GENERAL source. Learning mode is forced off whatever
			// the arguments, so the clone sets it afterwards.
			AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, false, eAlarmSource.GENERAL, theFreeText);
			this.AlarmPoint.Parent = this;
			this.AlgorithmData = new AdvancedAlgorithmData();
			this.AlgorithmData.RegularAlgorithm = theRegularAlgorithm;
			this.AlgorithmData.AlternativeAlgorithm = theAlternativeAlgorithm;
			this.AlgorithmData.AlternativeAlgorithmTimeChannel = theAlternativeAlgorithmTimeChannel;
			this.AlgorithmData.LearningMode = false;
		}

		public override AlarmPoint[] GetAlarmPoints()
		{
			return new AlarmPoint[] { AlarmPoint } ;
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
			// Built once and returned on every later call until ClearDGVRecords runs; the learning
			// mode at build time decides the algorithm columns' flags.
			if( R == null )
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
                LoopUnitDGVRecord.EBLObjectRecord DisableTCStatus = new LoopUnitDGVRecord.EBLObjectRecord(this.AlarmPoint.DisableTimeChannel, true, false, false);
                LoopUnitDGVRecord.StringRecord FreeText = new LoopUnitDGVRecord.StringRecord(this.AlarmPoint.FreeText, true, false, false);
                // The third flag of the three algorithm records follows LearningMode. For example,
                // with learning on, each record gets true, true, false; with it off, true, false,
                // false.
                LoopUnitDGVRecord.EBLObjectRecord AlgRecord = new LoopUnitDGVRecord.EBLObjectRecord(this.AlgorithmData.RegularAlgorithm, true, this.AlgorithmData.LearningMode, false);                 
				LoopUnitDGVRecord.EBLObjectRecord AltAlgRecord = new LoopUnitDGVRecord.EBLObjectRecord(this.AlgorithmData.AlternativeAlgorithm, true, this.AlgorithmData.LearningMode, false);                 
				LoopUnitDGVRecord.EBLObjectRecord AltAlgTCRecord = new LoopUnitDGVRecord.EBLObjectRecord(this.AlgorithmData.AlternativeAlgorithmTimeChannel, true, this.AlgorithmData.LearningMode, false);
				// Learning mode gets its own column, passed with SerialNumber after the algorithm
				// records.
				LoopUnitDGVRecord.BoolRecord LearningRecord = new LoopUnitDGVRecord.BoolRecord(this.AlgorithmData.LearningMode, true, false, false);
				LoopUnitDGVRecord.StringRecord SerialNumber = new LoopUnitDGVRecord.StringRecord(this.SerialNumber.ToString(), true, true, false);

				R = new LoopUnitDGVRecord(this, 0, IdStatus, NameStatus, ZoneStatus, AddressStatus, DelayedStatus, QuietStatus,
						DisableTCStatus, DateTCStatus, DependentTCStatus, FreeText, AlgRecord, AltAlgRecord, AltAlgTCRecord, LearningRecord, SerialNumber);
				R.RecordData.HausAlarm = HausAlarmStatusA;
			}
			return new LoopUnitDGVRecord[] { R };
		}


		public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
		{
			// fDependent is passed as false. A null Alg or AltAlg stays null, while any other
			// non-Algorithm value makes the cast throw.
			OPT4401 Copy = new OPT4401(Rec.Name, Rec.Id, this.Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, Rec.DisableTC, false, Rec.DependentTC, Rec.Text, (Algorithm)Rec.Alg, (Algorithm)Rec.AltAlg, Rec.AltAlgTC);
				Copy.AlarmPoint.QuietAlarm =  Rec.Quiet;
				Copy.AlarmPoint.HausAlarm =  Rec.HausAlarm;
				Copy.AlarmPoint.Delayed = Rec.Delayed;
				// Learning mode is set after construction because the constructor always resets it
				// to false.
				Copy.AlgorithmData.LearningMode = Rec.Learning;
				Copy.SerialNumber.FromString(Rec.SerialNumber);
				// These lines change the incoming row, not the copy: with Learning true, the
				// algorithm, alternative algorithm and alternative time-channel columns become
				// read-only.
				Rec.RecordData.Alg.ReadOnly = Rec.Learning;
				Rec.RecordData.AltAlg.ReadOnly = Rec.Learning;
				Rec.RecordData.AltAlgTC.ReadOnly = Rec.Learning;
				// The copy keeps this unit's cached row rather than the edited Rec.
				Copy.R = this.R;
				return Copy;	
		}

		#endregion

		public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			F.CreateOPT4401PropertyForm(Document, this, Parameters).ShowDialog();
		}

		public override ContextMenuStrip GetContextMenuStrip( BRARINIA.ZENRELIA.UIToDataBridge.IEBLMenuFactory F )
		{
			return F.GetSensorLoopUnitWithLEDContextMenu(this);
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
