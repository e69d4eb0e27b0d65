/*
 * Translates between byte type codes and the program's object model for loop units and expansion
 * boards. CreateLoopUnitFromSSDTypeCode and CreateExpansionBoardFromSSDTypeCode turn a code into a
 * new object with a default name. CreateLoopUnit wraps the loop-unit factory and then stamps an
 * address and, for isolators, a sequence number. GetExpansionBoardCheckLoopTypeCode goes the other
 * way, from a board object back to its code. The two Get...TypeName methods map a code to a short
 * display text without creating anything. Every method is static and keeps no state, so they can
 * be called in any order.
 */
using System;

using BRARINIA.ZENRELIA.Data.Units;
using static BRARINIA.ZENRELIA.G3.SSDConstants;
using IProtocol = BRARINIA.ZENRELIA.Protocol.IProtocol;
using BRARINIA.ZENRELIA.Types;

using System.Windows.Forms;

using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

namespace BRARINIA.ZENRELIA
{
    /// <summary>
    /// Stateless holder of static lookup tables; it has no fields, and each method depends only on
    /// its arguments and on the enum and resource values it reads.
    /// </summary>
    public class CheckLoopHelper
    {
        /// <summary>
        /// Builds a fresh, unaddressed loop unit for one type code by switching on the
        /// eLoopUnitSSDType values cast to byte. Each branch creates the matching class and sets
        /// Name to its default text. LU_SCI yields null, and any unlisted code yields a
        /// DummyLoopUnit that keeps the raw code, so callers must handle both. Several codes that
        /// GetLoopUnitTypeName knows, such as LU_MIO_FC3361, LU_WIRELESS_UNIT and LU_4340, have no
        /// case here and so take the default branch.
        /// </summary>
        public static LoopUnit CreateLoopUnitFromSSDTypeCode(byte typecode)
        {
            // Starts as null, but every branch below assigns it, so it stays null only when the
            // LU_SCI branch assigns null outright.
            LoopUnit lu = null;
            switch (typecode)
            {
                // The four IOUnitBase codes build the same class and differ only in the number
                // given to the constructor. The same number must also be passed to GetDefaultName
                // so that the variant and its name agree.
                case ((byte)eLoopUnitSSDType.LU_OUT_IN_UNIT):
                    lu = new IOUnitBase(104);
                    lu.Name = IOUnitBase.GetDefaultName(104);
                    break;
                case ((byte)eLoopUnitSSDType.LU_RELAY):
                    lu = new IOUnitBase(103);
                    lu.Name = IOUnitBase.GetDefaultName(103);
                    break;
                case ((byte)eLoopUnitSSDType.LU_IN):
                    lu = new IOUnitBase(102);
                    lu.Name = IOUnitBase.GetDefaultName(102);
                    break;
                case ((byte)eLoopUnitSSDType.LU_ALARM):
                    lu = new IOUnitBase(101);
                    lu.Name = IOUnitBase.GetDefaultName(101);
                    break;
                case ((byte)eLoopUnitSSDType.LU_POWER_SUPPLY):
                    // PowerSupply1204 takes no variant number, so its default name comes from a
                    // parameterless GetDefaultName, unlike the IOUnitBase and KeyLEDUnit branches
                    // around it.
                    lu = new PowerSupply1204();
                    lu.Name = PowerSupply1204.GetDefaultName();
                    break;
                // KeyLEDUnit follows the IOUnitBase pattern: one class, a variant number from 105
                // to 108 chosen by the code, and the same number handed to GetDefaultName.
                case ((byte)eLoopUnitSSDType.LU_KEYSWITCH_UNIT):
                    lu = new KeyLEDUnit(105);
                    lu.Name = KeyLEDUnit.GetDefaultName(105);
                    break;
                case ((byte)eLoopUnitSSDType.LU_LED_UNIT):
                    lu = new KeyLEDUnit(106);
                    lu.Name = KeyLEDUnit.GetDefaultName(106);
                    break;
                case ((byte)eLoopUnitSSDType.LU_RELAY_UNIT):
                    lu = new KeyLEDUnit(107);
                    lu.Name = KeyLEDUnit.GetDefaultName(107);
                    break;
                case ((byte)eLoopUnitSSDType.LU_INPUT_UNIT):
                    lu = new KeyLEDUnit(108);
                    lu.Name = KeyLEDUnit.GetDefaultName(108);
                    break;
                // From here on, default names are read from two resource holders, ResManager and
                // Resources, which are mixed from one case to the next. When changing a name, edit
                // whichever holder that case actually reads.
                case ((byte)eLoopUnitSSDType.LU_OPT4301):
                    lu = new OPT4301();
                    lu.Name = ResManager.DefaultName4301;
                    break;
                case ((byte)eLoopUnitSSDType.LU_AHD3308):
                    lu = new AHD3308();
                    lu.Name = ResManager.DefaultName3308;
                    break;
                case ((byte)eLoopUnitSSDType.LU_AMD4300):
                    lu = new AMD4300();
                    lu.Name = ResManager.DefaultName4300;
                    break;
                case ((byte)eLoopUnitSSDType.LU_MCP3333):
                    lu = new MCP3333();
                    lu.Name = ResManager.DefaultName3333;
                    break;
                case ((byte)eLoopUnitSSDType.LU_MIO3361):
                    lu = new MIO3361();
                    lu.Name = ResManager.DefaultName3361;
                    break;
                case ((byte)eLoopUnitSSDType.LU_MIO4461):
                    lu = new MIO4461();
                    lu.Name = Resources.DefaultName4461;
                    break;
                case ((byte)eLoopUnitSSDType.LU_IOU4462):
                    lu = new IOUnit4462();
                    lu.Name = Resources.DefaultName4462;
                    break;
                case ((byte)eLoopUnitSSDType.LU_SU23364):
                    lu = new SU23364();
                    lu.Name = ResManager.DefaultName3364;
                    break;
                case ((byte)eLoopUnitSSDType.LU_EPS3366):
                    lu = new EPS3366();
                    lu.Name = ResManager.DefaultName3366;
                    break;
                case ((byte)eLoopUnitSSDType.LU_ASI3377):
                    lu = new ASI3377();
                    lu.Name = ResManager.DefaultName3377;
                    break;
                case ((byte)eLoopUnitSSDType.LU_ASI4477):
                    lu = new ASI4477();
                    lu.Name = Resources.DefaultName4477;
                    break;
                case ((byte)eLoopUnitSSDType.LU_AMD4400):
                    lu = new AMD4400();
                    lu.Name = Resources.DefaultName4400;
                    break;
                case ((byte)eLoopUnitSSDType.LU_OPT4401):
                    lu = new OPT4401();
                    lu.Name = Resources.DefaultName4401;
                    break;
                case ((byte)eLoopUnitSSDType.LU_ASB3378):
                    lu = new ASB3378();
                    lu.Name = ResManager.DefaultName3378;
                    break;
                case ((byte)eLoopUnitSSDType.LU_ASB3379):
                    lu = new ASB3379();
                    lu.Name = Resources.DefaultName3379;
                    break;
                case ((byte)eLoopUnitSSDType.LU_SCI4370):
                    lu = new SCI4370();
                    lu.Name = ResManager.DefaultName4370;
                    break;
                case ((byte)eLoopUnitSSDType.LU_SCI4415):
                    lu = new SCI4415();
                    lu.Name = Resources.DefaultName4415;
                    break;
                // LU_SCI deliberately yields null rather than a dummy. CreateLoopUnit then skips
                // stamping the address and passes the null on to its caller.
                case ((byte)eLoopUnitSSDType.LU_SCI):
                    lu = null;
                    break;
                case ((byte)eLoopUnitSSDType.LU_WIRELESS_BASE_STATION):
                    lu = new AddressableBaseStationForWirelessUnits4610();
                    lu.Name = ResManager.DefaultNameWirelessBaseStation;
                    break;
                case ((byte)eLoopUnitSSDType.LU_WIRELESS_SMOKE_DETECTOR):
                    lu = new WirelessPhotoelectricSmokeDetector4601();
                    lu.Name = ResManager.DefaultNameWirelessSmokeDetector;
                    break;
                case ((byte)eLoopUnitSSDType.LU_WIRELESS_MCP):
                    lu = new WirelessMCP4614();
                    lu.Name = Resources.DefaultNameWirelessManualCallPoint;
                    break;
                // The braces only open a scope around the two statements and do not change
                // behaviour.
                case ((byte)eLoopUnitSSDType.LU_B_4380):
                    {
                        lu = new AddressableBeacon4380();
                        lu.Name = Resources.DefaultName4380;
                    }
                    break;
                case ((byte)eLoopUnitSSDType.LU_ZI2821):
                    lu = new ZI12821();
                    lu.Name = ResManager.DefaultName2821;
                    break;
                case ((byte)eLoopUnitSSDType.LU_MCP4433):
                    lu = new MCP4433();
                    lu.Name = ResManager.DefaultName4433;
                    break;
                case ((byte)eLoopUnitSSDType.LU_MCP2333):
                    lu = new MCP2333();
                    lu.Name = ResManager.DefaultName2333;
                    break;
                case ((byte)eLoopUnitSSDType.LU_AHD2340_2341):
                    lu = new AHD2340_2341();
                    lu.Name = ResManager.DefaultName2340_2341;
                    break;
                case ((byte)eLoopUnitSSDType.LU_ION2300):
                    lu = new ION2300();
                    lu.Name = ResManager.DefaultName2300;
                    break;
                case ((byte)eLoopUnitSSDType.LU_OPT2304):
                    lu = new OPT2304();
                    lu.Name = ResManager.DefaultName2304;
                    break;
                case ((byte)eLoopUnitSSDType.LU_ADB2330):
                    lu = new ADB2330();
                    lu.Name = Resources.DefaultName2330;
                    break;
                case ((byte)eLoopUnitSSDType.LU_MULTIDETECTOR):
                    lu = new MultiDetectorWithCO4402();
                    lu.Name = Resources.DefaultName4402;
                    break;
                // Two different codes fall through to the same class, so the resulting object does
                // not record which of the two codes produced it.
                case ((byte)eLoopUnitSSDType.LU_3X_HEAT_DETECTOR):
                case ((byte)eLoopUnitSSDType.LU_ADRESSABLE_HEAT_DETECTOR):
                    lu = new AspectNitroGrizzle();
                    lu.Name = Resources.DefaultNameAspectNitroGrizzle;
                    break;
                case ((byte)eLoopUnitSSDType.LU_EnhancedLightIndicator):
                    lu = new EnhancedLightIndicator4383();
                    lu.Name = Resources.DefaultName4383;
                    break;
                // The four exit-light codes all build ExitLight with the same default name and
                // differ only in LightType. A local typed as ExitLight is used so LightType can be
                // set before the object is stored in the LoopUnit-typed variable. Because all
                // switch sections share one declaration space, each such local needs its own name.
                case ((byte)eLoopUnitSSDType.EXIT_LIGHT):
                    ExitLight el4430 = new ExitLight();
                    el4430.Name = Resources.DefaultNameExitLight;
                    el4430.LightType = ExitLightType.EL4430;
                    lu = el4430;
                    break;
                case ((byte)eLoopUnitSSDType.LU_SU1WithSCI):
                    lu = new SU1WithSCI4471();
                    lu.Name = Resources.DefaultName4471;
                    break;
                case ((byte)eLoopUnitSSDType.LU_VisualAlarmDevice):
                    lu = new VisualAlarmDevice4480();
                    lu.Name = Resources.DefaultName4480;
                    break;
                case ((byte)eLoopUnitSSDType.LU_VisualAlarmDeviceWithSiren):
                    lu = new VisualAlarmDeviceWithSiren4482();
                    lu.Name = Resources.DefaultName4482;
                    break;
                case ((byte)eLoopUnitSSDType.LU_PowerSupplyWithIsolator):
                    lu = new PowerSupplyWithIsolator4466();
                    lu.Name = Resources.DefaultName4466;
                    break;
                case ((byte)eLoopUnitSSDType.LU_SU24464):
                    lu = new SU24464();
                    lu.Name = Resources.DefaultName4464;
                    break;
                case ((byte)eLoopUnitSSDType.LU_Repeater):
                    lu = new Repeater4585();
                    lu.Name = Resources.DefaultName4585;
                    break;
                case ((byte)eLoopUnitSSDType.LU_SirenWithIsolator):
                    lu = new SirenWithIsolator4487();
                    lu.Name = Resources.DefaultName4487;
                    break;
                case ((byte)eLoopUnitSSDType.LU_LAAU):
                    // The object initializer sets AAFCType to LAAU as part of construction, before
                    // Name is assigned.
                    lu = new AlarmAcknowledgeFacilityControl() { AAFCType = eAAFCType.LAAU };
                    lu.Name = Resources.DefaultNameLAAU;
                    break;
                case ((byte)eLoopUnitSSDType.LU_4400i):
                    lu = new AMD4400i();
                    lu.Name = Resources.DefaultName4400i;
                    break;
                case ((byte)eLoopUnitSSDType.LU_4418):
                    lu = new LI4418();
                    lu.Name = Resources.DefaultName4418;
                    break;
                case ((byte)eLoopUnitSSDType.LU_ASB4479):
                    lu = new ASB4479();
                    lu.Name = Resources.DefaultName4479;
                    break;
                case ((byte)eLoopUnitSSDType.LU_4401i):
                    lu = new OPT4401i();
                    lu.Name = Resources.DefaultName4401i;
                    break;
                case ((byte)eLoopUnitSSDType.LU_OPT5401i):
                    lu = new OPT5401i();
                    lu.Name = Resources.DefaultName5401i;
                    break;
                // The wireless acknowledge unit is a separate class, and no AAFCType is set for it
                // here.
                case ((byte)eLoopUnitSSDType.LU_WIRELESS_LAAU):
                    lu = new WirelessAlarmAcknowledgeFacilityControl();
                    lu.Name = Resources.DefaultNameWirelessLAAU;
                    break;
                // Same pattern as the EXIT_LIGHT case, with LightType set to Wall; the local gets
                // its own name because of the shared switch scope.
                case ((byte)eLoopUnitSSDType.EXIT_LIGHT_WALL):
                    ExitLight elwall = new ExitLight();
                    elwall.Name = Resources.DefaultNameExitLight;
                    elwall.LightType = ExitLightType.Wall;
                    lu = elwall;
                    break;
                // Emergency variant of ExitLight; only LightType differs from the other exit-light
                // branches.
                case ((byte)eLoopUnitSSDType.EXIT_LIGHT_EMERGENCY):
                    ExitLight elemergency = new ExitLight();
                    elemergency.Name = Resources.DefaultNameExitLight;
                    elemergency.LightType = ExitLightType.Emergency;
                    lu = elemergency;
                    break;
                // Integrated variant of ExitLight; LightType is set to the enum member spelled
                // Intergrated, as it stands in ExitLightType.
                case ((byte)eLoopUnitSSDType.EXIT_LIGHT_INTEGRATED):
                    ExitLight elintegrated = new ExitLight();
                    elintegrated.Name = Resources.DefaultNameExitLight;
                    elintegrated.LightType = ExitLightType.Intergrated;
                    lu = elintegrated;
                    break;
                case ((byte)eLoopUnitSSDType.LU_4381):
                    // The last few branches use a typed local before assigning to lu. Apart from
                    // the extra variable, they behave like the direct-assignment branches.
                    VisualAlarmDevice4381 vad4381 = new VisualAlarmDevice4381();
                    vad4381.Name = Resources.DefaultName4381;
                    lu = vad4381;
                    break;
                case ((byte)eLoopUnitSSDType.LU_MIO4460):
                    IO4460 io4460 = new IO4460();
                    io4460.Name = Resources.DefaultName4460;
                    lu = io4460;
                    break;
                case ((byte)eLoopUnitSSDType.LU_4483):
                    VAD4483 vad4483 = new VAD4483();
                    vad4483.Name = Resources.DefaultName4483;
                    lu = vad4483;
                    break;
                case ((byte)eLoopUnitSSDType.LU_5400i):
                    AMD5400i AMD5400i5400i = new AMD5400i();
                    AMD5400i5400i.Name = Resources.DefaultName5400i;
                    lu = AMD5400i5400i;
                    break;
                // Unknown codes still produce an object: a DummyLoopUnit carrying the unknown-type
                // resource text and the original byte, so the code is not lost. This differs from
                // the expansion-board factory, which returns null.
                default:
                    lu = new DummyLoopUnit(Resources.UnknownTypeOfLoopUnit, typecode);
                    break;
            }
            return lu;
        }

