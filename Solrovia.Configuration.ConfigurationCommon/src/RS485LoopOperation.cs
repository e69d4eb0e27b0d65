/*
 * Loop roles 0 to 2; None at 0, meaning no loop, is the unset value.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum RS485LoopOperation
    {
        None,       // no-loop
        Master,     // loop-master
        Slave       // loop-slave
    }
}
