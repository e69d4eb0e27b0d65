/*
 * Converts the configuration model into fixed-layout record arrays passed by ref: inputs, outputs
 * with their control expressions, signal periods, detection algorithms, time channels and several
 * loop unit kinds. Each plural Put method walks a list and fills consecutive array slots through
 * its singular counterpart. PutOutputSignalPeriods and PutAlgorithms write an SSDIndex back onto
 * each source object, and later writers read it: PutOutput reads SignalPeriod.SSDIndex and several
 * loop unit writers read algorithm SSDIndex values. So periods and algorithms must be written
 * before the outputs and loop units that refer to them. Control expressions of all outputs are
 * appended one after another into a single shared array.
 */
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_2_0;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Algorithm = BRARINIA.ZENRELIA.Data.Units.Algorithm;
using OutputSignalPeriod = BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit;
using ClassicAlgorithm = BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm;
using CombinedDecisionAlgorithm = BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm;
using DiffFixedAlgorithm = BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm;
using FixedAlgorithm = BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm;
using SmokeAlgorithm = BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
	public partial class V3_2_0 : ISSDWriter
	{
		/// <summary>
		/// Fills one input record with its type code, activation and, for supervised inputs, both
		/// supervision flags. Parameter1, and Parameter0 for type Id 19, is derived from the
		/// trigger in a way that depends on the type. Inputs matching none of the branches keep
		/// whatever parameter values the record already holds, and non-supervised inputs keep the
		/// existing supervision flags.
		/// </summary>
		public void PutInput(Input theInput, ref GeneralInput ssdinp)
		{
			ssdinp.Type = (ushort)theInput.Type.SSDValue;
			ssdinp.Activation = theInput.Activation;
			if (theInput is SupervisedInput)
			{
				ssdinp.Supervised = ((SupervisedInput)theInput).IsSupervised();
				ssdinp.SupervisedEN5413 = ((SupervisedInput)theInput).IsSupervisedByEOL();
			}
			if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
			{
				if (theInput.Trigger != null)
				{
					// Alarm and pre-alarm point inputs refer to their trigger by SSDIndex. The
					// other branches use the trigger's Id, Id+1 or a derived value, so the
					// numbering depends on the input type.
					ssdinp.Parameter1 = (ushort)theInput.Trigger.SSDIndex;
				}
				else
				{
					ssdinp.Parameter1 = 0;
				}
			}
			else if (theInput.Type.Id == 10)
			{
				ssdinp.Parameter1 = (ushort)theInput.InterlockingIndex;
			}
			else if (theInput.Type.Id == 6)
			{
				// Writes the trigger Id unshifted, or 0 when there is no trigger.
				ssdinp.Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
			}
			else if (theInput.Type.Id == 19)
			{
				// Requires the trigger to be a TriggerActivateOutput whose selected output's
				// parent is a loop unit. Otherwise an as-cast yields null and the member access
				// that follows throws.
				TriggerActivateOutput triggerActivateOutput = theInput.Trigger as TriggerActivateOutput;
				BRARINIA.ZENRELIA.Data.Units.LoopUnit loopUnit = triggerActivateOutput.SelectedOutput.Parent as BRARINIA.ZENRELIA.Data.Units.LoopUnit;
				ssdinp.Parameter0 = (ushort)triggerActivateOutput.SelectedOutput.Id;
				// Packs three Ids into one 16-bit value: the loop unit Id in the low bits, the
				// parent Id shifted left 8 and the control unit Id shifted left 10, all ORed
				// together. Example: loop unit 5, parent 2 and control unit 1 give 5 | 512 | 1024
				// = 1541.
				ssdinp.Parameter1 = (ushort)((uint)loopUnit.Id | (uint)(loopUnit.Parent.Id << 8) | (uint)(loopUnit.ParentControlUnit.Id << 10));
			}
			else if (theInput.Type.Id == 9)
			{
				if (theInput.Trigger != null)
				{
					// The Id is shifted by one, so trigger Id 0 is written as 1 and stays distinct
					// from the 0 written when there is no trigger.
					ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
				}
				else
				{
					ssdinp.Parameter1 = 0;
				}
			}
			else if (theInput.Type.Id == 28)
			{
				if (theInput.Trigger != null)
				{
					ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
				}
				else
				{
					ssdinp.Parameter1 = 0;
				}
			}
			else if (theInput.Type.Id == 33)
			{
				if (theInput.Trigger != null)
				{
					FanControl fanControl = theInput.Trigger.Tag as FanControl;
					// The trigger's Tag must be a FanControl. Otherwise the as-cast gives null and
					// reading SystemGlobalFanControlId throws.
					ssdinp.Parameter1 = fanControl.SystemGlobalFanControlId;
				}
				else
				{
					ssdinp.Parameter1 = 0;
				}
			}
			else if (theInput.Type.Id == 34)
			{
				if (theInput.Trigger != null)
				{
					ssdinp.Parameter1 = (ushort)theInput.Trigger.Id;
				}
				else
				{
					ssdinp.Parameter1 = 0;
				}
			}
			else if (theInput.Type.Id == 36)
			{
				// A trigger of any other type makes the as-cast yield null, which writes 0, the
				// same as having no trigger.
				AlarmPoint alarmPoint = theInput.Trigger as AlarmPoint;
				if (alarmPoint != null)
				{
					ssdinp.Parameter1 = (ushort)alarmPoint.Zone;
				}
				else
				{
					ssdinp.Parameter1 = 0;
				}
			}
		}

		/// <summary>
		/// Writes inputs in list order to slots 0, 1, 2 and so on, so the array must hold at least
		/// as many slots as the list. Unlike periods and algorithms, the slot is not stored back on
		/// the input.
		/// </summary>
		public void PutInputs(List<Input> Inputs, ref GeneralInput[] ssdinp)
		{
			uint index = 0u;
			foreach (Input input in Inputs)
			{
				PutInput(input, ref ssdinp[index++]);
			}
		}

		/// <summary>
		/// Copies all four timings first, then zeroes those the period's Type does not use. Type 0
		/// clears all four. Type 2 keeps only PulseWidth, type 3 keeps only DelayTime and type 6
		/// keeps only OffDelayTime. A Type outside 0–6 keeps all four values.
		/// </summary>
		public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref BRARINIA.ZENRELIA.SSD.V3_2_0.OutputSignalPeriod ssdosp)
		{
			// Each cast keeps only the low 16 bits of the model value.
			ssdosp.DelayTime = (ushort)osp.DelayTime;
			ssdosp.PulseWidth = (ushort)osp.PulseLength;
			ssdosp.RepeatTime = (ushort)osp.PulseOff;
			ssdosp.OffDelayTime = (ushort)osp.DeActivation;
			switch (osp.Type)
			{
			case 0:
				ssdosp.DelayTime = 0;
				ssdosp.PulseWidth = 0;
				ssdosp.RepeatTime = 0;
				ssdosp.OffDelayTime = 0;
				break;
			case 1:
				ssdosp.DelayTime = 0;
				ssdosp.OffDelayTime = 0;
				break;
			case 2:
				ssdosp.DelayTime = 0;
				ssdosp.RepeatTime = 0;
				ssdosp.OffDelayTime = 0;
				break;
			case 3:
				ssdosp.PulseWidth = 0;
				ssdosp.RepeatTime = 0;
				ssdosp.OffDelayTime = 0;
				break;
			case 4:
				ssdosp.OffDelayTime = 0;
				break;
			case 5:
				ssdosp.RepeatTime = 0;
				ssdosp.OffDelayTime = 0;
				break;
			case 6:
				ssdosp.DelayTime = 0;
				ssdosp.PulseWidth = 0;
				ssdosp.RepeatTime = 0;
				break;
			}
		}

		public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref BRARINIA.ZENRELIA.SSD.V3_2_0.OutputSignalPeriod[] ssdosps)
		{
			int index = 0;
			foreach (OutputSignalPeriod period in OSPS)
			{
				// PutOutput later reads this index and stores it plus one, so the period in slot 0
				// is referenced from an output record as 1.
				period.SSDIndex = index;
				PutOutputSignalPeriod(period, ref ssdosps[index]);
				index++;
			}
		}

		/// <summary>
		/// Fills one output record, storing Type one higher than the model value and the caller's
		/// ordinal as the expression reference.
		/// </summary>
		public void PutOutput(Output theOutput, int ControlExpressionIndex, ref ProgOutput ssdop)
		{
			ssdop.Type = theOutput.Type + 1;
			ssdop.ControlExpression = (uint)ControlExpressionIndex;
			ssdop.InterlockingIndex = (uint)theOutput.InterlockingIndex;
			ssdop.OutputSignalPeriod = (uint)(theOutput.SignalPeriod.SSDIndex + 1);
			ssdop.Supervised = theOutput.IsSupervised();
			ssdop.SupervisedByEOL = theOutput.IsSupervisedByEOL();
			ssdop.VoltageOutput = theOutput is SupervisedVoltageOutput;
			ssdop.Activation = theOutput.Activation;
			// An output in a group has its expression reference cleared to 0 and the group Id
			// written instead, even when a nonzero index was passed.
			if (theOutput.Group.Id != OutputGroup.NoOutputGroupId)
			{
				ssdop.ControlExpression = 0u;
				ssdop.ControlGroup = (ushort)theOutput.Group.Id;
			}
		}

		/// <summary>
		/// Appends the records for one expression to ssdexp, starting at ix. Comment lines are
		/// stripped first. Quoted object names are then replaced by numbers: time channels by their
		/// Id, and external faults, technical warnings and zone groups by Id+1. The text is then
		/// converted to postfix, and each remaining token becomes one record.
		/// </summary>
		public uint PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, uint ix, ref ControlExpression[] ssdexp)
		{
			string text = _Document.RemoveCommentLines(theControlExpression);
			foreach (EBLObject timeChannel in TimeChannels)
			{
				// Replace is purely textual and runs list by list. If two objects share a name,
				// the first list to match replaces it and later lists no longer find the quoted
				// form.
				text = text.Replace("'" + timeChannel.ToString() + "'", timeChannel.Id.ToString());
			}
			foreach (EBLObject externalFault in ExternalFaults)
			{
				text = text.Replace("'" + externalFault.ToString() + "'", (externalFault.Id + 1).ToString());
			}
			foreach (EBLObject technicalWarning in TechnicalWarnings)
			{
				text = text.Replace("'" + technicalWarning.ToString() + "'", (technicalWarning.Id + 1).ToString());
			}
			foreach (EBLObject zoneGroup in _Document.ZoneGroups)
			{
				text = text.Replace("'" + zoneGroup.ToString() + "'", (zoneGroup.Id + 1).ToString());
			}
			List<Identifier> list = new Parser().InfixToReversePolish(text);
			uint startIndex = ix;
			for (int i = 0; i < list.Count; i++)
			{
				Identifier identifier = list[i];
				// An operator that follows an operand is normally folded into that operand's
				// record below. Only the other operators reach here and get a record of their own,
				// with & as 1, | as 2 and ! as 3.
				if (identifier.IsOperator)
				{
					if (identifier.IdentifierString == "&")
					{
						ssdexp[ix].Operator = 1;
					}
					else if (identifier.IdentifierString == "|")
					{
						ssdexp[ix].Operator = 2;
					}
					else if (identifier.IdentifierString == "!")
					{
						ssdexp[ix].Operator = 3;
					}
				}
				else
				{
					// The constant is truncated to a byte. Parameters are parsed with ushort.Parse
					// and byte.Parse, so text that is non-numeric or out of range throws.
					ssdexp[ix].Identifier = (byte)identifier.SSDConstant;
					if (i + 1 < list.Count)
					{
						Identifier nextIdentifier = list[i + 1];
						if (nextIdentifier.IdentifierString == "&")
						{
							ssdexp[ix].Operator = 1;
							// Skipping the operator token stores the operand and its operator in
							// one record. Example: "A & B" becomes postfix A B &. A gets slot 0,
							// and B gets slot 1 with operator 1 while & is skipped.
							i++;
						}
						else if (nextIdentifier.IdentifierString == "|")
						{
							ssdexp[ix].Operator = 2;
							i++;
						}
						else if (nextIdentifier.IdentifierString == "!")
						{
							ssdexp[ix].Operator = 3;
							i++;
						}
					}
					if (identifier.NumberOfParameters > 0)
					{
						ssdexp[ix].Parameter0 = ushort.Parse(identifier.Parameters[0]);
					}
					if (identifier.NumberOfParameters > 1)
					{
						ssdexp[ix].Parameter1 = ushort.Parse(identifier.Parameters[1]);
					}
					if (identifier.NumberOfParameters > 2)
					{
						ssdexp[ix].Parameter2 = ushort.Parse(identifier.Parameters[2]);
					}
					if (identifier.NumberOfParameters > 3)
					{
						ssdexp[ix].Parameter3 = byte.Parse(identifier.Parameters[3]);
					}
					if (identifier.NumberOfParameters > 4)
					{
						ssdexp[ix].Parameter4 = byte.Parse(identifier.Parameters[4]);
					}
				}
				ix++;
			}
			// Returns the number of records written plus one. In the "A & B" example, ix goes from
			// 0 to 2 and the method returns 3. The caller's next expression therefore starts one
			// slot past this one's last record, and that slot is not written here.
			return ix - startIndex + 1;
		}

		/// <summary>
		/// Outputs that are neither in a group nor have an expression are skipped and take no
		/// output slot, so output slots need not match list positions.
		/// </summary>
		public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, ref ProgOutput[] ssdop, ref ControlExpression[] ssdexp)
		{
			uint expressionIndex = 0u;
			// Two counters are kept apart: controlExpressionIndex counts expressions starting from
			// 1, while expressionIndex is the record offset in ssdexp, including the spare slot
			// after each expression.
			int controlExpressionIndex = 1;
			int outputIndex = 0;
			foreach (Output output in Outputs)
			{
				if (output.IsInOutputGroup)
				{
					// Grouped outputs pass 0 as the expression reference and consume no expression
					// records.
					PutOutput(output, 0, ref ssdop[outputIndex++]);
				}
				else if (output.HasControlExpression)
				{
					PutOutput(output, controlExpressionIndex++, ref ssdop[outputIndex++]);
					expressionIndex += PutControlExpression(output.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, expressionIndex, ref ssdexp);
				}
			}
		}

		/// <summary>
		/// Each algorithm writer sets its own type code and fills only its own member of the
		/// record's union: smoke 1, fixed 2, differential fixed 3, combined 4 and classic 5. Model
		/// values are truncated to bytes.
		/// </summary>
		public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_2_0.Algorithm ssdalg)
		{
			ssdalg.Type = 1;
			ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
			ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
			ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
			ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
			ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
		}

		public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_2_0.Algorithm ssdalg)
		{
			ssdalg.Type = 2;
			ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
			ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
			ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
		}

		public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_2_0.Algorithm ssdalg)
		{
			ssdalg.Type = 3;
			ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
			ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
			ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
			// The model's DeltaValueForStepDown is stored in the RiseTime field.
			ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
			ssdalg._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
		}

		public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_2_0.Algorithm ssdalg)
		{
			ssdalg.Type = 4;
			ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
			ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
			ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
			ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
		}

		public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_2_0.Algorithm ssdalg)
		{
			ssdalg.Type = 5;
			ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
			ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
			ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
			ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
		}

		/// <summary>
		/// Stores each recognised algorithm's slot in SSDIndex before writing it, so loop units can
		/// refer to it later. The slot only advances when AlgorithmType is not 4. Such an algorithm
		/// gets an SSDIndex and a record, but the next algorithm is written into the same slot.
		/// </summary>
		public void PutAlgorithms(List<Algorithm> Algorithms, ref BRARINIA.ZENRELIA.SSD.V3_2_0.Algorithm[] algs, StringConverter theStringConverter)
		{
			int index = 0;
			foreach (Algorithm algorithm in Algorithms)
			{
				if (algorithm is SmokeAlgorithm)
				{
					algorithm.SSDIndex = index;
					PutSmokeAlgorithm(algorithm as SmokeAlgorithm, ref algs[index]);
				}
				else if (algorithm is FixedAlgorithm)
				{
					algorithm.SSDIndex = index;
					PutFixedAlgorithm(algorithm as FixedAlgorithm, ref algs[index]);
				}
				else if (algorithm is DiffFixedAlgorithm)
				{
					algorithm.SSDIndex = index;
					PutDiffFixedAlgorithm(algorithm as DiffFixedAlgorithm, ref algs[index]);
				}
				else if (algorithm is CombinedDecisionAlgorithm)
				{
					algorithm.SSDIndex = index;
					PutCombinedDecisionAlgorithm(algorithm as CombinedDecisionAlgorithm, ref algs[index]);
				}
				else if (algorithm is ClassicAlgorithm)
				{
					algorithm.SSDIndex = index;
					PutClassicAlgorithm(algorithm as ClassicAlgorithm, ref algs[index]);
				}
				if (algorithm.AlgorithmType != 4)
				{
					// An algorithm of none of the five handled classes still gets its abbreviation
					// written and advances the slot, but its SSDIndex is left unchanged.
					PutString(theStringConverter, algorithm.Abbreviation, ref algs[index].Abbreviation, 6, true);
					index++;
				}
			}
		}

		/// <summary>
		/// Interval bounds count five-minute steps from midnight. Example: F = 102 gives 510
		/// minutes, written as hour 8, minute 30. Interval i fills slot i of day D, and slots past
		/// the list count keep their earlier contents.
		/// </summary>
		public void PutTimeChannelDay(List<Interval> Intervals, ref TimeChannel ssd, int D)
		{
			for (int i = 0; i < Intervals.Count; i++)
			{
				Interval interval = Intervals[i];
				ssd.Day[D].HourOn[i] = (byte)(interval.F * 5 / 60);
				ssd.Day[D].MinuteOn[i] = (byte)(interval.F * 5 % 60);
				ssd.Day[D].HourOff[i] = (byte)(interval.T * 5 / 60);
				ssd.Day[D].MinuteOff[i] = (byte)(interval.T * 5 % 60);
			}
		}

		/// <summary>
		/// Day slots 0–6 run Monday to Sunday, and slot 7 takes NHIntervals.
		/// </summary>
		public void PutTimeChannel(InternalTimeChannel T, ref TimeChannel ssd)
		{
			ssd.ManualActivationOnly = T.ManualActivationOnly;
			PutTimeChannelDay(T.MondayIntervals, ref ssd, 0);
			PutTimeChannelDay(T.TuesdayIntervals, ref ssd, 1);
			PutTimeChannelDay(T.WednesdayIntervals, ref ssd, 2);
			PutTimeChannelDay(T.ThursdayIntervals, ref ssd, 3);
			PutTimeChannelDay(T.FridayIntervals, ref ssd, 4);
			PutTimeChannelDay(T.SaturdayIntervals, ref ssd, 5);
			PutTimeChannelDay(T.SundayIntervals, ref ssd, 6);
			PutTimeChannelDay(T.NHIntervals, ref ssd, 7);
		}

		public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref TimeChannel[] ssd)
		{
			int index = 0;
			foreach (InternalTimeChannel timeChannel in InternalTimeChannels)
			{
				// A null entry takes no slot, so every later channel moves down one slot.
				if (timeChannel != null)
				{
					PutTimeChannel(timeChannel, ref ssd[index++]);
				}
			}
		}

		/// <summary>
		/// Each loop unit writer indexes the array by the unit's Id and also writes that Id as
		/// Address, so every Id must lie within the array. The alarm point is referenced by its
		/// SSDIndex.
		/// </summary>
		public void PutMCP3333(MCP3333 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 2;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
		}

		public void PutZI12821(ZI12821 theZI1, ref LoopUnit[] ssdlu)
		{
			ssdlu[theZI1.Id].Type = 36;
			ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;
			ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;
		}

		public void PutOPT4301(OPT4301 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 9;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
			// Algorithms are referenced by the SSDIndex set in PutAlgorithms, while the time
			// channel is referenced by its Id.
			ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
		}

		/// <summary>
		/// Maps regular and alternative algorithm Ids 21–25 to positions 0–4, for example Id 23 to
		/// 2. Any other Id gives 0.
		/// </summary>
		public void PutAMD4400(AMD4400 LU, ref LoopUnit[] ssdlu)
		{
			int algorithmIndex = 0;
			switch (LU.AlgorithmData.RegularAlgorithm.Id)
			{
			case 21:
				algorithmIndex = 0;
				break;
			case 22:
				algorithmIndex = 1;
				break;
			case 23:
				algorithmIndex = 2;
				break;
			case 24:
				algorithmIndex = 3;
				break;
			case 25:
				algorithmIndex = 4;
				break;
			}
			int altAlgorithmIndex = 0;
			switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
			{
			case 21:
				altAlgorithmIndex = 0;
				break;
			case 22:
				altAlgorithmIndex = 1;
				break;
			case 23:
				altAlgorithmIndex = 2;
				break;
			case 24:
				altAlgorithmIndex = 3;
				break;
			case 25:
				altAlgorithmIndex = 4;
				break;
			}
			// Learning mode overrides both mappings: the regular algorithm becomes 5 and the
			// alternative becomes 0.
			if (LU.AlgorithmData.LearningMode)
			{
				algorithmIndex = 5;
				altAlgorithmIndex = 0;
			}
			ssdlu[LU.Id].Type = 38;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			// Casting to ushort first keeps only the low 16 bits before the value is widened back
			// to uint.
			ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (ushort)algorithmIndex;
			ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (ushort)altAlgorithmIndex;
			ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
			ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
		}

		/// <summary>
		/// Heat-only units are written with type 60 and their algorithms' SSDIndex values. All
		/// other units are written with type 59 and fixed algorithm positions.
		/// </summary>
		public void PutAMD4400i(AMD4400i LU, ref LoopUnit[] ssdlu)
		{
			if (LU.OnlyHeatDetection)
			{
				PutHeat4400i(LU, ref ssdlu);
			}
			else
			{
				PutMulti4400i(LU, ref ssdlu);
			}
		}

		/// <summary>
		/// Same scheme as PutAMD4400 with Ids 29–33 mapped to positions 0–4, learning mode forcing
		/// 5 and 0, and the sequence number also written.
		/// </summary>
		private static void PutMulti4400i(AMD4400i LU, ref LoopUnit[] ssdlu)
		{
			int algorithmIndex = 0;
			int altAlgorithmIndex = 0;
			switch (LU.AlgorithmData.RegularAlgorithm.Id)
			{
			case 29:
				algorithmIndex = 0;
				break;
			case 30:
				algorithmIndex = 1;
				break;
			case 31:
				algorithmIndex = 2;
				break;
			case 32:
				algorithmIndex = 3;
				break;
			case 33:
				algorithmIndex = 4;
				break;
			}
			switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
			{
			case 29:
				altAlgorithmIndex = 0;
				break;
			case 30:
				altAlgorithmIndex = 1;
				break;
			case 31:
				altAlgorithmIndex = 2;
				break;
			case 32:
				altAlgorithmIndex = 3;
				break;
			case 33:
				altAlgorithmIndex = 4;
				break;
			}
			if (LU.AlgorithmData.LearningMode)
			{
				algorithmIndex = 5;
				altAlgorithmIndex = 0;
			}
			ssdlu[LU.Id].Type = 59;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (ushort)algorithmIndex;
			ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (ushort)altAlgorithmIndex;
			ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
			ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
			ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
		}

		/// <summary>
		/// Unlike the multi variant, algorithms are referenced by the SSDIndex from PutAlgorithms,
		/// and no smoke-disable time channel is written.
		/// </summary>
		private void PutHeat4400i(AMD4400i LU, ref LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 60;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
			ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
		}
	}
}
