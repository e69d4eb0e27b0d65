using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.Authentication
{
  public abstract class AuthenticatorFactoryBase : IAuthenticatorFactory
  {
    private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    private readonly ISessionKeyDecrypter securityDatabase;
    private readonly IAuthenticationSection configuration;

    internal AuthenticatorFactoryBase(ISessionKeyDecrypter securityDatabase, IAuthenticationSection configuration)
    {
      this.securityDatabase = securityDatabase;
      this.configuration = configuration;
    }

    internal ISessionKeyDecrypter SecurityDatabase
    {
      get { return securityDatabase; }
    }

    public abstract IIncomingMessageProcessor MessageReceiver { get; }

    public abstract IDeviceBlacklist DeviceBlacklist { get; }

    public abstract IDeviceConfigurationList DeviceConfigurationList { get; }

    private FailReason isAuthenticationLogOnRequestAllowed(KeyAlgorithmType keyAlgorithm, HashType hashAlgorithm, MacType macAlgorithm, int sessionKeyByteLength )
    {
      switch (keyAlgorithm)
      {
        case KeyAlgorithmType.AesHash:
          if (!configuration.AllowKeyAlgorithmAesHash)
            return FailReason.KeyAlgorithm;
          break;
        case KeyAlgorithmType.DiffieHellman:
          if (!configuration.AllowKeyAlgorithmDiffieHellman)
            return FailReason.KeyAlgorithm;
          break;
        case KeyAlgorithmType.None:
          if (!configuration.AllowKeyAlgorithmNone)
            return FailReason.KeyAlgorithm;
          break;
        default:
          return FailReason.KeyAlgorithm;
      }
      switch (macAlgorithm)
      {
        case MacType.Hmac:
          if (!configuration.AllowMacHmac)
            return FailReason.MacType;
          break;
        case MacType.Encrypted:
          if (!configuration.AllowMacEncrypted)
            return FailReason.MacType;
          break;
        case MacType.None:
          if (!configuration.AllowMacNone)
            return FailReason.MacType;
          break;
        default:
          return FailReason.MacType;
      }
      switch (hashAlgorithm)
      {
        case HashType.MD5:
          if (!configuration.AllowHashMD5)
            return FailReason.Hash;
          break;
        case HashType.SHA1:
          if (!configuration.AllowHashSha1)
            return FailReason.Hash;
          break;
        case HashType.SHA256:
          if (!configuration.AllowHashSha256)
            return FailReason.Hash;
          break;
        case HashType.None:
          if (!configuration.AllowMacNone)
            return FailReason.Hash;
          break;
        default:
          return FailReason.Hash;
      }
      switch (sessionKeyByteLength)
      {
        case 16:
          if (!configuration.AllowSessionKeySize128)
            return FailReason.SessionKeySize;
          break;
        case 32:
          if (!configuration.AllowSessionKeySize256)
            return FailReason.SessionKeySize;
          break;
        case 0:
          if (!configuration.AllowMacNone)
            return FailReason.SessionKeySize;
          break;
        default:
          return FailReason.SessionKeySize;
      }

      return FailReason.None;
    }

    
    public virtual ISessionAuthenticator BuildSessionAuthenticator(LogicalAddress controllerAddress, long sessionId, out byte[] encryptedSessionKey)
    {
      var mode = securityDatabase.GetDeviceCommissionedState(controllerAddress);
      var sessionData = new SessionData()
                          {
                            CommissionedState = mode, 
                            AuthenticationMode = mode,
                            Hash = configuration.DefaultHashAlgorithm, 
                            KeyAlgorithm = configuration.DefaultKeyAlgorithm,
                            Mac = configuration.DefaultMacAlgorithm, 
                            RemoteAddress = controllerAddress, 
                            SessionKey = null,
                            Use256BitSessionKey = configuration.Default256BitKey, 
                            SessionId = sessionId
                          };

      var generator = MacGenerator.Create(sessionData);
      sessionData.SessionKey = generator.Key;
      encryptedSessionKey = securityDatabase.EncryptSessionKey(controllerAddress, generator.SessionData.SessionKey, generator.SessionData.Hash, generator.SessionData.KeyAlgorithm);
      return generator;

    }

    public virtual ISessionAuthenticator BuildSessionAuthenticator(ILogOnMessage logOnMessage, byte[] passwordSessionKey, out FailReason reason)
    {
      var keyLength = 0;
      if (logOnMessage.SessionKey != null)
        keyLength = logOnMessage.SessionKey.Length;


      var isAllowedReason = isAuthenticationLogOnRequestAllowed(logOnMessage.KeyAlgorithm,logOnMessage.HashAlgorithm,logOnMessage.MacAlgorithm, keyLength);
      if (isAllowedReason != FailReason.None)
      {
        reason = isAllowedReason;
        return null;
      }

      var sessionData = new SessionData()
                          {
                            CommissionedState = logOnMessage.CommissionedStatus,
                            Hash = logOnMessage.HashAlgorithm,
                            KeyAlgorithm = logOnMessage.KeyAlgorithm,
                            Mac = logOnMessage.MacAlgorithm,
                            RemoteAddress = logOnMessage.ControllerAddress,
                            Use256BitSessionKey = keyLength > 16,
                            SessionId = logOnMessage.SessionId,
                            SessionKey = logOnMessage.SessionKey,
                            AuthenticationMode = logOnMessage.CommissionedStatus
                          };

      var currentMode = securityDatabase.GetDeviceCommissionedState(logOnMessage.ControllerAddress);
      switch (currentMode)
      {
          case ControllerAuthenticationMode.MasterKey :
          sessionData.AuthenticationMode = ControllerAuthenticationMode.MasterKey;
          if (passwordSessionKey != null)
          {
            sessionData.SessionKey = passwordSessionKey;
          }
          
          break;
          case ControllerAuthenticationMode.Standard:
          if (configuration != null && configuration.AutoDecommission)
          {
            if (passwordSessionKey != null)
            {
              sessionData.AuthenticationMode = ControllerAuthenticationMode.MasterKey;
              sessionData.SessionKey = passwordSessionKey;
            }
          }
          break;
          default:
          reason = FailReason.NoMasterKeyExists;
          return null;
      }

      var key = securityDatabase.DecryptSessionKey(logOnMessage.ControllerAddress, sessionData.SessionKey, sessionData.Hash, sessionData.KeyAlgorithm, sessionData.AuthenticationMode == ControllerAuthenticationMode.MasterKey? ControllerAuthenticationMode.MasterKey : ControllerAuthenticationMode.None );
      sessionData.SessionKey = key;
      reason = FailReason.None;
      return MacGenerator.Create(sessionData);
    }

    public void LoadConfiguration(EmcsConfigurationChangeTypes change)
    {
      DeviceBlacklist.LoadConfiguration(change);
      DeviceConfigurationList.LoadConfiguration(change);
      SecurityDatabase.LoadConfiguration(change);
    }

    protected virtual void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
        {
        }
      }
      catch (Exception e)
      {
        log.Fatal("AuthenticatorFactoryBase Dispose uncaught exception : ", e);
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

#if CODE_ANALYSIS
  [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
#endif
    ~AuthenticatorFactoryBase()
    {
      this.Dispose(false);
      DebuggingAsserter<AuthenticatorFactoryBase>.DisplayAlertIfDebuggee(this);
    }

   
  }
}
