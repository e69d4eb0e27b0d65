/*
 * A rule that commissions controllers with a fresh AES master key, and can reset a controller's
 * stored key, in reaction to controller events, acknowledged command responses and
 * configuration-change messages. On connect, a controller whose stored state allows commission is
 * flagged as failed if auto-decommission is on. A later authentication failure from a legacy MAC
 * dynamic-key controller resets the key of a flagged site, then generates and encrypts a new key,
 * records it as pending and sends a master key command. The pending entry is completed by an
 * acknowledged response with a matching sequence number or by a commissioned event, which stores
 * the key and emits a change message.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.MessageBus.Contracts;
using Solrovia.Emcs.MessageBus.Interfaces;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Server;
using System.Linq;
using Solrovia.Cryptography;

namespace Solrovia.Emcs.RulesEngine.Rules
{
    /// <summary>
    /// This rule handles controller and site commission, decommision and some related events.
    /// </summary>
    public class ControllerCommissionRule : IRule, IDisposable
    {
        /// <summary>
        /// Commission information saved when we have sent a commission request.
        /// </summary>
        struct PendingMasterKeyData
        {
            /// <summary>
            /// Hex of the plain, unencrypted generated key; it is written to the data access only
            /// once commissioning is confirmed.
            /// </summary>
            public string KeyHexString;
            /// <summary>
            /// The sent command, whose SequenceNumber is matched against responses and whose
            /// Expired flag lets a stale entry be replaced.
            /// </summary>
            public ControllerMasterKeyCommand Command;
        }

        readonly ControllerSecurityDatabase controllerSecurityDatabase;
        readonly IProtocolServiceDataAccess dataAccess;
        readonly AuthenticationSection authenticationSection;
        readonly LogicalAddress localServiceAddress;
        /// <summary>
        /// At most one entry per controller address, because Dictionary.Add throws on a duplicate
        /// key; isExistingMasterKeyCommandPending is checked before each Add.
        /// </summary>
        readonly Dictionary<LogicalAddress, PendingMasterKeyData> pendingCommissionDictionary = new Dictionary<LogicalAddress, PendingMasterKeyData>();

        /// <summary>
        /// Only failedSites is read or written under this lock.
        /// </summary>
        readonly object macErrorLock = new object();
        /// <summary>
        /// Addresses flagged on connect and consumed by the next authentication failure; each
        /// address appears at most once.
        /// </summary>
        private readonly IList<LogicalAddress> failedSites = new List<LogicalAddress>();
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Constructs a controller security rule
        /// </summary>
        /// <param name="localServiceAddress">The address of the MAC translator</param>
        /// <param name="dataAccess">The data access to controller settings</param>
        public ControllerCommissionRule(LogicalAddress localServiceAddress, IProtocolServiceDataAccess dataAccess)
        {
            this.localServiceAddress = localServiceAddress;
            controllerSecurityDatabase = new ControllerSecurityDatabase();
            this.dataAccess = dataAccess;
            // The as-cast yields null when the section is absent or of another type, so the
            // defaults are used in both cases.
            authenticationSection = ServerConfigurationManager.GetSection("Authentication", typeof(AuthenticationSection)) as AuthenticationSection;
            if (authenticationSection == null)
                authenticationSection = AuthenticationSection.DefaultSettings;
        }

        /// <summary>
        /// Gets the subscription regular expression for the rule
        /// </summary>
        public string SubscriptionRegex
        {
            get
            {
                // Three alternatives: controller events of the three handled types carrying the
                // ControllerEventMessage class name, any AlveVikChangedSystemMessage, and
                // responses to commands addressed to this service's own address.
                return
                    "(^messageType=Event;.*eventType=(" + ControllerEventType.Connected + "|" + ControllerEventType.ControllerCommissioned +
                    "|" + ControllerEventType.ControllerAuthenticationFailure + ");.*className=" + typeof(ControllerEventMessage).Name + ")" +
                    "|(.*className=" + typeof(AlveVikChangedSystemMessage).Name + ")" +
                    "|(^messageType=Response;.*logicalTargetAddress=" + localServiceAddress + ";.*responseToType=Command)";
            }
        }

        /// <summary>
        /// Gets the identifier to use when logging
        /// </summary>
        public string Identifier
        {
            get { return "ControllerCommissionRule"; }
        }

        /// <summary>
        /// Gets the boolean to set the rule thread priority to high when false it will use normal priority.
        /// </summary>
        public bool HighPriority
        {
            get { return false; }
        }

        /// <summary>
        /// Convert a byte array to a hex string
        /// </summary>
        /// <param name="value">The value to be converted </param>
        /// <returns>The hex string</returns>
        public static string ToHexString(byte[] value)
        {
            // BitConverter yields dash-separated upper-case pairs, so bytes {0x0A, 0xFF} become
            // "0A-FF" and then "0AFF".
            string text = BitConverter.ToString(value, 0);
            return text.Replace("-", "");
        }

        /// <summary>
        /// Completes a pending commission for the address, persisting its key and returning one
        /// change message, or returns an empty list if nothing matches.
        /// </summary>
        private IEnumerable<IMessage> processResponse(LogicalAddress remoteAddress, long responseSequence = 0)
        {
            var messages = new List<IMessage>();
            PendingMasterKeyData pendingCommand;
            if (pendingCommissionDictionary.TryGetValue(remoteAddress, out pendingCommand))
            {
                // Zero acts as a wildcard for the commissioned event, which carries no sequence;
                // e.g. a pending command with sequence 7 completes on response 7 or on 0, but not
                // on 8.
                if (pendingCommand.Command.SequenceNumber == responseSequence || responseSequence == 0)
                {
                    log.Info("Commissioning complete : " + remoteAddress);
                    dataAccess.SetControllerMasterKey((int)remoteAddress.NodeId, (int)remoteAddress.ObjectId, pendingCommand.KeyHexString);
                    // Announces a changed controller object on the node; this message type is in
                    // this rule's own subscription, so it can return here and reload the security
                    // database.
                    var objectChangedSystemMessage = new AlveVikChangedSystemMessage(localServiceAddress, 0, (int)remoteAddress.NodeId, 1,
                                                                                         OpenAlveVikType.Controller.ToString(), string.Empty, false);
                    messages.Add(objectChangedSystemMessage);
                }
            }
            return messages;
        }

        /// <summary>
        /// Process the given message
        /// </summary>
        /// <param name="message">The message to be processed.</param>
        /// <returns>A collection of messages generated.</returns>
        public ICollection<IMessage> ProcessMessage(IMessage message)
        {
            var messages = new List<IMessage>();
            if (message is AlveVikChangedSystemMessage)
            {
                // Only a change touching a Controller object reloads the device configuration, so
                // the commissioned states read below stay current.
                if ((message as AlveVikChangedSystemMessage).Objects.Any(o => o.ObjectType == "Controller"))
                    controllerSecurityDatabase.LoadConfiguration(Emcs.ConfigurationContracts.EmcsConfigurationChangeTypes.Device);
            }
            else if (message is ResponseMessage)
            {
                var responseMessage = message as ResponseMessage;
                // A negative acknowledgement is ignored, so its pending entry stays until the
                // command expires.
                if (responseMessage.Ack)
                {
                    LogicalAddress remoteAddress = responseMessage.LogicalSourceAddress;
                    messages.AddRange(processResponse(remoteAddress, responseMessage.ResponseSequenceNumber));
                }
            }
            else if (message is ControllerEventMessage)
            {
                var e = message as ControllerEventMessage;
                var remoteAddress = e.EventAddress;
                // Looked up once and shared by the Connected and authentication-failure branches.
                var deviceCommissionedState = controllerSecurityDatabase.GetDeviceCommissionedState(e.EventAddress);
                switch (e.EventType)
                {
                    case ControllerEventType.Connected:
                        {
                            // The site is flagged only when auto-decommission is on, the stored
                            // state allows commission, and no unexpired command is already
                            // outstanding.
                            if (deviceCommissionedState == ControllerAuthenticationMode.NoneAllowCommission
                            && authenticationSection.AutoDecommission)
                            {
                                if (!isExistingMasterKeyCommandPending(remoteAddress))
                                {
                                    addSiteFailed(remoteAddress);
                                }
                            }
                            break;
                        }
                    case ControllerEventType.ControllerCommissioned:
                        messages.AddRange(processResponse(remoteAddress));
                        break;
                    case ControllerEventType.ControllerAuthenticationFailure:
                        {
                            // Only ControllerConnectedEvent carries protocol and authentication
                            // data; any other event object of this type leaves state untouched.
                            var cae = e as ControllerConnectedEvent;
                            if (cae != null)
                            {
                                if (cae.ProtocolType == ControllerProtocolType.MacLegacy
                                   && cae.Authentication == ControllerAuthenticationMode.MacDynamicKey)
                                {
                                    // Read before decomissionSite, because that call clears the
                                    // flag.
                                    var siteFailed = hasSiteFailed(e.EventAddress);
                                    var message2 = decomissionSite(e.EventAddress);
                                    if (message2 != null)
                                        messages.Add(message2);

                                    // Commissioning proceeds for a flagged site or when the stored
                                    // state is MacDynamicKey or Unknown; any other state only gets
                                    // the decommission step above.
                                    if (siteFailed || deviceCommissionedState == ControllerAuthenticationMode.MacDynamicKey ||
                                        deviceCommissionedState == ControllerAuthenticationMode.Unknown)
                                    {
                                        ICryptoTransform transformer = null;
                                        if (log.IsInfoEnabled)
                                            log.Info("Attempting to commission controller : " + remoteAddress);

                                        // With no encryptor for this address, transformer stays
                                        // null and no command is sent.
                                        using (var passwordEncryptor = controllerSecurityDatabase.GetPasswordEncryptor(remoteAddress, PaddingMode.None,
                                                                                                                     HashType.Sha1, KeyAlgorithmType.Aes256))
                                        {
                                            if (passwordEncryptor != null)
                                            {
                                                transformer = passwordEncryptor.CreateEncryptor();
                                            }
                                        }
                                        if (transformer != null)
                                        {
                                            byte[] key;
                                            // A random 256-bit key from the configured AES
                                            // algorithm becomes the new master key.
                                            using (var symAlg = CryptoConfiguration.CreateSymmetricAlgorithm("AES"))
                                            {
                                                symAlg.KeySize = 256;
                                                symAlg.GenerateKey();
                                                key = symAlg.Key;
                                            }
                                            // PaddingMode.None works here because the 32-byte key
                                            // fills exactly two 16-byte AES blocks.
                                            var keyEnc = transformer.TransformFinalBlock(key, 0, key.Length);
                                            // The two-minute timeout decides when the command
                                            // reports Expired and a newer attempt may replace it.
                                            ControllerMasterKeyCommand command = new ControllerMasterKeyCommand(localServiceAddress, remoteAddress, new TimeSpan(0, 2, 0), 1, keyEnc);
                                            // This early return keeps any decommission message
                                            // already added but skips the flag removal at the end
                                            // of this branch.
                                            if (isExistingMasterKeyCommandPending(remoteAddress))
                                            {
                                                log.Info("Existing commission command must timeout first : " + remoteAddress);
                                                return messages;
                                            }
                                            else
                                            {
                                                // The plain key is kept so processResponse can store
                                                // it once the controller acknowledges.
                                                pendingCommissionDictionary.Add(remoteAddress, new PendingMasterKeyData { KeyHexString = ToHexString(key), Command = command });
                                                messages.Add(command);
                                            }
                                        }
                                    }
                                }
                                // Clears the flag after every handled authentication failure from
                                // a connected-event object, whether or not a command was sent.
                                removeSiteFailed(e.EventAddress);
                            }
                            break;
                        }
                }
            }

            return messages;
        }

        /// <summary>
        /// Guarded by the lock so concurrent callers cannot add the same address twice.
        /// </summary>
        private void addSiteFailed(LogicalAddress logicalAddress)
        {
            lock (macErrorLock)
            {
                if (!failedSites.Contains(logicalAddress))
                    failedSites.Add(logicalAddress);
            }
        }

        private void removeSiteFailed(LogicalAddress logicalAddress)
        {
            lock (macErrorLock)
            {
                // Contains before Remove keeps the removal under one lock; removing an absent
                // address changes nothing.
                if (failedSites.Contains(logicalAddress))
                    failedSites.Remove(logicalAddress);
            }
        }

        /// <summary>
        /// The result is copied out inside the lock so the list is never read unlocked.
        /// </summary>
        private bool hasSiteFailed(LogicalAddress logicalAddress)
        {
            bool retval = false;
            lock (macErrorLock)
            {
                retval = failedSites.Contains(logicalAddress);
            }
            return retval;
        }

        /// <summary>
        /// Returns a change message only when auto-decommission is on and the site was flagged; the
        /// flag is cleared and the stored master key reset first, otherwise it returns null.
        /// </summary>
        private IMessage decomissionSite(LogicalAddress logicalAddress)
        {
            bool bDecommission = false;
            AlveVikChangedSystemMessage mes = null;
            if (authenticationSection.AutoDecommission)
            {
                if (hasSiteFailed(logicalAddress))
                {
                    bDecommission = true;
                    removeSiteFailed(logicalAddress);
                }
                if (bDecommission)
                {
                    if (log.IsInfoEnabled)
                        log.Info("Attempting to decommission device : " + logicalAddress);
                    dataAccess.ResetControllerMasterKey((int)logicalAddress.NodeId, (int)logicalAddress.ObjectId);
                    mes = new AlveVikChangedSystemMessage(localServiceAddress, 0, (int)logicalAddress.NodeId, 1,
                                                                       OpenAlveVikType.Controller.ToString(), string.Empty, false);
                }
            }
            return mes;
        }

        /// <summary>
        /// An expired entry is removed as a side effect, so a following Add for the same address
        /// cannot throw.
        /// </summary>
        private bool isExistingMasterKeyCommandPending(LogicalAddress remoteAddress)
        {
            PendingMasterKeyData pendingCommand;
            if (pendingCommissionDictionary.TryGetValue(remoteAddress, out pendingCommand))
            {
                if (pendingCommand.Command.Expired)
                    pendingCommissionDictionary.Remove(remoteAddress);
                else
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Implements IDisposable
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization prevents the finalizer from running Dispose(false) again
            // for an already disposed instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Event handler for new regex due to new events being subscribed too
        /// </summary>
        public event EventHandler OnRegexUpdated;

        /// <summary>
        /// Event handler for any timouts that occur.
        /// </summary>
        public event EventHandler<RuleTimeoutEventArgs> OnTimeout;

        /// <summary>
        /// Implements the <see cref="IDisposable.Dispose()"/> pattern.
        /// </summary>
        /// <param name="disposing">Indicates whether this instance is being disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Only the security database is released; the data access was supplied by the
                    // caller and is not disposed here.
                    controllerSecurityDatabase.Dispose();
                }
            }
            finally
            {

            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ControllerCommissionRule()
        {
            // Managed members are left alone on the finalizer path, and the debugging alert
            // reports an instance that was not disposed explicitly.
            Dispose(false);
            DebuggingAsserter<ControllerCommissionRule>.DisplayAlertIfDebuggee(this);
        }
    }
}
