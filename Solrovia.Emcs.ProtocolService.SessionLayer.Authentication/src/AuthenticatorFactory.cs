/*
 * Checks a controller's address against a device blacklist and a known-device list before handing
 * session-authenticator construction to the base factory. The server-side overload refuses
 * blacklisted controllers, and unknown ones unless the configuration list allows unknown
 * connections. A refusal there returns null with a null encrypted session key. The client-side
 * overload refuses blacklisted and unknown devices alike and reports why through a FailReason.
 * Only calls that pass these checks reach the base class, which the constructor gives the key
 * decrypter and configuration.
 */
using System;
using System.Reflection;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Diagnostics;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.Authentication
{
	/// <summary>
	/// Builds session authenticators.
	/// </summary>
	public sealed class AuthenticatorFactory : AuthenticatorFactoryBase
	{
		#region Constructor(s) & Destructor
		/// <summary>
		/// Instantiates a new instance of this class.
		/// </summary>
		public AuthenticatorFactory(IIncomingMessageProcessor commandSender, ISessionKeyDecrypter securityDatabase, IDeviceBlacklist deviceBlacklist, IDeviceConfigurationList deviceConfigurationList, IAuthenticationSection configuration)
			: base(securityDatabase, configuration)
		{
			// The collaborators are stored without null checks, so a null blacklist or
			// configuration list fails only when a build method runs.
			this.commandSender = commandSender;
			this.deviceBlacklist = deviceBlacklist;
			this.deviceConfigurationList = deviceConfigurationList;
		}

		/// <summary>
		/// Releases resources held by this instance.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The outer finally makes sure base.Dispose runs whatever happens in the inner block.
			try
			{
				try
				{
					if (disposing)
					{
					}
				}
				catch (Exception ex)
				{
					// Exceptions are logged and swallowed so that disposal carries on to the base
					// class.
					log.Fatal("AuthenticatorFactory Dispose uncaught exception : ", ex);
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Finalizer.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
		~AuthenticatorFactory()
		{
			// The finalizer passes false, so the disposing branch is skipped.
			Dispose(false);
			DebuggingAsserter<AuthenticatorFactory>.DisplayAlertIfDebuggee(this);
		}
		#endregion Constructor(s) & Destructor
		#region Overrides of AuthenticatorFactoryBase
		/// <summary>
		/// Gets the message sender.
		/// </summary>
		public override IIncomingMessageProcessor MessageReceiver
		{
			get
			{
				return commandSender;
			}
		}

		/// <summary>
		/// Builds a authenticator, refusing blacklisted controllers and, unless allowed, unknown ones.
		/// This is a server mehtod.
		/// </summary>
		public override ISessionAuthenticator BuildSessionAuthenticator(Solrovia.Messaging.LogicalAddress controllerAddress, long sessionId, out byte[] encryptedSessionKey)
		{
			// The blacklist is checked first, so a blacklisted controller is refused even if it is
			// known or unknown devices are allowed.
			if (deviceBlacklist.IsDeviceBlacklisted(controllerAddress, null, null))
			{
				encryptedSessionKey = null;
				log.Warn("Connection refused to blacklisted controller : " + controllerAddress);
				return null;
			}
			if (deviceConfigurationList.IsDeviceKnown(controllerAddress, null) == false)
			{
				if (deviceConfigurationList.AllowUnknownDeviceConnection == false)
				{
					log.Warn("Connection refused to unknown controller : " + controllerAddress);
					encryptedSessionKey = null;
					return null;
				}
			}
			// The base class sets encryptedSessionKey only on this path; every refusal above sets
			// it to null, so callers must test the returned authenticator for null.
			return base.BuildSessionAuthenticator(controllerAddress, sessionId, out encryptedSessionKey);
		}

		/// <summary>
		/// Builds a authenticator.  This is a client method.
		/// </summary>
		public override ISessionAuthenticator BuildSessionAuthenticator(ILogOnMessage logOnMessage, byte[] passwordSessionKey, out FailReason reason)
		{
			if (deviceBlacklist.IsDeviceBlacklisted(logOnMessage.ControllerAddress, null, null))
			{
				reason = FailReason.DeviceBlacklisted;
				return null;
			}
			// Unlike the server overload, this check has no AllowUnknownDeviceConnection
			// exemption, so an unknown controller always fails with UnknownDevice.
			if (deviceConfigurationList.IsDeviceKnown(logOnMessage.ControllerAddress, null) == false)
			{
				reason = FailReason.UnknownDevice;
				return null;
			}
			// On this path the base class sets the fail reason.
			return base.BuildSessionAuthenticator(logOnMessage, passwordSessionKey, out reason);
		}
		#endregion Overrides of AuthenticatorFactoryBase
		#region Implementation of IAuthenticatorFactory
		/// <summary>
		/// Device Blacklist.
		/// </summary>
		public override IDeviceBlacklist DeviceBlacklist
		{
			get { return deviceBlacklist; }
		}

		/// <summary>
		/// Device Configuration.
		/// </summary>
		public override IDeviceConfigurationList DeviceConfigurationList
		{
			get { return deviceConfigurationList; }
		}
		#endregion Implementation of IAuthenticatorFactory
		#region Private Fields
		/// <summary>
		/// The logger is static, so all instances share it, and it is keyed on this class's type.
		/// </summary>
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

		private readonly IIncomingMessageProcessor commandSender;
		private readonly IDeviceBlacklist deviceBlacklist;
		private readonly IDeviceConfigurationList deviceConfigurationList;

		#endregion
	}
}
