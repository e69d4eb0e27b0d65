/*
 * Norwegian rules: a day-first date pattern and a stricter check of the zone addresses held by
 * alarm acknowledge facility controllers. Every loop unit of every loop is scanned. For units
 * implementing IAlarmAcknowledgeFacilityControl, each non-zero zone address is checked for
 * duplicates across the whole document, for existence and for being on the same control unit. It
 * is also checked for not being dependent or alert annunciated, and for pointing at a smoke
 * detector. Address 100 stands for a whole zone and only needs the zone to exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Standard;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public class NorwegianConvention : Convention
    {
        public NorwegianConvention()
        {
        }

        public NorwegianConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }

        public override string DatePattern
        {
            get { return "dd-MM-yyyy"; }
        }

        public override void ValidateAAFZoneAdresses(IDocument Doc, List<ValidateResult> Result)
        {
            // Maps each zone address seen so far to the first controller that used it, so a repeat
            // is reported against that first controller; keys match by whatever equality
            // ZoneAddress defines.
            Hashtable t = new Hashtable();
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop loop in cu.Loops)
                {
                    foreach (LoopUnit lu in loop.AllLoopUnits)
                    {
                        IAlarmAcknowledgeFacilityControl aafc = lu as IAlarmAcknowledgeFacilityControl;
                        if (aafc != null)
                        {
                            foreach (ZoneAddress a in aafc.ZoneAddresses)
                            {
                                // Zone 0 entries are skipped entirely, with no duplicate or
                                // existence check.
                                if (a.Zone != 0)
                                {
                                    // The duplicate check runs before the address checks, so a
                                    // repeated address can also receive the existence and smoke
                                    // detector results below.
                                    if (t[a] != null)
                                        Result.Add(new AAFZoneAddressesDouble(aafc, a, t[a] as IAlarmAcknowledgeFacilityControl));
                                    else
                                        t.Add(a, aafc);
                                    if (a.Address == 100)
                                    {
                                        // Only zone
                                        if (!Doc.ZoneExist(a.Zone))
                                            Result.Add(new ValidateResult((EBLObject)aafc,
                                                                          Standards.None,
                                                                          ValidateResult.eResult.Warning,
                                                                          String.Format(Resources.ValidateAAFAlarmZoneDoesNotExist,
                                                                                        aafc.HierarchicalName,
                                                                                        a.Zone)));
                                    }
                                    else
                                    {
                                        AlarmPoint ap = Doc.FindAlarmPoint(a.Zone, a.Address);
                                        if (ap == null)
                                            Result.Add(new AAFZoneAddressDoesNotExist(aafc, a));
                                        else
                                        {
                                            // An alarm point may fail several of these checks, and
                                            // each failure adds its own result.
                                            if (ap.ParentControlUnit != aafc.ParentControlUnit)
                                                Result.Add(new AAFZoneAddressNotOnSameControlUnitAsAAFC(aafc, a));
                                            // Any channel other than the document's AlwaysOff
                                            // counts as in use.
                                            if (ap.Dependent || ap.TwoUnitDependentTimeChannel != Doc.AlwaysOff ||
                                                ap.AlertAnnunciationTimeChannel != Doc.AlwaysOff)
                                                Result.Add(
                                                    new AAFZoneAddressTwoUnitDependentOrAlertAnnunciated(aafc, ap));
                                            bool IsSmokeDetector = false;
                                            // Smoke detection is judged by the type of the parent
                                            // loop unit; an alarm point on any of these six types
                                            // passes at once.
                                            if (ap.Parent is AMD4400 || ap.Parent is AMD4400i ||
                                                ap.Parent is OPT4301 || ap.Parent is OPT4401 ||
                                                ap.Parent is OPT4401i || ap.Parent is WirelessPhotoelectricSmokeDetector4601)
                                            {
                                                IsSmokeDetector = true;
                                            }
                                            if (!IsSmokeDetector)
                                            {
                                                AMD4300 amd4300 = ap.Parent as AMD4300;
                                                if (amd4300 != null)
                                                {
                                                    // An AMD4300 counts only when its Functionality is 0
                                                    // and the address resolves to its SmokeAlarmPoint;
                                                    // its other alarm points still get
                                                    // AAFZoneAddressIsNotSmokeDetector.
                                                    if (amd4300.Functionality == 0 && ap == amd4300.SmokeAlarmPoint)
                                                        IsSmokeDetector = true;
                                                }
                                            }
                                            if (!IsSmokeDetector)
                                            {
                                                Result.Add(
                                                    new AAFZoneAddressIsNotSmokeDetector(aafc, ap));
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
    }
}
