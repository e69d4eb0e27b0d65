namespace CALRIVEX.control.GUI.TimeLapsePlayback
{
    /// <summary>
    /// Time-lapse playback states the controller compares with the playback panel's getSyncStatus.
    /// </summary>
    public static class TLPanel
    {
        /// <summary>
        /// Synchronized: some monitor plays in sync; NotSynchronized: none does; Unregistered: no
        /// play state was set yet.
        /// </summary>
        public enum TLPanelModeSyncStatus
        {
            Unregistered = -1,
            NotSynchronized = 0,
            Synchronized = 1,
        }
    }
}
