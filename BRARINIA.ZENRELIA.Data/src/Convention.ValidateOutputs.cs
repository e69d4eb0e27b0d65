/*
 * Checks a fire-alarm configuration document against the programming convention and collects every
 * problem found, rather than stopping at the first one. Each public pass walks the document's
 * control units and their loops, loop units, boards and interlocking combinations, or the
 * document's global lists, and appends ValidateResult entries to the caller's list. None of the
 * passes reads or removes entries already in Result. Most checks test an output's signal period
 * against a per-hardware validity flag; others check zone uniqueness, per-unit counts and timing
 * limits. ValidateOneControlExpressionParameters parses one control expression and checks what it
 * references. It also stores the parsed identifiers in _OutputsWithCheckedSyntax, and
 * ControlExpressionSSDLength returns 0 for an output until that has happened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Standard;
using BRARINIA.ZENRELIA.Collections;
using System.Diagnostics;

namespace BRARINIA.ZENRELIA.Data
{
	/// <summary>
	/// The Convention object holds a programming convention
	/// </summary>
	public partial class Convention : BRARINIA.ZENRELIA.Data.Units.EBLObject
	{
		#region Programming Convention Validation Methods
        /// <summary>
        /// This validate that all output signal periods in the configuration
        /// are of a valid type for the activation type defined for a sounder,
        /// flasher, etc. unit function on a LOOPUNIT/STANDARD. Also, it validates
        /// some sounder control unit outputs.
        /// </summary>
        /// <param name="Doc">The document data</param>
        /// <param name="Result">The list of errors</param>
        public virtual void ValidateOutputSignalPeriodsLoopUnits(IDocument Doc, List<BRARINIA.ZENRELIA.Data.Standard.ValidateResult> Result)
        {
            // Each control unit is walked down to the individual loop unit, so every output on
            // every loop of every panel is checked exactly once by the switch below.
            foreach (BRARINIA.ZENRELIA.Data.Units.ControlUnit cu in Doc.ControlUnits)
            {
                foreach (BRARINIA.ZENRELIA.Data.Units.Loop L in cu.Loops)
                {
                    foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.AllLoopUnits)
                    {
                        // MIO4461 and SU24464 units get extra per-output checks in their own
                        // helpers first, but they still fall through to the generic switch on
                        // lu.Type below.
                        if (lu is BRARINIA.ZENRELIA.Data.Units.MIO4461)
                        {
                            ValidateOutputSignalPeriodsMIO4461(Doc, Result, lu as BRARINIA.ZENRELIA.Data.Units.MIO4461);
                        }
                        else if (lu is BRARINIA.ZENRELIA.Data.Units.SU24464)
                        {
                            ValidateOutputSignalPeriods4464(Doc, Result, lu as BRARINIA.ZENRELIA.Data.Units.SU24464);
                        }

                        // Loop units that report no outputs return null here and are skipped
                        // entirely.
                        BRARINIA.ZENRELIA.Data.Units.Output[] Outputs = lu.GetOutputs();

                        if (Outputs != null)
                        {
                            foreach (BRARINIA.ZENRELIA.Data.Units.Output O in Outputs)
                            {
                                // Inside this switch, continue moves on to the next output of the
                                // foreach (the output passes), while break leaves the switch and
                                // reaches the Result.Add below (the output is reported). The
                                // default case continues, so a type code not listed here has no
                                // signal-period rule and never produces an error.
                                switch (lu.Type)
                                {
                                    // Type codes 6 and 97 share one rule: the output must first
                                    // pass OkByNormallyHighOnLoopUnit and then have a period valid
                                    // for 3361; failing either check reaches the error.
                                    case 6:
                                    case 97:
                                        if (OkByNormallyHighOnLoopUnit(O))
                                        {
                                            if (O.SignalPeriod.IsValidFor3361)
                                                continue;
                                        }
                                        break;
                                    // Type codes 27 and 110 use the fan-control variant of the
                                    // 3361 rule and do not consult OkByNormallyHighOnLoopUnit.
                                    case 27:
                                    case 110:
                                        if (O.SignalPeriod.IsValidFor3361ForFanControl)
                                            continue;
                                        break;
                                    // Like codes 6 and 97, code 8 also requires
                                    // OkByNormallyHighOnLoopUnit before its own validity flag is
                                    // considered.
                                    case 8:
                                        if (OkByNormallyHighOnLoopUnit(O))
                                        {
                                            if (O.SignalPeriod.IsValidFor3364)
                                                continue;
                                        }
                                        break;
                                    // Codes 10, 11, 81, 70, 82, 89, 114 and 90 each map to exactly
                                    // one IsValidFor flag on the signal period, with no extra
                                    // precondition.
                                    case 10:
                                        if (O.SignalPeriod.IsValidFor3377)
                                            continue;
                                        break;
                                    case 11:
                                        if (O.SignalPeriod.IsValidFor3378)
                                            continue;
                                        break;
                                    case 81:
                                        if (O.SignalPeriod.IsValidFor3379)
                                            continue;
                                        break;
                                    case 70:
                                        if (O.SignalPeriod.IsValidFor4380)
                                            continue;
                                        break;
                                    case 82:
                                        if (O.SignalPeriod.IsValidFor4383)
                                            continue;
                                        break;
                                    // Code 87 is the third type gated on
                                    // OkByNormallyHighOnLoopUnit, here combined with the 4471
                                    // flag.
                                    case 87:
                                        if (OkByNormallyHighOnLoopUnit(O))
                                        {
                                            if (O.SignalPeriod.IsValidFor4471)
                                                continue;
                                        }
                                        break;
                                    case 89:
                                        if (O.SignalPeriod.IsValidFor4480)
                                            continue;
                                        break;
                                    case 114:
                                        if (O.SignalPeriod.IsValidFor4381)
                                            continue;
                                        break;
                                    case 90:
                                        if (O.SignalPeriod.IsValidFor4482)
                                            continue;
                                        break;
                                    // For codes 98, 115 and 116 the rule is inverted in layout: a
                                    // non-steady period breaks out to be reported, and only a
                                    // steady period continues.
                                    case 98:
                                    case 115:
                                    case 116:
                                        if (!O.SignalPeriod.IsSteady)
                                            break;
                                        continue;
                                    default:
                                        continue;
                                }

                                // Reached only through a break, meaning the output failed the rule
                                // for its unit type; the error names both the loop unit and the
                                // offending output.
                                Result.Add(new Standard.IllegalOutputSignalPeriodActivationType(lu, O));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rejects an output on an SU24464 that combines an intermittent signal period with
        /// feedback-error supervision. It expects lu.Outputs to be a SupervisedVoltageOutput array
        /// with at least two elements, and only indexes 0 and 1 are examined. Each output is
        /// checked independently, so both may be reported.
        /// </summary>
        private void ValidateOutputSignalPeriods4464(IDocument Doc, List<ValidateResult> Result, BRARINIA.ZENRELIA.Data.Units.SU24464 lu)
        {
            BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput[] svs = lu.Outputs as BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput[];
            if (svs[0].SignalPeriod.IsIntermittent && svs[0].SupervisionMode == eSupervisionMode.FeedbackError)
            {
                Result.Add(new Standard.IllegalOutputSignalPeriodActivationType(lu, svs[0]));
            }

            if (svs[1].SignalPeriod.IsIntermittent && svs[1].SupervisionMode == eSupervisionMode.FeedbackError)
            {
                Result.Add(new Standard.IllegalOutputSignalPeriodActivationType(lu, svs[1]));
            }

        }

        /// <summary>
        /// Applies the same intermittent-plus-feedback-error rule to every voltage output of a
        /// control unit with the 5012 main board. Unlike ValidateControlUnitOutputs it does not
        /// skip unused outputs, and it reports against the control unit rather than the output.
        /// </summary>
        private void ValidateOutputSignalPeriodsMainBoard5012(List<ValidateResult> Result, BRARINIA.ZENRELIA.Data.Units.G3ControlUnitWithMB5012 cu)
        {
            foreach(BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput sv in cu.VoltageOutputs)
            {
                if(sv.SignalPeriod.IsIntermittent && sv.SupervisionMode==eSupervisionMode.FeedbackError)
                {
                    Result.Add(new Standard.IllegalOutputSignalPeriodActivationType(cu, sv));
                }
            }
        }

        /// <summary>
        /// Checks the two outputs of an MIO4461 in four ways: each period must be valid for 4461,
        /// each pulse length may be at most 20, and when both are pulses their lengths must match.
        /// Example: pulse lengths 15 and 20 pass the limit but give one mismatch error; 25 and 25
        /// give one too-long error for each output and no mismatch. Up to five results can come
        /// from one unit.
        /// </summary>
        void ValidateOutputSignalPeriodsMIO4461(IDocument Doc, List<ValidateResult> Result, BRARINIA.ZENRELIA.Data.Units.MIO4461 lu)
        {
            BRARINIA.ZENRELIA.Data.Units.Output[] outputs = lu.GetOutputs();

            if (!outputs[0].SignalPeriod.IsValidFor4461)
            {
                Result.Add(new Standard.IllegalOutputSignalPeriodActivationType(lu, outputs[0]));
            }

            if (!outputs[1].SignalPeriod.IsValidFor4461)
            {
                Result.Add(new Standard.IllegalOutputSignalPeriodActivationType(lu, outputs[1]));
            }

            // The limit is strictly greater than 20, so a pulse length of exactly 20 is accepted;
            // this is reported as a SystemError with the output's hierarchical name.
            if(outputs[0].SignalPeriod.PulseLength>20)
            {
                Result.Add(new ValidateResult(lu, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ValidatePulseLengthTooLongOnOutputX, outputs[0].HierarchicalIdName)));
            }
            if (outputs[1].SignalPeriod.PulseLength > 20)
            {
                Result.Add(new ValidateResult(lu, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ValidatePulseLengthTooLongOnOutputX, outputs[1].HierarchicalIdName)));
            }

            // The mismatch rule only applies when both outputs are pulses; a pulse output paired
            // with a steady one is never compared.
            if(outputs[0].SignalPeriod.IsPulse && outputs[1].SignalPeriod.IsPulse)
            {
                if(outputs[0].SignalPeriod.PulseLength!=outputs[1].SignalPeriod.PulseLength)
                    Result.Add(new ValidateResult(lu, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ValidatePulseLengthOnOutputXIsDifferentFromPulseLengthOnOutputY,outputs[0].HierarchicalIdName, outputs[1].HierarchicalIdName)));
            }

        }

        /// <summary>
        /// This validate that all output signal periods in the configuration
        /// are of a valid type for the activation type defined for an expansion 
        /// board function
        /// </summary>
        /// <param name="Doc">The document data</param>
        /// <param name="Result">The list of errors</param>
        public virtual void ValidateOutputSignalPeriodsExpansionBoards(IDocument Doc, List<BRARINIA.ZENRELIA.Data.Standard.ValidateResult> Result)
        {
            // Only two expansion board kinds have a rule: RE4581 outputs must be valid for 4581
            // and GFBP4583 outputs valid for 4583; any other board type is passed over without a
            // check.
            foreach (BRARINIA.ZENRELIA.Data.Units.ControlUnit cu in Doc.ControlUnits)
            {
                foreach (BRARINIA.ZENRELIA.Data.Units.ExpansionBoard eb in cu.ExpansionBoards)
                {
                    if (eb is BRARINIA.ZENRELIA.Data.Units.RE4581)
                    {
                        foreach (BRARINIA.ZENRELIA.Data.Units.Output O in ((BRARINIA.ZENRELIA.Data.Units.RE4581)eb).Outputs)
                        {
                            if (O.SignalPeriod.IsValidFor4581)
                                continue;

                            // The error is attached to the board, not the control unit, so the
                            // user sees which expansion board holds the bad output.
                            Result.Add(new Standard.IllegalOutputSignalPeriodActivationType(eb, O));
                        }
                    }
                    else if (eb is BRARINIA.ZENRELIA.Data.Units.GFBP4583)
                    {
                        foreach (BRARINIA.ZENRELIA.Data.Units.Output O in ((BRARINIA.ZENRELIA.Data.Units.GFBP4583)eb).Outputs)
                        {
                            if (O.SignalPeriod.IsValidFor4583)
                                continue;

                            Result.Add(new Standard.IllegalOutputSignalPeriodActivationType(eb, O));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This validates that all used supervised voltage outputs on the
        /// control units don't combine an intermittent signal period
        /// with feedback error supervision
        /// </summary>
        /// <param name="Doc">The document data</param>
        /// <param name="Result">The list of errors</param>
        public virtual void ValidateControlUnitOutputs(IDocument Doc, List<BRARINIA.ZENRELIA.Data.Standard.ValidateResult> Result)
        {
            // Unlike the 5012 helper, unused outputs are skipped here, so an unconnected output
            // with an intermittent, feedback-supervised period produces no error.
            foreach (BRARINIA.ZENRELIA.Data.Units.ControlUnit cu in Doc.ControlUnits)
            {
                foreach(BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput O in cu.VoltageOutputs)
                {
                    if (!O.IsUsed)
                        continue;

                    if (O.SignalPeriod.IsIntermittent && O.SupervisionMode == eSupervisionMode.FeedbackError)
                    {
                        // The output is passed both as the owning object and as the output,
                        // because the result is shown against the output itself on the panel.
                        Result.Add(new Standard.IllegalOutputSignalPeriodActivationType(O, O));
                    }
                }
            }
        }

        /// <summary>
        /// Validates the outputs of IO matrix boards found on every loop of every control unit.
        /// Only boards of the Generic type are checked, against the 4582 rule; zone-control and
        /// other board types are skipped here and handled elsewhere (zone-control boards in
        /// ValidateAlarmZones).
        /// </summary>
        public virtual void ValidateOutputSignalPeriodsIOMatrixBoards(IDocument Doc, List<BRARINIA.ZENRELIA.Data.Standard.ValidateResult> Result)
        {
            foreach (BRARINIA.ZENRELIA.Data.Units.ControlUnit cu in Doc.ControlUnits)
            {
                foreach (BRARINIA.ZENRELIA.Data.Units.Loop l in cu.Loops)
                {
                    foreach (BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard iomb in l.IOMatrixBoards)
                    {
                        // Skip everything except Generic boards; only those expose
                        // IOMatrixBoardGeneric outputs.
                        if (!(iomb.BoardType == BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard.eBoardType.Generic))
                            continue;

                        foreach (BRARINIA.ZENRELIA.Data.Units.Output O in iomb.IOMatrixBoardGeneric.Outputs)
                        {
                            if (O.SignalPeriod.IsValidFor4582)
                                continue;

                            Result.Add(new Standard.IllegalOutputSignalPeriodActivationType(iomb, O));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This validate that all output signal periods in the configuration
        /// are of a valid type for the activation type defined for interlocking combinations
        /// </summary>
        /// <param name="Doc">The document data</param>
        /// <param name="Result">The list of errors</param>
        public virtual void ValidateOutputSignalPeriodsInterlockingCombinations(IDocument Doc, List<BRARINIA.ZENRELIA.Data.Standard.ValidateResult> Result)
        {
            // An interlocking combination with no selected output is skipped; the ||
            // short-circuits, so SignalPeriod is never read on a null output.
            foreach (BRARINIA.ZENRELIA.Data.Units.ControlUnit cu in Doc.ControlUnits)
            {
                foreach (BRARINIA.ZENRELIA.Data.Units.InterlockingCombination IC in cu.InterlockingCombinations)
                {
                    if (IC.SelectedOutput == null || IC.SelectedOutput.SignalPeriod.IsValidForInterlockingOutput)
                        continue;

                    // The combination itself owns the error, with its selected output named as the
                    // offending one.
                    Result.Add(new Standard.IllegalOutputSignalPeriodActivationType(IC, IC.SelectedOutput));
                }
            }
        }

        /// <summary>
        /// This validates that all outputsignalperiods specified have
        /// delay times less than half an hour. 
        /// </summary>
        /// <param name="Doc">The data document</param>
        /// <param name="Result">The validation list</param>
        public virtual void ValidateOutputSignalPeriods(IDocument Doc, List<BRARINIA.ZENRELIA.Data.Standard.ValidateResult> Result)
        {
            // Each of the four timing values of every signal period is compared separately against
            // 2250, so one period can produce up to four warnings. These are warnings, not errors,
            // and a value of exactly 2250 is accepted.
            foreach (BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod OSP in Doc.OutputSignalPeriods)
            {
                if (OSP.DelayTime > 2250)
                    Result.Add(new Standard.ValidateResult(OSP, Standard.Standards.None, Standard.ValidateResult.eResult.Warning, string.Format(Resources.ValidateOSPValueLongerThan30Minutes, Resources.INSTDOC_DelayTime)));

                if (OSP.DeActivation > 2250)
                    Result.Add(new Standard.ValidateResult(OSP, Standard.Standards.None, Standard.ValidateResult.eResult.Warning, string.Format(Resources.ValidateOSPValueLongerThan30Minutes, Resources.OutputSignalPeriodDeactivationTime)));

                if (OSP.PulseLength > 2250)
                    Result.Add(new Standard.ValidateResult(OSP, Standard.Standards.None, Standard.ValidateResult.eResult.Warning, string.Format(Resources.ValidateOSPValueLongerThan30Minutes, Resources.INSTDOC_PulseLength)));

                if (OSP.PulseOff > 2250)
                    Result.Add(new Standard.ValidateResult(OSP, Standard.Standards.None, Standard.ValidateResult.eResult.Warning, string.Format(Resources.ValidateOSPValueLongerThan30Minutes, Resources.INSTDOC_PulseOff)));

            }
        }

        /// <summary>
        /// Validates that the alarm zone used for each alarm only
        /// is listed as defined only once.
        /// Also, checks IO-matrix zone controls for nonexisting zones.
        /// </summary>
        /// <param name="Doc">The data document</param>
        /// <param name="Result">The validation list</param>
        public virtual void ValidateAlarmZones(IDocument Doc, List<BRARINIA.ZENRELIA.Data.Standard.ValidateResult> Result)
        {
            // Two parallel flag arrays, indexed by zone minus one: ZoneAlreadyDefined marks zones
            // that have a point with a non-zero address, and ZoneDefinedAlready marks zones that
            // have a point with address 0. A zone that is set in both is reported as not unique.
            bool[] ZoneAlreadyDefined = new bool[Doc.Constants.MaxZone - Doc.Constants.MinZone + 1];
            bool[] ZoneDefinedAlready = new bool[Doc.Constants.MaxZone - Doc.Constants.MinZone + 1];
            // Maps a zone number to its address-zero alarm point, so the duplicate report below
            // can name that specific point.
            Hashtable AlarmPointsWithAddressZero = new Hashtable();

            // go through each alarm zone element and
            // check it to see it zone is already used
            for (int i = 0; i < Doc.Constants.MaxZone; i++)
            {
                ZoneAlreadyDefined[i] = false;
                ZoneDefinedAlready[i] = false;
            }

            // Example: zone 5 holding one point at address 0 and another at address 3 sets index 4
            // in both arrays; zone 6 holding only address 2 sets index 5 in ZoneAlreadyDefined
            // alone and is not reported.
            foreach (BRARINIA.ZENRELIA.Data.Units.AlarmPoint AP in Doc.AlarmPoints)
            {
                if (AP.Address == 0)
                {
                    // Address-zero points are recorded in the hashtable and the second array, then
                    // continue so that they do not also set ZoneAlreadyDefined themselves.
                    AlarmPointsWithAddressZero.Add(AP.Zone, AP);
                    ZoneDefinedAlready[AP.Zone - 1] = true;
                    continue;
                }

                ZoneAlreadyDefined[AP.Zone - 1] = true;
            }


            // The zone loop runs on 0-based indexes, while the hashtable is keyed by zone number,
            // hence the lookup at zone + 1.
            for (uint zone = 0; zone < Doc.Constants.MaxZone; zone++)
            {
                if (ZoneAlreadyDefined[zone] && ZoneDefinedAlready[zone])
                {
                    BRARINIA.ZENRELIA.Data.Units.AlarmPoint apNotUnique = (BRARINIA.ZENRELIA.Data.Units.AlarmPoint)AlarmPointsWithAddressZero[zone + 1];
                    // The report is attached to the address-zero point's owner, so the clash shows
                    // up where that zone-wide point is defined.
                    Result.Add(new BRARINIA.ZENRELIA.Data.Standard.AlarmZoneNotUnique(apNotUnique.Owner, apNotUnique));
                }
            }

            // Check IO-matrix for nonexistant zone control deps.
            foreach (BRARINIA.ZENRELIA.Data.Units.ControlUnit cu in Doc.ControlUnits)
            {
                foreach (BRARINIA.ZENRELIA.Data.Units.Loop l in cu.Loops)
                {
                    foreach (BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard IO in l.IOMatrixBoards)
                    {
                        if (IO.BoardType != BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard.eBoardType.ZoneControl)
                            continue;

                        // Each zone referenced by a zone-control IO matrix board must have at
                        // least one alarm point, of either address kind; zone 0 is skipped by the
                        // Z > 0 test, and only the missing zone is reported, with point 0 in its
                        // address.
                        foreach (uint Z in ((BRARINIA.ZENRELIA.Data.Units.IOMatrixBoardZoneControl)IO.Device).Zones)
                        {
                            if (Z > 0 && !ZoneDefinedAlready[Z - 1] && !ZoneAlreadyDefined[Z - 1])
                            {
                                Result.Add(new BRARINIA.ZENRELIA.Data.Standard.ZoneControlZoneDoesNotExist(IO, new ZoneAddress(Z, 0)));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates that a panel isn't programmed with too many alarm points
        /// </summary>
        /// <param name="Doc">The data document</param>
        /// <param name="Result">The validation list</param>
        public virtual void ValidateNumberOfAlarmPoints(IDocument Doc, List<BRARINIA.ZENRELIA.Data.Standard.ValidateResult> Result)
        {
            // check that we don't have too many alarm points defined
            // compared to the number of selected loop devices
            foreach (BRARINIA.ZENRELIA.Data.Units.ControlUnit CU in Doc.ControlUnits)
            {
                // Running total of alarm-point weights for this control unit; it restarts at zero
                // for each panel.
                int LoopUnits = 0;

                // Every alarm point in the document is scanned once per control unit, and points
                // belonging to other panels are skipped. Each point adds its NumberOfAlarmPoints,
                // so a point can count for more than one.
                foreach (BRARINIA.ZENRELIA.Data.Units.AlarmPoint AP in Doc.AlarmPoints)
                {
                    if (AP.ParentControlUnit != CU)
                        continue;

                    LoopUnits += (int)AP.NumberOfAlarmPoints;
                }

                // Example: three points each weighing 2 give 6; with 5 programmed loop units that
                // is too many and one TooManyAlarmPoints is added; with 6 it passes, since
                // equality is allowed.
                if (LoopUnits > CU.NumberOfProgrammedLoopUnits)
                {
                    Result.Add(new BRARINIA.ZENRELIA.Data.Standard.TooManyAlarmPoints(CU));
                }
            }
        }

        /// <summary>
        /// Computes a length for an output's control expression from the identifier list stored by
        /// ValidateOneControlExpressionParameters; an output whose expression has not been parsed
        /// there yet returns 0. An operand directly followed by an operator counts as one element,
        /// and any other identifier counts as one. Example: [A, op, B] gives A+op = 1, B = 2, and
        /// then 3 is returned; an empty list returns 1.
        /// </summary>
        public uint ControlExpressionSSDLength(IDocument Doc, BRARINIA.ZENRELIA.Data.Units.Output O)
        {
            if (_OutputsWithCheckedSyntax.ContainsKey(O))
            {
                List<Identifier> Expression = _OutputsWithCheckedSyntax[O];
                uint length = 0;

                for (int i = 0; i < Expression.Count; i++)
                {
                    Identifier id = Expression[i];
                    // Every identifier reached by the loop counts once, whether operand or
                    // operator.
                    length++;
                    if (!id.IsOperator)
                    {
                        if (i + 1 < Expression.Count)
                        {
                            Identifier nextId = Expression[i + 1];
                            if (nextId.IsOperator)
                            {
                                // Skips the operator that follows an operand, so the pair counts
                                // once; a run of operators, or a leading one, is still counted one
                                // by one.
                                i++;
                            }
                        }
                    }
                }
                return length + 1; //account for SSD 007 length for oversize control expression.
            }

            return 0;
        }

        /// <summary>
        /// Validates that a panel isn't programmed with too many outputs
        /// </summary>
        /// <param name="Doc">The data document</param>
        /// <param name="Result">The validation list</param>
        public virtual void ValidateNumberOfOutputsPerControlUnit(IDocument Doc, List<BRARINIA.ZENRELIA.Data.Standard.ValidateResult> Result)
        {
            // check that we don't have too many outputs defined
            // compared to the maximum number allowed on a panel
            foreach (BRARINIA.ZENRELIA.Data.Units.ControlUnit CU in Doc.ControlUnits)
            {
                // Counts only used outputs whose parent control unit is this one, scanning the
                // whole document's output list for each panel.
                int Outputs = 0;

                foreach (BRARINIA.ZENRELIA.Data.Units.Output O in Doc.Outputs)
                {
                    if ((O.ParentControlUnit == CU) && (O.IsUsed == true))
                        Outputs++;
                }

                // The limit is the document's maximum number of control expressions per control
                // unit, reached with one expression per used output; equality is allowed.
                if (Outputs > Doc.Constants.MaxNumberOfControlExpressionsPerControlUnit)
                {
                    Result.Add(new BRARINIA.ZENRELIA.Data.Standard.TooManyOutputs(CU, Outputs, (int)Doc.Constants.MaxNumberOfControlExpressionsPerControlUnit));
                }
            }
        }

        /// <summary>
        /// Decides whether an alarm point is unfit as a fire-door-closing source. A zone-line alarm
        /// point is unfit unless its parent loop unit has type code 6. Any other point is unfit
        /// only when its parent is a DET4580 or an Input. Example: a zone-line point on a type 8
        /// loop unit returns true, the same point on a type 6 unit returns false.
        /// </summary>
        protected bool AlarmPointNotValidForFireDoorClosing(BRARINIA.ZENRELIA.Data.Units.AlarmPoint ap)
        {
            if (ap is BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint)
                return !(ap.ParentLoopUnit.Type == 6);
            return ap.Parent is BRARINIA.ZENRELIA.Data.Units.DET4580 || ap.Parent is BRARINIA.ZENRELIA.Data.Units.Input;
        }
        /// <summary>
        /// Picks the object a validation result should be attached to: outputs sitting directly on
        /// a control unit or an IO matrix board are their own owners, while outputs on anything
        /// else (such as a loop unit) are represented by their parent.
        /// </summary>
        protected BRARINIA.ZENRELIA.Data.Units.EBLObject OutputOwner(BRARINIA.ZENRELIA.Data.Units.Output O)
        {
            if ((O.Parent is BRARINIA.ZENRELIA.Data.Units.ControlUnit) || (O.Parent is BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard))
                return O;

            return O.Parent;
        }
        /// <summary>
        /// Same owner rule as OutputOwner, applied to inputs.
        /// </summary>
        protected BRARINIA.ZENRELIA.Data.Units.EBLObject InputOwner(BRARINIA.ZENRELIA.Data.Units.Input I)
        {
            if ((I.Parent is BRARINIA.ZENRELIA.Data.Units.ControlUnit) || (I.Parent is BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard))
                return I;

            return I.Parent;
        }
        /// <summary>
        /// Validates the parameters of a control expression, like whether the referenced
        /// function actually exists
        /// </summary>
        /// <param name="L">The list were to save the results</param>
        /// <param name="ce">The control expression to validate</param>
        /// <param name="owner">The EBLObject that holds the control expression</param>
        public void ValidateOneControlExpressionParameters(IDocument Doc, List<BRARINIA.ZENRELIA.Data.Standard.ValidateResult> L, string ce, BRARINIA.ZENRELIA.Data.Units.EBLObject ob, BRARINIA.ZENRELIA.Data.Units.EBLObject owner)
        {
            // Parses one control expression and checks that every referenced control unit, zone,
            // alarm point, interlocking area and AAF zone exists in Doc. Results are added to L
            // against owner; ob is the object the expression belongs to and decides whether
            // output-only rules apply. Identifiers with no rule of their own here go on to
            // ValidateAlarmSourceControlExpression.
            BRARINIA.ZENRELIA.Compiling.Parser p = new Parser();
            List<BRARINIA.ZENRELIA.Compiling.Identifier> identifiers = null;

            try
            {
                // The document rewrites the raw expression before parsing; CheckSyntax is then
                // expected to throw ApplicationException on a syntax error.
                string replacedControlExpression = Doc.PrepareControlExpressionForCompiling(ce);
                identifiers = p.CheckSyntax(replacedControlExpression);

                BRARINIA.ZENRELIA.Data.Units.Output syntaxCheckedOutput = ob as BRARINIA.ZENRELIA.Data.Units.Output;
                // The parsed identifiers are cached per output, overwriting any earlier entry;
                // ControlExpressionSSDLength depends on this cache.
                if (syntaxCheckedOutput != null)
                    _OutputsWithCheckedSyntax[syntaxCheckedOutput] = identifiers;
            }
            catch (ApplicationException)
            {
                // On a syntax error only one SyntaxError is recorded and the parameter checks are
                // skipped, since no identifier list exists to walk; any earlier cache entry for
                // the output is left as it was.
                L.Add(new Standard.SyntaxError(owner));
                return;
            }

            // Operators carry no parameters and are skipped; each branch below handles one group
            // of identifier strings and ends with continue, so an identifier is checked by at most
            // one branch.
            for (int i = 0; i < identifiers.Count; i++)
            {
                BRARINIA.ZENRELIA.Compiling.Identifier ID = identifiers[i];
                if (ID.IsOperator)
                    continue;

                if (ID.IdentifierString == "_077")
                {
                    // The first parameter is a control unit number that must be found in the
                    // document.
                    uint cu = (uint)int.Parse(ID.Parameters[0]);
                    if (Doc.FindControlUnit(cu) == null)
                    {
                        L.Add(new Standard.ControlUnitParameterDoesNotExist(owner, cu));
                    }
                    continue;
                }

                if (ID.IdentifierString == "_001" ||
                    ID.IdentifierString == "_005" ||
                    ID.IdentifierString == "_009" ||
                    ID.IdentifierString == "_038" ||
                    ID.IdentifierString == "_093" ||
                    ID.IdentifierString == "_021" ||
                    ID.IdentifierString == "_096" ||
                    ID.IdentifierString == "_079")
                {
                    // For this group the first parameter is a zone, which counts as existing when
                    // any alarm point in the document carries that zone number; the scan does not
                    // stop at the first match.
                    bool ZoneFound = false;
                    uint Zone = (uint)int.Parse(ID.Parameters[0]);
                    foreach (BRARINIA.ZENRELIA.Data.Units.AlarmPoint AP in Doc.AlarmPoints)
                    {
                        if (AP.Zone == Zone)
                        {
                            ZoneFound = true;
                        }
                    }
                    if (!ZoneFound)
                    {
                        L.Add(new Standard.AlarmZoneParameterDoesNotExist(owner, Zone));
                    }

                    if (ID.IdentifierString == "_096")
                    {
                        //check in group  
                        List<ushort> Zones = new List<ushort>();
                        // The second parameter is a 1-based group number, so "3" selects
                        // ZoneGroups[2]. The zone must also appear among that group's zones.
                        int group = int.Parse(ID.Parameters[1]) - 1;
                        string TwoZoneDependecyString = Doc.ZoneGroups[group].Zones;
                        // No group error is raised when the group has no zone string or the string
                        // cannot be parsed into zones; only a successfully parsed list that lacks
                        // the zone is reported.
                        if (TwoZoneDependecyString != null)
                        {
                            if (Doc.GetZonesFromTwoZoneDependencyString(TwoZoneDependecyString, Zones))
                            {
                                bool exists = false;
                                foreach (ushort z in Zones)
                                {
                                    if (z == Zone)
                                        exists = true;
                                }
                                if (!exists)
                                {
                                    string groupName = Doc.ZoneGroups[group].Name;
                                    L.Add(new AlarmZoneParameterDoesNotExistInGroup(owner, Zone, groupName));
                                }
                            }
                        }
                    }
                    continue;
                }

                if (ID.IdentifierString == "_002" ||
                    ID.IdentifierString == "_006" ||
                    ID.IdentifierString == "_010" ||
                    ID.IdentifierString == "_013" ||
                    ID.IdentifierString == "_022" ||
                    ID.IdentifierString == "_026" ||
                    ID.IdentifierString == "_039" ||
                    ID.IdentifierString == "_092" ||
                    ID.IdentifierString == "_034")
                {
                    // For this group, parameters 0 and 1 are a zone and a point number that must
                    // resolve to one alarm point through FindAlarmPoint.
                    uint Zone = (uint)int.Parse(ID.Parameters[0]);
                    uint Point = (uint)int.Parse(ID.Parameters[1]);
                    BRARINIA.ZENRELIA.Data.Units.AlarmPoint AP = Doc.FindAlarmPoint(Zone, Point);
                    if (AP == null)
                    {
                        L.Add(new Standard.AlarmPointParameterDoesNotExist(owner, Zone, Point));
                        continue;
                    }

                    // For these two identifiers inside an output's expression, the referenced
                    // alarm point must also belong to the output's own control unit; in other
                    // objects' expressions existence alone is enough.
                    if (ID.IdentifierString == "_026"
                       || ID.IdentifierString == "_034")
                    {
                        BRARINIA.ZENRELIA.Data.Units.Output O = ob as BRARINIA.ZENRELIA.Data.Units.Output;
                        if (O != null)
                        {
                            if (AP.ParentControlUnit != O.ParentControlUnit)
                            {
                                L.Add(new Standard.AlarmPointParameterMustExistInSameControlUnit(owner, Zone, Point, O.ParentControlUnit.Id));
                                continue;
                            }
                        }
                    }
                    continue;
                }

                if (ID.IdentifierString == "_004" ||
                    ID.IdentifierString == "_008" ||
                    ID.IdentifierString == "_012" ||
                    ID.IdentifierString == "_017")
                {
                    // The fifth parameter of these identifiers must lie in the inclusive range 1
                    // to 10, so 0 or 11 is reported and 1 or 10 passes.
                    uint num = (uint)int.Parse(ID.Parameters[4]);
                    if (num < 1 || num > 10)
                    {
                        L.Add(new Standard.NumberFaultInConsecutiveControlExpression(owner));
                    }
                    continue;
                }

                if (ID.IdentifierString == "_014")
                {
                    //interlocking area
                    bool AreaNoExists = false;
                    // The area is accepted when any interlocking combination on any control unit
                    // has that area number.
                    int SearchArea = int.Parse(ID.Parameters[0]);
                    foreach (BRARINIA.ZENRELIA.Data.Units.ControlUnit CU in Doc.ControlUnits)
                    {
                        foreach (BRARINIA.ZENRELIA.Data.Units.InterlockingCombination IC in CU.InterlockingCombinations)
                        {
                            if (IC.Area == SearchArea)
                            {
                                AreaNoExists = true;
                            }
                        }
                    }

                    if (!AreaNoExists)
                    {
                        L.Add(new Standard.InterlockingAreaParameterDoesNotExist(owner, SearchArea));
                    }
                    continue;
                }

                if (ID.IdentifierString == "_015")
                {
                    //interlocking area
                    bool exists = false;
                    // Both area and point must match on a single interlocking combination; an area
                    // that exists but lacks the point is still reported.
                    uint SearchArea = (uint)int.Parse(ID.Parameters[0]);
                    uint SearchPoint = (uint)int.Parse(ID.Parameters[1]);

                    foreach (BRARINIA.ZENRELIA.Data.Units.ControlUnit CU in Doc.ControlUnits)
                    {
                        foreach (BRARINIA.ZENRELIA.Data.Units.InterlockingCombination IC in CU.InterlockingCombinations)
                        {
                            if (IC.Area == SearchArea && IC.Point == SearchPoint)
                            {
                                exists = true;
                            }
                        }
                    }

                    if (!exists)
                    {
                        L.Add(new Standard.InterlockingAreaPointParameterDoesNotExist(owner, SearchArea, SearchPoint));
                    }

                    continue;
                }

                if (ID.IdentifierString == "_037")
                {
                    // This rule applies only inside an output's expression; for any other object
                    // the identifier falls through to the later checks.
                    BRARINIA.ZENRELIA.Data.Units.Output O = ob as BRARINIA.ZENRELIA.Data.Units.Output;
                    if (O != null)
                    {
                        int aafOutputLineNumber = int.Parse(ID.Parameters[0]);
                        // AAF line numbers outside the MinAAFZone to MaxAAFZone range are not
                        // reported as errors; they only produce a trace message.
                        if (aafOutputLineNumber >= Doc.Constants.MinAAFZone && aafOutputLineNumber <= Doc.Constants.MaxAAFZone)
                        {
                            BRARINIA.ZENRELIA.Data.Units.LoopUnit AAFLoopUnit = O.ParentLoopUnit;
                            // UsedAAFZones is written only while the flag is still false, so once
                            // one output on a sounder or siren loop unit marks a zone as used,
                            // later outputs cannot clear it again.
                            if (UsedAAFZones[aafOutputLineNumber] == false)
                            {
                                UsedAAFZones[aafOutputLineNumber] = AAFLoopUnit != null && AAFLoopUnit.IsSounderOrSirenType;
                            }
                            // The AAF zone must also be defined on the output's own control unit;
                            // another panel's definition does not count.
                            if (O.ParentControlUnit.FindAAFZone((uint)aafOutputLineNumber) == null)
                            {
                                L.Add(new Standard.AAFZoneUsedButNotDefined(owner, aafOutputLineNumber));
                            }
                        }
                        else
                        {
                            System.Diagnostics.Trace.WriteLine("Check AAFZ, Index = " + aafOutputLineNumber.ToString());
                        }
                        continue;
                    }
                }

                BRARINIA.ZENRELIA.Data.Units.Output outputCheckForParentControlUnit = ob as BRARINIA.ZENRELIA.Data.Units.Output;
                // Only for outputs: this identifier needs at least one GFBP4583 on the output's
                // control unit, and without one a SystemError naming the identifier and the 4583
                // board is added.
                if (outputCheckForParentControlUnit != null && ID.IdentifierString == "_122")
                {
                    if (outputCheckForParentControlUnit.ParentControlUnit.GetNumberOfGFBP4583() == 0)
                    {
                        string connectedGFBP4583sDontExist = string.Format(Resources.ValidateKeyCabinetReleasedUsedWithout4583,ID.UIString, Resources.DefaultName4583);
                        L.Add(new Standard.ValidateResult(owner, Standards.None, ValidateResult.eResult.SystemError, connectedGFBP4583sDontExist));
                    }
                    continue;
                }

                // Any identifier not handled above, including ones from groups whose output-only
                // condition was not met, is passed to the alarm-source checks.
                ValidateAlarmSourceControlExpression(Doc, L, ob, owner, ID);
            }
        }
		#endregion
	}
}
