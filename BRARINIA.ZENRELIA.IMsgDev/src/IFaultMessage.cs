namespace BRARINIA.ZENRELIA.IMsgDev
{
    /// <summary>A message that reports a fault and its state.</summary>
    public interface IFaultMessage : IMessage
    {
        FaultState State { get; set; }
    }

    /// <summary>
    /// An external (user programmable) fault. Its text comes in parts, TextPart numbering them;
    /// the parts are joined by fault number.
    /// </summary>
    public interface IExternalFaultMessage : IFaultMessage
    {
        byte ControlUnit { get; }

        byte FaultNumber { get; }

        byte TextPart { get; }

        byte[] TextData { get; }
    }

    /// <summary>A message after which the deviation lists of the control unit start empty.</summary>
    public interface ICollectionClearingMessage
    {
        bool ShouldClear { get; }
    }
}
