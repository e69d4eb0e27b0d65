namespace BRARINIA.ZENRELIA.IMsgDev
{
    /// <summary>
    /// A fire alarm as a deviation list and the control expressions see it: the alarm point
    /// (zone and address) and its text.
    /// </summary>
    public interface IAlarm
    {
        int Zone { get; }

        int Address { get; }

        string Text { get; }
    }
}
