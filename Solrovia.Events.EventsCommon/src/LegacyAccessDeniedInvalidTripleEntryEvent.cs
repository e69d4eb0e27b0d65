/*
 * Records a legacy triple-entry denial that carries Facility, Issue and Code, not raw credential
 * bytes.
 */
namespace Solrovia.Events.EventsCommon
{
    public class LegacyAccessDeniedInvalidTripleEntryEvent : LegacyMultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "LegacyAccessDeniedInvalidTripleEntry";

        #endregion
    }
}
