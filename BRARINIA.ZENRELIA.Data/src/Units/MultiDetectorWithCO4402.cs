/*
 * Models a single-point loop unit that reports itself as a smoke, heat and CO detector at once,
 * with a SmokeOnlyRequireCO option kept alongside its alarm point. GetDGVRecords builds and caches
 * one grid row holding the point's fields and that option. CloneFromLoopUnitDGVRecord builds a new
 * unit from an edited row and hands it the cached row. Property editing opens the CO detector
 * form, and the context menu comes from the sensor-with-LED factory method.
 */
using BRARINIA.ZENRELIA.UIToDataBridge;
using BRARINIA.ZENRELIA.Types;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class MultiDetectorWithCO4402 : LoopUnit
	{
		/// <summary>
		/// Public field. CloneFromLoopUnitDGVRecord's nested initializer writes QuietAlarm,
		/// HausAlarm and Delayed into the point the constructor created.
		/// </summary>
		public AlarmPoint AlarmPoint;

		public MultiDetectorWithCO4402() : base(string.Empty, 0, null, 85, 0.325, 1.325)
		{
			this.AlarmPoint = this.CreateAlarmPoint();
			// Both constructors give the point a Heat source.
			this.AlarmPoint.AlarmSource = eAlarmSource.Heat;
			this.SmokeOnlyRequireCO = false;
		}

		public MultiDetectorWithCO4402(string theName, uint theId, EBLObject theParent, uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText) : base(theName, theId, theParent, 85, 0.325, 1.325)
		{
			this.AlarmPoint = this.CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, false, eAlarmSource.Heat, theFreeText);
			this.AlarmPoint.Parent = this;
			this.SmokeOnlyRequireCO = false;
		}

		/// <summary>
		/// False after either constructor. It is copied onto R when the row is built and read back
		/// by the clone.
		/// </summary>
		public bool SmokeOnlyRequireCO { get; set; }

		public override AlarmPoint[] GetAlarmPoints()
		{
			return new AlarmPoint[1] { this.AlarmPoint };
		}

		public override bool IsSmokeDetectorType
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
				return true;
			}
		}

		public override bool IsCODetectorType
        {
			get { return true; }
        }

		public override int TreeViewImageListIndex
		{
			get
			{
				return 38;
			}
		}

		private LoopUnitDGVRecord R = null;
		public override void ClearDGVRecords()
		{
			this.R = null;
		}

		public override LoopUnitDGVRecord[] GetDGVRecords()
		{
			if (this.R == null)
			{
				LoopUnitDGVRecord.UIntRecord Address = new LoopUnitDGVRecord.UIntRecord(this.Id, true, false, false);
				LoopUnitDGVRecord.StringRecord Name = new LoopUnitDGVRecord.StringRecord(this.Name, true, false, false);
				LoopUnitDGVRecord.UIntRecord Zone = new LoopUnitDGVRecord.UIntRecord(this.AlarmPoint.Zone, true, false, false);
				LoopUnitDGVRecord.UIntRecord Address2 = new LoopUnitDGVRecord.UIntRecord(this.AlarmPoint.Address, true, false, false);
				LoopUnitDGVRecord.BoolRecord Delayed = new LoopUnitDGVRecord.BoolRecord(this.AlarmPoint.Delayed, true, false, false);
				LoopUnitDGVRecord.BoolRecord HausAlarm = new LoopUnitDGVRecord.BoolRecord(this.AlarmPoint.HausAlarm, true, false, false);
				// Unlike the Aspect units, Quiet here shows the point's actual QuietAlarm and uses
				// the same flags as the other data columns.
				LoopUnitDGVRecord.BoolRecord Quiet = new LoopUnitDGVRecord.BoolRecord(this.AlarmPoint.QuietAlarm, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord DependentTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(this.AlarmPoint.TwoUnitDependentTimeChannel, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord AlertAnnunciationTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(this.AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord DisableTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(this.AlarmPoint.DisableTimeChannel, true, false, false);
				LoopUnitDGVRecord.StringRecord Text = new LoopUnitDGVRecord.StringRecord(this.AlarmPoint.FreeText, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord AlarmObject4 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AlarmObject5 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AlarmObject6 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);

				// This row has no detection-type or disable-time columns. SmokeOnlyRequireCO and
				// HausAlarm are attached after construction because the constructor has no slot
				// for them.
				this.R = new LoopUnitDGVRecord(this, 0u, Address, Name, Zone, Address2, Delayed, Quiet, DisableTimeChannel, AlertAnnunciationTimeChannel, DependentTimeChannel, Text, AlarmObject4, AlarmObject5, AlarmObject6);
				this.R.SmokeOnlyRequireCO = this.SmokeOnlyRequireCO;
				this.R.RecordData.HausAlarm = HausAlarm;
			}
			return new LoopUnitDGVRecord[1] { this.R };
		}

		public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
		{
			// Passes fDependent as false, and quiet starts false. The initializer then sets Quiet,
			// HausAlarm, Delayed and SmokeOnlyRequireCO from the row and shares the cached row
			// with the clone.
			return new MultiDetectorWithCO4402(Rec.Name, Rec.Id, this.Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, Rec.DisableTC, false, Rec.DependentTC, Rec.Text)
			{ AlarmPoint = { QuietAlarm = Rec.Quiet, HausAlarm = Rec.HausAlarm, Delayed = Rec.Delayed }, SmokeOnlyRequireCO = Rec.SmokeOnlyRequireCO, R = this.R };
		}

		public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			Form COUnitForm = F.CreateCODetectorPropertyForm(Document, this, Parameters);
			COUnitForm.ShowDialog();
		}

		public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
		{
			return F.GetSensorLoopUnitWithLEDContextMenu(this);
		}

		public override bool IsLimitedActive
		{
			get { return true; }
		}
	}
}
