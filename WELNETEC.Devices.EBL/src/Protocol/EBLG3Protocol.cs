// The handler's own protocol layer: the link to an EBL512 G3 panel over the BRARINIA EBLnet
// client (TCP/IP to the panel's EBLnet server). It passes the handler's requests on to the client
// and turns the client's events into the handler's terms, raised on the device's local thread.
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.IO.EBLClient;
using BRARINIA.ZENRELIA.Types;
using G3Types = BRARINIA.ZENRELIA.G3.Types;
using MsgDev = BRARINIA.ZENRELIA.IMsgDev;

namespace WELNETEC.Devices.EBL.Protocol
{
    public static class EBLProtocolFactory
    {
        /// <summary>A protocol whose events run on the device's local thread.</summary>
        public static IEBLG3Protocol NewProtocol(BaseDevice pDevice)
        {
            return new EBLG3Protocol(pDevice);
        }
    }

    internal class EBLG3Protocol : IEBLG3Protocol
    {
        private readonly BaseDevice m_pDevice;
        private IEBLClient m_pClient;

        public event StatusChanged OnATRActivatedChanged;
        public event StatusChanged OnATRDisabledChanged;
        public event StatusChanged OnAlarmDevicesFaultChanged;
        public event AlarmDevicesKey OnAlarmDevicesKeyOff;
        public event AlarmDevicesKey OnAlarmDevicesKeyOn;
        public event StatusChanged OnAlarmDevicesOffChanged;
        public event AlarmPointDisabled OnAlarmPointDisabled;
        public event AlarmPointDisabledOrEnabledByTimeChannel OnAlarmPointDisabledByTimeChannel;
        public event AlarmPointDisabled OnAlarmPointDisabledSmoke;
        public event AlarmPointDisabledOrEnabledByTimeChannel OnAlarmPointEnabledByTimeChannel;
        public event AlarmPointNormal OnAlarmPointNormal;
        public event AlarmPointReEnabled OnAlarmPointReEnabled;
        public event AlarmPointReEnabled OnAlarmPointReEnabledSmoke;
        public event AlarmZoneDisabled OnAlarmZoneDisabled;
        public event AlarmZoneReEnabled OnAlarmZoneReEnabled;
        public event AlertAnnunciationAcknowledge OnAlertAnnunciationAcknowledge;
        public event StatusChanged OnAlertAnnunciationActivatedChanged;
        public event AlertAnnunciation OnAlertAnnunciationDisabled;
        public event AlertAnnunciation OnAlertAnnunciationEnabled;
        public event ConnectErrorHandler OnConnectError;
        public event ConnectedHandler OnConnected;
        public event ControlUnitExternalPWSFaultHandler OnControlUnitExternalPWSFault;
        public event ControlUnitFaultHandler OnControlUnitFault;
        public event ControlUnitInputFaultHandler OnControlUnitInputFault;
        public event ControlUnitOutputFaultHandler OnControlUnitOutputFault;
        public event ControlUnitOutputState OnControlUnitRelayOutputActivated;
        public event ControlUnitRelayOutputDisabled OnControlUnitRelayOutputDisabled;
        public event ControlUnitRelayOutputEnabled OnControlUnitRelayOutputEnabled;
        public event ControlUnitOutputState OnControlUnitRelayOutputReset;
        public event ControlUnitRestart OnControlUnitRestart;
        public event ControlUnitOutputState OnControlUnitVoltageOutputActivated;
        public event ControlUnitVoltageOutputDisabled OnControlUnitVoltageOutputDisabled;
        public event ControlUnitVoltageOutputEnabled OnControlUnitVoltageOutputEnabled;
        public event ControlUnitOutputState OnControlUnitVoltageOutputReset;
        public event DisconnectedHandler OnDisconnected;
        public event DisplayUnit1587FaultHandler OnDisplayUnit1587Fault;
        public event DisplayUnitDoor OnDisplayUnitDoorClosed;
        public event DisplayUnitDoor OnDisplayUnitDoorOpened;
        public event DisplayUnitFaultHandler OnDisplayUnitFault;
        public event DisplayUnitFaultV2Handler OnDisplayUnitFaultV2;
        public event DownloadingSSD OnDownloadingSSD;
        public event DownloadingSSDProgress OnDownloadingSSDProgress;
        public event EBL512BS4LoopDisconnected OnEBL512BS4LoopDisconnected;
        public event EBL512BS4LoopFaultHandler OnEBL512BS4LoopFault;
        public event EBL512BS4LoopReconnected OnEBL512BS4LoopReconnected;
        public event EBL512DisplayUnitDoorClosedHandler OnEBL512DisplayUnitDoorClosed;
        public event EBL512DisplayUnitDoorOpenedHandler OnEBL512DisplayUnitDoorOpened;
        public event EBL512ExpansionBoardFaultHandler OnEBL512ExpansionBoardFault;
        public event EBL512ExpansionBoardZoneLineInputFaultHandler OnEBL512ExpansionBoardZoneLineInputFault;
        public event EBL512ExternalFaultHandler OnEBL512ExternalFault;
        public event EBL512FanControlFaultHandler OnEBL512FanControlFault;
        public event EBL512LoopUnitZoneLineInputFaultHandler OnEBL512LoopUnitZoneLineInputFault;
        public event EBL512NMASTLoopFaultHandler OnEBL512NMASTLoopFault;
        public event InternalEBLNetError OnEBLNETInternalError;
        public event StatusChanged OnEncapsulatedAlarmChanged;
        public event ExpansionBoardFaultHandler OnExpansionBoardFault;
        public event ExpansionBoardInputFaultHandler OnExpansionBoardInputFault;
        public event ExpansionBoardOutputState OnExpansionBoardOutputActivated;
        public event ExpansionBoardOutputDisabled OnExpansionBoardOutputDisabled;
        public event ExpansionBoardOutputEnabled OnExpansionBoardOutputEnabled;
        public event ExpansionBoardOutputFaultHandler OnExpansionBoardOutputFault;
        public event ExpansionBoardOutputState OnExpansionBoardOutputReset;
        public event ExpansionBoardZoneLineDisabled OnExpansionBoardZoneLineDisabled;
        public event ExpansionBoardZoneLineEnabled OnExpansionBoardZoneLineEnabled;
        public event ExternalFaultHandler OnExternalFault;
        public event ExternalProgrammableUnicodeFaultHandler OnExternalProgrammableUnicodeFault;
        public event StatusChanged OnExtinguisherActivatedChanged;
        public event StatusChanged OnExtinguisherDisabledChanged;
        public event FTRActivatedChangedHandler OnFTRActivatedChanged;
        public event StatusChanged OnFTRDisabledChanged;
        public event FanControlFaultHandler OnFanControlFault;
        public event FireAlarmEx OnFireAlarm;
        public event FireAlarmPointReset OnFireAlarmPointEncapsulatedReset;
        public event FireAlarmPointReset OnFireAlarmPointReset;
        public event FireAlarmResetAll OnFireAlarmResetAll;
        public event FireAlarmZoneReset OnFireAlarmZoneEncapsulatedReset;
        public event FireAlarmZoneReset OnFireAlarmZoneReset;
        public event FireBrigadePanel1582FaultHandler OnFireBrigadePanel1582Fault;
        public event StatusChanged OnGeneralDisablementChanged;
        public event StatusChanged OnGeneralDoorOpenChanged;
        public event StatusChanged OnGeneralFaultChanged;
        public event StatusChanged OnGeneralFireChanged;
        public event StatusChanged OnGeneralServiceSignalChanged;
        public event GlobalOutputTypeDisabled OnGlobalOutputTypeDisabled;
        public event GlobalOutputTypeDisabledV2 OnGlobalOutputTypeDisabledV2;
        public event GlobalOutputTypeEnabled OnGlobalOutputTypeEnabled;
        public event GlobalOutputTypeEnabledV2 OnGlobalOutputTypeEnabledV2;
        public event HeartBeatTimeout OnHeartBeatTimeout;
        public event IOMatrixBoardFaultHandler OnIOMatrixBoardFault;
        public event IncompatibleControlUnitHandler OnIncompatibleControlUnit;
        public event InterlockingFaultHandler OnInterlockingFault;
        public event InterlockingStatus OnInterlockingInputActivated;
        public event InterlockingStatus OnInterlockingInputDeActivated;
        public event InterlockingStatus OnInterlockingOutputActivated;
        public event InterlockingStatus OnInterlockingOutputDeActivated;
        public event InterlockingOutputDisabled OnInterlockingOutputDisabled;
        public event InterlockingOutputReEnabled OnInterlockingOutputReEnabled;
        public event KeyCabinetFaultHandler OnKeyCabinetFault;
        public event LoopUnitBS4FaultHandler OnLoopUnitBS4Fault;
        public event LoopUnitFaultHandler OnLoopUnitFault;
        public event LoopUnitInputFaultHandler OnLoopUnitInputFault;
        public event LoopUnitLedActivated OnLoopUnitLedActivated;
        public event LoopUnitOutputState OnLoopUnitOutputActivated;
        public event LoopUnitOutputStatusDisabled OnLoopUnitOutputDisabled;
        public event LoopUnitOutputStatusEnabled OnLoopUnitOutputEnabled;
        public event LoopUnitOutputFaultHandler OnLoopUnitOutputFault;
        public event LoopUnitOutputFaultV2Handler OnLoopUnitOutputFaultV2;
        public event LoopUnitOutputState OnLoopUnitOutputReset;
        public event LoopUnitZoneLineStatusDisabled OnLoopUnitZoneLineDisabled;
        public event LoopUnitZoneLineStatusEnabled OnLoopUnitZoneLineEnabled;
        public event MainDoor OnMainDoorClosed;
        public event MainDoor OnMainDoorOpened;
        public event MethodSentHandler OnMethodSent;
        public event StatusChanged OnMultipleAlarmsChanged;
        public event NMASTLoopDisconnected OnNMASTLoopDisconnected;
        public event NMASTLoopFaultHandler OnNMASTLoopFault;
        public event NMASTLoopFaultV2Handler OnNMASTLoopFaultV2;
        public event NMASTLoopReconnected OnNMASTLoopReconnected;
        public event NetworkCommunicationFaultHandler OnNetworkCommunicationFault;
        public event NetworkRingStatusReplyHandler OnNetworkRingStatusReply;
        public event StatusChanged OnOnlyNotAckedFaultsChanged;
        public event OutputTypeDisabled OnOutputTypeDisabled;
        public event OutputTypeEnabled OnOutputTypeEnabled;
        public event StatusChanged OnPowerOnChanged;
        public event StatusChanged OnPowerSupplyFaultChanged;
        public event RS232FaultStatusHandler OnRS232FaultStatus;
        public event RestartFaultHandler OnRestartFault;
        public event SSDDownloadCompleted OnSSDDownloadCompleted;
        public event SSDDownloadStarted OnSSDDownloadStarted;
        public event SSDVerifyResult OnSSDVerifyResult;
        public event SensorValueOnControlUnitHandler OnSensorValueOnControlUnit;
        public event SensorValueOnExpansionBoardHandler OnSensorValueOnExpansionBoard;
        public event ServiceSignalActivatedHandler OnServiceSignalActivated;
        public event ServiceSignalDeActivatedHandler OnServiceSignalDeActivated;
        public event EventHandler OnSetControlUnitIdReply;
        public event SubLoopDisconnected OnSubLoopDisconnected;
        public event SubLoopReconnected OnSubLoopReconnected;
        public event Sync OnSyncFinished;
        public event Sync OnSyncStarted;
        public event SystemCommunicationFaultHandler OnSystemCommunicationFault;
        public event TechnicalWarningActivatedHandler OnTechnicalWarningActivated;
        public event TechnicalWarningDeActivatedHandler OnTechnicalWarningDeActivated;
        public event TechnicalWarningServicedHandler OnTechnicalWarningServiced;
        public event TestMode OnTestModeActivated;
        public event StatusChanged OnTestModeActivatedChanged;
        public event TestMode OnTestModeDeActivated;
        public event TwoAlarmPointsLoopUnitFaultHandler OnTwoAlarmPointsLoopUnitFault;
        public event StatusChanged OnVentilationActivatedChanged;

