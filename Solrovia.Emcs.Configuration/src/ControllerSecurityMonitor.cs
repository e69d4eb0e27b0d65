/*
 * Offers session-key encryption and decryption, commissioned-state lookup and password-encryptor
 * creation by forwarding each call to the current ControllerSecurityData under the base read lock.
 * The generic monitor base is given the data type and the change type TwoWayEncryptionKeyUpdate.
 * When no data is loaded, each call returns a default instead of throwing: null, or
 * ControllerAuthenticationMode.None for the commissioned state.
 */
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;

using Solrovia.Serialization;
using Solrovia.Cryptography;
using Solrovia.Diagnostics;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.ConfigurationContracts;


namespace Solrovia.Emcs.Configuration
{
    public class ControllerSecurityMonitor : ConfigurationMonitor<ControllerSecurityData>, ISessionKeyDecrypter
    {
        /// <summary>
        /// Create a new instance of the controller security monitor.
        /// </summary>
        public ControllerSecurityMonitor()
            : base(EmcsConfigurationChangeTypes.TwoWayEncryptionKeyUpdate)
        {
        }

        #region ISessionKeyDecrypter Members

        /// <summary>
        /// Unlike the blacklist lookup there is no unlocked pre-check: the lock is taken on every
        /// call, and the null test is made only while holding it.
        /// </summary>
        public byte[] EncryptSessionKey(LogicalAddress remoteAddress, byte[] sessionKey, HashType hashType, KeyAlgorithmType algorithmType)
        {
            byte[] result = null;

            CurrentDataLock.EnterReadLock();
            try
            {
                if (CurrentConfigurationData != null)
                    result = CurrentConfigurationData.EncryptSessionKey(remoteAddress, sessionKey, hashType, algorithmType);
            }
            finally
            {
                // Released in finally so that an exception thrown by the data still frees the read
                // lock; a read lock left held would block any writer waiting on the same lock.
                CurrentDataLock.ExitReadLock();
            }

            return result;
        }

        /// <summary>
        /// commissionState defaults to None and is passed on unchanged to the data.
        /// </summary>
        public byte[] DecryptSessionKey(LogicalAddress remoteAddress, byte[] encryptedSessionKey, HashType hashType, KeyAlgorithmType algorithmType, ControllerAuthenticationMode commissionState = ControllerAuthenticationMode.None)
        {
            byte[] result = null;

            CurrentDataLock.EnterReadLock();
            try
            {
                if (CurrentConfigurationData != null)
                    result = CurrentConfigurationData.DecryptSessionKey(remoteAddress, encryptedSessionKey, hashType, algorithmType, commissionState);
            }
            finally
            {
                CurrentDataLock.ExitReadLock();
            }

            return result;
        }

        public ControllerAuthenticationMode GetDeviceCommissionedState(LogicalAddress remoteAddress)
        {
            // None is also what callers get when no security data is loaded, so this result cannot
            // tell an unloaded monitor from a device actually in that state.
            ControllerAuthenticationMode result = ControllerAuthenticationMode.None;

            CurrentDataLock.EnterReadLock();
            try
            {
                if (CurrentConfigurationData != null)
                    result = CurrentConfigurationData.GetDeviceCommissionedState(remoteAddress);
            }
            finally
            {
                CurrentDataLock.ExitReadLock();
            }

            return result;
        }

        public SymmetricAlgorithm GetPasswordEncryptor(LogicalAddress remoteAddress, PaddingMode padding, HashType hashType, KeyAlgorithmType algorithmType)
        {
            // Null here means no security data was loaded; the lock covers only the creation of
            // the object, not its later use by the caller.
            SymmetricAlgorithm result = null;

            CurrentDataLock.EnterReadLock();
            try
            {
                if (CurrentConfigurationData != null)
                    result = CurrentConfigurationData.GetPasswordEncryptor(remoteAddress, padding, hashType, algorithmType);
            }
            finally
            {
                CurrentDataLock.ExitReadLock();
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Explicitly releases all resources allocated by this item.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
