/*
 * GPRS authentication method, PAP or CHAP; no member has value zero.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum GprsAuthenticationType
    {
        Pap = 1,

        Chap = 2
    }
}
