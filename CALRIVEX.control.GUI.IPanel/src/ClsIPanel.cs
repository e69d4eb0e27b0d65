namespace CALRIVEX.control.GUI.IPanel
{
    /// <summary>Monitor selection typed on the info panel: select mode and monitor ID.</summary>
    public delegate void MoniSelectHandler(object sender, short sMMode, short sMID);

    /// <summary>Camera (or recorder) selection typed on the info panel: select mode, unit and ID.</summary>
    public delegate void CameraSelectHandler(object sender, short sCMode, short sUID, int iCID);

    /// <summary>Raised with true while the server reports an error state (operation blocked).</summary>
    public delegate void OperatorEnableChangeHandler(object sender, bool enable);

    /// <summary>
    /// Values the controller gives the info panel.
    /// </summary>
    public static class ClsIPanel
    {
        /// <summary>
        /// ServerStatus values: the first three are the controller's SERVERSTATUS order, 3 is a
        /// connection error of the matrix unit, 4 an operation refused (no right).
        /// </summary>
        public static class isServerStatus
        {
            public const int Normal = 0;
            public const int Camera = 1;
            public const int Monitoring = 2;
            public const int Error = 3;
            public const int Prohibit = 4;
            public const int Connect = 5;
            public const int Synchrolized = 6;
        }

        /// <summary>
        /// Screen modes of the panel buttons (the controller's ShowCTMode numbers): camera panel
        /// full or compact, playback panel full or compact, search.
        /// </summary>
        public static class SWITCH
        {
            public const int CAMERA = 0;
            public const int NORMAL = 1;
            public const int REC = 2;
            public const int SETUP = 3;
            public const int SEARCH = 4;
        }
    }
}
