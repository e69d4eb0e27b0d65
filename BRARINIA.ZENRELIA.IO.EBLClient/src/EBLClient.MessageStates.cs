/*
 * Drives each message through three states in turn: protocol-version check, license handshake,
 * then running. HandleMessage is the single entry for every incoming or outgoing message. It
 * writes a debug line, raises the generic message event and logs the message, then dispatches on
 * _MessageState, and each state handler either moves the state on through InitStateLicense or
 * InitStateRunning or stops the client. In the running state a message goes to the numbered
 * handlers, the deviation collections and a chain of type checks that raise specific events, while
 * a StatusFlagsMessage updates cached flags and raises property changes. Control-unit restarts and
 * resync starts clear that unit's deviations, and an RS232 status of zero triggers a sync request.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.G3.Deviation;
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
    public partial class EBLClient : IEBLClient, INotifyPropertyChanged
    {
        #region Private functionality
        /// <summary>
        /// Every type test and message construction below goes through the protocol's factory, so
        /// the factory decides which concrete messages each predicate accepts.
        /// </summary>
        private IMessageFactory MessageFactory => _Protocol.MessageFactory;

        /// <summary>
        /// Forwards to the factory predicate; HandleMessageStateRunning calls the factory directly
        /// for the same test.
        /// </summary>
        private bool IsControlUnitDisableEnableDeviceTypeRequest(IMessage theMessage)
        {
            return MessageFactory.IsControlUnitDisableEnableDeviceTypeRequest(theMessage);
        }

        private bool IsGlobalDisableEnableDeviceTypeRequest(IMessage theMessage)
        {
            return MessageFactory.IsGlobalDisableEnableDeviceTypeRequest(theMessage);
        }

       
        /// <summary>
        /// Builds the license reply from the challenge: LicenseKey is put before s, the text is
        /// encoded as ASCII (characters outside ASCII become '?') and hashed with SHA-1. The
        /// 20-byte digest comes back as 40 uppercase hex digits.
        /// </summary>
        private string MFFMotChampionsLeague(string s)
        {
            var theBytes = Encoding.ASCII.GetBytes(LicenseKey + s);
            var provider = new SHA1CryptoServiceProvider();
            provider.ComputeHash(theBytes);
            var hash = provider.ComputeHash(theBytes);
            // BitConverter.ToString gives pairs joined by dashes, such as "0A-F3-...", and
            // removing the dashes turns that into "0AF3...".
            return BitConverter.ToString(hash).Replace("-", "");
        }

        /// <summary>
        /// Entry state: an incoming string message must announce a matching protocol version before
        /// license handling starts.
        /// </summary>
        private void InitStateProtocolVersion()
        {
            _MessageState = eHandleMessageState.ProtocolVersion;
        }

        private void InitStateLicense()
        {
            // Resetting the counter gives each new license phase two replies before
            // CheckLicenseKeyMessage gives up.
            _MessageState = eHandleMessageState.License;
            _NumberOfLicenseKeyTries = 0;
        }

        /// <summary>
        /// When true, a license challenge is answered with the literal key "DEMO" instead of the
        /// hashed key.
        /// </summary>
        public bool Demo { get; set; }

        /// <summary>
        /// Returns true for any license key message, incoming or outgoing, and only incoming ones
        /// are answered. Returns false for every other message, and the caller treats that as the
        /// end of the handshake.
        /// </summary>
        private bool CheckLicenseKeyMessage(IMessage theMessage, bool fIncoming)
        {
            if (MessageFactory.IsLicenseKeyMessage(theMessage))
            {
                if (fIncoming)
                {
                    _NumberOfLicenseKeyTries++;
                    // Example: counter values 1 and 2 reach the reply branches, and value 3
                    // reports BadLicenseKey and stops the client.
                    if (_NumberOfLicenseKeyTries > 2)
                    {
                        FireOnClientStarted(eStartResult.BadLicenseKey);
                        // The result is reported before Stop is called.
                        Stop();
                    }
                    else
                        if (Demo)
                        _Protocol.PostMessage(MessageFactory.CreateLicenseKeyMessage("DEMO"));
                    else
                    {
                        // The challenge key carried by the incoming message is hashed together
                        // with LicenseKey. The debug lines record the raw key, then the reply
                        // message, its hex data and its length.
                        var key = MessageFactory.GetKeyFromLicenseKeyMessage(theMessage);
                        Debug("key: " + key);
                        key = MFFMotChampionsLeague(key);
                        var licenseKeyMessage = MessageFactory.CreateLicenseKeyMessage(key);
                        Debug($"License key msg:        {licenseKeyMessage}");
                        Debug("License key msg:        " + licenseKeyMessage.HexData);
                        Debug($"License key msg length: {licenseKeyMessage.Length}");
                        // The hashed reply goes out through SendMessage, while the demo reply
                        // above is posted through PostMessage.
                        _Protocol.SendMessage(licenseKeyMessage);
                    }
                }

                // True even for outgoing license messages, so they never end the license phase.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Any message that is not a license key message ends the license phase, but only if it is
        /// incoming. The state switches to Running, which also starts the system-information
        /// handler and the pinger. OnClientStarted then reports Ok, and the same message is fed
        /// back through HandleMessage so it is processed under the Running state. Outgoing
        /// non-license messages in this state are ignored.
        /// </summary>
        protected void HandleMessageStateLicense(IMessage theMessage, bool fIncoming)
        {
            if (!CheckLicenseKeyMessage(theMessage, fIncoming))
                if (fIncoming)
                {
                    InitStateRunning();
                    // In this code the Ok result is reported only here, on the first incoming
                    // message that is not a license key message.
                    FireOnClientStarted(eStartResult.Ok);
                    // Re-entering HandleMessage repeats its debug output, FireOnMessage and
                    // logging for this message before HandleMessageStateRunning sees it.
                    HandleMessage(theMessage, fIncoming);
                }
        }
        #endregion

        /// <summary>
        /// True for Version2_0 through Version2_3 by explicit match, and for every eVersion value
        /// that compares at or above Version2_4.
        /// </summary>
        private bool IsV2_0OrLater => (_Version == eVersion.Version2_0 || _Version == eVersion.Version2_1 ||
                                        _Version == eVersion.Version2_2 || _Version == eVersion.Version2_3 ||
                                        IsV2_4OrLater);

        /// <summary>
        /// Depends on the numeric ordering of the eVersion members.
        /// </summary>
        private bool IsV2_4OrLater => _Version >= eVersion.Version2_4;

        /// <summary>
        /// The state is set first, so messages handled from now on dispatch to
        /// HandleMessageStateRunning. Only then are the system-information handler and the pinger
        /// started.
        /// </summary>
        private void InitStateRunning()
        {
            _MessageState = eHandleMessageState.Running;
            StartSystemInformationHandler();
            StartPinger();
        }

        private void StartPinger()
        {
            // Heartbeat pings start only when heartbeat is enabled and the configured version is
            // 2.0 or later; otherwise _Pinger is left untouched.
            if (_UseHeartBeat && IsV2_0OrLater)
            {
                _Pinger = new PingTask(this);
                _Pinger.Start();
                DebugStringMessage("EBLnet: Ping task started.");
            }
        }

        /// <summary>
        /// Every message handled in the Running state passes through each stage in order: the
        /// numbered handlers, the deviation collections, the unconditional event raisers, the
        /// output and alarm chain, a long else-if chain where only the first matching type acts,
        /// and finally the SSD download checks.
        /// </summary>
        protected void HandleMessageStateRunning(IMessage theMessage, bool fIncoming)
        {
            // Each numbered handler is called for every message, in this fixed order.
            HandleMessage37(theMessage, fIncoming);
            HandleMessage36(theMessage, fIncoming);
            HandleMessage35(theMessage, fIncoming);
            HandleMessage30(theMessage, fIncoming);
            HandleMessage2_10_3(theMessage, fIncoming);
            HandleMessage29(theMessage, fIncoming);
            HandleMessage28(theMessage, fIncoming);
            HandleMessage26(theMessage, fIncoming);
            HandleMessage25(theMessage, fIncoming);
            HandleMessage24(theMessage, fIncoming);
            HandleMessage23(theMessage, fIncoming);
            HandleMessage20(theMessage, fIncoming);



            // Each deviation collection receives every message and updates its own entries.
            _Faults.HandleMessage(theMessage);
            _ServiceSignals.HandleMessage(theMessage);
            _ZonesInTestMode.HandleMessage(theMessage);
            _ActiveInterlockings.HandleMessage(theMessage);
            _Doors.HandleMessage(theMessage);
            _TechnicalWarnings.HandleMessage(theMessage);
            // Control-unit disable/enable device-type requests are kept out of the disablements
            // collection; every other message reaches it.
            if (!MessageFactory.IsControlUnitDisableEnableDeviceTypeRequest(theMessage))
            {
                if (MessageFactory.IsAlarmPointBlockedMessage(theMessage))
                {
                    _Disablements.HandleMessage(theMessage);
                }
                else
                {
                    _Disablements.HandleMessage(theMessage);
                }
            }

            // A string message built from the text returned by this message's GetString is raised
            // for every message.
            FireOnStringMessage(MessageFactory.CreateStringMessage(theMessage.GetString()));
            // The as-cast passes null to FireOnFault for messages that do not implement
            // IFaultMessage.
            FireOnFault(theMessage as IFaultMessage);
            FireOnDisablement(theMessage);
            FireOnInterlocking(theMessage);
            FireOnServiceSignal(theMessage);

            // Only one of these four branches runs. Output forced-active and output-normal
            // messages raise their events and do not reach _Alarms. Fire alarm messages go to
            // _Alarms with the free-text handler and raise the extended fire event, and every
            // other message goes to _Alarms without that handler.
            if (MessageFactory.IsOutputForcedActiveMessage(theMessage))
            {
                FireOnOutputActivated(theMessage);
            }
            else if (MessageFactory.IsOutputNormalMessage(theMessage))
            {
                FireOnOutputReset(theMessage);
            }
            else if (MessageFactory.IsAlarmPointFireMessage(theMessage))
            {
                _Alarms.HandleMessage(theMessage, _FreeTextHandler);
                FireOnFireAlarmEx(theMessage);
            }
            else
            {
                _Alarms.HandleMessage(theMessage);
            }

            // Only the first matching test in this chain acts; a message matching none goes to
            // HandleMessageUnited.
            if (MessageFactory.IsApplicationStartupMessage(theMessage))
            {
                FireOnControlUnitRestart(theMessage);
                // After a control-unit restart, every deviation whose origin is that control unit
                // is dropped from all collections.
                RemoveDeviationsWithOrigin(theMessage.GetControlUnitParameter());
            }
            else if (MessageFactory.IsReConnectStartMessage(theMessage))
            {
                // Deviations for the unit are cleared before OnSyncStarted fires, so subscribers
                // already see them removed.
                RemoveDeviationsWithOrigin(theMessage.GetControlUnitParameter());
                FireOnSyncStarted(theMessage);
            }
            else if (MessageFactory.IsReConnectEndMessage(theMessage))
            {
                FireOnSyncFinished(theMessage);
            }
            else if (MessageFactory.IsTestModeActivatedMessage(theMessage))
            {
                FireOnTestModeActivated(theMessage);
            }
            else if (MessageFactory.IsTestModeDeActivatedMessage(theMessage))
            {
                FireOnTestModeDeActivated(theMessage);
            }
            else if (MessageFactory.IsAlarmDevicesKeyOnMessage(theMessage))
            {
                // The cached key state is set before the event fires, so handlers that read it see
                // the new value.
                _AlarmDevicesKeyOn = true;
                FireOnAlarmDevicesKeyOn(theMessage);
            }
            else if (MessageFactory.IsAlarmDevicesKeyOffMessage(theMessage))
            {
                _AlarmDevicesKeyOn = false;
                FireOnAlarmDevicesKeyOff(theMessage);
            }
            else if (MessageFactory.IsAlertAnnunciationDisabledMessage(theMessage))
            {
                FireOnAlertAnnunciationDisabled(theMessage);
            }
            else if (MessageFactory.IsAlertAnnunciationEnabledMessage(theMessage))
            {
                FireOnAlertAnnunciationEnabled(theMessage);
            }
            else if (MessageFactory.IsMainDoorOpenMessage(theMessage))
            {
                FireOnMainDoorOpened(theMessage);
            }
            else if (MessageFactory.IsMainDoorClosedMessage(theMessage))
            {
                FireOnMainDoorClosed(theMessage);
            }
            else if (MessageFactory.IsDisplayUnitDoorOpenMessage(theMessage))
            {
                FireOnDisplayUnitDoorOpened(theMessage);
            }
            else if (MessageFactory.IsDisplayUnitDoorClosedMessage(theMessage))
            {
                FireOnDisplayUnitDoorClosed(theMessage);
            }
            else if (MessageFactory.IsStatusFlagsMessage(theMessage))
            {
                // The as-cast yields null for any message that is not a StatusFlagsMessage.
                HandleStatusFlagsMessage(theMessage as StatusFlagsMessage);
            }
            else if (MessageFactory.IsResetAllAlarmsRequest(theMessage))
            {
                FireOnFireAlarmResetAll(theMessage);
            }
            else if (MessageFactory.IsResetAlarmPointRequest(theMessage))
            {
                FireOnFireAlarmReset(theMessage);
            }
            else if (MessageFactory.IsEncapsulatedResetRequest(theMessage))
            {
                FireOnFireAlarmEncapsulatedReset(theMessage);
            }
            else if (MessageFactory.IsRS232StatusMessage(theMessage))
            {
                FireOnRS232FaultStatus(theMessage);
                // An RS232 fault status of zero leads to a sync request, made after the status
                // event has been raised.
                if (theMessage.GetRS232FaultStatusParameter() == 0)
                    RequestSync();
            }
            else if (MessageFactory.IsSystemInformationReply(theMessage))
            {
                Debug($"SystemInformationReply: CU{theMessage.GetControlUnitParameter()}, V{theMessage.GetMajorVersionParameter()}.{theMessage.GetMinorVersionParameter()}");
                // Every system-information reply is checked, and an incompatible one reports only
                // its control unit number.
                if (!ValidVersion(theMessage))
                    FireOnIncompatibleControlUnit(theMessage.GetControlUnitParameter());
            }
            else if (MessageFactory.IsExpansionBoardZoneLineInputBlockedMessage(theMessage))
            {
                FireOnExpansionBoardZoneLineDisabled(theMessage);
            }
            else if (MessageFactory.IsExpansionBoardZoneLineInputUnBlockedMessage(theMessage))
            {
                FireOnExpansionBoardZoneLineEnabled(theMessage);
            }
            else if (MessageFactory.IsLoopUnitInputDisconnectedMessage(theMessage))
            {
                FireOnLoopUnitZoneLineDisabled(theMessage);
            }
            else if (MessageFactory.IsLoopUnitInputReconnectedMessage(theMessage))
            {
                FireOnLoopUnitZoneLineEnabled(theMessage);
            }
            else if (MessageFactory.IsAlertAnnunciationAcknowledgeMessage(theMessage))
            {
                FireOnAlertAnnunciationAcknowledge(theMessage);
            }
            else
            {
                // Messages claimed by no test above go to HandleMessageUnited, together with the
                // fIncoming flag.
                HandleMessageUnited(theMessage, fIncoming);
            }

            // These type tests are separate from the chain above, so a download reply has already
            // passed through it before its SSD callback runs. Completion reports success as Status
            // == 0.
            if (theMessage is ReadyForDownloadReply readyForDownloadReply)
            {
                (_OnSSDDownloadStarted)?.Invoke(
                    readyForDownloadReply.TimeStamp, readyForDownloadReply.ControlUnit,
                    readyForDownloadReply.SSDMemory);
            }
            else if (theMessage is EndSSDDataReply endSSDDataReply)
            {
                (_OnSSDDownloadCompleted)?.Invoke(
                    endSSDDataReply.TimeStamp, endSSDDataReply.ControlUnit,
                    endSSDDataReply.SSDMemory, endSSDDataReply.Status == 0);
            }
        }

        /// <summary>
        /// Raises at most one event: the activated test comes first, and other messages raise
        /// nothing.
        /// </summary>
        private void FireOnServiceSignal(IMessage M)
        {
            if (MessageFactory.IsServiceSignalActivatedMessage(M))
            {
                FireOnServiceSignalActivated(M);
            }
            else if (MessageFactory.IsServiceSignalDeactivatedMessage(M))
            {
                FireOnServiceSignalDeActivated(M);
            }
        }

        /// <summary>
        /// Single entry for every message in either direction. It writes a debug line tagged In or
        /// Out and raises OnMessage, logs the message for version 2.0 or later, then dispatches on
        /// _MessageState. Exceptions from logging or any state handler are caught here and written
        /// to Debug as message, source and stack trace, so they do not reach the caller.
        /// </summary>
        protected virtual void HandleMessage(IMessage theMessage, bool fIncoming)
        {
            // Both tags are three characters wide, so the debug lines line up.
            var IO = (fIncoming) ? "In " : "Out";
            Debug($"{IO} {theMessage}");
            FireOnMessage(theMessage);

            try
            {
                if (
                    IsV2_0OrLater)
                {
                    LogMessage(theMessage);
                }

                // No default branch: a state value not listed here gets nothing beyond the debug
                // output, the event and the logging above.
                switch (_MessageState)
                {
                    case eHandleMessageState.ProtocolVersion:
                        HandleMessageStateProtocolVersion(theMessage, fIncoming);
                        break;
                    case eHandleMessageState.License:
                        HandleMessageStateLicense(theMessage, fIncoming);
                        break;
                    case eHandleMessageState.Running:
                        HandleMessageStateRunning(theMessage, fIncoming);
                        break;
                }
            }
            catch (Exception ex)
            {
                Debug(ex.Message);
                Debug(ex.Source);
                Debug(ex.StackTrace);
            }
        }

        /// <summary>
        /// Only incoming StringMessage instances are examined; anything else, including an unknown
        /// version text, leaves the state at ProtocolVersion. Each announcement must match the
        /// configured _Version exactly: V002 needs Version1_0, V003 needs Version1_1, V004 to V014
        /// need Version2_0 to Version2_10 in order, and V3.x.0 needs Version3_x_0. A match moves on
        /// to the license phase, while a mismatch reports InvalidProtocolVersion and stops the
        /// client.
        /// </summary>
        private void HandleMessageStateProtocolVersion(IMessage theMessage, bool fIncoming)
        {
            if (fIncoming)
                if (theMessage is G3.Messages.StringMessage msg)
                {
                    // V001 is rejected whatever _Version is configured.
                    if (msg.MessageString == "Protocol Version is [V001]")
                    {
                        FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                        Stop();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V002]")
                    {
                        // Each branch returns, so at most one announcement acts per message.
                        if (_Version != eVersion.Version1_0)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V003]")
                    {
                        if (_Version != eVersion.Version1_1)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V004]")
                    {
                        if (_Version != eVersion.Version2_0)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V005]")
                    {
                        if (_Version != eVersion.Version2_1)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V006]")
                    {
                        if (_Version != eVersion.Version2_2)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V007]")
                    {
                        if (_Version != eVersion.Version2_3)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    // Example: "Protocol Version is [V008]" goes on to the license phase with
                    // Version2_4 configured, but stops the client with Version2_5.
                    if (msg.MessageString == "Protocol Version is [V008]")
                    {
                        if (_Version != eVersion.Version2_4)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V009]")
                    {
                        if (_Version != eVersion.Version2_5)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V010]")
                    {
                        if (_Version != eVersion.Version2_6)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V011]")
                    {
                        if (_Version != eVersion.Version2_7)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V012]")
                    {
                        if (_Version != eVersion.Version2_8)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V013]")
                    {
                        if (_Version != eVersion.Version2_9)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V014]")
                    {
                        if (_Version != eVersion.Version2_10)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    // From here the announcement uses three-part version numbers.
                    if (msg.MessageString == "Protocol Version is [V3.0.0]")
                    {
                        if (_Version != eVersion.Version3_0_0)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V3.1.0]")
                    {
                        if (_Version != eVersion.Version3_1_0)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V3.2.0]")
                    {
                        if (_Version != eVersion.Version3_2_0)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V3.3.0]")
                    {
                        if (_Version != eVersion.Version3_3_0)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V3.4.0]")
                    {
                        if (_Version != eVersion.Version3_4_0)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V3.5.0]")
                    {
                        if (_Version != eVersion.Version3_5_0)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V3.6.0]")
                    {
                        if (_Version != eVersion.Version3_6_0)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }

                    if (msg.MessageString == "Protocol Version is [V3.7.0]")
                    {
                        if (_Version != eVersion.Version3_7_0)
                        {
                            FireOnClientStarted(eStartResult.InvalidProtocolVersion);
                            Stop();
                            return;
                        }

                        InitStateLicense();
                        return;
                    }
                }
        }

        /// <summary>
        /// Posts a sync request carrying OriginId and the current local time, with the other two
        /// arguments passed as they stand. OriginId is cast to byte, so only its low 8 bits are
        /// kept. It is also called automatically when an RS232 status of zero arrives.
        /// </summary>
        public virtual void RequestSync()
        {
            IMessage message = _Protocol.MessageFactory.CreateSyncRequest((byte)OriginId, DateTime.Now, false, 98);
            _Protocol.PostMessage(message);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given property name; with no subscribers, nothing
        /// happens.
        /// </summary>
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// For each flag of the status message, compares it with the cached field. Only where they
        /// differ does it store the new value, raise PropertyChanged with the cached property's
        /// name and invoke the matching optional callback with the message timestamp and the new
        /// value. Unchanged flags raise nothing, so a repeated status message is silent. Example:
        /// if only Fire changes from false to true, GeneralFire is the only notification.
        /// </summary>
        private void HandleStatusFlagsMessage(StatusFlagsMessage M)
        {
            if (_AlertAnnunciationActivated != M.AlertAnnunciationActivated)
            {
                // The field is updated before notifying, so handlers reading the property see the
                // new value.
                _AlertAnnunciationActivated = M.AlertAnnunciationActivated;
                NotifyPropertyChanged("AlertAnnunciationActivated");
                (_OnAlertAnnunciationActivatedChanged)?.Invoke(M.TimeStamp, _AlertAnnunciationActivated);
            }

            if (_ExtinguisherActivated != M.ExtinguisherActivated)
            {
                _ExtinguisherActivated = M.ExtinguisherActivated;
                NotifyPropertyChanged("ExtinguisherActivated");
                (_OnExtinguisherActivatedChanged)?.Invoke(M.TimeStamp, _ExtinguisherActivated);
            }

            if (_VentilationActivated != M.VentilationActivated)
            {
                _VentilationActivated = M.VentilationActivated;
                NotifyPropertyChanged("VentilationActivated");
                (_OnVentilationActivatedChanged)?.Invoke(M.TimeStamp, _VentilationActivated);
            }

            if (_ATRActivated != M.ATRActivated)
            {
                _ATRActivated = M.ATRActivated;
                NotifyPropertyChanged("ATRActivated");
                (_OnATRActivatedChanged)?.Invoke(M.TimeStamp, _ATRActivated);
            }

            if (_EncapsulatedAlarm != M.EncapsulatedAlarm)
            {
                _EncapsulatedAlarm = M.EncapsulatedAlarm;
                NotifyPropertyChanged("EncapsulatedAlarm");
                (_OnEncapsulatedAlarmChanged)?.Invoke(M.TimeStamp, _EncapsulatedAlarm);
            }

            if (_GeneralFault != M.GeneralFault)
            {
                _GeneralFault = M.GeneralFault;
                NotifyPropertyChanged("GeneralFault");
                (_OnGeneralFaultChanged)?.Invoke(M.TimeStamp, _GeneralFault);
            }

            // The message's TestMode flag feeds _TestModeActivated.
            if (_TestModeActivated != M.TestMode)
            {
                _TestModeActivated = M.TestMode;
                NotifyPropertyChanged("TestModeActivated");
                (_OnTestModeActivatedChanged)?.Invoke(M.TimeStamp, _TestModeActivated);
            }

            // From here several message names differ from the cached names: GeneralBlocked feeds
            // GeneralDisablement, AlarmBellsOff feeds AlarmDevicesOff, Fire feeds GeneralFire and
            // MoreAlarms feeds MultipleAlarms.
            if (_GeneralDisablement != M.GeneralBlocked)
            {
                _GeneralDisablement = M.GeneralBlocked;
                NotifyPropertyChanged("GeneralDisablement");
                (_OnGeneralDisablementChanged)?.Invoke(M.TimeStamp, _GeneralDisablement);
            }

            if (_AlarmDevicesOff != M.AlarmBellsOff)
            {
                _AlarmDevicesOff = M.AlarmBellsOff;
                NotifyPropertyChanged("AlarmDevicesOff");
                (_OnAlarmDevicesOffChanged)?.Invoke(M.TimeStamp, _AlarmDevicesOff);
            }

            if (_GeneralFire != M.Fire)
            {
                _GeneralFire = M.Fire;
                NotifyPropertyChanged("GeneralFire");
                (_OnGeneralFireChanged)?.Invoke(M.TimeStamp, _GeneralFire);
            }

            if (_MultipleAlarms != M.MoreAlarms)
            {
                _MultipleAlarms = M.MoreAlarms;
                NotifyPropertyChanged("MultipleAlarms");
                (_OnMultipleAlarmsChanged)?.Invoke(M.TimeStamp, _MultipleAlarms);
            }

            if (_AlarmDevicesFault != M.AlarmDevicesFault)
            {
                _AlarmDevicesFault = M.AlarmDevicesFault;
                NotifyPropertyChanged("AlarmDevicesFault");
                (_OnAlarmDevicesFaultChanged)?.Invoke(M.TimeStamp, _AlarmDevicesFault);
            }

            if (_PowerSupplyFault != M.PowerSupplyFault)
            {
                _PowerSupplyFault = M.PowerSupplyFault;
                NotifyPropertyChanged("PowerSupplyFault");
                (_OnPowerSupplyFaultChanged)?.Invoke(M.TimeStamp, _PowerSupplyFault);
            }

            if (_OnlyNotAckedFaults != M.OnlyNotAckedFaults)
            {
                _OnlyNotAckedFaults = M.OnlyNotAckedFaults;
                NotifyPropertyChanged("OnlyNotAckedFaults");
                (_OnOnlyNotAckedFaultsChanged)?.Invoke(M.TimeStamp, _OnlyNotAckedFaults);
            }

            // DoorOpen and ServiceSignal feed the General fields, and ATRBlocked, FTRBlocked and
            // ExtinguisherBlocked feed the matching Disabled fields.
            if (_GeneralDoorOpen != M.DoorOpen)
            {
                _GeneralDoorOpen = M.DoorOpen;
                NotifyPropertyChanged("GeneralDoorOpen");
                (_OnGeneralDoorOpenChanged)?.Invoke(M.TimeStamp, _GeneralDoorOpen);
            }

            if (_GeneralServiceSignal != M.ServiceSignal)
            {
                _GeneralServiceSignal = M.ServiceSignal;
                NotifyPropertyChanged("GeneralServiceSignal");
                (_OnGeneralServiceSignalChanged)?.Invoke(M.TimeStamp, _GeneralServiceSignal);
            }

            if (_ATRDisabled != M.ATRBlocked)
            {
                _ATRDisabled = M.ATRBlocked;
                NotifyPropertyChanged("ATRDisabled");
                (_OnATRDisabledChanged)?.Invoke(M.TimeStamp, _ATRDisabled);
            }

            if (_FTRDisabled != M.FTRBlocked)
            {
                _FTRDisabled = M.FTRBlocked;
                NotifyPropertyChanged("FTRDisabled");
                (_OnFTRDisabledChanged)?.Invoke(M.TimeStamp, _FTRDisabled);
            }

            if (_ExtinguisherDisabled != M.ExtinguisherBlocked)
            {
                _ExtinguisherDisabled = M.ExtinguisherBlocked;
                NotifyPropertyChanged("ExtinguisherDisabled");
                (_OnExtinguisherDisabledChanged)?.Invoke(M.TimeStamp, _ExtinguisherDisabled);
            }

            if (_PowerOn != M.PowerOn)
            {
                _PowerOn = M.PowerOn;
                NotifyPropertyChanged("PowerOn");
                (_OnPowerOnChanged)?.Invoke(M.TimeStamp, _PowerOn);
            }

            if (_FTRActivated != M.FTRActivated)
            {
                _FTRActivated = M.FTRActivated;
                NotifyPropertyChanged("FTRActivated");
                (_OnFTRActivatedChanged)?.Invoke(M.TimeStamp, _FTRActivated);
            }
        }

        /// <summary>
        /// Checks the four interlocking kinds in order and raises the first match only; other
        /// messages raise nothing.
        /// </summary>
        private void FireOnInterlocking(IMessage theMessage)
        {
            if (MessageFactory.IsInterlockingInputActivatedMessage(theMessage))
            {
                FireOnInterlockingInputActivated(theMessage);
                return;
            }

            if (MessageFactory.IsInterlockingInputDeActivatedMessage(theMessage))
            {
                FireOnInterlockingInputDeActivated(theMessage);
                return;
            }

            if (MessageFactory.IsInterlockingOutputActivatedMessage(theMessage))
            {
                FireOnInterlockingOutputActivated(theMessage);
                return;
            }

            if (MessageFactory.IsInterlockingOutputDeActivatedMessage(theMessage))
            {
                FireOnInterlockingOutputDeActivated(theMessage);
            }
        }

        /// <summary>
        /// Drops from all eight deviation collections every entry whose origin equals the given
        /// control unit number. It is called on application startup and at the start of a
        /// reconnect.
        /// </summary>
        private void RemoveDeviationsWithOrigin(int origin)
        {
            _Faults.RemoveDeviationsWithOrigin(origin);
            _Alarms.RemoveDeviationsWithOrigin(origin);
            _Disablements.RemoveDeviationsWithOrigin(origin);
            _ServiceSignals.RemoveDeviationsWithOrigin(origin);
            _ZonesInTestMode.RemoveDeviationsWithOrigin(origin);
            _Doors.RemoveDeviationsWithOrigin(origin);
            _TechnicalWarnings.RemoveDeviationsWithOrigin(origin);
            _ActiveInterlockings.RemoveDeviationsWithOrigin(origin);
        }
    }
}
