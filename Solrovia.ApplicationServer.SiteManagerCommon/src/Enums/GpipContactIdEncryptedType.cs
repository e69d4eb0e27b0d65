namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Defines the ContactIdEncryptedType enum
	/// </summary>
	public enum GpipContactIdEncryptedType
	{
		/// <summary>
		/// No Encryped
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Encryped")]
		NoEncryped = 0,

		/// <summary>
		/// L 128
		/// </summary>
		L128 = 1,

		/// <summary>
		/// L 192
		/// </summary>
		L192 = 2,

		/// <summary>
		/// L 256
		/// </summary>
		L256 = 3,
		// Names the translation configuration (066) uses.
		EncryptedTCP = 4,
		EncryptedUDP = 5,
		AESEncryptedTCP = 6,
		NoEncryption = 7,
	}
}
