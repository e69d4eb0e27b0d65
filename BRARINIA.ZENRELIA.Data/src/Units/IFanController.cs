/*
 * Declares what a fan control object exposes: activation and latching flags, a linked FanControl,
 * phase-fault object, global id, fault detection time and the outputs it drives.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Defines a fan control object
    /// </summary>
    public interface IFanController
    {
        bool Activation { get; set; }
        bool EnhancedFanControl { get; set; }
        FanControl FanControl { get; set; }
        EBLObject FanPhaseFault { get; set; }
        ushort FanControlSystemGlobalId { get; set; }
        uint FaultDetectionTime { get; set; }
        bool OutputLatched { get; set; }
        bool OutputStopRelayLatched { get; set; }
        Output[] Outputs { get; set; }
    }
}
