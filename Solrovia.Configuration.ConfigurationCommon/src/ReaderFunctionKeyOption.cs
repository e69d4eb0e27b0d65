/*
 * Function key actions numbered by position from None at 0 to ReaderUnforce at 13.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum ReaderFunctionKeyOption
    {
        None,
        ArmLinkedArea,          // arm-linked
        DisarmLinkedArea,       // disarm-linked
        TriggerActivate,        // trigger-activate
        TriggerOn,              // trigger-on
        TriggerOff,             // trigger-off
        /// <summary>
        /// The force options start here at 6, so inserting a member above this line shifts every
        /// later number.
        /// </summary>
        ReaderForceLock,        // AlarmPro2.06
        ReaderForceUnlock,
        ReaderForceCardOnly,
        ReaderForceCardAndPin,
        ReaderForceDoorCode,
        ReaderForceCardOnlyOperatorAck,
        ReaderForceCardAndPinOperatorAck,
        ReaderUnforce         // Only available in newer Macro 9100
    }
}
