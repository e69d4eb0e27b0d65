/*
 * Flags enum of the units in which an analogue input value is given.
 */
using System;


namespace Solrovia.Events.EventsCommon
{
    [Flags]
    public enum AnalogueInputUnits
    {
        None = 0x00,
        Millivolts = 0x1,
        Millicelsius = 0x2,
        Millifahrenheit = 0x4,
        Millipercent = 0x5
    }
}
