/*
 * Exposes controller session-key encryption and decryption, commissioning state and password
 * encryptors through ISessionKeyDecrypter by forwarding each call to one
 * ControllerSecurityMonitor. The monitor's data comes from configuration tables delivered by the
 * ConfigurationMessageBus base, which is set up with the controller security method and change
 * type. ControllerSecurityDatabase.UpdateData loads each table into that same monitor instance.
 * Disposal releases the monitor and then the base.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Security.Cryptography;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.MessageBus.Enums;
using Solrovia.Emcs.MessageBus.Interfaces;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.Configuration
{
    public sealed class ControllerSecurityMessageBus : ConfigurationMessageBus, ISessionKeyDecrypter
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

        /// <summary>
        /// A single monitor is shared by the update path and all crypto calls, so queries see
        /// whatever the last UpdateData call loaded into it.
        /// </summary>
        private readonly ControllerSecurityMonitor controllerSecurity = new ControllerSecurityMonitor();

        public ControllerSecurityMessageBus(IConfigurationManager configurationManager)
            : base(configurationManager, MethodName.GetControllerSecurityData, EmcsConfigurationChangeTypes.ControllerSecurityData)
        {
        }

        protected override void UpdateDataFromTable(System.Data.DataTable incomingData)
        {
            // No null check here: the table goes straight to ControllerSecurityDatabase.UpdateData
            // together with this instance's monitor.
            ControllerSecurityDatabase.UpdateData(incomingData, controllerSecurity);
        }

        public byte[] EncryptSessionKey(LogicalAddress remoteAddress, byte[] sessionKey, HashType hashType, KeyAlgorithmType algorithmType)
        {
            return controllerSecurity.EncryptSessionKey(remoteAddress, sessionKey, hashType, algorithmType);
        }

        /// <summary>
        /// commissionState defaults to RequireChallengeResponse when callers omit it, and it is
        /// passed to the monitor unchanged.
        /// </summary>
        public byte[] DecryptSessionKey(LogicalAddress remoteAddress, byte[] encryptedSessionKey, HashType hashType, KeyAlgorithmType algorithmType, ControllerAuthenticationMode commissionState = ControllerAuthenticationMode.RequireChallengeResponse)
        {
            return controllerSecurity.DecryptSessionKey(remoteAddress, encryptedSessionKey, hashType, algorithmType, commissionState);
        }

        public ControllerAuthenticationMode GetDeviceCommissionedState(LogicalAddress remoteAddress)
        {
            return controllerSecurity.GetDeviceCommissionedState(remoteAddress);
        }

        public SymmetricAlgorithm GetPasswordEncryptor(LogicalAddress remoteAddress, PaddingMode padding, HashType hashType, KeyAlgorithmType algorithmType)
        {
            return controllerSecurity.GetPasswordEncryptor(remoteAddress, padding, hashType, algorithmType);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    controllerSecurity.Dispose();
                }
            }
            catch (Exception exc)
            {
                log.Error("SiteTimeZoneDatabase Dispose exception : ", exc);
            }
            finally
            {
                // Runs in finally so base cleanup happens even when the monitor's Dispose throws;
                // that exception is logged and not rethrown.
                base.Dispose(disposing);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ControllerSecurityMessageBus()
        {
            // The finalizer passes false, so the monitor is left alone and only the base receives
            // Dispose(false).
            Dispose(false);
            DebuggingAsserter<ControllerSecurityMessageBus>.DisplayAlertIfDebuggee(this);
        }
    }
}
