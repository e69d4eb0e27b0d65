/*
 * Checks a configured fire alarm document against rules on unit counts, numbering, alarm
 * presentation, time channels, zone dependencies and detector algorithms. Each public check walks
 * the document's control units, loops, repeater sub-loops, alarm points or algorithms, and appends
 * a Standard.ValidateResult for each broken rule to the caller's list. No check here removes
 * entries from that list. The private static helpers handle one loop or one loop-unit collection,
 * so the same rule can be applied to a main loop and to a repeater's sub-loop. These methods keep
 * no state of their own, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;


using BRARINIA.ZENRELIA.Compiling;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;

using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class Convention : EBLObject
	{
		#region Validation methods
		/// <summary>
		/// Adds one result per control unit whose count from GetNumberOfLoopUnits(8) is above the
		/// per-control-unit limit. The count is taken again to fill the result.
		/// </summary>
		public virtual void ValidateNumberOf3364(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			foreach(ControlUnit cUnit in Doc.ControlUnits)
			{
				if(cUnit.GetNumberOfLoopUnits(8) > Doc.Constants.MaxNumberOf3364PerControlUnit)
					Result.Add(new Standard.TooMany3364LoopUnits(cUnit, (int)cUnit.GetNumberOfLoopUnits(8), (int)Doc.Constants.MaxNumberOf3364PerControlUnit));
			}
		}
		/// <summary>
		/// Counts isolators per loop, one level deep. A loop with three isolators of its own and
		/// one Repeater4585 holding two more counts 5. Isolators nested further inside a repeater
		/// are not reached.
		/// </summary>
		public virtual void ValidateNumberOfSCI(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			foreach(ControlUnit cUnit in Doc.ControlUnits)
			{

				foreach(Loop loop in cUnit.Loops) //This must be done for both main loop and level 1 loop. The function will count the SCIs of the main loop and the level 1 loop separately
				{
					int sciCount = 0;
					foreach(LoopUnit lUnit in loop)
					{
						// A unit that is an isolator is counted and skipped, so it is never also
						// inspected as a repeater.
						if(lUnit is IShortCircuitIsolator)
						{
							sciCount++;
							continue;
						}

						Repeater4585 r = lUnit as Repeater4585;

						if(r != null)
						{
							foreach(LoopUnit subLUnit in r.LoopUnits)
							{
								if(subLUnit is IShortCircuitIsolator)
								{
									sciCount++;
								}
							}
						}
					}

					if(sciCount > Doc.Constants.MaxNumberOfSCIPerMainLoop)
					{
						// The result has no target object; the control unit and loop ids are
						// carried only in the formatted message.
						Result.Add(new Standard.ValidateResult(null, Standard.Standards.None, Standard.ValidateResult.eResult.SystemError, string.Format(Resources.ValidateTooManyShortCircuitIsolatorsOnLoopXMaxIsY, cUnit.Id, loop.Id, sciCount, Doc.Constants.MaxNumberOfSCIPerMainLoop))); 
					}
				}
			}
		}
		/// <summary>
		/// Applies the per-loop limit to each loop and, separately, to each Repeater4585 directly
		/// in it. A repeater's units are therefore not added to its parent loop's count here.
		/// </summary>
		public virtual void ValidateNumberOf4380(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			foreach(ControlUnit cUnit in Doc.ControlUnits)
			{

				foreach(Loop l in cUnit.Loops) //This must be done for both main loop and level 1 loop. The function will count the 4380s of the main loop or the level 1 loop specified
				{
					ValidateOneLoop_4380(Doc, Result, l, l);

					foreach(LoopUnit lu in l)
					{
						Repeater4585 r = lu as Repeater4585;

						if(r != null)
						{
							ValidateOneLoop_4380(Doc, Result, r, r);
						}
					}
				}
			}
		}		
		/// <summary>
		/// ILoop supplies the count and EBLObject is the object the result points at. Both callers
		/// pass the same object for both arguments.
		/// </summary>
		private static void ValidateOneLoop_4380(IDocument Doc, List<Standard.ValidateResult> Result, ILoop l, EBLObject ob)
		{
			if(l.GetNumberOfLoopUnits(70) > Doc.Constants.MaxNumberOf4380PerLoop)
				Result.Add(new Standard.TooMany4380LoopUnits(ob, (int)l.GetNumberOfLoopUnits(70), (int)Doc.Constants.MaxNumberOf4380PerLoop));
		}
		public virtual void ValidateSelectorsOf_1735_1736_1826_1828(IDocument Doc,List<Standard.ValidateResult> Result)
		{
		}
		/// <summary>
		/// Sub-loop numbers are checked only on top-level loops. Isolator numbers are checked on
		/// the loop and on every unit in it that is itself an ILoop.
		/// </summary>
		public virtual void ValidateShortCircuitIsolatorsSequenceNumbers(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			foreach(ControlUnit cUnit in Doc.ControlUnits)
			{
				foreach(Loop Loop in cUnit.Loops) //This must be done for both main loop and level 1 loop
				{
					ValidateSubLoopNumbersForLoop(Result, Loop);
					ValidateShortCircuitIsolatorsSequenceNumbersForLoop(Result, Loop);

					#region Level 2
					foreach(LoopUnit l in Loop.LoopUnits)
					{
						ILoop pl = l as ILoop;

						if(pl != null)
						{
							ValidateShortCircuitIsolatorsSequenceNumbersForLoop(Result, pl);
						}
					}
					#endregion
				}
			}
		}
		/// <summary>
		/// Marks each sequence number in use and lets ValidateBoolSequence judge the pattern. Flags
		/// record only presence, so two isolators with one number mark a single slot. A false
		/// return adds one result for the loop.
		/// </summary>
		private static void ValidateShortCircuitIsolatorsSequenceNumbersForLoop(List<Standard.ValidateResult> Result, ILoop L)
		{
			//Now check SCI sequence numbers
			bool[] numbers = new bool[128]; //Unit with address 127 is max

			for(int i = 0;i<128; i++)
			{
				numbers[i] = false;
			}

			foreach(LoopUnit LU in L.LoopUnits)
			{
				IShortCircuitIsolator sci = LU as IShortCircuitIsolator;

				if(sci != null)
				{
					numbers[(int)sci.SequenceNumber] = true;
				}
			}
			if(!ValidateBoolSequence(numbers))
			{
				Result.Add(new Standard.SCISequenceNumbersNotConsequtive(L as EBLObject));
			}
		}
		/// <summary>
		/// Same scheme as the isolator check, using four slots for the SubLoopNumber of each
		/// Repeater4585 on the loop.
		/// </summary>
		private static void ValidateSubLoopNumbersForLoop(List<Standard.ValidateResult> Result, Loop L)
		{
			//Now check Sub Loop numbers
			bool[] numbers = new bool[4];

			for(int i = 0;i<4; i++)
			{
				numbers[i] = false;
			}
									

			foreach(LoopUnit LU in L.LoopUnits)
			{
				Repeater4585 r = LU as Repeater4585;

				if(r != null)
				{
					numbers[(int)r.SubLoopNumber] = true;
				}
			}
			if(!ValidateBoolSequence(numbers))
			{
				Result.Add(new Standard.SubLoopNumberNotConsequtive(L));
			}			
		}
		/// <summary>
		/// A control unit counts as presented only when some control unit with MMI set lists it, by
		/// reference, in its selective alarm presentation list. An MMI unit listing itself also
		/// counts.
		/// </summary>
		protected bool HasAlarmsPresented(IDocument Doc, ControlUnit CU)
		{
			foreach(ControlUnit _cu in Doc.ControlUnits)
			{
				if(!_cu.MMI) continue;

				foreach(AlarmPresentationSelectedControlUnit apcu in _cu.SelectiveAlarmPresentationControlUnits)
				{
					if(apcu.ContainedEBLObject == CU)
						return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Returns true at the first control unit without MMI; a document with no control units
		/// gives false.
		/// </summary>
		protected bool NonMMIControlUnitsInSystem(IDocument Doc)
		{
			foreach(ControlUnit CU in Doc.ControlUnits)
			{
				if(CU.MMI == false)
					return true;
			}
			return false;
		}
		/// <summary>
		/// If any control unit lacks MMI, a missing redundant TLON gives the dedicated result.
		/// Otherwise, only Breadboard documents get an EN54_2 violation for it. The per-unit loop
		/// then runs for every control unit whatever the first part found.
		/// </summary>
		public virtual void ValidateSelectiveAlarmPresentation(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			if(NonMMIControlUnitsInSystem(Doc))
			{
				if(!Doc.FireAlarmSystem.RedundantTLON)
					Result.Add(new Standard.ValidateControlUnitsWithoutMMIAndNotRedundantTLON());
			}
			else if(Doc.DocumentType == eDocumentType.Breadboard)
			{
				if(!Doc.FireAlarmSystem.RedundantTLON)
					Result.Add(new Standard.ValidateResult(Doc.FireAlarmSystem, Standard.Standards.EN54_2, Standard.ValidateResult.eResult.StandardViolation, Resources.ValidateRedundantTLONNotUsed));
			}

			foreach(ControlUnit CU in Doc.ControlUnits)
			{
				if(!CU.PresentsOwnAlarms)
				{
					if(!Doc.FireAlarmSystem.RedundantTLON)
						Result.Add(new Standard.ValidateDoNotPresentOwnFireAlarmsAndNotRedundantTLON(CU));
				}

				// A control unit that presents its own alarms but is listed by no MMI unit is
				// still reported here.
				if(!HasAlarmsPresented(Doc,CU))
				{
					Result.Add(new Standard.ValidateAlarmsNotPresented(CU));
				}
			}
		}
		/// <summary>
		/// Only the ControlUnit, Zone and ZoneAddress selector functions are looked up in the
		/// document; the other listed functions add nothing.
		/// </summary>
		public virtual void ValidateDisplayUnitSelectors(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			foreach(ControlUnit cUnit in Doc.ControlUnits)
			{
				foreach(DisplayUnit du in cUnit.DisplayUnits)
				{
					foreach(DisplayUnitSelector duSel in du.SelectiveAlarmPresentationIntervals)
					{
						switch(duSel.SelectorFunction)
						{
							case DisplayUnitSelectorFunction.ControlUnit:
								if(Doc.FindControlUnit(duSel.CU1) == null)
								{
									Result.Add(new Standard.ValidateResult(du, Standard.Standards.None, Standard.ValidateResult.eResult.Warning, string.Format(Resources.ValidateDisplayUnitSelectiveAlarmPresentationControlUnitDoesNotExist, duSel.CU1, du)));
								}
								break;
							case DisplayUnitSelectorFunction.Zone:
								if(!Doc.ZoneExist(duSel.Z1))
								{
									Result.Add(new Standard.ValidateResult(du, Standard.Standards.None, Standard.ValidateResult.eResult.Warning, string.Format(Resources.ValidateDisplayUnitSelectiveAlarmPresentationZoneDoesNotExist, duSel.Z1, du)));
								}
								break;
							case DisplayUnitSelectorFunction.ZoneAddress:
								// A ZoneAddress selector passes only when an alarm point exists
								// for that exact zone and address pair.
								if(Doc.FindAlarmPoint(duSel.Z1, duSel.A1) == null)
								{
									Result.Add(new Standard.ValidateResult(du, Standard.Standards.None, Standard.ValidateResult.eResult.Warning, string.Format(Resources.ValidateDisplayUnitSelectiveAlarmPresentationZoneAddressDoesNotExist, duSel.Z1, duSel.A1, du)));
								}
								break;
							case DisplayUnitSelectorFunction.None: break;
							case DisplayUnitSelectorFunction.ConsecutiveZoneAddress: break;
							case DisplayUnitSelectorFunction.KeyCabinet: break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Channels that are not manual-activation-only are not examined. One manual channel can
		/// produce up to eight results, one for each weekday list and one for NHIntervals holding
		/// more than one interval.
		/// </summary>
		public virtual void ValidateInternalTimeChannels(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			foreach(InternalTimeChannel tc in Doc.InternalTimeChannels)
			{
				#region Never beginning time channels cannot have more than one interval (meaning activation time always 00:00:00 and any deactivation time, it's always ON when deactivated)
				if(tc.ManualActivationOnly)
				{
					if(tc.MondayIntervals.Count > 1)
						Result.Add(new Standard.ValidateResult(Doc.FireAlarmSystem, Standard.Standards.None, Standard.ValidateResult.eResult.SystemError, string.Format(Resources.ValidateOnlyManualActivationButMoreThanOneInterval, tc.Name)));
					if(tc.TuesdayIntervals.Count > 1)
						Result.Add(new Standard.ValidateResult(Doc.FireAlarmSystem, Standard.Standards.None, Standard.ValidateResult.eResult.SystemError, string.Format(Resources.ValidateOnlyManualActivationButMoreThanOneInterval, tc.Name)));
					if(tc.WednesdayIntervals.Count > 1)
						Result.Add(new Standard.ValidateResult(Doc.FireAlarmSystem, Standard.Standards.None, Standard.ValidateResult.eResult.SystemError, string.Format(Resources.ValidateOnlyManualActivationButMoreThanOneInterval, tc.Name)));

					if(tc.ThursdayIntervals.Count > 1)
						Result.Add(new Standard.ValidateResult(Doc.FireAlarmSystem, Standard.Standards.None, Standard.ValidateResult.eResult.SystemError, string.Format(Resources.ValidateOnlyManualActivationButMoreThanOneInterval, tc.Name)));

					if(tc.FridayIntervals.Count > 1)
						Result.Add(new Standard.ValidateResult(Doc.FireAlarmSystem, Standard.Standards.None, Standard.ValidateResult.eResult.SystemError, string.Format(Resources.ValidateOnlyManualActivationButMoreThanOneInterval, tc.Name)));

					if(tc.SaturdayIntervals.Count > 1)
						Result.Add(new Standard.ValidateResult(Doc.FireAlarmSystem, Standard.Standards.None, Standard.ValidateResult.eResult.SystemError, string.Format(Resources.ValidateOnlyManualActivationButMoreThanOneInterval, tc.Name)));

					if(tc.SundayIntervals.Count > 1)
						Result.Add(new Standard.ValidateResult(Doc.FireAlarmSystem, Standard.Standards.None, Standard.ValidateResult.eResult.SystemError, string.Format(Resources.ValidateOnlyManualActivationButMoreThanOneInterval, tc.Name)));

					if(tc.NHIntervals.Count > 1)
						Result.Add(new Standard.ValidateResult(Doc.FireAlarmSystem, Standard.Standards.None, Standard.ValidateResult.eResult.SystemError, string.Format(Resources.ValidateOnlyManualActivationButMoreThanOneInterval, tc.Name)));
				}
				#endregion
			}
		}

		/// <summary>
		/// Counts, per zone, the alarm points whose two-unit-dependency channel is set and is not
		/// the document's first internal time channel. It then reports a zone used both this way
		/// and in a two-zone dependency, and a zone with exactly one such point.
		/// </summary>
		public virtual void ValidateTwoUnitDependency(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			// Both arrays use zone minus one as the index. problemUnits keeps the last unit seen
			// for each zone, and that unit is named in the one-point result.
			int[] zoneReferences = new int[Doc.Constants.MaxZone];
			EBLObject[] problemUnits = new EBLObject[Doc.Constants.MaxZone];

			for(int i = 0;i<Doc.Constants.MaxZone; i++)
			{
				zoneReferences[i] = 0;
			}

			foreach(AlarmPoint AP in Doc.AlarmPoints)
			{
				if(AP.TwoUnitDependentTimeChannel != null && AP.TwoUnitDependentTimeChannel != Doc.InternalTimeChannels[0])
				{
					// Zone numbers are 1-based, so zone 1 uses slot 0. A zone of 0 or a zone above
					// MaxZone has no slot and is skipped, as the zone-dependency loop below skips
					// zero.
					if(AP.Zone < 1 || AP.Zone > Doc.Constants.MaxZone)
						continue;
					zoneReferences[AP.Zone-1]++;
					// The unit reported is the parent loop unit when there is one. A point under a
					// DETLine is reported on the line's parent, and any other point on its own
					// parent.
					if(AP.ParentLoopUnit != null)
					{
						problemUnits[AP.Zone-1] = AP.ParentLoopUnit;
					}
					else if(AP.Parent is Units.DETLine)
					{
						problemUnits[AP.Zone-1] = AP.Parent.Parent;
					}
					else 
					{
						problemUnits[AP.Zone-1] = AP.Parent;
					}
				}
			}

			// Each dependency string is split into zones by the document. A string it rejects adds
			// nothing, and zone 0 is skipped before indexing.
			foreach(string Line in Doc.FireAlarmSystem.TwoZoneDependencies)
			{
				List<UInt16> zones = new List<UInt16>();

				if(Doc.GetZonesFromTwoZoneDependencyString(Line, zones))
				{
					foreach(UInt16 zone in zones)
					{
						if(zone > 0 && zoneReferences[zone-1] > 0)
						Result.Add(new Standard.DependentZoneIsTwoUnitDependent(zone));
					}
				}
			}

			// A zone with two or more points is accepted. For example, a single point in zone 5
			// leaves slot 4 at 1 and gives a result for zone 5.
			for(int i = 0;i<Doc.Constants.MaxZone; i++)
			{
				if(zoneReferences[i] == 1)
					Result.Add(new Standard.OnlyOneLoopUnitIsTwoUnitDependent(problemUnits[i], (uint)i+1));
			}
		}
		
		public virtual void ValidateFDC(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			
		}
		/// <summary>
		/// Each decreased or increased parameter flag adds its own result, so one algorithm can add
		/// up to six.
		/// </summary>
		public virtual void ValidateAlarmAlgorithms(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			foreach(Algorithm Algorithm in Doc.Algorithms)
			{
				if(Algorithm.HasDecreasedAlarmOffset)
				{
					Result.Add(new Standard.AlgorithmSmokeAlarmOffsetDecreased(Algorithm));
				}
				if(Algorithm.HasDecreasedStepDown)
				{
					Result.Add(new Standard.AlgorithmHeatStepDownDecreased(Algorithm));
				}
				if(Algorithm.HasDecreasedStepValue)
				{
					Result.Add(new Standard.AlgorithmSmokeStepValueDecreased(Algorithm));
				}
				if(Algorithm.HasIncreasedAlarmLevel)
				{
					Result.Add(new Standard.AlgorithmHeatAlarmLevelIncreased(Algorithm));
				}
				if(Algorithm.HasIncreasedMinimumTime)
				{
					Result.Add(new Standard.AlgorithmHeatMinimumTimeIncreased(Algorithm));
				}
				if(Algorithm.HasIncreasedRiseTime)
				{
					Result.Add(new Standard.AlgorithmHeatRiseTimeIncreased(Algorithm));
				}
			}
		}
		/// <summary>
		/// Delegates entirely to ValidateMaxDetectorsPerSCI.
		/// </summary>
		public virtual void ValidateOneShortCircuitIsolatorsPer32Detectors(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			ValidateMaxDetectorsPerSCI(Doc, Result);
		}
		/// <summary>
		/// A single result, pointing at the fire alarm system, when the EN54_2 menu is off during
		/// fire alarm.
		/// </summary>
		public virtual void ValidateSpecialMenu(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			if(!Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm)
			{
				Result.Add(new Standard.SpecialMenuDuringFireAlarm(Doc.FireAlarmSystem));
			}
		}
		/// <summary>
		/// A single result, pointing at the fire alarm system, when the door switch silences the
		/// buzzer.
		/// </summary>
		public virtual void ValidateBuzzerSilencedByDoorSwitch(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			if(Doc.FireAlarmSystem.SilenceBuzzerWithDoorSwitch)
			{
				Result.Add(new Standard.SilenceBuzzerByOpenDoor(Doc.FireAlarmSystem));
			}
		}
		/// <summary>
		/// Entry point that runs the recursive per-loop check on every loop of every control unit.
		/// </summary>
		public static void ValidateAlertAnnunciationOnHeatAlarmPointsHelper(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			foreach(ControlUnit CU in Doc.ControlUnits)
			{
				foreach(Loop Loop in CU.Loops)
				{
					ValidateAlertAnnunciationOnHeatAlarmPointsOneLoop(Doc, Result, Loop.LoopUnits);
				}
			}
		}
		/// <summary>
		/// Recurses into each Repeater4585, so units nested at any depth are reached. Any other
		/// unit is matched against the heat detector types in the order listed.
		/// </summary>
		private static void ValidateAlertAnnunciationOnHeatAlarmPointsOneLoop(IDocument Doc,List<Standard.ValidateResult> Result, LoopUnitCollection L)
		{
			foreach(LoopUnit LU in L)
			{
				Repeater4585 Rept = LU as Repeater4585;

				if(Rept != null)
				{
					ValidateAlertAnnunciationOnHeatAlarmPointsOneLoop(Doc, Result, Rept.LoopUnits);
				}
				else
				{
					AHD3308 W58AndW59 = LU as AHD3308;

					if(W58AndW59 != null)
					{
						// Adds one result per alarm point whose alert annunciation channel is not
						// AlwaysOff, so one unit can appear several times.
						foreach(AlarmPoint AP in W58AndW59.GetAlarmPoints())
						{
							if(AP.AlertAnnunciationTimeChannel != Doc.AlwaysOff)
							{
								Result.Add(new Standard.HeatDetectorUsesAlertAnnunciation(LU));
							}
						}
					}
					else
					{
						AHD2340_2341 W60 = LU as AHD2340_2341;

						if(W60 != null)
						{
							foreach(AlarmPoint AP in W60.GetAlarmPoints())
							{
								if(AP.AlertAnnunciationTimeChannel != Doc.AlwaysOff)
								{
									Result.Add(new Standard.HeatDetectorUsesAlertAnnunciation(LU));
								}
							}
						}
						else
						{
							AMD4300 AMD = LU as AMD4300;

							// An AMD4300 is checked only when Functionality is 0, and then only on
							// its HeatAlarmPoint.
							if(AMD != null && AMD.Functionality == 0)
							{
								if(AMD.HeatAlarmPoint.AlertAnnunciationTimeChannel != Doc.AlwaysOff)
								{
									Result.Add(new Standard.HeatDetectorUsesAlertAnnunciation(LU));
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Takes the control unit of the first input as the reference. Each later input on a
		/// different control unit adds its own error: inputs on A, B and C give two results, A with
		/// B and A with C. An empty list adds nothing.
		/// </summary>
		public void ValidateAlarmFromCU(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			List<DETLine> l = Doc.GetAlarmFromCUInputs();

			ControlUnit cu = null;

			foreach(DETLine _l in l)
			{
				if(cu == null)
					cu = _l.ParentControlUnit;
				else if(cu != _l.ParentControlUnit)
					Result.Add(new Standard.ValidateResult(null, Standard.Standards.None, Standard.ValidateResult.eResult.SystemError, string.Format(Resources.ValidateSeveralMastersAlarmFromCU, cu.HierarchicalIdName, _l.ParentControlUnit.HierarchicalIdName)));
			}
		}
		/// <summary>
		/// Warns for each alarm point that uses alert annunciation and is not a smoke source. It
		/// also warns for a smoke-source point that is the heat alarm point of its AMD4300 owner.
		/// </summary>
		public static void ValidateAlertAnnunciationOnNonSmokeDetectorsHelper(IDocument Doc, List<Standard.ValidateResult> Result)
		{
			foreach(AlarmPoint AP in Doc.AlarmPoints)
			{
				if(AP.AlertAnnunciationTimeChannel != Doc.AlwaysOff)
				{
					if(AP.AlarmSource != eAlarmSource.Smoke)
					{
						Result.Add(new Standard.ValidateResult(AP.Owner, Standard.Standards.None, Standard.ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlertAnnunciationUsedOnNonSmokeDetector, AP)));
					}
					else
					{
						AMD4300 AMD = AP.Owner as AMD4300;

						if(AMD != null && AP == AMD.HeatAlarmPoint)
						{
							Result.Add(new Standard.ValidateResult(AP.Owner, Standard.Standards.None, Standard.ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlertAnnunciationUsedOnNonSmokeDetector, AP)));
						}
					}
				}
			}
		}
		/// <summary>
		/// Here "in use" means a channel other than Doc.AlwaysOff, unlike
		/// ValidateTwoUnitDependency. A point warns when its source is Heat, or when its owner is a
		/// loop unit whose IsHeatDetectorType is set.
		/// </summary>
		public void ValidateTwoUnitDependencyOnHeatDetectors(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			foreach(AlarmPoint AP in Doc.AlarmPoints)
			{
				if(AP.TwoUnitDependentTimeChannel != Doc.AlwaysOff)
				{
					if(AP.AlarmSource == eAlarmSource.Heat)
					{
						Result.Add(new Standard.ValidateResult(AP.Owner, Standard.Standards.None, Standard.ValidateResult.eResult.Warning, string.Format(Resources.ValidateTwoUnitDependencyForHeatDetectorsIsNotRecommended, AP)));
					}
					else
					{
						LoopUnit LU = AP.Owner as LoopUnit;

						if(LU != null && LU.IsHeatDetectorType)
						{
							Result.Add(new Standard.ValidateResult(AP.Owner, Standard.Standards.None, Standard.ValidateResult.eResult.Warning, string.Format(Resources.ValidateTwoUnitDependencyForHeatDetectorsIsNotRecommended, AP)));
						}
					}
				}
			}
		}
		public virtual void ValidateAlertAnnunciationOnHeatAlarmPoints(IDocument Doc,List<Standard.ValidateResult> Result)
		{
		}
		public virtual void ValidateAlertAnnunciationInvestigationTime(IDocument Doc,List<Standard.ValidateResult> Result)
		{
		}
		public virtual void ValidateAlertAnnunciationAcknowledgeTime(IDocument Doc,List<Standard.ValidateResult> Result)
		{
		}
		/// <summary>
		/// Both sides are compared in seconds. The limit and the investigation time are multiplied
		/// by 60, and the acknowledgement time is added unscaled. For example, a limit of 10 gives
		/// 600. An investigation time of 9 with an acknowledgement time of 90 gives 540 + 90 = 630,
		/// which adds a result.
		/// </summary>
		public virtual void ValidateAlertAnnunciationInvestigationPlusAcknowledgeTime(IDocument Doc,List<Standard.ValidateResult> Result)
		{
			UInt32 maxSec = Doc.Constants.MaxAlertAnnunciationInvestigationPlusAcknowledgeTime*60;

			if((60 * Doc.FireAlarmSystem.AlertAnnunciationInvestigationTime + Doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime) > maxSec)
			{
				Result.Add(new Standard.AlertAnnunciationInvestigationPlusAcknowledgeTimeTooLong(Doc.FireAlarmSystem, Doc.Constants.MaxAlertAnnunciationInvestigationPlusAcknowledgeTime));
			}
		}
		#endregion
	}
}
