/*
 * Swaps document objects for replacements while keeping the document's lists, parent links and
 * cross-references consistent. It also answers count and existence queries over the control-unit
 * tree. The two conversion methods build a converted object, move children or parent links across,
 * substitute it in its owning collection and raise OnConverted with the old and new objects.
 * Replace first swaps Old for New in the master object list, then takes the first type branch
 * whose Old and New types both match; branches that copy New's values into Old, and paths that
 * return false, put Old back in that list. The count properties walk _ControlUnits and their loops
 * on each read, and the Prepare methods fill a FormParameters object from the document's current
 * collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;



namespace BRARINIA.ZENRELIA.Data
{
	public partial class DocumentG3 : IDocument
	{
		#region ConvertControlUnitToV25

		/// <summary>
		/// Builds a G3ControlUnitWithMB5012 with the same name, id and parent, moves each input,
		/// relay output and voltage output across by index, then swaps the units in _ControlUnits.
		/// The loops index the new unit's arrays with the old unit's lengths, so the new unit must
		/// have at least as many of each.
		/// </summary>
		public void ConvertControlUnitToV25(ControlUnit oldcu)
		{
			G3ControlUnitWithMB5012 newcu =
				new G3ControlUnitWithMB5012(oldcu.Name, oldcu.Id, oldcu.Parent);

			// Swap as much properties as possible
			newcu.Assign(oldcu);

			// Update references on the inputs
			for (int i = 0; i < oldcu.Inputs.Length; i++)
			{
				newcu.Inputs[i].Name = oldcu.Inputs[i].Name;
				newcu.Inputs[i].Type = oldcu.Inputs[i].Type;
				newcu.Inputs[i].Trigger = oldcu.Inputs[i].Trigger;
				newcu.Inputs[i].Activation = oldcu.Inputs[i].Activation;
                // Done before the replace call, the same parent hand-over as for the outputs
                // below.
                oldcu.Inputs[i].Parent = newcu.Inputs[i].Parent;
                ReplaceInputNoValidate(this, oldcu.Inputs[i], newcu.Inputs[i]);
			}

			// Update references on the outputs
			for (int i = 0; i < oldcu.RelayOutputs.Length; i++)
			{
                // Replace copies Old's parent onto New, so Old's parent is first pointed at the
                // new unit's slot; without this step the new output would end up under the old
                // control unit.
                oldcu.RelayOutputs[i].Parent = newcu.RelayOutputs[i].Parent;
				newcu.RelayOutputs[i].Assign(oldcu.RelayOutputs[i]);
				Replace(this, oldcu.RelayOutputs[i], newcu.RelayOutputs[i]);
			}

			for (int i = 0; i < oldcu.VoltageOutputs.Length; i++)
			{
				// A supervised old output gets FaultAndDisabledDetection on the old object only,
				// because the assignments after Assign below overwrite Supervised and
				// SupervisionMode on the new output.
				if (oldcu.VoltageOutputs[i].Supervised)
				{
					oldcu.VoltageOutputs[i].SupervisionMode = eSupervisionMode.FaultAndDisabledDetection;
				}

                oldcu.VoltageOutputs[i].Parent = newcu.VoltageOutputs[i].Parent;
				newcu.VoltageOutputs[i].Assign(oldcu.VoltageOutputs[i]);
				// Fixed constant set after Assign so it overrides whatever minimum voltage was
				// copied from the old output.
				newcu.VoltageOutputs[i].MinVoltageConstant = (uint)(19000);
				newcu.VoltageOutputs[i].Supervised = false;
				// The new output always ends unsupervised, with its supervision mode taken from
				// the document's convention.
				newcu.VoltageOutputs[i].SupervisionMode = this.Convention.S0S3SupervisionMode;
				Replace(this, oldcu.VoltageOutputs[i], newcu.VoltageOutputs[i]);
			}

			// Remove the control unit
			_ControlUnits.Remove(oldcu);

			// The old unit is removed first, so the scan below visits the new unit and no longer
			// the old one.
			_ControlUnits.Add(newcu);

            // Update references on the selected alarm presenter panels
            foreach (ControlUnit tmpcu in _ControlUnits) 
            {
                // Selections on any remaining unit, the new one included, that still point at the
                // old control unit are repointed, with one update event each.
                foreach(AlarmPresentationSelectedControlUnit selectedcu in tmpcu.SelectiveAlarmPresentationControlUnits)
                {
                    if (object.ReferenceEquals(selectedcu.ContainedEBLObject, oldcu)) 
                    {
                        selectedcu.ContainedEBLObject = newcu;
                        FireOnUpdated(this, selectedcu, true);
                    }
                }
            }

			Modified = true;
			
			// Fire an event
			if (OnConverted != null)
			{
				// Raised only after the document is marked modified and all references point at
				// the new unit, so handlers see the finished state.
				OnConverted(this, oldcu, newcu);
			}
		}


		#endregion

		#region ConvertDisplayUnitToDisplayUnit5054_V2_11

		/// <summary>
		/// Converts a Display Unit to Display Unit 5054 V2.11, the type affects how the display is built. 
		/// </summary>
		/// <param name="du"></param>
		public void ConvertDisplayUnitToDisplayUnit5054_V2_11(DisplayUnit du) 
		{
			// Precondition: the display unit's parent is a DisplayUnitCollection, which holds the
			// old unit and receives the new one.
			DisplayUnitCollection parentCollection = du.Parent as DisplayUnitCollection;
			DisplayUnit dnew = du.ConvertToDisplayUnit5054_V2_11();

			// Only FBP, AAU and EPU are mapped to their 5054 type codes; any other type keeps
			// whatever type the converted object was given.
			switch (du.Type) 
			{
				case DisplayUnit.FBP:
					dnew.Type = DisplayUnit.FBP5054; 
					break;
				case DisplayUnit.AAU:
					dnew.Type = DisplayUnit.AAU5054; 
					break;
				case DisplayUnit.EPU:
					dnew.Type = DisplayUnit.EPU5054; 
					break;
				default:
					break;
			}

			// The parent is set before the swap so the new unit is already linked when it joins
			// the collection.
			dnew.Parent = du.Parent;
			parentCollection.Remove(du);
			parentCollection.Add(dnew);

			Modified = true;

			// Fire an event
			if (OnConverted != null) 
			{
				OnConverted(this, du, dnew);
			}
		}

		#endregion

		#region Replace

		/// <summary>
		/// Replaces an object with a new one, restructuring everything that has to be. 
		/// </summary>
		/// <param name="Source">The source of the replace, use like locking mechanism</param>
		/// <param name="Old">EBLObject to replace</param>
		/// <param name="New">New EBLObject</param>
		/// <returns>True if Replace was good, false if not</returns>
		public bool Replace(object Source, EBLObject Old, EBLObject New)
		{
            BRARINIA.ZENRELIA.Debug.WriteLine(string.Format("{0} ----> {1}", Old, New), "Document", "Replace");
           
			if (Old == null)
            {
				throw new ArgumentNullException("Old");                
            }

			if (New == null)
            {
				throw new ArgumentNullException("New");
            }

			// Old must hang under a parent, because New takes over that parent and several
			// branches look things up through it.
			if (Old.Parent == null)
			{
				throw new ArgumentException("Old");
			}
			
			// Read before anything changes; used for the download flag here and by the
			// display-unit branch, which needs Old to sit under a control unit.
			ControlUnit theControlUnit = Old.ParentControlUnit;

			// The master list is swapped here; branches below that keep Old in place, and a
			// replace that returns false, swap it back.
			_AllObjects.Remove(Old);	// Remove from ALLObjects collection
			_AllObjects.Add(New);		// Add new to ALLObjects collection

			// New takes Old's parent before any branch runs, including branches that end up
			// keeping Old.
			New.Parent = Old.Parent;    // Replace parent

			// Objects outside a control unit skip the download flag.
			if (theControlUnit != null)
			{
				UpdateDownloadRequired(theControlUnit, true);
			}
			
			// For integrity
			if (Old is SelectiveAlarmPresentationControlUnitCollection)
			{
				// Old's collection object stays in the tree: its items are removed with events,
				// New's items are reparented to it and added, and the master-list swap is undone.
				SelectiveAlarmPresentationControlUnitCollection oldC = 
					Old as SelectiveAlarmPresentationControlUnitCollection;

				SelectiveAlarmPresentationControlUnitCollection newC = 
					New as SelectiveAlarmPresentationControlUnitCollection;

				if (newC != null)
				{
					UndoAllObjectsSwap(Old, New);

					foreach (EBLObject Item in oldC.Items)
					{
						FireOnRemoved(this, Item);
					}

					oldC.Clear();

					foreach (EBLObject Item in newC.Items)
					{
						// Each moved item points at the kept old collection, not at New, which is
						// left out of the tree.
						Item.Parent = oldC;

						FireOnAdded(this, Item);
					}

					// The items join oldC only after their OnAdded events have been raised.
					oldC.AddRange(newC.Items.ToArray());

					return true;
				}
			}

			// A Loop is updated in place: only name, startup disabling, consumption and resistance
			// monitoring are copied from New, and the master-list swap is undone.
			if (Old is Loop)
			{
				Loop oldLE = Old as Loop;

                Loop newLE = New as Loop;
            
				if (newLE != null)
				{
					UndoAllObjectsSwap(Old, New);

					// Process the LoopElement
					oldLE.Name		  		 = newLE.Name;
                    oldLE.DisableAtStartup   = newLE.DisableAtStartup;
                    oldLE.Consumption        = newLE.Consumption;
                    oldLE.MonitorLoopResistance = newLE.MonitorLoopResistance;

					// Old is passed as both old and new because Old remains the live object.
					FireOnReplaced(Source, oldLE, oldLE);

					return true;
				}
			}

			// Repeater4585
			if (Old is Repeater4585)
			{
				// A repeater is validated against its parent loop, then New's values are assigned
				// into Old, which stays in the tree.
				Repeater4585 oldR = Old as Repeater4585;
				Repeater4585 newR = New as Repeater4585;

				if (newR != null)
				{
					UndoAllObjectsSwap(Old, New);

					// Validation runs after the undo, so an exception from it leaves the master
					// list as it was before the call.
					ValidateRepeaterForReplace(oldR, newR);

					ReplaceRepeater(oldR, newR);

					FireOnReplaced(Source, Old, Old);

					return true;
				}
			}

            // Loop units, interlocking combinations, display units, outputs, inputs and output
            // signal periods go through helpers; when a helper returns false the code falls
            // through the remaining checks to the final undo and returns false.
            if (Old is LoopUnit)
			{
				if (New is LoopUnit && 
                    ReplaceLoopUnit(Source, Old as LoopUnit, New as LoopUnit)) 
                {
                    FireOnReplaced(Source, Old, New);
                    // Loop unit replacement also tells the loop-unit grid view to refresh.
                    FireOnRefreshLoopUnitDataGridView();
                    
                    return true;
				}
			}

			if (Old is InterlockingCombination)
			{
				InterlockingCombination lOld = Old as InterlockingCombination;
				InterlockingCombination lNew = New as InterlockingCombination;

				if (lNew != null)
				{
					if (ReplaceInterlockingCombination(lOld, lNew)) 
                    {
                        FireOnReplaced(Source, Old, New);
                        return true;
                    }
				}
			}

			// Display Unit
			if (Old is DisplayUnit) 
			{
				DisplayUnit DUOld = Old as DisplayUnit;
				DisplayUnit DUNew = New as DisplayUnit;

				if (DUNew != null) 
				{
					// Validation here may throw before ReplaceDisplayUnit runs; the control unit
					// is the one captured before the swap.
					theControlUnit.ValidateDisplayUnitForReplace(DUOld, DUNew);
					if (theControlUnit.ReplaceDisplayUnit(DUOld, DUNew)) 
					{
                        FireOnReplaced(Source, Old, New);
                        return true;
					}
				}
			}

            if (Old is Output)
            {
                Output oOld = Old as Output;
                Output oNew = New as Output;

                if (oNew != null)
                {
                    if (ReplaceOutput(oOld, oNew))
                    {
                        FireOnReplaced(Source, Old, New);
                        return true;
                    }
                }
            }

            if (Old is Input)
            {
                Input iOld = Old as Input;
                Input iNew = New as Input;

                if (iNew != null)
                {
                    if (ReplaceInput(Source, iOld, iNew))
                    {
                        FireOnReplaced(Source, Old, New);
                        return true;
                    }
                }
            }

            if (Old is OutputSignalPeriod)
            {
                OutputSignalPeriod osOld = Old as OutputSignalPeriod;
                OutputSignalPeriod osNew = New as OutputSignalPeriod;

                if (osNew != null)
                {
                    if (ReplaceOutputSignalPeriod(Source, osOld, osNew))
                    {
                        FireOnReplaced(Source, Old, New);
                        // A changed output signal period flags every control unit for download,
                        // not only Old's.
                        UpdateDownloadRequiredAllControlUnits(true);
                        return true;
                    }
                }
            }

			if (Old is AlarmPoint)
			{
				// Alarm points keep New in the master list; _AlarmPoints is sorted after the swap,
				// so its order comes from the sort rather than from where Add puts New.
				AlarmPoint apOld = Old as AlarmPoint;
				AlarmPoint apNew = New as AlarmPoint;

				if (apNew != null)
				{
					// Remove from Collection
					_AlarmPoints.Remove(apOld);

					// Add to Collection
					_AlarmPoints.Add(apNew);

					// Sort the collection
					_AlarmPoints.Sort();

					FireOnReplaced(Source, Old, New);

					return true;
				}
			}

			// Same handling as the branch above, for zone-line alarm points.
			if (Old is ZoneLineAlarmPoint)
			{
				ZoneLineAlarmPoint apOld = Old as ZoneLineAlarmPoint;
				ZoneLineAlarmPoint apNew = New as ZoneLineAlarmPoint;

				if (apNew != null)
				{
					// Remove from Collection
					_AlarmPoints.Remove(apOld);

					// Add to Collection
					_AlarmPoints.Add(apNew);

					// Sort the collection
					_AlarmPoints.Sort();

					FireOnReplaced(Source, Old, New);

					return true;
				}
			}

            if (Old is ExpansionBoard) 
			{
				ExpansionBoard xbOld = Old as ExpansionBoard;
				ExpansionBoard xbNew = New as ExpansionBoard;

				if (xbNew != null) 
				{
					// Returns true whenever New is also an ExpansionBoard.
					ReplaceExpansionBoard(Source, xbOld, xbNew);
					FireOnReplaced(Source, Old, New);
					return true;
				}
			}

            if (Old is FanControl)
            {
                FanControl seOld = Old as FanControl;
                FanControl seNew = New as FanControl;

                if (seNew != null)
                {
                    ReplaceFanControls(seOld, seNew);
                    FireOnReplaced(Source, Old, New);
                    return true;
                }
            }

			if (Old is IOMatrixBoard)
			{
				IOMatrixBoard bOld = Old as IOMatrixBoard;
				IOMatrixBoard bNew = New as IOMatrixBoard;

				if (bNew != null)
				{
					ValidateIOMatrixBoardForReplace(bOld, bNew);

                    // Same board type: New reuses Old's generic or fan-control sub-object, so its
                    // contents carry over by reference.
                    if (bOld.BoardType == bNew.BoardType)
                    {
                        if (bOld.BoardType == IOMatrixBoard.eBoardType.Generic)
                        {
                            bNew.IOMatrixBoardGeneric = bOld.IOMatrixBoardGeneric;
                        }
                        else if (bOld.BoardType == IOMatrixBoard.eBoardType.FanControl)
                        {
                            bNew.IOMatrixBoardFanControl = bOld.IOMatrixBoardFanControl;
                        }
                    }
                    else // Board Type mismatch, remove old and create new to avoid assignment problems
                    {
                        // Different types: a generic old board's inputs and outputs are removed
                        // one at a time through Remove, and each call must take Items[0] out of
                        // its collection for the loop to reach a count of 0.
                        if (bOld.BoardType == IOMatrixBoard.eBoardType.Generic)
                        {
                            while (bOld.IOMatrixBoardGeneric.Inputs.Count > 0)
                                Remove(Source, bOld.IOMatrixBoardGeneric.Inputs.Items[0]);
                            while (bOld.IOMatrixBoardGeneric.Outputs.Count > 0)
                                Remove(Source, bOld.IOMatrixBoardGeneric.Outputs.Items[0]);
                        }
                    }

                    // If Old sits on a loop, New takes its place there; New stays in the master
                    // list.
                    ILoop pl = ParentLoop(bOld);
                    if (pl != null)
                    {
					    pl.RemoveIOMatrixBoard(bOld);
                        pl.AddIOMatrixBoard(bNew);
                    }
					FireOnReplaced(Source, Old, New);

					return true;
				}
			}

            if (Old is InternalTimeChannel)
            {
                InternalTimeChannel ifOld = Old as InternalTimeChannel;
                InternalTimeChannel ifNew = New as InternalTimeChannel;

                if (ifNew != null)
                {
                    // The collection decides whether the swap is allowed; on false the master-list
                    // swap is undone and Replace returns false without raising events.
                    if (_InternalTimeChannels.Replace(ifOld, ifNew))
                    {
                        // References to the old channel move to the new one before the replace
                        // event and the download flags.
                        UpdateReplacedTimeChannel(ifOld, ifNew);
                        FireOnReplaced(Source, Old, New);
                        UpdateDownloadRequiredAllControlUnits(true);
                        return true;
                    }
                    UndoAllObjectsSwap(Old, New);
                    return false;
                }
            }

            if (Old is ExternalTimeChannel)
            {
                if (New is ExternalTimeChannel)
                {
                    ExternalTimeChannel etfOld = (ExternalTimeChannel)Old;
                    ExternalTimeChannel etfNew = (ExternalTimeChannel)New;
                    if (_ExternalTimeChannels.Replace(etfOld, etfNew))
                    {
                        UpdateReplacedTimeChannel(etfOld, etfNew);
                        FireOnReplaced(Source, Old, New);
                        UpdateDownloadRequiredAllControlUnits(true);
                        return true;
                    }
                    UndoAllObjectsSwap(Old, New);
                    return false;
                }
            }

			if (Old is Algorithm)
			{
				Algorithm aOld = Old as Algorithm;
				Algorithm aNew = New as Algorithm;

				if (aNew != null)
				{
					// As with the time channels, the collection may refuse the swap; New receives
					// default values derived from Old only after it has been accepted.
					if (_Algorithms.Replace(aOld, aNew))
					{
						aNew.AssignDefaultValues(aOld);
						UpdateReferencesToReplacedAlgorithm(aOld, aNew);
                        UpdateDownloadRequiredAllControlUnits(true);
                        FireOnReplaced(Source, Old, New);
					}
					else
					{
						UndoAllObjectsSwap(Old, New);
						return false;
					}
					return true;
				}
			}

			// Both types are tested together here, and Old is kept: its id, name, hardware id and
			// type are overwritten with New's values.
			if (Old is WebserverUnit && New is WebserverUnit)
			{
				WebserverUnit wOld = (Old as WebserverUnit);
				WebserverUnit wNew = (New as WebserverUnit);

				UndoAllObjectsSwap(Old, New);

				// The duplicate check runs only when the id changes; e.g. Old 3 to New 3 skips it,
				// while Old 3 to New 5 throws if any control unit's webserver already has id 5.
				if (Old.Id != New.Id && WebserverIdExist(New.Id))
				{
					throw new UserErrorException(
						string.Format(Resources.EBLWeb_AWebserverUnitWithAddressExistAlready, New.Id));
				}
				
				// Assign
				Old.Id = New.Id;
				Old.Name = New.Name;
				wOld.HardwareId = wNew.HardwareId;
				wOld.Type = wNew.Type;

				// An update event rather than a replace event, since Old remains the same object.
				FireOnUpdated(this, Old, true);

				return true;
			}

			if (Old is DU5054SubPanel)
			{
				DU5054SubPanel loldsp = Old as DU5054SubPanel;
				DU5054SubPanel lnewsp = New as DU5054SubPanel;

				if (lnewsp != null)
				{
					// Two output-group subpanels are refused when the check, given New's group and
					// Old's group, finds the group already used on a general control panel.
					if (loldsp.Type == eSubPanel.OutputGroup && 
						lnewsp.Type == eSubPanel.OutputGroup && 
						IsOutputGroupUsedOnGeneralControlPanels(
						lnewsp.SubPanelOutputGroup, loldsp.SubPanelOutputGroup))
					{
						throw new UserErrorException(
							Resources.AnOutputControllerWithTheSameGroupControlExistAlreadyOnTheGeneralControlPanel);
					}

					// The subpanel's parent must be a DisplayUnit5054GeneralControlPanel; the
					// subpanel is swapped in its SubPanels before the wrapped objects are handled.
					DisplayUnit5054GeneralControlPanel theGeneralPanel = loldsp.Parent as DisplayUnit5054GeneralControlPanel;
					theGeneralPanel.SubPanels.Replace(loldsp, lnewsp);
					if (loldsp.SubPanelObject is Input)
					{
						Input theOldInput = loldsp.SubPanelObject as Input;
						if (lnewsp.SubPanelObject is Input)
						{
							Input theNewInput =  lnewsp.SubPanelObject as Input;
							// When both subpanels wrap inputs and the input replace succeeds, a
							// change of input type id bumps the panel's change counter; e.g. type
							// 5 to type 5 leaves it unchanged.
							if (ReplaceInput(Source, theOldInput, theNewInput))
							{
								if (theOldInput.Type.Id != theNewInput.Type.Id)
								{
									theGeneralPanel.IncreaseChangeCounter();
								}
								FireOnReplaced(Source, Old, New);
								return true;
							}
						}
					}
					// Otherwise the wrapped objects, except for output-group subpanels, are
					// replaced through a recursive call with the document as source; the subpanel
					// replace reports true either way.
					if (loldsp.Type != eSubPanel.OutputGroup)
					{
						Replace(this, loldsp.SubPanelObject, lnewsp.SubPanelObject);
					}

					FireOnReplaced(this, Old, New);

					return true;
				}
				
			}

            // No branch matched or a helper declined: Old goes back into the master list.
            UndoAllObjectsSwap(Old, New);
            return false;
		}

		/// <summary>
		/// Reverses the swap made at the start of Replace; called when Old stays the live object or
		/// the replace fails.
		/// </summary>
		private void UndoAllObjectsSwap(EBLObject Old, EBLObject New)
		{
			_AllObjects.Remove(New);
			_AllObjects.Add(Old);
		}

		/// <summary>
		/// Copies New's settings onto the existing control unit object instead of substituting it,
		/// so references to OldCU stay valid. Validation runs first and may throw before anything
		/// is changed.
		/// </summary>
		private void ReplaceControlUnit(object Source, ControlUnit OldCU, ControlUnit NewCU)
		{
			ValidateControlUnitForReplace(OldCU, NewCU);

            // Captured before the copy overwrites OldCU.Id.
            bool systemIdChange = (OldCU.Id != NewCU.Id);

			// Replace in property Grid (reference problems)
			OldCU.Name									= NewCU.Name;
			OldCU.Id									= NewCU.Id;
			OldCU.MMI									= NewCU.MMI;
			OldCU.Printer								= NewCU.Printer;
			OldCU.SuppressBuzzerDuringFault				= NewCU.SuppressBuzzerDuringFault;
			OldCU.NumberOfProgrammedLoopUnits			= NewCU.NumberOfProgrammedLoopUnits;
			OldCU.UsePreWarning							= NewCU.UsePreWarning;
            OldCU.DisplayUnitRedundancy                 = NewCU.DisplayUnitRedundancy;

            // All downloads are now required!
            if (systemIdChange)
            {
                // An id change flags every control unit for download, not only this one.
                foreach (ControlUnit cu in _ControlUnits)
                    cu.DownloadRequired = true;
            }

            // Update selective alarm selection status
            foreach (ControlUnit tmpcu in _ControlUnits)
            {   
                // Item is changed, need to update links to it's selections
                foreach (AlarmPresentationSelectedControlUnit apscu in tmpcu.SelectiveAlarmPresentationControlUnits)
                {
                    // With an id change every selection on every unit gets an update event;
                    // otherwise only selections that point at OldCU do.
                    if (systemIdChange || object.ReferenceEquals(apscu.ContainedEBLObject, OldCU))
                        FireOnUpdated(this, apscu, true);
                } //foreach
            }

			FireOnUpdated(this, OldCU, true);
		}




		/// <summary>
		/// Assign copies New's values into Old, which stays in the tree.
		/// </summary>
		private void ReplaceRepeater(Repeater4585 oldR, Repeater4585 newR)
		{
			// Update property grid data first time
			oldR.Assign(newR);
		}

        #endregion

		/// <summary>
		/// Throws on the first rule broken: id out of range, id already used on the loop (checked
		/// only when the id changes), sub-loop number 4 or higher, or another repeater on the loop
		/// already using that sub-loop number. Short-circuit isolators are checked last.
		/// </summary>
		private void ValidateRepeaterForReplace(Repeater4585 oldR, Repeater4585 newR)
		{
			// Old's parent must implement ILoop; the cast throws InvalidCastException otherwise.
			ILoop oldRsParent = (ILoop)oldR.Parent;

			// Validade the new ID
			oldRsParent.LoopUnits.ThrowIfIdOutOfRange(newR);
			
			if (oldR.Id != newR.Id)
			{
				oldRsParent.LoopUnits.ThrowIfIdExist(newR);
			}
			
			// Validade the new Sub Loop number
			if (newR.SubLoopNumber >= 4)
			{
				throw new UserErrorException(Resources.GENERAL_IllegalValueForSubLoopNumber);
			}
			LoopUnit Repeater = oldRsParent.GetRepeaterWithSubLoopNumber(newR.SubLoopNumber);

			// The repeater being replaced may keep its own number; e.g. a repeater on sub-loop 2
			// replaced with one on sub-loop 2 passes.
			if (Repeater != null && Repeater != oldR)
			{
				throw new UserErrorException(Resources.SubLoopNumberExistAlready);
			}

			ValidateShortCircuitIsolatorsForReplace(oldR, newR, oldRsParent);

		}

		/// <summary>
		/// Multi mode allows one address fewer: with a count of 254, multi returns false and single
		/// returns true.
		/// </summary>
		protected bool CheckNMASTAddressCount(ILoop L, bool fMulti)
		{
			if (fMulti) { return (L.NMASTAddressCount < 254); }
			return (L.NMASTAddressCount < 255);
		}

		#region Public Members

		#region TextRecordData

		/// <summary>
		/// Returns the Text Record List of the Document
		/// </summary>
		public TextRecordList TextRecords
		{
			get
			{
				return Texts.Records;
			}
		}

        #endregion

		public uint NumberOfAlarmPoints
		{
			get
			{
				return (uint)_AlarmPoints.Count;
			}
		}

		/// <summary>
		/// Counts all Loop units in the document (including repeater boards) 
		/// </summary>
		public uint NumberOfLoopUnits
		{
			// Adds each loop's direct count and, for each Repeater4585 on it, the repeater's own
			// count; e.g. a loop of 10 units, one of them a repeater holding 4, gives 14.
			get
			{
				uint Count = 0;

                // Count how many loop units are on each loop
                foreach(ControlUnit cu in _ControlUnits)
                {
                    foreach(Loop l in cu.Loops)
                    {
                        Count += (uint)l.Count;

                        foreach (LoopUnit theLoopUnit in l)
                        {
                            if (theLoopUnit is Repeater4585)
                            {
                                Repeater4585 repeater = (Repeater4585)theLoopUnit;
                                Count += (uint)repeater.Count;
                            }
                        }
                    }
                }

				return Count;
			}
		}

        /// <summary>
        /// Counts all Expansion boards
        /// </summary>
        public uint NumberOfExpansionBoards
        {
            get
            {
                uint Count = 0;

                // Counts only boards held directly by each control unit.
                foreach (ControlUnit cu in _ControlUnits)
                {
                    Count += (uint)cu.ExpansionBoards.Count;
                }

                return Count;
            }
        } // NumberOfExpansionBoards()

        /// <summary>
        /// Counts all IO Matrix boards
        /// </summary>
        public uint NumberOfIOMatrixBoards
		{
			// Only boards held by the control units' loops are counted.
			get
			{
				uint Count = 0;

				foreach (ControlUnit cu in _ControlUnits)
				{
					foreach (Loop l in cu.Loops)
					{
						Count += (uint)l.IOMatrixBoards.Count;
					}
				}

				return Count;
			}
		}

        /// <summary>
        /// Counts all Control Units 
        /// </summary>
        public uint NumberOfControlUnits
        {
            get
            {
                return (uint)_ControlUnits.Count;
            }
        }
        
        #region Count in units

		/// <summary>
		/// Counts the Number of "type" of LoopUnits in the document  
		/// </summary>
		/// <param name="Type">Type to count</param>
		/// <returns>Number</returns>
		public uint GetNumberOfLoopUnits(uint Type)
		{
            // GetLoopUnitCount receives Type minus one; e.g. Type 5 is looked up as 4.
            return GetLoopUnitCount(Type - 1);
		}

		public uint GetNumberOfInputs(uint Type)
		{
			uint Count = 0;

			// Counts inputs whose Type.Id equals Type exactly; the result is 0 when none match.
			foreach (Input i in _Inputs)
			{
				if (i.Type.Id == Type)
				{
					Count++;
				}
			}

			return Count;
		}

        /// <summary>
        /// The number of GBG4583s applies to the MaxCountPerCU
        /// </summary>
        public int GetNumberOfGFBP4583()
        {
            int count = 0;

            // Sums each control unit's own count, read through the public ControlUnits property.
            foreach (ControlUnit cu in ControlUnits)
                count += cu.GetNumberOfGFBP4583();

            return count;
        }
        
        #endregion

		/// <summary>
		///  Calculates total number of zones in the system
		/// </summary>
		public uint NumberOfZones
		{
			get
			{
				return CountNumberOfZones(null);
			}
		}

		/// <summary>
		/// True at the first loop unit on any of CU's loops that implements the
		/// acknowledge-facility interface with AAFCZone equal to Z; loop units that do not
		/// implement it are skipped.
		/// </summary>
		private bool AAFZoneExist(uint Z, ControlUnit CU)
		{
			foreach (Loop theLoop in CU.Loops)
			{
				foreach (LoopUnit theLoopUnit in theLoop.AllLoopUnits)
				{
					IAlarmAcknowledgeFacilityControl iaafc = theLoopUnit as IAlarmAcknowledgeFacilityControl;

					if (iaafc != null && iaafc.AAFCZone == Z)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Advances Point and carries into Area once it passes Constants.MaxPoint; e.g. if Point is
		/// already MaxPoint it becomes 1 and Area rises by one.
		/// </summary>
		protected void IncAreaPoint(InterlockingCombination IC)
		{
			IC.Point++;
			if (IC.Point > Constants.MaxPoint)
			{
				IC.Point = 1;
				IC.Area ++;
			}
		}

		/// <summary>
		/// Steps Point back and borrows from Area below 1, wrapping Point to 99; e.g. Point 1, Area
		/// 3 becomes Point 99, Area 2.
		/// </summary>
		protected void DecAreaPoint(InterlockingCombination IC)
		{
			IC.Point--;
			if (IC.Point < 1)
			{
				IC.Point = 99;
				IC.Area --;
			}
		}

		#region SubLoopIdExist

		/// <summary>
		/// Only Repeater4585 units on the loop are checked against Id.
		/// </summary>
		private bool SubLoopIdExist(uint Id, ILoop theLoop)
		{
			foreach (LoopUnit l in theLoop.LoopUnits)
			{
				Repeater4585 r = l as Repeater4585;

				if (r != null && r.SubLoopNumber == Id)
				{
					return true;
				}
			}

			return false;
		}

		#endregion

		#region WebserverIdExist

		/// <summary>
		/// Control units without a webserver unit are skipped.
		/// </summary>
		private bool WebserverIdExist(uint Id)
		{
			foreach (ControlUnit cu in _ControlUnits)
			{
				if (cu.WebserverUnit != null && cu.WebserverUnit.Id == Id)
				{
					return true;
				}
			}

			return false;
		}

		#endregion

		/// <summary>
		/// Compares with ==, so a match depends on FanControl's equality operator.
		/// </summary>
		public bool FanControlExist(FanControl FC)
        {
            foreach (FanControl fc in FanControls)
            {
                if (fc == FC)
                {
                    return true;
                }
            }
            return false;
        } // FanControlExists()

		/// <summary>
		/// An id counts as existing only when FindFanControl returns an object for that id on this
		/// board.
		/// </summary>
		public bool FanControlIdExist(uint Id, IOMatrixBoard B)
        {
            return FindFanControl(Id, B) != null;
        } // FanControlIdExist()


		/// <summary>
		/// Each list is a new ArrayList filled from the document's collections, so adding to or
		/// removing from these lists does not change the document's collections.
		/// </summary>
		public void PrepareGeneralParameters(FormParameters P, ControlUnit ParentCU)
		{
			P.Document			 = this;
			P.OutputSignals      = new System.Collections.ArrayList();
			P.OutputSignals.AddRange(OutputSignalPeriods.Items);
			P.InternalTimeChannels = new System.Collections.ArrayList();
			P.InternalTimeChannels.AddRange(InternalTimeChannels.Items);
            P.ExternalTimeChannels = new System.Collections.ArrayList();
            P.ExternalTimeChannels.AddRange(ExternalTimeChannels.Items);
            P.NationalHolidays = new System.Collections.ArrayList();
			P.NationalHolidays.AddRange(NationalHolidays.Items);
			P.CurrentStringConverter = StrConverter;
			P.ConventionNumber   = ConventionId;

			// External faults available for outputs
			P.ExternalFaults     = new System.Collections.ArrayList();
			P.ExternalFaults.AddRange(ExternalFaults.Items);

			// Technical warnings available for outputs
			P.TechnicalWarnings  = new System.Collections.ArrayList();
			P.TechnicalWarnings.AddRange(TechnicalWarnings.Items);

			// A null ParentCU gives eControlUnitType.Unknown.
			P.ControlUnitType = (ParentCU != null ? ParentCU.GetControlUnitType() : eControlUnitType.Unknown);
		}

		public void PrepareLoopUnitParameters(FormParameters P, uint lutype, ControlUnit cu = null)
		{
            // Types 27 and 110 take the fan-control preparation and return early; every other type
            // gets algorithm parameters, and cu is used only on the fan-control path.
            if (lutype == 27 || lutype == 110)
            {
                PrepareFanControlParameters(P, lutype, cu);
                return;
            }

            PrepareAlgorithmParameters(P, lutype);
		} // PrepareLoopUnitParameters()

        #endregion
	}
}
