/*
 * Fills new configuration objects in the document with default names, ids, output settings and
 * signal periods. The private "InitialValues" methods set up an object when it is first created.
 * The public SuggestInitialAddValues instead adjusts an object being added next to existing ones:
 * it advances ids past those in use, then hands off to one type-specific "InitialAddValues"
 * handler. The methods share document state (_ControlUnits, _ConventionId, _DocumentType,
 * _OutputSignalPeriods, Parser and Convention). Small id searches scan a fixed range and return a
 * sentinel when nothing is free: uint.MaxValue for sub-loops and webservers, 0 for fan controls.
 */
namespace BRARINIA.ZENRELIA.Data {
    using System;
    using System.Windows.Forms;
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.IO;
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.Collections;
    using BRARINIA.ZENRELIA.Compiling;
    using BRARINIA.ZENRELIA.DotNetResources;
    using BRARINIA.ZENRELIA.Tasks;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.Common;

    public partial class DocumentG3: IDocument {

        #region suggest initial values for 4460

        /// <summary>
        /// Gives the 4460 unit its default name and sets up only its first output, Outputs[0].
        /// </summary>
        private void SuggestIOUnit4460InitialValues(IO4460 LU, EBLObject parent) {
            LU.Name = Resources.DefaultName4460;
            // The generic output helper runs first, so the two assignments below replace whatever
            // signal period and name it chose; swapping the order would lose the relay-specific
            // values.
            SuggestOutputInitialValues(LU.Outputs[0], 0);
            LU.Outputs[0].SignalPeriod = OutputSignalPeriods[0];
            // The name pattern is filled with the output index 0, matching the index passed to the
            // helper above.
            LU.Outputs[0].Name = String.Format(Resources.DefaultNamePatternRelayOutput, 0);
        }

        #endregion

        #region suggest initial values for 4471

        /// <summary>
        /// Sets up the single voltage output of the 4471: generic voltage defaults first, then a
        /// fixed control expression, the first signal period and fixed current and voltage limits.
        /// </summary>
        private void SuggestOutputUnit4471InitialValues(SU1WithSCI4471 LU, EBLObject parent) {

            LU.Name = Resources.DefaultName4471;

            SuggestVoltageOutputInitialValues(LU.Output, 0);
            // The expression text is whatever the parser's identifier object for "_003" prints as,
            // so it follows the parser's identifier table rather than a literal stored here.
            LU.Output.ControlExpression = Parser.FindIdentifier("_003").ToString();
            LU.Output.SignalPeriod = OutputSignalPeriods[0];

            // MinVoltage and MinVoltageConstant get the same value, so the two start out equal.
            LU.Output.MaxCurrent = 0;
            LU.Output.MinVoltage = 22000;
            LU.Output.MinVoltageConstant = 22000;
        }

        #endregion

        #region suggest initial values for 4480

        /// <summary>
        /// Turns both the frequency and volume-coverage flags off and sets up the single VAD output
        /// at index 0, using the same call as the VAD output of the 4482.
        /// </summary>
        private void SuggestOutputUnit4480InitialValues(VisualAlarmDevice4480 LU, EBLObject parent) {
            LU.Name = Resources.DefaultName4480;

            LU.Frequency = false;
            LU.VolumeCoverage = false;

            SuggestSirenOrSounderOutput(LU.VADOutput, 0, Resources.VADOutput, true);
        }

        #endregion

        #region suggest initial values with convention settings for 4381

        /// <summary>
        /// Unlike the 4480, the 4381 output is set field by field instead of through
        /// SuggestSirenOrSounderOutput. It gets id 0 and a steady signal period, and
        /// SetAlarmDeviceOutput is applied last.
        /// </summary>
        private void SuggestOutputUnit4381InitialValues(VisualAlarmDevice4381 LU, EBLObject parent) {
            LU.Name = Resources.DefaultName4381;

            LU.Outputs[0].Id = 0;
            LU.Outputs[0].Name = Resources.VADOutput;
            LU.Outputs[0].SignalPeriod = Steady;
            SetAlarmDeviceOutput(LU.Outputs[0]);
        }

        #endregion

        #region suggest initial values for 4482

