/*
 * Models one addressable device on a detection loop, holding the numeric type code that identifies
 * the device and its standby and alarm current draw. Static switch tables turn a type code into a
 * short display name, a panel SSD code or an address offset, and one scan turns an SSD code back
 * into a type code. Derived classes supply inputs, outputs, alarm points and algorithm data
 * through virtual getters. The base methods read those getters for address resolution, equality,
 * duplicate checks, display text, tree tooltips and tracing, and they skip any collection that
 * comes back null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.EBLWeb;
using ISSDUploader = BRARINIA.ZENRELIA.ISSDUploader;
using BRARINIA.ZENRELIA.IMsgDev;
using IProtocol = BRARINIA.ZENRELIA.Protocol.IProtocol;
using System.Diagnostics;
using SSDConstants = BRARINIA.ZENRELIA.G3.SSDConstants;
using static BRARINIA.ZENRELIA.G3.SSDConstants;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System.Windows.Forms.VisualStyles;
using System.Runtime.CompilerServices;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Abstract base for every addressable loop device. Derived classes supply inputs, outputs,
    /// alarm points and algorithm data; the base returns null for each of them, and every loop over
    /// those collections checks for null before use.
    /// </summary>
    public abstract class LoopUnit : EBLObject, IComparable
    {

        #region Types

        /// <summary>
        /// Type codes run upward from 1 with no gaps up to 121. Value 12 is the only one given two
        /// names. Every switch table in this class is keyed on these values, so renumbering one
        /// entry changes its name, SSD code and check-loop code together.
        /// </summary>
        public const uint ZoneInterface2821 = 1;
        public const uint OpticalSensor4301 = 2;
        public const uint HeatSensor3308 = 3;
        public const uint MultiSensor4300 = 4;
        public const uint ManualCallPoint3333 = 5;
        public const uint IOUnit3361 = 6;
        public const uint IOUnitWithTwoInputs3361 = 7;
        public const uint Addressable2VoltageOutputUnit3364 = 8;
        public const uint AddressableExternalPowerSupply3366 = 9;
        public const uint AddressableSiren3377 = 10;
        public const uint AddressableSounderBase3378 = 11;
        public const uint ShortCircuitIsolator4313 = 12;
        /// <summary>
        /// ShortCircuitIsolator4313 and ShortCircuitIsolator4370 share the code 12. A switch can
        /// hold only one of them, so the name and code tables list 4370 only. Both names stand for
        /// the same type value.
        /// </summary>
        public const uint ShortCircuitIsolator4370 = 12;
        public const uint IOUnitTwoOutputs9901 = 13;
        public const uint IOUnitTwoInputs9902 = 14;
        public const uint IOUnitZoneInterface9903 = 15;
        public const uint IOUnitTwoInputsTwoOutputs9904 = 16;
        public const uint IOUnitZoneInterfaceFor4Zones9905 = 17;
        public const uint AlarmDeviceUnit9906 = 18;
        public const uint PowerSupplyIsolator9907 = 19;
        public const uint IOUnitEightInputsEightOutputs9908 = 20;
        public const uint OpticalSmokeDetector9909 = 21;
        public const uint HeatDetector9910 = 22;
        public const uint ManualCallPoint9911 = 23;
        public const uint IOUnitFourOutputs9912 = 24;
        public const uint IOUnitEigthInputs9913 = 25;
        public const uint IOUnitTwoInputsTwoOutputs9915 = 26;
        /// <summary>
        /// GetSSDLoopTypeCode and GetCheckLoopTypeCode both give 3 for this code, the same as both
        /// plain 3361 entries. A reverse SSD lookup of 3 therefore resolves to IOUnit3361 (6), not
        /// to 27.
        /// </summary>
        public const uint IOUnit3361ForFanControl = 27;
        public const uint IOUnitAAFC = 28;
        public const uint IOUnit4364 = 29;
        /// <summary>
        /// LoopUnitTypeToLoopUnitString returns the 4610 short name for this code, and 4610
        /// consumption constants are defined further down.
        /// </summary>
        public const uint WirelessBaseStation = 30;
        /// <summary>
        /// The short name comes from the 4601 resource, and the 4601 consumption constants are both
        /// zero.
        /// </summary>
        public const uint WirelessSmokeDetector = 31;
        public const uint FR7SmokeDetectorType1 = 32;
        public const uint FR7SmokeDetectorType2 = 33;
        public const uint FR7SmokeDetectorType3 = 34;
        public const uint FR7SmokeDetectorBeamType1 = 35;
        public const uint FR7SmokeDetectorBeamType2 = 36;
        public const uint FR7SmokeDetector2Levels = 37;
        public const uint FR7HeatDetectorFixedTemp60 = 38;
        public const uint FR7HeatDetectorFixedTemp70 = 39;
        public const uint FR7HeatDetectorRateOfRiseType1 = 40;
        public const uint FR7HeatDetectorRateOfRiseType2 = 41;
        public const uint FR7MultiDetectorType2 = 42;
        public const uint FR7ZoneInterfaceUnit1I = 43;
        public const uint FR7ZoneInterfaceUnit4I = 44;
        public const uint FR7AddressableManualCallPoint = 45;
        public const uint FR7FourInputs = 46;
        public const uint FR7EightInputs = 47;
        public const uint FR7ShortCircuitIsolator = 48;
        public const uint FR7TwoGasAlarmPoints = 49;
        public const uint FR7TwoGasAlarmPointsDistributed = 50;
        public const uint FR7FourInterlockings = 51;
        public const uint FR7FourInterlockingsPlus = 52;
        public const uint FR7FourInterlockingsReturn = 53;
        public const uint FR7FourInterlockingsReturnPlus = 54;
        public const uint FR7TwoOutputsUnit = 55;
        public const uint FR7TwoSupervisedOutputsUnit = 56;
        public const uint FR7FourOutputsUnit = 57;
        public const uint FR7EightOutputsUnit = 58;
        public const uint FR7TwoInterlockingsDistributed = 59;
        public const uint FR7EightInterlockingUnitCentered = 60;
        public const uint FR7TwoInterlockingsReturnDistributed = 61;
        public const uint FR7FourInterlockingsReturnCentered = 62;
        public const uint FR7TwoInputsDistributed = 63;
        public const uint FR7FourInputsDistributed = 64;
        public const uint FR7EightInputsCentered = 65;
        public const uint FR7FourOutputsUnitDistributed = 66;
        /// <summary>
        /// GetSSDLoopTypeCode has no case for this code and returns 0. GetCheckLoopTypeCode gives
        /// 21, and the name lookup has its own 4461FC entry.
        /// </summary>
        public const uint FR7TwoOutputsUnitDistributed = 67;
        /// <summary>
        /// Named through the 4614 resource and mapped to SSD code 22. It appears far from the other
        /// wireless codes because codes are handed out in numeric order.
        /// </summary>
        public const uint FR7TwoSupervisedOutputsUnitDistributed = 68;
        public const uint FR7FourSupervisedOutputsUnitDistributed = 69;
        public const uint AddressableBeacon4380 = 70;
        public const uint IOMatrixBoard4582 = 71;
        public const uint ManualCallPointWithIsolator4433 = 72;
        /// <summary>
        /// Only GetCheckLoopTypeCode knows this code (71). The name lookup returns an empty string
        /// and GetSSDLoopTypeCode returns 0.
        /// </summary>
        public const uint ManualCallPoint2333 = 73;
        public const uint HeatDetector2340_2341 = 74;
        public const uint SmokeDetector2300 = 75;
        /// <summary>
        /// Neither this code nor the next (120) has a case in the name, SSD or check-loop tables.
        /// The name lookup gives an empty string, the SSD lookup gives 0, and GetCheckLoopTypeCode
        /// throws ArgumentException.
        /// </summary>
        public const uint SmokeDetector2304 = 76;
        public const uint AddressableSirenWithIsolator4477 = 77;
        /// <summary>
        /// Highest code in use. NumberOfLoopUnitTypes is defined from this constant rather than
        /// from a literal, so it tracks it automatically.
        /// </summary>
        public const uint AnalogMultiDetector4400 = 78;
        public const uint AnalogPhotoelectricSmokeDetector4401 = 79;
        public const uint AddressableDetectorBase2330 = 80;
        public const uint AddressableSounderBase3379 = 81;
        public const uint EnhancedLightIndicator4383 = 82;
        public const uint AspectLazeer = 83;
        public const uint AspectNitroGrizzle = 84;
        public const uint MultiDetectorWithCO4402 = 85;
        public const uint ExitLight = 86;
        public const uint OutputUnit4471 = 87;
        public const uint Repeater4585 = 88;
        public const uint OutputUnit4480 = 89;
        public const uint OutputUnit4482 = 90;
        public const uint ShortCircuitIsolator4415 = 91;
        public const uint GenericEightInEightOut = 92;
        public const uint SirenWithIsolator4487 = 93;
        public const uint Addressable2VoltageOutputUnit4464 = 94;
        public const uint PowerSupplyWithIsolator4466 = 95;
        public const uint AnalogMultiDetector4400i = 96;
        public const uint IOUnit4461 = 97;
        public const uint LI4418 = 98;
        public const uint AddressableSounderBase4479 = 99;
        public const uint IOUnit4462 = 100;
        public const uint DalrinorIOUnit1203 = 101;
        public const uint DalrinorIOUnit1202 = 102;
        public const uint DalrinorIOUnit1201 = 103;
        public const uint DalrinorIOUnit1200 = 104;
        public const uint DalrinorKeyLEDUnit1207 = 105;
        public const uint DalrinorKeyLEDUnit1208 = 106;
        public const uint DalrinorKeyLEDUnit1209 = 107;
        public const uint DalrinorKeyLEDUnit1210 = 108;
        public const uint DalrinorPowerSupply1204 = 109;
        public const uint IOUnit4461ForFanControl = 110;
        public const uint WirelessManualCallPoint = 111;
        public const uint OPT4401i = 112;
        public const uint WirelessLAAU4645 = 113;
        public const uint VisualAlarmDevice4381 = 114;       
        public const uint IOUnit4460 = 115;
        public const uint VAD4483 = 116;
        public const uint AMD5400i = 117;
        public const uint SmokeDetector5401i = 118;
        public const uint WirelessMultiDetector4621 = 119;
        public const uint WirelessBaseStation4630 = 120;
        public const uint OPT5401i = 121;

        /// <summary>
        /// Upper bound for scans over type codes. GetLoopUnitTypeFromLoopUnitSSDType loops from 1
        /// to this value, so any type added with a higher number must also raise this constant or
        /// it will never be found.
        /// </summary>
        public const uint NumberOfLoopUnitTypes = OPT5401i;

        #endregion


        #region Consumption   EN 50. 4...7                 

        /// <summary>
        /// Current draw figures per device type. Quiescent is the standby draw, Active the draw in
        /// alarm, and Alternative values cover a second operating variant. They are passed to the
        /// constructor and kept per instance.
        /// </summary>
        public const double QuiescentConcumption5400i = 0.325;      
        /// <summary>
        /// Alarm draw is the standby draw plus 1.0 for this family; the same 0.325 / 1.325 pair
        /// recurs for 5401i, 4400, 4400i, 4401 and the CO detector.
        /// </summary>
        public const double ActiveConcumption5400i = 1.325;         

        public const double QuiescentConcumption5401i = 0.325;      
        public const double ActiveConcumption5401i = 1.325;         

        /// <summary>
        /// Equal quiescent and active values mean the unit adds the same draw to a loop total
        /// whether in standby or in alarm.
        /// </summary>
        public const double QuiescentConcumption4460 = 1.7;         
        public const double ActiveConcumption4460 = 1.7;            

        public const double QuiescentConcumption4462 = 3.0;         
        public const double ActiveConcumption4462 = 3.0;            

        public const double QuiescentConcumption4466 = 6.0;         
        public const double ActiveConcumption4466 = 6.0;            

        /// <summary>
        /// A second pair for 4418, named NormalMode, is defined further down with the same
        /// quiescent value but a different active value.
        /// </summary>
        public const double QuiescentConcumption4418 = 1.6;        
        public const double ActiveConcumption4418 = 5.0;            

        public const double QuiescentConcumptionGenericEightInEightOut = 1.0;   
        public const double ActiveConcumptionGenericEightInEightOut = 1.0;      

        /// <summary>
        /// 4480 and 4482 define a quiescent figure only. Any caller that needs their active draw
        /// has to take it from somewhere else.
        /// </summary>
        public const double QuiescentConcumption4482 = 2.5;      
        public const double QuiescentConcumption4480 = 2.5;         

        /// <summary>
        /// 4585 is the repeater type; its draw matches the 4471 output unit below.
        /// </summary>
        public const double QuiescentConcumption4585 = 5.7;
        public const double ActiveConcumption4585 = 5.7;            

        public const double QuiescentConcumption4471 = 5.7;
        public const double ActiveConcumption4471 = 5.7;            

        /// <summary>
        /// The largest alarm draw of any pair here. The 20.0 active figure is four times the 5.0
        /// quiescent one.
        /// </summary>
        public const double QuiescentConcumption2821 = 5.0;         
        public const double ActiveConcumption2821 = 20.0;
        
        public const double QuiescentConcumption4301 = 0.3;
        public const double ActiveConcumption4301 = 2.3;

        public const double QuiescentConcumption3308 = 0.3;
        public const double ActiveConcumption3308 = 2.3;

        public const double QuiescentConcumption4300 = 0.3;
        public const double ActiveConcumption4300 = 2.3;

        public const double QuiescentConcumption3333 = 2.0;
        public const double ActiveConcumption3333 = 5.0;

        public const double QuiescentConcumption3361 = 2.2;
        public const double ActiveConcumption3361 = 2.2;
        /// <summary>
        /// Third figure for 3361, larger than its plain active value of 2.2. Nothing in this class
        /// chooses between the two, so that choice lies with whatever passes the values to the
        /// constructor or overrides ActiveConsumption.
        /// </summary>
        public const double AlternativeActiveConcumption3361 = 12.0;

        public const double QuiescentConcumption3364 = 6.0;
        public const double ActiveConcumption3364 = 6.0;

        public const double QuiescentConcumption3366 = 15.0;
        public const double ActiveConcumption3366 = 15.0;

        public const double QuiescentConcumption3377 = 1.0;
        public const double ActiveConcumption3377 = 13.0;

        public const double QuiescentConcumption3378 = 2.0;
        public const double ActiveConcumption3378 = 12.0;

        public const double QuiescentConcumption3379 = 0.75;
        public const double ActiveConcumption3379 = 2.5;
        /// <summary>
        /// For 3379 the alternative active figure (4.5) is above the plain one (2.5), while for
        /// 4479 just below the order is reversed (1.5 against 3.5). Callers cannot assume the
        /// alternative is always the larger.
        /// </summary>
        public const double AlternativeActiveConcumption3379 = 4.5;

        public const double QuiescentConcumption4479 = 0.75;
        public const double ActiveConcumption4479 = 3.5;
        public const double AlternativeActiveConcumption4479 = 1.5;

        /// <summary>
        /// Type code 12 is shared by 4313 and 4370, yet the two carry different figures here (2.2
        /// against 1.3 below). Which pair a unit gets depends on which constants are handed to its
        /// constructor.
        /// </summary>
        public const double QuiescentConcumption4370 = 2.2;
        public const double ActiveConcumption4370 = 2.2;

        public const double QuiescentConcumption4313 = 1.3;
        public const double ActiveConcumption4313 = 1.3;

        /// <summary>
        /// The 99xx pairs below mostly use 2.2. 9903 has an active value of 12.0, and 9905, 9912,
        /// 9913 and 9915 use 4.0 for both values.
        /// </summary>
        public const double QuiescentConcumption9901 = 2.2;
        public const double ActiveConcumption9901 = 2.2;

        public const double QuiescentConcumption9902 = 2.2;
        public const double ActiveConcumption9902 = 2.2;

        public const double QuiescentConcumption9903 = 2.2;
        public const double ActiveConcumption9903 = 12.0;

        public const double QuiescentConcumption9904 = 2.2;
        public const double ActiveConcumption9904 = 2.2;

        public const double QuiescentConcumption9905 = 4.0;
        public const double ActiveConcumption9905 = 4.0;

        public const double QuiescentConcumption9906 = 2.2;
        public const double ActiveConcumption9906 = 2.2;

        public const double QuiescentConcumption9907 = 2.2;
        public const double ActiveConcumption9907 = 2.2;

        public const double QuiescentConcumption9908 = 2.2;
        public const double ActiveConcumption9908 = 2.2;

        public const double QuiescentConcumption9909 = 2.2;
        public const double ActiveConcumption9909 = 2.2;

        public const double QuiescentConcumption9910 = 2.2;
        public const double ActiveConcumption9910 = 2.2;

        public const double QuiescentConcumption9911 = 2.2;
        public const double ActiveConcumption9911 = 2.2;

        public const double QuiescentConcumption9912 = 4.0;
        public const double ActiveConcumption9912 = 4.0;

        public const double QuiescentConcumption9913 = 4.0;
        public const double ActiveConcumption9913 = 4.0;

        public const double QuiescentConcumption9915 = 4.0;
        public const double ActiveConcumption9915 = 4.0;

        public const double QuiescentConcumptionAAFC = 2.0;
        public const double ActiveConcumptionAAFC = 5.0;

        public const double QuiescentConcumption4364 = 2.2;
        public const double ActiveConcumption4364 = 2.2;

        /// <summary>
        /// Figures for the device whose short name is used by WirelessBaseStation (code 30).
        /// </summary>
        public const double QuiescentConcumption4610 = 6.0;
        public const double ActiveConcumption4610 = 6.0;

        /// <summary>
        /// 4601 draws nothing from the loop, so both figures are zero and it adds nothing to a loop
        /// current total.
        /// </summary>
        public const double QuiescentConcumption4601 = 0;
        public const double ActiveConcumption4601 = 0;
        
        /// <summary>
        /// From here on, pairs are for the 43xx, 23xx and 44xx devices, each keyed by the number in
        /// its type name.
        /// </summary>
        public const double QuiescentConcumption4380 = 1.7;
        public const double ActiveConcumption4380 = 5.0;            

        public const double QuiescentConcumption4383 = 1.5;
        public const double ActiveConcumption4383 = 3.5;

        public const double QuiescentConcumption4582 = 6.0;
        public const double ActiveConcumption4582 = 6.0;            

        public const double QuiescentConcumption2333 = 2.0;        
        public const double ActiveConcumption2333 = 5.0;            

        public const double QuiescentConcumption2340_2341 = 2.0;    
        public const double ActiveConcumption2340_2341 = 5.0;       

        public const double QuiescentConcumption2300 = 1.7;
        public const double ActiveConcumption2300 = 3.7;

        public const double QuiescentConcumption2304 = 1.8;         
        public const double ActiveConcumption2304 = 3.8;            

        public const double QuiescentConcumption4433 = 1.6;
        public const double ActiveConcumption4433 = 2.7;

        public const double QuiescentConcumption4477 = 1.8;
        public const double ActiveConcumption4477 = 10.0;

        public const double QuiescentConcumption4487 = 2.0;
        public const double ActiveConcumption4487 = 10.0;

        public const double QuiescentConcumption4400 = 0.325;
        public const double ActiveConcumption4400 = 1.325;

        public const double QuiescentConcumption4400i = 0.325;
        public const double ActiveConcumption4400i = 1.325;

        public const double QuiescentConcumption4401 = 0.325;
        public const double ActiveConcumption4401 = 1.325;

        public const double QuiescentConcumption2330 = 1.7;
        /// <summary>
        /// 2330 is the one device with both an alternative quiescent and an alternative active
        /// figure. The alternative active value 15.4 is about four times the plain 3.9.
        /// </summary>
        public const double AlternativeQuiescentConcumption2330 = 3.5;
        public const double ActiveConcumption2330 = 3.9;
        public const double AlternativeActiveConcumption2330 = 15.4;

        /// <summary>
        /// Types 83 and 84 use identical figures, just as they share check-loop and SSD code 44.
        /// </summary>
        public const double QuiescentConcumptionAspectLazeer = 2.1;
        public const double ActiveConcumptionAspectLazeer = 2.1;

        public const double QuiescentConcumptionAspectNitroGrizzle = 2.1;
        public const double ActiveConcumptionAspectNitroGrizzle = 2.1;

        /// <summary>
        /// Named after the CO detector rather than a device number. The type
        /// MultiDetectorWithCO4402 also takes its short name from the CODetector resource.
        /// </summary>
        public const double QuiescentConcumptionCODetector = 0.325;
        public const double ActiveConcumptionCODetector = 1.325;

        public const double QuiescentConcumptionExitLight = 2.3;
        public const double ActiveConcumptionExitLight = 2.3;

        public const double QuiescentConcumption4464 = 5.3;
        public const double ActiveConcumption4464 = 5.3;            

        public const double QuiescentConcumption4461 = 4.3;
        public const double ActiveConcumption4461 = 4.3;
        /// <summary>
        /// 4461 has alternatives for both figures; its alternative active draw of 15.0 is about 3.5
        /// times the plain 4.3.
        /// </summary>
        public const double AlternativeQuiescentConcumption4461 = 5.8;
        public const double AlternativeActiveConcumption4461 = 15.0;

        public const double QuiescentConcumption2218 = 0.0;
        public const double ActiveConcumption2218 = 1.0;

        /// <summary>
        /// The NormalMode pair keeps 1.6 quiescent but raises active to 5.2, against 5.0 in the
        /// plain 4418 pair above.
        /// </summary>
        public const double QuiescentConcumption4418NormalMode = 1.6;
        public const double ActiveConcumption4418NormalMode = 5.2;      

        public const double QuiescentConcumption4381 = 1.6;
        public const double ActiveConcumption4381 = 8.0;

        public const double QuiescentConcumption4483 = 1.5;
        public const double ActiveConcumption4483 = 3.5;

        /// <summary>
        /// Figures for the device number that ends the name of type code 120,
        /// WirelessBaseStation4630.
        /// </summary>
        public const double QuiescentConcumption4630 = 6.0;
        public const double ActiveConcumption4630 = 6.0;
        #endregion

        #region Private
        /// <summary>
        /// Set once by the constructor and copied only by Assign. The virtual properties below
        /// return these values unless a derived class overrides them.
        /// </summary>
        private double _QuiescentConsumption;
        /// <summary>
        /// Backs ActiveConsumption the same way _QuiescentConsumption backs QuiescentConsumption.
        /// Neither is exposed for writing, so outside the constructor only Assign changes them.
        /// </summary>
        private double _ActiveConsumption;
        /// <summary>
        /// Static, so one setting applies to the ToString output of every LoopUnit instance in the
        /// process at once.
        /// </summary>
        private static bool showIdInToString = false;

        #endregion

        #region Properties
        /// <summary>
        /// Holds one of the type codes above. It drives the name, offset and panel-code lookups,
        /// and EBLEquals compares it.
        /// </summary>
        public uint Type;

        /// <summary>
        /// Derived classes can override this to pick a figure at run time. The base getter only
        /// returns the value fixed at construction or copied by Assign.
        /// </summary>
        public virtual double ActiveConsumption
        {            
            get
            {
                return this._ActiveConsumption;
            }
        }

        public virtual double QuiescentConsumption
        {            
            get
            {
                return this._QuiescentConsumption;
            }
        }

        /// <summary>
        /// Defaults to false. Derived types override it to report a limited active draw.
        /// </summary>
        public virtual bool IsLimitedActive
        {
            get
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Reverse lookup from a panel SSD code back to a type code, scanning from the lowest
        /// number upwards. Several types share one SSD code: 24 is used by all the 99xx units and
        /// 4364, and 3 by both 3361 variants and 3361 fan control. In those cases the lowest type
        /// number wins, so code 24 maps to 13 (IOUnitTwoOutputs9901). Returns -1 when no type
        /// matches.
        /// </summary>
        public static int GetLoopUnitTypeFromLoopUnitSSDType(eLoopUnitSSDType t)
        {
            // Each i runs through the full GetSSDLoopTypeCode switch. Example for t = 3: i = 1
            // gives 36, i = 2 gives 9, i = 3 gives 1, i = 4 gives 8, i = 5 gives 2, i = 6 gives 3,
            // so 6 is returned. A t of 0 matches the first code without a case, which is 20.
            for (uint i = 1; i <= NumberOfLoopUnitTypes; i++)
                if (GetSSDLoopTypeCode(i) == (int)t)
                    return (int)i;
            // The sentinel is negative, so callers must test the sign before casting the result
            // back to uint.
            return -1;
        }

        /// <summary>
        /// Devices of the 23xx family and 2821 are addressed with 128 added to their number. Every
        /// other type uses an offset of 0.
        /// </summary>
        public int GetNMASTAddressOffset()
        {
            // Reads the instance Type field, so the result follows Type if it is changed after
            // construction.
            switch (Type)
            {
                case ZoneInterface2821:
                case ManualCallPoint2333:
                case HeatDetector2340_2341:
                case SmokeDetector2300:
                case SmokeDetector2304:
                case AddressableDetectorBase2330:
                    return 128;
            }

            // Includes 4433 and the 4400 series: only the six cases above receive the 128 offset.
            return 0;
        }

        /// <summary>
        /// Short display name for a type code. GenericEightInEightOut uses a fixed string, and
        /// unknown types return an empty string instead of throwing. Not every code has a case
        /// here, so 9915, 4415, 4582, 4483, 5400i, 4621 and 4630 also come back empty.
        /// </summary>
        public static string LoopUnitTypeToLoopUnitString(uint theLoopUnitType)
        {
            // ShortCircuitIsolator4370 and ShortCircuitIsolator4313 are the same constant, so the
            // single 4370 case below also names units created with the 4313 code.
            switch (theLoopUnitType)
            {
                case LoopUnit.ZoneInterface2821:
                    return Resources.LoopUnitTypeNameShort2821;
                case LoopUnit.OpticalSensor4301:
                    return Resources.LoopUnitTypeNameShort4301;
                case LoopUnit.HeatSensor3308:
                    return Resources.LoopUnitTypeNameShort3308;
                case LoopUnit.MultiSensor4300:
                    return Resources.LoopUnitTypeNameShort4300;
                case LoopUnit.ManualCallPoint3333:
                    return Resources.LoopUnitTypeNameShort3333;
                case LoopUnit.IOUnit3361:
                    // Both 3361 codes use different resources: the plain IOUnit3361 takes the ZI
                    // variant, while the two-input code takes the unsuffixed 3361 name.
                    return Resources.LoopUnitTypeNameShort3361ZI;
                case LoopUnit.IOUnitWithTwoInputs3361:
                    return Resources.LoopUnitTypeNameShort3361;
                case LoopUnit.Addressable2VoltageOutputUnit3364:
                    return Resources.LoopUnitTypeNameShort3364;
                case LoopUnit.AddressableExternalPowerSupply3366:
                    return Resources.LoopUnitTypeNameShort3366;
                case LoopUnit.AddressableSiren3377:
                    return Resources.LoopUnitTypeNameShort3377;
                case LoopUnit.AddressableSounderBase3378:
                    return Resources.LoopUnitTypeNameShort3378;
                case LoopUnit.ShortCircuitIsolator4370:
                    return Resources.LoopUnitTypeNameShort4370;
                case LoopUnit.IOUnitTwoOutputs9901:
                    return Resources.LoopUnitTypeNameShort9901;
                case LoopUnit.IOUnitTwoInputs9902:
                    return Resources.LoopUnitTypeNameShort9902;
                case LoopUnit.IOUnitZoneInterface9903:
                    return Resources.LoopUnitTypeNameShort9903;
                case LoopUnit.IOUnitTwoInputsTwoOutputs9904:
                    return Resources.LoopUnitTypeNameShort9904;
                case LoopUnit.IOUnitZoneInterfaceFor4Zones9905:
                    return Resources.LoopUnitTypeNameShort9905;
                case LoopUnit.AlarmDeviceUnit9906:
                    return Resources.LoopUnitTypeNameShort9906;
                case LoopUnit.PowerSupplyIsolator9907:
                    return Resources.LoopUnitTypeNameShort9907;
                case LoopUnit.IOUnitEightInputsEightOutputs9908:
                    return Resources.LoopUnitTypeNameShort9908;
                case LoopUnit.OpticalSmokeDetector9909:
                    return Resources.LoopUnitTypeNameShort9909;
                case LoopUnit.HeatDetector9910:
                    return Resources.LoopUnitTypeNameShort9910;
                case LoopUnit.ManualCallPoint9911:
                    return Resources.LoopUnitTypeNameShort9911;
                case LoopUnit.IOUnitFourOutputs9912:
                    return Resources.LoopUnitTypeNameShort9912;
                case LoopUnit.IOUnitEigthInputs9913:
                    return Resources.LoopUnitTypeNameShort9913;
                case LoopUnit.IOUnit3361ForFanControl:
                    return Resources.LoopUnitTypeNameShort3361FC;
                case LoopUnit.IOUnitAAFC:
                    return Resources.LoopUnitTypeNameShortAAFC;
                case LoopUnit.WirelessBaseStation:
                    // The wireless codes take their names from resources keyed by device numbers
                    // (4610, 4601, 4614) rather than by the constant names.
                    return Resources.LoopUnitTypeNameShort4610;
                case LoopUnit.WirelessSmokeDetector:
                    return Resources.LoopUnitTypeNameShort4601;
                case LoopUnit.WirelessManualCallPoint:
                    return Resources.LoopUnitTypeNameShort4614;
                case LoopUnit.AddressableBeacon4380:
                    return Resources.LoopUnitTypeNameShort4380;
                case LoopUnit.ManualCallPoint2333:
                    return Resources.LoopUnitTypeNameShort2333;
                case LoopUnit.HeatDetector2340_2341:
                    return Resources.LoopUnitTypeNameShort2340_2341;
                case LoopUnit.SmokeDetector2300:
                    return Resources.LoopUnitTypeNameShort2300;
                case LoopUnit.SmokeDetector2304:
                    return Resources.LoopUnitTypeNameShort2304;
                case LoopUnit.ManualCallPointWithIsolator4433:
                    return Resources.LoopUnitTypeNameShort4433;
                case LoopUnit.AddressableSirenWithIsolator4477:
                    return Resources.LoopUnitTypeNameShort4477;
                case LoopUnit.AnalogMultiDetector4400:
                    return Resources.LoopUnitTypeNameShort4400;
                case LoopUnit.AnalogPhotoelectricSmokeDetector4401:
                    return Resources.LoopUnitTypeNameShort4401;
                case LoopUnit.OPT4401i:
                    return Resources.LoopUnitTypeNameShort4401i;
                case LoopUnit.OPT5401i:
                    return Resources.LoopUnitTypeNameShort5401i;
                case LoopUnit.AddressableDetectorBase2330:
                    return Resources.LoopUnitTypeNameShort2330;
                case LoopUnit.EnhancedLightIndicator4383:
                    return Resources.LoopUnitTypeNameShort4383;
                case LoopUnit.MultiDetectorWithCO4402:
                    return Resources.LoopUnitTypeNameShortCODetector;
                case LoopUnit.AspectLazeer:
                    return Resources.LoopUnitTypeNameShortAspectLazeer;
                case LoopUnit.AspectNitroGrizzle:
                    return Resources.LoopUnitTypeNameShortAspectNitroGrizzle;
                case LoopUnit.ExitLight:
                    return Resources.LoopUnitTypeNameShortExitLight;
                case LoopUnit.OutputUnit4471:
                    return Resources.LoopUnitTypeNameShort4471;
                case LoopUnit.OutputUnit4480:
                    return Resources.LoopUnitTypeNameShort4480;
                case LoopUnit.OutputUnit4482:
                    return Resources.LoopUnitTypeNameShort4482;
                case LoopUnit.PowerSupplyWithIsolator4466:
                    return Resources.LoopUnitTypeNameShort4466;
                case LoopUnit.GenericEightInEightOut:
                    // The only case that returns a string literal instead of a Resources entry.
                    return "8I/8O";
                case LoopUnit.SirenWithIsolator4487:
                    return Resources.LoopUnitTypeNameShort4487;
                case LoopUnit.Repeater4585:
                    return Resources.LoopUnitTypeNameShort4585;
                case LoopUnit.Addressable2VoltageOutputUnit4464:
                    return Resources.LoopUnitTypeNameShort4464;
                case LoopUnit.AnalogMultiDetector4400i:
                    return Resources.LoopUnitTypeNameShort4400i;
                case LoopUnit.IOUnit4461:
                    return Resources.LoopUnitTypeNameShort4461;
                case LoopUnit.IOUnit4461ForFanControl:
                    return Resources.LoopUnitTypeNameShort4461FC;
                case LoopUnit.IOUnit4462:
                    return Resources.LoopUnitTypeNameShort4462;
                case LoopUnit.AddressableSounderBase4479:
                    return Resources.LoopUnitTypeNameShort4479;
                case LoopUnit.AddressableSounderBase3379:
                    return Resources.LoopUnitTypeNameShort3379;
                case LoopUnit.LI4418:
                    return Resources.LoopUnitTypeNameShort4418;
                case LoopUnit.DalrinorIOUnit1200:
                    return Resources.LoopUnitTypeNameShort1200;
                case LoopUnit.DalrinorIOUnit1201:
                    return Resources.LoopUnitTypeNameShort1201;
                case LoopUnit.DalrinorIOUnit1202:
                    return Resources.LoopUnitTypeNameShort1202;
                case LoopUnit.DalrinorIOUnit1203:
                    return Resources.LoopUnitTypeNameShort1203;
                case LoopUnit.DalrinorPowerSupply1204:
                    return Resources.LoopUnitTypeNameShort1204;
                case LoopUnit.DalrinorKeyLEDUnit1207:
                    return Resources.LoopUnitTypeNameShort1207;
                case LoopUnit.DalrinorKeyLEDUnit1208:
                    return Resources.LoopUnitTypeNameShort1208;
                case LoopUnit.DalrinorKeyLEDUnit1209:
                    return Resources.LoopUnitTypeNameShort1209;
                case LoopUnit.DalrinorKeyLEDUnit1210:
                    return Resources.LoopUnitTypeNameShort1210;
                case LoopUnit.VisualAlarmDevice4381:
                    return Resources.LoopUnitTypeNameShort4381;
                case LoopUnit.IOUnit4460:
                    return Resources.LoopUnitTypeNameShort4460;
                case LoopUnit.WirelessLAAU4645:
                    return Resources.LoopUnitTypeNameShort4645;
                // Codes missing from the cases above fall through here. That includes
                // IOUnitEightInputsEightOutputs9908, IOUnit4364, IOMatrixBoard4582,
                // ShortCircuitIsolator4415 and VAD4483.
                default:
                    return String.Empty;
            }
        }

        public override bool Matches(FindArgs args)
        {
            // Besides the base match, a search also hits on any part of the technical number text,
            // using the comparison the caller asked for.
            return base.Matches(args) || (TechnicalNumber.ToString().IndexOf(args.Text, args.Comparsion) >= 0);
        }

        /// <summary>
        /// Writes to this property affect all units, including ones already shown; displays have to
        /// be refreshed to pick up the change.
        /// </summary>
        public static bool ShowIdInToString { get { return showIdInToString; } set { showIdInToString = value; } }

        /// <summary>
        /// Defaults to the unit's own Id only. Units that take up several loop addresses override
        /// this method.
        /// </summary>
        protected virtual uint[] GetAdresses()
        {
            // The base unit occupies exactly one loop address, its Id.
            return new uint[] { Id };
        }
        /// <summary>
        /// Calls GetAdresses on every read. In the base class that builds a new array each time, so
        /// changing the returned array does not change the unit.
        /// </summary>
        public uint[] Addresses
        {
            get
            {
                return GetAdresses();
            }
        }

        #region EBLObject
        /// <summary>
        /// A loop unit is its own parent loop unit, which ends any upward search at this level.
        /// </summary>
        public override LoopUnit ParentLoopUnit
        {
            get
            {
                return this;
            }
        }

        public override string IdName
        {
            get
            {
                // The Id is inserted into a format string from ResManager, so the wording comes
                // entirely from that resource.
                return String.Format(global::BRARINIA.ZENRELIA.DotNetResources.ResManager.IdNameLoopUnit, Id);
            }
        }

        public override string EBLAddress
        {
            get
            {
                // The address is built by adding "U" and the Id to the parent's address.
                // FindEBLObjectWithEBLAddress walks the same form back down.
                return this._Parent.EBLAddress + "U" + this.Id.ToString();
            }
        }

        /// <summary>
        /// Resolves the rest of an address below this unit. An empty remainder means this unit
        /// itself. 'I' selects an input by Id. 'O', 'R' and 'S' all select from the outputs. Any
        /// other prefix, or an Id that is not found, returns null.
        /// </summary>
        public override EBLObject FindEBLObjectWithEBLAddress(string Address)
        {
            // This is where recursion stops: each level removes its own prefix and passes the
            // remainder down, and the object reached when nothing is left is the answer.
            if (Address == String.Empty)
            {
                return this;
            }
            char c;
            int i;
            // Takes the next prefix letter and number off the front of Address, leaving the
            // remainder for the child to resolve.
            Tools.NextFromEBLAddress(ref Address, out c, out i);
           
            // Only the first input whose Id equals the parsed number is followed, so duplicate Ids
            // past the first can never be reached by address.
            if (c == 'I')
            {
                Input[] I = GetInputs();
                if (I != null)
                {
                    foreach (Input o in I)
                    {
                        if (o.Id == i)
                        {
                            return o.FindEBLObjectWithEBLAddress(Address);
                        }
                    }
                } 
                // An 'I' address that does not resolve returns null here. It is not retried
                // against the outputs.
                return null; 
            }
            else if ((c == 'O') || (c == 'R') || (c == 'S'))
            {
                // The letter is not used to filter the outputs. "O3", "R3" and "S3" all reach the
                // same output with Id 3.
                Output[] O = GetOutputs();
                if (O != null)
                {
                    foreach (Output o in O)
                    {
                        if (o.Id == i)
                        {
                            return o.FindEBLObjectWithEBLAddress(Address);
                        }
                    }
                } 
                return null; 
            }
            // Any prefix letter besides I, O, R and S lands here.
            return null;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// The consumption figures are fixed here from the constants for the type. The serial
        /// number starts as a new empty object, and the LED and MLAR flags start cleared.
        /// </summary>
        public LoopUnit(string theName, uint theId, EBLObject theParent, uint theType, double theNormalQC, double theActiveQC)
            : base(theName, theId, theParent)
        {
            // Type is a public field. The name, offset and code lookups all read its current
            // value, not the value passed here.
            this.Type = theType;
            this._QuiescentConsumption = theNormalQC;
            this._ActiveConsumption = theActiveQC;

            // LED and MLAR state start cleared for every new unit whatever its type; ToString
            // prints the LED suffix only once LedOn is set later.
            this.LedOn = false;
            // Each unit gets its own serial number object. Because EBLEquals compares serial
            // numbers with !=, two fresh units may differ on this object alone.
            this.SerialNumber = new LoopUnitSerialNumber();
            this.MLAR = false;
            this.MLARId = 0;
        }

        /// <summary>
        /// For units whose type has no consumption figures: both draws are zero.
        /// </summary>
        public LoopUnit(string theName, uint theId, EBLObject theParent, uint theType)
            : this(theName, theId, theParent, theType, 0, 0)
        {
        }

        #endregion

        #region AlarmPoints

        /// <summary>
        /// All overloads set Parent to this unit, so an alarm point never exists without an owner.
        /// </summary>
        public virtual AlarmPoint CreateAlarmPoint()
        {
            // The object initializer assigns Parent after the AlarmPoint constructor has run, so
            // code inside that constructor still sees no parent.
            return new AlarmPoint() { Parent = this };
        }
        /// <summary>
        /// This overload and the next differ only in the sixth argument: a dependent time channel
        /// object here, a delayed flag there.
        /// </summary>
        public virtual AlarmPoint CreateAlarmPoint(uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText)
        {
            return new AlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, theFreeText) { Parent = this };
        }
        public virtual AlarmPoint CreateAlarmPoint(uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, bool fDelayed, string theFreeText)
        {
            return new AlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, fDelayed, theFreeText) { Parent = this };
        }
        /// <summary>
        /// The widest overload, adding a quiet flag and an alarm source to the
        /// dependent-time-channel form.
        /// </summary>
        public virtual AlarmPoint CreateAlarmPoint(uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, bool fQuiet, eAlarmSource theAlarmSource, string theFreeText)
        {
            return new AlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, fQuiet, theAlarmSource, theFreeText) { Parent = this };
        }

        /// <summary>
        /// Same ownership rule for zone line alarm points: Parent is set right after construction.
        /// </summary>
        public virtual ZoneLineAlarmPoint CreateZoneLineAlarmPoint()
        {
            return new ZoneLineAlarmPoint() { Parent = this };
        }

        /// <summary>
        /// The base unit has no alarm points. Callers must handle a null result, which means there
        /// are none, as opposed to an empty array.
        /// </summary>
        public virtual AlarmPoint[] GetAlarmPoints()
        {
            return null;
        }


        #endregion

        #region Algos

        /// <summary>
        /// A null return, like the other collection getters, makes EBLEquals skip the algorithm
        /// comparison for this unit.
        /// </summary>
        public virtual AlgorithmData[] GetAlgorithmData()
        {
            return null;
        }

        /// <summary>
        /// Counts first and then fills, so the array size exactly matches the number of pre-alarm
        /// inputs. A Trigger that is not an AlarmPoint leaves a null entry in the array. Returns
        /// null when the unit has no inputs.
        /// </summary>
        public virtual AlarmPoint[] GetPreAlarmPoints()
        {
            // Example: three inputs where the second and third report IsPreAlarmPointType. The
            // first pass counts 2, the second fills positions 0 and 1, and a two-element array
            // comes back.
            Input[] I = GetInputs();
            if (I != null)
            {
                int c = 0;
                for (int i = 0; i < I.Length; i++)
                {
                    if (I[i].IsPreAlarmPointType)
                    {
                        c++;
                    }
                }
                // An empty array, not null, comes back when inputs exist but none is a pre-alarm
                // type. Callers can tell "no inputs" (null) from "no pre-alarm inputs" (length 0).
                AlarmPoint[] A = new AlarmPoint[c];
                // The counter is reset and reused as the write index for the second pass.
                c = 0;
                for (int i = 0; i < I.Length; i++)
                {
                    if (I[i].IsPreAlarmPointType)
                    {
                        A[c++] = I[i].Trigger as AlarmPoint;
                    }
                }
                return A;
            }

            return null;
        }

        #endregion

        #region Equals
       
        /// <summary>
        /// Structural comparison. A collection is compared only when both sides return non-null, so
        /// null on one side and items on the other still counts as equal. Items are compared in
        /// order by position. The base fields, serial number, type and technical number are checked
        /// after the collections.
        /// </summary>
        public override bool EBLEquals(EBLObject obj)
        {
            // An obj that is not a LoopUnit, including null, gives false straight away at the end.
            LoopUnit LU = obj as LoopUnit;
            if (LU != null)
            {
                // Inputs
                Input[] I1 = this.GetInputs();
                Input[] I2 = LU.GetInputs();
                if ((I2 != null) && (I1 != null))
                {
                    // Differing lengths give false before any item is compared, so the loop below
                    // never reads past either array.
                    if (I1.Length != I2.Length)
                    {
                        return false;
                    }
                    // After the length check both arrays have the same length, so bounding by I2
                    // is the same as bounding by I1. The same holds for the three loops below.
                    for (int i = 0; i < I2.Length; i++)
                    {
                        if (!I1[i].EBLEquals(I2[i]))
                        {
                            return false;
                        }
                    }
                }

                // Outputs
                Output[] O1 = this.GetOutputs();
                Output[] O2 = LU.GetOutputs();
                if ((O2 != null) && (O1 != null))
                {
                    if (O1.Length != O2.Length)
                    {
                        return false;
                    }
                    for (int i = 0; i < O2.Length; i++)
                    {
                        if (!O1[i].EBLEquals(O2[i]))
                        {
                            return false;
                        }
                    }
                }

                // AlarmPoints
                AlarmPoint[] A1 = this.GetAlarmPoints();
                AlarmPoint[] A2 = LU.GetAlarmPoints();
                if ((A2 != null) && (A1 != null))
                {
                    if (A1.Length != A2.Length)
                    {
                        return false;
                    }
                    for (int i = 0; i < A2.Length; i++)
                    {
                        if (!A1[i].EBLEquals(A2[i]))
                        {
                            return false;
                        }
                    }
                }

                // Algo
                AlgorithmData[] D1 = this.GetAlgorithmData();
                AlgorithmData[] D2 = LU.GetAlgorithmData();
                if ((D2 != null) && (D1 != null))
                {
                    if (D1.Length != D2.Length)
                    {
                        return false;
                    }
                    for (int i = 0; i < D2.Length; i++)
                    {
                        if (!D1[i].EBLEquals(D2[i]))
                        {
                            return false;
                        }
                    }
                }

                // Runs only after all four collection checks pass, so a mismatch in any collection
                // ends the method before the base comparison.
                if (!base.EBLEquals(obj))
                {
                    return false;
                }

                // Serial numbers are compared by reference unless LoopUnitSerialNumber defines its
                // own != operator.
                if (this.SerialNumber != LU.SerialNumber)
                {
                    return false;
                }


                // Units of one runtime class can still differ in Type, since the same class may be
                // built with different codes.
                if (Type != LU.Type)
                {
                    return false;
                }
              
                // TechnicalNumber is computed from the parent control unit, loop and Id. Two units
                // with equal settings placed under different parents therefore compare unequal
                // here.
                if (!TechnicalNumber.Equals(LU.TechnicalNumber))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        #endregion

        #region Inputs/Outputs

        /// <summary>
        /// Defaults to false. Derived classes override it; nothing in this class reads it.
        /// </summary>
        public virtual bool AddingAlarmPointsByInputs
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Base default of null. FindEBLObjectWithEBLAddress, GetPreAlarmPoints, EBLEquals, the
        /// duplicate checks and Trace all treat null as "no inputs".
        /// </summary>
        public virtual Input[] GetInputs()
        {
            return null;
        }

        /// <summary>
        /// Base default of null. The address lookup, EBLEquals and Trace treat it as "no outputs".
        /// </summary>
        public virtual Output[] GetOutputs()
        {
            return null;
        }

        /// <summary>
        /// Returns the zero-based position of the output, matched by reference, or -1 if it is not
        /// found. GetOutputs must not return null here, because the result is used without a check.
        /// </summary>
        public int GetOutputNumber(Output theOutput)
        {
            // Returns the position in the current GetOutputs array, which is not the same as the
            // output's Id.
            Output[] O = GetOutputs();

            for (int i = 0; i < O.Length; i++)
            {
                // Compares references, so an output equal in content but a different object gives
                // -1.
                if (theOutput == O[i])
                {
                    return i;
                }
            }
            return -1;
        }

        #endregion

        #region Time Channels

        /// <summary>
        /// Base units use no time channels; null is the "none" value.
        /// </summary>
        public virtual EBLObject[] GetUsedTimeChannels()
        {
            return null;
        }

        #endregion

        #region Checks

        /// <summary>
        /// Returns the first alarm point that shares both zone and address with another one, or
        /// null if there is none. The check takes O(n²) time, which is acceptable for the small
        /// count each unit holds.
        /// </summary>
        public AlarmPoint GetMultipleAlarmPoint()
        {
            // Example with (zone, address) pairs (1,1), (1,2), (1,1): i = 0, j = 2 match first, so
            // AP[0] is returned. Because j covers the whole array, the lowest index of any
            // duplicate pair is always the one returned.
            AlarmPoint[] AP = GetAlarmPoints();
            if (AP != null)
            {
                for (int i = 0; i < AP.Length; i++)
                {
                    for (int j = 0; j < AP.Length; j++)
                    {
                        if (i != j)
                        {
                            // Both fields must match. The same address in a different zone, or the
                            // same zone at a different address, does not count.
                            if ((AP[i].Zone == AP[j].Zone) && (AP[i].Address == AP[j].Address))
                            {
                                return AP[i]; ;
                            }
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Looks for two inputs of type Id 9 whose triggers have the same name.
        /// GetMultipleExternalTimeChannels and GetMultipleTechnicalWarnings do the same for type
        /// Ids 6 and 28. Each returns the first duplicate found, or null.
        /// </summary>
        public Input GetMultipleExternalFaults()
        {
            // Only inputs with type Id 9 take part. Another input sharing the trigger name but
            // with a different type Id is ignored.
            Input[] I = GetInputs();

            if (I != null)
            {
                for (int i = 0; i < I.Length; i++)
                {
                    for (int j = 0; j < I.Length; j++)
                    {
                        if (i != j)
                        {
                            if ((I[i].Type.Id == 9) && (I[j].Type.Id == 9))
                            {
                                // Dereferences Trigger on both inputs, so an input of type Id 9
                                // must have a Trigger set before this check runs.
                                if (I[i].Trigger.Name == I[j].Trigger.Name)
                                {
                                    return I[i]; ;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same pairwise scan as GetMultipleExternalFaults, restricted to inputs whose type Id is
        /// 6.
        /// </summary>
        public Input GetMultipleExternalTimeChannels()
        {
            Input[] I = GetInputs();

            if (I != null)
            {
                for (int i = 0; i < I.Length; i++)
                {
                    for (int j = 0; j < I.Length; j++)
                    {
                        if (i != j)
                        {
                            // Both inputs of the pair must have type Id 6; comparing names only
                            // after that check keeps mixed pairs out.
                            if ((I[i].Type.Id == 6) && (I[j].Type.Id == 6))
                            {
                                if (I[i].Trigger.Name == I[j].Trigger.Name)
                                {
                                    return I[i]; ;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Same pairwise scan, restricted to inputs whose type Id is 28.
        /// </summary>
        public Input GetMultipleTechnicalWarnings()
        {
            Input[] I = GetInputs();

            if (I != null)
            {
                for (int i = 0; i < I.Length; i++)
                {
                    for (int j = 0; j < I.Length; j++)
                    {
                        if (i != j)
                        {
                            if ((I[i].Type.Id == 28) && (I[j].Type.Id == 28))
                            {
                                if (I[i].Trigger.Name == I[j].Trigger.Name)
                                {
                                    return I[i]; ;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
        #endregion

        #region SerialNumber
        /// <summary>
        /// ToString reads this flag to add the LED suffix.
        /// </summary>
        public bool LedOn { get; set; }
        /// <summary>
        /// MLAR and MLARId are set to false and 0 by the constructor. EBLEquals does not compare
        /// them.
        /// </summary>
        public bool MLAR { get; set; }
        public int MLARId { get; set; }
        /// <summary>
        /// Public setter: EBLEquals compares through the != operator, so replacing the object can
        /// change the equality result.
        /// </summary>
        public LoopUnitSerialNumber SerialNumber { get; set; }

        #endregion


        #region ToString

        /// <summary>
        /// Result looks like "007: Name [A1, A2]  - LED ON". The Id prefix appears only when
        /// ShowIdInToString is set, and the brackets appear only when there is at least one alarm
        /// point.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();

            if (LoopUnit.ShowIdInToString)
            {
                // The 000 format pads to at least three digits: Id 7 gives "007", and Id 1234
                // prints all four digits.
                s.AppendFormat("{0:000}: ", Id);
            }

            s.Append(this.Name);

            AlarmPoint[] AP = this.GetAlarmPoints();
            if (AP != null)
            {
                // A non-null but empty array adds nothing, so the Remove below always has at least
                // ", " to take off.
                if (AP.Length > 0)
                {
                    s.Append(" [");
                    foreach (AlarmPoint A in AP)
                    {
                        s.Append(A.ToString());
                        s.Append(", ");
                    }
                    // Removes the ", " left after the last alarm point.
                    s.Remove(s.Length - 2, 2);
                    // The closing bracket carries a trailing space. A following LED suffix, which
                    // starts with its own space, therefore yields two spaces.
                    s.Append("] ");
                }
            }
            if (LedOn)
            {
                s.Append(" - LED ON");
            }
            return s.ToString();
        }

        #endregion

        #region CheckLoop

        /// <summary>
        /// Derived from three virtual flags. A derived class that sets any one of them gets this as
        /// true without overriding it.
        /// </summary>
        public virtual bool HasSensorInformation
        {
            get
            {
                return (IsHeatDetectorType || IsSmokeDetectorType || IsCODetectorType);
            }
        }
        
        public virtual bool IsCODetectorType
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsAspectType
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// By default only units of the same runtime class are treated as compatible.
        /// </summary>
        public virtual bool IsCheckLoopCompatible(LoopUnit lu)
        {
            // Compares runtime classes only. Two units of the same class with different Type codes
            // still count as compatible. A null lu throws NullReferenceException.
            return (this.GetType() == lu.GetType() );            
        }

        public virtual bool IsSmokeDetectorType
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsManualCallPointType
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsHeatDetectorType
        {
            get
            {
                return false;
            }
        }
        public virtual bool HasInstallDateSensorInformation
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsSounderOrSirenType
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Every unit that is not a sounder or siren counts as an interlocking unit.
        /// </summary>
        public virtual bool IsInterlockingLoopUnit
        {
            get
            {
                // Base units are neither, so this gives true. A derived class that marks itself a
                // sounder or siren becomes non-interlocking without overriding this.
                return !IsSounderOrSirenType;
            }
        }

        public virtual bool IsWireless
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The base adds no interlocking combinations automatically.
        /// </summary>
        public virtual int NumberOfAutoAddedInterlockingCombinations
        {
            get
            {
                return 0;
            }
        }

        public virtual eLoopUnitType8000 LUType8000
        {
            get
            {
                // Base default for every unit that does not override it.
                return eLoopUnitType8000.IORooting8000;
            }
        }

        #endregion

        #region Assign
        /// <summary>
        /// O must be a LoopUnit, otherwise the cast throws InvalidCastException. The parent is
        /// copied as well, so the target ends up under the same parent as the source.
        /// </summary>
        public override void Assign(EBLObject O)
        {
            // base.Assign runs before the cast. With a non-LoopUnit argument the base fields are
            // already copied when the cast throws.
            base.Assign(O);
            LoopUnit LU = (LoopUnit)O;

            // Writes the backing field directly, so the target ends up under the source's parent;
            // only this field changes here.
            this._Parent = LU._Parent;
            // The private fields are copied, not the virtual properties. Overrides of
            // ActiveConsumption or QuiescentConsumption on the source do not affect the copied
            // values.
            this._ActiveConsumption = LU._ActiveConsumption;
            this._QuiescentConsumption = LU._QuiescentConsumption;
            this.Type = LU.Type;         
        }
        #endregion

        #region ContextMenu
        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            // The factory decides the menu, and passes this unit so the menu's actions work on it.
            return F.GetLoopUnitContextMenu(this);
        }
        #endregion

        #region IComparable

        /// <summary>
        /// Sorts by Id. Passing null or a non-LoopUnit throws NullReferenceException.
        /// </summary>
        public int CompareTo(object o)
        {
            LoopUnit LU = o as LoopUnit;
            // Compares Ids with uint.CompareTo, so sorting an array of units orders them by
            // ascending address.
            return Id.CompareTo(LU.Id);
        }

        #endregion

        #region DataGridView-Support

        /// <summary>
        /// Base units keep no grid state, so there is nothing to clear or refresh.
        /// </summary>
        public virtual void ClearDGVRecords()
        { }

        public virtual void UpdateDGVRecords()
        { }

        /// <summary>
        /// Builds one grid row. Id and name come from the unit, and the remaining cells hold blank
        /// placeholder values. Derived units override this to fill in real settings.
        /// </summary>
        public virtual LoopUnitDGVRecord[] GetDGVRecords()
        {
            // The Id and name cells use flags (true, false, false). Every placeholder cell after
            // them uses (false, true, false).
            LoopUnitDGVRecord.UIntRecord ActiveLURecord = new LoopUnitDGVRecord.UIntRecord(this.Id, true, false, false);
            LoopUnitDGVRecord.StringRecord ActiveNameRecord = new LoopUnitDGVRecord.StringRecord(this.Name, true, false, false);
            // Placeholder cells start at 0, false, null or an empty string. Derived units replace
            // them with real values.
            LoopUnitDGVRecord.UIntRecord ActiveWireRecord = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
            LoopUnitDGVRecord.UIntRecord ActivePairRecord = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
            LoopUnitDGVRecord.BoolRecord ActiveReedContactRecord = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
            LoopUnitDGVRecord.BoolRecord ActiveBypassAlarmRecord = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
            LoopUnitDGVRecord.EBLObjectRecord ActiveEscapeRouteRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
            LoopUnitDGVRecord.EBLObjectRecord ActiveStartTestRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
            LoopUnitDGVRecord.EBLObjectRecord ActiveSwitchOffIfMCPPressedLongerRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
            LoopUnitDGVRecord.StringRecord ActiveSwitchOffIfMCPPressedLongerTimeRecord = new LoopUnitDGVRecord.StringRecord("", false, true, false);
            LoopUnitDGVRecord.EBLObjectRecord ActiveMaintenanceWarningRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
            LoopUnitDGVRecord.EBLObjectRecord ActiveExternalFaultRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
            LoopUnitDGVRecord.EBLObjectRecord ActiveExternalTimeChannelRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);

            // Built with fixed value 0 as the second argument and the thirteen cells in the order
            // declared above. The constructor's parameter order decides each cell's column.
            LoopUnitDGVRecord R = new LoopUnitDGVRecord(this, 0,
                                                        ActiveLURecord,
                                                        ActiveNameRecord,
                                                        ActiveWireRecord,
                                                        ActivePairRecord,
                                                        ActiveReedContactRecord,
                                                        ActiveBypassAlarmRecord,
                                                        ActiveEscapeRouteRecord,
                                                        ActiveStartTestRecord,
                                                        ActiveSwitchOffIfMCPPressedLongerRecord,
                                                        ActiveSwitchOffIfMCPPressedLongerTimeRecord,
                                                        ActiveMaintenanceWarningRecord,
                                                        ActiveExternalFaultRecord,
                                                        ActiveExternalTimeChannelRecord
                                                        );       
            // HausAlarm is not a constructor parameter, so it is set on RecordData after the
            // record exists, using the same placeholder flags.
            R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                       
            // One row per unit in the base class; units that need several rows override and return
            // more.
            return new LoopUnitDGVRecord[] { R };
        }

        public virtual LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord R)
        {
            // The base cannot rebuild a unit from a grid row. Callers must treat null as "not
            // supported".
            return null;
        }

        #endregion

        /// <summary>
        /// Panel SSD type code for a type. Unknown types return 0 instead of throwing, so the
        /// reverse scan above simply skips them.
        /// </summary>
        public static int GetSSDLoopTypeCode(uint Type)
        {
            // Example: AnalogMultiDetector4400i (96) maps to 59. Several distinct types share a
            // value, such as 24 for the 99xx family and 4364, 3 for the 3361 group and 44 for
            // types 83 and 84.
            switch (Type)
            {
                case DalrinorIOUnit1200: return 11;
                case DalrinorIOUnit1201: return 12;
                case DalrinorIOUnit1202: return 13;
                case DalrinorIOUnit1203: return 14;
                case DalrinorPowerSupply1204: return 15;
                case DalrinorKeyLEDUnit1207: return 16;
                case DalrinorKeyLEDUnit1208: return 17;
                case DalrinorKeyLEDUnit1209: return 18;
                case DalrinorKeyLEDUnit1210: return 19;
                case IOUnit4461: return 61;
                case IOUnit4462: return 20;
                case OpticalSensor4301: return 9;
                case HeatSensor3308: return 1;
                case MultiSensor4300: return 8;
                case ManualCallPoint3333: return 2;
                case IOUnit3361: return 3;
                case IOUnitWithTwoInputs3361: return 3;
                case Addressable2VoltageOutputUnit3364: return 4;
                case AddressableExternalPowerSupply3366: return 5;
                case AddressableSiren3377: return 6;
                case AddressableSounderBase3378: return 7;
                case ShortCircuitIsolator4370: return 10;
                // 4415 has an SSD code here, but LoopUnitTypeToLoopUnitString has no case for it.
                case ShortCircuitIsolator4415: return 49;
                case IOUnitTwoOutputs9901: return 24;
                case IOUnitTwoInputs9902: return 24;
                case IOUnitZoneInterface9903: return 24;
                case IOUnitTwoInputsTwoOutputs9904: return 24;
                case IOUnitZoneInterfaceFor4Zones9905: return 24;
                case AlarmDeviceUnit9906: return 24;
                case PowerSupplyIsolator9907: return 24;
                case OpticalSmokeDetector9909: return 24;
                case HeatDetector9910: return 24;
                case ManualCallPoint9911: return 24;
                case IOUnitFourOutputs9912: return 24;
                case IOUnitEigthInputs9913: return 24;
                case IOUnitTwoInputsTwoOutputs9915: return 24;
                case IOUnit3361ForFanControl: return 3;
                // The only type whose SSD code (54) differs from its check-loop code (2).
                case IOUnitAAFC: return 54;
                case WirelessLAAU4645: return 65;
                case IOUnit4364: return 24;
                case WirelessBaseStation: return 27;
                case WirelessSmokeDetector: return 28;
                case WirelessManualCallPoint: return 22;
                case AddressableBeacon4380: return 29;
                case ZoneInterface2821: return 36;
                case ManualCallPointWithIsolator4433: return 30;
                case ManualCallPoint2333: return 35;
                case HeatDetector2340_2341: return 37;
                case SmokeDetector2300: return 33;
                case SmokeDetector2304: return 34;
                case AddressableSirenWithIsolator4477: return 40;
                case AnalogMultiDetector4400: return 38;
                case AnalogPhotoelectricSmokeDetector4401: return 39;
                case OPT4401i: return 23;
                case AddressableDetectorBase2330: return 41;
                case AddressableSounderBase3379: return 42;
                case EnhancedLightIndicator4383: return 47;
                case MultiDetectorWithCO4402: return 46;
                case AspectLazeer: return 44;
                case AspectNitroGrizzle: return 44;
                case ExitLight: return 45;
                case OutputUnit4471: return 48;
                case OutputUnit4480: return 50;
                case OutputUnit4482: return 51;
                case IOUnit4460: return 70;
                case PowerSupplyWithIsolator4466: return 56;
                case GenericEightInEightOut: return 57;
                case SirenWithIsolator4487: return 52;
                case Repeater4585: return 53;
                case Addressable2VoltageOutputUnit4464: return 58;
                case AnalogMultiDetector4400i: return 59;
                case LI4418: return 62;
                case AddressableSounderBase4479: return 63;
                case VisualAlarmDevice4381: return 69;
                case IOMatrixBoard4582: return 245;
                case AMD5400i: return 72;
                case OPT5401i: return 73;
                // Returning 0 lets the reverse scan pass over uncovered types, but any type
                // without a case shares the result 0 with the others.
                default: return 0;
            }
        }


        /// <summary>
        /// Same mapping as GetSSDLoopTypeCode, with these differences: IOUnitAAFC gives 2 here but
        /// 54 there; VAD4483 (71) and 4461 fan control (21) appear only here; IOMatrixBoard4582
        /// appears only there. A type with no case throws ArgumentException rather than returning
        /// 0.
        /// </summary>
        public virtual int GetCheckLoopTypeCode()
        {

            // Virtual and instance-based, unlike GetSSDLoopTypeCode, so a derived class can report
            // a different code for its own configuration.
            switch (this.Type)
            {
                case DalrinorIOUnit1200: return 11;
                case DalrinorIOUnit1201: return 12;
                case DalrinorIOUnit1202: return 13;
                case DalrinorIOUnit1203: return 14;
                case DalrinorPowerSupply1204: return 15;
                case DalrinorKeyLEDUnit1207: return 16;
                case DalrinorKeyLEDUnit1208: return 17;
                case DalrinorKeyLEDUnit1209: return 18;
                case DalrinorKeyLEDUnit1210: return 19;
                case IOUnit4461: return 61;
                case IOUnit4462: return 20;
                case OpticalSensor4301: return 9;
                case HeatSensor3308: return 1;
                case MultiSensor4300: return 8;
                case ManualCallPoint3333: return 2;
                case IOUnit3361: return 3;
                case IOUnitWithTwoInputs3361: return 3;
                case Addressable2VoltageOutputUnit3364: return 4;
                case AddressableExternalPowerSupply3366: return 5;
                case AddressableSiren3377: return 6;
                case AddressableSounderBase3378: return 7;
                case ShortCircuitIsolator4370: return 10;
                case ShortCircuitIsolator4415: return 49;
                case IOUnitTwoOutputs9901: return 24;
                case IOUnitTwoInputs9902: return 24;
                case IOUnitZoneInterface9903: return 24;
                case IOUnitTwoInputsTwoOutputs9904: return 24;
                case IOUnitZoneInterfaceFor4Zones9905: return 24;
                case AlarmDeviceUnit9906: return 24;
                case PowerSupplyIsolator9907: return 24;
                case OpticalSmokeDetector9909: return 24;
                case HeatDetector9910: return 24;
                case ManualCallPoint9911: return 24;
                case IOUnitFourOutputs9912: return 24;
                case IOUnitEigthInputs9913: return 24;
                case IOUnitTwoInputsTwoOutputs9915: return 24;
                case IOUnit3361ForFanControl: return 3;
                case IOUnitAAFC: return 2;
                case IOUnit4364: return 24;
                case WirelessBaseStation: return 27;
                case WirelessSmokeDetector: return 28;
                case WirelessManualCallPoint: return 22;
                case AddressableBeacon4380: return 29;
                case ZoneInterface2821: return 36;
                case ManualCallPointWithIsolator4433: return 30;
                case ManualCallPoint2333: return 35;
                case HeatDetector2340_2341: return 37;
                case SmokeDetector2300: return 33;
                case SmokeDetector2304: return 34;
                case AddressableSirenWithIsolator4477: return 40; 
                case AnalogMultiDetector4400: return 38;
                case AnalogPhotoelectricSmokeDetector4401: return 39;
                case AddressableDetectorBase2330: return 41;
                case AddressableSounderBase3379: return 42;
                case EnhancedLightIndicator4383: return 47;
                case MultiDetectorWithCO4402: return 46;
                case AspectLazeer: return 44;
                case AspectNitroGrizzle: return 44;
                case ExitLight: return 45;
                case OutputUnit4471: return 48;
                case OutputUnit4480: return 50;
                case OutputUnit4482: return 51;
                case PowerSupplyWithIsolator4466: return 56;
                case GenericEightInEightOut: return 57;
                case SirenWithIsolator4487: return 52;
                case Repeater4585: return 53;
                case Addressable2VoltageOutputUnit4464: return 58;
                case AnalogMultiDetector4400i: return 59;
                case LI4418: return 62;
                case AddressableSounderBase4479: return 63;
                case OPT4401i: return 23;
                case OPT5401i: return 73;
                case WirelessLAAU4645: return 65;
                case VisualAlarmDevice4381: return 69;
                case VAD4483: return 71;
                case AMD5400i: return 72;
                case IOUnit4460: return 70;
                case IOUnit4461ForFanControl: return 21;
                // The message includes the numeric Type, for example "no case for 120" for
                // WirelessBaseStation4630.
                default: throw new ArgumentException("SSDLoopUnitType: no case for " + this.Type.ToString());
            }
        }

        #region TreeNodeToolTip
        public override string GetTreeNodeToolTip()
        {
            // Starts from the base tooltip and adds one line per alarm point. With none, or with
            // null, it returns the base text unchanged.
            string ToolTip = base.GetTreeNodeToolTip();
          
            AlarmPoint[] AP = GetAlarmPoints();
            if (AP != null)
            {
                if (AP.Length > 0)
                {
                    for (int i = 0; i < AP.Length; i++)
                    {
                        // Adds one line per alarm point, numbered from 1.
                        ToolTip += Environment.NewLine + $"Alarmpoint {i + 1}: {AP[i] as AlarmPoint}";
                    }
                }
            }

            return ToolTip;
        }
        #endregion

        #region Trace
      
        /// <summary>
        /// Traces child inputs, outputs, alarm points and pre-alarm points with a deeper indent,
        /// then writes a blank line to separate units.
        /// </summary>
        public override void Trace(string Indent)
        {
            // Base fields are traced at the caller's indent before the children, so children
            // appear below their unit, two spaces further in.
            base.Trace(Indent);

            Input[] I = GetInputs();
            if (I != null)
            {
                foreach (Input T in I)
                {
                    T.Trace(Indent + "  ");
                }
            }
            Output[] O = GetOutputs();
            if (O != null)
            {
                foreach (Output T in O)
                {
                    T.Trace(Indent + "  ");
                }
            }
            AlarmPoint[] A = GetAlarmPoints();
            if (A != null)
            {
                foreach (AlarmPoint T in A)
                {
                    T.Trace(Indent + "  ");
                }
            }
            // Reuses A for the pre-alarm list. GetPreAlarmPoints rebuilds its array from the
            // inputs on each call.
            A = GetPreAlarmPoints();
            if (A != null)
            {
                foreach (AlarmPoint T in A)
                {
                    T.Trace(Indent + "  ");
                }
            }
           
            // Fully qualified because the method is itself named Trace; an unqualified
            // Trace.WriteLine would not refer to System.Diagnostics.Trace.
            System.Diagnostics.Trace.WriteLine("");
        }
        #endregion

        #region TechnicalNumber
        /// <summary>
        /// Built as (control unit Id, loop Id, unit Id), each cast to a byte, so any value above
        /// 255 is truncated. A unit that sits on a Repeater4585 takes the loop from the repeater's
        /// own parent chain.
        /// </summary>
        public virtual TechnicalNumber TechnicalNumber
        {
            get
            {
                // ParentLoop and ParentControlUnit come from the parent chain. A unit not yet
                // placed under a loop and control unit has none to read.
                ILoop L = ParentLoop;
                if (L is Repeater4585)
                {
                    // Two parent steps up from this unit, then that object's loop, so
                    // repeater-connected units report the loop the repeater sits on.
                    L = Parent.Parent.ParentLoop;
                }
                // In an unchecked context the byte cast keeps the low eight bits: an Id of 300
                // becomes 44, and 256 becomes 0.
                return new TechnicalNumber((byte)ParentControlUnit.Id, (byte)L.Id, (byte)this.Id);
            }
        }
        #endregion
    }
}
