namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// Display language (the controller's Language setting) as the fire alarm event log names it:
    /// 0 US English, 1 Chinese, 2 Japanese, 3 British English.
    /// </summary>
    public enum langType
    {
        ENG = 0,
        CHN = 1,
        JPN = 2,
        LNG = 3
    }

    /// <summary>
    /// Display language as the fault grid names it (same values as langType).
    /// </summary>
    public enum eLangType
    {
        Eng = 0,
        Chn = 1,
        Jpn = 2,
        EURO = 3
    }

    /// <summary>
    /// Language names of the general event log.
    /// </summary>
    public static class MultiLan
    {
        /// <summary>Display language (same values as langType).</summary>
        public enum eLangType
        {
            ENGLISH = 0,
            CHINESE = 1,
            JP = 2,
            ENGLISHAUS = 3
        }
    }

    /// <summary>
    /// Flags of the camera tables: 1 shows a cell (see VisibilityConverter), 0 hides it; also the
    /// summer time flag of a log row.
    /// </summary>
    public static class cameraDisplayTblConst
    {
        public enum cameraDisplayTblConstFlag
        {
            INVISIBLE = 0,
            VISIBLE = 1
        }
    }
}
