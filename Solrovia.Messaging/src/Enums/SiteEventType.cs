/*
 * Defines four site event codes, numbered 0 to 3 implicitly, each marked Info; only ShortStatus
 * and DeviceTreeStatus carry an external-use tag.
 */
namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Site event classifications.
    /// <para>
    /// Levels are assigned arbitrarily.
    /// </para>
    /// </summary>
    [UseInFilter]
    [EventObjectType((OpenAlveVikType)11)]
    public enum SiteEventType : int
    {
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        ShortStatus,
        
        [EventLevel(EventLevelType.Info)]
        Status,

        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        DeviceTreeStatus,

        [EventLevel(EventLevelType.Info)]
        DeviceInformation,
    }
}
