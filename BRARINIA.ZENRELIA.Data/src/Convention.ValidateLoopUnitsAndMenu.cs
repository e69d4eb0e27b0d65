/*
 * Checks a fire-alarm document's loop units and current consumption against system and EN54
 * limits, and builds the context menu of control-expression identifiers. Each validation walks
 * control units, then their loops, then the units on each loop. Findings are appended as
 * ValidateResult entries to the caller's list rather than thrown or returned, so several checks
 * can share one list. The consumption check calls the two private helpers for each loop, for each
 * Repeater4585 treated as a loop of its own, and for each SU24464. The menu method sorts parser
 * identifiers into four fixed categories.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BRARINIA.ZENRELIA.Compiling;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Standard;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class Convention : Units.EBLObject
	{
		/// <summary>
		/// For each loop, counts units flagged MLAR and checks a few unit kinds one by one. Because
		/// of the else-if chain, a unit that matches an earlier type test is not checked against
		/// the later ones.
		/// </summary>
		public virtual void ValidateLoopUnits(IDocument Doc, List<ValidateResult> Result)
		{
			foreach (Units.ControlUnit CU in Doc.ControlUnits)
			{
				foreach (Units.Loop L in CU.Loops)
				{
					// The counter is per loop and restarts for every loop of every control unit.
					Int32 MLARCount = 0;

					foreach (Units.LoopUnit Unit in L.AllLoopUnits)
					{
						if (Unit.MLAR)
						{
							MLARCount++;

							// An MLAR unit whose parent loop is a Repeater4585 sub-loop is
							// reported here, but it still counts toward the loop's total checked
							// below.
							if (Unit.ParentLoop is Units.Repeater4585)
								Result.Add(new ValidateResult(L, Standards.EN54, ValidateResult.eResult.SystemError, string.Format(Resources.MLARUnitsNotAllowedInSubLoop, CU.Id, L.Id, ((Units.Repeater4585)Unit.ParentLoop).SubLoopNumber)));
						}

						if (Unit is Units.ISounderLoopUnit)
						{
							if (((Units.ISounderLoopUnit)Unit).HasUniqueSoundTypes() == false)
								Result.Add(new ValidateResult(Unit, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.MultipleSoundTypesOnX, Unit.ToString())));
						}
						else if (Unit is Units.IAlarmAcknowledgeFacilityControl)
                        {
                            // The zone number is used directly as an index into UsedAAFZones, so a
                            // zone value outside that array's bounds would throw rather than be
                            // reported.
                            if (UsedAAFZones[(int)((Units.IAlarmAcknowledgeFacilityControl)Unit).AAFCZone] == false)
                            {
                                Result.Add(new AAFZoneDefinedButNotUsed(((Units.EBLObject)Unit), (int)((Units.IAlarmAcknowledgeFacilityControl)Unit).AAFCZone));
                            }
                        }
						else if (Unit is Units.MultiDetectorWithCO4402)
						{
							if (((Units.MultiDetectorWithCO4402)Unit).SmokeOnlyRequireCO)
								Result.Add(new ValidateResult(Unit, Standards.EN54, ValidateResult.eResult.StandardViolation, string.Format(Resources.Validate4402UseSmokeOnlyRequireCO, Resources.DefaultName4402, ((Units.MultiDetectorWithCO4402)Unit).TechnicalNumber)));
						}
						else if (Unit is Units.AMD4400i)
						{
							// The regular algorithm is tested first. If it matches, the
							// alternative is not examined, so a unit yields at most one result
							// here, naming whichever algorithm matched.
							if (((Units.AMD4400i)Unit).AlgorithmData.RegularAlgorithm.Id == 36)
								Result.Add(new ValidateResult(Unit, Standards.EN54, ValidateResult.eResult.StandardViolation, string.Format(Resources.Validate4400IUsingClassB_S, Unit.Name, ((Units.AMD4400i)Unit).AlarmPoint.Zone, ((Units.AMD4400i)Unit).AlarmPoint.Address, ((Units.AMD4400i)Unit).AlgorithmData.RegularAlgorithm.Name)));
							else if (((Units.AMD4400i)Unit).AlgorithmData.AlternativeAlgorithm.Id == 36)
								Result.Add(new ValidateResult(Unit, Standards.EN54, ValidateResult.eResult.StandardViolation, string.Format(Resources.Validate4400IUsingClassB_S, Unit.Name, ((Units.AMD4400i)Unit).AlarmPoint.Zone, ((Units.AMD4400i)Unit).AlarmPoint.Address, ((Units.AMD4400i)Unit).AlgorithmData.AlternativeAlgorithm.Name)));
						}
					}

					// Nine flagged units still pass; ten or more produce one error for the loop.
					if (MLARCount > 9)
						Result.Add(new ValidateResult(L, Standards.EN54, ValidateResult.eResult.SystemError, string.Format(Resources.TooManyMLARUnits, L.Id, CU.Id)));
				}
			}
		}

		/// <summary>
		/// Checks each control unit's totals against the limits in Constants.Instance, then every
		/// loop, repeater sub-loop and SU24464 on it. Each exceeded limit adds its own result, so
		/// one control unit can produce several.
		/// </summary>
		public virtual void ValidateCurrentConsumptions(IDocument Doc, List<ValidateResult> Result)
		{
			//First check CU current consumptions
			foreach (Units.ControlUnit ControlUnit in Doc.ControlUnits)
			{
				// Records are gathered before any of the totals below are read from this
				// consumption object.
				ControlUnit.Consumption.GetRecords(ControlUnit);

				if (ControlUnit.Consumption.CalculateTotalMaxConsumption() > Constants.Instance.MaxCurrentConsumptionActiveControlUnit)
					Result.Add(new CurrentConsumptionActiveTooHighForControlUnit(ControlUnit, Constants.Instance.MaxCurrentConsumptionActiveControlUnit));

				if (ControlUnit.Consumption.CalculateTotalQuiescentConsumption() > Constants.Instance.MaxCurrentConsumptionQuiescentControlUnit)
					Result.Add(new CurrentConsumptionQuiescentTooHighForControlUnit(ControlUnit, Constants.Instance.MaxCurrentConsumptionQuiescentControlUnit));

				foreach (Units.SupervisedVoltageOutput VO in ControlUnit.VoltageOutputs)
				{
					// A voltage output marked as used but with zero quiescent and zero active
					// current in its consumption entry is flagged. The entry is looked up by the
					// output's Id.
					if (VO.IsUsed && ControlUnit.Consumption.VoltageOutputs[(int)VO.Id].QuiescentValue == 0 && ControlUnit.Consumption.VoltageOutputs[(int)VO.Id].ActiveValue == 0)
						Result.Add(new CurrentConsumptionEmptyForVoltageOutput(VO));
				}

				// Each display-unit channel is checked on its own. Exceeding the limit with either
				// the quiescent or the max figure adds a single result naming the channel number.
				if (ControlUnit.Consumption.DisplayUnitsTotalQuiescentConsumption_CH0 > Constants.Instance.MaxCurrentConsumptionDUSupply || ControlUnit.Consumption.DisplayUnitsTotalMaxConsumption_CH0 > Constants.Instance.MaxCurrentConsumptionDUSupply)
					Result.Add(new CurrentConsumptionTooHighForDUSupply(ControlUnit, 0, Constants.Instance.MaxCurrentConsumptionDUSupply));

				if (ControlUnit.Consumption.DisplayUnitsTotalQuiescentConsumption_CH1 > Constants.Instance.MaxCurrentConsumptionDUSupply || ControlUnit.Consumption.DisplayUnitsTotalMaxConsumption_CH1 > Constants.Instance.MaxCurrentConsumptionDUSupply)
					Result.Add(new CurrentConsumptionTooHighForDUSupply(ControlUnit, 1, Constants.Instance.MaxCurrentConsumptionDUSupply));

				// Quiescent and active sums are compared separately but report only once. Example:
				// with a limit of 1000, channel totals of 300 and 400 plus external supply 0 at
				// 200 give 900 and pass; raising supply 0 to 400 gives 1100 and fails.
				if (ControlUnit.Consumption.DisplayUnitsTotalQuiescentConsumption_CH0 + ControlUnit.Consumption.DisplayUnitsTotalQuiescentConsumption_CH1 + ControlUnit.Consumption.ExternalPS0.QuiescentValue > Constants.Instance.MaxCurrentConsumption_F19_F18_F8 ||
				   (ControlUnit.Consumption.DisplayUnitsTotalMaxConsumption_CH0 + ControlUnit.Consumption.DisplayUnitsTotalMaxConsumption_CH1 + ControlUnit.Consumption.ExternalPS0.ActiveValue) > Constants.Instance.MaxCurrentConsumption_F19_F18_F8)
					Result.Add(new CurrentConsumptionTooHighForF19_F18_F8(ControlUnit, Constants.Instance.MaxCurrentConsumption_F19_F18_F8));

				// The same pattern applies to external supplies 1 to 4 against their shared limit.
				if (ControlUnit.Consumption.ExternalPS1.QuiescentValue + ControlUnit.Consumption.ExternalPS2.QuiescentValue + ControlUnit.Consumption.ExternalPS3.QuiescentValue + ControlUnit.Consumption.ExternalPS4.QuiescentValue > Constants.Instance.MaxCurrentConsumption_F9_F10 ||
				   (ControlUnit.Consumption.ExternalPS1.ActiveValue + ControlUnit.Consumption.ExternalPS2.ActiveValue + ControlUnit.Consumption.ExternalPS3.ActiveValue + ControlUnit.Consumption.ExternalPS4.ActiveValue) > Constants.Instance.MaxCurrentConsumption_F9_F10)
					Result.Add(new CurrentConsumptionTooHighForF9_F10(ControlUnit, Constants.Instance.MaxCurrentConsumption_F9_F10));

				// Only System128 documents get this extra check. Here quiescent and active are
				// reported independently, so both may add an error, and each message carries the
				// computed sum.
				if (Doc.DocumentType == eDocumentType.System128)
				{
					if (ControlUnit.Consumption.ExternalPS1.QuiescentValue + ControlUnit.Consumption.DisplayUnitsTotalQuiescentConsumption > Constants.Instance.MaxCurrentConsumptionExtPS)
						Result.Add(new ValidateResult(ControlUnit, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ValidateCurrentConsumptionPS1, ControlUnit.Consumption.ExternalPS1.QuiescentValue + ControlUnit.Consumption.DisplayUnitsTotalQuiescentConsumption, Constants.Instance.MaxCurrentConsumptionExtPS)));

					if (ControlUnit.Consumption.ExternalPS1.ActiveValue + ControlUnit.Consumption.DisplayUnitsTotalMaxConsumption > Constants.Instance.MaxCurrentConsumptionExtPS)
						Result.Add(new ValidateResult(ControlUnit, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ValidateCurrentConsumptionPS1, ControlUnit.Consumption.ExternalPS1.ActiveValue + ControlUnit.Consumption.DisplayUnitsTotalMaxConsumption, Constants.Instance.MaxCurrentConsumptionExtPS)));
				}

				foreach (Units.Loop Loop in ControlUnit.Loops)
				{
					// The loop itself is checked first. Its repeaters are then checked as loops
					// with their own consumption records.
					ValidateConsumptionOneLoop(Result, Loop, Loop);

					foreach (Units.LoopUnit LT in Loop)
					{
						var repeater = LT as Units.Repeater4585;
						if (repeater != null)
						{
							ValidateConsumptionOneLoop(Result, repeater, repeater);
						}
						else
						{
							// A unit that is a Repeater4585 is never also checked as an SU24464.
							var coc = LT as Units.SU24464;
							if (coc != null)
							ValidateConsumptionSU24464(Result, coc, coc);
						}
					}
				}
			}
		}

		/// <summary>
		/// Checks outputs 0 and 1 against their individual limits, and outputs 0 to 2 together
		/// against the sum limit. The results are attached to obl.
		/// </summary>
		private static void ValidateConsumptionSU24464(List<ValidateResult> Result, Units.SU24464 unit, Units.EBLObject obl)
		{
			if ((Int64)(UInt64)unit.Outputs[0].MaxCurrent > Constants.Instance.MaxEN54CurrentConsumption4464VO0)
			{
				Result.Add(new EN54CurrentConsumptionToHighFor4464(obl, Constants.Instance.MaxEN54CurrentConsumption4464VO0, 0));
			}

			if ((Int64)(UInt64)unit.Outputs[1].MaxCurrent > Constants.Instance.MaxEN54CurrentConsumption4464VO1)
			{
				Result.Add(new EN54CurrentConsumptionToHighFor4464(obl, Constants.Instance.MaxEN54CurrentConsumption4464VO1, 1));
			}

			if ((Int64)(UInt64)(unit.Outputs[0].MaxCurrent + unit.Outputs[1].MaxCurrent + unit.Outputs[2].MaxCurrent) > Constants.Instance.MaxCurrentSum4464)
			{
				Result.Add(new SumOfCurrentToHighFor4464(obl, Constants.Instance.MaxCurrentSum4464));
			}
		}

		/// <summary>
		/// Either the max or the quiescent total above the loop limit adds one result. When a
		/// manual max total is enabled, it replaces the computed max in the check, and a further
		/// result is always added carrying both the manual and the computed figures.
		/// </summary>
		private static void ValidateConsumptionOneLoop(List<ValidateResult> Result, Units.ILoop L, Units.EBLObject obL)
		{
			var max = Constants.Instance.MaxCurrentConsumptionLoop;
			L.Consumption.GetRecords(L);
			if (L.Consumption.UseManualTotalMaxConsumption)
			{
				if (L.Consumption.ManualTotalMaxConsumption > max || L.Consumption.TotalQuiescentConsumption > max)
				{
					Result.Add(new CurrentConsumptionTooHighForLoop(obL, max));
				}
				Result.Add(new UsingManualMaxCurrentConsumptionCalculation(obL, L.Consumption.ManualTotalMaxConsumption, (float)L.Consumption.TotalMaxConsumption));
			}
			else
			{
				if (L.Consumption.TotalMaxConsumption > max || L.Consumption.TotalQuiescentConsumption > max)
				{
					Result.Add(new CurrentConsumptionTooHighForLoop(obL, max));
				}
			}
		}

		/// <summary>
		/// Builds a new menu on every call. It has four top-level items (alarm, interlocking,
		/// disablement, other), and each gets a submenu of the non-operator identifiers known to
		/// Parser.
		/// </summary>
		public virtual ContextMenuStrip GetControlExpressionMenu(EventHandler OnClick)
		{
			ContextMenuStrip ControlExpressionIdentifier_ContextMenu = null;

			if (ControlExpressionIdentifier_ContextMenu == null)
			{
				ControlExpressionIdentifier_ContextMenu = new ContextMenuStrip();
				ToolStripMenuItem[] MainMenuItems = new ToolStripMenuItem[5];
				List<ToolStripMenuItem> MenuItems = new List<ToolStripMenuItem>();

				//Add enum items
				MenuItems.Add(new ToolStripMenuItem { Text = Resources.CONTROLEXPRESSION_MENU_TYPE_Alarm });
				MenuItems.Add(new ToolStripMenuItem { Text = Resources.CONTROLEXPRESSION_MENU_TYPE_Interlocking });
				MenuItems.Add(new ToolStripMenuItem { Text = Resources.CONTROLEXPRESSION_MENU_TYPE_Disablement });
				MenuItems.Add(new ToolStripMenuItem { Text = Resources.CONTROLEXPRESSION_MENU_TYPE_Other });

				foreach (ToolStripMenuItem item in MenuItems)
				{
					ControlExpressionIdentifier_ContextMenu.Items.Add(item);
				}

				// With no identifiers, the four categories are still returned, just empty.
				if (Parser.Identifiers != null)
				{
					foreach (Identifier I in Parser.Identifiers)
					{
						//Skip operator.
						if (!I.IsOperator)
						{
							#region Create MenuItem
							ToolStripMenuItem item = new ToolStripMenuItem();
							// The identifier is stored in Tag so the click handler, which receives
							// the item as sender, can tell which identifier was chosen.
							item.Tag = I;
							item.Text = I.UIString;
							item.Click += new EventHandler(OnClick.Invoke);
							#endregion

							#region SYSTEM

							// The first matching test wins, so an identifier that fits several
							// groups appears only once. In this version, German identifiers that
							// fit none of the first three groups are left out of the menu
							// entirely.
							if (I.IsG3FireAlarmIdentifier())
								MenuItems[0].DropDownItems.Add(item);
							else if (I.IsG3InterlockingIdentifier())
								MenuItems[1].DropDownItems.Add(item);
							else if (I.IsG3DisablementIdentifier())
								MenuItems[2].DropDownItems.Add(item);
							else if (!I.IsGermanIdentifier())
								MenuItems[3].DropDownItems.Add(item);

							#endregion
						}
					}
				}
			}

			return ControlExpressionIdentifier_ContextMenu;
		}
	}
}
