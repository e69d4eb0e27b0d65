/*
 * BACnet object kinds as sequential codes from 0 to 11. The later names get their own values, so
 * AnalogInput (7) never compares equal to AnalogueInput (0).
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum BacNetObject
    {
        AnalogueInput = 0x00,
        AnalogueOutput = 0x01,
        AnalogueValue = 0x02,
        BinaryInput = 0x03,
        BinaryOutput = 0x04,
        BinaryValue = 0x05,
        EventEnrollment = 0x06,
        // Names the translation configuration (066) uses.
        AnalogInput = 7,
        AnalogOUtput = 8,
        AnalogValue = 9,
        BinaryIntput = 10,
        MultiStateInput = 11,
    }
}
