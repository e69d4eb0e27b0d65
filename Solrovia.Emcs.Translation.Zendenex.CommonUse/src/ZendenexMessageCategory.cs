/*
 * Categorises Zendenex messages: 0 to 9 are distinct categories and ReplayedEvents adds 10. The
 * remaining names alias existing members and compare equal to them.
 */
namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    public enum ZendenexMessageCategory
    {
        Undefined,
        RtuAlarm,
        BaseStationAlarm,
        RtuCommand,
        BaseStationCommand,
        RtuResponse,
        BaseStationResponse,
        RtuInitiated,
        Application,

        // Function code 255.
        InternalMessage,

        // The category depends on the payload; see ZendenexMessage.Category.
        Unknown = Undefined,

        // Names the Zendenex translators (077) use.
        ReplayedEvents = 10,
        /// <summary>
        /// Aliases share their target's value: CommsMedium and Rtu are both 4. A switch therefore
        /// cannot use both names as separate case labels.
        /// </summary>
        CommsMedium = BaseStationCommand,
        Configuration = RtuCommand,
        Database = BaseStationResponse,
        Information = BaseStationAlarm,
        InformationReport = RtuAlarm,
        MACWriteAccessControl = Application,
        Network = RtuInitiated,
        NetworkElement = BaseStationAlarm,
        Rtu = BaseStationCommand,
    }
}
