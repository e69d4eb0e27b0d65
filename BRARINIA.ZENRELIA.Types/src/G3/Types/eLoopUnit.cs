/*
 * Repeats the G2 loop unit names and values 1 to 16 as a separate type, so moving a value between
 * the two needs an explicit cast. No member has the value 0.
 */
namespace BRARINIA.ZENRELIA.G3.Types
{
    /// <summary>
    /// Type of loopUnit
    /// </summary>
    public enum eLoopUnit
    {
        HeatSensor3308 = 1,
        ManualCallPoint3333 = 2,
        IOUnit3361 = 3,
        IOUnitWithTwoInputs3361 = 4,
        MIOForFanControl3361 = 5,
        Addressable2VoltageOutputUnit3364 = 6,
        AddressableExternalPowerSupply3366 = 7,
        AddressableSiren3377 = 8,
        AddressableSounderBase3378 = 9,
        MultiSensor4300 = 10,
        OpticalSensor4301 = 11,
        Addressable2VoltageOutputUnit4364 = 12,
        ShortCircuitIsolator4370 = 13,
        AAFControlLoopUnit9914 = 14,
        WirelessBaseStation4610 = 15,
        WirelessOpticalDetector4601 = 16
    }
}
