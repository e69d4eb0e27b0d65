namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation {
	/// <summary>
	/// Zero broadcasts to all RTUs; one targets a single RTU only.
	/// </summary>
	public enum SendNetworkAddressCommandType {
		Broadcast = 0,
		SingleRtu = 1,
		BroadcastBackup = 2,

		// Names the Zendenex translators (077) use.
		ToRtu = 3,
	}
}
