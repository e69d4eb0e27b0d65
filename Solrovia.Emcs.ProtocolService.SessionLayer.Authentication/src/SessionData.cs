using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.Authentication
{
	/// <summary>
	/// Authentication session data.
	/// </summary>
	public class SessionData : ISessionData
	{
		#region Implementation of ISessionData

		/// <summary>
		/// Gets or sets the remote address.
		/// </summary>
		/// <value>The remote address.</value>
		public LogicalAddress RemoteAddress { get; set; }

		/// <summary>
		/// Gets or sets the session id.
		/// </summary>
		/// <value>The session id.</value>
		public long SessionId { get; set; }

		/// <summary>
		/// Gets or sets the session key.
		/// </summary>
		/// <value>The session key.</value>
		public byte[] SessionKey { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to use256 bit session key.
		/// </summary>
		/// <value><c>true</c> if to use256 bit session key; otherwise, <c>false</c>.</value>
		public bool Use256BitSessionKey { get; set; }

		/// <summary>
		/// Gets or sets the MAC type.
		/// </summary>
		/// <value>The mac.</value>
		public MacType Mac { get; set; }

		/// <summary>
		/// Gets or sets the hash type.
		/// </summary>
		/// <value>The hash.</value>
		public HashType Hash { get; set; }

		/// <summary>
		/// Gets or sets the commissioned state.
		/// </summary>
		/// <value>The commissioned state.</value>
		public ControllerAuthenticationMode CommissionedState { get; set; }

		/// <summary>
		/// Gets or sets the key algorithm.
		/// </summary>
		/// <value>The key algorithm.</value>
		public KeyAlgorithmType KeyAlgorithm { get; set; }
		#endregion Implementation of ISessionData

		#region Implementation of ILogOnMessage
		/// <summary>
		/// The mode in which to logon with.
		/// </summary>
		public ControllerAuthenticationMode AuthenticationMode { get; set; }
		#endregion Implementation of ILogOnMessage
	}
}