        /// <summary>
        /// Sets up four outputs with indices 0 to 3. The trailing true flag is passed only for the
        /// high-priority and VAD outputs.
        /// </summary>
        private void SuggestOutputUnit4482InitialValues(VisualAlarmDeviceWithSiren4482 LU, EBLObject parent) {
            LU.Name = Resources.DefaultName4482;

            LU.Frequency = false;
            LU.VolumeCoverage = false;

            SuggestSirenOrSounderOutput(LU.HighPriorityOutput, 0, ResManager.OUTPUT_HighPriorityOutput, true);
            SuggestSirenOrSounderOutput(LU.MediumPriorityOutput, 1, ResManager.OUTPUT_MediumPriorityOutput);
            SuggestSirenOrSounderOutput(LU.LowPriorityOutput, 2, ResManager.OUTPUT_LowPriorityOutput);
            SuggestSirenOrSounderOutput(LU.VADOutput, 3, Resources.VADOutput, true);

            // The three sound types come from static Convention getters and are cast to int
            // because these properties hold ints, unlike the enum-typed sound types of the
            // wireless smoke detector.
            LU.HighPrioritySoundType = (int)Convention.GetDefaultSoundType4482HighPriority();
            LU.MediumPrioritySoundType = (int)Convention.GetDefaultSoundType4482MediumPriority();
            LU.LowPrioritySoundType = (int)Convention.GetDefaultSoundType4482LowPriority();
        }

        #endregion

        /// <summary>
        /// Returns the first sub-loop id from Id up to 3 that is not used in theLoop, or
        /// uint.MaxValue if all are taken. For example, with ids 0 and 1 in use, a search from 0
        /// returns 2. Any start of 4 or more returns uint.MaxValue without checking.
        /// </summary>
        private uint SuggestSubLoopIdAfter(uint Id, ILoop theLoop) {
            for (uint i = Id; i < 4; i++)
                if (!SubLoopIdExist(i, theLoop))
                    return i;
            return uint.MaxValue;
        }

        private void SuggestRepeater4585InitialValues(Repeater4585 LU, EBLObject eBLObject) {

            LU.Name = Resources.DefaultName4585;
            // The search always starts at 0, so the repeater takes the lowest free sub-loop of its
            // parent loop, or uint.MaxValue when all four are taken.
            LU.SubLoopNumber = SuggestSubLoopIdAfter(0, eBLObject.ParentLoop);
        }

        #region suggest initial values with convention settings

        /// <summary>
        /// Sets up a new control unit. Its id comes from the control unit collection and is put
        /// into the name. Prewarning, loop unit count and battery times come from the convention
        /// selected by _ConventionId. Voltage and relay outputs get settings that depend on the
        /// document type and on whether the unit is a G3ControlUnitWithMB5012.
        /// </summary>
        private void SuggestControlUnitInitialValues(ControlUnit CU, EBLObject theParent) {

            CU.Id = _ControlUnits.SuggestId();
            CU.Name = string.Format(Resources.DefaultNamePatternControlUnitG3, CU.Id);
            CU.DownloadRequired = true;
            CU.MMI = true;
            CU.Printer = false;
            // Each of these four lines looks up the same convention entry again through
            // GetIndexFromConventionId; all read the entry for the document's _ConventionId.
            CU.UsePreWarning = Convention.Conventions[Convention.GetIndexFromConventionId(_ConventionId)].GetDefaultUsePrewarning();
            CU.NumberOfProgrammedLoopUnits = Convention.Conventions[Convention.GetIndexFromConventionId(_ConventionId)].ConfiguredNumberOfLoopUnitsDefaultValue;
            CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = Convention.Conventions[Convention.GetIndexFromConventionId(_ConventionId)].GetDefaultBatteryTimeAlarm();
            CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = Convention.Conventions[Convention.GetIndexFromConventionId(_ConventionId)].GetDefaultBatteryTimeNormal();

            foreach (SupervisedVoltageOutput SVO in CU.VoltageOutputs) {
                // SystemG3 documents start voltage outputs on signal period index 1, other
                // documents on index 0.
                SVO.SignalPeriod = _DocumentType == eDocumentType.SystemG3 ? _OutputSignalPeriods[1] : _OutputSignalPeriods[0];
                SetAlarmDeviceOutput(SVO);

                // For MB5012 units the branch runs after SetAlarmDeviceOutput: it turns
                // supervision off, sets the S0S3 mode and resets the signal period to index 0,
                // overriding the choice made above.
                if (CU is G3ControlUnitWithMB5012) {
                    SVO.Supervised = false;
                    SVO.SupervisionMode = Convention.S0S3SupervisionMode;
                    SVO.SignalPeriod = _OutputSignalPeriods[0];
                } else {
                    SVO.Supervised = true;
                }
            }

            // In SystemG3 documents relay outputs get type 0 and no control expression. Other
            // document types get type 4 and an expression taken from the parser identifier for
            // "_036". Both use signal period index 0.
            if (_DocumentType == eDocumentType.SystemG3) {
                foreach (Output RO in CU.RelayOutputs) {
                    RO.SignalPeriod = _OutputSignalPeriods[0];
                    RO.Type = 0;
                    RO.ControlExpression = string.Empty;
                }
            } else {
                foreach (Output RO in CU.RelayOutputs) {
                    RO.SignalPeriod = _OutputSignalPeriods[0];
                    RO.Type = 4;
                    RO.ControlExpression = Parser.FindIdentifier("_036").ToString();
                }
            }
        }

