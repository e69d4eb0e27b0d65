namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// The block byte (byte 0) of the line card (CCU and NIP) database uploads. Both cards use the
    /// same five block codes: the message builder tells a CCU upload from a NIP one by its length
    /// (blocks 0 and 1 are 17-byte records, block 2 one 17-byte record, blocks 3 and 4 lists of
    /// 4-byte entries).
    /// </summary>
    public enum LineCardDatabaseBlock
    {
        CcuTransferAccountToCpu = 0,
        CcuTransferAccountToGms = 1,
        CcuActivateAccount = 2,
        CcuListPortProtocols = 3,
        CcuListActiveRtu = 4,

        NipTransferAccountToCpu = 0,
        NipTransferAccountToGms = 1,
        NipActivateAccount = 2,
        NipInhibitAccount = 3,
        NipListActiveRtus = 4,

        // Names the Zendenex translators (077) use.
        IpDevice = 5,
        Lcsn255Def = 6,
        LcsnReferenceTable = 7,
        OutputDefinitions = 8,
        PanelLoads = 9,
    }

    /// <summary>The block codes of the database uploads in their general names.</summary>
    public enum ZendenexUploadDatabaseBlock
    {
        ActivateAccount = LineCardDatabaseBlock.CcuActivateAccount,
    }
}
