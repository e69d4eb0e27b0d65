using System;
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Address Type.
	/// </summary>
	/// <remarks>
	/// The type of address.
	/// </remarks>
	public enum AddressType
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>IP.</summary>
		IP = 1,
		/// <summary>Llc.</summary>
		Llc = 2,
		/// <summary>Sna.</summary>
		Sna = 3,
		/// <summary>X25.</summary>
		X25 = 4,
		// Names the translation configuration (066) uses.
		NotCommunicate = 5,
		IpAddress = 6,
		PcAddress = 7,
		RouterAddress = 8,
	}

	/// <summary>
	/// The duration of the activation.
	/// </summary>
	/// <remarks>
	/// The type of output.
	/// </remarks>
	public enum ActivationOutputDuration
	{
		/// <summary>The output follows the state of the input.</summary>
		FollowInput = 0,
		/// <summary>The output is latched.</summary>
		Latched = 1,
		/// <summary>The output is active for a fixed period of time.</summary>
		Time = 2,
		// Names the translation configuration (066) uses.
		OFF = 3,
		ON = 4,
		TIMED = 5,
	}

	/// <summary>
	/// The type of output to be activated.
	/// </summary>
	/// <remarks>
	/// The type of output.
	/// </remarks>
	public enum ActivationOutputType
	{
		/// <summary>Output.</summary>
		Output = 0,

		/// <summary>Camera.</summary>
		Camera = 4,

		/// <summary>Cctv.</summary>
		Cctv = 5,

		/// <summary>Sonalert.</summary>
		Sonalert = 6,
		// Names the translation configuration (066) uses.
		Input = 7,
		VideoCamera = 8,
		CardReader = 9,
	}
}
