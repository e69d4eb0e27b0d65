/*
 * Fills in default settings for newly created units, indicator devices, interlocking combinations
 * and display units in the document. The InitialValues methods set names, ids, types, activation
 * and signal periods on fresh objects. Most InitialAddValues methods only re-number inputs and
 * outputs or draw alarm-point addresses through SuggestAlarmPointAfter or SuggestAlarmPoints.
 * Values that must not collide, such as technical warning names, AAF zones and area/point pairs,
 * are found by probing the existing document until a free one appears. Output signal periods,
 * algorithm entries and AlwaysOff come from shared members of the partial class.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class DocumentG3 : IDocument
    {
        /// <summary>
        /// Both relay outputs get Type 0, are active and take the first entry of
        /// _OutputSignalPeriods. The three inputs start as not-programmed but active, and their Ids
        /// match their index.
        /// </summary>
        protected void SuggestMIO4461InitialValues(MIO4461 theMIO4461, EBLObject theParent)
        {
            theMIO4461.Name = Resources.DefaultName4461;

            theMIO4461.Outputs[0].Id = 0;
            theMIO4461.Outputs[0].Name = string.Format(ResManager.DefaultNamePatternRelayOutput, 0);
            theMIO4461.Outputs[0].Type = 0;
            theMIO4461.Outputs[0].Activation = true;
            theMIO4461.Outputs[0].SignalPeriod = _OutputSignalPeriods[0];

            theMIO4461.Outputs[1].Id = 1;
            theMIO4461.Outputs[1].Name = string.Format(ResManager.DefaultNamePatternRelayOutput, 1);
            theMIO4461.Outputs[1].Type = 0;
            theMIO4461.Outputs[1].Activation = true;
            theMIO4461.Outputs[1].SignalPeriod = _OutputSignalPeriods[0];

            theMIO4461.Inputs[0].Name = string.Format(ResManager.DefaultNameInputPattern, 0);
            theMIO4461.Inputs[0].Id = 0;
            theMIO4461.Inputs[0].Type = Application.Instance.InputTypeNotProgrammedInput;
            theMIO4461.Inputs[0].Activation = true;
            (theMIO4461.Inputs[0] as SupervisedInput).Supervised = false;

            theMIO4461.Inputs[1].Name = string.Format(ResManager.DefaultNameInputPattern, 1);
            theMIO4461.Inputs[1].Id = 1;
            theMIO4461.Inputs[1].Type = Application.Instance.InputTypeNotProgrammedInput;
            theMIO4461.Inputs[1].Activation = true;

            theMIO4461.Inputs[2].Name = string.Format(ResManager.DefaultNameInputPattern, 2);
            theMIO4461.Inputs[2].Id = 2;
            theMIO4461.Inputs[2].Type = Application.Instance.InputTypeNotProgrammedInput;
            theMIO4461.Inputs[2].Activation = true;
            (theMIO4461.Inputs[2] as SupervisedInput).Supervised = false;
        }

        /// <summary>
        /// Both inputs are set up as active, unsupervised, not-programmed inputs, with Ids 0 and 1
        /// matching their index.
        /// </summary>
        protected void SuggestIO4462InitialValues(IOUnit4462 lu, EBLObject theParent)
        {
            lu.Name = Resources.DefaultName4462;

            lu.Inputs[0].Name = string.Format(ResManager.DefaultNameInputPattern, 0);
            lu.Inputs[0].Id = 0;
            lu.Inputs[0].Type = Application.Instance.InputTypeNotProgrammedInput;
            lu.Inputs[0].Activation = true;
            lu.Inputs[0].Supervised = false;
            lu.Inputs[1].Name = string.Format(ResManager.DefaultNameInputPattern, 2);
            lu.Inputs[1].Id = 1;
            lu.Inputs[1].Type = Application.Instance.InputTypeNotProgrammedInput;
            lu.Inputs[1].Activation = true;
            lu.Inputs[1].Supervised = false;
        }

        /// <summary>
        /// The test output and the single input are configured first, because the technical warning
        /// name chosen at the end is derived from the unit's TechnicalNumber.
        /// </summary>
        protected void SuggestExitLightInitialValues(ExitLight lu, EBLObject theParent)
        {
            lu.Name = Resources.DefaultNameExitLight;
            lu.LightType = ExitLightType.Di311_U1;

            lu.Outputs[0].Id = 0;
            lu.Outputs[0].Name = string.Format(Resources.OutputForTest, 0);
            lu.Outputs[0].Type = 5;
            lu.Outputs[0].Activation = true;
            lu.Outputs[0].SignalPeriod = _OutputSignalPeriods[0];

            lu.Inputs[0].Name = string.Format(ResManager.DefaultNameInputPattern, 0);
            lu.Inputs[0].Id = 0;
            lu.Inputs[0].Type = Application.Instance.GetInputType(28);
            lu.Inputs[0].Activation = true;
            // The input's trigger is a technical warning created through the factory and tied to
            // this input.
            lu.Inputs[0].Trigger = EBLObjectFactory.Instance.CreateTechnicalWarning("", 0, lu.Inputs[0]);
            // The unit's warning name must be unique in the document. It first tries the plain
            // pattern, then numbered variants 1, 2, and so on. For example, if the plain name and
            // variant 1 already exist, the loop checks variant 2 and stops there when
            // FindTechnicalWarning returns null. The loop runs until a free name is found.
            lu.TechncialWarning = string.Format(Resources.TechnicalWarningExitLight, lu.TechnicalNumber);
            var i = 1;
            while (FindTechnicalWarning(lu.TechncialWarning) != null)
            {
                lu.TechncialWarning = string.Format(Resources.TechnicalWarningXExitLight, i, lu.TechnicalNumber);
                i++;
            }
        }



        /// <summary>
        /// The beacon's single output uses Type 3 and starts inactive, unlike the MIO outputs,
        /// which start active.
        /// </summary>
        protected void SuggestAddressableBeacon4380InitialValues(AddressableBeacon4380 AB, EBLObject theParent)
        {
            AB.Name = ResManager.DefaultName4380;

            AB.Outputs[0].Id = 0;
            AB.Outputs[0].Name = string.Format(ResManager.DefaultNamePatternRelayOutput, 0);
            AB.Outputs[0].Type = 3;
            AB.Outputs[0].Activation = false;
            AB.Outputs[0].SignalPeriod = _OutputSignalPeriods[0];
        }

        /// <summary>
        /// The output's device-specific setup is left to SetAlarmDeviceOutput rather than a literal
        /// Type, and the output starts inactive.
        /// </summary>
        protected void SuggestEnhancedLightIndicator4383InitialValues(EnhancedLightIndicator4383 ELI,
            EBLObject theParent)
        {
            ELI.Name = Resources.DefaultName4383;

            ELI.Outputs[0].Id = 0;
            ELI.Outputs[0].Name = string.Format(ResManager.DefaultNamePatternRelayOutput, 0);
            SetAlarmDeviceOutput(ELI.Outputs[0]);
            ELI.Outputs[0].Activation = false;
            ELI.Outputs[0].SignalPeriod = _OutputSignalPeriods[0];
        }

        /// <summary>
        /// Configured the same way as the 4383 indicator: SetAlarmDeviceOutput is applied to output
        /// 0, which then starts inactive with the first signal period.
        /// </summary>
        protected void SuggestVAD4483InitialValues(VAD4483 vad, EBLObject theParent)
        {
            vad.Name = Resources.DefaultName4483;

            vad.Outputs[0].Id = 0;
            vad.Outputs[0].Name = string.Format(ResManager.DefaultNamePatternRelayOutput, 0);
            SetAlarmDeviceOutput(vad.Outputs[0]);
            vad.Outputs[0].Activation = false;
            vad.Outputs[0].SignalPeriod = _OutputSignalPeriods[0];
        }

        /// <summary>
        /// Like the exit light's test output, this output uses Type 5, but it starts inactive.
        /// </summary>
        protected void SuggestLI4418InitialValues(LI4418 ELI, EBLObject theParent)
        {
            ELI.Name = Resources.DefaultName4418;

            ELI.Outputs[0].Id = 0;
            ELI.Outputs[0].Name = string.Format(ResManager.DefaultNamePatternRelayOutput, 0);
            ELI.Outputs[0].Type = 5;
            ELI.Outputs[0].Activation = false;
            ELI.Outputs[0].SignalPeriod = _OutputSignalPeriods[0];
        }

        /// <summary>
        /// The loop gives both outputs the shared defaults (Type 1, active, first signal period)
        /// and blanks their names. Each name is then replaced with its own fan-control resource
        /// string.
        /// </summary>
        protected void SuggestMIO3361ForFanControlInitialValues(MIO3361ForFanControl theMIO3361ForFanControl,
            EBLObject theParent)
        {
            theMIO3361ForFanControl.Name = ResManager.DefaultName3361FC;
            theMIO3361ForFanControl.Activation = true;

            for (var i = 0; i < 2; i++)
            {
                theMIO3361ForFanControl.Outputs[i].Id = (uint)i;
                theMIO3361ForFanControl.Outputs[i].Name = string.Empty;
                theMIO3361ForFanControl.Outputs[i].Type = 1;
                theMIO3361ForFanControl.Outputs[i].Activation = true;
                theMIO3361ForFanControl.Outputs[i].SignalPeriod = _OutputSignalPeriods[0];
            }

            theMIO3361ForFanControl.Outputs[0].Name = ResManager.FANCONTROL_OutputNameRe0;
            theMIO3361ForFanControl.Outputs[1].Name = ResManager.FANCONTROL_OutputNameRe1;

            // A fault detection time of 30, and no FanControl is linked yet. A FanControl has to
            // be assigned separately after these defaults are set.
            theMIO3361ForFanControl.FaultDetectionTime = 30;

            // FanControl
            theMIO3361ForFanControl.FanControl = null;
        }

        /// <summary>
        /// Same defaults as the 3361 fan-control variant, applied to the 4461 model, including the
        /// same 3361FC default name resource.
        /// </summary>
        protected void SuggestMIO4461ForFanControlInitialValues(MIO4461ForFanControl mio, EBLObject theParent)
        {
            mio.Name = ResManager.DefaultName3361FC;
            mio.Activation = true;

            for (var i = 0; i < 2; i++)
            {
                mio.Outputs[i].Id = (uint)i;
                mio.Outputs[i].Name = string.Empty;
                mio.Outputs[i].Type = 1;
                mio.Outputs[i].Activation = true;
                mio.Outputs[i].SignalPeriod = _OutputSignalPeriods[0];
            }

            mio.Outputs[0].Name = ResManager.FANCONTROL_OutputNameRe0;
            mio.Outputs[1].Name = ResManager.FANCONTROL_OutputNameRe1;

            mio.FaultDetectionTime = 30;

            // FanControl
            mio.FanControl = null;
        }

        /// <summary>
        /// The zone is looked up within the unit's own parent control unit, so the same zone number
        /// can appear under different control units.
        /// </summary>
        protected void SuggestAAFCInitialValues(AlarmAcknowledgeFacilityControl aafc, EBLObject theParent)
        {
            aafc.Name = Resources.DefaultNameLAAU;
            aafc.AAFCZone = SuggestAAFZone(aafc.ParentControlUnit);
            aafc.RepeatCounter = 1;
            aafc.AbortDelayOnHeat = false;
        }

        /// <summary>
        /// Only the zone is recomputed here. The name, repeat counter and abort flag keep whatever
        /// values the object already has.
        /// </summary>
        protected void SuggestAAFCInitialAddValues(AlarmAcknowledgeFacilityControl aafc, EBLObject theParent)
        {
            aafc.AAFCZone = SuggestAAFZone(aafc.ParentControlUnit);
        }

        /// <summary>
        /// Mirrors SuggestAAFCInitialValues for the wireless unit, differing only in the default
        /// name.
        /// </summary>
        protected void SuggestWirelessAAFCInitialValues(WirelessAlarmAcknowledgeFacilityControl aafc, EBLObject theParent)
        {
            aafc.Name = Resources.DefaultNameWirelessLAAU;
            aafc.AAFCZone = SuggestAAFZone(aafc.ParentControlUnit);
            aafc.RepeatCounter = 1;
            aafc.AbortDelayOnHeat = false;
        }

        /// <summary>
        /// As with the wired variant, only the zone is recomputed when the unit is added.
        /// </summary>
        protected void SuggestWirelessAAFCInitialAddValues(WirelessAlarmAcknowledgeFacilityControl aafc, EBLObject theParent)
        {
            aafc.AAFCZone = SuggestAAFZone(aafc.ParentControlUnit);
        }

        /// <summary>
        /// Returns the lowest zone from MinAAFZone up to, but not including, MaxAAFZone that
        /// AAFZoneExist reports as free in CU. For example, if zones Min and Min+1 exist, Min+2 is
        /// returned. If every zone in that range is taken, MaxAAFZone is returned without an
        /// existence check.
        /// </summary>
        uint SuggestAAFZone(ControlUnit CU)
        {
            for (var i = Constants.MinAAFZone; i < Constants.MaxAAFZone; i++)
            {
                if (!AAFZoneExist(i, CU))
                {
                    return i;
                }
            }
            return Constants.MaxAAFZone;
        }

        /// <summary>
        /// Each single-point detector, call point or interface in this group only has its one
        /// AlarmPoint moved to the next suggested address. Everything else set at creation is kept.
        /// </summary>
        protected void SuggestMCP3333InitialAddValues(MCP3333 theMCP3333)
        {
            SuggestAlarmPointAfter(theMCP3333.AlarmPoint);
        }

        protected void SuggestMCP2333InitialAddValues(MCP2333 theMCP2333)
        {
            SuggestAlarmPointAfter(theMCP2333.AlarmPoint);
        }

        protected void SuggestMCP4333InitialAddValues(MCP4433 theMCP4333)
        {
            SuggestAlarmPointAfter(theMCP4333.AlarmPoint);
        }

        protected void SuggestZI12821InitialAddValues(ZI12821 theZI12821)
        {
            SuggestAlarmPointAfter(theZI12821.AlarmPoint);
        }

        /// <summary>
        /// Nothing is re-suggested for this unit type when it is added.
        /// </summary>
        protected void SuggestEPS3366InitialAddValues(EPS3366 theEPS3366)
        {
        }

        protected void SuggestOPT4301InitialAddValues(OPT4301 theOPT4301)
        {
            SuggestAlarmPointAfter(theOPT4301.AlarmPoint);
        }

        protected void SuggestAMD4400InitialAddValues(AMD4400 theAMD4400)
        {
            SuggestAlarmPointAfter(theAMD4400.AlarmPoint);
        }

        protected void SuggestAMD5400iInitialAddValues(AMD5400i lu)
        {
            SuggestAlarmPointAfter(lu.AlarmPoint);
        }

        protected void SuggestAMD4400iInitialAddValues(AMD4400i theAMD4400)
        {
            SuggestAlarmPointAfter(theAMD4400.AlarmPoint);
        }

        protected void SuggestCODetectorInitialAddValues(MultiDetectorWithCO4402 lu)
        {
            SuggestAlarmPointAfter(lu.AlarmPoint);
        }

        protected void SuggestOPT4401InitialAddValues(OPT4401 theOPT4401)
        {
            SuggestAlarmPointAfter(theOPT4401.AlarmPoint);
        }

        protected void SuggestOPT4401iInitialAddValues(OPT4401i opt)
        {
            SuggestAlarmPointAfter(opt.AlarmPoint);
        }

        protected void SuggestOPT5401iInitialAddValues(OPT5401i opt)
        {
            SuggestAlarmPointAfter(opt.AlarmPoint);
        }
        
        protected void SuggestADB2330InitialAddValues(ADB2330 theADB2330)
        {
            SuggestAlarmPointAfter(theADB2330.AlarmPoint);
        }

        protected void SuggestION2300InitialAddValues(ION2300 theION2300)
        {
            SuggestAlarmPointAfter(theION2300.AlarmPoint);
        }

        protected void SuggestOPT2304InitialAddValues(OPT2304 theOPT2304)
        {
            SuggestAlarmPointAfter(theOPT2304.AlarmPoint);
        }
        
        protected void SuggestAHD3308InitialAddValues(AHD3308 theAHD3308)
        {
            SuggestAlarmPointAfter(theAHD3308.AlarmPoint);
        }

        protected void SuggestAHD2340_2341InitialAddValues(AHD2340_2341 theAHD2340_2341)
        {
            SuggestAlarmPointAfter(theAHD2340_2341.AlarmPoint);
        }

        /// <summary>
        /// This unit exposes several alarm points, so the plural SuggestAlarmPointsAfter handles
        /// the whole array in one call.
        /// </summary>
        protected void SuggestAMD4300InitialAddValues(AMD4300 theAMD4300)
        {
            var ap = theAMD4300.GetAlarmPoints();
            SuggestAlarmPointsAfter(ap);
        }

        protected void SuggestSU23364InitialAddValues(SU23364 theSU23364)
        {
        }

        protected void SuggestASI3377InitialAddValues(ASI3377 theASI3377)
        {
        }
        
        protected void SuggestASB3378InitialAddValues(ASB3378 theASB3378)
        {
        }

        protected void SuggestASB3379InitialAddValues(ASB3379 theASB3379)
        {
        }
        
        /// <summary>
        /// Input and output Ids are reset to their indices, then all alarm points get addresses
        /// suggested within the unit's parent control unit.
        /// </summary>
        protected void SuggestMIO3361InitialAddValues(MIO3361 mio)
        {
            mio.Inputs[0].Id = 0;
            mio.Inputs[1].Id = 1;
            mio.Outputs[0].Id = 0;
            mio.Outputs[1].Id = 1;
            var ap = mio.GetAlarmPoints();
            SuggestAlarmPoints(mio.ParentControlUnit, ap);
        }

        /// <summary>
        /// Same as the 3361 add step, but covering the third input.
        /// </summary>
        protected void SuggestMIO4461InitialAddValues(MIO4461 mio)
        {
            mio.Inputs[0].Id = 0;
            mio.Inputs[1].Id = 1;
            mio.Inputs[2].Id = 2;
            mio.Outputs[0].Id = 0;
            mio.Outputs[1].Id = 1;
            var ap = mio.GetAlarmPoints();
            SuggestAlarmPoints(mio.ParentControlUnit, ap);
        }

        /// <summary>
        /// Only the input Ids are reset; this unit gets no alarm-point suggestion when added.
        /// </summary>
        protected void SuggestIO4462InitialAddValues(IOUnit4462 lu)
        {
            lu.Inputs[0].Id = 0;
            lu.Inputs[1].Id = 1;
        }

        /// <summary>
        /// Only Ids are reset. The technical warning name chosen at creation is not re-checked
        /// here.
        /// </summary>
        protected void SuggestExitLightInitialAddValues(ExitLight lu)
        {
            lu.Inputs[0].Id = 0;
            lu.Outputs[0].Id = 0;
        }

        protected void SuggestMIO3361ForFanControlInitialAddValues(MIO3361ForFanControl theMIO3361ForFanControl)
        {
        }

        /// <summary>
        /// Searches downward from area 999, point 99 through DecAreaPoint until an unused pair is
        /// found, so new combinations fill from the top of the range. The remaining defaults match
        /// the forward variant.
        /// </summary>
        public void SuggestInterlockingCombinationInitialValuesBackwardsAreaPoint(InterlockingCombination IC, EBLObject theParent)
        {
            ControlUnit cu = theParent.ParentControlUnit;

            IC.Name = ResManager.DefaultNameInterlockingCombination;
            IC.Area = 999;
            IC.Point = 99;
            while (AreaPointExist(IC.Area, IC.Point))
            {
                DecAreaPoint(IC);
            }

            IC.ActivateBuzzer = false;
            IC.Fault = false;
            IC.FaultDetectionTime = 5;
            // The Id is unique only within the parent control unit's InterlockingCombinations
            // collection.
            IC.Id = cu.InterlockingCombinations.SuggestId();
            IC.LatchingOutput = false;
            IC.SelectedInput = null;
            IC.SelectedOutput = null;
        }


        /// <summary>
        /// Starts at area 1, point 1 and steps upward with IncAreaPoint until AreaPointExist is
        /// false, which gives the lowest free pair reached in that order.
        /// </summary>
        protected void SuggestInterlockingCombinationInitialValues(InterlockingCombination IC, EBLObject theParent)
        {
            ControlUnit cu = theParent.ParentControlUnit;
            
            IC.Name = ResManager.DefaultNameInterlockingCombination;
            IC.Area = 1;
            IC.Point = 1;

            while (AreaPointExist(IC.Area, IC.Point))
            {
                IncAreaPoint(IC);
            }

            IC.ActivateBuzzer = false;
            IC.Fault = false;
            IC.FaultDetectionTime = 5;
            IC.Id = cu.InterlockingCombinations.SuggestId();
            IC.LatchingOutput = false;
            IC.SelectedInput = null;
            IC.SelectedOutput = null;
        }


        /// <summary>
        /// Unlike the InitialValues variants, the search starts from the combination's current area
        /// and point rather than from 1/1. An unused pair is kept, and a taken one is advanced to
        /// the next free pair. The Id is always re-suggested.
        /// </summary>
        protected void SuggestInterlockingCombinationInitialAddValues(InterlockingCombination IC)
        {

            ControlUnit cu = IC.ParentControlUnit;
            while (AreaPointExist(IC.Area, IC.Point))
            {
                IncAreaPoint(IC);
            }

            IC.Id = cu.InterlockingCombinations.SuggestId();
        }

        /// <summary>
        /// Configures the three sub-units of one physical detector. TwoAddr, Or and Decision share
        /// the default name, get separate loop unit Ids and have Functionality 0, 1 and 2.
        /// theParent must be a Loop, because the as cast otherwise yields null and the Id calls
        /// throw.
        /// </summary>
        protected void SuggestThreeFunctionalityAMD4300InitialValues(ThreeFunctionalityAMD4300 AMD, EBLObject theParent)
        {
            AMD.TwoAddr.Name = ResManager.DefaultName4300;
            AMD.Or.Name = ResManager.DefaultName4300;
            AMD.Decision.Name = ResManager.DefaultName4300;

            AMD.TwoAddr.Id = (theParent as Loop).SuggestLoopUnitId(AMD.TwoAddr);
            AMD.Or.Id = (theParent as Loop).SuggestLoopUnitId(AMD.Or);
            AMD.Decision.Id = (theParent as Loop).SuggestLoopUnitId(AMD.Decision);

            AMD.TwoAddr.Functionality = 0;
            AMD.Or.Functionality = 1;
            AMD.Decision.Functionality = 2;

            // Only TwoAddr's alarm points are reparented to the composite and given addresses. The
            // Or and Decision units reuse TwoAddr's smoke point, assigned just below.
            AlarmPoint[] APs = AMD.TwoAddr.GetAlarmPoints();
            foreach (AlarmPoint AP in APs)
                AP.Parent = AMD;

            SuggestAlarmPoints(theParent.ParentControlUnit, APs);

            AMD.Or.SmokeAlarmPoint = AMD.TwoAddr.SmokeAlarmPoint;
            AMD.Decision.SmokeAlarmPoint = AMD.TwoAddr.SmokeAlarmPoint;

            // The heat addresses are copied from the smoke points, so these lines must follow the
            // smoke point assignment above.
            AMD.Or.HeatAlarmPoint.Address = AMD.Or.SmokeAlarmPoint.Address;
            AMD.Decision.HeatAlarmPoint.Address = AMD.Decision.SmokeAlarmPoint.Address;

            // TwoAddr and Or use the same smoke and heat algorithm entries, while Decision uses a
            // single entry for both. In every case the alternative algorithm equals the regular
            // one, with AlwaysOff as its time channel.
            AMD.TwoAddr.SmokeAlgorithmData.RegularAlgorithm = Algorithms[2];
            AMD.TwoAddr.SmokeAlgorithmData.AlternativeAlgorithm = Algorithms[2];
            AMD.TwoAddr.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel = AlwaysOff;
            AMD.TwoAddr.HeatAlgorithmData.RegularAlgorithm = Algorithms[12];
            AMD.TwoAddr.HeatAlgorithmData.AlternativeAlgorithm = Algorithms[12];
            AMD.TwoAddr.HeatAlgorithmData.AlternativeAlgorithmTimeChannel = AlwaysOff;

            AMD.Or.SmokeAlgorithmData.RegularAlgorithm = Algorithms[2];
            AMD.Or.SmokeAlgorithmData.AlternativeAlgorithm = Algorithms[2];
            AMD.Or.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel = AlwaysOff;
            AMD.Or.HeatAlgorithmData.RegularAlgorithm = Algorithms[12];
            AMD.Or.HeatAlgorithmData.AlternativeAlgorithm = Algorithms[12];
            AMD.Or.HeatAlgorithmData.AlternativeAlgorithmTimeChannel = AlwaysOff;

            AMD.Decision.SmokeAlgorithmData.RegularAlgorithm = Algorithms[18];
            AMD.Decision.SmokeAlgorithmData.AlternativeAlgorithm = Algorithms[18];
            AMD.Decision.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel = AlwaysOff;
            AMD.Decision.HeatAlgorithmData.RegularAlgorithm = Algorithms[18];
            AMD.Decision.HeatAlgorithmData.AlternativeAlgorithm = Algorithms[18];
            AMD.Decision.HeatAlgorithmData.AlternativeAlgorithmTimeChannel = AlwaysOff;
        }


        /// <summary>
        /// The parent must be a DisplayUnitCollection, since the Id is suggested from that
        /// collection. Any other parent makes duc null and throws.
        /// </summary>
        protected void SuggestDisplayUnit5054_V2_11InitialValues(DisplayUnit5054_V2_11 du, EBLObject parent)
        {
            DisplayUnitCollection duc = parent as DisplayUnitCollection;
            du.Id = duc.SuggestId();

            du.Name = Resources.DefaultNameFBP5054;
            du.Type = DisplayUnit.FBP5054;
            du.BuzzerDisabled = false;

            // A single selector covering consecutive control units from 0 to
            // MaxNumberOfControlUnits - 1 is added. For example, if that maximum were 32, it would
            // span units 0 through 31.
            DisplayUnitSelector MyTest_1 = new DisplayUnitSelector();
            MyTest_1.SelectorFunction = DisplayUnitSelectorFunction.ConsecutiveControlUnits;
            MyTest_1.CU1 = 0;
            MyTest_1.CU2 = Constants.MaxNumberOfControlUnits - 1;
            du.SelectiveAlarmPresentationIntervals.Add(MyTest_1);
        }

        /// <summary>
        /// The RS485 defaults run first, so the FBP5054 name assigned afterwards is the last write
        /// to Name.
        /// </summary>
        protected void SuggestDisplayUnit5054InitialValues(DisplayUnit DU, EBLObject theParent)
        {
            SuggestRS485UnitInitialValues(DU, theParent);
            DU.Name = Resources.DefaultNameFBP5054;
        }
    }
}