        public EBLG3Protocol(BaseDevice pDevice)
        {
            m_pDevice = pDevice;
        }

        /// <summary>The client this protocol speaks through (null when closed).</summary>
        public IEBLClient Client => m_pClient;

        private void Raise(IEBLClient pFrom, Action pEvent)
        {
            // Events of a client that was closed meanwhile are dropped.
            Action pCheck = () => { if (pFrom == m_pClient) pEvent(); };
            if (m_pDevice != null)
                m_pDevice.RunInLocalThread(pCheck);
            else
                pCheck();
        }

        private static T To<T>(Enum eValue) where T : struct
        {
            T result;
            if (Enum.TryParse(eValue.ToString(), out result))
                return result;
            return (T)Enum.ToObject(typeof(T), Convert.ToInt32(eValue));
        }

        private static T To<T>(int iValue) where T : struct
        {
            return (T)Enum.ToObject(typeof(T), iValue);
        }

        private static FaultState To(MsgDev.FaultState eState)
        {
            switch (eState)
            {
                case MsgDev.FaultState.Activated:
                case MsgDev.FaultState.NonLatched:
                    return FaultState.New;
                case MsgDev.FaultState.Serviced:
                case MsgDev.FaultState.Acknowledged:
                    return FaultState.Old;
                case MsgDev.FaultState.NoFault:
                    return FaultState.Clear;
                default:
                    return FaultState.Fault;
            }
        }

        private static TechnicalNumber TN(int iControlUnit, int iLoop, int iAddress)
        {
            return new TechnicalNumber((byte)iControlUnit, (byte)iLoop, (byte)iAddress);
        }

        private static EBLStartResult To(eStartResult eResult)
        {
            switch (eResult)
            {
                case eStartResult.StartedSucessfully:
                    return EBLStartResult.Ok;
                case eStartResult.InvalidLicense:
                    return EBLStartResult.InvalidWebServerLicense;
                case eStartResult.Timeout:
                    return EBLStartResult.Timeout;
                case eStartResult.IncompatibleWebserver:
                    return EBLStartResult.IncompatibleWebserverVersion;
                default:
                    return EBLStartResult.Failed;
            }
        }

        #region Link

        public void Open(string strIP, int iPort, string strLicense, eVersion eVersion, int iNetworkSync, eControlUnitLanguages eLanguage, int iOriginId)
        {
            IEBLClient c = EBLClientFactory.CreateTCPIPEBLClient(eVersion, strIP, iPort);
            c.LicenseKey = strLicense;
            m_pClient = c;
            Listen(c);
            c.Start();
        }

        public void Close(int iCookie)
        {
            IEBLClient c = m_pClient;
            m_pClient = null;
            if (c != null)
            {
                c.Stop();
                Raise(null, () => OnDisconnected?.Invoke());
            }
        }

        public void ExitThread(int iTimeout)
        {
            IEBLClient c = m_pClient;
            m_pClient = null;
            c?.Stop();
        }

        /// <summary>Sends a request; OnMethodSent tells whether it could be sent.</summary>
        private void Send(int iCookie, Action<IEBLClient> pRequest)
        {
            IEBLClient c = m_pClient;
            Exception pError = null;
            try
            {
                if (c == null)
                    throw new InvalidOperationException("The link to the control unit is not open.");
                pRequest(c);
            }
            catch (Exception ex)
            {
                pError = ex;
            }
            Raise(c, () => OnMethodSent?.Invoke(iCookie, pError));
        }

        public void SynchonizationRequest(int iCookie) => Send(iCookie, c => c.RequestSync());

        #endregion

        #region Outputs, test mode, sensor values