        /// <summary>
        /// Creates a loop unit through CreateLoopUnitFromSSDTypeCode and, if one was returned,
        /// assigns its address and isolator sequence number. Both narrowing casts run in the
        /// default unchecked context. An address of -1 becomes Id 4294967295, and a scino of 300
        /// becomes sequence number 44 because only the low 8 bits are kept.
        /// </summary>
        public static LoopUnit CreateLoopUnit(byte lutypecode, int address, int scino)
        {
            LoopUnit lu = CreateLoopUnitFromSSDTypeCode(lutypecode);

            // Null only comes back for LU_SCI. Dummy units for unknown codes are not null and
            // therefore also receive the address.
            if (lu != null)
            {
                lu.Id = (uint)address;
                // Only units implementing IShortCircuitIsolator take a sequence number, so scino
                // is ignored for every other unit.
                if (lu is IShortCircuitIsolator)
                {
                    ((IShortCircuitIsolator)lu).SequenceNumber = (byte)scino;
                }
            }
            // May return null, so callers building a loop from codes need a null check before
            // using the result.
            return lu;
        }

        /// <summary>
        /// Builds a new expansion board for one of seven codes and sets its default name. No
        /// default branch exists, so any other code returns null, unlike the loop-unit factory's
        /// dummy. Three codes map to IOMatrixBoard and differ only in BoardType.
        /// </summary>
        public static EBLObject CreateExpansionBoardFromSSDTypeCode(byte typecode)
        {
            EBLObject eblOb = null;
            switch (typecode)
            {
                // IOMB2 becomes an IOMatrixBoard with BoardType FanControl.
                // GetExpansionBoardCheckLoopTypeCode maps FanControl back to IOMB2, so the pair
                // round-trips.
                case ((byte)eExpansionBoardSSDType.IOMB2):
                    eblOb = new IOMatrixBoard() { BoardType = IOMatrixBoard.eBoardType.FanControl };
                    // Formatting the name pattern with String.Empty fills its placeholder with
                    // nothing. As a result, all three IOMatrixBoard variants get the same default
                    // name and can only be told apart by BoardType.
                    eblOb.Name = string.Format(ResManager.DefaultNamePatternIOMatrixBoard, String.Empty);
                    break;
                    
                // IOMB1 corresponds to the Generic board type, the counterpart of the IOMB1 branch
                // in GetExpansionBoardCheckLoopTypeCode.
                case ((byte)eExpansionBoardSSDType.IOMB1):
                    eblOb = new IOMatrixBoard() { BoardType = IOMatrixBoard.eBoardType.Generic };
                    eblOb.Name = string.Format(ResManager.DefaultNamePatternIOMatrixBoard, String.Empty);
                    break;

                case ((byte)eExpansionBoardSSDType.GFBP):
                    eblOb = new GFBP4583();
                    eblOb.Name = ResManager.DefaultName4583;
                    break;

                // This board is the only one here whose constructor takes an argument, and null is
                // passed for it.
                case ((byte)eExpansionBoardSSDType.IO8Watchdog):
                    eblOb = new EightOutputsEightInputs9908(null);
                    eblOb.Name = ResManager.DefaultName9908;
                    break;

                case ((byte)eExpansionBoardSSDType.RE4581):
                    eblOb = new RE4581();
                    eblOb.Name = ResManager.DefaultName4581;
                    break;

                // IOMC is the third IOMatrixBoard variant, with BoardType ZoneControl.
                case ((byte)eExpansionBoardSSDType.IOMC):
                    eblOb = new IOMatrixBoard() { BoardType = IOMatrixBoard.eBoardType.ZoneControl };
                    eblOb.Name = string.Format(ResManager.DefaultNamePatternIOMatrixBoard, String.Empty);
                    break;

                case ((byte)eExpansionBoardSSDType.DET4580):
                    eblOb = new DET4580();
                    eblOb.Name = ResManager.DefaultName4580;
                    break;
            }
            return eblOb;
        }

