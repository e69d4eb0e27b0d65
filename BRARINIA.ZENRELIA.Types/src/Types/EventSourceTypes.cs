namespace BRARINIA.ZENRELIA.Types
{
    /// <summary>Who reset a fire alarm (given with the client's reset events).</summary>
    public enum eFireAlarmResetSource
    {
    }

    /// <summary>The kind of device a time channel disabled or re-enabled.</summary>
    public enum eReedelayDeviceType
    {
    }
}
