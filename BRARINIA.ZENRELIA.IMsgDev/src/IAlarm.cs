using System;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.IMsgDev
{
    /// <summary>
    /// A fire alarm as a deviation list and the control expressions see it: the alarm point
    /// (zone and address), its text, what raised it and its state.
    /// </summary>
    public interface IAlarm : IDeviation
    {
        int Zone { get; }

        int Address { get; }

        string Text { get; set; }

        eAlarmSource Source { get; }

        eAlarmState State { get; }
    }
}
