/*
 * Checks a configuration document against convention rules and appends each finding as a
 * ValidateResult to a list the caller passes in. All public checks are virtual, and most take the
 * document plus that list. Each walks the document's control units, loops, loop units, inputs,
 * outputs, alarm points or text records on its own. ValidateTexts(Doc, L) hands record checks to
 * the TextDataBase overload, and ValidateMaxDetectorsPerSCI recurses through repeaters via a
 * private helper. ValidateQuietAlarm overwrites every alarm point's Tag as scratch state, and
 * ValidateDuplicateZoneAddress compares only neighbours, so it needs AlarmPoints already sorted by
 * zone and address.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Compiling;


using BRARINIA.ZENRELIA.Types;


using BRARINIA.ZENRELIA.UnicodeCharacterTable;


using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Standard;
using XMLStoredObject = BRARINIA.ZENRELIA.XMLStoredObject;

namespace BRARINIA.ZENRELIA.Data
{
	/// <summary>
	/// Class handling convention checking during validation process.
	/// Will be overloaded by customer specific rules.
	/// </summary>
	public partial class Convention : EBLObject
	{ 
        /// <summary>
        /// Makes one system-wide count of certain input types, then runs per-control-unit type
        /// checks, then two whole-document passes: inputs of type 19 whose trigger activates an
        /// unused output, and inputs of type 33 that need a matching fan controller.
        /// </summary>
        public virtual void ValidateInputTypes(IDocument Doc, List<ValidateResult> L)
		{
            // Cleared after the first control unit, so the counting below runs during exactly one
            // pass over Doc.Inputs; with no control units, none of the counts or their limits are
            // checked.
            bool inputCountValidation = true;
            int nzSilenceSwitchCnt = 0;
            int ftqAlarmCount = 0;
            int externalTimeCnt = 0;
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                // Inputs are matched to the control unit by Id, so each control unit rescans the
                // whole input collection.
                List<Input> cunits = new List<Input>();
                foreach (Input i in Doc.Inputs)
                {
                    if (i.ParentControlUnit.Id == cu.Id)
                        cunits.Add(i);

                    if (inputCountValidation)
                    {
                        // Type 20 inputs are counted, and each one also gets its own result from
                        // ValidateNZSilenceSwitchUsed, whatever the limit.
                        if (i.Type.Id == 20)
                        {
                            nzSilenceSwitchCnt++;
                            ValidateNZSilenceSwitchUsed(L, i);
                        }
                        else if (i.Type.Id == 6)
                        {
                            externalTimeCnt++;
                        }
                        else if (i.Type.Id == 35)
                        {
                            ftqAlarmCount++;
                            // Comparing with exactly 2 reports the excess once, however many type
                            // 35 inputs follow; four such inputs give one result.
                            if (ftqAlarmCount == 2)
                                L.Add(new ValidateResult(null, Standards.None, Standard.ValidateResult.eResult.SystemError, Resources.ValidateTooManyFSEAlarmInputs));
                        }
                    }
                }
                if (inputCountValidation)
                {
                    // Limits are compared after the full scan; with a limit of 2 and three counted
                    // switches, one TooManyNZSilenceSwitches result carries 3 and 2.
                    if (nzSilenceSwitchCnt > Doc.Constants.MaxNumberOfNZSilenceSwitchInSystem)
                        L.Add(new TooManyNZSilenceSwitches((uint)nzSilenceSwitchCnt, Doc.Constants.MaxNumberOfNZSilenceSwitchInSystem));
                    if (externalTimeCnt > Doc.Constants.MaxNumberOfExternalTimeChannels)
                        L.Add(new ValidateResult(null, Standards.None, Standard.ValidateResult.eResult.SystemError, string.Format(Resources.ValidateTooManyExternalTimeChannelsInSystem, externalTimeCnt, Doc.Constants.MaxNumberOfExternalTimeChannels)));
                    inputCountValidation = false;
                }
                // Receives only the inputs whose parent control unit has the same Id as cu, as an
                // array copy of the list built above.
                ValidateInputTypesOfControlUnit(Doc, cu, cunits.ToArray(), L);
            }
            foreach (Input i in Doc.Inputs)
            {
                if (i.Type.Id == 19)
                {
                    TriggerActivateOutput tao = i.Trigger as TriggerActivateOutput;
                    if (tao != null)
                    {
                        // The null-conditional makes a null SelectedOutput compare as null rather
                        // than false, so only an existing output with IsUsed false is reported;
                        // the result points at the output and names both it and the input.
                        if (tao.SelectedOutput?.IsUsed == false)
                        {
                            L.Add(new ValidateResult(tao.SelectedOutput, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ControlExpressionIsEmptyAndOutputIsControlledByInput, tao.SelectedOutput.HierarchicalIdName, i.HierarchicalIdName)));
                        }
                    }
                }
            }

            foreach (Input i in Doc.Inputs)
            {
                if (i.Type.Id == 33)
                {
                    // Without a trigger there is no Tag to match against, so the input is reported
                    // and the search is skipped.
                    if (i.Trigger == null)
                    {
                        L.Add(new ValidateResult(i, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ValidateMissingFanControlOnMIOForFanControl, i.HierarchicalName)));
                        continue;
                    }

                    bool found = false;
                    foreach (ControlUnit cu in Doc.ControlUnits)
                    {
                        foreach (Loop loop in cu.Loops)
                        {
                            foreach (LoopUnit lu in loop.AllLoopUnits)
                            {
                                IFanController fc = lu as IFanController;
                                // A match needs the controller's FanControl to equal the trigger's
                                // Tag under == and the loop unit to sit under the same control
                                // unit as the input; a matching fan control on another control
                                // unit still fails.
                                if (fc != null && fc.FanControl != null && fc.FanControl == i.Trigger.Tag && lu.ParentControlUnit == i.ParentControlUnit)
                                {
                                    // The search keeps going after a match, and found only ever
                                    // changes from false to true.
                                    found = true;
                                }
                            }
                        }
                    }
                    if (!found)
                    {
                        L.Add(new ValidateResult(i, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ValidateAssignedFanControlNoUsingMIOWithinSameControlUnit, i.HierarchicalName)));
                    }
                }
            }
        }

		/// <summary>
        /// NZ silence switch cannot be an input to a control unit.
		/// </summary>
		public virtual void ValidateNZSilenceSwitchUsed(List<ValidateResult> L, Input I)
		{
			// The type check makes this a no-op for any other input type; the result is attached
			// to the owner returned by InputOwner, not to the input itself.
			if (I.Type.Id == 20) L.Add(new NZSilenceSwitcheIsUsed(this.InputOwner(I)));
		}

        /// <summary>
        /// Finds duplicate zone/address pairs by sorting copies and comparing neighbours, which
        /// relies on ZoneAddress ordering and Equals agreeing; then checks each record's text
        /// length against MaxAlarmTextLength.
        /// </summary>
        public virtual void ValidateTexts(IDocument Doc, TextDataBase TextDB, List<ValidateResult> L)
        {
            // check duplicates
            if (TextDB.Records.Count > 1)
            {
                // sort the records
                List<ZoneAddress> ss = new List<ZoneAddress>();
                for (int i = 0; i < TextDB.Records.Count; i++)
                {
                    ss.Add(new ZoneAddress(TextDB.Records[i].Zone, TextDB.Records[i].Address));
                }
                // After sorting, equal pairs are adjacent, so one pass is enough; three records
                // with the same pair give two results, one per adjacent equal pair.
                ss.Sort();
                // using the sorted records find the duplicates
                for (int i = 1; i < TextDB.Records.Count; i++)
                    if (ss[i].Equals(ss[i - 1]))
                    {
                        L.Add(new DuplicateZoneAddressText(null, ss[i]));
                        // break adding error to the list, do not break the loop
                    }
            }
            //check string length
            for (int i = 0; i < TextDB.Records.Count; i++)
            {
                TextRecord tr = TextDB.Records[i];
                // Length is measured in string characters.
                if (tr.Text.Length > Doc.Constants.MaxAlarmTextLength)
                    L.Add(new ValidateResult(null, Standards.None, Standard.ValidateResult.eResult.SystemError, string.Format(Resources.ValidateAlarmTextTooLong, new ZoneAddress(tr.Zone, tr.Address == 0xffff ? 0 : tr.Address))));
            }
        }


        /// <summary>
        /// check for duplicates and max length of text records
        /// </summary>
        /// <param name="Doc">The doc.</param>
        /// <param name="L">The l.</param>
        public virtual void ValidateTexts(IDocument Doc, List<ValidateResult> L)
        {
            // The converter serves only the free-text check in the non-System128 branch; EBLOne
            // and Obvavex4100 documents use the display unit rules, and all other types use the
            // EBL512G3 rules.
            StringConverter sc;

            if (Doc.DocumentType == eDocumentType.EBLOne || Doc.DocumentType == eDocumentType.Obvavex4100)
                sc = new DisplayUnitStringConverter("");
            else
                sc = new EBL512G3StringConverter("");

            // Record checks on Doc.Texts run first, for every document type.
            this.ValidateTexts(Doc, Doc.Texts, L);

            // System128 documents use the document's own StrConverter and attach results to no
            // object, while other types attach them to the alarm point's TreeViewParent.
            if (Doc.DocumentType == eDocumentType.System128)
            {
                foreach (AlarmPoint alarmPoint in Doc.AlarmPoints)
                {
                    if (Doc.StrConverter.ValidString(alarmPoint.FreeText) == false)
                    {
                        L.Add(new ValidateResult(null, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ValidateTextXContainsIllegalCharacters, alarmPoint.FreeText)));
                    }
                }
            }
            else
            {
                foreach (AlarmPoint alarmPoint in Doc.AlarmPoints)
                {
                    if (sc.ValidString(alarmPoint.FreeText) == false)
                    {
                        L.Add(new ValidateResult(alarmPoint.TreeViewParent, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ValidateTextXContainsIllegalCharacters, alarmPoint.FreeText)));
                    }
                }
            }
        }

        /// <summary>
        /// Validates the wireless.
        /// </summary>
        /// <param name="Doc">The doc.</param>
        /// <param name="Result">The result.</param>
        public virtual void ValidateWireless(IDocument Doc, List<ValidateResult> Result)
        {
            // Scans each loop's units in order as groups: a base station starts a group, the
            // wireless units right after it belong to it, and the group closes at the next base
            // station, at any other unit, or at the end of the loop.
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop loop in cu.Loops)
                {
                    LoopUnit pBaseStation = null;
                    int pCount = 0;
                    foreach (LoopUnit lu in loop.AllLoopUnits)
                    {
                        LoopUnit luu = lu as AddressableBaseStationForWirelessUnits4610;
                        if (luu != null)
                        {
                            // Checked before the new station replaces the old one, so the previous
                            // group's size is judged; more than 16 members fails, for example 17
                            // wireless units after one station.
                            if (pCount > 16)
                                Result.Add(new TooManyWirelessSmokeDetectorsAreAssociatedToBaseStationX(pBaseStation));
                            pBaseStation = luu;
                            pCount = 0;
                        }
                        else if (lu is WirelessPhotoelectricSmokeDetector4601 || lu is WirelessMCP4614 || lu is WirelessAlarmAcknowledgeFacilityControl)
                        {
                            if (pBaseStation != null)
                            {
                                pCount++;
                                // Members must carry consecutive Ids after their station: with a
                                // station Id of 40, the first member must be 41 and the third 43;
                                // a gap flags that unit and each later one whose Id no longer
                                // lines up.
                                if (lu.Id != pBaseStation.Id + pCount)
                                    Result.Add(new WirelessSmokeDetectorsNotInConsecutiveOrder(lu));
                            }
                            else
                                Result.Add(new MissingWirelessBaseStation(lu));
                        }
                        else
                        {
                            if (pBaseStation != null)
                            {
                                if (pCount > 16)
                                    Result.Add(new TooManyWirelessSmokeDetectorsAreAssociatedToBaseStationX(pBaseStation));
                                // Once the group is closed, any wireless units that follow are
                                // reported as missing a station until another station appears.
                                pBaseStation = null;
                            }
                        }
                    }
                    // The loop's last group has no following unit to close it, so its size is
                    // checked here.
                    if (pBaseStation != null)
                    {
                        if (pCount > 16)
                            Result.Add(new TooManyWirelessSmokeDetectorsAreAssociatedToBaseStationX(pBaseStation));
                        pBaseStation = null;
                    }
                }
            }
        }

        /// <summary>
        /// Validates the max detectors per SCI.
        /// </summary>
        /// <param name="Doc">The doc.</param>
        /// <param name="LL">The LL.</param>
        public virtual void ValidateMaxDetectorsPerSCI(IDocument Doc, List<ValidateResult> LL)
        {
            // Only each loop's top-level LoopUnits are passed in; units behind repeaters are
            // reached by the helper's recursion.
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop loop in cu.Loops)
                {
                    ValidateMaxDetectorsPerSCIOneLoop(LL, loop, loop.LoopUnits);
                }
            }
        }

        /// <summary>
        /// Counts the short-circuit isolators in one unit collection and reports its owner, a loop
        /// or a repeater, when the collection holds more units than those isolators allow.
        /// </summary>
        private static void ValidateMaxDetectorsPerSCIOneLoop(List<ValidateResult> LL, EBLObject loop, LoopUnitCollection coll)
        {
            int sciCount = 0;

            foreach (LoopUnit lu in coll)
            {
                Repeater4585 r = lu as Repeater4585;
                if (r != null)
                {
                    // A repeater's own units are checked as a separate segment, with the repeater
                    // as the reported object; the repeater itself still counts toward this
                    // collection's size.
                    ValidateMaxDetectorsPerSCIOneLoop(LL, r, r.LoopUnits);
                }

                if (lu is IShortCircuitIsolator)
                    sciCount++;
            }
            // Each isolator allows 32 more units beyond the first 32: with 2 isolators up to 96
            // units pass and 97 fail, and with none, 33 units fail. The count includes the
            // isolators and repeaters themselves.
            if (((sciCount + 1) * 32) < coll.Count)
            {
                LL.Add(new TooFewSCI(loop, Standards.EN54_2, 32));
            }
        }

        /// <summary>
        /// Validates the quiet alarm.
        /// </summary>
        /// <param name="Doc">The doc.</param>
        /// <param name="L">The l.</param>
        public virtual void ValidateQuietAlarm(IDocument Doc, List<ValidateResult> L)
        {
            // Tag becomes a scratch marker with Id 0, which later steps set to 1 when a
            // fan-control expression refers to the point. Any earlier Tag is overwritten, and the
            // cast at the end depends on this reset having run.
            foreach (AlarmPoint alarmPoint in Doc.AlarmPoints)
            {
                alarmPoint.Tag = new EBLObject("", 0, null); ;
            }

            foreach (Output output in Doc.Outputs)
            {
                // Only outputs with an entry in _OutputsWithCheckedSyntax are scanned; all other
                // outputs add no references.
                if (_OutputsWithCheckedSyntax.ContainsKey(output))
                {
                    List<Identifier> list = _OutputsWithCheckedSyntax[output];
                    for (int i = 0; i < list.Count; i++)
                    {
                        Identifier id = list[i];
                        if (id != null)
                        {
                            // This identifier carries a zone in Parameters[0] and an address in
                            // Parameters[1]; uint.Parse throws if either is not an unsigned
                            // number.
                            if (id.IdentifierString == "_039")
                            {
                                ZoneAddress za = new ZoneAddress(uint.Parse(id.Parameters[0]), uint.Parse(id.Parameters[1]));
                                if (output.Parent is MIO3361ForFanControl == false)
                                {
                                    EBLObject o = output;
                                    // Results point at the output when it sits directly on a
                                    // control unit or IO matrix board, and at its parent unit
                                    // otherwise.
                                    if (!(output.Parent is ControlUnit) && !(output.Parent is IOMatrixBoard))
                                        o = output.Parent;
                                    L.Add(new QuietAlarmPointNotOnFanControl(o, za));
                                }
                                else
                                {
                                    // A reference to a point that does not exist is ignored here.
                                    AlarmPoint ap = Doc.FindAlarmPoint(za.Zone, za.Address);
                                    if (ap != null)
                                    {
                                        ((EBLObject)ap.Tag).Id = 1;
                                    }
                                }
                            }
                            else if (id.IdentifierString == "_038")
                            {
                                // This identifier names a whole zone, so only Parameters[0] is
                                // read and every alarm point in that zone is marked.
                                ZoneAddress za = new ZoneAddress(uint.Parse(id.Parameters[0]), 0);
                                if (output.Parent is MIO3361ForFanControl == false)
                                {
                                    EBLObject o = output;
                                    if (!(output.Parent is ControlUnit) && !(output.Parent is IOMatrixBoard))
                                        o = output.Parent;
                                    L.Add(new QuietAlarmZoneNotOnFanControl(o, za));
                                }
                                else
                                {
                                    foreach (AlarmPoint a in Doc.AlarmPoints)
                                    {
                                        if (a.Zone == za.Zone)
                                        {
                                            ((EBLObject)a.Tag).Id = 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            foreach (AlarmPoint a in Doc.AlarmPoints)
            {
                EBLObject tag = (EBLObject)a.Tag;
                // Every quiet-alarm point that no fan-control output's expression refers to is
                // reported, against its parent, or against its grandparent when the parent is an
                // Input.
                if (a.QuietAlarm && tag.Id == 0)
                {
                    EBLObject o = a.Parent;
                    if (o is Input)
                        o = o.Parent;
                    L.Add(new QuietAlarmPointNotUsedInControlExpression(o, a));
                }
            }
        }

        /// <summary>
        /// Validate the MIO3361.
        /// </summary>
        /// <param name="Doc">The document.</param>
        /// <param name="Result">The result.</param>
        public virtual void ValidateMIOForFanControl(IDocument Doc, List<ValidateResult> Result)
        {
            // Collects only controllers that have a fan control assigned, so the existence check
            // after the scan skips those already reported as missing.
            List<IFanController> mio3361 = new List<IFanController>();
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (var loop in cu.Loops)
                {
                    foreach (var lu in ((Loop)loop).AllLoopUnits)
                    {
                        IFanController fc = lu as IFanController;
                        if (fc != null)
                        {
                            if (fc.FanControl == null)
                            {
                                Result.Add(new MissingFanControlOnMIOForFanControl((EBLObject)fc));
                            }
                            else
                            {
                                mio3361.Add(fc);
                            }
                            // Outputs[0] is indexed on every controller; an expression of only
                            // whitespace counts as empty and gives a warning.
                            if (fc.Outputs[0].ControlExpression.Trim() == string.Empty)
                            {
                                Result.Add(new ValidateResult(fc.Outputs[0], Standards.None, Standard.ValidateResult.eResult.Warning, Resources.ValidateControlExpressionIsEmpty));
                            }
                            // The second output is checked only in enhanced mode, so Outputs[1] is
                            // indexed only then.
                            if (fc.EnhancedFanControl && fc.Outputs[1].ControlExpression.Trim() == string.Empty)
                            {
                                Result.Add(new ValidateResult(fc.Outputs[1], Standards.None, Standard.ValidateResult.eResult.Warning, Resources.ValidateControlExpressionIsEmpty));
                            }
                        }
                    }
                }
            }
            foreach (IFanController fc in mio3361)
            {
                // Runs after the whole scan, so each controller with an assigned fan control gets
                // at most one existence result.
                if (!Doc.FanControlExist(fc.FanControl))
                {
                    Result.Add(new IOMatrixFanControlDoesNotExistForMIOForFanControl((EBLObject)fc));
                }
            }
        }
        /// <summary>
        /// Validate the fan control.
        /// Check that each fan control is assigned to a fan controller on a loop.
        /// </summary>
        /// <param name="Doc">The document.</param>
        /// <param name="Result">The result.</param>
        public virtual void ValidateFanControl(IDocument Doc, List<ValidateResult> Result)
        {
            // The inverse of ValidateMIOForFanControl: each fan control in the document must be
            // referenced by at least one loop controller, matched by SystemGlobalFanControlId
            // rather than by object.
            foreach (FanControl fancontrol in Doc.FanControls)
            {
                bool found = false;
                foreach (ControlUnit cu in Doc.ControlUnits)
                {
                    foreach (var loop in cu.Loops)
                    {
                        foreach (var lu in ((Loop)loop).AllLoopUnits)
                        {
                            IFanController fc = lu as IFanController;
                            if (fc != null && fc.FanControl != null && fc.FanControl.SystemGlobalFanControlId == fancontrol.SystemGlobalFanControlId)
                            {
                                found = true;
                            }
                        }
                    }
                }
                if (!found)
                {
                    // A fan control under a DU5054SubPanel is reported against the panel, so the
                    // result points at the containing unit.
                    if (fancontrol.Parent is DU5054SubPanel)
                    {
                        Result.Add(new MissingMIOForFanControlForFanControl((DU5054SubPanel)fancontrol.Parent));
                    }
                    else
                    {
                        Result.Add(new MissingMIOForFanControlForFanControl(fancontrol));
                    }
                }
            }
        }

        /// <summary>
        /// Checks if the AlarmPoints set as first AAF zone address have valid addresses and all alarmpoints belong to this AAFC and ...
        /// </summary>
        /// <param name="Doc">The Doc.</param>
        /// <param name="Result">The Result.</param>
        public virtual void ValidateAAFZoneAdresses(IDocument Doc, List<ValidateResult> Result)
        {
            // Maps each claimed ZoneAddress to the first controller that claimed it, so a later
            // claim is reported together with that first claimant; lookups rely on ZoneAddress
            // equality and hashing.
            Hashtable h = new Hashtable();
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (var loop in cu.Loops)
                {
                    foreach (var lu in ((Loop)loop).AllLoopUnits)
                    {
                        IAlarmAcknowledgeFacilityControl aa = lu as IAlarmAcknowledgeFacilityControl;
                        if (aa != null)
                        {
                            foreach (ZoneAddress ZA in aa.ZoneAddresses)
                            {
                                ZoneAddress za = ZA;
                                // Entries with zone 0 are skipped entirely: they are neither
                                // registered nor checked.
                                if (za.Zone != 0)
                                {
                                    // A controller that lists the same pair twice is also
                                    // reported, against itself.
                                    if (h[za] != null)
                                    {
                                        Result.Add(new AAFZoneAddressesDouble(aa, za, h[za] as IAlarmAcknowledgeFacilityControl));
                                    }
                                    else
                                    {
                                        h.Add(za, aa);
                                    }

                                    // An address of 100 is checked only for its zone existing, as
                                    // a warning; any other address must resolve to an alarm point.
                                    if (za.Address == 100)
                                    {
                                        if (!Doc.ZoneExist(za.Zone))
                                        {
                                            Result.Add(new ValidateResult((EBLObject)aa, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAAFAlarmZoneDoesNotExist, aa.HierarchicalName, za.Zone)));
                                        }
                                    }
                                    else
                                    {

                                        AlarmPoint ap = Doc.FindAlarmPoint(za.Zone, za.Address);
                                        if (ap == null)
                                        {
                                            Result.Add(new AAFZoneAddressDoesNotExist(aa, za));
                                        }
                                        else
                                        {
                                            if (ap.ParentControlUnit != aa.ParentControlUnit)
                                            {
                                                Result.Add(new AAFZoneAddressNotOnSameControlUnitAsAAFC(aa, za));
                                            }

                                            // The point fails if it is dependent, or if either of
                                            // its time channels is anything other than
                                            // Doc.AlwaysOff.
                                            if (ap.Dependent || ap.TwoUnitDependentTimeChannel != Doc.AlwaysOff || ap.AlertAnnunciationTimeChannel != Doc.AlwaysOff)
                                            {
                                                Result.Add(new AAFZoneAddressTwoUnitDependentOrAlertAnnunciated(aa, ap));
                                            }
                                            bool ok = false;
                                            // AMD4400 and AMD4400i points are accepted but get a
                                            // warning; the OPT models and the wireless 4601
                                            // detector are accepted with no result.
                                            if (ap.Parent is AMD4400 || ap.Parent is AMD4400i)
                                            {
                                                ok = true;
                                                Result.Add(new ValidateResult(ap.Parent, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAAFZoneAddressNotConventionalHeatOrOneAddressMultiDetector, ap, ap.Parent.HierarchicalName)));
                                            }
                                            if (ap.Parent is OPT4301 || ap.Parent is OPT4401 || ap.Parent is OPT4401i || ap.Parent is WirelessPhotoelectricSmokeDetector4601) ok = true;
                                            if (ok == false)
                                            {
                                                AMD4300 m4300 = ap.Parent as AMD4300;
                                                if (m4300 != null)
                                                {
                                                    // An AMD4300 passes only when Functionality is 0 and
                                                    // the referenced point is its smoke alarm point; any
                                                    // other parent type fails.
                                                    if (m4300.Functionality == 0 && ap == m4300.SmokeAlarmPoint) ok = true;
                                                }
                                            }

                                            if (ok == false)
                                            {
                                                Result.Add(new AAFZoneAddressIsNotSmokeDetector(aa, ap));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks that the user does not enter double assingment.
        /// !!!The collection is sorted by the above methodes!!!
        /// </summary>
        /// <param name="Doc">The document.</param>
        /// <param name="Result">The result.</param>
        public virtual void ValidateDuplicateZoneAddress(IDocument Doc, List<ValidateResult> Result)
        {
            // Only neighbouring entries are compared, so a duplicate is found only if AlarmPoints
            // is already ordered by zone and address; with fewer than two points the loop does
            // nothing.
            for (int i = 1; i < Doc.AlarmPoints.Length; i++)
            {
                AlarmPoint ap1 = Doc.AlarmPoints[i - 1];
                AlarmPoint ap2 = Doc.AlarmPoints[i];
                if (ap1.Zone == ap2.Zone && ap1.Address == ap2.Address)
                {
                    // Returns at the first duplicate, adding one result with no details however
                    // many duplicates exist.
                    Result.Add(new DuplicateZoneAddress());
                    return;
                }
            }
        }

        /// <summary>
        /// Pre assignments in input/ouput matrix must in same control unit.
        /// </summary>
        /// <param name="Doc">The document.</param>
        /// <param name="Result">The result.</param>
        public virtual void ValidatePrewarning(IDocument Doc, List<ValidateResult> Result)
        {
            // Each pre-alarm point must match a real alarm point with the same zone and address on
            // the same control unit.
            foreach (AlarmPoint ap in Doc.PreAlarmPoints)
            {
                Input i = ap.Parent as Input;
                // The owning input is the point's parent or, failing that, its grandparent.
                if (i == null) i = ap.Parent.Parent as Input;
                EBLObject o = InputOwner(i);
                AlarmPoint bp = Doc.FindAlarmPoint(ap.Zone, ap.Address);
                if (bp == null)
                {
                    Result.Add(new IllegalPrewarningInput(o, i, ap.Zone, ap.Address));
                    // Without a matching alarm point the remaining checks have nothing to compare
                    // against, so they are skipped.
                    continue;
                }
                if (ap.ParentControlUnit != bp.ParentControlUnit)
                {
                    Result.Add(new PrewarningAndAlarmPointNotOnSameControlUnit(o, i, ap.Zone, ap.Address));
                }

                if (bp.Parent is LoopUnit)
                {
                    LoopUnit l = (LoopUnit)bp.Parent;
                    // Smoke and heat detector units give this result, attached to the pre-alarm
                    // point's parent.
                    if (l.IsSmokeDetectorType || l.IsHeatDetectorType)
                    {
                        {
                            Result.Add(new PrewarningImplicitlyDefined(ap.Parent, bp, l));
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Used interlocking inputs and outputs shall be enabled.
        /// </summary>
        /// <param name="Doc">The document.</param>
        /// <param name="Result">The result.</param>
        public virtual void ValidateInterlockingInputsOutputs(IDocument Doc, List<ValidateResult> Result)
        {
            // Values start as false for every input of type 10 and every output of Type 6, and
            // switch to true once some interlocking combination selects them.
            Hashtable inp = new Hashtable();
            Hashtable outp = new Hashtable();
            foreach (Input i in Doc.Inputs)
            {
                if (i.Type.Id == 10)
                {
                    inp.Add(i, false);
                }
            }
            foreach (Output o in Doc.Outputs)
            {
                if (o.Type == 6)
                {
                    outp.Add(o, false);
                }
            }
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (InterlockingCombination ic in cu.InterlockingCombinations)
                {
                    // Checked before the both-missing test; a null SelectedOutput compares as
                    // null, so only a present but unused output gives this error.
                    if (ic.SelectedOutput?.IsUsed == false)
                        Result.Add(new ValidateResult(ic, Standards.None, Standard.ValidateResult.eResult.SystemError, Resources.ValidateControlExpressionIsEmpty));

                    if (ic.SelectedInput == null && ic.SelectedOutput == null)
                    {
                        Result.Add(new MissingInputAndOutputInInterlockingCombination(ic));
                        continue;
                    }
                    if (ic.SelectedInput != null)
                    {
                        // Assigning through the indexer adds the key if it is absent, so a
                        // selected input of another type is stored as true and never reported.
                        inp[ic.SelectedInput] = true;
                    }
                    if (ic.SelectedOutput != null)
                    {
                        outp[ic.SelectedOutput] = true;
                    }
                }
            }
            foreach (Input i in Doc.Inputs)
            {
                // The Hashtable returns null for inputs never added, so only type 10 inputs that
                // no combination selected are reported.
                if (inp[i] != null && (bool)inp[i] == false)
                {
                    Result.Add(new InterlockingInputNotUsed(i));
                }
            }
            foreach (Output o in Doc.Outputs)
            {
                if (outp[o] != null && (bool)outp[o] == false)
                {
                    Result.Add(new InterlockingOutputNotUsed(o));
                }
            }
        }
        /// <summary>
        /// Validate the national holidays.
        /// </summary>
        /// <param name="Doc">The document.</param>
        /// <param name="Result">The result.</param>
        public virtual void ValidateNationalHolidays(IDocument Doc, List<ValidateResult> Result)
        {
            // Each holiday that GetUpToDateList returns for the document's maximum count and
            // today's date yields one NationalHolidayWillBeDownloaded result, so the results
            // depend on the day the check runs.
            var holidaysToDownload = Doc.GetUpToDateList(Doc.Constants.MaxNumberOfNationalHolidays, DateTime.Today);
            foreach (NationalHoliday nh in holidaysToDownload)
            {
                Result.Add(new NationalHolidayWillBeDownloaded(nh));
            }
        }

        private bool OkByNormallyHighOnLoopUnit(Output o)
        {
            // True when the output is activated or its signal period is steady.
            return o.Activation || o.SignalPeriod.IsSteady;
        }
    }
}
