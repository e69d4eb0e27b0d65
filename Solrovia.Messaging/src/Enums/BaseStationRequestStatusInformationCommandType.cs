namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Defines the different command types for requesting base station status information.
    /// </summary>
    public enum BaseStationRequestStatusInformationCommandType
    {
        /// <summary>
        /// Requst all line card statuses on a selected CPU port.
        /// </summary>
        StatusOfAllLineCardsOnACpuPort = 0,

        /// <summary>
        /// Request all dial card statuses.
        /// </summary>
        StatusOfAllDialCards = 1,

        /// <summary>
        /// Request all backup card statuses.
        /// </summary>
        StatusOfAllBackupCards = 2,

        /// <summary>
        /// Request all CPU card port statuses.
        /// </summary>
        StatusOfAllCpuCardPorts = 3,

        // Names the Zendenex translators (077) use.
        CcuStatusInformation = 4,
        ComPortStatusInformation = 5,
        CpuSatusInformation = 6,
        NipStatusInformation = 7,
    }
}
