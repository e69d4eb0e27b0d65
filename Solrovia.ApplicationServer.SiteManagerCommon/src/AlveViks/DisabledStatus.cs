/*
 * DISABLED and ENABLED alias 1 and 2, so ToString on those values may print either name.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum DisabledStatus
    {
        None,
		Disabled,
		Enabled,
        // Names the translation configuration (066) uses.
        Disable = 3,
        Enable = 4,
        NotSpecified = 5,
        DISABLED = Disabled,
        ENABLED = Enabled,
    }
}
