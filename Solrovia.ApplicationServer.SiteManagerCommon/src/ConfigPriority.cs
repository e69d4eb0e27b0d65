/*
 * Ranks configuration sources as Hardware, System and User, counting from zero.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon
{
	public enum ConfigPriority
	{
		Hardware = 0,
		System = 1,
		User = 2
	}
}