        #endregion

        /// <summary>
        /// Moves the control unit's id to the next free one after its current id. If that id
        /// exceeds Constants.MaxNumberOfControlUnits, the name pattern is filled with an empty
        /// string and trimmed, so the name carries no number; otherwise the id is put into the
        /// name.
        /// </summary>
        private void SuggestControlUnitInitialAddValues(ControlUnit CU, EBLObject theParent) {
            CU.Id = _ControlUnits.SuggestIdAfter(CU.Id);
            if (CU.Id > Constants.MaxNumberOfControlUnits)
                CU.Name = string.Format(Resources.DefaultNamePatternControlUnitG3, "").Trim();
            else
                CU.Name = string.Format(Resources.DefaultNamePatternControlUnitG3, CU.Id);
        }

        /// <summary>
        /// Like SuggestSubLoopIdAfter, but scans ids from Id up to 19 against the document's
        /// webserver ids; it returns uint.MaxValue when none is free or when Id is 20 or more.
        /// </summary>
        private uint SuggestWebserverIdAfter(uint Id) {
            for (uint i = Id; i < 20; i++)
                if (!WebserverIdExist(i))
                    return i;
            return uint.MaxValue;
        }

        #region suggest initial values for webserver unit

        /// <summary>
        /// Sets id, name and the fixed hardware id text before calling ReadDefaultWebserverUnit, so
        /// that call runs on a unit that already has them.
        /// </summary>
        private void SuggestWebserverUnitInitialValues(WebserverUnit WU, EBLObject theParent) {
            WU.Id = SuggestWebserverIdAfter(0);
            WU.Name = string.Format(Resources.DefaultNamePatternWebserverUnit, WU.Id);
            WU.HardwareId = "00000";
            WU.ReadDefaultWebserverUnit();
        }

        #endregion

        /// <summary>
        /// The search starts at the unit's current id rather than 0. If nothing is free, the id
        /// becomes uint.MaxValue and that number is put into the name.
        /// </summary>
        private void SuggestWebserverUnitInitialAddValues(WebserverUnit WU, EBLObject theParent) {
            WU.Id = SuggestWebserverIdAfter(WU.Id);
            WU.Name = string.Format(Resources.DefaultNamePatternWebserverUnit, WU.Id);
        }

        #region suggest initial values for gateway 5088

        /// <summary>
        /// Same steps as the webserver unit setup, using the gateway name pattern. It draws its id
        /// from the same SuggestWebserverIdAfter search.
        /// </summary>
        private void SuggestGateway5088InitialValues(WebserverUnit WU, EBLObject theParent) {
            WU.Id = SuggestWebserverIdAfter(0);
            WU.Name = string.Format(Resources.DefaultNamePatternGatewayUnit, WU.Id);
            WU.HardwareId = "00000";
            WU.ReadDefaultWebserverUnit();
        }

        #endregion

        /// <summary>
        /// Add-time counterpart for the 5088 gateway: advances the id from its current value and
        /// renames it with the gateway pattern.
        /// </summary>
        private void SuggestGateway5088InitialAddValues(WebserverUnit WU, EBLObject theParent) {
            WU.Id = SuggestWebserverIdAfter(WU.Id);
            WU.Name = string.Format(Resources.DefaultNamePatternGatewayUnit, WU.Id);
        }

        #region Suggest Wireless Base Station with 4610

