/*
 * Lists loop unit kinds with explicit values 1 to 16. No member has the value 0, so an unassigned
 * field of this type, which defaults to 0, matches no named kind.
 */
namespace BRARINIA.ZENRELIA.G2.Types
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
