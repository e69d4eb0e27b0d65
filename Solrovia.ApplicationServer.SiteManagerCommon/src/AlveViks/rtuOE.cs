namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Names of the controller configuration records that RtuConfigurationBlock attributes point at.
    /// </summary>
    public static class rtuOE
    {
        public static class BlockExternalId
        {
            public const string BM1 = "BM1";
            public const string RA0 = "RA0";
            public const string RA18 = "RA18";
        }
    }

    /// <summary>
    /// Sort positions of the property grid categories of a counter.
    /// </summary>
    public enum Categories
    {
        Identification = 1,
        General = 2,
        Connection = 3,
        ActivePulse = 4,
        InactivePulse = 5,
    }

    public static class NumericConstants
    {
        public const int Zero = 0;
        public const int One = 1;
    }

    /// <summary>
    /// Alarm groups a peer-to-peer or host link filters out; the bits of AlarmOrMessageTypeFilters.
    /// </summary>
    [System.Flags]
    public enum PeerToPeerAlarmFilterSetting
    {
        None = 0x00,
        External = 0x01,
        Internal = 0x02,
        Status = 0x04,
        Mode = 0x08,
        Access = 0x10,
        Output = 0x20,
        Other = 0x40,
    }

    /// <summary>
    /// User groups of an open controller node. Users fall into group 1 unless set otherwise.
    /// </summary>
    public enum NodeGroupType
    {
        Engineer = 0,
        User = 1,
    }
}