        /// <summary>
        /// Only the default name is set for the 4610 base station.
        /// </summary>
        private void SuggestWirelessBaseStationInitialValues(AddressableBaseStationForWirelessUnits4610 LU, EBLObject theParent) {
            LU.Name = Resources.DefaultNameWirelessBaseStation;
        }

        // this method will suggest initial values for the wireless base station with 4630
        private void SuggestWirelessBaseStation4630InitialValues(AddressableBaseStationForWirelessUnits4630 LU, EBLObject theParent) {
            LU.Name = Resources.DefaultName4630;
        }

        #endregion

        #region Suggest Wireless Smoke Detector 4601

        /// <summary>
        /// Names the detector, gives it an alarm point through its parent control unit and sets up
        /// three sounder outputs with indices 0 to 2. The sound types are fixed enum values here
        /// rather than read from the convention.
        /// </summary>
        private void SuggestWirelessSmokeDetectorInitialValues(WirelessPhotoelectricSmokeDetector4601 LU, EBLObject theParent) {

            LU.Name = ResManager.DefaultNameWirelessSmokeDetector;

            SuggestAlarmPoint(LU.ParentControlUnit, LU.AlarmPoint);

            SuggestSirenOrSounderOutput(LU.HighPriorityOutput, 0, ResManager.OUTPUT_HighPriorityOutput, true);
            SuggestSirenOrSounderOutput(LU.MediumPriorityOutput, 1, ResManager.OUTPUT_MediumPriorityOutput);
            SuggestSirenOrSounderOutput(LU.LowPriorityOutput, 2, ResManager.OUTPUT_LowPriorityOutput);

            LU.HighPrioritySoundType = eSoundType.Temporal1;
            LU.MediumPrioritySoundType = eSoundType.Temporal;
            LU.LowPrioritySoundType = eSoundType.Temporal2;
        }

        #endregion

        #region Suggest Wireless Manual Call Point 4614

        // this method will suggest initial values for the wireless manual call point on adding a new module
        private void SuggestWirelessManualCallPointInitialValues(WirelessMCP4614 LU, EBLObject theParent) {

            LU.Name = Resources.DefaultNameWirelessManualCallPoint;

            // The alarm point is chosen through the parent control unit, as for the wireless smoke
            // detector; the call point has no outputs to set up.
            SuggestAlarmPoint(LU.ParentControlUnit, LU.AlarmPoint);
        }

        #endregion

        #region suggest initial values for Fan Controls

        /// <summary>
        /// Returns the first fan control id from 0 below MaxNumberOfFanControlsOnIOMatrixBoard not
        /// used on board B. When every id is taken it also returns 0, the same value as when id 0
        /// is free.
        /// </summary>
        public uint SuggestFanControlId(IOMatrixBoard B) {
            for (uint a = 0; a < Constants.MaxNumberOfFanControlsOnIOMatrixBoard; a++)
                if (!FanControlIdExist(a, B))
                    return a;

            return 0;
        }

        /// <summary>
        /// Fan controls under an IOMatrixBoard get a board-unique id and a name built from that id,
        /// the parent loop id and the parent control unit id. Under any other parent only a generic
        /// name is set and the id is left unchanged. The add dispatcher also uses this method.
        /// </summary>
        private void SuggestFanControlInitialValues(FanControl FC, object theParent) {

            IOMatrixBoard _IOMatrixBoard = theParent as IOMatrixBoard;
            if (_IOMatrixBoard != null) {
                FC.Id = SuggestFanControlId(_IOMatrixBoard);
                FC.Name = string.Format(Resources.DefaultNamePatternFanControl, FC.Id, FC.ParentLoop.Id, FC.ParentControlUnit.Id);
            } else
                FC.Name = Resources.INSTDOC_FanControl;
        }

        #endregion

        #region suggest initial values for Sub Panels

