/*
 * Validation for DocumentG3 that runs before a loop unit, input, output, control unit or I/O
 * matrix board is added to or replaced in the document, with each rule breach raised as a
 * UserErrorException carrying a resource message. The loop-unit checks call the input, alarm point
 * and name checks below. Those compare the new object against document-wide registries: alarm
 * points, pre-alarm points, external time channels, external faults, technical warnings and fan
 * phase faults. Replace checks either skip the name test when a name is unchanged, or take the old
 * object out of a registry while the new one is checked and then put it back.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class DocumentG3 : IDocument
	{
        #region Validators

        /// <summary>
        /// Runs the checks in this order: parent loop of the old unit, obsolete address range, the
        /// loop collection's own replace rule, short-circuit isolators, alarm acknowledge zone,
        /// aspect disable time, duplicates inside the new unit, then its alarm points and inputs
        /// against the document registries. The first failing check throws, and the later ones do
        /// not run.
        /// </summary>
        protected void ValidateLoopUnitForReplace(LoopUnit Old, LoopUnit New)
		{
			// Resolved from Old, because New is not in the loop yet.
			ILoop loop = this.ParentLoop(Old);
			ValidateObsoleteLoopUnit(New);
			loop.LoopUnits.ValidateForReplace(Old, New);
			
			ValidateShortCircuitIsolatorsForReplace(Old, New, loop);

            // Old is cast with 'as', so it is null when the old unit is not an alarm acknowledge
            // control; the called method then checks nothing.
            if (New is IAlarmAcknowledgeFacilityControl)
                ValidateAlarmAcknowledgeFacilityControlForReplace(Old as IAlarmAcknowledgeFacilityControl, New as IAlarmAcknowledgeFacilityControl);

            ValidateAspect(New);

            // Each of these rejects a unit that holds the same alarm point, external fault, time
            // channel or technical warning more than once.
            ThrowIfMultipleAlarmPoints(New, New.GetMultipleAlarmPoint());
            ThrowIfMultipleExternalFaults(New, New.GetMultipleExternalFaults());
            ThrowIfMultipleExternalTimeChannels(New, New.GetMultipleExternalTimeChannels());
            ThrowIfMultipleTechnicalWarning(New, New.GetMultipleTechnicalWarnings());

            AlarmPoint[] OldAPPs = Old.GetAlarmPoints();
			AlarmPoint[] NewAPPs = New.GetAlarmPoints();
			ValidateAlarmPointsForReplace(OldAPPs, NewAPPs);

            Input[] OldInputs = Old.GetInputs();
            Input[] NewInputs = New.GetInputs();
            ValidateInputsForReplace(OldInputs, NewInputs);

        }


        /// <summary>
        /// Both aspect types must have a disable time in the inclusive range 0 to
        /// Constants.MaxAspectDisableTime. A negative value or anything above the maximum throws.
        /// </summary>
        private void ValidateAspect(LoopUnit L)
        {
            AspectLazeer aspectLaser = L as AspectLazeer;
            if (aspectLaser != null)
            {
                if ((aspectLaser.SpecificInformation.DisableTime > this.Constants.MaxAspectDisableTime) || (aspectLaser.SpecificInformation.DisableTime < 0))
                    throw new UserErrorException(Resources.IllegalValueForDisableTime);
            }

            AspectNitroGrizzle aspectNitro = L as AspectNitroGrizzle;
            if (aspectNitro != null)
            {
                if ((aspectNitro.DisableTime > this.Constants.MaxAspectDisableTime) || (aspectNitro.DisableTime < 0))
                    throw new UserErrorException(Resources.IllegalValueForDisableTime);
            }
        }

		private void ValidateRepeater4585ForReplace(LoopUnit old, LoopUnit @new, ILoop l)
		{
		}

		/// <summary>
		/// Skipped while serializing, so a document being loaded is not rejected over sequence
		/// numbers.
		/// </summary>
		private void ValidateShortCircuitIsolatorsForReplace(LoopUnit Old, LoopUnit New, ILoop L)
		{
			if (this.IsSerializing)
				return;

			if (Old is IShortCircuitIsolator)
			{
				IShortCircuitIsolator old_sci = (IShortCircuitIsolator)Old;
				IShortCircuitIsolator new_sci = (IShortCircuitIsolator)New;
				// Sequence numbers must be below 128, so 127 passes and 128 throws.
				if (new_sci.SequenceNumber >= 128)
					throw new UserErrorException(Resources.GENERAL_IllegalValueForSequenceNumber);
				// Only when sequence numbers are not auto-arranged must a changed number be free
				// in the loop. Old 5 to new 5 skips the lookup; old 5 to new 7 throws if 7 is
				// already used.
				if (Application.Instance.UsrSettings.AutoArrangeSequenceNumbers == false)
				{
					if (old_sci.SequenceNumber != new_sci.SequenceNumber && L.SequenceNumberExist(new_sci.SequenceNumber))
						throw new UserErrorException(String.Format(Resources.SCINumberExistAlready, new_sci.SequenceNumber));
				}
			}
		}

		/// <summary>
		/// Checks replacement inputs against the registries while the old unit's own triggers are
		/// taken out, so the new unit may keep them. The old triggers are put back on both the
		/// failure and the success path, and the two alarm point lists are re-sorted, so validation
		/// leaves the registries holding the same entries.
		/// </summary>
		private void ValidateInputsForReplace(Input[] Old, Input[] New)
		{
			if (Old != null)
			{
				// First, each old trigger is taken out of the registry that matches its input
				// type; fan phase faults are taken out of FanPhaseFaults.
				foreach (var I in Old)
				{
					if (I.IsPreAlarmPointType)
						_PreAlarmPoints.Remove((AlarmPoint)I.Trigger);
					else if (I.IsAlarmPointType)
						_AlarmPoints.Remove((AlarmPoint)I.Trigger);
					else if (I.Type.Id == Input.TypeExternalTimeChannelInput)
						_ExternalTimeChannels.Remove((ExternalTimeChannel)I.Trigger);
					else if (I.Type.Id == Input.TypeExternalProgrammableTextFaultInput)
						_ExternalFaults.Remove((ExternalFault)I.Trigger);
					else if (I.Type.Id == Input.TypeTechnicalWarningInput)
						_TechnicalWarnings.Remove((TechnicalWarning)I.Trigger);
					else if (I.Type.Id == Input.TypeFanPhaseFault_2_6)
						FanPhaseFaults.Remove((EBLObject)I.Trigger);
				}
			}

			try
			{
				if (New != null)
				{
					foreach (var I in New)
					{
						if (I.IsPreAlarmPointType)
							ValidatePreAlarmPointForAdd((AlarmPoint)I.Trigger);
						else if (I.IsAlarmPointType)
							ValidateAlarmPointForAdd((AlarmPoint)I.Trigger);
						else
							ValidateInputForAdd(I);
					}
				}
			}
			catch (System.Exception ex)
			{
				// On failure the removed triggers are added back before the exception is rethrown.
				if (Old != null)
				{
					foreach (Input I in Old)
					{
						if (I.IsPreAlarmPointType)
							_PreAlarmPoints.Add((AlarmPoint)I.Trigger);
						else if (I.IsAlarmPointType)
							_AlarmPoints.Add((AlarmPoint)I.Trigger);
						else if (I.Type.Id == Input.TypeExternalTimeChannelInput)
							_ExternalTimeChannels.Add((ExternalTimeChannel)I.Trigger);
						else if (I.Type.Id == Input.TypeExternalProgrammableTextFaultInput)
							_ExternalFaults.Add((ExternalFault)I.Trigger);
						else if (I.Type.Id == Input.TypeTechnicalWarningInput)
							_TechnicalWarnings.Add((TechnicalWarning)I.Trigger);
						else if (I.Type.Id == Input.TypeFanPhaseFault_2_6)
							FanPhaseFaults.Add(I.Trigger);
					}

					_PreAlarmPoints.Sort();
					_AlarmPoints.Sort();
				}

				throw ex;
			}

			// On success the old triggers also go back, because the actual replacement is done
			// elsewhere.
			if (Old != null)
			{
				foreach (var I in Old)
				{
					if (I.IsPreAlarmPointType)
						_PreAlarmPoints.Add((AlarmPoint)I.Trigger);
					else if (I.IsAlarmPointType)
						_AlarmPoints.Add((AlarmPoint)I.Trigger);
					else
						if (I.Type.Id == Input.TypeExternalTimeChannelInput)
						_ExternalTimeChannels.Add((ExternalTimeChannel)I.Trigger);
					else if (I.Type.Id == Input.TypeExternalProgrammableTextFaultInput)
						_ExternalFaults.Add((ExternalFault)I.Trigger);
					else if (I.Type.Id == Input.TypeTechnicalWarningInput)
						_TechnicalWarnings.Add((TechnicalWarning)I.Trigger);
					else if (I.Type.Id == Input.TypeFanPhaseFault_2_6)
						FanPhaseFaults.Add(I.Trigger);
				}

				_PreAlarmPoints.Sort();
				_AlarmPoints.Sort();
			}
		}

		/// <summary>
		/// A changed zone must not already belong to another alarm acknowledge control on the old
		/// unit's control unit. An unchanged zone is not looked up, so the unit does not clash with
		/// itself.
		/// </summary>
		private void ValidateAlarmAcknowledgeFacilityControlForReplace(IAlarmAcknowledgeFacilityControl Old, IAlarmAcknowledgeFacilityControl New)
		{
            if (Old != null)
            {
                ControlUnit CU = Old.ParentControlUnit;

                if (Old.AAFCZone != New.AAFCZone)
                {
                    IAlarmAcknowledgeFacilityControl aaf = CU.FindAAFZone(New.AAFCZone);
                    if (aaf != null)
                        throw new UserErrorException(String.Format(Resources.AAFZoneExistAlready, aaf.AAFCZone, aaf.Name));
                }
            }
		}

		/// <summary>
		/// The listed unit types only accept addresses from 1 to 127 inclusive. For example, Id 0
		/// or Id 128 throws.
		/// </summary>
		protected void ValidateObsoleteLoopUnit(LoopUnit L)
		{
			if (L is ZI12821 || L is MCP2333 || L is AHD2340_2341 || L is ION2300 || L is OPT2304)
			{
				// OBSOLETE 
				if (L.Id < 1 || L.Id > 127)
				{
					throw new UserErrorException(String.Format(Resources.LoopUnitAddressMustBeBetween, 1, 127));
				}
			}
		}

		/// <summary>
		/// Checks a new loop unit: address range, per-loop unit count, sub-loop number, id,
		/// sequence number, aspect, inputs, duplicate triggers, alarm points, alarm acknowledge
		/// zone, wireless base station count and sub-loop range.
		/// </summary>
		protected void ValidateLoopUnitForAdd(LoopUnit L)
		{
			ControlUnit CU = L.ParentControlUnit;

			ValidateObsoleteLoopUnit(L);

			ILoop loop = ParentLoop(L);
			// The count check is made on the direct parent loop and is told whether the unit is an
			// AMD4300.
			if (!CheckNMASTAddressCount(loop, L is AMD4300))
				throw new UserErrorException(Resources.MaxNumberOfLoopUnitsHasBeenReachedForThisLoop);
			
			// When the unit sits on a repeater's sub-loop, the remaining checks use the repeater's
			// parent loop, so sub-loop numbers and ids are compared across the whole loop.
			Repeater4585 repeater = loop as Repeater4585;
			if (repeater != null)
				loop = (ILoop)repeater.Parent;

			Repeater4585 repeaterL = L as Repeater4585;
			if (repeaterL != null)
			{
				// A new repeater may not reuse a sub-loop number that another repeater on the same
				// loop already has.
				Repeater4585 exitingRepeatr = (Repeater4585)loop.GetRepeaterWithSubLoopNumber(repeaterL.SubLoopNumber);
                if (exitingRepeatr != null)
                    throw new UserErrorException(Resources.SubLoopNumberExistAlready);
            }

            loop.LoopUnits.ValidateForAdd(L);
			if(loop.LoopUnits.IdExist(L))
				throw new UserErrorException(String.Format(ParentLoop(L).LoopUnits.IdExistPattern, L.Id));

			if (this.IsSerializing == false && L is IShortCircuitIsolator)
			{
				IShortCircuitIsolator new_sci = (IShortCircuitIsolator)L;

				if (new_sci.SequenceNumber >= 128)
					throw new UserErrorException(Resources.GENERAL_IllegalValueForSequenceNumber);
				if (Application.Instance.UsrSettings.AutoArrangeSequenceNumbers == false)
				{
					// The sequence number lookup goes back to the unit's direct parent loop.
					loop = ParentLoop(L);
					if (loop.SequenceNumberExist(new_sci.SequenceNumber))
						throw new UserErrorException(String.Format(Resources.SCINumberExistAlready, new_sci.SequenceNumber));
				}
			}

            ValidateAspect(L);

			Input[] Inputs = L.GetInputs();
			if (Inputs != null)
			{
				// External time channels are checked as a batch first, then every input is checked
				// on its own.
				ValidateExternalTimechannelsForAdd(Inputs);
				foreach (var input in Inputs)
				{
					ValidateInputForAdd(input);
				}
			}

            ThrowIfMultipleAlarmPoints(L, L.GetMultipleAlarmPoint());
            ThrowIfMultipleExternalTimeChannels(L, L.GetMultipleExternalTimeChannels());
            ThrowIfMultipleExternalFaults(L, L.GetMultipleExternalFaults());
            ThrowIfMultipleTechnicalWarning(L, L.GetMultipleTechnicalWarnings());

            AlarmPoint[] APPs = L.GetAlarmPoints();
			if (APPs != null)
			{
				foreach (AlarmPoint app in APPs)
				{
					ValidateAlarmPointForAdd(app);
				}
			}

			IAlarmAcknowledgeFacilityControl aafc = L as IAlarmAcknowledgeFacilityControl;
			if (aafc != null)
			{
				if (AAFZoneExist(aafc.AAFCZone, aafc.ParentControlUnit))
					throw new UserErrorException(String.Format(Resources.AAFZoneExistAlready, aafc.AAFCZone, aafc.Name));
			}

            // Counts RAS units on the loop and on every repeater sub-loop under it. When the count
            // already equals MaxNumberOf4610PerLoop, one more base station would go over the
            // limit, so it throws.
            if (L is AddressableBaseStationForWirelessUnits4610)
            {
                int Counter = 0;
                foreach (LoopUnit XL in loop.LoopUnits)
                {
                    if (XL.Type == (uint)BRARINIA.ZENRELIA.Types.eLoopUnitType.RAS)
                        Counter++;
                    else
                    {
                        Repeater4585 rp = XL as Repeater4585;
                        if (rp != null)
                        {
                            foreach (LoopUnit XXL in rp.LoopUnits)
                                if (XXL.Type == (uint)BRARINIA.ZENRELIA.Types.eLoopUnitType.RAS)
                                    Counter++;
                        }
                    }
                }

                if (Counter == G3.FixedConstants.MaxNumberOf4610PerLoop)
                    throw new UserErrorException(String.Format(Resources.ERROR_TheNumberOfXIsLimitedToY, Resources.DefaultNameWirelessBaseStation, G3.FixedConstants.MaxNumberOf4610PerLoop));
            }

            Repeater4585 repeater2 = L as Repeater4585;
            if (repeater2 != null)
            {
                // Sub-loop numbers must be below Repeater4585.MAX_SUB_LOOPS.
                if (repeater2.SubLoopNumber >= Repeater4585.MAX_SUB_LOOPS)
                {
                    throw new UserErrorException(Resources.GENERAL_IllegalValueForSubLoopNumber);
                }
            }
        }

		/// <summary>
		/// Each external time channel trigger is name-checked on its own, then the whole set goes
		/// to the collection's ValidateForAdd in one call.
		/// </summary>
		private void ValidateExternalTimechannelsForAdd(Input[] I)
		{
			List<ExternalTimeChannel> ETCs = new List<ExternalTimeChannel>();
			foreach (var input in I)
				if (input.Type.Id == Input.TypeExternalTimeChannelInput)
				{
					ETCs.Add((ExternalTimeChannel)input.Trigger);
					ValidateTimeChannelForAdd(input.Trigger);
				}

			_ExternalTimeChannels.ValidateForAdd(ETCs.ToArray());
		}

        /// <summary>
        /// Names are shared by internal and external time channels, external faults and technical
        /// warnings, so a name taken in any one of them counts as a clash. A match that is the
        /// exclude object itself is ignored.
        /// </summary>
        private bool Exist_ET_TC_TW(String name, EBLObject exclude = null)
        {
			EBLObject tmpObj = _InternalTimeChannels.Find(name);
			if (tmpObj != null && tmpObj != exclude)
				return true;

			tmpObj = _ExternalTimeChannels.Find(name);
			if (tmpObj != null && tmpObj != exclude)
				return true;

			tmpObj = _ExternalFaults.Find(name);
			if (tmpObj != null && tmpObj != exclude)
				return true;

			tmpObj = _TechnicalWarnings.Find(name);
			if (tmpObj != null && tmpObj != exclude)
				return true;

			return false;
		}

		protected void ValidateTimeChannelForAdd(EBLObject TC)
		{
			if (Exist_ET_TC_TW(TC.Name))
				throw new UserErrorException(Resources.ATimeChannelTechnicalWarningOrExternalFaultExistAlready);

        	if (TC is ExternalTimeChannel)
        	    _ExternalTimeChannels.ValidateForAdd((ExternalTimeChannel) TC);
		}

		protected void ValidateExternalFaultForAdd(EBLObject extfault)
		{
			if (Exist_ET_TC_TW(extfault.Name))
				throw new UserErrorException(Resources.ATimeChannelTechnicalWarningOrExternalFaultExistAlready);

			_ExternalFaults.ValidateForAdd((ExternalFault)extfault);
		}
		protected void ValidateTechnicalWarningForAdd(EBLObject tw)
		{
			if (Exist_ET_TC_TW(tw.Name))
				throw new UserErrorException(Resources.ATimeChannelTechnicalWarningOrExternalFaultExistAlready);

			_TechnicalWarnings.ValidateForAdd((TechnicalWarning)tw);
		}


		protected void ValidateTimeChannelForReplace(EBLObject OldTC, EBLObject NewTC)
		{
			// An unchanged name is not checked again. A changed name must be free in all four
			// registries, with the old object excluded.
			if (OldTC.Name != NewTC.Name)
				if (Exist_ET_TC_TW(NewTC.Name, OldTC))
					throw new UserErrorException(Resources.ATimeChannelTechnicalWarningOrExternalFaultExistAlready);

		}

		protected void ValidateExternalFaultForReplace(EBLObject OldTC, EBLObject NewTC)
		{
			if (OldTC.Name != NewTC.Name)
				if (Exist_ET_TC_TW(NewTC.Name, OldTC))
					throw new UserErrorException(Resources.ATimeChannelTechnicalWarningOrExternalFaultExistAlready);
		}

		protected void ValidateTechnicalWarningForReplace(EBLObject OldTC, EBLObject NewTC)
		{
			if (OldTC.Name != NewTC.Name)
				if (Exist_ET_TC_TW(NewTC.Name, OldTC))
					throw new UserErrorException(Resources.ATimeChannelTechnicalWarningOrExternalFaultExistAlready);
		}

		/// <summary>
		/// On a matrix board, the input id must differ from the id of every other input object on
		/// the same generic board; the input itself is skipped by reference.
		/// </summary>
		protected void ValidateIOMatrixInputForAdd(Input I)
		{
			IOMatrixBoard M = I.Parent as IOMatrixBoard;
			if (M != null)
			{
				foreach (Input input in ((IOMatrixBoardGeneric)M.Device).Inputs.Items)
				{
					if (I != input)
					{
						if (I.Id == input.Id)
							throw new UserErrorException(String.Format(Resources.InputExistAlreadyOnIOMatrixBoard, I.Id, M.Name));
					}
				}

			}


		}

		/// <summary>
		/// Sends the input to the check that matches its type. The matrix board id check and the
		/// fan phase fault check run in addition to the type checks.
		/// </summary>
		protected void ValidateInputForAdd(Input New)
        {
            ValidateIOMatrixInputForAdd(New);
            if (New.Type.Id == Input.TypeFanPhaseFault_2_6)
                ValidateFanPhaseFaultInputForAdd(New.Trigger);
            if (New.Type.Id == Input.TypeExternalTimeChannelInput)
			{
                ValidateTimeChannelForAdd(New.Trigger);
				if (New.Trigger.Name.Trim() == string.Empty)
					throw new UserErrorException(Resources.UserError_PleaseEnterANameForTheExternalTimeChannel);
			}
			else if (New.Type.Id == Input.TypeExternalProgrammableTextFaultInput)
			{
				ValidateExternalFaultForAdd(New.Trigger);
				if (New.Trigger.Name.Trim() == string.Empty)
					throw new UserErrorException(Resources.UserError_PleaseEnterATextForTheExternalFault);
			}
			else if (New.Type.Id == Input.TypeTechnicalWarningInput)
			{
				ValidateTechnicalWarningForAdd(New.Trigger);
				if (New.Trigger.Name.Trim() == string.Empty)
					throw new UserErrorException(Resources.UserError_PleaseEnterATextForTheTechnicalWarning);
			}
			else if (New.IsPreAlarmPointType)
				ValidatePreAlarmPointForAdd((AlarmPoint)New.Trigger);
			else if (New.IsAlarmPointType)
				ValidateAlarmPointForAdd((AlarmPoint)New.Trigger);
		}

        /// <summary>
        /// Counts only the fan phase faults whose parent is the given control unit.
        /// </summary>
        private int CountFanPhaseFaultInputs(ControlUnit c)
        {
            int Count = 0;

            foreach (EBLObject obj in FanPhaseFaults)
            {
                if (obj.ParentControlUnit == c)
                    Count++;
            }

            return Count;
        }

        private void ValidateFanPhaseFaultInputForAdd(EBLObject f)
        {
            if (FindFanPhaseFault(f.Name) != null)
                throw new UserErrorException(Resources.AFanPhaseFaultInputWithThisNameExistAlready);
            // The count limit applies per control unit, and the name must be unique across the
            // document. With >=, a control unit already at the maximum rejects one more.
            if (CountFanPhaseFaultInputs(f.ParentControlUnit) >= Constants.MaxNumberOfFanPhaseFaultsPerControlUnit)
                throw new UserErrorException(Resources.MaxNumberOfFanPhaseFaultInputsReached);
        }

        /// <summary>
        /// The old fault is taken out so that its own name is not a clash, then put back before any
        /// throw, so FanPhaseFaults ends with the same entries.
        /// </summary>
        private void ValidateFanPhaseFaultInputForReplace(EBLObject oldf, EBLObject newf)
        {
            FanPhaseFaults.Remove(oldf);
            bool nameExists = FindFanPhaseFault(newf.Name) != null;

            FanPhaseFaults.Add(oldf);
            if (nameExists)
                throw new UserErrorException(Resources.AFanPhaseFaultInputWithThisNameExistAlready);
        }

        /// <summary>
        /// For each trigger type, the name must not be blank. When the old input had the same type,
        /// the replace check runs, which lets the old name be kept. Otherwise the new trigger is
        /// checked as a fresh add.
        /// </summary>
        protected void ValidateInputForReplace(Input Old, Input New)
		{
            if (New.Type.Id == Input.TypeFanPhaseFault_2_6)
            {
                if (New.Trigger.Name.Trim() == string.Empty)
                    throw new UserErrorException(Resources.UserError_PleaseEnterATextForTheTechnicalWarning);

                if (Old.Type.Id == Input.TypeFanPhaseFault_2_6)
                    ValidateFanPhaseFaultInputForReplace((EBLObject)Old.Trigger, (EBLObject)New.Trigger);
                else
                    ValidateFanPhaseFaultInputForAdd(New.Trigger);
            }
            else if (New.Type.Id == Input.TypeExternalTimeChannelInput)
            {
                if (New.Trigger.Name.Trim() == string.Empty)
                    throw new UserErrorException(Resources.UserError_PleaseEnterANameForTheExternalTimeChannel);

                if (Old.Type.Id == Input.TypeExternalTimeChannelInput)
                    ValidateTimeChannelForReplace(Old.Trigger, New.Trigger);
                else
                    ValidateTimeChannelForAdd(New.Trigger);
            }
			else if (New.Type.Id == Input.TypeExternalProgrammableTextFaultInput)
			{
				if (New.Trigger.Name.Trim() == string.Empty)
					throw new UserErrorException(Resources.UserError_PleaseEnterATextForTheExternalFault);

				if (Old.Type.Id == Input.TypeExternalProgrammableTextFaultInput)
					ValidateExternalFaultForReplace(Old.Trigger, New.Trigger);
				else
					ValidateExternalFaultForAdd(New.Trigger);
			}
			else if (New.Type.Id == Input.TypeTechnicalWarningInput)
			{
				if (New.Trigger.Name.Trim() == string.Empty)
					throw new UserErrorException(Resources.UserError_PleaseEnterATextForTheTechnicalWarning);

				if (Old.Type.Id == Input.TypeTechnicalWarningInput)
					ValidateTechnicalWarningForReplace(Old.Trigger, New.Trigger);
				else
					ValidateTechnicalWarningForAdd(New.Trigger);

			}
			else if (New.IsAlarmPointType)
			{
				if (Old.IsAlarmPointType)
					ValidateAlarmPointsForReplace(new AlarmPoint[] { (AlarmPoint)Old.Trigger }, new AlarmPoint[] { (AlarmPoint)New.Trigger });
				else
					ValidateAlarmPointForAdd((AlarmPoint)New.Trigger);
			}
			else if (New.IsPreAlarmPointType)
			{
				if (Old.IsPreAlarmPointType)
					ValidatePreAlarmPointsForReplace(new AlarmPoint[] { (AlarmPoint)Old.Trigger }, new AlarmPoint[] { (AlarmPoint)New.Trigger });
				else
					ValidatePreAlarmPointForAdd((AlarmPoint)New.Trigger);
			}
		}

		private void ValidateControlUnitForReplace(ControlUnit OldCU, ControlUnit NewCU)
		{
			// The id range is always checked; a clash with an existing id is checked only when the
			// id changes.
			_ControlUnits.ThrowIfIdOutOfRange(NewCU);

			if (OldCU.Id != NewCU.Id)
				_ControlUnits.ThrowIfIdExist(NewCU);
		}

		private void ValidateIOMatrixBoardForReplace(IOMatrixBoard OldMatrix, IOMatrixBoard NewMatrix)
		{
			Loop L = OldMatrix.Parent as Loop;
			if (L == null)
				throw new ArgumentNullException("M.Parent (not a loop?)");

			ControlUnit CU = L.ParentControlUnit;

			// Matrix board ids share one id space with the control unit's expansion boards, so a
			// changed id must be free on the loop's matrix boards and among those boards.
			if (OldMatrix.Id != NewMatrix.Id)
			{
				if (L.IOMatrixBoards.IdExist(NewMatrix.Id) || CU.ExpansionBoards.IdExist(NewMatrix.Id))
					throw new UserErrorException(String.Format(Resources.IdExistsIOMatrixBoardPattern, NewMatrix.Id));
			}

            ValidateZoneControl(NewMatrix);
		}

		private void ValidateOutputForAdd(Output O)
		{
            ValidateControlExpression(O);

			if (O.Parent is IOMatrixBoard)
			{
				IOMatrixBoard MB = (IOMatrixBoard)O.Parent;
				// Only generic boards have an output collection, so outputs on other board types
				// skip the collection check.
				if (MB.BoardType == IOMatrixBoard.eBoardType.Generic)
				{
					IOMatrixBoardGeneric IMB = (IOMatrixBoardGeneric)MB.Device;
					IMB.Outputs.ValidateForAdd(O);
				}
			}
        }

		private static void ValidateControlExpression(Output O)
		{
        }

		private void ValidateOutputForReplace(Output OldO, Output NewO)
		{
            ValidateControlExpression(NewO);
        }

		#endregion
    }
}
