/*
 * Lists the fault kinds a loop unit can report. The values are implicit and follow declaration
 * order, from 0 (NoReplyFault) to 18 (DetectorRemovedFault).
 */
namespace BRARINIA.ZENRELIA.G2.Types
{
    /// <summary>
    /// The fault type that a LoopUnit can send
    /// </summary>
    public enum eLoopUnitFaultType
    {
        /// <summary>
        /// NoReplyFault is 0, so it is also the value of an unassigned field of this type.
        /// </summary>
        NoReplyFault,
        LoopUnitWrongTypeFault,
        GeneralSensorLoopUnitFault,
        GeneralInputLoopUnitFault,
        OutputLoopUnitFault,
        FuseLoopUnitFault,
        BatteryLoopUnitFault,
        ChargeLoopUnitFault,
        EarthLoopUnitFault,
        WrongALFAIdLoopUnitFault,
        ALFADisplayLoopUnitFault,
        DoubleAddressFault,
        GeneralLoopUnitFault,
        MainsFault,
        PowerOutFault,
        LowVoltageFault,
        AlarmFromCUInputFault,
        ExternalPowerSupplyInputFault,
        DetectorRemovedFault
    }
}
