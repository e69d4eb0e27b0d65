/*
 * Input wiring modes numbered 0 to 4, with NotMonitored as the unset value.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum PacDoorControllerInputType
    {
        NotMonitored,
        NormallyOpen,
        NormallyClosed,
        FourStateInput2k2Secure,
        FourStateInput6k9Secure
    }
}
