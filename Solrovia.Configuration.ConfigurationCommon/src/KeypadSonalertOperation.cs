/*
 * Bit flags for keypad alert conditions; TamperCategory | TestModeActive = 1 | 8 = 9.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum KeypadSonalertOperation
    {
        None = 0,
        TamperCategory = 1 << 0,
        DisarmDelayCategory = 1 << 1,
        EnvironmentCategory = 1 << 2,
        TestModeActive = 1 << 3,
        ScollingAlarms = 1 << 4
    }
}
