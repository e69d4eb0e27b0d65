/*
 * Models a loop unit with one smoke alarm point and a block of type-specific settings, and maps
 * both to and from one grid row. The alarm point comes from the overridden CreateAlarmPoint
 * methods, which build a ZoneLineAlarmPoint whose parent is this unit. GetDGVRecords builds the
 * row once and caches it in R until ClearDGVRecords drops it. CloneFromLoopUnitDGVRecord reads an
 * edited row back into a new instance that shares that cached row.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class AspectLazeer : LoopUnit
	{
		/// <summary>
		/// The unit's only alarm point. Only the constructors assign it, so GetAlarmPoints and the
		/// grid row read this same object.
		/// </summary>
		private AlarmPoint _AlarmPoint;
		private AspectLazeerSpecificInformation _AspectLazeerSpecificInformation;

		public AlarmPoint AlarmPoint
		{
			get
			{
				return this._AlarmPoint;
			}
		}

		public AspectLazeerSpecificInformation SpecificInformation
		{
			get
			{
				return this._AspectLazeerSpecificInformation;
			}
		}

		public AspectLazeer() : base(string.Empty, 0, null, 83, 2.1, 2.1)
		{
			this._AlarmPoint = this.CreateAlarmPoint();
			this._AlarmPoint.AlarmSource = eAlarmSource.Smoke;
			this._AspectLazeerSpecificInformation = new AspectLazeerSpecificInformation();
		}

		public AspectLazeer(string theName, uint theId, EBLObject theParent, uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText) : base(theName, theId, theParent, 83, 2.1, 2.1)
		{
			// Quiet is created false here; CloneFromLoopUnitDGVRecord sets QuietAlarm from the row
			// afterwards.
			this._AlarmPoint = this.CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, false, eAlarmSource.Smoke, theFreeText);
			this._AspectLazeerSpecificInformation = new AspectLazeerSpecificInformation();
		}

		public override AlarmPoint CreateAlarmPoint()
		{
			return new ZoneLineAlarmPoint { Parent = this };
		}

		public override AlarmPoint CreateAlarmPoint(uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, bool fQuiet, eAlarmSource theAlarmSource, string theFreeText)
		{
			return new ZoneLineAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, fQuiet, theAlarmSource, theFreeText) { Parent = this };
		}

		public override AlarmPoint[] GetAlarmPoints()
		{
			return new AlarmPoint[1] { this._AlarmPoint };
		}

		/// <summary>
		/// Accepts whatever the base accepts plus AspectNitroGrizzle. That type's override accepts
		/// this one in return, so the pair stays symmetric only while both overrides are kept in
		/// step.
		/// </summary>
		public override bool IsCheckLoopCompatible(LoopUnit lu)
		{
			return base.IsCheckLoopCompatible(lu) || (lu is AspectNitroGrizzle);
		}

		public override bool IsAspectType
		{
			get
			{
				return true;
			}
		}

		public override bool IsHeatDetectorType
		{
			get
			{
				return false;
			}
		}

		public override int TreeViewImageListIndex
		{
			get
			{
				return 35;
			}
		}

		public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			Form AspectLazeerForm = F.CreateAspectLazeerPropertyForm(Document, this, Parameters);
			AspectLazeerForm.ShowDialog();
		}

		/// <summary>
		/// Cached grid row. Null means GetDGVRecords rebuilds it from current values, so
		/// ClearDGVRecords must run after the unit changes outside the grid.
		/// </summary>
		private LoopUnitDGVRecord R = null;
		public override void ClearDGVRecords()
		{
			this.R = null;
		}

		public override LoopUnitDGVRecord[] GetDGVRecords()
		{
			// Built only on the first call after construction or ClearDGVRecords; later calls
			// return the same row object.
			if (this.R == null)
			{
				LoopUnitDGVRecord.UIntRecord Address = new LoopUnitDGVRecord.UIntRecord(this.Id, true, false, false);
				LoopUnitDGVRecord.StringRecord Name = new LoopUnitDGVRecord.StringRecord(this.Name, true, false, false);
				LoopUnitDGVRecord.UIntRecord Zone = new LoopUnitDGVRecord.UIntRecord(this._AlarmPoint.Zone, true, false, false);
				LoopUnitDGVRecord.UIntRecord Address2 = new LoopUnitDGVRecord.UIntRecord(this._AlarmPoint.Address, true, false, false);
				LoopUnitDGVRecord.BoolRecord Delayed = new LoopUnitDGVRecord.BoolRecord(this._AlarmPoint.Delayed, true, false, false);
				LoopUnitDGVRecord.BoolRecord HausAlarm = new LoopUnitDGVRecord.BoolRecord(this.AlarmPoint.HausAlarm, true, false, false);
				// Quiet is shown as a fixed false value with the false, true, false flag pattern
				// that the null columns below also use.
				LoopUnitDGVRecord.BoolRecord Quiet = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AlarmObject3 = new LoopUnitDGVRecord.EBLObjectRecord(this._AlarmPoint.TwoUnitDependentTimeChannel, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord AlertAnnunciationTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(this._AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord DisableTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(this._AlarmPoint.DisableTimeChannel, true, false, false);
				LoopUnitDGVRecord.StringRecord Text = new LoopUnitDGVRecord.StringRecord(this._AlarmPoint.FreeText, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord AlarmObject4 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AlarmObject5 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AlarmObject6 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AspectLazeerAlarmDetectionType = new LoopUnitDGVRecord.EBLObjectRecord(this.SpecificInformation.DetectionType, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord AspectLazeerAlternativeAlarmDetectionType = new LoopUnitDGVRecord.EBLObjectRecord(this.SpecificInformation.AlternativeType, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord AspectLazeerAlternativeAlarmDetectionTypeTC = new LoopUnitDGVRecord.EBLObjectRecord(this.SpecificInformation.AlternativeTypeTimeChannel, true, false, false);
				// DisableTime is an int shown in a uint column. The cast keeps the bits, so 30
				// stays 30 while -1 would appear as 4294967295.
				LoopUnitDGVRecord.UIntRecord AspectLazeerAlternativeAlarmDisableTime = new LoopUnitDGVRecord.UIntRecord((uint)this.SpecificInformation.DisableTime, true, false, false);

				// The records are positional: the constructor's order decides each column, not the
				// declaration order above, so DisableTimeChannel comes before
				// AlertAnnunciationTimeChannel. HausAlarm has no constructor slot and is attached
				// to RecordData afterwards.
				this.R = new LoopUnitDGVRecord(this, 0, Address, Name, Zone, Address2, Delayed, Quiet, DisableTimeChannel, AlertAnnunciationTimeChannel, AlarmObject3, Text, AlarmObject4, AlarmObject5, AlarmObject6, AspectLazeerAlarmDetectionType, AspectLazeerAlternativeAlarmDetectionType, AspectLazeerAlternativeAlarmDetectionTypeTC, AspectLazeerAlternativeAlarmDisableTime);
				this.R.RecordData.HausAlarm = HausAlarm;
			}
			return new LoopUnitDGVRecord[] { this.R };
		}

		public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
		{
			// Passes fDependent as false. The nested initializers then set properties on the
			// objects the new constructor made, casting the detection values back to
			// AspectLazeerDetectionType and the disable time back to int. The cached row goes to
			// the clone by reference.
			return new AspectLazeer(Rec.Name, Rec.Id, this.Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, Rec.DisableTC, false, Rec.DependentTC, Rec.Text)
			{
				AlarmPoint = { QuietAlarm = Rec.Quiet, Delayed = Rec.Delayed, HausAlarm = Rec.HausAlarm },
				SpecificInformation = { DetectionType = (AspectLazeerDetectionType)Rec.AspectLazeerDetectionType, DisableTime = (int)Rec.AspectLazeerDisableTime, AlternativeType = (AspectLazeerDetectionType)Rec.AspectLazeerAlternativeDetectionType, AlternativeTypeTimeChannel = Rec.AspectLazeerAlternativeDetectionTypeTC },
				R = this.R
			};
		}
	}
}