        /// <summary>
        /// Changes the sub panel only when the form's parent is a
        /// DisplayUnit5054GeneralControlPanel; otherwise the object is left as it is.
        /// </summary>
        private void SuggestSubPanelInitialValues(DU5054SubPanel subpanel, FormParameters parameters) {
            DisplayUnit5054GeneralControlPanel _panel = parameters.Parent as DisplayUnit5054GeneralControlPanel;
            if (_panel != null) {
                // The id is unique among the sub panels of that panel; the fixed name set next can
                // be replaced below.
                subpanel.Id = _panel.SubPanels.SuggestId();
                subpanel.Name = "Sub panel";
                subpanel.Header = Resources.Header;
                subpanel.CustomText = Resources.EBLWeb_CustomText;
                // The switch reads subpanel.Type, so the type must already be set before this
                // call. Types not listed keep only the settings made above.
                switch (subpanel.Type) {
                    case eSubPanel.Input:
                    subpanel.SubPanelInput.Id = 0;
                    subpanel.SubPanelInput.Name = string.Format(Resources.DefaultNameInputPattern, "").Trim();
                    // Input and VoiceAlarm sub panels get identical input settings: id 0, the
                    // input name pattern filled with an empty string and trimmed, and input type
                    // number 28 from the application.
                    subpanel.SubPanelInput.Type = Application.Instance.GetInputType(28);
                    break;
                    case eSubPanel.FanControl:
                    subpanel.SubPanelFanControl.Id = 0;
                    subpanel.SubPanelFanControl.Name = Resources.INSTDOC_FanControl.Trim();
                    break;
                    case eSubPanel.VoiceAlarm:
                    subpanel.SubPanelInput.Id = 0;
                    subpanel.SubPanelInput.Name = string.Format(Resources.DefaultNameInputPattern, "").Trim();
                    subpanel.SubPanelInput.Type = Application.Instance.GetInputType(28);
                    break;
                    case eSubPanel.OutputGroup:
                    // Output group sub panels replace the "Sub panel" name set above with the
                    // output group controller title.
                    subpanel.Name = Resources.FormTitleOutputGroupController;
                    break;
                }
            }
        }

        #endregion

        #region suggest initial values for inputs

        /// <summary>
        /// Id and name are only set when the parent is a generic IOMatrixBoard, where the id is
        /// unique among that board's inputs. The not-programmed input type is set for any parent.
        /// </summary>
        private void SuggestInputInitialValues(Input I, object Parent) {
            //suggest Id and Name for a new Input
            IOMatrixBoard _parentBoard = Parent as IOMatrixBoard;
            if ((_parentBoard != null)&& (_parentBoard.BoardType == IOMatrixBoard.eBoardType.Generic)) {
                IOMatrixBoardGeneric _device = (IOMatrixBoardGeneric)_parentBoard.Device;

                I.Id = _device.Inputs.SuggestId();
                I.Name = string.Format(ResManager.DefaultNameInputPattern, I.Id);
            }
            I.Type = Application.Instance.InputTypeNotProgrammedInput;
        }

        #endregion

        #region suggest initial values for add new object

