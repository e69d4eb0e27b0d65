/*
 * Models a loop unit with two smoke alarm points, two inputs and one shared disable time, shown as
 * two grid rows, one per alarm point. Row R0 carries the unit's Id, name and disable time along
 * with point 0; row R1 carries point 1 and leaves name and disable time in unused columns. Both
 * rows stay cached until ClearDGVRecords. CloneFromLoopUnitDGVRecord finds which row was edited by
 * comparing references against that cache, then rebuilds the unit from that row plus the other
 * point of this instance. EBLEquals adds the disable time to the base comparison.
 */
using System;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class AspectNitroGrizzle : LoopUnit
	{
		/// <summary>
		/// Set by CreateInputs in the parameterless constructor. The private constructor leaves it
		/// null, and CloneFromLoopUnitDGVRecord then assigns the original's array, so original and
		/// clone share the same Input objects.
		/// </summary>
		public Input[] Inputs { get; private set; }
		/// <summary>
		/// Holds two entries: index 0 belongs to grid row R0 and index 1 to R1.
		/// </summary>
		private AlarmPoint[] _AlarmPoints;
		/// <summary>
		/// Belongs to the whole unit, not to one alarm point; only row R0 exposes it.
		/// </summary>
		private int _DisableTime;
		public int DisableTime
        {
            get { return this._DisableTime; }
            set { this._DisableTime = value; }
        }

		public AspectNitroGrizzle() : base(string.Empty, 0, null, 84, 2.1, 2.1)
		{
			this._AlarmPoints = new AlarmPoint[2];
			this._AlarmPoints[0] = this.CreateAlarmPoint();
			this._AlarmPoints[0].AlarmSource = eAlarmSource.Smoke;
			this._AlarmPoints[1] = this.CreateAlarmPoint();
			this._AlarmPoints[1].AlarmSource = eAlarmSource.Smoke;
			this._DisableTime = 0;
			this.CreateInputs();
		}

		/// <summary>
		/// Used by CloneFromLoopUnitDGVRecord. Each point is created with fDependent false and its
		/// own quiet flag, and Delayed is set after creation from the matching argument. HausAlarm
		/// is not a parameter, so the caller sets it.
		/// </summary>
		private AspectNitroGrizzle(string theName, uint theId, EBLObject theParent, int theDisableTime, uint Zone0, uint Address0, EBLObject AlertAnnunciationTimeChannel0, EBLObject DisableTimeChannel0, bool fDelayed0, EBLObject DependentTimeChannel0, string theFreeText0, bool fQuietAlarm0, uint Zone1, uint Address1, EBLObject AlertAnnunciationTimeChannel1, EBLObject DisableTimeChannel1, bool fDelayed1, EBLObject DependentTimeChannel1, string theFreeText1, bool fQuietAlarm1) : base(theName, theId, theParent, 84, 2.1, 2.1)
		{
			this._AlarmPoints = new AlarmPoint[2];
			this._AlarmPoints[0] = this.CreateAlarmPoint(Zone0, Address0, AlertAnnunciationTimeChannel0, DisableTimeChannel0, false, DependentTimeChannel0, fQuietAlarm0, eAlarmSource.Smoke, theFreeText0);
			this._AlarmPoints[0].Delayed = fDelayed0;
			this._AlarmPoints[1] = this.CreateAlarmPoint(Zone1, Address1, AlertAnnunciationTimeChannel1, DisableTimeChannel1, false, DependentTimeChannel1, fQuietAlarm1, eAlarmSource.Smoke, theFreeText1);
			this._AlarmPoints[1].Delayed = fDelayed1;
			this._DisableTime = theDisableTime;
		}

		/// <summary>
		/// Virtual and called from the parameterless constructor, so a subclass override runs
		/// before that subclass's constructor body. Each input gets its index and this unit as
		/// owner, and starts with the not-programmed input type.
		/// </summary>
		public virtual void CreateInputs()
		{
			this.Inputs = new Input[2];
			this.Inputs[0] = new Input("Input 0", 0, this);
			this.Inputs[0].Type = Application.Instance.InputTypeNotProgrammedInput;
			this.Inputs[1] = new Input("Input 1", 1, this);
			this.Inputs[1].Type = Application.Instance.InputTypeNotProgrammedInput;
		}

		public override Input[] GetInputs()
		{
			return this.Inputs;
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
			// Returns the internal array itself, so a caller that writes into it replaces this
			// unit's points.
			return this._AlarmPoints;
		}

		public override bool IsAspectType
		{
			get
			{
				return true;
			}
		}

		public override bool IsCheckLoopCompatible(LoopUnit lu)
		{
			// Mirrors AspectLazeer's override so the compatibility holds in both directions.
			return base.IsCheckLoopCompatible(lu) || (lu is AspectLazeer);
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
				return 36;
			}
		}

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			Form AspectNitroGrizzleForm = F.CreateAspectNitroGrizzlePropertyForm(Document, this, Parameters);
			AspectNitroGrizzleForm.ShowDialog();
		}

		/// <summary>
		/// Cached rows for alarm points 0 and 1. CloneFromLoopUnitDGVRecord relies on their
		/// identity to tell which point an edited row describes.
		/// </summary>
		private LoopUnitDGVRecord R0;
		private LoopUnitDGVRecord R1;
		public override void ClearDGVRecords()
		{
			this.R0 = null;
			this.R1 = null;
		}

		public override LoopUnitDGVRecord[] GetDGVRecords()
		{
			// Each row is checked on its own, so only a null row is rebuilt; ClearDGVRecords nulls
			// both.
			if(this.R0 == null)
            {
				LoopUnitDGVRecord.UIntRecord Address = new LoopUnitDGVRecord.UIntRecord(this.Id, true, false, false);
				LoopUnitDGVRecord.StringRecord Name = new LoopUnitDGVRecord.StringRecord(this.Name, true, false, false);
				LoopUnitDGVRecord.UIntRecord Zone = new LoopUnitDGVRecord.UIntRecord(this._AlarmPoints[0].Zone, true, false, false);
				LoopUnitDGVRecord.UIntRecord Address2 = new LoopUnitDGVRecord.UIntRecord(this._AlarmPoints[0].Address, true, false, false);
				LoopUnitDGVRecord.BoolRecord Delayed = new LoopUnitDGVRecord.BoolRecord(this._AlarmPoints[0].Delayed, true, false, false);
				LoopUnitDGVRecord.BoolRecord HausAlarm = new LoopUnitDGVRecord.BoolRecord(this._AlarmPoints[0].HausAlarm, true, false, false);
				// Quiet is shown as a fixed false value with the same flags as the null columns,
				// not taken from the point's QuietAlarm.
				LoopUnitDGVRecord.BoolRecord Quiet = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord DependentTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(this._AlarmPoints[0].TwoUnitDependentTimeChannel, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord AlertAnnunciationTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(this._AlarmPoints[0].AlertAnnunciationTimeChannel, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord DisableTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(this._AlarmPoints[0].DisableTimeChannel, true, false, false);
				LoopUnitDGVRecord.StringRecord Text = new LoopUnitDGVRecord.StringRecord(this._AlarmPoints[0].FreeText, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord AlarmObject4 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AlarmObject5 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AlarmObject6 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				// The detection-type columns are part of the row layout, but this unit has no such
				// settings, so they hold null.
				LoopUnitDGVRecord.EBLObjectRecord AspectLazeerDetectionType = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AspectLazeerAlternativeDetectionType = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AspectLazeerAlternativeDetectionTypeTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				// The int disable time is cast to uint: 0 stays 0, and a negative value wraps to a
				// large unsigned number.
				LoopUnitDGVRecord.UIntRecord AspectLazeerDisableTime = new LoopUnitDGVRecord.UIntRecord((uint)this._DisableTime, true, false, false);

				// The second argument, 0, is the row index; it ties this row to _AlarmPoints[0].
				this.R0 = new LoopUnitDGVRecord(this, 0, Address, Name, Zone, Address2, Delayed, Quiet, DisableTimeChannel, AlertAnnunciationTimeChannel, DependentTimeChannel, Text, AlarmObject4, AlarmObject5, AlarmObject6, AspectLazeerDetectionType, AspectLazeerAlternativeDetectionType, AspectLazeerAlternativeDetectionTypeTC, AspectLazeerDisableTime);
				this.R0.RecordData.HausAlarm = HausAlarm;
			}
			if (this.R1 == null)
			{
				// The second row repeats the Id with its first flag false and has an empty name,
				// so Id and name are edited only through R0.
				LoopUnitDGVRecord.UIntRecord Address = new LoopUnitDGVRecord.UIntRecord(this.Id, false, false, false);
				LoopUnitDGVRecord.StringRecord Name = new LoopUnitDGVRecord.StringRecord(string.Empty, false, false, false);
				LoopUnitDGVRecord.UIntRecord Zone = new LoopUnitDGVRecord.UIntRecord(this._AlarmPoints[1].Zone, true, false, false);
				LoopUnitDGVRecord.UIntRecord Address2 = new LoopUnitDGVRecord.UIntRecord(this._AlarmPoints[1].Address, true, false, false);
				LoopUnitDGVRecord.BoolRecord Delayed = new LoopUnitDGVRecord.BoolRecord(this._AlarmPoints[1].Delayed, true, false, false);
				LoopUnitDGVRecord.BoolRecord HausAlarm = new LoopUnitDGVRecord.BoolRecord(this._AlarmPoints[1].HausAlarm, true, false, false);
				LoopUnitDGVRecord.BoolRecord Quiet = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord DependentTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(this._AlarmPoints[1].TwoUnitDependentTimeChannel, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord AlertAnnunciationTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(this._AlarmPoints[1].AlertAnnunciationTimeChannel, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord DisableTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(this._AlarmPoints[1].DisableTimeChannel, true, false, false);
				LoopUnitDGVRecord.StringRecord Text = new LoopUnitDGVRecord.StringRecord(this._AlarmPoints[1].FreeText, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord AlarmObject4 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AlarmObject5 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AlarmObject6 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AspectLazeerDetectionType = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AspectLazeerAlternativeDetectionType = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AspectLazeerAlternativeDetectionTypeTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				// The disable time belongs to R0; this row shows 0 with the unused-column flags.
				LoopUnitDGVRecord.UIntRecord AspectLazeerDisableTime = new LoopUnitDGVRecord.UIntRecord(0u, false, true, false);

				this.R1 = new LoopUnitDGVRecord(this, 1, Address, Name, Zone, Address2, Delayed, Quiet, DisableTimeChannel, AlertAnnunciationTimeChannel, DependentTimeChannel, Text, AlarmObject4, AlarmObject5, AlarmObject6, AspectLazeerDetectionType, AspectLazeerAlternativeDetectionType, AspectLazeerAlternativeDetectionTypeTC, AspectLazeerDisableTime);
				this.R1.RecordData.HausAlarm = HausAlarm;
			}

			return new LoopUnitDGVRecord[2] { this.R0, this.R1 };
		}

		public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
		{
			AspectNitroGrizzle anz = null;
			// Reference comparison, so Rec must be one of the rows this instance cached.
			// GetDGVRecords must have run, and ClearDGVRecords must not have run since.
			if (Rec == this.R0)
            {
				// Point 0 and the disable time come from the edited row. Point 1, including its
				// quiet flag, is copied from this instance. HausAlarm has no constructor slot, so
				// both points get it afterwards.
				anz = new AspectNitroGrizzle(Rec.Name, Rec.Id, this.Parent, (int)Rec.AspectLazeerDisableTime, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, Rec.DisableTC, Rec.Delayed, Rec.DependentTC, Rec.Text, Rec.Quiet, this._AlarmPoints[1].Zone, this._AlarmPoints[1].Address, this._AlarmPoints[1].AlertAnnunciationTimeChannel, this._AlarmPoints[1].DisableTimeChannel, this._AlarmPoints[1].Delayed, this._AlarmPoints[1].TwoUnitDependentTimeChannel, this._AlarmPoints[1].FreeText, this._AlarmPoints[1].QuietAlarm);
				anz._AlarmPoints[0].HausAlarm = Rec.HausAlarm;
				anz._AlarmPoints[1].HausAlarm = this._AlarmPoints[1].HausAlarm;
			} else if(Rec == this.R1)
            {
				// Name and disable time come from this instance because R1 carries neither; only
				// point 1 and the Id come from the row.
				anz = new AspectNitroGrizzle(this.Name, Rec.Id, this.Parent, this.DisableTime, this._AlarmPoints[0].Zone, this._AlarmPoints[0].Address, this._AlarmPoints[0].AlertAnnunciationTimeChannel, this._AlarmPoints[0].DisableTimeChannel, this._AlarmPoints[0].Delayed, this._AlarmPoints[0].TwoUnitDependentTimeChannel, this._AlarmPoints[0].FreeText, this._AlarmPoints[0].QuietAlarm, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, Rec.DisableTC, Rec.Delayed, Rec.DependentTC, Rec.Text, Rec.Quiet);
				anz._AlarmPoints[1].HausAlarm = Rec.HausAlarm;
				anz._AlarmPoints[0].HausAlarm = this._AlarmPoints[0].HausAlarm;
            }
			// The clone inherits the cached rows and inputs by reference, so the grid keeps the
			// same row objects.
			anz.R0 = this.R0;
			anz.R1 = this.R1;
			anz.Inputs = this.Inputs;
			return anz;
		}

		public override bool EBLEquals(EBLObject obj)
		{
			AspectNitroGrizzle anz = obj as AspectNitroGrizzle;
			if (anz != null)
			{
				// An object of the same type must also have an equal DisableTime; any other object
				// falls back to the base comparison alone.
				return DisableTime == anz.DisableTime && base.EBLEquals(obj);
			}

			return base.EBLEquals(obj);
		}
	}
}
