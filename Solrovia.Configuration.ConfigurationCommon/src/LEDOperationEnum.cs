/*
 * LED operation: off, on or flashing, with implicit values 0 to 2.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum LEDOperationEnum
    {
        Off = 0,
        On,
        Flashing
    }
}