        /// <summary>
        /// This method suggests initial values for add new object.
        /// </summary>
        /// <param name="Ob">This parameter determines the object which will be added.</param>
        /// <param name="Parameters">This parameter determines the paramters for add new object.</param>
        public void SuggestInitialAddValues(EBLObject Ob, FormParameters Parameters) {

            // For loop units, the target loop is the form's parent when that is a Loop, otherwise
            // the parent's own parent. The unit first gets a free id in that loop before any
            // type-specific handling.
            if (Ob is LoopUnit) {

                Loop _loop;
                LoopUnit _loopUnit = (LoopUnit)Ob;

                if (Parameters.Parent is Loop)
                    _loop = Parameters.Parent as Loop;
                else
                    _loop = Parameters.Parent.Parent as Loop;

                // determine next free Id for the new added loop unit
                Ob.Id = _loop.SuggestLoopUnitIdAfter(Ob as LoopUnit, Ob.Id);

                // Short-circuit isolators also need a sequence number. It is counted within the
                // Repeater4585 that owns the unit (Ob.Parent) if there is one, otherwise within
                // the loop.
                if (Ob is IShortCircuitIsolator) {
                    IShortCircuitIsolator subloopUnit = (IShortCircuitIsolator)Ob;
                    Repeater4585 parentRepeater4585 = Ob.Parent as Repeater4585;
                    if (parentRepeater4585 != null) {
                        subloopUnit.SequenceNumber = parentRepeater4585.SuggestSCISequenceNumber();
                    } else {
                        subloopUnit.SequenceNumber = _loop.SuggestSCISequenceNumber();
                    }
                }

                // From here each test hands the unit to one type-specific handler and returns, so
                // the first matching test wins and the order of these tests matters. A loop unit
                // matching none of them keeps only the id and sequence number set above.
                WirelessMultiDetector4621 _WAMD = Ob as WirelessMultiDetector4621;
                if (_WAMD != null) {
                    SuggestWAMD4621InitialAddValues(_WAMD);
                    return;
                }

                OPT5401i _OPT5401i = Ob as OPT5401i;
                if (_OPT5401i != null) {
                    SuggestOPT5401iInitialAddValues(_OPT5401i);
                    return;
                }

                if (Ob is ExitLight) {
                    SuggestExitLightInitialAddValues((ExitLight)Ob);
                    return;
                }

                if (Ob is MultiDetectorWithCO4402) {
                    SuggestCODetectorInitialAddValues((MultiDetectorWithCO4402)Ob);
                    return;
                }

                if (Ob is AspectLazeer) {
                    SuggestAspectLazeerInitialAddValues((AspectLazeer)Ob);
                    return;
                }

                if (Ob is AspectNitroGrizzle) {
                    SuggestAspectNitroGrizzleInitialAddValues((AspectNitroGrizzle)Ob);
                    return;
                }


                if (Ob is MCP3333) {
                    SuggestMCP3333InitialAddValues(Ob as MCP3333);
                    return;
                }

                if (Ob is MCP2333) {
                    SuggestMCP2333InitialAddValues(Ob as MCP2333);
                    return;
                }

                if (Ob is MCP4433) {
                    SuggestMCP4333InitialAddValues(Ob as MCP4433);
                    return;
                }

                if (Ob is ZI12821) {
                    SuggestZI12821InitialAddValues(Ob as ZI12821);
                    return;
                }

                if (Ob is AMD4300) {
                    SuggestAMD4300InitialAddValues(Ob as AMD4300);
                    return;
                }

                if (Ob is OPT4301) {
                    SuggestOPT4301InitialAddValues(Ob as OPT4301);
                    return;
                }

                if (Ob is AMD4400) {
                    SuggestAMD4400InitialAddValues(Ob as AMD4400);
                    return;
                }
                if (Ob is AMD4400i) {
                    SuggestAMD4400iInitialAddValues(Ob as AMD4400i);
                    return;
                }

                AMD5400i _AMD5400i = Ob as AMD5400i;
                if (_AMD5400i != null) {
                    SuggestAMD5400iInitialAddValues(_AMD5400i);
                    return;
                }

                if (Ob is OPT4401) {
                    SuggestOPT4401InitialAddValues(Ob as OPT4401);
                    return;
                }

                OPT4401i _OPT4401i = Ob as OPT4401i;
                if (_OPT4401i != null) {
                    SuggestOPT4401iInitialAddValues(_OPT4401i);
                    return;
                }

                if (Ob is ADB2330) {
                    SuggestADB2330InitialAddValues(Ob as ADB2330);
                    return;
                }

                if (Ob is ION2300) {
                    SuggestION2300InitialAddValues(Ob as ION2300);
                    return;
                }

                if (Ob is OPT2304) {
                    SuggestOPT2304InitialAddValues(Ob as OPT2304);
                    return;
                }

                if (Ob is AHD3308) {
                    SuggestAHD3308InitialAddValues(Ob as AHD3308);
                    return;
                }

                if (Ob is AHD2340_2341) {
                    SuggestAHD2340_2341InitialAddValues(Ob as AHD2340_2341);
                    return;
                }

                if (Ob is SU23364) {
                    SuggestSU23364InitialAddValues(Ob as SU23364);
                    return;
                }

                if (Ob is IOUnit4364) {
                    SuggestIOUnit4364InitialAddValues(Ob as IOUnit4364);
                    return;
                }

                if (Ob is EPS3366) {
                    SuggestEPS3366InitialAddValues(Ob as EPS3366);
                    return;
                }

                if (Ob is ASI3377) {
                    SuggestASI3377InitialAddValues(Ob as ASI3377);
                    return;
                }

                if (Ob is ASB3378) {
                    SuggestASB3378InitialAddValues(Ob as ASB3378);
                    return;
                }

                if (Ob is ASB3379) {
                    SuggestASB3379InitialAddValues(Ob as ASB3379);
                    return;
                }

                if (Ob is MIO3361) {
                    SuggestMIO3361InitialAddValues(Ob as MIO3361);
                    return;
                }

                if (Ob is MIO4461) {
                    SuggestMIO4461InitialAddValues(Ob as MIO4461);
                    return;
                }

                if (Ob is IOUnit4462) {
                    SuggestIO4462InitialAddValues(Ob as IOUnit4462);
                    return;
                }

                if (Ob is MIO3361ForFanControl) {
                    SuggestMIO3361ForFanControlInitialAddValues(Ob as MIO3361ForFanControl);
                    return;
                }

                if (Ob is WirelessPhotoelectricSmokeDetector4601) {
                    SuggestWirelessSmokeDetectorInitialAddValues(Ob as WirelessPhotoelectricSmokeDetector4601);
                    return;
                }

                if (Ob is WirelessMCP4614) {
                    SuggestWirelessManualCallPointInitialAddValues(Ob as WirelessMCP4614);
                    return;
                }

                // The acknowledge-facility handlers, wired and wireless, also receive the form's
                // parent object.
                if (Ob is AlarmAcknowledgeFacilityControl) {
                    SuggestAAFCInitialAddValues(Ob as AlarmAcknowledgeFacilityControl, Parameters.Parent);
                    return;
                }

                WirelessAlarmAcknowledgeFacilityControl _WAAFC = Ob as WirelessAlarmAcknowledgeFacilityControl;
                if (_WAAFC != null) {
                    SuggestWirelessAAFCInitialAddValues(_WAAFC, Parameters.Parent);
                    return;
                }

            } else {
                // Objects that are not loop units are dispatched by type in the same first-match
                // order; an object matching none of them is left unchanged.
                if (Ob is InterlockingCombination) {
                    SuggestInterlockingCombinationInitialAddValues(Ob as InterlockingCombination);
                    return;
                }

                DisplayUnit _displayUnit = Ob as DisplayUnit;
                if (_displayUnit != null) {
                    // Display units that are not Lorvolin get the German fire brigade panel
                    // defaults; all other display units get the RS485 unit defaults.
                    if (_displayUnit.IsNonLorvolin)
                        SuggestGermanFireBrigadePanelInitialAddValues(_displayUnit, Parameters.Parent);
                    else
                        SuggestRS485UnitInitialAddValues(_displayUnit, Parameters.Parent);

                    return;
                }

                // DET4580, RE4581 and GFBP4583 handlers receive the form's parent as well.
                if (Ob is DET4580) {
                    SuggestDET4580InitialAddValues(Ob as DET4580, Parameters.Parent);
                    return;
                }

                if (Ob is RE4581) {
                    SuggestRE4581InitialAddValues(Ob as RE4581, Parameters.Parent);
                    return;
                }

                if (Ob is GFBP4583) {
                    SuggestGFBP4583InitialAddValues(Ob as GFBP4583, Parameters.Parent);
                    return;
                }

                if (Ob is IOMatrixBoard) {
                    SuggestIOMatrixBoardInitialAddValues(Ob as IOMatrixBoard, Parameters.Parent);
                    return;
                }

                // Fan controls reuse the creation method, so a fan control added under an
                // IOMatrixBoard gets its id by searching that board again from 0.
                if (Ob is FanControl) {
                    SuggestFanControlInitialValues(Ob as FanControl, Parameters.Parent);
                    return;
                }

                if (Ob is ControlUnit) {
                    SuggestControlUnitInitialAddValues((ControlUnit)Ob, Parameters.Parent);
                    return;
                }

                if (Ob is WebserverUnit) {
                    // Is5088 on the form parameters decides between the gateway and the webserver
                    // handler; both give a webserver-range id but use different name patterns.
                    if (Parameters.Is5088)
                        SuggestGateway5088InitialAddValues((WebserverUnit)Ob, Parameters.Parent);
                    else
                        SuggestWebserverUnitInitialAddValues((WebserverUnit)Ob, Parameters.Parent);

                    return;
                }
            }
        }


        /// <summary>
        /// On add, the wireless detector only moves its alarm point on to a free one; its name and
        /// outputs are kept.
        /// </summary>
        private void SuggestWirelessSmokeDetectorInitialAddValues(WirelessPhotoelectricSmokeDetector4601 LU) {
            SuggestAlarmPointAfter(LU.AlarmPoint);
        }

        /// <summary>
        /// Same as for the wireless smoke detector: only the alarm point is moved on.
        /// </summary>
        private void SuggestWirelessManualCallPointInitialAddValues(WirelessMCP4614 LU) {
            SuggestAlarmPointAfter(LU.AlarmPoint);
        }

        #endregion
    }

}
