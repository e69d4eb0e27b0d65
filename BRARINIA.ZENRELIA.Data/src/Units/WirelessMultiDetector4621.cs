/*
 * Models a wireless loop unit that reports as both smoke and heat detector, through one AlarmPoint
 * with source G4, and as a sounder with three supervised voltage outputs. The outputs sit in one
 * array indexed 0 high, 1 medium, 2 low, and the ISounderLoopUnit priority properties read and
 * write those slots. The grid reads the unit through one cached LoopUnitDGVRecord built from the
 * alarm point. CloneFromLoopUnitDGVRecord builds a replacement from an edited record and moves
 * outputs, settings and the cached record over to it.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class WirelessMultiDetector4621 : LoopUnit, ISounderLoopUnit
	{
		protected SupervisedVoltageOutput[] _Outputs;

		LoopUnitDGVRecord R = null;

		public AlarmPoint AlarmPoint { get; set; }
		public AlgorithmData AlgorithmData { get; set; }
		public EBLObject SmokeDetectorDisableTimeChannel { get; set; }
		public eDetectionMode DetectorMode { get; set; }

		#region Loop Unit type DEPENDENT Properties
		public override bool IsSounderOrSirenType
		{
			get { return true; }
		}
		#endregion


		#region ISounderLoopUnit Members
		public int HighPrioritySoundType { get; set; }
		public SupervisedVoltageOutput HighPriorityOutput
		{
			get { return _Outputs[0]; }
			set { _Outputs[0] = value; }
		}

		public int LowPrioritySoundType { get; set; }
		public SupervisedVoltageOutput LowPriorityOutput
		{
			// Slot 2 holds the low-priority output, slot 1 the medium one. The setter only stores
			// the object and leaves its Parent unchanged.
			get { return _Outputs[2]; }
			set { _Outputs[2] = value; }
		}

		public int MediumPrioritySoundType { get; set; }
		public SupervisedVoltageOutput MediumPriorityOutput
		{
			get { return _Outputs[1]; }
			set { _Outputs[1] = value; }
		}
		#endregion

		public WirelessMultiDetector4621()
			: base("", 0, null, CD4100SubProcessorType.WirelessMultiSounderController, 0, 0)
		{
			AlarmPoint = CreateAlarmPoint();
			AlgorithmData = new AlgorithmData();
			AlarmPoint.AlarmSource = eAlarmSource.G4;
			CreateOutputs();
		}

		public WirelessMultiDetector4621(EBLObject Parent)
			: base("", 0, Parent, CD4100SubProcessorType.WirelessMultiSounderController, 0, 0)
		{
			AlarmPoint = CreateAlarmPoint();
			AlgorithmData = new AlgorithmData();
			AlarmPoint.AlarmSource = eAlarmSource.G4;
			CreateOutputs();
		}

		public WirelessMultiDetector4621(string theName, uint theId, EBLObject Parent, uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText)
			: base(theName, theId, Parent, CD4100SubProcessorType.WirelessMultiSounderController, 0, 0)
		{
			// Zone, address, time channels, dependence flag and free text go to the alarm point,
			// not to the unit itself.
			AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, theFreeText);
			AlgorithmData = new AlgorithmData();
			AlarmPoint.AlarmSource = eAlarmSource.G4;

			CreateOutputs();
		}

		/// <summary>
		/// Calling this again replaces all three outputs with new objects, dropping any settings
		/// made on the old ones.
		/// </summary>
		public void CreateOutputs()
		{
			_Outputs = new SupervisedVoltageOutput[3];

			_Outputs[0] = new SupervisedVoltageOutput("High Priority Output", 0, this);
			_Outputs[1] = new SupervisedVoltageOutput("Medium Priority Output", 1, this);
			_Outputs[2] = new SupervisedVoltageOutput("Low Priority Output", 2, this);
		}

		public override Output[] GetOutputs()
		{
			Output[] o = _Outputs;
			return o;
		}

		public override AlarmPoint CreateAlarmPoint()
		{
			return new AlarmPoint(this);
		}

		public override AlarmPoint[] GetAlarmPoints()
		{
			return new AlarmPoint[] { AlarmPoint };
		}

		public override bool IsSmokeDetectorType
		{
			get { return true; }
		}

		public override bool IsHeatDetectorType
		{
			get { return true; }
		}

		public override bool HasSensorInformation
		{
			get { return false; }
		}
		public override bool IsWireless
		{
			get { return true; }
		}

		public override int TreeViewImageListIndex
		{
			get { return 27; }
		}

		public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			F.CreateWirelessMultiDetector4621PropertyForm(Document, this, Parameters).ShowDialog();
		}

		public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
		{
			return F.GetLoopUnitWithLEDContextMenu(this);
		}


		#region CloneFromLoopUnitDGVRecord
		public override void ClearDGVRecords()
		{
			R = null;
		}

		/// <summary>
		/// Built once, from the alarm point's values at that moment; only ClearDGVRecords makes the
		/// next call reread them. rec5 and rec7 are placeholders with flags (false, true, false),
		/// while values taken from the unit use (true, false, false).
		/// </summary>
		public override LoopUnitDGVRecord[] GetDGVRecords()
		{
			if (R == null)
			{
				LoopUnitDGVRecord.UIntRecord rec1 = new LoopUnitDGVRecord.UIntRecord(this.Id, true, false, false);
				LoopUnitDGVRecord.StringRecord rec2 = new LoopUnitDGVRecord.StringRecord(this.Name, true, false, false);
				LoopUnitDGVRecord.UIntRecord rec3 = new LoopUnitDGVRecord.UIntRecord(this.AlarmPoint.Zone, true, false, false);
				LoopUnitDGVRecord.UIntRecord rec4 = new LoopUnitDGVRecord.UIntRecord(this.AlarmPoint.Address, true, false, false);
				LoopUnitDGVRecord.BoolRecord rec5 = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
				LoopUnitDGVRecord.BoolRecord rec6 = new LoopUnitDGVRecord.BoolRecord(this.AlarmPoint.HausAlarm, true, false, false);
				LoopUnitDGVRecord.BoolRecord rec7 = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord rec8 = new LoopUnitDGVRecord.EBLObjectRecord(this.AlarmPoint.TwoUnitDependentTimeChannel, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord rec9 = new LoopUnitDGVRecord.EBLObjectRecord(this.AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord rec10 = new LoopUnitDGVRecord.EBLObjectRecord(this.AlarmPoint.DisableTimeChannel, true, false, false);
				LoopUnitDGVRecord.StringRecord rec11 = new LoopUnitDGVRecord.StringRecord(this.AlarmPoint.FreeText, true, false, false);
				LoopUnitDGVRecord.EBLObjectRecord rec12 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord rec13 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				LoopUnitDGVRecord.EBLObjectRecord rec14 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
				
				// The time channels are passed as disable, alert annunciation, then dependent
				// (rec10, rec9, rec8). HausAlarm is not a positional argument and is set on
				// RecordData afterwards.
				R = new LoopUnitDGVRecord(
				this, (uint)0,
				rec1, rec2, rec3, rec4, rec5, rec7, rec10, rec9, rec8, rec11, rec12, rec13, rec14);

				R.RecordData.HausAlarm = rec6;
			}
			return new LoopUnitDGVRecord[] { R };
		}

		public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
		{
			// The dependence flag passed is always false, whatever the record holds. Quiet,
			// Delayed and HausAlarm are copied from the record after construction.
			WirelessMultiDetector4621 sir = new WirelessMultiDetector4621(Rec.Name, Rec.Id, this.Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, Rec.DisableTC, false, Rec.DependentTC, Rec.Text);
			sir.AlarmPoint.QuietAlarm = Rec.Quiet;
			sir.AlarmPoint.Delayed = Rec.Delayed;
			sir.AlarmPoint.HausAlarm = Rec.HausAlarm;

			// The outputs made by the constructor are replaced by this unit's own output objects,
			// each re-parented to the clone. Settings on them carry over, and the old unit's
			// outputs now report the clone as parent.
			sir.HighPriorityOutput = this.HighPriorityOutput;
			sir.HighPriorityOutput.Parent = sir;
			sir.MediumPriorityOutput = this.MediumPriorityOutput;
			sir.MediumPriorityOutput.Parent = sir;
			sir.LowPriorityOutput = this.LowPriorityOutput;
			sir.LowPriorityOutput.Parent = sir;
			sir.HighPrioritySoundType = this.HighPrioritySoundType;
			sir.MediumPrioritySoundType = this.MediumPrioritySoundType;
			sir.LowPrioritySoundType = this.LowPrioritySoundType;
			sir.AlgorithmData = this.AlgorithmData;
			sir.SmokeDetectorDisableTimeChannel = this.SmokeDetectorDisableTimeChannel;
			sir.DetectorMode = this.DetectorMode;
			// Sharing the cached record lets RecordChanged repoint it at the clone.
			sir.R = this.R;
			return sir;
		}
		#endregion


		#region SounderEquals
		private bool EqualSoundTypes(WirelessMultiDetector4621 sir)
		{
			return (
			this.LowPrioritySoundType == sir.LowPrioritySoundType &&
			this.MediumPrioritySoundType == sir.MediumPrioritySoundType &&
			this.HighPrioritySoundType == sir.HighPrioritySoundType
				);
		}
		#endregion

		/// <summary>
		/// For another detector of this type the result needs base.Equals and matching sound types;
		/// any other object falls to the base EBLEquals.
		/// </summary>
		public override bool EBLEquals(EBLObject obj)
		{
			WirelessMultiDetector4621 sir = obj as WirelessMultiDetector4621;
			if (sir != null)
			{
				return (base.Equals(obj) && EqualSoundTypes(sir));
			}
			return base.EBLEquals(obj);
		}

		/// <summary>
		/// Only outputs marked used take part, each checked against the types of used
		/// higher-priority outputs. Example: high used with type 2, medium unused with type 2, low
		/// used with type 2 gives false at the low check; with low unused it gives true. No used
		/// outputs gives true.
		/// </summary>
		public bool HasUniqueSoundTypes()
		{
			List<int> used = new List<int>();
			if (this.HighPriorityOutput.IsUsed)
				used.Add(this.HighPrioritySoundType);
			if (this.MediumPriorityOutput.IsUsed)
			{
				foreach (int st in used)
					if (st == this.MediumPrioritySoundType)
						return false;
				// else ok
				used.Add(this.MediumPrioritySoundType);
			}
			// The low type is never added to the list, since nothing is checked after it.
			if (this.LowPriorityOutput.IsUsed)
			{
				foreach (int st in used)
					if (st == this.LowPrioritySoundType)
						return false;
			}
			// everything ok
			return true;
		}
	}
}
