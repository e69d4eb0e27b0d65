namespace Briberio.Clients.Gateway.SDK.Recorder.PtzCamera
{
    /// <summary>
    /// Speed of a PTZ motion; sent as its number.
    /// </summary>
    public enum MotionSpeed
    {
        Slow = 1,
        Medium = 2,
        Fast = 3
    }

    public enum MotionDirection
    {
        Left,
        Right,
        Up,
        Down,
        Upleft,
        Upright,
        Downleft,
        Downright
    }

    /// <summary>
    /// Ownership of the dome as the server reports it
    /// </summary>
    public enum PtzStatus
    {
        DomeReleased,
        DomeOpened,
        DomeReserved,
        DomeTakenOver
    }
}
