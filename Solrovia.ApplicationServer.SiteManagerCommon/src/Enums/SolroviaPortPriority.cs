namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Defines the port priority.
	/// </summary>
	public enum SolroviaPortPriority
	{
		/// <summary>
		/// No priority
		/// </summary>
		NoPriority = 0,

		/// <summary>
		/// Primary
		/// </summary>
		Primary = 1,

		/// <summary>
		/// Secondary
		/// </summary>
		Secondary = 2,

		/// <summary>
		/// Tertiary
		/// </summary>
		Tertiary = 3,

		/// <summary>
		/// Backup operation priority
		/// </summary>
		BackupOperationPriority = 4
	}
}