        public void ActivateControlUnitRelayOutput(int iControlUnit, int iOutput, int iCookie) => Send(iCookie, c => c.ActivateControlUnitRelayOutput(iControlUnit, iOutput));
        public void DeActivateControlUnitRelayOutput(int iControlUnit, int iOutput, int iCookie) => Send(iCookie, c => c.ResetControlUnitRelayOutput(iControlUnit, iOutput));
        public void ActivateControlUnitVoltageOutput(int iControlUnit, int iOutput, int iCookie) => Send(iCookie, c => c.ActivateControlUnitVoltageOutput(iControlUnit, iOutput));
        public void DeActivateControlUnitVoltageOutput(int iControlUnit, int iOutput, int iCookie) => Send(iCookie, c => c.ResetControlUnitVoltageOutput(iControlUnit, iOutput));
        public void ActivateExpansionBoardOutput(int iControlUnit, int iBoard, int iOutput, int iCookie) => Send(iCookie, c => c.ActivateExpansionBoardOutput(iControlUnit, iBoard, iOutput));
        public void DeActivateExpansionBoardOutput(int iControlUnit, int iBoard, int iOutput, int iCookie) => Send(iCookie, c => c.ResetExpansionBoardOutput(iControlUnit, iBoard, iOutput));
        public void ActivateInterlockingOutput(int iArea, int iPoint, int iCookie) => Send(iCookie, c => c.ActivateInterlockingOutput(iArea, iPoint));
        public void DeActivateInterlockingOutput(int iArea, int iPoint, int iCookie) => Send(iCookie, c => c.ResetInterlockingOutput(iArea, iPoint));
        public void ActivateLoopUnitOutput(int iControlUnit, int iLoop, int iAddress, int iOutput, int iCookie) => Send(iCookie, c => c.ActivateLoopUnitOutput(TN(iControlUnit, iLoop, iAddress), iOutput));
        public void DeActivateLoopUnitOutput(int iControlUnit, int iLoop, int iAddress, int iOutput, int iCookie) => Send(iCookie, c => c.ResetLoopUnitOutput(TN(iControlUnit, iLoop, iAddress), iOutput));
        public void ActivateLoopUnitLed(int iControlUnit, int iLoop, int iAddress, int iCookie) => Send(iCookie, c => c.ActivateLoopUnitLed(TN(iControlUnit, iLoop, iAddress), true));
        public void DeactivateLoopUnitLed(int iControlUnit, int iLoop, int iAddress, int iCookie) => Send(iCookie, c => c.ActivateLoopUnitLed(TN(iControlUnit, iLoop, iAddress), false));

        public void TestMode(bool bOn, int iZone, int iCookie)
        {
            Send(iCookie, c =>
            {
                if (bOn)
                    c.ActivateTestMode(iZone);
                else
                    c.DeActivateTestMode(iZone);
            });
        }

        /// <summary>The EBLnet protocol has no request that resets fan controls: the call is answered as not sent.</summary>
        public void ResetAllFanControls(int iTechId, int iCookie)
        {
            Send(iCookie, c => { throw new NotSupportedException("The control unit offers no request to reset fan controls."); });
        }

        public void VerifySSD(string strSSDFile)
        {
            Send(0, c =>
            {
                c.ReadDocument(strSSDFile);
                c.VerifySSD();
            });
        }

        public void SensorValuesOnControlUnitRequest(int iControlUnit, int iHostTechId, int iLoop) => Send(0, c => c.RequestSensorInformation(TN(iControlUnit, iLoop, iHostTechId)));

        public void SensorValuesOnExpansionBoardRequest(int iControlUnit, ExpansionBoardType eBoardType, int iBoard, int iHostTechId, int iLoop)
        {
            Send(0, c => c.RequestSensorInformation(new TechnicalNumber((byte)iControlUnit, (byte)iBoard, (byte)iLoop, (byte)iHostTechId)));
        }

        #endregion

        #region Alarms

        public void ControlAlarmPoint(EBLAlarmControl eControl, int iZone, int iPoint, int iCookie = 0)
        {
            Send(iCookie, c =>
            {
                switch (eControl)
                {
                    case EBLAlarmControl.AC_Acknowledge:
                        c.AcknowledgeAlertAnnunciatedFireAlarm();
                        break;
                    case EBLAlarmControl.AC_EncapsulateAlarm:
                        c.EncapsulatedResetFireAlarm(iZone, iPoint);
                        break;
                    case EBLAlarmControl.EBLAlarmControlAckReset:
                        c.AcknowledgeAlertAnnunciatedFireAlarm();
                        c.ResetFireAlarm(iZone, iPoint);
                        break;
                    default:
                        c.ResetFireAlarm(iZone, iPoint);
                        break;
                }
            });
        }

        public void ControlZone(EBLAlarmControl eControl, int iZone, int iCookie = 0)
        {
            Send(iCookie, c =>
            {
                switch (eControl)
                {
                    case EBLAlarmControl.AC_Acknowledge:
                        c.AcknowledgeAlertAnnunciatedFireAlarm();
                        break;
                    case EBLAlarmControl.AC_EncapsulateAlarm:
                        c.EncapsulatedResetFireAlarm(iZone);
                        break;
                    case EBLAlarmControl.EBLAlarmControlAckReset:
                        c.AcknowledgeAlertAnnunciatedFireAlarm();
                        c.ResetFireAlarm(iZone);
                        break;
                    default:
                        c.ResetFireAlarm(iZone);
                        break;
                }
            });
        }

        #endregion

        #region Blocks

        public void BlockAlarmpoint(bool bBlock, BlockReason eReason, int iZone, int iPoint, DateTime? dtReenable, int iCookie)
        {
            Send(iCookie, c =>
            {
                if (!bBlock)
                    c.EnableAlarmPoint(iZone, iPoint);
                else if (dtReenable.HasValue)
                    c.DisableAlarmPoint(iZone, iPoint, dtReenable.Value);
                else
                    c.DisableAlarmPoint(iZone, iPoint);
            });
        }

        public void BlockSmokeAlarmpoint(bool bBlock, BlockReason eReason, int iZone, int iPoint, DateTime? dtReenable, int iCookie)
        {
            Send(iCookie, c =>
            {
                if (!bBlock)
                    c.EnableAlarmPointSmokeOnly(iZone, iPoint);
                else if (dtReenable.HasValue)
                    c.DisableAlarmPointSmokeOnly(iZone, iPoint, dtReenable.Value);
                else
                    c.DisableAlarmPointSmokeOnly(iZone, iPoint);
            });
        }

        public void BlockZone(bool bBlock, BlockReason eReason, int iZone, DateTime? dtReenable, int iCookie)
        {
            Send(iCookie, c =>
            {
                if (!bBlock)
                    c.EnableAlarmZone(iZone);
                else if (dtReenable.HasValue)
                    c.DisableAlarmZone(iZone, dtReenable.Value);
                else
                    c.DisableAlarmZone(iZone);
            });
        }

        public void BlockAlertAnnunciation(bool bBlock, int iCookie) => Send(iCookie, c => { if (bBlock) c.DisableAlertAnnunciation(); else c.EnableAlertAnnunciation(); });

        // The output type numbers (control, ventilation, extinguisher, alarm devices, fire alarm
        // transmitters, neutral, interlocking, fault alarm transmitters, evacuation) are the panel's.
        public void BlockDeviceType(bool bBlock, BlockReason eReason, EBLOutputType eType, int iCookie) => BlockOutputType(bBlock, null, (int)eType, iCookie);
        public void BlockDeviceType(bool bBlock, BlockReason eReason, EBLG3OutputType eType, int iCookie) => BlockOutputType(bBlock, null, (int)eType, iCookie);
        public void BlockDeviceTypeOnControlUnit(bool bBlock, BlockReason eReason, EBLG3OutputType eType, int iControlUnit, int iCookie) => BlockOutputType(bBlock, iControlUnit, (int)eType, iCookie);

        private void BlockOutputType(bool bBlock, int? iControlUnit, int iType, int iCookie)
        {
            var eType = To<eOutputType>(iType);
            Send(iCookie, c =>
            {
                if (iControlUnit == null)
                {
                    if (bBlock) c.DisableOutputTypeGlobally(eType); else c.EnableOutputTypeGlobally(eType);
                }
                else
                {
                    if (bBlock) c.DisableOutputType(iControlUnit.Value, eType); else c.EnableOutputType(iControlUnit.Value, eType);
                }
            });
        }

