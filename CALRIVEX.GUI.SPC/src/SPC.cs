namespace CALRIVEX.GUI.SPC
{
    /// <summary>
    /// Date and time display formats of the controller's screens, in the order of the registry's
    /// "Day Format" and "Time Format" values.
    /// </summary>
    public static class SPC
    {
        public enum eDayType
        {
            DD_MM_YYYY = 0,
            DD_MMM_YYYY = 1,
            MM_DD_YYYY = 2,
            MMM_DD_YYYY = 3,
            YYYY_MM_DD = 4,
        }

        public enum eTimeType
        {
            TIME_24 = 0,
            TIME_12 = 1,
        }
    }
}
