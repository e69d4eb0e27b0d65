/*
 * TELNETRA rules on the base Convention, which SwitzerlandConvention extends further. Input type
 * lists come from the German lists on Application.Instance, both default battery times are 30, and
 * the loop unit capacity list depends on the control unit type, with CU_HMI4K fixed at 128.
 * Validation adds warnings for house alarm points, for zones that mix manual call points with
 * detectors, and for internal time channels used for alert annunciation. It also flags an
 * acknowledgement time above the virtual maximum. The class also builds the context menu of
 * control expression identifiers from the parser's identifier list.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Data.Standard;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Compiling;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
    public class TELNETRAConvention : Convention
    {
        public TELNETRAConvention()
        {
        }

        public TELNETRAConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }

        public override InputType[] GetInputTypes()
        {
            return Application.Instance.GermanInputTypes;
        }

        public override InputType[] GetZoneLineInputTypes()
        {
            return Application.Instance.GermanZoneLineInputTypes;
        }

        public override InputType[] GetInputTypesEBLOne()
        {
            return Application.Instance.GermanInputTypesEBLOne;
        }

        public override InputType[] GetZoneLineInputTypesEBLOne()
        {
            return Application.Instance.GermanZoneLineInputTypesEBLOne;
        }

        public override float GetDefaultBatteryTimeNormal()
        {
            return 30;
        }

        public override float GetDefaultBatteryTimeAlarm()
        {
            return 30;
        }

        // Should return a white list of all allowed configured number of loopunits
        // To avoid code redundancy in all forms using this list.
        /*
         64     / 0
         128    / 1
         256    / 2
         512    / 3
         */
        public override object[] GetComboBoxConfiguredNumberOfLoopUnitsItems(eControlUnitType cuType)
        {
           // CU_HMI4K gets a single 128 entry at index 0, outside the table above; other types use
           // the four listed sizes.
           if (cuType == eControlUnitType.CU_HMI4K)
               return new[]{"128"};
           else
               return new[] { "64", "128", "256", "512" };
        }

        public override int NumberOfProgrammedLoopUnitsToComboBoxIndex(eControlUnitType cuType, int N)
        {
            // For CU_HMI4K the index is 0 whatever N is; for other types, unlisted counts fall to
            // index 3, so 1020 becomes 3 and converts back to 512.
            if (cuType == eControlUnitType.CU_HMI4K) return 0;
            else if (N == 64) return 0;
            else if (N == 128) return 1;
            else if (N == 256) return 2;
            else return 3;
        }

        public override int ComboBoxIndexToNumberOfProgrammedLoopUnits(eControlUnitType cuType, int N)
        {
            // CU_HMI4K always yields 128; for other types, any index above 2 yields 512.
            if (cuType == eControlUnitType.CU_HMI4K) return 128;
            else if (N == 0) return 64;
            else if (N == 1) return 128;
            else if (N == 2) return 256;
            else return 512;
        }


        public override void ValidateHausAlarm(IDocument doc, List<ValidateResult> l)
        {
            foreach (AlarmPoint ap in doc.AlarmPoints)
            {
                // Only alarm points flagged HausAlarm are checked, and each may receive up to two
                // warnings.
                if (ap.HausAlarm)
                {
                    // A null channel and the document's AlwaysOff both mean no alert annunciation,
                    // so neither one warns.
                    if ((ap.AlertAnnunciationTimeChannel != null)
                        && (ap.AlertAnnunciationTimeChannel != doc.AlwaysOff))
                    {
                        l.Add(new ValidateResult(ap.Owner, Standards.None, ValidateResult.eResult.Warning,
                                                 string.Format(Resources.ValidateZoneAddressHausAlarmAndAlertAnnunciated,
                                                               ap.ToString())));
                    }
                    // Non-fire sources are skipped unless the owner is a manual call point loop
                    // unit; fire sources always reach the warning below, whatever the owner.
                    if (ap.AlarmSource != eAlarmSource.Fire)
                    {
                        var p = ap.Owner as LoopUnit;
                        if ((p == null) || !p.IsManualCallPointType)
                            continue;
                    }
                    {
                        // This block has no condition of its own, so it runs for every point the
                        // continue did not skip.
                        l.Add(new ValidateResult(ap.Owner, Standards.None, ValidateResult.eResult.Warning,
                                                 string.Format(Resources.ValidateMCPWithHausAlarm,
                                                               ap.ToString())));
                    }
                }
            }
        }

        public override void ValidateZones(IDocument Doc, List<ValidateResult> L)
        {
            // One flag per zone, indexed by zone minus 1, so each alarm point's zone must lie
            // between 1 and MaxZone.
            var bMCP = new bool[Constants.Instance.MaxZone];
            var bNonMCP = new bool[Constants.Instance.MaxZone];
            foreach (AlarmPoint ap in Doc.AlarmPoints)
            {
                // Alarm points without a parent loop unit mark neither array.
                if (ap.ParentLoopUnit != null)
                {
                    if (ap.ParentLoopUnit.IsManualCallPointType)
                        bMCP[ap.Zone - 1] = true;
                    if (ap.ParentLoopUnit.IsCODetectorType ||
                        ap.ParentLoopUnit.IsHeatDetectorType ||
                        ap.ParentLoopUnit.IsSmokeDetectorType)
                        bNonMCP[ap.Zone - 1] = true;
                }
            }
            for (uint i = 1; i <= Constants.Instance.MaxZone; i++)
            {
                // A zone warns once when it holds at least one manual call point and at least one
                // CO, heat or smoke detector; the result is tied to no object.
                if (bMCP[i - 1] && bNonMCP[i - 1])
                    L.Add(new ValidateResult(null, Standards.None, ValidateResult.eResult.Warning,
                                             string.Format(Resources.ValidateZoneXHasBothMCPsAndDetectors, i)));
            }
        }

        public override void ValidateInternalTimeChannels(IDocument Doc, System.Collections.Generic.List<ValidateResult> Result)
        {
            // The base checks run first, and then this adds the alert annunciation check to the
            // same list.
            base.ValidateInternalTimeChannels(Doc, Result);

            // Check for use of internal time channels in alert annunciation.s
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop loop in cu.Loops)
                {
                    foreach (LoopUnit lu in loop.LoopUnits)
                    {
                        AlarmPoint[] AlarmPoints = lu.GetAlarmPoints();
                        if (AlarmPoints != null)
                        {
                            foreach (AlarmPoint ap in AlarmPoints)
                            {
                                foreach (EBLObject itc in Doc.InternalTimeChannels)
                                {
                                    // The first internal time channel is exempt; an alarm point
                                    // whose alert annunciation channel equals any other entry adds
                                    // one result for its loop unit, so a unit with several such
                                    // points gets several results.
                                    if (ap.AlertAnnunciationTimeChannel != Doc.InternalTimeChannels[0] &&
                                        ap.AlertAnnunciationTimeChannel == itc)
                                        Result.Add(
                                            new InternalTimeChannelsUsedForAlertAnnunciation(lu));
                                }
                            }
                        }
                    }
                }
            }
        }

        public override void ValidateAlertAnnunciationAcknowledgeTime(IDocument Doc, List<ValidateResult> Result)
        {
            // The limit is read through the virtual property, so SwitzerlandConvention's override
            // of 180 applies here; values above it are reported as SystemError, not Warning.
            if (Doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime > MaxAlertAnnunciationAcknowledgementTime)
                Result.Add(new ValidateResult(Doc.FireAlarmSystem,
                                              Standards.None,
                                              ValidateResult.eResult.SystemError,
                                              string.Format(Resources.ValidateAlertAnnunciationAcknowledgeTime,
                                                            MaxAlertAnnunciationAcknowledgementTime)));
        }

        public override ContextMenuStrip GetControlExpressionMenu(System.EventHandler OnClick)
        {
            // The caller receives a new strip; four fixed submenus are added in the order Alarm,
            // Interlocking, Disablement, Other.
            ContextMenuStrip MenuStrip = new ContextMenuStrip();
            var MenuItemOperator = new ToolStripMenuItem(Resources.CONTROLEXPRESSION_MENU_TYPE_Alarm);

            var MenuItemDisablement = new ToolStripMenuItem(Resources.CONTROLEXPRESSION_MENU_TYPE_Disablement);
            var MenuItemOther = new ToolStripMenuItem(Resources.CONTROLEXPRESSION_MENU_TYPE_Other);
            var MenuItemInterlocking = new ToolStripMenuItem(Resources.CONTROLEXPRESSION_MENU_TYPE_Interlocking);


            MenuStrip.Items.Add(MenuItemOperator);
            MenuStrip.Items.Add(MenuItemInterlocking);
            MenuStrip.Items.Add(MenuItemDisablement);
            MenuStrip.Items.Add(MenuItemOther);

            // With no parser identifiers, the four submenus stay empty; operator identifiers never
            // get an item.
            if (Parser.Identifiers != null)
                foreach (Identifier i in Parser.Identifiers)
                {
                    if (i.IsOperator == false)
                    {
                        var MenuItem = new ToolStripMenuItem();

                        // Tag keeps the Identifier so the click handler can read which one was
                        // chosen; each click is forwarded to OnClick.
                        MenuItem.Tag = i;
                        MenuItem.Text = i.UIString;
                        MenuItem.Click += new System.EventHandler(OnClick.Invoke);

                        // Checks run in the order fire alarm, interlocking, disablement, so an
                        // identifier matching more than one goes to the first match; remaining
                        // identifiers reach the Other branch.
                        if (i.IsG3FireAlarmIdentifier())
                            MenuItemOperator.DropDownItems.Add(MenuItem);
                        else if (i.IsG3InterlockingIdentifier())
                            MenuItemInterlocking.DropDownItems.Add(MenuItem);
                        else if (i.IsG3DisablementIdentifier())
                            MenuItemDisablement.DropDownItems.Add(MenuItem);
                        else if (i.IsG3InterlockingIdentifier() == false)
                            MenuItemOther.DropDownItems.Add(MenuItem);

                    }
                }
            return MenuStrip;
        }

        public override bool FaultLatchingDefaultValue
        {
            get
            {
                return false;
            }
        }
    }
}
