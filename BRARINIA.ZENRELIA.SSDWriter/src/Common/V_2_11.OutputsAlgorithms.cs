/*
 * Fills fixed-layout SSD records from the data model: program outputs with their control
 * expressions, detection algorithms, weekly time channels and several kinds of loop unit. Each Put
 * method copies fields from one model object into an array element that the caller passes by ref,
 * narrowing values with casts that keep only the low bits. Control expressions are rewritten from
 * quoted names to numbers, turned into reverse Polish by Parser, and packed into consecutive
 * ControlExpression slots that PutOutputs walks through. PutAlgorithms records each algorithm's
 * slot in SSDIndex, which PutOPT4301 and PutHeat4400i later read, so algorithms must be written
 * before those loop units.
 */
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V_2_11;
using System;
using System.Collections.Generic;
using System.Globalization;
using Algorithm = BRARINIA.ZENRELIA.SSD.V_2_11.Algorithm;
using TimeChannel = BRARINIA.ZENRELIA.SSD.V_2_11.TimeChannel;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V_2_11.LoopUnit;
using ClassicAlgorithm = BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm;
using CombinedDecisionAlgorithm = BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm;
using DiffFixedAlgorithm = BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm;
using FixedAlgorithm = BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm;
using SmokeAlgorithm = BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
	public partial class V_2_11 : BRARINIA.ZENRELIA.ISSDWriter
	{
		/// <summary>
		/// Type is stored as the model value plus one, so model type 0 is written as 1; the signal
		/// period is likewise its SSDIndex plus one. ControlExpressionIndex arrives from PutOutputs
		/// as a 1-based count, and casting a negative index or interlocking value to UInt32 would
		/// wrap to a large number.
		/// </summary>
		public void PutOutput(Output theOutput, Int32 ControlExpressionIndex, ref ProgOutput ssdop)
		{
			ssdop.Type = theOutput.Type + 1u;
			ssdop.ControlExpression = (UInt32)ControlExpressionIndex;
			ssdop.InterlockingIndex = (UInt32)theOutput.InterlockingIndex;
			ssdop.OutputSignalPeriod = (UInt32)(theOutput.SignalPeriod.SSDIndex + 1);
			ssdop.Supervised = theOutput.IsSupervised();
			ssdop.SupervisedByEOL = theOutput.IsSupervisedByEOL();
			ssdop.VoltageOutput = (theOutput is SupervisedVoltageOutput);
			ssdop.Activation = theOutput.Activation;
		}

		/// <summary>
		/// Writes the expression into ssdexp from slot ix onward and returns how far the caller
		/// must move its slot counter for the next expression.
		/// </summary>
		public UInt32 PutControlExpression(String theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, UInt32 ix, ref ControlExpression[] ssdexp)
		{
			// Quoted names become numbers before parsing: time channels use their Id, while
			// external faults, technical warnings and zone groups use Id plus one, so a fault with
			// Id 4 written as its quoted name becomes 5. Replacement is plain text, and lists are
			// handled in this order, so if two objects print the same name the earlier list claims
			// it.
			String expression = theControlExpression;
			foreach (EBLObject eBLObject in TimeChannels)
			{
				expression = expression.Replace("'" + eBLObject.ToString() + "'", eBLObject.Id.ToString(CultureInfo.InvariantCulture));
			}
			foreach (EBLObject eBLObject in ExternalFaults)
			{
				expression = expression.Replace("'" + eBLObject.ToString() + "'", (eBLObject.Id + 1u).ToString(CultureInfo.InvariantCulture));
			}
			foreach (EBLObject eBLObject in TechnicalWarnings)
			{
				expression = expression.Replace("'" + eBLObject.ToString() + "'", (eBLObject.Id + 1u).ToString(CultureInfo.InvariantCulture));
			}
			foreach (EBLObject eBLObject in this._Document.ZoneGroups)
			{
				expression = expression.Replace("'" + eBLObject.ToString() + "'", (eBLObject.Id + 1u).ToString(CultureInfo.InvariantCulture));
			}
			List<Identifier> ReversePolish = new Parser().InfixToReversePolish(expression);
			UInt32 StartIndex = ix;
			// Each pass fills one slot at ix. Operator codes are 1 for "&", 2 for "|" and 3 for
			// "!"; any other operator text leaves that slot's Operator as it was.
			for (Int32 i = 0; i < ReversePolish.Count; i++)
			{
				Identifier identifier = ReversePolish[i];
				if (identifier.IsOperator)
				{
					if (identifier.IdentifierString == "&")
					{
						ssdexp[(Int32)ix].Operator = 1;
					}
					else if (identifier.IdentifierString == "|")
					{
						ssdexp[(Int32)ix].Operator = 2;
					}
					else if (identifier.IdentifierString == "!")
					{
						ssdexp[(Int32)ix].Operator = 3;
					}
				}
				else
				{
					// The identifier's constant is narrowed to a Byte, so values above 255 keep
					// only their low byte.
					ssdexp[(Int32)ix].Identifier = (Byte)identifier.SSDConstant;
					// An operator directly after an operand shares the operand's slot and is
					// skipped by advancing i. Tracing "A & B": the RPN is A B &, A fills slot ix,
					// B and & together fill slot ix+1, and two slots are used instead of three.
					if (i + 1 < ReversePolish.Count)
					{
						Identifier identifier2 = ReversePolish[i + 1];
						if (identifier2.IdentifierString == "&")
						{
							ssdexp[(Int32)ix].Operator = 1;
							i++;
						}
						else if (identifier2.IdentifierString == "|")
						{
							ssdexp[(Int32)ix].Operator = 2;
							i++;
						}
						else if (identifier2.IdentifierString == "!")
						{
							ssdexp[(Int32)ix].Operator = 3;
							i++;
						}
					}
					// Parameters 0 to 2 are parsed as UInt16 and 3 to 4 as Byte, using the current
					// culture; non-numeric or out-of-range text throws. Parameters past the fifth
					// are ignored.
					if (identifier.NumberOfParameters > 0)
					{
						ssdexp[(Int32)ix].Parameter0 = UInt16.Parse(identifier.Parameters[0]);
					}
					if (identifier.NumberOfParameters > 1)
					{
						ssdexp[(Int32)ix].Parameter1 = UInt16.Parse(identifier.Parameters[1]);
					}
					if (identifier.NumberOfParameters > 2)
					{
						ssdexp[(Int32)ix].Parameter2 = UInt16.Parse(identifier.Parameters[2]);
					}
					if (identifier.NumberOfParameters > 3)
					{
						ssdexp[(Int32)ix].Parameter3 = Byte.Parse(identifier.Parameters[3]);
					}
					if (identifier.NumberOfParameters > 4)
					{
						ssdexp[(Int32)ix].Parameter4 = Byte.Parse(identifier.Parameters[4]);
					}
				}
				ix += 1u;
			}
			// Returns slots written plus one, so one slot after each expression is left unwritten
			// by this call. Starting at 0 with "A & B", ix ends at 2, the method returns 3 and the
			// next expression starts at slot 3; an empty RPN list still returns 1.
			return ix - StartIndex + 1u;
		}

		/// <summary>
		/// Only outputs that have a control expression produce records; the rest take no slot in
		/// either array. ssdop is filled from index 0, while each record's ControlExpression number
		/// counts from 1, so the first such output refers to expression 1. ssdexpIndex adds up the
		/// advances returned by PutControlExpression.
		/// </summary>
		public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, ref ProgOutput[] ssdop, ref ControlExpression[] ssdexp)
		{
			UInt32 ssdexpIndex = 0;
			Int32 ssdopIndex = 1;
			Int32 ArrayIndex = 0;
			foreach (Output theOutput in Outputs)
			{
				if (theOutput.HasControlExpression)
				{
					this.PutOutput(theOutput, ssdopIndex++, ref ssdop[ArrayIndex++]);
					ssdexpIndex += this.PutControlExpression(theOutput.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, ssdexpIndex, ref ssdexp);
				}
			}
		}

		/// <summary>
		/// Type code 1; each setting is cast to Byte, so values above 255 keep only their low byte.
		/// The same narrowing applies in the other algorithm writers.
		/// </summary>
		public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref Algorithm ssdalg)
		{
			ssdalg.Type = 1;
			ssdalg._Algorithm.Smoke.PreAlarmOffset = (Byte)theAlgorithm.OffsetPreWarning;
			ssdalg._Algorithm.Smoke.AlarmOffset = (Byte)theAlgorithm.OffsetAlarm;
			ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (Byte)theAlgorithm.LevelHeavySmoke;
			ssdalg._Algorithm.Smoke.SmoulderingOffset = (Byte)theAlgorithm.OffsetSmouldering;
			ssdalg._Algorithm.Smoke.MaxStep = (Byte)theAlgorithm.Step;
		}

		/// <summary>
		/// Type code 2, writing the three heat levels into the Fixed sub-record.
		/// </summary>
		public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref Algorithm ssdalg)
		{
			ssdalg.Type = 2;
			ssdalg._Algorithm.Fixed.PreAlarmLevel = (Byte)theAlgorithm.LevelPreWarning;
			ssdalg._Algorithm.Fixed.AlarmLevel = (Byte)theAlgorithm.LevelAlarm;
			ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (Byte)theAlgorithm.LevelHeavyHeat;
		}

		/// <summary>
		/// Type code 3; RiseTime is taken from DeltaValueForStepDown.
		/// </summary>
		public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref Algorithm ssdalg)
		{
			ssdalg.Type = 3;
			ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (Byte)theAlgorithm.LevelPreWarning;
			ssdalg._Algorithm.DiffFixed.AlarmLevel = (Byte)theAlgorithm.LevelAlarm;
			ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (Byte)theAlgorithm.LevelHeavyHeat;
			ssdalg._Algorithm.DiffFixed.RiseTime = (Byte)theAlgorithm.DeltaValueForStepDown;
			ssdalg._Algorithm.DiffFixed.StepDown = (Byte)theAlgorithm.StepDown;
		}

		/// <summary>
		/// Type code 4, holding both smoke offsets and heat levels; PutAlgorithms does not give
		/// type 4 algorithms a slot of their own.
		/// </summary>
		public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref Algorithm ssdalg)
		{
			ssdalg.Type = 4;
			ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (Byte)theAlgorithm.OffsetPreWarning;
			ssdalg._Algorithm.Combined.SmokeAlarmOffset = (Byte)theAlgorithm.OffsetAlarm;
			ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (Byte)theAlgorithm.LevelPreWarning;
			ssdalg._Algorithm.Combined.HeatAlarmLevel = (Byte)theAlgorithm.LevelAlarm;
		}

		/// <summary>
		/// Type code 5; SampleInterval is stored as SamplingsInterval.
		/// </summary>
		public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref Algorithm ssdalg)
		{
			ssdalg.Type = 5;
			ssdalg._Algorithm.Classic.PreAlarmOffset = (Byte)theAlgorithm.OffsetPreWarning;
			ssdalg._Algorithm.Classic.AlarmOffset = (Byte)theAlgorithm.OffsetAlarm;
			ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (Byte)theAlgorithm.LevelHeavySmoke;
			ssdalg._Algorithm.Classic.SamplingsInterval = (Byte)theAlgorithm.SampleInterval;
		}

		/// <summary>
		/// Each algorithm receives the next free slot, and that slot is recorded in SSDIndex for
		/// loop units that refer to it. The casts are tested in a fixed order and the first that
		/// succeeds wins, so a type derived from one tested earlier takes the earlier branch. An
		/// algorithm matching none of the five casts gets no SSDIndex and no fields written, yet
		/// still receives an abbreviation and advances the slot unless its AlgorithmType is 4.
		/// </summary>
		public void PutAlgorithms(List<BRARINIA.ZENRELIA.Data.Units.Algorithm> Algorithms, ref Algorithm[] algs, BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter)
		{
			int index = 0;
			foreach (BRARINIA.ZENRELIA.Data.Units.Algorithm algorithm in Algorithms)
			{
				BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm smokeAlgorithm = algorithm as BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm;
				BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm fixedAlgorithm = algorithm as BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm;
				BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm diffFixedAlgorithm = algorithm as BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm;
				BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm combinedDecisionAlgorithm = algorithm as BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm;
				BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm classicAlgorithm = algorithm as BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm;
				if (smokeAlgorithm != null)
				{
					algorithm.SSDIndex = index;
					this.PutSmokeAlgorithm(smokeAlgorithm, ref algs[index]);
				}
				else if (fixedAlgorithm != null)
				{
					algorithm.SSDIndex = index;
					this.PutFixedAlgorithm(fixedAlgorithm, ref algs[index]);
				}
				else if (diffFixedAlgorithm != null)
				{
					algorithm.SSDIndex = index;
					this.PutDiffFixedAlgorithm(diffFixedAlgorithm, ref algs[index]);
				}
				else if (combinedDecisionAlgorithm != null)
				{
					algorithm.SSDIndex = index;
					this.PutCombinedDecisionAlgorithm(combinedDecisionAlgorithm, ref algs[index]);
				}
				else if (classicAlgorithm != null)
				{
					algorithm.SSDIndex = index;
					this.PutClassicAlgorithm(classicAlgorithm, ref algs[index]);
				}
				// Algorithms of type 4 do not advance index. The next algorithm then overwrites the
				// same slot, and a type 4 algorithm at the end of the list leaves its fields in a
				// slot without an abbreviation.
				if (algorithm.AlgorithmType != 4u)
				{
					// The abbreviation is written after the type-specific fields, with 6 as the
					// length passed to PutString.
					this.PutString(theStringConverter, algorithm.Abbreviation, ref algs[index].Abbreviation, 6, true);
					index++;
				}
			}
		}

		/// <summary>
		/// F and T count 5-minute steps from the start of the day: F of 15 gives 75 minutes, stored
		/// as hour 1 and minute 15, and T of 288 gives 1440 minutes, stored as hour 24 and minute
		/// 0. The i-th interval goes to position i, so the list must fit the HourOn and MinuteOn
		/// arrays, and positions past Count keep their previous values.
		/// </summary>
		public void PutTimeChannelDay(List<BRARINIA.ZENRELIA.Types.Interval> Intervals, ref TimeChannel ssd, Int32 D)
		{
			for (int i = 0; i < Intervals.Count; i++)
			{
				BRARINIA.ZENRELIA.Types.Interval interval = Intervals[i];
				ssd.Day[D].HourOn[i] = (Byte)(interval.F * 5 / 60);
				ssd.Day[D].MinuteOn[i] = (Byte)(interval.F * 5 % 60);
				ssd.Day[D].HourOff[i] = (Byte)(interval.T * 5 / 60);
				ssd.Day[D].MinuteOff[i] = (Byte)(interval.T * 5 % 60);
			}
		}

		/// <summary>
		/// Day slots 0 to 6 hold Monday through Sunday, and slot 7 holds NHIntervals.
		/// </summary>
		public void PutTimeChannel(InternalTimeChannel T, ref TimeChannel ssd)
		{
			ssd.ManualActivationOnly = T.ManualActivationOnly;
			this.PutTimeChannelDay(T.MondayIntervals, ref ssd, 0);
			this.PutTimeChannelDay(T.TuesdayIntervals, ref ssd, 1);
			this.PutTimeChannelDay(T.WednesdayIntervals, ref ssd, 2);
			this.PutTimeChannelDay(T.ThursdayIntervals, ref ssd, 3);
			this.PutTimeChannelDay(T.FridayIntervals, ref ssd, 4);
			this.PutTimeChannelDay(T.SaturdayIntervals, ref ssd, 5);
			this.PutTimeChannelDay(T.SundayIntervals, ref ssd, 6);
			this.PutTimeChannelDay(T.NHIntervals, ref ssd, 7);
		}

		/// <summary>
		/// Null entries are skipped without using a slot, so a channel's slot equals the number of
		/// non-null channels before it, not its position in the list.
		/// </summary>
		public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref TimeChannel[] ssd)
		{
			int index = 0;
			foreach (InternalTimeChannel internalTimeChannel in InternalTimeChannels)
			{
				if (internalTimeChannel != null)
				{
					this.PutTimeChannel(internalTimeChannel, ref ssd[index++]);
				}
			}
		}

		/// <summary>
		/// Loop unit records are indexed by the unit's Id, and Address repeats that Id narrowed to
		/// 16 bits. An Id beyond the array throws, and AlarmPoint.SSDIndex must already be set when
		/// this runs. All of the loop unit writers below follow this pattern.
		/// </summary>
		public void PutMCP3333(BRARINIA.ZENRELIA.Data.Units.MCP3333 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu[(Int32)LU.Id].Type = 2;
			ssdlu[(Int32)LU.Id].Address = (UInt16)LU.Id;
			ssdlu[(Int32)LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
		}

		/// <summary>
		/// Type 36, with the alarm point stored in the ZoneInterface2335 sub-record.
		/// </summary>
		public void PutZI12821(BRARINIA.ZENRELIA.Data.Units.ZI12821 theZI1, ref LoopUnit[] ssdlu)
		{
			ssdlu[(Int32)theZI1.Id].Type = 36;
			ssdlu[(Int32)theZI1.Id].Address = (UInt16)theZI1.Id;
			ssdlu[(Int32)theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (UInt16)theZI1.AlarmPoint.SSDIndex;
		}

		public void PutOPT4301(BRARINIA.ZENRELIA.Data.Units.OPT4301 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu[(Int32)LU.Id].Type = 9;
			ssdlu[(Int32)LU.Id].Address = (UInt16)LU.Id;
			// Algorithm and AltAlgorithm use the SSDIndex slots assigned by PutAlgorithms, while
			// AltAlgorithmTC uses the time channel's Id directly.
			ssdlu[(Int32)LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (UInt32)((UInt16)LU.AlarmPoint.SSDIndex);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (UInt32)((UInt16)LU.AlgorithmData.RegularAlgorithm.SSDIndex);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (UInt32)((UInt16)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (UInt32)((UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
		}

		/// <summary>
		/// Algorithm Ids 21 to 25 map to codes 0 to 4, so Id 23 becomes 2, and any other Id leaves
		/// code 0. Learning mode overrides both choices, writing 5 and 0.
		/// </summary>
		public void PutAMD4400(BRARINIA.ZENRELIA.Data.Units.AMD4400 LU, ref LoopUnit[] ssdlu)
		{
			Int32 ALG1 = 0;
			switch (LU.AlgorithmData.RegularAlgorithm.Id)
			{
			case 21u:
				ALG1 = 0;
				break;
			case 22u:
				ALG1 = 1;
				break;
			case 23u:
				ALG1 = 2;
				break;
			case 24u:
				ALG1 = 3;
				break;
			case 25u:
				ALG1 = 4;
				break;
			}
			Int32 ALG2 = 0;
			switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
			{
			case 21u:
				ALG2 = 0;
				break;
			case 22u:
				ALG2 = 1;
				break;
			case 23u:
				ALG2 = 2;
				break;
			case 24u:
				ALG2 = 3;
				break;
			case 25u:
				ALG2 = 4;
				break;
			}
			if (LU.AlgorithmData.LearningMode)
			{
				ALG1 = 5;
				ALG2 = 0;
			}
			ssdlu[(Int32)LU.Id].Type = 38;
			ssdlu[(Int32)LU.Id].Address = (UInt16)LU.Id;
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (UInt32)((UInt16)LU.AlarmPoint.SSDIndex);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (UInt32)((UInt16)ALG1);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (UInt32)((UInt16)ALG2);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (UInt32)((UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
			// The smoke-disable time channel is stored by its Id, not by a slot position.
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (UInt32)((UInt16)LU.SmokeDetectorDisableTimeChannel.Id);
		}

		/// <summary>
		/// A unit set to heat detection only is written as type 60 with slot-based algorithms; any
		/// other unit is written as type 59 through PutMulti4400i.
		/// </summary>
		public void PutAMD4400i(BRARINIA.ZENRELIA.Data.Units.AMD4400i LU, ref LoopUnit[] ssdlu)
		{
			if (LU.OnlyHeatDetection)
			{
				this.PutHeat4400i(LU, ref ssdlu);
				return;
			}
			PutMulti4400i(LU, ref ssdlu);
		}

		/// <summary>
		/// Algorithm Ids 29 to 33 map to codes 0 to 4, any other Id gives 0, and learning mode
		/// forces 5 and 0. Unlike PutAMD4400, this record also stores SequenceNumber.
		/// </summary>
		private static void PutMulti4400i(AMD4400i LU, ref LoopUnit[] ssdlu)
		{
			Int32 ALG1 = 0;
			Int32 ALG2 = 0;
			switch (LU.AlgorithmData.RegularAlgorithm.Id)
			{
			case 29u:
				ALG1 = 0;
				break;
			case 30u:
				ALG1 = 1;
				break;
			case 31u:
				ALG1 = 2;
				break;
			case 32u:
				ALG1 = 3;
				break;
			case 33u:
				ALG1 = 4;
				break;
			}
			switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
			{
			case 29u:
				ALG2 = 0;
				break;
			case 30u:
				ALG2 = 1;
				break;
			case 31u:
				ALG2 = 2;
				break;
			case 32u:
				ALG2 = 3;
				break;
			case 33u:
				ALG2 = 4;
				break;
			}
			if (LU.AlgorithmData.LearningMode)
			{
				ALG1 = 5;
				ALG2 = 0;
			}
			ssdlu[(Int32)LU.Id].Type = 59;
			ssdlu[(Int32)LU.Id].Address = (UInt16)LU.Id;
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (UInt32)((UInt16)LU.AlarmPoint.SSDIndex);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (UInt32)((UInt16)ALG1);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (UInt32)((UInt16)ALG2);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (UInt32)((UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (UInt32)((UInt16)LU.SmokeDetectorDisableTimeChannel.Id);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (UInt16)LU.SequenceNumber;
		}

		/// <summary>
		/// Unlike the multi-detector path, the algorithms here are stored as their SSDIndex slots
		/// from PutAlgorithms rather than as codes from a fixed Id mapping.
		/// </summary>
		private void PutHeat4400i(AMD4400i LU, ref LoopUnit[] ssdlu)
		{
			ssdlu[(Int32)LU.Id].Type = 60;
			ssdlu[(Int32)LU.Id].Address = (UInt16)LU.Id;
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (UInt32)((UInt16)LU.AlarmPoint.SSDIndex);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (UInt32)((UInt16)LU.AlgorithmData.RegularAlgorithm.SSDIndex);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (UInt32)((UInt16)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (UInt32)((UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (UInt16)LU.SequenceNumber;
		}

		/// <summary>
		/// Type 46, storing the alarm point and the SmokeOnlyRequireCO flag.
		/// </summary>
		public void PutCODetector(BRARINIA.ZENRELIA.Data.Units.MultiDetectorWithCO4402 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu[(Int32)LU.Id].Type = 46;
			ssdlu[(Int32)LU.Id].Address = (UInt16)LU.Id;
			ssdlu[(Int32)LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
			ssdlu[(Int32)LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
		}

		/// <summary>
		/// Algorithm Ids 26 to 28 map to codes 0 to 2, any other Id gives 0, and learning mode
		/// still forces 5 and 0. No smoke-disable time channel is written for this type.
		/// </summary>
		public void PutOPT4401(BRARINIA.ZENRELIA.Data.Units.OPT4401 LU, ref LoopUnit[] ssdlu)
		{
			Int32 ALG1 = 0;
			switch (LU.AlgorithmData.RegularAlgorithm.Id)
			{
			case 26u:
				ALG1 = 0;
				break;
			case 27u:
				ALG1 = 1;
				break;
			case 28u:
				ALG1 = 2;
				break;
			}
			Int32 ALG2 = 0;
			switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
			{
			case 26u:
				ALG2 = 0;
				break;
			case 27u:
				ALG2 = 1;
				break;
			case 28u:
				ALG2 = 2;
				break;
			}
			if (LU.AlgorithmData.LearningMode)
			{
				ALG1 = 5;
				ALG2 = 0;
			}
			ssdlu[(Int32)LU.Id].Type = 39;
			ssdlu[(Int32)LU.Id].Address = (UInt16)LU.Id;
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (UInt32)((UInt16)LU.AlarmPoint.SSDIndex);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (UInt32)((UInt16)ALG1);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (UInt32)((UInt16)ALG2);
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (UInt32)((UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
		}

		/// <summary>
		/// Algorithm Ids 37 to 39 map to codes 0 to 2, any other Id gives 0, and learning mode
		/// forces 5 and 0. The record is type 23 and also carries SequenceNumber.
		/// </summary>
		public void PutOPT4401i(BRARINIA.ZENRELIA.Data.Units.OPT4401i LU, ref LoopUnit[] ssdlu)
		{
			Int32 ALG1 = 0;
			switch (LU.AlgorithmData.RegularAlgorithm.Id)
			{
			case 37u:
				ALG1 = 0;
				break;
			case 38u:
				ALG1 = 1;
				break;
			case 39u:
				ALG1 = 2;
				break;
			}
			Int32 ALG2 = 0;
			switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
			{
			case 37u:
				ALG2 = 0;
				break;
			case 38u:
				ALG2 = 1;
				break;
			case 39u:
				ALG2 = 2;
				break;
			}
			if (LU.AlgorithmData.LearningMode)
			{
				ALG1 = 5;
				ALG2 = 0;
			}
			ssdlu[(Int32)LU.Id].Type = 23;
			ssdlu[(Int32)LU.Id].Address = (UInt16)LU.Id;
			ssdlu[(Int32)LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (UInt32)((UInt16)LU.SequenceNumber);
			ssdlu[(Int32)LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (UInt32)((UInt16)LU.AlarmPoint.SSDIndex);
			ssdlu[(Int32)LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (UInt32)((UInt16)ALG1);
			ssdlu[(Int32)LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (UInt32)((UInt16)ALG2);
			ssdlu[(Int32)LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (UInt32)((UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
		}

		/// <summary>
		/// Type 41, storing the alarm point and whether the base uses its external line.
		/// </summary>
		public void PutADB2330(BRARINIA.ZENRELIA.Data.Units.ADB2330 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu[(Int32)LU.Id].Type = 41;
			ssdlu[(Int32)LU.Id].Address = (UInt16)LU.Id;
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
			ssdlu[(Int32)LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
		}
	}
}
