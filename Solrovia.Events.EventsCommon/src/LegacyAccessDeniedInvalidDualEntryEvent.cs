/*
 * Records a legacy dual-entry denial that carries Facility, Issue and Code, not raw credential
 * bytes.
 */
namespace Solrovia.Events.EventsCommon
{
    public class LegacyAccessDeniedInvalidDualEntryEvent : LegacyMultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "LegacyAccessDeniedInvalidDualEntry";

        #endregion
    }
}
