/*
 * Declares a test of whether given reference data matches a condition.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    public interface IEventCondition
    {
        bool IsMatched(object referenceData);
    }
}