        public void BlockInterlockingCombination(bool bBlock, BlockReason eReason, int iArea, int iPoint, int iCookie) => Send(iCookie, c => { if (bBlock) c.DisableInterlockingOutput(iArea, iPoint); else c.EnableInterlockingOutput(iArea, iPoint); });
        public void BlockLoopOnControlUnit(bool bBlock, BlockReason eReason, int iControlUnit, int iLoop, int iCookie) => Send(iCookie, c => { if (bBlock) c.DisconnectNMASTLoop(iControlUnit, iLoop); else c.ReconnectNMASTLoop(iControlUnit, iLoop); });
        public void BlockLoopOnExpansionBoard(bool bBlock, BlockReason eReason, int iControlUnit, ExpansionBoardType eBoardType, int iBoard, int iLoop, int iCookie) => BlockEBL512BS4Loop(bBlock, iControlUnit, iBoard, iLoop, iCookie);
        public void BlockEBL512BS4Loop(bool bBlock, int iControlUnit, int iBoard, int iLoop, int iCookie) => Send(iCookie, c => { if (bBlock) c.DisconnectEBL512BS4Loop(iControlUnit, iBoard, iLoop); else c.ReconnectEBL512BS4Loop(iControlUnit, iBoard, iLoop); });
        public void BlockLoopOnLoopUnit(bool bBlock, BlockReason eReason, int iControlUnit, int iNMASTLoop, int iLoopUnit, int iLoop, int iCookie) => Send(iCookie, c => { if (bBlock) c.DisableLoopUnitZoneLine(TN(iControlUnit, iNMASTLoop, iLoopUnit), iLoop); else c.EnableLoopUnitZoneLine(TN(iControlUnit, iNMASTLoop, iLoopUnit), iLoop); });
        public void BlockSubLoopOnLoopUnit(bool bBlock, int iControlUnit, int iNMASTLoop, int iSubLoop, int iCookie) => Send(iCookie, c => { if (bBlock) c.DisconnectNMASTSubLoop(iControlUnit, iNMASTLoop, iSubLoop); else c.ReconnectNMASTSubLoop(iControlUnit, iNMASTLoop, iSubLoop); });
        public void BlockOutputOnControlUnit(bool bBlock, BlockReason eReason, int iControlUnit, EBLControlOutputType eOutput, int iCookie) => Send(iCookie, c => { if (bBlock) c.DisableControlUnitRelayOutput(iControlUnit, (int)eOutput); else c.EnableControlUnitRelayOutput(iControlUnit, (int)eOutput); });
        public void BlockOutputOnExpansionBoard(bool bBlock, BlockReason eReason, int iControlUnit, ExpansionBoardType eBoardType, int iBoard, int iOutput, int iCookie) => Send(iCookie, c => { if (bBlock) c.DisableExpansionBoardOutput(iControlUnit, iBoard, iOutput); else c.EnableExpansionBoardOutput(iControlUnit, iBoard, iOutput); });
        public void BlockOutputOnLoopUnit(bool bBlock, BlockReason eReason, int iControlUnit, int iLoop, int iAddress, int iOutput, int iCookie) => Send(iCookie, c => { if (bBlock) c.DisableLoopUnitOutput(TN(iControlUnit, iLoop, iAddress), iOutput); else c.EnableLoopUnitOutput(TN(iControlUnit, iLoop, iAddress), iOutput); });

        #endregion

        #region Fault acknowledges

        public void FaultResetControlUnit(int iControlUnit, EBLControlUnitFaultType eType) => Send(0, c => c.AcknowledgeControlUnitFault(iControlUnit, To<G3Types.eControlUnitFaultType>(eType)));
        public void FaultResetControlUnitCause(int iControlUnit, EBLRestartCause eCause) => Send(0, c => c.AcknowledgeRestartFault(iControlUnit, To<eRestartCause>((int)eCause)));
        public void FaultResetControlUnitExternalPWSFault(int iControlUnit, int iOutput) => Send(0, c => c.AcknowledgeControlUnitExternalPWSFault(iControlUnit, iOutput));
        public void FaultResetControlUnitPair(int iNetwork, int iFromControlUnit, int iToControlUnit) => Send(0, c => c.AcknowledgeSystemCommunicationFault(iFromControlUnit, iToControlUnit, iNetwork));
        public void FaultResetControlUnitNetworkCommErrorPair(int iChannel, int iFromControlUnit, int iToControlUnit, int iUnitNumber) => Send(0, c => c.AcknowledgeNetworkCommunicationFault((byte)iChannel, (byte)iFromControlUnit, (byte)iToControlUnit, (byte)iUnitNumber));
        public void FaultResetDisplayUnit(int iControlUnit, int iDisplayUnit, EBLDUFaultType eType) => Send(0, c => c.AcknowledgeDisplayUnitFault(iControlUnit, iDisplayUnit, To<eDUFaultType>(eType)));
        public void FaultResetDisplayUnitV2(int iControlUnit, int iDisplayUnit, int iChannel, EBLDUFaultType eType) => Send(0, c => c.AcknowledgeDisplayUnitFaultV2(iControlUnit, iDisplayUnit, iChannel, To<eDUFaultType>(eType)));
        public void FaultResetFireBrigadePanel(int iControlUnit, int iBoard, int iDisplayUnit, EBLDUFaultType eType) => Send(0, c => c.AcknowledgeDisplayUnit1587Fault(iControlUnit, iBoard, iDisplayUnit, To<e1587DUFaultType>(eType)));
        public void FaultResetFireBrigadePanel1582Fault(int iControlUnit, int iBoard, int iDisplayUnit) => Send(0, c => c.AcknowledgeFireBrigadePanel1582Fault(iControlUnit, iBoard, iDisplayUnit));
        public void FaultResetEBL512BS4LoopFault(int iControlUnit, int iBoard, int iLoop, int iZone, int iAddress, EBL512LoopFaultType eType) => Send(0, c => c.AcknowledgeEBL512BS4LoopFault(iControlUnit, iBoard, iLoop, iZone, iAddress, To<eEBL512LoopFaultType>(eType)));
        public void FaultResetEBL512ExpansionBoardFault(int iControlUnit, int iBoard, EBL512ExpansionBoardFaultType eType) => Send(0, c => c.AcknowledgeEBL512ExpansionBoardFault(iControlUnit, iBoard, To<eEBL512ExpansionBoardFaultType>(eType)));
        public void FaultResetEBL512ExpansionBoardZoneLineInputFault(int iControlUnit, int iBoard, int iInput, int iZone, int iAddress, EBL512LoopFaultType eType) => Send(0, c => c.AcknowledgeEBL512ExpansionBoardZoneLineInputFault(iControlUnit, iBoard, iInput, iZone, iAddress, To<eEBL512LoopFaultType>(eType)));
        public void FaultResetEBL512ExternalFault(int iControlUnit, int iFault) => Send(0, c => c.AcknowledgeEBL512ExternalFault(iControlUnit, iFault));
        public void FaultResetEBL512FanControlFault(int iControlUnit, int iFan) => Send(0, c => c.AcknowledgeEBL512FanControlFault(iControlUnit, iFan));
        public void FaultResetEBL512LoopUnitZoneLineInputFault(int iControlUnit, int iLoop, int iAddress, int iInput, int iZone, int iZoneAddress, EBL512LoopFaultType eType) => Send(0, c => c.AcknowledgeEBL512LoopUnitZoneLineInputFault(TN(iControlUnit, iLoop, iAddress), iInput, iZone, iZoneAddress, To<eEBL512LoopFaultType>(eType)));
        public void FaultResetEBL512NMASTLoopFault(int iControlUnit, int iLoop, int iFromSCI, int iToSCI, int iZone, int iAddress, EBL512LoopFaultType eType) => Send(0, c => c.AcknowledgeEBL512NMASTLoopFault(iControlUnit, iLoop, iFromSCI, iToSCI, iZone, iAddress, To<eEBL512LoopFaultType>(eType)));
        public void FaultResetExpansionBoardFault(int iControlUnit, int iBoard, EBLNMASTExpansionBoardFaultType eType) => Send(0, c => c.AcknowledgeExpansionBoardFault(iControlUnit, iBoard, To<eNMASTExpansionBoardFaultType>(eType)));
        public void FaultResetExpansionBoardInputFault(int iControlUnit, int iBoard, int iInput, int iZone, int iAddress, int iType) => Send(0, c => c.AcknowledgeExpansionBoardInputFault(iControlUnit, iBoard, iInput, iZone, iAddress, To<eExpansionBoardInputFaultType>(iType)));
        public void FaultResetExternal(int iControlUnit, int iFault) => Send(0, c => c.AcknowledgeExternalFault(iControlUnit, iFault));
        public void FaultResetExternalProgrammableUnicode(int iFault) => Send(0, c => c.AcknowledgeExternalProgrammableUnicodeFault(iFault));
        public void FaultResetFanControl(int iControlUnit, int iLoop, int iAddress, int iFan) => Send(0, c => c.AcknowledgeFanControlFault(TN(iControlUnit, iLoop, iAddress), iFan));
        public void FaultResetIOMatrixExpansionBoardFault(int iControlUnit, int iLoop, int iBoard, EBLIOMatrixBoardFaultType eType) => Send(0, c => c.AcknowledgeIOMatrixFault(iControlUnit, iLoop, iBoard, To<eIOMatrixBoardFaultType>(eType)));
        public void FaultResetInterlockingCombination(int iArea, int iPoint, bool bInputActive) => Send(0, c => c.AcknowledgeInterlockingFault(iArea, iPoint, bInputActive));
        public void FaultResetKeyCabinet(int iControlUnit, int iKeyCabinet) => Send(0, c => c.AcknowledgeKeyCabinetFault(iControlUnit, iKeyCabinet));
        public void FaultResetLoopOnControlUnit(int iControlUnit, int iLoop, int iFromSCI, int iToSCI, EBLLoopFaultType eType) => Send(0, c => c.AcknowledgeNMASTLoopFault(iControlUnit, iLoop, iFromSCI, iToSCI, To<G3Types.eLoopFaultType>(eType)));
        public void FaultResetLoopOnLoopUnit(int iControlUnit, int iLoop, int iFromSCI, int iToSCI) => Send(0, c => c.AcknowledgeNMASTLoopFault(iControlUnit, iLoop, iFromSCI, iToSCI, default(G3Types.eLoopFaultType)));
        public void FaultResetLoopOnLoopUnitSubLoop(int iControlUnit, int iLoop, int iFromTechAddr, int iToTechAddr, int iSubLoop, EBLLoopFaultType eType) => Send(0, c => c.AcknowledgeNMASTLoopFaultV2(iControlUnit, iLoop, iFromTechAddr, iToTechAddr, iSubLoop, To<G3Types.eLoopFaultType>(eType)));
        public void FaultResetLoopUnitBS4OnControlUnit(int iControlUnit, int iBoard, int iLoop, int iAddress, EBLLoopUnitFaultType eType) => Send(0, c => c.AcknowledgeLoopUnitFault(new TechnicalNumber((byte)iControlUnit, (byte)iBoard, (byte)iLoop, (byte)iAddress), To<G3Types.eLoopUnitFaultType>(eType)));
        public void FaultResetLoopUnitOnControlUnit(int iControlUnit, int iLoop, int iAddress, EBLLoopUnitFaultType eType) => Send(0, c => c.AcknowledgeLoopUnitFault(TN(iControlUnit, iLoop, iAddress), To<G3Types.eLoopUnitFaultType>(eType)));
        public void FaultResetSupervisedOutputOnControlUnit(int iControlUnit, EBLControlOutputType eOutput, EBLOutputType eType) => Send(0, c => c.AcknowledgeControlUnitOutputFault(iControlUnit, (int)eOutput, To<eOutputType>((int)eType)));
        public void FaultResetSupervisedOutputOnExpansionBoard(int iControlUnit, int iBoard, int iOutput, EBLOutputTypeFlags eType) => Send(0, c => c.AcknowledgeExpansionBoardOutputFault(iControlUnit, iBoard, iOutput, To<eOutputTypeFlags>((int)eType)));
        public void FaultResetSupervisedOutputOnLoopUnit(int iControlUnit, int iLoop, int iAddress, int iOutput, EBLOutputType eType) => Send(0, c => c.AcknowledgeLoopUnitOutputFault(TN(iControlUnit, iLoop, iAddress), iOutput, To<eOutputType>((int)eType)));
        public void FaultResetSupervisedOutputOnLoopUnitV2(int iControlUnit, int iLoop, int iAddress, int iOutput, EBLOutputType eType, EBLOutputFaultType eFault) => Send(0, c => c.AcknowledgeLoopUnitOutputFault(TN(iControlUnit, iLoop, iAddress), iOutput, To<eOutputType>((int)eType), To<eLoopUnitOutputFaultType>(eFault)));
        public void FaultResetTwoAlarmPointsLoopUnitFault(int iControlUnit, int iLoop, int iAddress, int iZone1, int iAddress1, int iZone2, int iAddress2, EBLTwoAlarmPointsLoopUnitFaultType eType) => Send(0, c => c.AcknowledgeTwoAlarmPointsLoopUnitFault(TN(iControlUnit, iLoop, iAddress), iZone1, iAddress1, iZone2, iAddress2, To<G3Types.eTwoAlarmPointsLoopUnitFaultType>(eType)));

