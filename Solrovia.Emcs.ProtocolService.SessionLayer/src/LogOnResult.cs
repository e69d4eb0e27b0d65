/*
 * Two-valued log-on outcome; Success is zero, so a default value of this type reads Success.
 */
namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    public enum LogOnResult
    {
        Success,
        Fail
    }
}
