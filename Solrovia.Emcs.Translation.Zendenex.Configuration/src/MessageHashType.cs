namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// MD5 is 0, so a zeroed field decodes as MD5.
	/// </summary>
	public enum MessageHashType
	{
		MD5 = 0x00,
		Sha256 = 0x01,

		// Names the Zendenex translators (077) use.
		DefaultHashType = 2,
		Region = 3,
	}
}