        /// <summary>
        /// Inverse of CreateExpansionBoardFromSSDTypeCode: it inspects the runtime type and, for
        /// IOMatrixBoard, its BoardType to recover the code. For all seven codes the factory
        /// accepts, creating a board and passing it here returns the original code. For example,
        /// IOMC gives a ZoneControl board, which maps back to IOMC. Anything else yields
        /// eExpansionBoardSSDType.None cast to byte.
        /// </summary>
        public static byte GetExpansionBoardCheckLoopTypeCode(EBLObject EBLOb)
        {
            // A null argument fails every type test below and falls through to None instead of
            // throwing.
            if (EBLOb is IOMatrixBoard)
            {
                // The cast is safe here because the preceding is-test already matched.
                switch (((IOMatrixBoard)EBLOb).BoardType)
                {
                    case IOMatrixBoard.eBoardType.Generic:
                        return ((byte)eExpansionBoardSSDType.IOMB1);
                    case IOMatrixBoard.eBoardType.FanControl:
                        return ((byte)eExpansionBoardSSDType.IOMB2);
                    case IOMatrixBoard.eBoardType.ZoneControl:
                        return ((byte)eExpansionBoardSSDType.IOMC);
                    // Any BoardType other than the three handled here has no code and reports
                    // None.
                    default:
                        return ((byte)eExpansionBoardSSDType.None);
                }
            }
            else if (EBLOb is GFBP4583)
                return ((byte)eExpansionBoardSSDType.GFBP);
            else if (EBLOb is EightOutputsEightInputs9908)
                return ((byte)eExpansionBoardSSDType.IO8Watchdog);
            else if (EBLOb is RE4581)
                return ((byte)eExpansionBoardSSDType.RE4581);
            else if (EBLOb is DET4580)
                return ((byte)eExpansionBoardSSDType.DET4580);
            else
                return ((byte)eExpansionBoardSSDType.None);
        }

