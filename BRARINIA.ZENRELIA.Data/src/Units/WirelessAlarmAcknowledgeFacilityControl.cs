/*
 * Models a wireless loop unit that holds its own zone, a fixed-size set of zone addresses, a
 * repeat count and an abort-on-heat flag, none of which appear in the grid. Its one cached grid
 * row exposes only Id and name, so CloneFromLoopUnitDGVRecord takes everything else from the
 * current instance. EBLEquals compares the zone addresses slot by slot, then the scalar settings,
 * then the base comparison.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class WirelessAlarmAcknowledgeFacilityControl : LoopUnit, IAlarmAcknowledgeFacilityControl
	{
		public uint AAFCZone { get; set; }
		public ZoneAddress[] ZoneAddresses { get; set; }
		public int RepeatCounter { get; set; }
		public bool AbortDelayOnHeat { get; set; }

		/// <summary>
		/// Size of ZoneAddresses; CreateZoneAddresses and EBLEquals both loop over exactly this
		/// many slots.
		/// </summary>
		public const int MaxZA = 5;

		public WirelessAlarmAcknowledgeFacilityControl() : this(string.Empty, 0, null)
		{ }

		public WirelessAlarmAcknowledgeFacilityControl(string Name, uint Id, EBLObject Parent) : base(Name, Id, Parent, 113u, 0.0, 0.0)
		{
			this.AAFCZone = 0u;
			// A new unit starts with zone 0, a repeat count of 1, abort-on-heat off and five new
			// ZoneAddress entries.
			this.RepeatCounter = 1;
			this.AbortDelayOnHeat = false;
			this.CreateZoneAddresses();
		}

		/// <summary>
		/// Virtual and run from the constructor, so a subclass override executes before the
		/// subclass constructor body. Each slot gets its own new object, not a shared one.
		/// </summary>
		public virtual void CreateZoneAddresses()
		{
			this.ZoneAddresses = new ZoneAddress[MaxZA];
			for (int i = 0; i < MaxZA; i++)
			{
				this.ZoneAddresses[i] = new ZoneAddress();
			}
		}

		public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			Form WirelessAlarmAcknowledgeFacilityControlForm = F.CreateWirelessAlarmAcknowledgeFacilityControlPropertyForm(Document, this, Parameters);
			WirelessAlarmAcknowledgeFacilityControlForm.ShowDialog();
		}

		public override int TreeViewImageListIndex
		{
			get
			{
				return 60;
			}
		}

		public override bool IsWireless
		{
			get
			{
				return true;
			}
		}

		public override int GetCheckLoopTypeCode()
		{
			return 65;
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
				// Every column except Id and Name uses the false, true, false flag pattern, so
				// nothing else about this unit is edited in the grid.
				LoopUnitDGVRecord.UIntRecord Zone = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
				LoopUnitDGVRecord.UIntRecord Address2 = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
				LoopUnitDGVRecord.BoolRecord Delayed = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
				LoopUnitDGVRecord.BoolRecord HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord DependentTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AlertAnnunciationTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord DisableTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.StringRecord Text = new LoopUnitDGVRecord.StringRecord(string.Empty, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AspectLazeerDetectionType = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AspectLazeerAlternativeDetectionType = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord AspectLazeerAlternativeDetectionTypeTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);

				this.R = new LoopUnitDGVRecord(this, 0u, Address, Name, Zone, Address2, Delayed, HausAlarm, DisableTimeChannel, AlertAnnunciationTimeChannel, DependentTimeChannel, Text, AspectLazeerDetectionType, AspectLazeerAlternativeDetectionType, AspectLazeerAlternativeDetectionTypeTC);
				// RecordData.HausAlarm is replaced after construction with a record whose flags
				// are all false.
				this.R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, false, false);
			}

			return new LoopUnitDGVRecord[1] { this.R };
		}

		public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
		{
			// Only Name and Id come from the edited row. The zone address array is copied; the
			// cached row is shared by reference with this instance, so the clone reuses the same
			// grid row, which RecordChanged repoints at the clone.
			return new WirelessAlarmAcknowledgeFacilityControl(Rec.Name, Rec.Id, this.Parent) { ZoneAddresses = (ZoneAddress[])this.ZoneAddresses.Clone(), AAFCZone = this.AAFCZone, R = this.R, RepeatCounter = this.RepeatCounter, AbortDelayOnHeat = this.AbortDelayOnHeat };
		}

		public override bool EBLEquals(EBLObject obj)
		{
			WirelessAlarmAcknowledgeFacilityControl wAAFC = obj as WirelessAlarmAcknowledgeFacilityControl;
			if(wAAFC != null)
            {
				// Expects both arrays to hold at least MaxZA entries, as CreateZoneAddresses
				// provides. A shorter array assigned through the public setter would throw
				// IndexOutOfRangeException here.
				for(int i = 0; i < MaxZA; i++)
                {
					if (this.ZoneAddresses[i] != wAAFC.ZoneAddresses[i])
						return false;
                }
				return this.AAFCZone == wAAFC.AAFCZone && this.RepeatCounter == wAAFC.RepeatCounter && this.AbortDelayOnHeat == wAAFC.AbortDelayOnHeat && base.EBLEquals(obj);
			}
			// Unlike AspectNitroGrizzle, an object of any other type is unequal without consulting
			// the base comparison.
			return false;
		}
	}
}
