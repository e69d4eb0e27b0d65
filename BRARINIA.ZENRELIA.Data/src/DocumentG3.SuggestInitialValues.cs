/*
 * Fills in default values for a configuration object that has just been created, or re-picks ids
 * for one that is being added again. SuggestInitialValues is the entry point. It first lets the
 * object set its own defaults, then tests the runtime type and calls one type-specific helper.
 * Loop units get their id from the owning Loop. Display units get theirs from the parent
 * DisplayUnitCollection. DET4580, RE4581 and GFBP4583 boards get theirs from the ControlUnit, and
 * IO matrix boards from the loop. The "InitialAddValues" variants mainly choose a new id after the
 * unit's current one and leave the other settings alone.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Diese Klasse beinhaltet Methoden, welche direkt mit der Generation 3 Datenbank zu tun haben.
    /// </summary>
    public partial class DocumentG3 : IDocument
    {
        #region RS485 & WEBSERVER

        /// <summary>
        /// Runs the general RS485 defaults first and then overwrites Name, which that helper set to
        /// DefaultNameFBP, with the panel-specific name. The order matters: calling the general
        /// helper afterwards would reset Name and add the selector again.
        /// </summary>
        protected void SuggestDisplayUnit5054GeneralControlPanelInitialValues(DisplayUnit5054GeneralControlPanel DU, EBLObject theParent)
        {
            SuggestRS485UnitInitialValues(DU, theParent);
            DU.Name = BRARINIA.ZENRELIA.Resources.DefaultNameDisplayUnit5054GeneralControlPanel;
            DU.DeviceName = BRARINIA.ZENRELIA.Resources.DefaultNameDisplayUnit5054GeneralControlPanelDeviceName;

            // Fixed default port for the unit's EBL service. Every panel created here starts with
            // the same value until the user changes it.
            DU.EBLServiceSettings.Port = 49152;
        }

        /// <summary>
        /// Common defaults for a display unit: id, name, type 0, buzzer enabled, and one alarm
        /// presentation selector. theParent must be a DisplayUnitCollection. Otherwise the `as`
        /// cast yields null and the SuggestId call throws a NullReferenceException.
        /// </summary>
        protected void SuggestRS485UnitInitialValues(DisplayUnit DU, EBLObject theParent)
        {
            DisplayUnitCollection ls = theParent as DisplayUnitCollection;
            // The collection proposes the id, so the new unit is numbered relative to the units
            // already in that collection.
            DU.Id = ls.SuggestId();
            DU.Name = BRARINIA.ZENRELIA.Resources.DefaultNameFBP;
            DU.Type = 0;
            DU.BuzzerDisabled = false;

            // One selector spanning consecutive control units from the first to the last possible
            // one is added, so by default the unit presents alarms from every control unit. For
            // example, a maximum of 32 gives CU1 = 0 and CU2 = 31. Add appends, so a second call
            // on the same unit leaves two entries.
            DisplayUnitSelector Selector = new DisplayUnitSelector();
            Selector.SelectorFunction = DisplayUnitSelectorFunction.ConsecutiveControlUnits;
            Selector.CU1 = 0;
            Selector.CU2 = Constants.MaxNumberOfControlUnits - 1;
            DU.SelectiveAlarmPresentationIntervals.Add(Selector);
        }

        /// <summary>
        /// Only the id is re-chosen, as the next one the collection proposes after the unit's
        /// current id. Name, type and selectors are kept as they are.
        /// </summary>
        protected void SuggestRS485UnitInitialAddValues(DisplayUnit theRS485Unit, EBLObject theParent)
        {
            DisplayUnitCollection ls = theParent as DisplayUnitCollection;
            theRS485Unit.Id = ls.SuggestIdAfter(theRS485Unit.Id);
        }

        #endregion RS485 & WEBSERVER

        #region GERMAN FIRE BRIGADE PANEL

        /// <summary>
        /// German fire brigade panels are numbered by asking the collection for an id after
        /// Constants.MinGermanDisplayUnitId rather than using plain SuggestId. They get type 5
        /// instead of 0, and unlike the RS485 defaults no selector is added and BuzzerDisabled is
        /// left untouched.
        /// </summary>
        protected void SuggestGermanFireBrigadePanelInitialValues(DisplayUnit DU, EBLObject theParent)
        {
            DisplayUnitCollection ls = theParent as DisplayUnitCollection;
            DU.Id = ls.SuggestIdAfter(Constants.MinGermanDisplayUnitId);
            DU.Name = BRARINIA.ZENRELIA.Resources.GENERAL_GermanFBP_PanelType_ControlAndIndicating;
            DU.Type = 5;
        }

        /// <summary>
        /// Add variant for German panels: the next id after the unit's current one, with nothing
        /// else changed.
        /// </summary>
        protected void SuggestGermanFireBrigadePanelInitialAddValues(DisplayUnit DU, EBLObject theParent)
        {
            DisplayUnitCollection ls = theParent as DisplayUnitCollection;
            DU.Id = ls.SuggestIdAfter(DU.Id);
        }

        #endregion GERMAN FIRE BRIGADE PANEL

        #region DET4580 & RE4581 & GFBP4583

        /// <summary>
        /// theParent.ParentControlUnit is cast to ControlUnit, so the parent must sit under a
        /// control unit. The id comes from the id space that expansion boards share with IO matrix
        /// boards.
        /// </summary>
        protected void SuggestDET4580InitialValues(DET4580 D, EBLObject theParent)
        {
            ControlUnit cu = (ControlUnit)theParent.ParentControlUnit;
            D.Id = cu.SuggestExpansionBoardOrIOMatrixId();
            D.Name = ResManager.DefaultName4580;
        }

        protected void SuggestRE4581InitialValues(RE4581 R, EBLObject theParent)
        {
            ControlUnit cu = (ControlUnit)theParent.ParentControlUnit;
            R.Id = cu.SuggestExpansionBoardOrIOMatrixId();
            R.Name = ResManager.DefaultName4581;
            // The eight relay outputs, indexes 0 to 7, are first reset by
            // SuggestOutputInitialValues. Name and Id are assigned afterwards so they win over
            // whatever that helper set. The first output's name is formatted with 0.
            for (int i = 0; i < 8; i++)
            {
                SuggestOutputInitialValues(R.Outputs[i]);
                R.Outputs[i].Name = string.Format(ResManager.DefaultNamePatternRelayOutput, i);
                R.Outputs[i].Id = (uint)i;
            }
        }

        /// <summary>
        /// The control unit is taken from the board itself rather than from theParent, so the board
        /// must already know its parent control unit when this runs. Only the id changes; name,
        /// outputs and inputs are kept.
        /// </summary>
        protected void SuggestGFBP4583InitialAddValues(GFBP4583 G, object theParent)
        {
            ControlUnit cu = G.ParentControlUnit;
            G.Id = cu.SuggestExpansionBoardOrIOMatrixId();
        }

        protected void SuggestGFBP4583InitialValues(GFBP4583 G, EBLObject theParent)
        {
            ControlUnit cu = (ControlUnit)theParent.ParentControlUnit;
            G.Id = cu.SuggestExpansionBoardOrIOMatrixId();
            G.Name = ResManager.DefaultName4583;
            // Outputs 0 and 1 are the two voltage outputs, named with the voltage pattern and
            // marked supervised in SupervisedVoltageOutputs at the same index.
            for (int i = 0; i < 2; i++)
            {
                SuggestOutputInitialValues(G.Outputs[i]);
                G.Outputs[i].Name = string.Format(ResManager.VoltageOutputXPattern, i);
                G.Outputs[i].Id = (uint)i;
                G.SupervisedVoltageOutputs[i].Supervised = true;
            }
            // Index 2 follows the two voltage outputs and is the board's single relay output. Its
            // name uses the relay pattern with 2.
            int RO_Index = 2;
            SuggestOutputInitialValues(G.Outputs[RO_Index]);
            G.Outputs[RO_Index].Name = string.Format(ResManager.RelayOutputXPattern, RO_Index);
            G.Outputs[RO_Index].Id = (uint)RO_Index;
            // The five supervised inputs, indexes 0 to 4, start as not-programmed inputs with
            // Activation true and Supervised false. Their Type comes from the application-wide
            // instance, not from this document.
            for (int i = 0; i < 5; i++)
            {
                G.SupervisedInputs[i].Name = string.Format(ResManager.InputXPattern, i);
                G.SupervisedInputs[i].Id = (uint)i;
                G.SupervisedInputs[i].Type = Application.Instance.InputTypeNotProgrammedInput;
                G.SupervisedInputs[i].Activation = true;
                G.SupervisedInputs[i].Supervised = false;
            }
        }

        #endregion DET4580 & RE4581 & GFBP4583

        #region IO MATRIX BOARD

        /// <summary>
        /// Setzen der initialen Wert für mit (neuer) IOMatrix erweiterbare Units.
        /// </summary>
        public void SuggestIOMatrixBoardInitialValues(IOMatrixBoard B, FormParameters Parameters)
        {
            // The id is proposed by the loop found through ParentLoop for the parent. Name is
            // built after the id because the name pattern embeds it. For example, id 3 gives the
            // pattern formatted with 3.
            B.Id = ParentLoop(Parameters.Parent).SuggestIOMatrixBoardId();
            B.Name = string.Format(ResManager.DefaultNamePatternIOMatrixBoard, B.Id);
            // The board type is not chosen here; it comes from the caller's FormParameters.
            B.BoardType = Parameters.DefaultIOMatrixBoardType;
        }

        protected void SuggestIOMatrixBoardInitialAddValues(IOMatrixBoard B, object theParent)
        {
            // The next free id after the current one is taken, and the name is rebuilt from it.
            // Without the second line the name would still show the old id.
            B.Id = ((Loop)ParentLoop((EBLObject)theParent)).SuggestIOMatrixBoardIdAfter(B.Id);
            B.Name = string.Format(ResManager.DefaultNamePatternIOMatrixBoard, B.Id);
        }

        /// <summary>
        /// Setzen der initialen Wert für ein DET4580 in einem ControlPanel.
        /// </summary>
        protected void SuggestDET4580InitialAddValues(DET4580 D, object theParent)
        {
            // Add variant for DET4580: takes the control unit from the board itself and only
            // re-picks the id.
            ControlUnit cu = (ControlUnit)D.ParentControlUnit;
            D.Id = cu.SuggestExpansionBoardOrIOMatrixId();
        }

        /// <summary>
        /// Setzen der initialen Wert für ein RE4581 in einem ControlPanel.
        /// </summary>
        protected void SuggestRE4581InitialAddValues(RE4581 R, object theParent)
        {
            // Unlike the other add variants, this one also rebuilds all eight relay outputs with
            // fresh defaults, names and ids 0 to 7, just as the initial variant does. Any output
            // edits made before are replaced.
            ControlUnit cu = R.ParentControlUnit;
            R.Id = cu.SuggestExpansionBoardOrIOMatrixId();
            for (int i = 0; i < 8; i++)
            {
                SuggestOutputInitialValues(R.Outputs[i]);
                R.Outputs[i].Name = string.Format(ResManager.DefaultNamePatternRelayOutput, i);
                R.Outputs[i].Id = (uint)i;
            }
        }

        #endregion IO MATRIX BOARD

        #region INITIAL VALUES (Content)

        /// <summary>
        /// Setzen der initialen(neuen) Werte eines EBL-Objekts.
        /// </summary>
        public void SuggestInitialValues(EBLObject Ob, FormParameters Parameters)
        {
            // The object's own defaults are applied first, so every type-specific helper below can
            // override them.
            Ob.SuggestInitialValues(this);
            #region LoopUnits
            if (Ob is LoopUnit)
            {
                // A loop unit sits either directly under a Loop or one level deeper, for example
                // inside a Repeater4585. If neither Parameters.Parent nor its parent is a Loop, Lp
                // is null and the next line throws.
                Loop Lp = Parameters.Parent is Loop ? (Loop)Parameters.Parent : Parameters.Parent.Parent as Loop;
                // The loop proposes the id with the unit passed in, so the loop can take the unit
                // into account when picking it.
                Ob.Id = Lp.SuggestLoopUnitId((LoopUnit)Ob);

                // Short-circuit isolators get a sequence number as well as an id. Inside a
                // Repeater4585 the repeater numbers them; otherwise the loop does, so each
                // container keeps its own sequence.
                if (Ob is IShortCircuitIsolator)
                {
                    IShortCircuitIsolator I = (IShortCircuitIsolator)Ob;
                    Repeater4585 rep = Ob.Parent as Repeater4585;
                    if (rep != null)
                        I.SequenceNumber = rep.SuggestSCISequenceNumber();
                    else
                        I.SequenceNumber = Lp.SuggestSCISequenceNumber();
                }

                // Only the first matching branch of this chain runs, so order counts. A type has
                // to be tested before any base type it derives from, or it would get the base
                // type's defaults.
                if (Ob is Units.Dalrinor.PowerSupply1204)
                {
                    Ob.Name = Units.Dalrinor.PowerSupply1204.GetDefaultName();
                }
                else if (Ob is Units.Dalrinor.IOUnitBase)
                {
                    SuggestDalrinorIOUnitBaseInitialValues((Units.Dalrinor.IOUnitBase)Ob, Parameters.Parent);
                }
                else if (Ob is Units.Dalrinor.KeyLEDUnit)
                {
                    SuggestDalrinorKeyLEDUnitInitialValues((Units.Dalrinor.KeyLEDUnit)Ob, Parameters.Parent);
                }
                else if (Ob is ASB4479)
                {
                    SuggestASB4479InitialValues((ASB4479)Ob, Parameters.Parent);
                }
                else if (Ob is SirenWithIsolator4487)
                {
                    SuggestSirenWithIsolator4487InitialValues((SirenWithIsolator4487)Ob, Parameters.Parent);
                }
                else if (Ob is Repeater4585)
                {
                    SuggestRepeater4585InitialValues((Repeater4585)Ob, Parameters.Parent);
                }
                else if (Ob is SU1WithSCI4471)
                {
                    SuggestOutputUnit4471InitialValues((SU1WithSCI4471)Ob, Parameters.Parent);
                }
                else if (Ob is IO4460 io4460)
                {
                    SuggestIOUnit4460InitialValues(io4460, Parameters.Parent);
                }
                else if (Ob is VisualAlarmDevice4480)
                {
                    SuggestOutputUnit4480InitialValues((VisualAlarmDevice4480)Ob, Parameters.Parent);
                }
                else if (Ob is VisualAlarmDevice4381)
                {
                    SuggestOutputUnit4381InitialValues((VisualAlarmDevice4381)Ob, Parameters.Parent);
                }
                else if (Ob is VisualAlarmDeviceWithSiren4482)
                {
                    SuggestOutputUnit4482InitialValues((VisualAlarmDeviceWithSiren4482)Ob, Parameters.Parent);
                }
                else if (Ob is ExitLight)
                {
                    SuggestExitLightInitialValues((ExitLight)Ob, Parameters.Parent);
                }
                else if (Ob is MultiDetectorWithCO4402)
                {
                    SuggestCODetectorInitialValues((MultiDetectorWithCO4402)Ob, Parameters.Parent);
                }
                else if (Ob is AspectLazeer)
                {
                    SuggestAspectLazeerInitialValues((AspectLazeer)Ob);
                }
                else if (Ob is AspectNitroGrizzle)
                {
                    SuggestAspectNitroGrizzleInitialValues((AspectNitroGrizzle)Ob);
                }
                else if (Ob is MCP3333)
                {
                    SuggestMCP3333InitialValues((MCP3333)Ob, Parameters.Parent);
                }
                else if (Ob is MCP2333)
                {
                    SuggestMCP2333InitialValues((MCP2333)Ob, Parameters.Parent);
                }
                else if (Ob is MCP4433)
                {
                    SuggestMCP4333InitialValues((MCP4433)Ob, Parameters.Parent);
                }
                else if (Ob is ZI12821)
                {
                    SuggestZI12821InitialValues((ZI12821)Ob, Parameters.Parent);
                }
                else if (Ob is AMD4300)
                {
                    SuggestAMD4300InitialValues((AMD4300)Ob, Parameters.Parent);
                }
                else if (Ob is OPT4301)
                {
                    SuggestOPT4301InitialValues((OPT4301)Ob, Parameters.Parent);
                }
                else if (Ob is AMD4400)
                {
                    SuggestAMD4400InitialValues((AMD4400)Ob, Parameters.Parent);
                }
                else if (Ob is AMD4400i)
                {
                    SuggestAMD4400iInitialValues((AMD4400i)Ob, Parameters.Parent);
                }
                else if (Ob is AMD5400i)
                {
                    SuggestAMD5400iInitialValues((AMD5400i)Ob, Parameters.Parent);
                }
                else if (Ob is WirelessMultiDetector4621 wirelessMultiDetector4621)
                {
                    SuggestWAMD4621InitialValues(wirelessMultiDetector4621, Parameters.Parent);
                }
                else if (Ob is OPT4401)
                {
                    SuggestOPT4401InitialValues((OPT4401)Ob, Parameters.Parent);
                }
                else if (Ob is OPT4401i oPT4401i)
                {
                    SuggestOPT4401iInitialValues(oPT4401i, Parameters.Parent);
                }

                // A second, separate if chain starts here. It is evaluated even when a branch of
                // the chain above already ran, so a type matching in both chains would get both
                // helpers.
                if (Ob is OPT5401i oPT5401i)
                {
                    SuggestOPT5401iInitialValues(oPT5401i, Parameters.Parent);
                }
                else if (Ob is ADB2330)
                {
                    SuggestADB2330InitialValues((ADB2330)Ob, Parameters.Parent);
                }
                else if (Ob is ION2300)
                {
                    SuggestION2300InitialValues((ION2300)Ob, Parameters.Parent);
                }
                else if (Ob is OPT2304)
                {
                    SuggestOPT2304InitialValues((OPT2304)Ob, Parameters.Parent);
                }
                else if (Ob is AHD3308)
                {
                    SuggestAHD3308InitialValues((AHD3308)Ob, Parameters.Parent);
                }
                else if (Ob is AHD2340_2341)
                {
                    SuggestAHD2340_2341InitialValues((AHD2340_2341)Ob, Parameters.Parent);
                }
                else if (Ob is SCI4370)
                {
                    SuggestSCI4370InitialValues((SCI4370)Ob, Parameters.Parent);
                }
                else if (Ob is SCI4415)
                {
                    SuggestSCI4415InitialValues((SCI4415)Ob, Parameters.Parent);
                }
                else if (Ob is IOUnit4364)
                {
                    SuggestIOUnit4364InitialValues((IOUnit4364)Ob, Parameters.Parent);
                }
                else if (Ob is SU23364)
                {
                    SuggestSU23364InitialValues((SU23364)Ob, Parameters.Parent);
                }
                else if (Ob is SU24464)
                {
                    SuggestSU24464InitialValues((SU24464)Ob, Parameters.Parent);
                }
                else if (Ob is EPS3366)
                {
                    SuggestEPS3366InitialValues((EPS3366)Ob, Parameters.Parent);
                }
                // Pair "PowerSupplyWithIsolator4466" with "EPS4466InitialValues".
                else if (Ob is PowerSupplyWithIsolator4466)
                {
                    SuggestEPS4466InitialValues((PowerSupplyWithIsolator4466)Ob, Parameters.Parent);
                }
                else if (Ob is ASI3377)
                {
                    SuggestASI3377InitialValues((ASI3377)Ob, Parameters.Parent);
                }
                else if (Ob is ASB3378)
                {
                    SuggestASB3378InitialValues((ASB3378)Ob, Parameters.Parent);
                }
                else if (Ob is ASB3379)
                {
                    SuggestASB3379InitialValues((ASB3379)Ob, Parameters.Parent);
                }
                else if (Ob is ASI4477)
                {
                    SuggestASI4477InitialValues((ASI4477)Ob, Parameters.Parent);
                }
                else if (Ob is MIO3361)
                {
                    SuggestMIO3361InitialValues((MIO3361)Ob, Parameters.Parent);
                }
                else if (Ob is IOUnit4462)
                {
                    SuggestIO4462InitialValues((IOUnit4462)Ob, Parameters.Parent);
                }
                else if (Ob is MIO4461)
                {
                    SuggestMIO4461InitialValues((MIO4461)Ob, Parameters.Parent);
                }
                else if (Ob is MIO3361ForFanControl)
                {
                    SuggestMIO3361ForFanControlInitialValues((MIO3361ForFanControl)Ob, Parameters.Parent);
                }
                else if (Ob is ThreeFunctionalityAMD4300)
                {
                    SuggestThreeFunctionalityAMD4300InitialValues((ThreeFunctionalityAMD4300)Ob, Parameters.Parent);
                }
                else if (Ob is AddressableBaseStationForWirelessUnits4610)
                {
                    SuggestWirelessBaseStationInitialValues((AddressableBaseStationForWirelessUnits4610)Ob, Parameters.Parent);
                }
                else if (Ob is AddressableBaseStationForWirelessUnits4630)
                {
                    SuggestWirelessBaseStation4630InitialValues((AddressableBaseStationForWirelessUnits4630)Ob, Parameters.Parent);
                }
                else if (Ob is WirelessPhotoelectricSmokeDetector4601)
                {
                    SuggestWirelessSmokeDetectorInitialValues((WirelessPhotoelectricSmokeDetector4601)Ob, Parameters.Parent);
                }
                else if (Ob is WirelessMCP4614)
                {
                    SuggestWirelessManualCallPointInitialValues((WirelessMCP4614)Ob, Parameters.Parent);
                }
                else if (Ob is AddressableBeacon4380)
                {
                    SuggestAddressableBeacon4380InitialValues((AddressableBeacon4380)Ob, Parameters.Parent);
                }
                else if (Ob is EnhancedLightIndicator4383)
                {
                    SuggestEnhancedLightIndicator4383InitialValues((EnhancedLightIndicator4383)Ob, Parameters.Parent);
                }
                else if (Ob is VAD4483 vAD4483)
                {
                    SuggestVAD4483InitialValues(vAD4483, Parameters.Parent);
                }
                else if (Ob is LI4418)
                {
                    SuggestLI4418InitialValues((LI4418)Ob, Parameters.Parent);
                }
                else if (Ob is AlarmAcknowledgeFacilityControl)
                {
                    SuggestAAFCInitialValues((AlarmAcknowledgeFacilityControl)Ob, Parameters.Parent);
                }
                else if (Ob is WirelessAlarmAcknowledgeFacilityControl aAFCWL)
                {
                    SuggestWirelessAAFCInitialValues(aAFCWL, Parameters.Parent);
                }
            }
            #endregion LoopUnits
            #region Points

            else if (Ob is ZoneLineAlarmPoint)
            {
                // Points are not loop units. They get their defaults through the control unit
                // reached from the parent, so the parent must have a ParentControlUnit.
                ControlUnit LU = Parameters.Parent.ParentControlUnit;
                SuggestZoneLineAlarmPoint(LU, (ZoneLineAlarmPoint)Ob);
            }
            else if (Ob is AlarmPoint)
            {
                ControlUnit LU = Parameters.Parent.ParentControlUnit;
                SuggestAlarmPoint(LU, (AlarmPoint)Ob);
            }

            #endregion Points
            #region ControlPanel

            else if (Ob is InterlockingCombination)
            {
                // Handled with the control-panel objects; the helper receives only the parent, not
                // the whole FormParameters.
                SuggestInterlockingCombinationInitialValues((InterlockingCombination)Ob, Parameters.Parent);
            }
            else if (Ob is DisplayUnit5054GeneralControlPanel)
            {
                // DisplayUnit5054GeneralControlPanel is passed to a helper that takes a
                // DisplayUnit, so it is itself a DisplayUnit. It must be tested before the generic
                // DisplayUnit branch below, which would otherwise catch it.
                SuggestDisplayUnit5054GeneralControlPanelInitialValues((DisplayUnit5054GeneralControlPanel)Ob, Parameters.Parent);
            }
            else if (Ob is DisplayUnit5054_V2_11)
            {
                // Also tested ahead of the generic DisplayUnit branch, so this variant gets its
                // own defaults.
                SuggestDisplayUnit5054_V2_11InitialValues((DisplayUnit5054_V2_11)Ob, Parameters.Parent);
            }
            else if (Ob is DisplayUnit)
            {
                // The caller's flags decide the variant. GermanFireBrigadePanel wins over Is5054,
                // and with neither flag set the unit gets the plain RS485 defaults.
                if (Parameters.GermanFireBrigadePanel)
                    SuggestGermanFireBrigadePanelInitialValues((DisplayUnit)Ob, Parameters.Parent);
                else if (Parameters.Is5054)
                    SuggestDisplayUnit5054InitialValues((DisplayUnit)Ob, Parameters.Parent);
                else
                    SuggestRS485UnitInitialValues((DisplayUnit)Ob, Parameters.Parent);
            }
            else if (Ob is DET4580)
            {
                // The expansion boards below take their id from the control unit above the parent,
                // not from a loop or collection.
                SuggestDET4580InitialValues((DET4580)Ob, Parameters.Parent);
            }
            else if (Ob is RE4581)
            {
                SuggestRE4581InitialValues((RE4581)Ob, Parameters.Parent);
            }
            else if (Ob is GFBP4583)
            {
                SuggestGFBP4583InitialValues((GFBP4583)Ob, Parameters.Parent);
            }
            else if (Ob is IOMatrixBoard)
            {
                // IO matrix boards receive the whole FormParameters because they also need
                // DefaultIOMatrixBoardType from it.
                SuggestIOMatrixBoardInitialValues((IOMatrixBoard)Ob, Parameters);
            }
            else if (Ob is DU5054SubPanel)
            {
                // Sub-panels likewise get the full FormParameters rather than just the parent.
                SuggestSubPanelInitialValues((DU5054SubPanel)Ob, Parameters);
            }

            #endregion ControlPanel
            #region CONTENT

            else if (Ob is Input)
            {
                // Generic inputs, outputs and fan controls are tested only after all the specific
                // unit types above, so a unit type is never treated as a plain Input or Output
                // here.
                Input I = (Input)Ob;
                SuggestInputInitialValues(I, Parameters.Parent);
            }
            else if (Ob is Output)
            {
                Output O = (Output)Ob;
                SuggestOutputInitialValues(O, Parameters.Parent);
            }
            else if (Ob is FanControl)
            {
                FanControl FanC = (FanControl)Ob;
                SuggestFanControlInitialValues(FanC, Parameters.Parent);
            }
            else if (Ob is ControlUnit)
            {
                // Control units get their defaults from the parent they are created under.
                SuggestControlUnitInitialValues((ControlUnit)Ob, Parameters.Parent);
            }

            #endregion CONTENT
            #region WEBSERVER

            else if (Ob is WebserverUnit webserverUnit)
            {
                // The Is5088 flag decides between gateway defaults and ordinary webserver defaults
                // for the same WebserverUnit type.
                if (Parameters.Is5088)
                    SuggestGateway5088InitialValues(webserverUnit, Parameters.Parent);
                else
                    SuggestWebserverUnitInitialValues(webserverUnit, Parameters.Parent);
            }

            #endregion WEBSERVER
        }

        /// <summary>
        /// Sets the 4487 name and its three prioritised sound outputs with ids 0, 1 and 2. Only the
        /// high-priority output is called with true as the last argument; medium and low get false.
        /// The three sound types come from the Convention defaults for each priority and are stored
        /// as int.
        /// </summary>
        private void SuggestSirenWithIsolator4487InitialValues(SirenWithIsolator4487 LU, EBLObject parent)
        {
            LU.Name = BRARINIA.ZENRELIA.Resources.DefaultName4487;
            SuggestSirenOrSounderOutput(LU.HighPriorityOutput, 0, ResManager.OUTPUT_HighPriorityOutput, true);
            SuggestSirenOrSounderOutput(LU.MediumPriorityOutput, 1, ResManager.OUTPUT_MediumPriorityOutput, false);
            SuggestSirenOrSounderOutput(LU.LowPriorityOutput, 2, ResManager.OUTPUT_LowPriorityOutput, false);
            LU.HighPrioritySoundType = (int)Convention.GetDefaultSoundType4487HighPriority();
            LU.MediumPrioritySoundType = (int)Convention.GetDefaultSoundType4487MediumPriority();
            LU.LowPrioritySoundType = (int)Convention.GetDefaultSoundType4487LowPriority();
        }

        #endregion INITIAL VALUES (Content)
    }
}