        /// <summary>
        /// Maps a loop-unit type code to a short display text by switching on the enum values cast
        /// to int. Codes with no case, including LU_SCI4415 and LU_SCI, and any value outside the
        /// enum, return an empty string. The text comes from this table rather than from the member
        /// name; for example, LU_SCI4370 gives 4313 and LU_ZI2821 gives 2335. Suffix letters are
        /// upper case, as in 4401I.
        /// </summary>
        public static string GetLoopUnitTypeName(int theType)
        {
            string typeName = "";

            switch (theType)
            {
                case ((int)eLoopUnitSSDType.LU_MIO4460):
                    typeName = "4460";
                    break;
                case ((int)eLoopUnitSSDType.LU_MIO4461):
                    typeName = "4461";
                    break;
                case ((int)eLoopUnitSSDType.LU_WIRELESS_LAAU):
                    typeName = "4645";
                    break;
                case ((int)eLoopUnitSSDType.LU_AHD3308):
                    typeName = "4408";
                    break;
                case ((int)eLoopUnitSSDType.LU_MCP3333):
                    typeName = "3333";
                    break;
                case ((int)eLoopUnitSSDType.LU_MIO3361):
                    typeName = "3361";
                    break;
                case ((int)eLoopUnitSSDType.LU_SU23364):
                    typeName = "3364";
                    break;
                case ((int)eLoopUnitSSDType.LU_EPS3366):
                    typeName = "3366";
                    break;
                case ((int)eLoopUnitSSDType.LU_ASI3377):
                    typeName = "3377";
                    break;
                case ((int)eLoopUnitSSDType.LU_ASB3378):
                    typeName = "3378";
                    break;
                case ((int)eLoopUnitSSDType.LU_AMD4300):
                    typeName = "4300";
                    break;
                case ((int)eLoopUnitSSDType.LU_OPT4301):
                    typeName = "4301";
                    break;
                case ((int)eLoopUnitSSDType.LU_SCI4370):
                    typeName = "4313";
                    break;
                case ((int)eLoopUnitSSDType.LU_OUT_IN_UNIT):
                    typeName = "1200";
                    break;
                case ((int)eLoopUnitSSDType.LU_RELAY):
                    typeName = "1201";
                    break;
                case ((int)eLoopUnitSSDType.LU_IN):
                    typeName = "1202";
                    break;
                case ((int)eLoopUnitSSDType.LU_ALARM):
                    typeName = "1203";
                    break;
                case ((int)eLoopUnitSSDType.LU_POWER_SUPPLY):
                    typeName = "1204";
                    break;
                case ((int)eLoopUnitSSDType.LU_KEYSWITCH_UNIT):
                    typeName = "1207";
                    break;
                case ((int)eLoopUnitSSDType.LU_LED_UNIT):
                    typeName = "1208";
                    break;
                case ((int)eLoopUnitSSDType.LU_RELAY_UNIT):
                    typeName = "1209";
                    break;
                case ((int)eLoopUnitSSDType.LU_INPUT_UNIT):
                    typeName = "1210";
                    break;
                case ((int)eLoopUnitSSDType.LU_IOU4462):
                    typeName = "4462";
                    break;
                case ((int)eLoopUnitSSDType.LU_MIO_FC3361):
                    typeName = "3361FC";
                    break;
                case ((int)eLoopUnitSSDType.LU_WIRELESS_UNIT):
                    typeName = "9914";
                    break;
                case ((int)eLoopUnitSSDType.LU_WIRELESS_BASE_STATION):
                    typeName = "4620";
                    break;
                case ((int)eLoopUnitSSDType.LU_WIRELESS_SMOKE_DETECTOR):
                    typeName = "4611";
                    break;
                case ((int)eLoopUnitSSDType.LU_WIRELESS_MCP):
                    typeName = "4614";
                    break;
                case ((int)eLoopUnitSSDType.LU_B_4380):
                    typeName = "4380";
                    break;
                case ((int)eLoopUnitSSDType.LU_MCP4433):
                    typeName = "4433";
                    break;
                case ((int)eLoopUnitSSDType.LU_4340):
                    typeName = "4340";
                    break;
                case ((int)eLoopUnitSSDType.LU_ION2300):
                    typeName = "2300";
                    break;
                case ((int)eLoopUnitSSDType.LU_OPT2304):
                    typeName = "2304";
                    break;
                case ((int)eLoopUnitSSDType.LU_MCP2333):
                    typeName = "2333";
                    break;
                case ((int)eLoopUnitSSDType.LU_ZI2821):
                    typeName = "2335";
                    break;
                case ((int)eLoopUnitSSDType.LU_AHD2340_2341):
                    typeName = "2340";
                    break;
                case ((int)eLoopUnitSSDType.LU_AMD4400):
                    typeName = "4400";
                    break;
                case ((int)eLoopUnitSSDType.LU_OPT4401):
                    typeName = "4401";
                    break;
                case ((int)eLoopUnitSSDType.LU_4401i):
                    typeName = "4401I";
                    break;
                case ((int)eLoopUnitSSDType.LU_OPT5401i):
                    typeName = "5401I";
                    break;
                case ((int)eLoopUnitSSDType.LU_ASI4477):
                    typeName = "4477";
                    break;
                case ((int)eLoopUnitSSDType.LU_ADB2330):
                    typeName = "2330";
                    break;
                case ((int)eLoopUnitSSDType.LU_ASB3379):
                    typeName = "3379";
                    break;
                // Both heat-detector codes return the same text, just as the factory builds the
                // same class for both, so the text cannot identify which code was used.
                case ((int)eLoopUnitSSDType.LU_3X_HEAT_DETECTOR):
                    typeName = "2010";
                    break;
                case ((int)eLoopUnitSSDType.LU_ADRESSABLE_HEAT_DETECTOR):
                    typeName = "2010";
                    break;
                // Each ExitLight variant has its own text (9916, 9921, 9922, 9923), although the
                // factory gives all four the same default Name.
                case ((int)eLoopUnitSSDType.EXIT_LIGHT):
                    typeName = "9916";
                    break;
                case ((int)eLoopUnitSSDType.LU_MULTIDETECTOR):
                    typeName = "4402";
                    break;
                case ((int)eLoopUnitSSDType.LU_EnhancedLightIndicator):
                    typeName = "4383";
                    break;
                case ((int)eLoopUnitSSDType.LU_SU1WithSCI):
                    typeName = "4471";
                    break;
                case ((int)eLoopUnitSSDType.LU_VisualAlarmDevice):
                    typeName = "4480";
                    break;
                case ((int)eLoopUnitSSDType.LU_VisualAlarmDeviceWithSiren):
                    typeName = "4482";
                    break;
                case ((int)eLoopUnitSSDType.LU_SirenWithIsolator):
                    typeName = "4487";
                    break;
                case ((int)eLoopUnitSSDType.LU_Repeater):
                    typeName = "4585";
                    break;
                case ((int)eLoopUnitSSDType.LU_LAAU):
                    typeName = "4445";
                    break;
                case ((int)eLoopUnitSSDType.LU_PowerSupplyWithIsolator):
                    typeName = "4466";
                    break;
                case ((int)eLoopUnitSSDType.LU_SU24464):
                    typeName = "4464";
                    break;
                case ((int)eLoopUnitSSDType.LU_4400i):
                    typeName = "4400I";
                    break;
                case ((int)eLoopUnitSSDType.LU_ASB4479):
                    typeName = "4479";
                    break;
                case ((int)eLoopUnitSSDType.LU_4418):
                    typeName = "4418";
                    break;
                case ((int)eLoopUnitSSDType.EXIT_LIGHT_INTEGRATED):
                    typeName = "9921";
                    break;
                case ((int)eLoopUnitSSDType.EXIT_LIGHT_WALL):
                    typeName = "9922";
                    break;
                case ((int)eLoopUnitSSDType.EXIT_LIGHT_EMERGENCY):
                    typeName = "9923";
                    break;
                case ((int)eLoopUnitSSDType.LU_4381):
                    typeName = "4381";
                    break;
                case ((int)eLoopUnitSSDType.LU_5400i):
                    typeName = "5400I";
                    break;
                // Unknown codes give an empty string rather than null, so callers can concatenate
                // or compare the result without a null check.
                default:
                    {
                        typeName = "";
                        break;
                    }
            }
            return typeName;
        }
        /// <summary>
        /// Maps an expansion-board type code to a short display text. The parameter is an int, so
        /// values outside the byte range are accepted and simply fall to the empty-string default.
        /// </summary>
        public static string GetExpansionBoardTypeName(int theType)
        {
            string typeName = "";

            switch (theType)
            {
                case ((int)eExpansionBoardSSDType.DET4580):
                    typeName = "4580";
                    break;
                case ((int)eExpansionBoardSSDType.RE4581):
                    typeName = "4581";
                    break;
                case ((int)eExpansionBoardSSDType.IO8Watchdog):
                    typeName = "9908";
                    break;
                // IOMB1, IOMB2 and IOMC all return 4582, so this text does not reveal the
                // BoardType. Use GetExpansionBoardCheckLoopTypeCode when the exact variant
                // matters.
                case ((int)eExpansionBoardSSDType.IOMB1):
                    typeName = "4582";
                    break;
                case ((int)eExpansionBoardSSDType.IOMB2):
                    typeName = "4582";
                    break;
                case ((int)eExpansionBoardSSDType.IOMC):
                    typeName = "4582";
                    break;
                case ((int)eExpansionBoardSSDType.GFBP):
                    typeName = "4583";
                    break;
                // Unknown codes, including eExpansionBoardSSDType.None, return an empty string,
                // matching the behaviour of GetLoopUnitTypeName.
                default:
                    typeName = "";
                    break;
            }
            return typeName;
        }
    }
}
