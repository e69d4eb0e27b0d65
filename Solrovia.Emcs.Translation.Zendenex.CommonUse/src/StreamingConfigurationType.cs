namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// Based on the 'Streaming Configuration Types' specified in the EMCS CPU Requirements.
    /// </summary>
    public enum StreamingConfigurationType
    {
        /// <summary>
        /// Alarm is 0. Values 1 to 5 have no member.
        /// </summary>
        Alarm,

        // skip 1:5
        Vocabulary = 6,
        /// <summary>
        /// Implicitly 7. Value 8 is unassigned because Bms is pinned to 9.
        /// </summary>
        AccessControlGeneral, // (time zones/fag/tag/readers/reader groups/elevator blocks)
        Bms = 9, // (trend data)
        /// <summary>
        /// CardAccessUserDatabaseOld, EntireEeprom and CardAccessUserDatabase take 10, 11 and 12 in
        /// this order.
        /// </summary>
        CardAccessUserDatabaseOld, // (not valid for Taurus+ panels)
        EntireEeprom, // (not valid for Taurus+ panels)
        CardAccessUserDatabase, // (valid for Taurus+ panels)
    }
}
