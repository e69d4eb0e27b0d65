namespace Solrovia.ApplicationServer.SiteManagerCommon
{
	/// <summary>
	/// Defines the controller inputs on 8003 unit.
	/// </summary>
	public enum InputFunction8003
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,

		/// <summary>
		/// General Purpose In 1
		/// </summary>
		GeneralPurpose1 = 1,

		/// <summary>
		/// General Purpose In 2
		/// </summary>
		GeneralPurpose2 = 2,

		/// <summary>
		/// Door Contact 2
		/// </summary>
		DoorContactForDoor2 = 3,

		/// <summary>
		/// Strike Lock 2.
		/// </summary>
		StrikeLockForDoor2 = 4,

		/// <summary>
		/// Egress 2.
		/// </summary>
		EgressForDoor2 = 5,

		/// <summary>
		/// Door Contact 1
		/// </summary>
		DoorContactForDoor1 = 6,

		/// <summary>
		/// Strike Lock 1.
		/// </summary>
		StrikeLockForDoor1 = 7,

		/// <summary>
		/// Egress 1.
		/// </summary>
		EgressForDoor1 = 8
	}
}
