using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.Authentication
{
	/// <summary>
	/// Implementation of IAuthenticationSection that allows the default authentication settings
	/// to be monitored for changes and updated.
	/// </summary>
	public class AuthenticationSectionMonitor : ConfigurationMonitor<IAuthenticationSection>, IAuthenticationSection
	{
		/// <summary>
		/// Constructor: Initialise the object and start the monitoring of the configuration change
		/// notifications.
		/// </summary>
		public AuthenticationSectionMonitor()
			: base(EmcsConfigurationChangeTypes.None) {}

		#region Properties

		/// <summary>
		/// Get the configured default MAC algorithm.
		/// </summary>
		public MacType DefaultMacAlgorithm
		{
			get
			{
				// With no configuration data the default is MacNone; callers that also read
				// AllowMacNone will see false in that state, so the default is not among the
				// allowed values.
				MacType result = MacType.MacNone;
				// The read lock guards both the null check and the field read, so a configuration
				// swap cannot replace or clear the data between them.
				CurrentDataLock.EnterReadLock();
				try
				{
					// CurrentConfigurationData is null until configuration has been loaded, so
					// each getter returns its fallback value rather than throwing.
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.DefaultMacAlgorithm;
				}
				finally
				{
					// Releasing in finally keeps the lock balanced even if reading the
					// configuration throws; an unreleased read lock would block the next
					// configuration update.
					CurrentDataLock.ExitReadLock();
				}
				// The value is copied out under the lock and returned after release, so the lock
				// is never held while the caller uses it.
				return result;
			}
		}

		/// <summary>
		/// Get the configured default hash algorithm.
		/// </summary>
		public HashType DefaultHashAlgorithm
		{
			get
			{
				// HashNone is the fallback when no configuration is loaded, matching AllowHashMD5,
				// AllowHashSha1 and AllowHashSha256 all being false in that state.
				HashType result = HashType.HashNone;
				CurrentDataLock.EnterReadLock();
				try
				{
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.DefaultHashAlgorithm;
				}
				finally
				{
					CurrentDataLock.ExitReadLock();
				}
				return result;
			}
		}

		/// <summary>
		/// Get the configured default key algorithm.
		/// </summary>
		public KeyAlgorithmType DefaultKeyAlgorithm
		{
			get
			{
				// KeyAlgorithmType.None is the fallback when no configuration is loaded, while
				// AllowKeyAlgorithmNone also reads false in that state.
				KeyAlgorithmType result = KeyAlgorithmType.None;
				CurrentDataLock.EnterReadLock();
				try
				{
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.DefaultKeyAlgorithm;
				}
				finally
				{
					CurrentDataLock.ExitReadLock();
				}
				return result;
			}
		}

		/// <summary>
		/// Get the flag indicating whether or not the session encryption key has to be 256bits.
		/// </summary>
		public bool Default256BitKey
		{
			get
			{
				// Without configuration, a 256-bit session key is not required, and
				// AllowSessionKeySize256 and AllowSessionKeySize128 both read false.
				bool result = false;
				CurrentDataLock.EnterReadLock();
				try
				{
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.Default256BitKey;
				}
				finally
				{
					CurrentDataLock.ExitReadLock();
				}
				return result;
			}
		}

		/// <summary>
		/// Get the flag indicating whether or not the MAC algorithm type is allowed to be set to None.
		/// </summary>
		public bool AllowMacNone
		{
			get
			{
				// Every Allow flag falls back to false, so with no configuration data no MAC,
				// hash, key algorithm or key size is permitted by this section.
				bool result = false;
				CurrentDataLock.EnterReadLock();
				try
				{
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.AllowMacNone;
				}
				finally
				{
					CurrentDataLock.ExitReadLock();
				}
				return result;
			}
		}

		/// <summary>
		/// Get the flag indicating whether or not the MAC algorithm type is allowed to be set to Hmac bytes.
		/// </summary>
		public bool AllowMacHmac
		{
			get
			{
				bool result = false;
				CurrentDataLock.EnterReadLock();
				try
				{
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.AllowMacHmac;
				}
				finally
				{
					CurrentDataLock.ExitReadLock();
				}
				return result;
			}
		}

		/// <summary>
		/// Get the flag indicating whether or not the MAC algorithm type is allowed to be set to the bytes of the encrypted message.
		/// </summary>
		public bool AllowMacEncrypted

		{
			get
			{
				bool result = false;
				CurrentDataLock.EnterReadLock();
				try
				{
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.AllowMacEncrypted;
				}
				finally
				{
					CurrentDataLock.ExitReadLock();
				}
				return result;
			}
		}

		/// <summary>
		/// Get the flag indicating whether or not the hash algorithm type is allowed to be set to MD5.
		/// </summary>
		public bool AllowHashMD5
		{
			get
			{
				bool result = false;
				CurrentDataLock.EnterReadLock();
				try
				{
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.AllowHashMD5;
				}
				finally
				{
					CurrentDataLock.ExitReadLock();
				}
				return result;
			}
		}

		/// <summary>
		/// Get the flag indicating whether or not the hash algorithm type is allowed to be set to Sha1.
		/// </summary>
		public bool AllowHashSha1
		{
			get
			{
				bool result = false;
				CurrentDataLock.EnterReadLock();
				try
				{
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.AllowHashSha1;
				}
				finally
				{
					CurrentDataLock.ExitReadLock();
				}
				return result;
			}
		}

		/// <summary>
		/// Get the flag indicating whether or not the hash algorithm type is allowed to be set to Sha256.
		/// </summary>
		public bool AllowHashSha256
		{
			get
			{
				bool result = false;
				CurrentDataLock.EnterReadLock();
				try
				{
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.AllowHashSha256;
				}
				finally
				{
					CurrentDataLock.ExitReadLock();
				}
				return result;
			}
		}

		/// <summary>
		/// Get the flag indicating whether or not the key algorithm type is allowed to be set to None.
		/// </summary>
		public bool AllowKeyAlgorithmNone
		{
			get
			{
				bool result = false;
				CurrentDataLock.EnterReadLock();
				try
				{
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.AllowKeyAlgorithmNone;
				}
				finally
				{
					CurrentDataLock.ExitReadLock();
				}
				return result;
			}
		}

		/// <summary>
		/// Get the flag indicating whether or not the key algorithm type is allowed to be set to Diffie-Hellman.
		/// </summary>
		public bool AllowKeyAlgorithmDiffieHellman
		{
			get
			{
				bool result = false;
				CurrentDataLock.EnterReadLock();
				try
				{
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.AllowKeyAlgorithmDiffieHellman;
				}
				finally
				{
					CurrentDataLock.ExitReadLock();
				}
				return result;
			}
		}

		/// <summary>
		/// Get the flag indicating whether or not the key algorithm type is allowed to be set to Aes Hash
		/// </summary>
		public bool AllowKeyAlgorithmAesHash
		{
			get
			{
				bool result = false;
				CurrentDataLock.EnterReadLock();
				try
				{
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.AllowKeyAlgorithmAesHash;
				}
				finally
				{
					CurrentDataLock.ExitReadLock();
				}
				return result;
			}
		}

		/// <summary>
		/// Get the flag indicating whether or not the session encryption key size is allowed to be set to 128.
		/// </summary>
		public bool AllowSessionKeySize128
		{
			get
			{
				bool result = false;
				CurrentDataLock.EnterReadLock();
				try
				{
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.AllowSessionKeySize128;
				}
				finally
				{
					CurrentDataLock.ExitReadLock();
				}
				return result;
			}
		}

		/// <summary>
		/// Get the flag indicating whether or not the session encryption key size is allowed to be set to 256.
		/// </summary>
		public bool AllowSessionKeySize256
		{
			get
			{
				bool result = false;
				CurrentDataLock.EnterReadLock();
				try
				{
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.AllowSessionKeySize256;
				}
				finally
				{
					CurrentDataLock.ExitReadLock();
				}
				return result;
			}
		}

		/// <summary>
		/// Unlike every other setting here, this one defaults to true when no configuration data is
		/// loaded, so decommissioning stays automatic until configuration explicitly turns it off.
		/// </summary>
		public bool AutoDecommission
		{
			get
			{
				// The fallback is true, not false; changing it would switch off automatic
				// decommissioning whenever configuration is absent.
				bool result = true;
				CurrentDataLock.EnterReadLock();
				try
				{
					if (CurrentConfigurationData != null)
						result = CurrentConfigurationData.AutoDecommission;
				}
				finally
				{
					CurrentDataLock.ExitReadLock();
				}
				return result;
			}
		}

		#endregion Properties

		/// <summary>
		/// Only forwards to the base class, which owns the monitoring and the lock; any cleanup
		/// added here should still call the base.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}
