namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	/// <summary>
	/// Zero selects 66 users and one selects 99; the names carry the counts.
	/// </summary>
	public enum UsersType {
		Users66 = 0,
		Users99 = 1,

		// Names the Zendenex translators (077) use.
		Individual = 2,
		UserGroup = 3,
	}
}