        #endregion

        #region Client events

        private void Listen(IEBLClient c)
        {
            c.OnClientStarted += (result, data) => Raise(c, () =>
            {
                if (result == eStartResult.StartedSucessfully)
                    OnConnected?.Invoke();
                else
                    OnConnectError?.Invoke(To(result), data is Exception ? ((Exception)data).Message : result.ToString());
            });
            c.OnInternalError += X => Raise(c, () => OnEBLNETInternalError?.Invoke(X));
            c.OnHeartBeatTimeout += dt => Raise(c, () => OnHeartBeatTimeout?.Invoke(dt));
            c.OnSyncStarted += (dt, cu) => Raise(c, () => OnSyncStarted?.Invoke(dt, cu));
            c.OnSyncFinished += (dt, cu) => Raise(c, () => OnSyncFinished?.Invoke(dt, cu));
            c.OnControlUnitRestart += (dt, cu) => Raise(c, () => OnControlUnitRestart?.Invoke(dt, cu));
            c.OnIncompatibleControlUnit += cu => Raise(c, () => OnIncompatibleControlUnit?.Invoke(cu));
            c.OnSetControlUnitIdReply += (s, e) => Raise(c, () => OnSetControlUnitIdReply?.Invoke(this, e));
            c.OnRS232FaultStatus += (dt, f) => Raise(c, () => OnRS232FaultStatus?.Invoke(dt, f));
            c.OnNetworkRingStatusReply += (dt, cu, ring, closed, n, units) => Raise(c, () => OnNetworkRingStatusReply?.Invoke(dt, cu, ring, closed, n, units));
            c.OnSSDVerifyResult += (dt, records) => Raise(c, () => OnSSDVerifyResult?.Invoke(dt, records));
            c.OnSSDDownloadStarted += (dt, cu, mem) => Raise(c, () => OnSSDDownloadStarted?.Invoke(dt, cu, mem));
            c.OnSSDDownloadCompleted += (dt, cu, mem, ok) => Raise(c, () => OnSSDDownloadCompleted?.Invoke(dt, cu, mem, ok));

            // Alarms
            c.OnFireAlarm += (dt, sync, zone, address, tn, state, source, algorithm) => Raise(c, () =>
                OnFireAlarm?.Invoke(dt, sync, zone, address, tn.ControlUnit, tn.Loop, tn.Address, To<EBLG3AlarmState>((int)state), To<EBLAlarmSource>(source), algorithm));
            c.OnAlarmPointNormal += (dt, zone, address, tn) => Raise(c, () => OnAlarmPointNormal?.Invoke(dt, zone, address, tn.ControlUnit, tn.Loop, tn.Address));
            c.OnFireAlarmPointReset += (dt, zone, address) => Raise(c, () => OnFireAlarmPointReset?.Invoke(dt, zone, address));
            c.OnFireAlarmPointEncapsulatedReset += (dt, zone, address) => Raise(c, () => OnFireAlarmPointEncapsulatedReset?.Invoke(dt, zone, address));
            c.OnFireAlarmZoneReset += (dt, zone) => Raise(c, () => OnFireAlarmZoneReset?.Invoke(dt, zone));
            c.OnFireAlarmZoneEncapsulatedReset += (dt, zone) => Raise(c, () => OnFireAlarmZoneEncapsulatedReset?.Invoke(dt, zone));
            c.OnFireAlarmResetAll += dt => Raise(c, () => OnFireAlarmResetAll?.Invoke(dt));
            c.OnAlertAnnunciationAcknowledge += dt => Raise(c, () => OnAlertAnnunciationAcknowledge?.Invoke(dt));
            c.OnTestModeActivated += (dt, sync, zone) => Raise(c, () => OnTestModeActivated?.Invoke(dt, sync, zone));
            c.OnTestModeDeActivated += (dt, sync, zone) => Raise(c, () => OnTestModeDeActivated?.Invoke(dt, sync, zone));
            c.OnServiceSignalActivated += (dt, sync, tn, zone, address) => Raise(c, () => OnServiceSignalActivated?.Invoke(dt, sync, tn, zone, address));
            c.OnServiceSignalDeActivated += (dt, sync, tn, zone, address) => Raise(c, () => OnServiceSignalDeActivated?.Invoke(dt, sync, tn, zone, address));
            c.OnTechnicalWarningActivated += (dt, sync, id, text) => Raise(c, () => OnTechnicalWarningActivated?.Invoke(dt, sync, id, text));
            c.OnTechnicalWarningDeActivated += (dt, sync, id) => Raise(c, () => OnTechnicalWarningDeActivated?.Invoke(dt, sync, id));
            c.OnTechnicalWarningServiced += (dt, sync, id) => Raise(c, () => OnTechnicalWarningServiced?.Invoke(dt, sync, id));

            // Doors, interlocking, outputs
            c.OnMainDoorOpened += (dt, sync, cu) => Raise(c, () => OnMainDoorOpened?.Invoke(dt, sync, cu));
            c.OnMainDoorClosed += (dt, sync, cu) => Raise(c, () => OnMainDoorClosed?.Invoke(dt, sync, cu));
            c.OnDisplayUnitDoorOpened += (dt, sync, cu, du) => Raise(c, () => OnDisplayUnitDoorOpened?.Invoke(dt, sync, cu, du));
            c.OnDisplayUnitDoorClosed += (dt, sync, cu, du) => Raise(c, () => OnDisplayUnitDoorClosed?.Invoke(dt, sync, cu, du));
            c.OnEBL512DisplayUnitDoorOpened += (dt, sync, cu, board, du, is1587) => Raise(c, () => OnEBL512DisplayUnitDoorOpened?.Invoke(dt, sync, cu, board, du, is1587));
            c.OnEBL512DisplayUnitDoorClosed += (dt, sync, cu, board, du, is1587) => Raise(c, () => OnEBL512DisplayUnitDoorClosed?.Invoke(dt, sync, cu, board, du, is1587));
            c.OnInterlockingInputActivated += (dt, sync, a, p, buzz, ia, iat, oa, oat) => Raise(c, () => OnInterlockingInputActivated?.Invoke(dt, sync, a, p, buzz, ia, iat, oa, oat));
            c.OnInterlockingInputDeActivated += (dt, sync, a, p, buzz, ia, iat, oa, oat) => Raise(c, () => OnInterlockingInputDeActivated?.Invoke(dt, sync, a, p, buzz, ia, iat, oa, oat));
            c.OnInterlockingOutputActivated += (dt, sync, a, p, buzz, ia, iat, oa, oat) => Raise(c, () => OnInterlockingOutputActivated?.Invoke(dt, sync, a, p, buzz, ia, iat, oa, oat));
            c.OnInterlockingOutputDeActivated += (dt, sync, a, p, buzz, ia, iat, oa, oat) => Raise(c, () => OnInterlockingOutputDeActivated?.Invoke(dt, sync, a, p, buzz, ia, iat, oa, oat));
            c.OnInterlockingOutputDisabled += (dt, sync, a, p) => Raise(c, () => OnInterlockingOutputDisabled?.Invoke(dt, sync, a, p));
            c.OnInterlockingOutputReEnabled += (dt, a, p) => Raise(c, () => OnInterlockingOutputReEnabled?.Invoke(dt, a, p));
            c.OnControlUnitRelayOutputActivated += (dt, cu, o) => Raise(c, () => OnControlUnitRelayOutputActivated?.Invoke(dt, cu, o));
            c.OnControlUnitRelayOutputReset += (dt, cu, o) => Raise(c, () => OnControlUnitRelayOutputReset?.Invoke(dt, cu, o));
            c.OnControlUnitVoltageOutputActivated += (dt, cu, o) => Raise(c, () => OnControlUnitVoltageOutputActivated?.Invoke(dt, cu, o));
            c.OnControlUnitVoltageOutputReset += (dt, cu, o) => Raise(c, () => OnControlUnitVoltageOutputReset?.Invoke(dt, cu, o));
            c.OnLoopUnitOutputActivated += (dt, tn, o) => Raise(c, () => OnLoopUnitOutputActivated?.Invoke(dt, tn.ControlUnit, tn.Loop, tn.Address, o));
            c.OnLoopUnitOutputReset += (dt, tn, o) => Raise(c, () => OnLoopUnitOutputReset?.Invoke(dt, tn.ControlUnit, tn.Loop, tn.Address, o));
            c.OnLoopUnitLedActivated += (dt, tn, on) => Raise(c, () => OnLoopUnitLedActivated?.Invoke(dt, tn.ControlUnit, tn.Loop, tn.Address, on));
            c.OnExpansionBoardOutputActivated += (dt, cu, b, o) => Raise(c, () => OnExpansionBoardOutputActivated?.Invoke(dt, cu, b, o));
            c.OnExpansionBoardOutputReset += (dt, cu, b, o) => Raise(c, () => OnExpansionBoardOutputReset?.Invoke(dt, cu, b, o));

            // Panel state (LEDs)
            c.OnExtinguisherActivatedChanged += (dt, s) => Raise(c, () => OnExtinguisherActivatedChanged?.Invoke(dt, s));
            c.OnVentilationActivatedChanged += (dt, s) => Raise(c, () => OnVentilationActivatedChanged?.Invoke(dt, s));
            c.OnATRActivatedChanged += (dt, s) => Raise(c, () => OnATRActivatedChanged?.Invoke(dt, s));
            c.OnEncapsulatedAlarmChanged += (dt, s) => Raise(c, () => OnEncapsulatedAlarmChanged?.Invoke(dt, s));
            c.OnGeneralFaultChanged += (dt, s) => Raise(c, () => OnGeneralFaultChanged?.Invoke(dt, s));
            c.OnTestModeActivatedChanged += (dt, s) => Raise(c, () => OnTestModeActivatedChanged?.Invoke(dt, s));
            c.OnGeneralDisablementChanged += (dt, s) => Raise(c, () => OnGeneralDisablementChanged?.Invoke(dt, s));
            c.OnAlarmDevicesOffChanged += (dt, s) => Raise(c, () => OnAlarmDevicesOffChanged?.Invoke(dt, s));
            c.OnGeneralFireChanged += (dt, s) => Raise(c, () => OnGeneralFireChanged?.Invoke(dt, s));
            c.OnMultipleAlarmsChanged += (dt, s) => Raise(c, () => OnMultipleAlarmsChanged?.Invoke(dt, s));
            c.OnAlarmDevicesFaultChanged += (dt, s) => Raise(c, () => OnAlarmDevicesFaultChanged?.Invoke(dt, s));
            c.OnPowerSupplyFaultChanged += (dt, s) => Raise(c, () => OnPowerSupplyFaultChanged?.Invoke(dt, s));
            c.OnOnlyNotAckedFaultsChanged += (dt, s) => Raise(c, () => OnOnlyNotAckedFaultsChanged?.Invoke(dt, s));
            c.OnGeneralDoorOpenChanged += (dt, s) => Raise(c, () => OnGeneralDoorOpenChanged?.Invoke(dt, s));
            c.OnGeneralServiceSignalChanged += (dt, s) => Raise(c, () => OnGeneralServiceSignalChanged?.Invoke(dt, s));
            c.OnATRDisabledChanged += (dt, s) => Raise(c, () => OnATRDisabledChanged?.Invoke(dt, s));
            c.OnFTRDisabledChanged += (dt, s) => Raise(c, () => OnFTRDisabledChanged?.Invoke(dt, s));
            c.OnExtinguisherDisabledChanged += (dt, s) => Raise(c, () => OnExtinguisherDisabledChanged?.Invoke(dt, s));
            c.OnPowerOnChanged += (dt, s) => Raise(c, () => OnPowerOnChanged?.Invoke(dt, s));
            c.OnFTRActivatedChanged += (dt, s) => Raise(c, () => OnFTRActivatedChanged?.Invoke(dt, s));
            c.OnAlertAnnunciationActivatedChanged += (dt, s) => Raise(c, () => OnAlertAnnunciationActivatedChanged?.Invoke(dt, s));
            c.OnAlarmDevicesKeyOn += dt => Raise(c, () => OnAlarmDevicesKeyOn?.Invoke(dt));
            c.OnAlarmDevicesKeyOff += dt => Raise(c, () => OnAlarmDevicesKeyOff?.Invoke(dt));

            // Disablements
            c.OnAlarmPointDisabled += (dt, sync, zone, address, reason, auto, h, m) => Raise(c, () => OnAlarmPointDisabled?.Invoke(dt, sync, zone, address, ToReason(reason), auto, h, m));
            c.OnAlarmPointReEnabled += (dt, zone, address, reason) => Raise(c, () => OnAlarmPointReEnabled?.Invoke(dt, zone, address, ToReason(reason)));
            c.OnAlarmPointDisabledSmokeOnly += (dt, sync, zone, address, reason, auto, h, m) => Raise(c, () => OnAlarmPointDisabledSmoke?.Invoke(dt, sync, zone, address, ToReason(reason), auto, h, m));
            c.OnAlarmPointReEnabledSmokeOnly += (dt, zone, address, reason) => Raise(c, () => OnAlarmPointReEnabledSmoke?.Invoke(dt, zone, address, ToReason(reason)));
            c.OnAlarmZoneDisabled += (dt, sync, zone, reason, auto, h, m) => Raise(c, () => OnAlarmZoneDisabled?.Invoke(dt, sync, zone, ToReason(reason), auto, h, m));
            c.OnAlarmZoneReEnabled += (dt, zone, reason) => Raise(c, () => OnAlarmZoneReEnabled?.Invoke(dt, zone, ToReason(reason)));
            c.OnAlarmPointDisabledByTimeChannel += (dt, sync, zone, address, tn, text) => Raise(c, () => OnAlarmPointDisabledByTimeChannel?.Invoke(dt, sync, zone, address, tn, text));
            c.OnAlarmPointEnabledByTimeChannel += (dt, sync, zone, address, tn, text) => Raise(c, () => OnAlarmPointEnabledByTimeChannel?.Invoke(dt, sync, zone, address, tn, text));
            c.OnAlertAnnunciationDisabled += (dt, sync, cu) => Raise(c, () => OnAlertAnnunciationDisabled?.Invoke(dt, sync, cu));
            c.OnAlertAnnunciationEnabled += (dt, sync, cu) => Raise(c, () => OnAlertAnnunciationEnabled?.Invoke(dt, sync, cu));
            c.OnControlUnitRelayOutputDisabled += (dt, sync, cu, o) => Raise(c, () => OnControlUnitRelayOutputDisabled?.Invoke(dt, sync, cu, o));
            c.OnControlUnitRelayOutputEnabled += (dt, cu, o) => Raise(c, () => OnControlUnitRelayOutputEnabled?.Invoke(dt, cu, o));
            c.OnControlUnitVoltageOutputDisabled += (dt, sync, cu, o) => Raise(c, () => OnControlUnitVoltageOutputDisabled?.Invoke(dt, sync, cu, o));
            c.OnControlUnitVoltageOutputEnabled += (dt, cu, o) => Raise(c, () => OnControlUnitVoltageOutputEnabled?.Invoke(dt, cu, o));
            c.OnExpansionBoardOutputDisabled += (dt, sync, cu, b, o) => Raise(c, () => OnExpansionBoardOutputDisabled?.Invoke(dt, sync, cu, b, o));
            c.OnExpansionBoardOutputEnabled += (dt, cu, b, o) => Raise(c, () => OnExpansionBoardOutputEnabled?.Invoke(dt, cu, b, o));
            c.OnExpansionBoardZoneLineDisabled += (dt, sync, cu, b, i) => Raise(c, () => OnExpansionBoardZoneLineDisabled?.Invoke(dt, sync, cu, b, i));
            c.OnExpansionBoardZoneLineEnabled += (dt, cu, b, i) => Raise(c, () => OnExpansionBoardZoneLineEnabled?.Invoke(dt, cu, b, i));
            c.OnLoopUnitOutputDisabled += (dt, sync, tn, o) => Raise(c, () => OnLoopUnitOutputDisabled?.Invoke(dt, sync, tn.ControlUnit, tn.Loop, tn.Address, o));
            c.OnLoopUnitOutputEnabled += (dt, tn, o) => Raise(c, () => OnLoopUnitOutputEnabled?.Invoke(dt, tn.ControlUnit, tn.Loop, tn.Address, o));
            c.OnLoopUnitZoneLineDisabled += (dt, sync, tn, i) => Raise(c, () => OnLoopUnitZoneLineDisabled?.Invoke(dt, sync, tn.ControlUnit, tn.Loop, tn.Address, i));
            c.OnLoopUnitZoneLineEnabled += (dt, tn, i) => Raise(c, () => OnLoopUnitZoneLineEnabled?.Invoke(dt, tn.ControlUnit, tn.Loop, tn.Address, i));
            c.OnOutputTypeDisabled += (dt, sync, cu, t) => Raise(c, () => OnOutputTypeDisabled?.Invoke(dt, sync, cu, To<EBLOutputType>((int)t)));
            c.OnOutputTypeEnabled += (dt, cu, t) => Raise(c, () => OnOutputTypeEnabled?.Invoke(dt, cu, To<EBLOutputType>((int)t)));
            c.OnGlobalOutputTypeDisabled += (dt, sync, t) => Raise(c, () => OnGlobalOutputTypeDisabled?.Invoke(dt, sync, To<EBLOutputType>((int)t)));
            c.OnGlobalOutputTypeEnabled += (dt, t) => Raise(c, () => OnGlobalOutputTypeEnabled?.Invoke(dt, To<EBLOutputType>((int)t)));
            c.OnGlobalOutputTypeDisabledV2 += (dt, sync, t, all) => Raise(c, () => OnGlobalOutputTypeDisabledV2?.Invoke(dt, sync, To<EBLOutputType>((int)t), all));
            c.OnGlobalOutputTypeEnabledV2 += (dt, t, all) => Raise(c, () => OnGlobalOutputTypeEnabledV2?.Invoke(dt, To<EBLOutputType>((int)t), all));
            c.OnNMASTLoopDisconnected += (dt, sync, cu, l) => Raise(c, () => OnNMASTLoopDisconnected?.Invoke(dt, sync, cu, l));
            c.OnNMASTLoopReconnected += (dt, cu, l) => Raise(c, () => OnNMASTLoopReconnected?.Invoke(dt, cu, l));
            c.OnSubLoopDisconnected += (dt, sync, cu, l, s) => Raise(c, () => OnSubLoopDisconnected?.Invoke(dt, sync, cu, l, s));
            c.OnSubLoopReconnected += (dt, cu, l, s) => Raise(c, () => OnSubLoopReconnected?.Invoke(dt, cu, l, s));
            c.OnEBL512BS4LoopDisconnected += (dt, sync, cu, b, l) => Raise(c, () => OnEBL512BS4LoopDisconnected?.Invoke(dt, sync, cu, b, l));
            c.OnEBL512BS4LoopReconnected += (dt, cu, b, l) => Raise(c, () => OnEBL512BS4LoopReconnected?.Invoke(dt, cu, b, l));

            // Faults
            c.OnControlUnitFault += (dt, sync, fs, cu, t) => Raise(c, () => OnControlUnitFault?.Invoke(dt, sync, To(fs), cu, To<EBLControlUnitFaultType>(t)));
            c.OnControlUnitExternalPWSFault += (dt, sync, fs, cu, o) => Raise(c, () => OnControlUnitExternalPWSFault?.Invoke(dt, sync, To(fs), cu, o));
            c.OnControlUnitInputFault += (dt, sync, fs, cu, i) => Raise(c, () => OnControlUnitInputFault?.Invoke(dt, sync, To(fs), cu, i));
            c.OnControlUnitOutputFault += (dt, sync, fs, cu, o, t) => Raise(c, () => OnControlUnitOutputFault?.Invoke(dt, sync, To(fs), cu, o, To<EBLOutputType>((int)t)));
            c.OnRestartFault += (dt, sync, fs, cu, cause, address) => Raise(c, () => OnRestartFault?.Invoke(dt, sync, To(fs), cu, To<EBLRestartCause>((int)cause), address));
            c.OnSystemCommunicationFault += (dt, sync, fs, from, to, net) => Raise(c, () => OnSystemCommunicationFault?.Invoke(dt, sync, To(fs), from, to, net));
            c.OnNetworkCommunicationFault += (dt, sync, fs, ch, from, to, unit) => Raise(c, () => OnNetworkCommunicationFault?.Invoke(dt, sync, To(fs), ch, from, to, unit));
            c.OnDisplayUnitFault += (dt, sync, fs, cu, du, t) => Raise(c, () => OnDisplayUnitFault?.Invoke(dt, sync, To(fs), cu, du, To<EBLDUFaultType>(t)));
            c.OnDisplayUnitFaultV2 += (dt, sync, fs, cu, du, ch, t) => Raise(c, () => OnDisplayUnitFaultV2?.Invoke(dt, sync, To(fs), cu, du, ch, To<EBLDUFaultType>(t)));
            c.OnDisplayUnit1587Fault += (dt, sync, fs, cu, b, du, t) => Raise(c, () => OnDisplayUnit1587Fault?.Invoke(dt, sync, To(fs), cu, b, du, To<EBL1587DUFaultType>(t)));
            c.OnFireBrigadePanel1582Fault += (dt, sync, fs, cu, b, fbp) => Raise(c, () => OnFireBrigadePanel1582Fault?.Invoke(dt, sync, To(fs), cu, b, fbp));
            c.OnExpansionBoardFault += (dt, sync, fs, cu, b, bits, t) => Raise(c, () => OnExpansionBoardFault?.Invoke(dt, sync, To(fs), cu, b, (EBLOutputTypeFlags)(int)bits, To<EBLNMASTExpansionBoardFaultType>(t)));
            c.OnExpansionBoardInputFault += (dt, sync, fs, cu, b, i, zone, address, t) => Raise(c, () => OnExpansionBoardInputFault?.Invoke(dt, sync, To(fs), cu, b, i, zone, address, To<EBLExpansionBoardInputFaultType>(t)));
            c.OnExpansionBoardOutputFault += (dt, sync, fs, cu, b, o, flags) => Raise(c, () => OnExpansionBoardOutputFault?.Invoke(dt, sync, To(fs), cu, b, o, (EBLOutputTypeFlags)(int)flags));
            c.OnEBL512ExpansionBoardFault += (dt, sync, fs, cu, b, t) => Raise(c, () => OnEBL512ExpansionBoardFault?.Invoke(dt, sync, To(fs), cu, b, To<EBL512ExpansionBoardFaultType>(t)));
            c.OnEBL512FanControlFault += (dt, sync, fs, cu, fan) => Raise(c, () => OnEBL512FanControlFault?.Invoke(dt, sync, To(fs), cu, fan));
            c.OnEBL512ExternalFault += (dt, sync, fs, cu, n) => Raise(c, () => OnEBL512ExternalFault?.Invoke(dt, sync, To(fs), cu, n));
            c.OnEBL512NMASTLoopFault += (dt, sync, fs, cu, l, from, to, zone, address, t) => Raise(c, () => OnEBL512NMASTLoopFault?.Invoke(dt, sync, To(fs), cu, l, from, to, zone, address, To<EBL512LoopFaultType>(t)));
            c.OnEBL512BS4LoopFault += (dt, sync, fs, cu, b, l, zone, address, t) => Raise(c, () => OnEBL512BS4LoopFault?.Invoke(dt, sync, To(fs), cu, l, b, zone, address, To<EBL512LoopFaultType>(t)));
            c.OnEBL512ExpansionBoardZoneLineInputFault += (dt, sync, fs, cu, b, i, zone, address, t) => Raise(c, () => OnEBL512ExpansionBoardZoneLineInputFault?.Invoke(dt, sync, To(fs), cu, b, i, zone, address, To<EBL512LoopFaultType>(t)));
            c.OnEBL512LoopUnitZoneLineInputFault += (dt, sync, fs, tn, zone, address, t) => Raise(c, () => OnEBL512LoopUnitZoneLineInputFault?.Invoke(dt, sync, To(fs), tn.ControlUnit, tn.Loop, tn.Address, zone, address, To<EBL512LoopFaultType>(t)));
            c.OnExternalFault += (dt, sync, fs, cu, n) => Raise(c, () => OnExternalFault?.Invoke(dt, sync, To(fs), cu, n));
            c.OnExternalProgrammableUnicodeFault += (dt, sync, fs, n, text) => Raise(c, () => OnExternalProgrammableUnicodeFault?.Invoke(dt, sync, To(fs), n, text));
            c.OnFanControlFault += (dt, sync, fs, tn, fan) => Raise(c, () => OnFanControlFault?.Invoke(dt, sync, To(fs), tn, fan));
            c.OnInterlockingFault += (dt, sync, fs, a, p, ia) => Raise(c, () => OnInterlockingFault?.Invoke(dt, sync, To(fs), a, p, ia));
            c.OnIOMatrixBoardFault += (dt, sync, fs, cu, l, b, t) => Raise(c, () => OnIOMatrixBoardFault?.Invoke(dt, sync, To(fs), cu, l, b, To<EBLIOMatrixBoardFaultType>(t)));
            c.OnKeyCabinetFault += (dt, sync, fs, cu, k) => Raise(c, () => OnKeyCabinetFault?.Invoke(dt, sync, To(fs), cu, k));
            c.OnLoopUnitFault += (dt, sync, fs, tn, zone, address, flags, t) => Raise(c, () => OnLoopUnitFault?.Invoke(dt, sync, To(fs), tn.ControlUnit, tn.Loop, tn.Address, zone, address, (EBLOutputTypeFlags)(int)flags, To<EBLLoopUnitFaultType>(t)));
            c.OnLoopUnitInputFault += (dt, sync, fs, tn, i) => Raise(c, () => OnLoopUnitInputFault?.Invoke(dt, sync, To(fs), tn.ControlUnit, tn.Loop, tn.Address, i));
            c.OnLoopUnitOutputFault += (dt, sync, fs, tn, o, t) => Raise(c, () => OnLoopUnitOutputFault?.Invoke(dt, sync, To(fs), tn.ControlUnit, tn.Loop, tn.Address, o, To<EBLOutputType>((int)t)));
            c.OnLoopUnitOutputFaultV2 += (dt, sync, fs, tn, o, t, f) => Raise(c, () => OnLoopUnitOutputFaultV2?.Invoke(dt, sync, To(fs), tn.ControlUnit, tn.Loop, tn.Address, o, To<EBLOutputType>((int)t), To<EBLOutputFaultType>(f)));
            c.OnNMASTLoopFault += (dt, sync, fs, cu, l, from, to, t) => Raise(c, () => OnNMASTLoopFault?.Invoke(dt, sync, To(fs), cu, l, from, to, To<EBLLoopFaultType>(t)));
            c.OnNMASTLoopFaultV2 += (dt, sync, fs, cu, l, from, to, s, t) => Raise(c, () => OnNMASTLoopFaultV2?.Invoke(dt, sync, To(fs), cu, l, from, to, s, To<EBLLoopFaultType>(t)));
            c.OnTwoAlarmPointsLoopUnitFault += (dt, sync, fs, tn, z1, a1, z2, a2, t) => Raise(c, () => OnTwoAlarmPointsLoopUnitFault?.Invoke(dt, sync, To(fs), tn.ControlUnit, tn.Loop, tn.Address, z1, a1, z2, a2, To<EBLTwoAlarmPointsLoopUnitFaultType>(t)));

            // Sensor values: a reply for a loop unit on an expansion board carries the board.
            c.OnSensorData += d => Raise(c, () =>
            {
                TechnicalNumber tn = d.TechNo;
                if (tn.Type == TechnicalNumber.eType.Standard)
                    OnSensorValueOnExpansionBoard?.Invoke(d.TimedOut, tn.ToString(), tn.ControlUnit, ExpansionBoardType.BS4, tn.Board, tn.Loop, tn.Address,
                        d.MomentaryValueSmokeInPercentPerMeter, d.WeeklyAverageSmokeInPercentPerMeter, d.PerformanceFactorSmokePercentPerMeter,
                        d.MinValueSmokePercentPerMeter, d.MaxValueSmokePercentPerMeter, d.CurrentAlgorithmSmoke,
                        d.MomentaryValueHeatCelcius, d.MinValueHeatCelcius, d.MaxValueHeatCelcius, d.CurrentAlgorithmHeat);
                else
                    OnSensorValueOnControlUnit?.Invoke(d.TimedOut, tn.ToString(), tn.ControlUnit, tn.Loop, tn.Address,
                        d.MomentaryValueSmokeInPercentPerMeter, d.WeeklyAverageSmokeInPercentPerMeter, d.PerformanceFactorSmokePercentPerMeter,
                        d.MinValueSmokePercentPerMeter, d.MaxValueSmokePercentPerMeter, d.CurrentAlgorithmSmoke,
                        d.MomentaryValueHeatCelcius, d.MinValueHeatCelcius, d.MaxValueHeatCelcius, d.CurrentAlgorithmHeat,
                        d.MomentaryValueCOInPPM, d.WeeklyAverageCOInPPM, d.NumberOfMonthsLeftCO);
            });
        }

        /// <summary>The panel's reason for a disablement in the handler's terms.</summary>
        private static EBLDisableReason ToReason(eDisableReason eReason)
        {
            switch (eReason)
            {
                case eDisableReason.None:
                    return EBLDisableReason.All;
                case eDisableReason.TimeChannel:
                    return EBLDisableReason.TimeChannel;
                case eDisableReason.DoorOpened:
                case eDisableReason.DoorClosed:
                    return EBLDisableReason.BlockedDoorSwitch;
                case eDisableReason.KeyPressed:
                case eDisableReason.KeyPressedGlobalBlock:
                    return EBLDisableReason.ControlCommandKey;
                default:
                    return EBLDisableReason.ManuallyDisabled;
            }
        }

        #endregion
    }
}
