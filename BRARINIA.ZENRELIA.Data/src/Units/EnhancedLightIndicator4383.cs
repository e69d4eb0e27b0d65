/*
 * Represents a loop unit with a single relay output, created on the SounderController
 * sub-processor type. The grid sees it through one lazily cached LoopUnitDGVRecord in which only
 * Id and Name come from the unit. CloneFromLoopUnitDGVRecord builds a replacement from an edited
 * record and hands it this unit's outputs and cached record.
 */
using BRARINIA.ZENRELIA.UIToDataBridge;
using System;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class EnhancedLightIndicator4383 : LoopUnit
	{
		protected RelayOutput[] _Outputs;
		public RelayOutput[] Outputs
		{
			get { return _Outputs; }
			set { _Outputs = value; }
		}

		LoopUnitDGVRecord R = null;

		public EnhancedLightIndicator4383()
			: base("", 0, null, CD4100SubProcessorType.SounderController, 1.5, 3.5)
		{
			CreateOutputs();
		}

		public EnhancedLightIndicator4383(string theName, uint theId, EBLObject theParent)
			: base(theName, theId, theParent, CD4100SubProcessorType.SounderController, 1.5, 3.5)
		{
			CreateOutputs();
		}

		/// <summary>
		/// Virtual and called from both constructors, so an override runs before the derived
		/// constructor body. The single output is parented to this unit.
		/// </summary>
		public virtual void CreateOutputs()
		{
			_Outputs = new RelayOutput[1];
			_Outputs[0] = new RelayOutput("", 0, this);
		}

		public override Output[] GetOutputs()
		{
			Output[] o = _Outputs;
			return o;
		}

		public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			F.CreateAddressableBeacon4383PropertyForm(Document, this, Parameters).ShowDialog();
		}

		public override bool IsInterlockingLoopUnit
		{
			get { return false; }
		}

		public override int TreeViewImageListIndex
		{
			get { return 32; }
		}


		#region CloneFromLoopUnitDGVRecord
		/// <summary>
		/// The next GetDGVRecords then rebuilds R from the current Id and Name.
		/// </summary>
		public override void ClearDGVRecords()
		{
			R = null;
		}

		/// <summary>
		/// Built only once; later calls return the same R in a new array. Besides Id and Name, each
		/// field is a constant placeholder with flags (false, true, false).
		/// </summary>
		public override LoopUnitDGVRecord[] GetDGVRecords()
		{
			if (R == null)
			{
				LoopUnitDGVRecord.UIntRecord rec1 = new LoopUnitDGVRecord.UIntRecord(this.Id, true, false, false);
				LoopUnitDGVRecord.StringRecord rec2 = new LoopUnitDGVRecord.StringRecord(this.Name, true, false, false);
				LoopUnitDGVRecord.UIntRecord rec3 = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
				LoopUnitDGVRecord.UIntRecord rec4 = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
				LoopUnitDGVRecord.BoolRecord rec5 = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
				LoopUnitDGVRecord.BoolRecord rec6 = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord rec7 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord rec8 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord rec9 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.StringRecord rec10 = new LoopUnitDGVRecord.StringRecord(String.Empty, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord rec11 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord rec12 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord rec13 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				
				R = new LoopUnitDGVRecord(
				this, (uint)0,
				rec1, rec2, rec3, rec4, rec5, rec6, rec9, rec8, rec7, rec10, rec11, rec12, rec13);
				
				R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
			}

			return new LoopUnitDGVRecord[] { R };
		}

		public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
		{
			// The relay output the constructor makes is replaced by this unit's own array, and
			// each output is re-parented, so the old unit's outputs now report the clone as
			// parent.
			EnhancedLightIndicator4383 eli = new EnhancedLightIndicator4383(Rec.Name, Rec.Id, this.Parent);
			eli.Outputs = this.Outputs;
			foreach (RelayOutput rout in eli.Outputs)
				rout.Parent = eli;
			// Sharing R lets LoopUnitDGVRecordList.RecordChanged point that same record at the new
			// unit.
			eli.R = this.R;
			return eli;
		}
		#endregion
	}
}
