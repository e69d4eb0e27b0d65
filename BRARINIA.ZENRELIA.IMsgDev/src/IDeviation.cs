using System;

namespace BRARINIA.ZENRELIA.IMsgDev
{
    /// <summary>
    /// An entry of a control unit's deviation lists (alarms, faults, disablements, test modes,
    /// doors ...), made from a message by the IMsgDevBridge.
    /// </summary>
    public interface IDeviation
    {
        DateTime TimeStamp { get; }

        /// <summary>The EBL system (connection) the deviation came from.</summary>
        string EBLSystemName { get; set; }

        /// <summary>The message that acknowledges this deviation on the control unit.</summary>
        IMessage CreateAcknowledgeMessage(IMsgDevBridge Bridge);
    }

    /// <summary>A disabled zone, alarm point, output, loop ...</summary>
    public interface IDisablement : IDeviation
    {
    }

    /// <summary>A zone in test mode.</summary>
    public interface ITestMode : IDeviation
    {
    }
}
