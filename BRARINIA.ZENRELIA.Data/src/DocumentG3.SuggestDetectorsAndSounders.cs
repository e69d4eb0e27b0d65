/*
 * Gives newly created detectors, I/O units, sounders and Dalrinor units their starting settings.
 * It names each unit from a resource string and registers alarm points through SuggestAlarmPoint
 * or SuggestAlarmPoints. It picks algorithm entries by index from the Algorithms table and sets
 * each output's and input's id, name, type, activation, signal period and supervision.
 * Sounder-style outputs share SetAlarmDeviceOutput and SuggestSirenOrSounderOutput. Going by the
 * existing comments, every method indexes _OutputSignalPeriods with 0 for continuous and 1 for the
 * on-off period.
 */
using System;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.IO;
using static BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.DotNetResources;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Newtonsoft.Json;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class DocumentG3 : IDocument
	{

#region CO detectors
			#region 4402
		/// <summary>
		/// The CO unit gets only a name and its alarm point. Unlike the optical detectors below, no
		/// algorithm data is set here.
		/// </summary>
		protected void SuggestCODetectorInitialValues(MultiDetectorWithCO4402 lu, EBLObject theParent)
		{
			lu.Name = DefaultName4402;

			SuggestAlarmPoint(lu.ParentControlUnit, lu.AlarmPoint);
		}
			#endregion
#endregion


#region Optical detectors
		#region 4401
		/// <summary>
		/// The regular and alternative algorithms use the same table entry, so switching between
		/// them changes nothing. The alternative time channel is AlwaysOff, and learning mode
		/// starts enabled.
		/// </summary>
		protected void SuggestOPT4401InitialValues(OPT4401 theOPT4401, EBLObject theParent)
		{
			theOPT4401.Name = DefaultName4401;

			SuggestAlarmPoint(theOPT4401.ParentControlUnit, theOPT4401.AlarmPoint);

			theOPT4401.AlgorithmData.RegularAlgorithm = Algorithms[26];
			theOPT4401.AlgorithmData.AlternativeAlgorithm = Algorithms[26];
			theOPT4401.AlgorithmData.AlternativeAlgorithmTimeChannel = AlwaysOff;
			theOPT4401.AlgorithmData.LearningMode = true;
		}
		#endregion

		#region 4401i
		/// <summary>
		/// Same pattern as the 4401, but with its own name and algorithm index.
		/// </summary>
		protected void SuggestOPT4401iInitialValues(OPT4401i opt, EBLObject theParent)
		{
			opt.Name = DefaultName4401i;

			SuggestAlarmPoint(opt.ParentControlUnit, opt.AlarmPoint);

			opt.AlgorithmData.RegularAlgorithm = Algorithms[37];
			opt.AlgorithmData.AlternativeAlgorithm = Algorithms[37];
			opt.AlgorithmData.AlternativeAlgorithmTimeChannel = AlwaysOff;
			opt.AlgorithmData.LearningMode = true;

		}
		#endregion

		#region 5401i
		/// <summary>
		/// Same pattern again, with a third algorithm index. Learning mode is enabled, as for the
		/// other optical detectors.
		/// </summary>
		protected void SuggestOPT5401iInitialValues(OPT5401i opt, EBLObject theParent)
		{
			opt.Name = DefaultName5401i;

			SuggestAlarmPoint(opt.ParentControlUnit, opt.AlarmPoint);

			opt.AlgorithmData.RegularAlgorithm = Algorithms[48];
			opt.AlgorithmData.AlternativeAlgorithm = Algorithms[48];
			opt.AlgorithmData.AlternativeAlgorithmTimeChannel = AlwaysOff;
			opt.AlgorithmData.LearningMode = true;
		}
		#endregion
#endregion


#region I/O units
		#region 2330
		/// <summary>
		/// Only the name and the single alarm point are set. The unit carries no algorithm data
		/// here.
		/// </summary>
		protected void SuggestADB2330InitialValues(ADB2330 theADB2330, EBLObject theParent)
		{
			theADB2330.Name = DefaultName2330;

			SuggestAlarmPoint(theADB2330.ParentControlUnit, theADB2330.AlarmPoint);
		}
		#endregion

		#region 2300
		/// <summary>
		/// The name is read through ResManager instead of the statically imported resource members.
		/// The algorithm is set like the detectors', but learning mode is left untouched.
		/// </summary>
		protected void SuggestION2300InitialValues(ION2300 theION2300, EBLObject theParent)
		{
			theION2300.Name = ResManager.DefaultName2300;

			SuggestAlarmPoint(theION2300.ParentControlUnit, theION2300.AlarmPoint);

			theION2300.AlgorithmData.RegularAlgorithm = Algorithms[19];
			theION2300.AlgorithmData.AlternativeAlgorithm = Algorithms[19];
			theION2300.AlgorithmData.AlternativeAlgorithmTimeChannel = AlwaysOff;
		}
		#endregion

		#region 2304
		/// <summary>
		/// Same shape as the 2300 method, with a different algorithm index. Learning mode is not
		/// touched.
		/// </summary>
		protected void SuggestOPT2304InitialValues(OPT2304 theOPT2304, EBLObject theParent)
		{
			theOPT2304.Name = ResManager.DefaultName2304;

			SuggestAlarmPoint(theOPT2304.ParentControlUnit, theOPT2304.AlarmPoint);

			theOPT2304.AlgorithmData.RegularAlgorithm = Algorithms[20];
			theOPT2304.AlgorithmData.AlternativeAlgorithm = Algorithms[20];
			theOPT2304.AlgorithmData.AlternativeAlgorithmTimeChannel = AlwaysOff;
		}
		#endregion

		#region 3308
		/// <summary>
		/// Same shape as the 2300 method, with its own algorithm index.
		/// </summary>
		protected void SuggestAHD3308InitialValues(AHD3308 theAHD3308, EBLObject theParent)
		{
			theAHD3308.Name = ResManager.DefaultName3308;

			SuggestAlarmPoint(theAHD3308.ParentControlUnit, theAHD3308.AlarmPoint);

			theAHD3308.AlgorithmData.RegularAlgorithm = Algorithms[15];
			theAHD3308.AlgorithmData.AlternativeAlgorithm = Algorithms[15];
			theAHD3308.AlgorithmData.AlternativeAlgorithmTimeChannel = AlwaysOff;
		}
		#endregion

		#region 2340/1
		/// <summary>
		/// Only the name and alarm point are set.
		/// </summary>
		protected void SuggestAHD2340_2341InitialValues(AHD2340_2341 theAHD2340_2341, EBLObject theParent)
		{
			theAHD2340_2341.Name = ResManager.DefaultName2340_2341;

			SuggestAlarmPoint(theAHD2340_2341.ParentControlUnit, theAHD2340_2341.AlarmPoint);
		}
		#endregion

		#region 4300
		protected void SuggestAMD4300InitialValues(AMD4300 theAMD4300, EBLObject theParent)
		{
			theAMD4300.Name = ResManager.DefaultName4300;

			// This unit exposes several alarm points, so they are gathered into one array and
			// suggested together instead of one at a time.
			AlarmPoint[] ap = theAMD4300.GetAlarmPoints();
			SuggestAlarmPoints(theAMD4300.ParentControlUnit, ap);

			// Smoke and heat each have their own algorithm data. Each gets a separate table index,
			// used for both its regular and alternative entries.
			theAMD4300.SmokeAlgorithmData.RegularAlgorithm = Algorithms[2];
			theAMD4300.SmokeAlgorithmData.AlternativeAlgorithm = Algorithms[2];
			theAMD4300.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel = AlwaysOff;

			theAMD4300.HeatAlgorithmData.RegularAlgorithm = Algorithms[12];
			theAMD4300.HeatAlgorithmData.AlternativeAlgorithm = Algorithms[12];
			theAMD4300.HeatAlgorithmData.AlternativeAlgorithmTimeChannel = AlwaysOff;
		}
		#endregion
#endregion

#region Sounder / sounder supervision

		#region 3364new
		/// <summary>
		/// Outputs 0 and 1 become supervised alarm-device outputs with the on-off period. Output 2
		/// is left neutral, inactive, continuous and unsupervised. Outputs must hold at least three
		/// entries, or the indexing throws.
		/// </summary>
		protected void SuggestSU23364InitialValues(SU23364 theSU23364, EBLObject theParent)
		{
			theSU23364.Name = ResManager.DefaultName3364;

			// Id and name are set first. SetAlarmDeviceOutput then fills in type, activation and
			// control expression, and period and supervision follow.
			theSU23364.Outputs[0].Id = 0; theSU23364.Outputs[0].Name = ResManager.GENERAL_VO0;
			SetAlarmDeviceOutput(theSU23364.Outputs[0]);

			theSU23364.Outputs[0].SignalPeriod = _OutputSignalPeriods[1]; // on-off-period seconds
			theSU23364.Outputs[0].Supervised = true;

			theSU23364.Outputs[1].Id = 1; theSU23364.Outputs[1].Name = ResManager.GENERAL_VO1;
			SetAlarmDeviceOutput(theSU23364.Outputs[1]);

			theSU23364.Outputs[1].SignalPeriod = _OutputSignalPeriods[1];
			theSU23364.Outputs[1].Supervised = true;

			theSU23364.Outputs[2].Id = 2; theSU23364.Outputs[2].Name = ResManager.GENERAL_VO2;
			theSU23364.Outputs[2].Type = (uint)eOutputType.Neutral;
			theSU23364.Outputs[2].Activation = false;
			theSU23364.Outputs[2].SignalPeriod = _OutputSignalPeriods[0]; // continuous
			theSU23364.Outputs[2].Supervised = false;
		}
		#endregion
#endregion

#region Class A / class B
		#region 4464
		/// <summary>
		/// The alarm-device outputs here are continuous and not supervised by the unit itself:
		/// SupervisionMode is External. This differs from the 3364, whose outputs pulse and are
		/// supervised.
		/// </summary>
		protected void SuggestSU24464InitialValues(SU24464 lu, EBLObject theParent)
		{
			lu.Name = DefaultName4464;

			lu.Outputs[0].Id = 0; lu.Outputs[0].Name = ResManager.GENERAL_VO0;
			SetAlarmDeviceOutput(lu.Outputs[0]);

			lu.Outputs[0].SignalPeriod = _OutputSignalPeriods[0];
			lu.Outputs[0].Supervised = false;
			lu.Outputs[0].SupervisionMode = eSupervisionMode.External;

			lu.Outputs[1].Id = 1; lu.Outputs[1].Name = ResManager.GENERAL_VO1;
			SetAlarmDeviceOutput(lu.Outputs[1]);

			lu.Outputs[1].SignalPeriod = _OutputSignalPeriods[0];
			lu.Outputs[1].Supervised = false;
			lu.Outputs[1].SupervisionMode = eSupervisionMode.External;

			lu.Outputs[2].Id = 2; lu.Outputs[2].Name = ResManager.GENERAL_VO2;
			lu.Outputs[2].Type = (uint)eOutputType.Neutral;
			lu.Outputs[2].Activation = false;
			lu.Outputs[2].SignalPeriod = _OutputSignalPeriods[0]; // continuous
			lu.Outputs[2].Supervised = false;

			// The single input is named with index 0 and typed as not programmed. It is active and
			// unsupervised.
			lu.Input.Name = string.Format(ResManager.DefaultNameInputPattern, 0);	
			lu.Input.Id = 0;
			lu.Input.Type = Application.Instance.InputTypeNotProgrammedInput;
			lu.Input.Activation = true;
			lu.Input.Supervised = false;

			// Both alarm-device outputs get identical limits: zero maximum current, zero minimum
			// voltage and the same minimum-voltage constant. Output 2 keeps whatever limits it
			// already had.
			lu.Outputs[0].MaxCurrent = 0;
			lu.Outputs[1].MaxCurrent = 0;

			lu.Outputs[0].MinVoltage = 0;
			lu.Outputs[1].MinVoltage = 0;

			lu.Outputs[0].MinVoltageConstant = 15000;
			lu.Outputs[1].MinVoltageConstant = 15000;
		}
		
		#endregion
#endregion

#region Common For Sounder and Sounder supervision
		/// <summary>
		/// Static because it touches only the given output. It makes the output an active
		/// alarm-device output and sets its control expression to the text of the identifier the
		/// parser finds for "_003".
		/// </summary>
		static private void SetAlarmDeviceOutput(Output o)
		{
			o.Type = (uint)eOutputType.AlarmDevices;
			o.Activation = true;
			o.ControlExpression = Parser.FindIdentifier("_003").ToString();
		}

		/// <summary>
		/// The name comes from the supervised-voltage-output pattern filled with the id; for id 2,
		/// the pattern's placeholder becomes 2. No control expression is set, unlike in
		/// SetAlarmDeviceOutput.
		/// </summary>
		private void SuggestVoltageOutputInitialValues(SupervisedVoltageOutput O, uint id)
		{
			O.Id = id;
			O.Name = string.Format(DefaultNamePatternSupervisedVoltageOutput, id);
			O.Type = (uint)eOutputType.AlarmDevices;
			O.Activation = true;
			O.SignalPeriod = _OutputSignalPeriods[1]; // on-off-period seconds
			O.Supervised = true;
		}
		#endregion

#region EVO IO Unit
		#region IOUnit4364
		/// <summary>
		/// Only the first two outputs are set up, so Outputs needs at least two entries. The loop
		/// counter is uint to match Id and is cast to int only for indexing.
		/// </summary>
		protected void SuggestIOUnit4364InitialValues(IOUnit4364 LU, EBLObject theParent)
		{
			LU.Name = ResManager.DefaultName4364;

			for (uint i = 0; i < 2; i++)
			{
				// For i = 1 the output gets Id 1 and a name from OutputXPattern filled with 1.
				LU.Outputs[(int)i].Id = i; LU.Outputs[(int)i].Name = string.Format(ResManager.OutputXPattern, i);
				LU.Outputs[(int)i].Type = (uint)eOutputType.AlarmDevices;
				LU.Outputs[(int)i].Activation = true;
				LU.Outputs[(int)i].SignalPeriod = _OutputSignalPeriods[1]; // on-off-period seconds
				LU.Outputs[(int)i].Supervised = true;
			}
		}

		/// <summary>
		/// Sets only the name. Outputs keep whatever values they already hold.
		/// </summary>
		protected void SuggestIOUnit4364InitialAddValues(IOUnit4364 LU)
		{
			LU.Name = ResManager.DefaultName4364;
		}

		#endregion
#endregion

#region Addressable Sounders
		/// <summary>
		/// Every output set up here ends continuous and supervised. Only when fAlarmDevice is true
		/// does it also get the control expression from SetAlarmDeviceOutput.
		/// </summary>
		private void SuggestSirenOrSounderOutput(SupervisedVoltageOutput SVO, uint Id, string OutputName, bool fAlarmDevice = false)
		{
			SVO.Id = Id;
			SVO.Name = OutputName;
			
			if (fAlarmDevice)
			{
				SetAlarmDeviceOutput(SVO);				
			}
			else
			{
				// Type and activation match SetAlarmDeviceOutput, but ControlExpression is not
				// assigned on this branch.
				SVO.Type = (uint)eOutputType.AlarmDevices;
				SVO.Activation = true;
			}
			
			SVO.SignalPeriod = _OutputSignalPeriods[0]; // continuous
			SVO.Supervised = true;
		}

		#region ASI 3377
		/// <summary>
		/// Only the high-priority output, id 0, gets the control expression. Medium (1) and low (2)
		/// get the alarm-device type without one. Each priority's sound type comes from the
		/// model-specific Convention default.
		/// </summary>
		protected void SuggestASI3377InitialValues(ASI3377 A, EBLObject theParent)
		{
			A.Name = ResManager.DefaultName3377;
			SuggestSirenOrSounderOutput(A.HighPriorityOutput, 0, ResManager.OUTPUT_HighPriorityOutput, true);
			SuggestSirenOrSounderOutput(A.MediumPriorityOutput, 1, ResManager.OUTPUT_MediumPriorityOutput);
			SuggestSirenOrSounderOutput(A.LowPriorityOutput, 2, ResManager.OUTPUT_LowPriorityOutput);
			A.HighPrioritySoundType = Convention.GetDefaultSoundType3377HighPriority();
			A.MediumPrioritySoundType = Convention.GetDefaultSoundType3377MediumPriority();
			A.LowPrioritySoundType = Convention.GetDefaultSoundType3377LowPriority();
		}

		#endregion

		#region ASB 3378
		/// <summary>
		/// Same layout as the 3377, with the 3378 name and its own sound-type defaults.
		/// </summary>
		protected void SuggestASB3378InitialValues(ASB3378 A, EBLObject theParent)
		{
			A.Name = ResManager.DefaultName3378;
			SuggestSirenOrSounderOutput(A.HighPriorityOutput, 0, ResManager.OUTPUT_HighPriorityOutput, true);
			SuggestSirenOrSounderOutput(A.MediumPriorityOutput, 1, ResManager.OUTPUT_MediumPriorityOutput);
			SuggestSirenOrSounderOutput(A.LowPriorityOutput, 2, ResManager.OUTPUT_LowPriorityOutput);
			A.HighPrioritySoundType = Convention.GetDefaultSoundType3378HighPriority();
			A.MediumPrioritySoundType = Convention.GetDefaultSoundType3378MediumPriority();
			A.LowPrioritySoundType = Convention.GetDefaultSoundType3378LowPriority();
		}

		#endregion

		#region ASB 3379
		/// <summary>
		/// Same layout again. The name is read from the statically imported member, not ResManager.
		/// </summary>
		protected void SuggestASB3379InitialValues(ASB3379 A, EBLObject theParent)
		{
			A.Name = DefaultName3379;
			SuggestSirenOrSounderOutput(A.HighPriorityOutput, 0, ResManager.OUTPUT_HighPriorityOutput, true);
			SuggestSirenOrSounderOutput(A.MediumPriorityOutput, 1, ResManager.OUTPUT_MediumPriorityOutput);
			SuggestSirenOrSounderOutput(A.LowPriorityOutput, 2, ResManager.OUTPUT_LowPriorityOutput);
			A.HighPrioritySoundType = Convention.GetDefaultSoundType3379HighPriority();
			A.MediumPrioritySoundType = Convention.GetDefaultSoundType3379MediumPriority();
			A.LowPrioritySoundType = Convention.GetDefaultSoundType3379LowPriority();
		}
		#endregion

		#region ASB 4479

		/// <summary>
		/// Private, unlike the other model methods, so it can only be called from within this
		/// class. Otherwise it follows the same three-output layout.
		/// </summary>
		private void SuggestASB4479InitialValues(ASB4479 LU, EBLObject parent)
		{
			LU.Name = DefaultName4479;
			SuggestSirenOrSounderOutput(LU.HighPriorityOutput, 0, ResManager.OUTPUT_HighPriorityOutput, true);
			SuggestSirenOrSounderOutput(LU.MediumPriorityOutput, 1, ResManager.OUTPUT_MediumPriorityOutput);
			SuggestSirenOrSounderOutput(LU.LowPriorityOutput, 2, ResManager.OUTPUT_LowPriorityOutput);
			// The sound-type defaults are cast to int before being stored on this model.
			LU.HighPrioritySoundType = (int)Convention.GetDefaultSoundType4479HighPriority();
			LU.MediumPrioritySoundType = (int)Convention.GetDefaultSoundType4479MediumPriority();
			LU.LowPrioritySoundType = (int)Convention.GetDefaultSoundType4479LowPriority();
		}

		#endregion

		#region ASI 4477
		/// <summary>
		/// Same three-output layout, with the 4477 name and sound-type defaults.
		/// </summary>
		protected void SuggestASI4477InitialValues(ASI4477 A, EBLObject theParent)
		{
			A.Name = DefaultName4477;
			SuggestSirenOrSounderOutput(A.HighPriorityOutput, 0, ResManager.OUTPUT_HighPriorityOutput, true);
			SuggestSirenOrSounderOutput(A.MediumPriorityOutput, 1, ResManager.OUTPUT_MediumPriorityOutput);
			SuggestSirenOrSounderOutput(A.LowPriorityOutput, 2, ResManager.OUTPUT_LowPriorityOutput);
			A.HighPrioritySoundType = Convention.GetDefaultSoundType4477HighPriority();
			A.MediumPrioritySoundType = Convention.GetDefaultSoundType4477MediumPriority();
			A.LowPrioritySoundType = Convention.GetDefaultSoundType4477LowPriority();
		}

		#endregion
#endregion
#region Mini I/O
		#region 3361
		/// <summary>
		/// Both outputs are continuous, active control relays named from the relay pattern with
		/// their index. Both inputs start as active, not-programmed inputs with ids matching their
		/// positions. No supervision flag is set on any of them.
		/// </summary>
		protected void SuggestMIO3361InitialValues(MIO3361 theMIO3361, EBLObject theParent)
		{
			theMIO3361.Name = ResManager.DefaultName3361;

			theMIO3361.Outputs[0].Id = 0;
			theMIO3361.Outputs[0].Name = string.Format(ResManager.DefaultNamePatternRelayOutput, 0);
			theMIO3361.Outputs[0].Type = (UInt32)eOutputType.Control;
			theMIO3361.Outputs[0].Activation = true;
			theMIO3361.Outputs[0].SignalPeriod = _OutputSignalPeriods[0]; // continuous

			theMIO3361.Outputs[1].Id = 1;
			theMIO3361.Outputs[1].Name = string.Format(ResManager.DefaultNamePatternRelayOutput, 1);
			theMIO3361.Outputs[1].Type = (UInt32)eOutputType.Control;
			theMIO3361.Outputs[1].Activation = true;
			theMIO3361.Outputs[1].SignalPeriod = _OutputSignalPeriods[0]; // continuous

			theMIO3361.Inputs[0].Name = string.Format(ResManager.DefaultNameInputPattern, 0);
			theMIO3361.Inputs[0].Id = 0;
			theMIO3361.Inputs[0].Type = Application.Instance.InputTypeNotProgrammedInput;
			theMIO3361.Inputs[0].Activation = true;

			theMIO3361.Inputs[1].Name = string.Format(ResManager.DefaultNameInputPattern, 1);
			theMIO3361.Inputs[1].Id = 1;
			theMIO3361.Inputs[1].Type = Application.Instance.InputTypeNotProgrammedInput;
			theMIO3361.Inputs[1].Activation = true;
		}

		#endregion
#endregion

#region Dalrinor units
		#region AddressableLoopDriver
		/// <summary>
		/// The name comes from the unit's own Type. Inputs and then outputs are numbered from 0 in
		/// collection order. An empty collection is skipped, and then only the name changes.
		/// </summary>
		private void SuggestDalrinorIOUnitBaseInitialValues(IOUnitBase lu, EBLObject eBLObject)
		{
			lu.Name = IOUnitBase.GetDefaultName(lu.Type);
			int i = 0;

			// The loop variable is not used. Each element is reached through the counter i, so i
			// must stay in step with the enumeration.
			foreach (Input input in (lu.Inputs))
			{
				// For three inputs this gives ids 0, 1 and 2, with InputXPattern filled with the
				// same numbers.
				lu.Inputs[i].Name = string.Format(ResManager.InputXPattern, i);
				lu.Inputs[i].Id = (uint)i;
				lu.Inputs[i].Type = Application.Instance.InputTypeNotProgrammedInput;
				lu.Inputs[i].Activation = true;
				// Only inputs that are actually SupervisedInput get Supervised set. Plain inputs
				// are left as they are.
				if (lu.Inputs[i] is SupervisedInput)
					((SupervisedInput)lu.Inputs[i]).Supervised = true;
				i++;
			}
			// The counter is reset so output numbering starts at 0 regardless of how many inputs
			// there were.
			i = 0;
			foreach (Output o in (lu.Outputs))
			{
				lu.Outputs[i].Id = (UInt32)i;
				lu.Outputs[i].Name = string.Format(ResManager.OutputXPattern, i);
				lu.Outputs[i].Type = (UInt32)eOutputType.Control;
				lu.Outputs[i].Activation = true;
				lu.Outputs[i].SignalPeriod = _OutputSignalPeriods[0]; // continuous
				// Only SupervisedVoltageOutput elements get the supervision flag. The other
				// outputs stay continuous control outputs.
				if (lu.Outputs[i] is SupervisedVoltageOutput)
					((SupervisedVoltageOutput)lu.Outputs[i]).Supervised = true;
				i++;
			}
		}
		#endregion

		#region KeyLEDUnit
		/// <summary>
		/// Works like the I/O unit method, but each input is read as a KeyInput. The foreach cast
		/// throws InvalidCastException if any element is not one.
		/// </summary>
		private void SuggestDalrinorKeyLEDUnitInitialValues(KeyLEDUnit lu, EBLObject eBLObject)
		{
			lu.Name = KeyLEDUnit.GetDefaultName(lu.Type);
			int i = 0;
			foreach (KeyInput input in (lu.Inputs))
			{
				lu.Inputs[i].Name = string.Format(ResManager.InputXPattern, i);
				lu.Inputs[i].Id = (uint)i;
				lu.Inputs[i].Type = Application.Instance.InputTypeNotProgrammedInput;
				lu.Inputs[i].Activation = true;
				i++;
			}
			i = 0;
			foreach (Output o in (lu.Outputs))
			{
				lu.Outputs[i].Id = (UInt32)i;
				lu.Outputs[i].Name = string.Format(ResManager.OutputXPattern, i);
				// The LED outputs are neutral rather than control. Supervision is never set here.
				lu.Outputs[i].Type = (UInt32)eOutputType.Neutral;
				lu.Outputs[i].Activation = true;
				lu.Outputs[i].SignalPeriod = _OutputSignalPeriods[0]; // continuous
				i++;
			}
		}
		#endregion
		#endregion
	}
}
