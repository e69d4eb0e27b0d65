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

        /// <summary>The control unit the deviation came from; the lists drop a unit's deviations by it.</summary>
        int Origin { get; }

        /// <summary>Takes over the changing data (state ...) of a newer report of the same deviation.</summary>
        void Assign(IDeviation newdeviation);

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
