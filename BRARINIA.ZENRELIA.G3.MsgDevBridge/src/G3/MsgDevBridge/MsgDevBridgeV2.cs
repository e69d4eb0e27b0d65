/*
 * Translates between panel messages and deviation objects in both directions. CreateDeviation
 * turns an incoming IMessage into a fault, disablement, alarm, service signal, technical warning,
 * test mode, interlocking or door deviation. CreateAcknowledgeMessage turns a deviation back into
 * an outgoing acknowledge, reset, re-enable or deactivate request. Both are chains of small
 * builders that each return null for input they do not recognise, so the first non-null result
 * wins and the order of checks decides what a message or deviation becomes. The injected
 * MessageFactory classifies several incoming message kinds and builds two acknowledge messages,
 * and EBLSystemName is copied onto each deviation CreateDeviation returns.
 */
using System;
using System.ComponentModel;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;
using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.G3.Deviation;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA.G3.MsgDevBridge
{
    /// <summary>
    /// For EBL 512 only! Based on @1005
    /// </summary>
    public partial class MsgDevBridgeV2 : Component, IMsgDevBridge
    {
        /// <summary>
        /// Default converter kept by the designer constructor; the two-argument constructor
        /// overwrites it with whatever the caller passes, null included.
        /// </summary>
        private StringConverter _EBLStringConverter=new EBL512G3StringConverter("Unicode");

        /// <summary>
        /// Plain read/write access to the converter field; the setter does no validation, so null
        /// is accepted and replaces the default.
        /// </summary>
        public StringConverter EBLStringConverter
        {
            get { return _EBLStringConverter; }
            set { _EBLStringConverter = value; }
        }

        /// <summary>
        /// Must be assigned before CreateDisablement, CreateServiceSignal or the
        /// expansion-board-input and loop-unit-output acknowledge branches run, because those call
        /// into it unconditionally and neither constructor assigns it, so it starts as null.
        /// </summary>
        public IMessageFactory MessageFactory { get; set; }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Component initialization constructor
        /// </summary>
        /// <param name="container"></param>
        public MsgDevBridgeV2(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            // Registers with the designer container before initialising; this constructor leaves
            // EBLSystemName null and keeps the default string converter.
            InitializeComponent();
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Stamped onto every deviation CreateDeviation returns; only the two-argument constructor
        /// sets it, so with the designer constructor the stamped value is null.
        /// </summary>
        public string EBLSystemName { get; private set; }

        /// <summary>
        /// Unlike the designer constructor, this one adds the component to no container; it records
        /// the system name and replaces the default converter with the one supplied.
        /// </summary>
        public MsgDevBridgeV2(string system, StringConverter stringconverter):base()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            InitializeComponent();

            this.EBLSystemName = system;
            this.EBLStringConverter = stringconverter;
        }

        public virtual IFaultMessage CreateLoopUnitFaultAcknowledgeMessage(LoopUnitFault F)
        {
            // Only when exactly one zone address is present is it sent, with zone narrowed to
            // ushort and address to byte. With none, or with two or more, zone 0 and address 0 are
            // sent instead. For example, a fault holding addresses in zones 3 and 4 is
            // acknowledged as zone 0, address 0.
            if (F.ZoneAddresses.Length == 1)
                return new LoopUnitFaultMessage(F.TechNo, (ushort)F.ZoneAddresses[0].Zone, (byte)F.ZoneAddresses[0].Address, F.DeviceTypeFlags, F.FaultType, ControlMessageType.OperatorAck);

            return new LoopUnitFaultMessage(F.TechNo, 0, 0, F.DeviceTypeFlags, F.FaultType, ControlMessageType.OperatorAck);
        }

        public virtual IFaultMessage CreateDUFaultAcknowledgeMessage(DUFault F)
        {
            // Maps the concrete display-unit fault class to its eDUFaultType, the inverse of
            // CreateDUFault. The comm and SSD classes are tested before the plain AAU, FBP and EPU
            // classes, so that if they derive from those they still keep their own fault type. A
            // DUFault of any other class yields null, which CreateAcknowledgeFaultMessage hands
            // straight back to its caller.
            if (F is AAUCommFault)
                return new BRARINIA.ZENRELIA.G3.Messages.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.AAUComm, ControlMessageType.OperatorAck);

            else
                if (F is AAUSSDFault)
                    return new BRARINIA.ZENRELIA.G3.Messages.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.AAUSSD, ControlMessageType.OperatorAck);

                else
                    if (F is AAUFault)
                        return new BRARINIA.ZENRELIA.G3.Messages.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.AAU, ControlMessageType.OperatorAck);

                    else
                        if (F is FBPCommFault)
                            return new BRARINIA.ZENRELIA.G3.Messages.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.FBPComm, ControlMessageType.OperatorAck);

                        else
                            if (F is FBPSSDFault)
                                return new BRARINIA.ZENRELIA.G3.Messages.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.FBPSSD, ControlMessageType.OperatorAck);

                            else
                                if (F is FBPFault)
                                    return new BRARINIA.ZENRELIA.G3.Messages.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.FBP, ControlMessageType.OperatorAck);

                                else
                                    if (F is EPUCommFault)
                                        return new BRARINIA.ZENRELIA.G3.Messages.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.EPUComm, ControlMessageType.OperatorAck);

                                    else
                                        if (F is EPUSSDFault)
                                            return new BRARINIA.ZENRELIA.G3.Messages.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.EPUSSD, ControlMessageType.OperatorAck);

                                        else
                                            if (F is EPUFault)
                                                return new BRARINIA.ZENRELIA.G3.Messages.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.EPU, ControlMessageType.OperatorAck);


            return null;
        }

        public IFaultMessage CreateNMASTLoopFaultAcknowledgeMessage(NMASTLoopFault F)
        {
            // Copies the identifying fields straight from the fault. Each acknowledge message
            // built here directly with new is flagged ControlMessageType.OperatorAck; the two
            // MessageFactory paths in CreateAcknowledgeFaultMessage pass no such flag.
            return new NMASTLoopFaultMessage(F.FaultType, F.ControlUnit, F.Loop, F.FromSCI, F.ToSCI, ControlMessageType.OperatorAck);
        }

        public IFaultMessage CreateIOMatrixBoardFaultAcknowledgeMessage(IOMatrixBoardFault F)
        {
            return new IOMatrixBoardFaultMessage(F.ControlUnit, F.FaultType, F.Loop, F.ExpansionBoard, ControlMessageType.OperatorAck);
        }

        public IFaultMessage CreateNMASTExpansionBoardFaultAcknowledgeMessage(NMASTExpansionBoardFault F)
        {
            return new NMASTExpansionBoardFaultMessage(F.ControlUnit, F.FaultType, F.DeviceTypeFlags, F.ExpansionBoard, ControlMessageType.OperatorAck);
        }

        /// <summary>
        /// Called from the last branch of CreateAcknowledgeFaultMessage; only the control unit and
        /// PWSOut identify the fault in the message.
        /// </summary>
        public IFaultMessage CreateControlUnitExternalPWSFaultAcknowledgeMessage(ControlUnitExternalPWSFault F)
        {
            return new ControlUnitExternalPWSFaultMessage(F.ControlUnit, F.PWSOut, ControlMessageType.OperatorAck);
        }


        /// <summary>
        /// Tries five builders in a fixed order and returns the first non-null message: fault
        /// acknowledgement, alarm reset, re-enable, weekly-average reset, then test-mode
        /// deactivation. Each builder returns null for deviation types it does not handle, so a
        /// deviation that matches none of them yields null. Because fault acknowledgement runs
        /// first, a deviation matching both a fault branch and a later builder is acknowledged
        /// rather than reset or re-enabled.
        /// </summary>
        public IMessage CreateAcknowledgeMessage(IDeviation theDeviation)
        {
            IMessage M = CreateAcknowledgeFaultMessage(theDeviation);

            if (M != null)
                return M;

            // An Alarm that is not resetable comes back null here, and the remaining builders are
            // still tried for it.
            M = CreateAlarmResetMessage(theDeviation);

            if (M != null)
                return M;

            M = CreateReenableMessage(theDeviation);

            if (M != null)
                return M;

            M = CreateResetSensorWeeklyAverage(theDeviation);

            if (M != null)
                return M;

            M = CreateDeactivateTestMode(theDeviation);

            if (M != null)
                return M;

            return null;
        }

        private IMessage CreateDeactivateTestMode(IDeviation theDeviation)
        {
            // The request carries only the zone, narrowed to ushort.
            if (theDeviation is TestMode)
                return new DeActivateTestModeRequest((ushort)(theDeviation as TestMode).Zone);

            return null;
        }

        private IMessage CreateResetSensorWeeklyAverage(IDeviation theDeviation)
        {
            if (theDeviation is ServiceSignal)
            {
                ServiceSignal SS = (theDeviation as ServiceSignal);
                // The technical number and the ZoneAddress are passed from the signal unchanged,
                // so the request names both the unit and the point.
                return new ResetSensorWeekAverageWithZoneAddressRequest(SS.TechNo, SS.ZoneAddress);
            }

            return null;
        }

        private IMessage CreateAlarmResetMessage(IDeviation theDeviation)
        {
            if (theDeviation is Alarm)
            {
                Alarm A = (theDeviation as Alarm);

                // Non-resetable alarms produce no message. For resetable ones, zone is narrowed to
                // ushort and address to byte.
                if (A.IsResetable)
                    return new ResetAlarmPointRequest((ushort)A.Zone, (byte)A.Address);
            }

            return null;
        }

        /// <summary>
        /// Maps each disablement kind to its unblock, reconnect, re-enable or enable request,
        /// testing types in the order shown and returning at the first match. Alarm points go
        /// through the virtual CreateEnableAlarmPointMessage, so a derived bridge can replace just
        /// that message. Control units, cards, boards, inputs, outputs and points are narrowed to
        /// byte; zones and areas are narrowed to ushort.
        /// </summary>
        protected virtual IMessage CreateReenableMessage(IDeviation theDeviation)
        {
            if (theDeviation is AlarmPointDisablement)
            {
                AlarmPointDisablement AD = (theDeviation as AlarmPointDisablement);
                return CreateEnableAlarmPointMessage(AD);
            }

            if (theDeviation is AlarmZoneDisablement)
            {
                AlarmZoneDisablement ZD = (theDeviation as AlarmZoneDisablement);
                return new UnBlockAlarmZoneRequest((ushort)ZD.Zone);
            }

            if (theDeviation is NMASTLoopDisablement)
            {
                NMASTLoopDisablement LD = (theDeviation as NMASTLoopDisablement);
                return new UnBlockLoopRequest((byte)LD.ControlUnit, (byte)LD.Loop);
            }

            if (theDeviation is OutputDisablement)
            {
                OutputDisablement OD = (theDeviation as OutputDisablement);
                // Output disablements are addressed by control unit, card, address and output,
                // each narrowed to byte.
                return new UnBlockOutputRequest((byte)OD.ControlUnit, (byte)OD.Card, (byte)OD.Address, (byte)OD.Output);
            }

            if (theDeviation is ZoneLineInputDisablement)
            {
                ZoneLineInputDisablement ZD = (theDeviation as ZoneLineInputDisablement);
                return new UnBlockExpansionBoardZoneLineInputRequest((byte)ZD.ControlUnit, (byte)ZD.Board, (byte)ZD.Input);
            }

            if (theDeviation is LoopUnitInputDisablement)
            {
                LoopUnitInputDisablement LD = (theDeviation as LoopUnitInputDisablement);
                // Loop-unit inputs are addressed by the technical number, passed unchanged, plus
                // the input narrowed to byte, and use a reconnect request rather than an unblock.
                return new ReconnectLoopUnitInputRequest(LD.TechNo, (byte)LD.Input);
            }

            if (theDeviation is InterlockingDisablement)
            {
                InterlockingDisablement ID = (theDeviation as InterlockingDisablement);

                return new UnBlockInterlockingOutputRequest((ushort)ID.Area, (byte)ID.Point);
            }

            if (theDeviation is OutputTypeDisablement)
            {
                OutputTypeDisablement OD = (theDeviation as OutputTypeDisablement);

                // A global output-type disablement sends 255 in the control-unit position, the
                // same value the GlobalOutputTypeDisablement branch below uses. Otherwise the
                // disablement's own control unit is sent.
                if (OD.IsGlobal == true)
                    return new ReenableDeviceTypeRequest(255, (byte)OD.Type);
                else
                    return new ReenableDeviceTypeRequest((byte)OD.ControlUnit, (byte)OD.Type);

            }

            // The request takes no parameters, so nothing from the disablement is read.
            if (theDeviation is AlertAnnunciationDisablement)
                return new EnableAlertAnnunciationRequest();

            if (theDeviation is GlobalOutputTypeDisablement)
            {
                GlobalOutputTypeDisablement OD = (theDeviation as GlobalOutputTypeDisablement);

                return new ReenableDeviceTypeRequest(255, (byte)OD.Type);
            }

            // Null lets CreateAcknowledgeMessage move on to the weekly-average and test-mode
            // builders.
            return null;
        }

        /// <summary>
        /// Virtual hook used by CreateReenableMessage for alarm points. The base version sends only
        /// the zone (ushort) and the address (byte), and ignores the technical number, reason and
        /// timed re-enable values that CreateAlarmPointDisablement stores in the disablement.
        /// </summary>
        protected virtual IMessage CreateEnableAlarmPointMessage(AlarmPointDisablement AF)
        {
            return new UnBlockAlarmPointRequest((ushort)AF.Zone, (byte)AF.Address);
        }

        public virtual IMessage CreateAcknowledgeFaultMessage(IDeviation theDeviation)
        {
            // Type tests run top to bottom and the first match wins. TwoAlarmPointsLoopUnitFault
            // is checked before LoopUnitFault, and if any listed type derives from one tested
            // earlier, the earlier branch handles it. A deviation matching no branch, non-fault
            // deviations included, returns null.
            if (theDeviation is TwoAlarmPointsLoopUnitFault)
            {
                TwoAlarmPointsLoopUnitFault TwoLUF = (theDeviation as TwoAlarmPointsLoopUnitFault);

                // Two addresses fill both slots. One address fills the first slot and zeroes the
                // second. None, or more than two, send all four values as zero. Example: addresses
                // (12, 3) and (12, 4) go out as zone 12, address 3, zone 12, address 4.
                if (TwoLUF.ZoneAddresses.Length == 2)
                    return new TwoAlarmPointsLoopUnitFaultMessage(TwoLUF.TechNo, TwoLUF.FaultType,
                                                                          (ushort)TwoLUF.ZoneAddresses[0].Zone, (byte)TwoLUF.ZoneAddresses[0].Address, (ushort)TwoLUF.ZoneAddresses[1].Zone, (byte)TwoLUF.ZoneAddresses[1].Address, 
                                                                          ControlMessageType.OperatorAck);

                if (TwoLUF.ZoneAddresses.Length == 1)
                    return new TwoAlarmPointsLoopUnitFaultMessage(TwoLUF.TechNo, TwoLUF.FaultType,
                                                                          (ushort)TwoLUF.ZoneAddresses[0].Zone, (byte)TwoLUF.ZoneAddresses[0].Address, 0, 0, 
                                                                          ControlMessageType.OperatorAck);

                return new TwoAlarmPointsLoopUnitFaultMessage(TwoLUF.TechNo, TwoLUF.FaultType,
                                                                          (ushort)0, (byte)0, (ushort)0, (byte)0,
                                                                          ControlMessageType.OperatorAck);
            }
            else
                if (theDeviation is RestartFault)
                {
                    RestartFault RF = (theDeviation as RestartFault);

                    // Cause and Address are copied from the fault as they are, with no narrowing.
                    return new RestartFaultMessage(RF.ControlUnit, RF.Cause, RF.Address, ControlMessageType.OperatorAck);
                }
                else
                    if (theDeviation is IOMatrixBoardFault)
                        return CreateIOMatrixBoardFaultAcknowledgeMessage(theDeviation as IOMatrixBoardFault);
                    else
                        if (theDeviation is NMASTExpansionBoardFault)
                            return CreateNMASTExpansionBoardFaultAcknowledgeMessage(theDeviation as NMASTExpansionBoardFault);
                        else
                            if (theDeviation is LoopUnitFault)
                                return CreateLoopUnitFaultAcknowledgeMessage(theDeviation as LoopUnitFault);
                            else
                                if (theDeviation is DUFault)
                                    return CreateDUFaultAcknowledgeMessage(theDeviation as DUFault);
                                else
                                    if (theDeviation is NMASTLoopFault)
                                        return CreateNMASTLoopFaultAcknowledgeMessage(theDeviation as NMASTLoopFault);
                                    else
                                        if (theDeviation is ControlUnitFault)
                                        {
                                            ControlUnitFault CUF = theDeviation as ControlUnitFault;
                                            // FaultType is narrowed to byte for the message, the
                                            // same narrowing CreateControlUnitFault applies when
                                            // building this fault from an incoming message.
                                            return new ControlUnitFaultMessage(CUF.ControlUnit, (byte)CUF.FaultType, ControlMessageType.OperatorAck);
                                        }
                                        else
                                            if (theDeviation is SystemCommunicationFault)
                                            {
                                                SystemCommunicationFault SCF = theDeviation as SystemCommunicationFault;
                                                return new SystemCommunicationFaultMessage(SCF.ControlUnit1, SCF.ControlUnit2, SCF.Channel, ControlMessageType.OperatorAck);
                                            }
                                            else
                                                if (theDeviation is InterlockingCombinationFault)
                                                {
                                                    InterlockingCombinationFault ILCF = theDeviation as InterlockingCombinationFault;

                                                    return new InterlockingCombinationFaultMessage(ILCF.Area, ILCF.Point, ControlMessageType.OperatorAck);
                                                }
                                                else
                                                    if (theDeviation is ExpansionBoardInputFault)
                                                    {
                                                        ExpansionBoardInputFault EIF = theDeviation as ExpansionBoardInputFault;

                                                        // Delegates to MessageFactory, which must be set.
                                                        // Only exactly one zone address is forwarded;
                                                        // otherwise zone 0 and address 0 are sent, the same
                                                        // rule CreateLoopUnitFaultAcknowledgeMessage
                                                        // applies.
                                                        if (EIF.ZoneAddresses.Length == 1)
                                                            return MessageFactory.CreateAcknowledgeExpansionBoardInputFaultMessage(EIF.ControlUnit, EIF.ExpansionBoard, EIF.Input, (ushort)EIF.ZoneAddresses[0].Zone, (byte)EIF.ZoneAddresses[0].Address, EIF.FaultType);

                                                        return MessageFactory.CreateAcknowledgeExpansionBoardInputFaultMessage(EIF.ControlUnit, EIF.ExpansionBoard, EIF.Input, 0, 0, EIF.FaultType);
                                                    }
                                                    else
                                                        if (theDeviation is ExpansionBoardOutputFault)
                                                        {
                                                            ExpansionBoardOutputFault EOF = theDeviation as ExpansionBoardOutputFault;

                                                            return new ExpansionBoardOutputFaultMessage(EOF.ControlUnit, EOF.Board, EOF.Output, EOF.DeviceTypeBits, ControlMessageType.OperatorAck);
                                                        }
                                                        else
                                                            if (theDeviation is EBL512UserProgrammableFault)
                                                            {
                                                                EBL512UserProgrammableFault UPF = theDeviation as EBL512UserProgrammableFault;

                                                                // The EBL512 user-programmable fault becomes an
                                                                // ExternalFaultMessage, whereas the G3
                                                                // UserProgrammableFault below becomes an
                                                                // ExternalUnicodeFaultMessage; both pass 0 as the
                                                                // third argument.
                                                                return new ExternalFaultMessage(UPF.ControlUnit, UPF.FaultNumber, 0, ControlMessageType.OperatorAck);
                                                            }
                                                            else
                                                                if (theDeviation is G3.Deviation.UserProgrammableFault)
                                                                {
                                                                    var UPF = theDeviation as BRARINIA.ZENRELIA.G3.Deviation.UserProgrammableFault;
                                                                    return new ExternalUnicodeFaultMessage(UPF.ControlUnit, UPF.FaultNumber, 0, ControlMessageType.OperatorAck);
                                                                }
                                                                else
                                                                    if (theDeviation is ExternalProgrammableUnicodeTextFault)
                                                                    {
                                                                        ExternalProgrammableUnicodeTextFault UPF = theDeviation as ExternalProgrammableUnicodeTextFault;
                                                                        // Only the fault number identifies this fault; no
                                                                        // control unit is sent.
                                                                        return new ExternalProgrammableUnicodeTextFaultMessage(UPF.FaultNumber, ControlMessageType.OperatorAck);
                                                                    }
                                                                    else
                                                                        if (theDeviation is MonitoredOutputFault)
                                                                        {
                                                                            MonitoredOutputFault MOF = theDeviation as MonitoredOutputFault;

                                                                            return new MonitoredOutputFaultMessage(MOF.ControlUnit, MOF.Card, MOF.Address, MOF.Output, MOF.DeviceType, ControlMessageType.OperatorAck);
                                                                        }
                                                                        else
                                                                            if (theDeviation is MonitoredInputFault)
                                                                            {
                                                                                MonitoredInputFault MIF = theDeviation as MonitoredInputFault;

                                                                                return new MonitoredInputFaultMessage(MIF.ControlUnit, MIF.Input, ControlMessageType.OperatorAck);
                                                                            }
                                                                            else
                                                                                if (theDeviation is MonitoredOutputLoopUnitFault)
                                                                                {
                                                                                    MonitoredOutputLoopUnitFault MF = theDeviation as MonitoredOutputLoopUnitFault;

                                                                                    // Output is widened to int, and DeviceType is cast
                                                                                    // through int into eOutputType. That cast keeps the
                                                                                    // numeric value even when eOutputType defines no
                                                                                    // member for it.
                                                                                    return MessageFactory.CreateAcknowledgeLoopUnitOutputFaultMessage(MF.TechNo, (int)MF.Output, (eOutputType)(int)MF.DeviceType, MF.FaultType);
                                                                                }
                                                                                else
                                                                                    if (theDeviation is FanControlFault)
                                                                                    {
                                                                                        FanControlFault FCF = theDeviation as FanControlFault;

                                                                                        return new FanControlFaultMessage(FCF.TechNo, FCF.FanControl, ControlMessageType.OperatorAck);
                                                                                    }
                                                                                    else
                                                                                        if (theDeviation is KeyCabinetFault)
                                                                                        {
                                                                                            KeyCabinetFault KCF = theDeviation as KeyCabinetFault;

                                                                                            return new KeyCabinetFaultMessage(KCF.ControlUnit, KCF.KeyCabinet, ControlMessageType.OperatorAck);
                                                                                        }
                                                                                        else
                                                                                            if (theDeviation is ControlUnitExternalPWSFault)
                                                                                            {
                                                                                                var F = theDeviation as ControlUnitExternalPWSFault;
                                                                                                // Delegates to the public builder, so this fault's
                                                                                                // acknowledge mapping lives in one method.
                                                                                                return CreateControlUnitExternalPWSFaultAcknowledgeMessage(F);
                                                                                            }

            // Reached by any deviation not matched above; CreateAcknowledgeMessage then tries the
            // reset, re-enable and later builders.
            return null;
        }



        #region Create Fault 

        /// <summary>
        /// The plain and with-text overloads build LoopUnitFault from exactly the same fields,
        /// taking the time stamp as separate year-to-second parts.
        /// </summary>
        protected IFault CreateLoopUnitFault(LoopUnitFaultMessage M)
        {
            return new LoopUnitFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.FaultType, M.TechNo, M.Zone, M.Address, M.DeviceTypeFlags);
        }

        protected IFault CreateLoopUnitFault(LoopUnitWithTextFaultMessage M)
        {
            return new LoopUnitFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.FaultType, M.TechNo, M.Zone, M.Address, M.DeviceTypeFlags);
        }

        protected IFault CreateControlUnitFault(ControlUnitFaultMessage M)
        {
            return new ControlUnitFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, (byte)M.FaultType);
        }

        protected IFault CreateNMASTLoopFault(NMASTLoopFaultMessage M)
        {
            return new NMASTLoopFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.Loop, M.FromSCI, M.ToSCI, M.FaultType);
        }

        protected IFault CreateDUFault(DUFaultMessage M)
        {
            // Switches on the message's eDUFaultType to pick the concrete fault class, the inverse
            // of CreateDUFaultAcknowledgeMessage. Every class gets the same ten arguments, and any
            // fault type value not listed returns null.
            switch (M.FaultType)
            {
                case eDUFaultType.AAUComm:
                    return new BRARINIA.ZENRELIA.G3.Deviation.AAUCommFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);

                case eDUFaultType.AAU:
                    return new BRARINIA.ZENRELIA.G3.Deviation.AAUFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);

                case eDUFaultType.AAUSSD:
                    return new BRARINIA.ZENRELIA.G3.Deviation.AAUSSDFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);

                case eDUFaultType.EPUComm:
                    return new BRARINIA.ZENRELIA.G3.Deviation.EPUCommFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);

                case eDUFaultType.EPU:
                    return new BRARINIA.ZENRELIA.G3.Deviation.EPUFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);

                case eDUFaultType.EPUSSD:
                    return new BRARINIA.ZENRELIA.G3.Deviation.EPUSSDFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);

                case eDUFaultType.FBPComm:
                    return new BRARINIA.ZENRELIA.G3.Deviation.FBPCommFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);

                case eDUFaultType.FBP:
                    return new BRARINIA.ZENRELIA.G3.Deviation.FBPFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);

                case eDUFaultType.FBPSSD:
                    return new BRARINIA.ZENRELIA.G3.Deviation.FBPSSDFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);
            }
            return null;
        }

        protected IFault CreateIOMatrixBoardFault(IOMatrixBoardFaultMessage M)
        {
            return new IOMatrixBoardFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, (byte)M.FaultType, M.Loop, M.ExpansionBoard);
        }

        private IFault CreateNMASTExpansionBoardFault(NMASTExpansionBoardFaultMessage M)
        {
            return new NMASTExpansionBoardFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.FaultType, M.DeviceTypeFlags, M.ExpansionBoard);
        }

        private IFault CreateControlUnitExternalPWSFault(ControlUnitExternalPWSFaultMessage M)
        {
            return new ControlUnitExternalPWSFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.PWSOut);
        }

        protected virtual IFault CreateNetworkCommunicationFault(IMessage M)
        {
            return null;
        }

        private IFault CreateTwoAlarmPointsLoopUnitFault(IMessage M)
        {
            // The hard cast throws InvalidCastException for any other message type, so callers
            // must pass a TwoAlarmPointsLoopUnitFaultMessage. Origin, state, time stamp and fault
            // type come from the typed message. The technical number and both zone/address pairs
            // come from the IMessage parameter getters, narrowed to ushort and byte.
            TwoAlarmPointsLoopUnitFaultMessage MSG = (TwoAlarmPointsLoopUnitFaultMessage)M;
            return new TwoAlarmPointsLoopUnitFault(MSG.OriginId, MSG.State, MSG.TimeStamp, MSG.FaultType, M.GetTechnicalNumberParameter(), (ushort)M.GetZoneParameter(), (byte)M.GetAddressParameter(), (ushort)M.GetZone2Parameter(), (byte)M.GetAddress2Parameter());
        }

        private IFault CreateTwoAlarmPointsLoopUnitFault(TwoAlarmPointsLoopUnitWithTextFaultMessage M)
        {
            // Same construction for the with-text message, except that every field is read from
            // the typed parameter.
            return new TwoAlarmPointsLoopUnitFault(M.OriginId, M.State, M.TimeStamp, M.FaultType, M.GetTechnicalNumberParameter(), (ushort)M.GetZoneParameter(), (byte)M.GetAddressParameter(), (ushort)M.GetZone2Parameter(), (byte)M.GetAddress2Parameter());
        }




        #endregion

        #region Create Disablement

        protected virtual IDeviation CreateDisablement(IMessage M)
        {
            // All eight alarm-point checks ask MessageFactory to classify the message. Each builds
            // an AlarmPointDisablement through the same virtual method, whether the message blocks
            // or unblocks, is a ByTC variant or is smoke-only. Those differences reach the
            // deviation only through the parameters CreateAlarmPointDisablement reads.
            if (MessageFactory.IsAlarmPointBlockedMessage(M))
            {
                return CreateAlarmPointDisablement(M);
            }

            if (MessageFactory.IsAlarmPointUnBlockedMessage(M))
            {
                return CreateAlarmPointDisablement(M);
            }

            if (MessageFactory.IsAlarmPointBlockedByTCMessage(M))
            {
                return CreateAlarmPointDisablement(M);
            }

            if (MessageFactory.IsAlarmPointUnBlockedByTCMessage(M))
            {
                return CreateAlarmPointDisablement(M);
            }

            if (MessageFactory.IsAlarmPointDisabledSmokeOnlyMessage(M))
            {
                return CreateAlarmPointDisablement(M);
            }

            if (MessageFactory.IsAlarmPointReEnabledSmokeOnlyMessage(M))
            {
                return CreateAlarmPointDisablement(M);
            }

            if (MessageFactory.IsAlarmPointDisabledByTCSmokeOnlyMessage(M))
            {
                return CreateAlarmPointDisablement(M);
            }

            if (MessageFactory.IsAlarmPointReEnabledByTCSmokeOnlyMessage(M))
            {
                return CreateAlarmPointDisablement(M);
            }

            // From here on, each blocked/unblocked (or disabled/re-enabled) pair builds the same
            // disablement class from the same fields, and messages are tested by concrete type
            // rather than through MessageFactory.
            if (M is AlarmZoneBlocked)
            {
                AlarmZoneBlocked ZonBlocked = (M as AlarmZoneBlocked);
                return new AlarmZoneDisablement(ZonBlocked.OriginId, ZonBlocked.TimeStamp, ZonBlocked.Zone, eDisableReason.NonSpecified, ZonBlocked.UseTimedReenable, ZonBlocked.ReenableHour, ZonBlocked.ReenableMinute);
            }

            if (M is AlarmZoneUnBlocked)
            {
                AlarmZoneUnBlocked ZonUnBlocked = (M as AlarmZoneUnBlocked);
                // The unblocked branch always passes timed re-enable off with hour and minute 0,
                // whereas the blocked branch copies those three values from the message.
                return new AlarmZoneDisablement(ZonUnBlocked.OriginId, ZonUnBlocked.TimeStamp, ZonUnBlocked.Zone, eDisableReason.NonSpecified, false, 0, 0);
            }

            if (M is LoopBlockedMessage)
            {
                LoopBlockedMessage BL = (M as LoopBlockedMessage);
                return new NMASTLoopDisablement(BL.OriginId, BL.TimeStamp, BL.ControlUnit, BL.Loop);
            }

            if (M is LoopUnBlockedMessage)
            {
                LoopUnBlockedMessage BL = (M as LoopUnBlockedMessage);
                return new NMASTLoopDisablement(BL.OriginId, BL.TimeStamp, BL.ControlUnit, BL.Loop);
            }

            if (M is OutputDisabledMessage)
            {
                OutputDisabledMessage ODM = (M as OutputDisabledMessage);
                return new OutputDisablement(ODM.OriginId, ODM.TimeStamp, ODM.ControlUnit, ODM.Card, ODM.Address, ODM.Output);
            }

            if (M is OutputReenabledMessage)
            {
                OutputReenabledMessage ODM = (M as OutputReenabledMessage);
                return new OutputDisablement(ODM.OriginId, ODM.TimeStamp, ODM.ControlUnit, ODM.Card, ODM.Address, ODM.Output);
            }

            if (M is LoopUnitInputDisconnectedMessage)
            {
                LoopUnitInputDisconnectedMessage LUI = (M as LoopUnitInputDisconnectedMessage);
                return new LoopUnitInputDisablement(LUI.OriginId, LUI.TimeStamp, LUI.TechNo, LUI.Input);
            }

            if (M is LoopUnitInputReconnectedMessage)
            {
                LoopUnitInputReconnectedMessage LUI = (M as LoopUnitInputReconnectedMessage);
                return new LoopUnitInputDisablement(LUI.OriginId, LUI.TimeStamp, LUI.TechNo, LUI.Input);
            }

            if (M is ExpansionBoardZoneLineInputBlockedMessage)
            {
                ExpansionBoardZoneLineInputBlockedMessage EB = (M as ExpansionBoardZoneLineInputBlockedMessage);
                return new ZoneLineInputDisablement(EB.OriginId, EB.TimeStamp, EB.ControlUnit, EB.Board, EB.Input);
            }

            if (M is ExpansionBoardZoneLineInputUnBlockedMessage)
            {
                ExpansionBoardZoneLineInputUnBlockedMessage EB = (M as ExpansionBoardZoneLineInputUnBlockedMessage);
                return new ZoneLineInputDisablement(EB.OriginId, EB.TimeStamp, EB.ControlUnit, EB.Board, EB.Input);
            }

            if (M is InterlockingOutputBlockedMessage)
            {
                InterlockingOutputBlockedMessage IB = (M as InterlockingOutputBlockedMessage);
                return new InterlockingDisablement(IB.OriginId, IB.TimeStamp, IB.Area, IB.Point);
            }

            if (M is InterlockingOutputUnBlockedMessage)
            {
                InterlockingOutputUnBlockedMessage IB = (M as InterlockingOutputUnBlockedMessage);
                return new InterlockingDisablement(IB.OriginId, IB.TimeStamp, IB.Area, IB.Point);
            }

            if (M is DeviceTypeDisabledMessage)
            {
                DeviceTypeDisabledMessage DU = (M as DeviceTypeDisabledMessage);
                return new OutputTypeDisablement(DU.OriginId, DU.TimeStamp, DU.DeviceType, DU.ControlUnit);
            }

            if (M is DeviceTypeReenabledMessage)
            {
                DeviceTypeReenabledMessage DU = (M as DeviceTypeReenabledMessage);
                return new OutputTypeDisablement(DU.OriginId, DU.TimeStamp, DU.DeviceType, DU.ControlUnit);
            }

            if (M is GlobalDeviceTypeDisabledMessage)
            {
                GlobalDeviceTypeDisabledMessage GD = (M as GlobalDeviceTypeDisabledMessage);
                // Global device-type messages also pass the all-succeeded flag and the disable
                // reason read from the message, which the per-control-unit DeviceType branches
                // above do not.
                return new GlobalOutputTypeDisablement(GD.OriginId, GD.TimeStamp, GD.DeviceType, GD.GetAllSucceededFlag(), GD.GetDisableReasonParameter());
            }

            if (M is GlobalDeviceTypeReenabledMessage)
            {
                GlobalDeviceTypeReenabledMessage GD = (M as GlobalDeviceTypeReenabledMessage);
                return new GlobalOutputTypeDisablement(GD.OriginId, GD.TimeStamp, GD.DeviceType, GD.GetAllSucceededFlag(), GD.GetDisableReasonParameter());
            }

            // Messages recognised only by ExtendedId 1182 or 1183 become an
            // AlertAnnunciationDisablement carrying the all-succeeded flag; no concrete message
            // class is tested for them.
            if (M.ExtendedId == 1182 || M.ExtendedId == 1183)
                return new AlertAnnunciationDisablement(M.OriginId, M.TimeStamp, M.GetAllSucceededFlag());

            // Null lets CreateDeviation go on to the fire, service-signal and later creators.
            return null;
        }

        protected virtual IDeviation CreateAlarmPointDisablement(IMessage M)
        {
            // Every field is read through IMessage parameter getters, so any of the eight
            // alarm-point message types can feed this method. Re-enable hour and minute are
            // narrowed to byte.
            return new AlarmPointDisablement(M.OriginId, 
                M.TimeStamp, 
                M.GetZoneParameter(), 
                M.GetAddressParameter(), 
                M.GetTechnicalNumberParameter(),
                M.GetAlarmSourceParameter(), 
                M.GetDisableReasonParameter(), 
                M.GetSmokeOnlyFlag(),
                M.GetUseTimedReenableParameter(), 
                (byte)M.GetReenableHourParameter(), 
                (byte)M.GetReenableMinuteParameter());
        }

        #endregion


        #region Create Yell
        private IDeviation CreateFire(IMessage M)
        {
            // Builds an Alarm both from fire messages and from messages that return a point to
            // normal. Fire messages supply their own state, source and HausAlarm flag, with state
            // cast through int into eAlarmState. The reset requests and the normal message force
            // state Normal, source Unknown and the flag false.
            if (M is AlarmPointFireMessage)
            {
                AlarmPointFireMessage FM = (M as AlarmPointFireMessage);
                return new Alarm(FM.OriginId, FM.Zone, FM.Address, FM.TechNo, (eAlarmState)(int)FM.State, FM.AlarmSource, FM.HausAlarm, FM.Year, FM.Month, FM.Day, FM.Hour, FM.Minute, FM.Second);
            }

            // The with-text fire message is tested with as, so the converted reference is reused.
            // It differs from the branch above only in also setting Text.
            AlarmPointWithTextFireMessage FMText = (M as AlarmPointWithTextFireMessage);
            if (FMText != null)
                return new Alarm(FMText.OriginId, FMText.Zone, FMText.Address, FMText.TechNo, (eAlarmState)(int)FMText.State, FMText.AlarmSource, FMText.HausAlarm, FMText.Year, FMText.Month, FMText.Day, FMText.Hour, FMText.Minute, FMText.Second) { Text = FMText.Text };
        
            if (M is ResetAlarmPointRequest)
            {
                // @2128 
                //  ResetAlarmPointRequest is not acknowledged by the MSPM: create new Alarm event from this request 
                ResetAlarmPointRequest RM = (M as ResetAlarmPointRequest);
                return new Alarm(RM.OriginId, RM.Zone, RM.Address, RM.TechNo, eAlarmState.Normal, eAlarmSource.Unknown, false, RM.Year, RM.Month, RM.Day, RM.Hour, RM.Minute, RM.Second);
            }

            if (M is EncapsulatedResetRequest)
            {
                // @2128 
                //  ResetAlarmPointRequest is not acknowledged by the MSPM: create new Alarm event from this request 
                EncapsulatedResetRequest RM = (M as EncapsulatedResetRequest);
                return new Alarm(RM.OriginId, RM.Zone, RM.Address, RM.TechNo, eAlarmState.Normal, eAlarmSource.Unknown, false, RM.Year, RM.Month, RM.Day, RM.Hour, RM.Minute, RM.Second);
            }

            if (M is AlarmPointNormalMessage)
            {
                AlarmPointNormalMessage RM = (M as AlarmPointNormalMessage);
                return new Alarm(RM.OriginId, RM.Zone, RM.Address, RM.TechNo, eAlarmState.Normal, eAlarmSource.Unknown, false, RM.Year, RM.Month, RM.Day, RM.Hour, RM.Minute, RM.Second);
            }

            // Null lets CreateDeviation try the service-signal creator next.
            return null;
        }

        #endregion
        /// <summary>
        /// Runs eight creators in a fixed order (fault, disablement, fire, service signal,
        /// technical warning, test mode, interlocking, door) and returns the first non-null
        /// deviation after setting its EBLSystemName. A message that two creators could accept
        /// always becomes the earlier kind. When no creator recognises the message, null is
        /// returned and nothing is stamped.
        /// </summary>
        public IDeviation CreateDeviation(IMessage M)
        {
            IDeviation D = CreateFault(M);
            if (D != null)
            {
                // The stamping is done here rather than in each creator, so every kind of
                // deviation gets the same system name.
                D.EBLSystemName = EBLSystemName;
                return D;

            }

            D = CreateDisablement(M);
            if (D != null)
            {
                D.EBLSystemName = EBLSystemName;
                return D;
            }

            D = CreateFire(M);
            if (D != null)
            {
                D.EBLSystemName = EBLSystemName;
                return D;
            }

            D = CreateServiceSignal(M);
            if (D != null)
            {
                D.EBLSystemName = EBLSystemName;
                return D;
            }

            D = CreateTechnicalWarning(M);
            if (D != null)
            {
                D.EBLSystemName = EBLSystemName;
                return D;
            }

            D = CreateTestMode(M);
            if (D != null)
            {
                D.EBLSystemName = EBLSystemName;
                return D;
            }

            D = CreateActivatedInterlocking(M);
            if (D != null)
            {
                D.EBLSystemName = EBLSystemName;
                return D;
            }

            D = CreateDoorOpen(M);
            if (D != null)
            {
                D.EBLSystemName = EBLSystemName;
                return D;
            }

            return null;
        }

        protected virtual IDeviation CreateDoorOpen(IMessage M)
        {
            if (M is MainDoorOpenMessage || M is MainDoorClosedMessage)
            {
                // Open and closed messages build the same door deviation, and no open/closed value
                // is passed to the constructor. The ControlUnitMessage view supplies origin, time
                // stamp and control unit.
                var CM = M as ControlUnitMessage;
                return new ControlUnitDoor(CM.OriginId, CM.TimeStamp, CM.ControlUnit);
            }
            else if (M is DisplayUnitDoorOpenMessage || M is DisplayUnitDoorClosedMessage)
            {
                var CM = M as DisplayUnitMessage;
                // Display-unit doors also record which display unit, read through the
                // DisplayUnitMessage view.
                return new DisplayUnitDoor(CM.OriginId, CM.TimeStamp, CM.ControlUnit, CM.DisplayUnit);
            }
            return null;
        }

        private IDeviation CreateActivatedInterlocking(IMessage M)
        {
            var IAM = M as InterlockingActivationMessage;
            if (IAM != null)
            {
                // AffectBuzzer becomes true for any value above zero. An active side gets a time
                // built from the message's year, month and day plus its own activation hour and
                // minute, with seconds 0. For example, input hour 14 and minute 5 give 14:05:00
                // that day. An inactive side gets midnight of the same day. DateTime throws
                // ArgumentOutOfRangeException if any part is out of range.
                return new InterlockingActive(IAM.OriginId, IAM.TimeStamp, IAM.Area, IAM.Point, IAM.AffectBuzzer > 0,
                    IAM.InputActive,
                    IAM.InputActive ? new DateTime(IAM.Year, IAM.Month, IAM.Day, IAM.InputActivatedHour, IAM.InputActivatedMinute, 0) : new DateTime(IAM.Year, IAM.Month, IAM.Day, 0, 0, 0),
                    IAM.OutputActive,
                    IAM.OutputActive ? new DateTime(IAM.Year, IAM.Month, IAM.Day, IAM.OutputActivatedHour, IAM.OutputActivatedMinute, 0) : new DateTime(IAM.Year, IAM.Month, IAM.Day, 0, 0, 0));
            }

            // The with-text activation message is handled identically, field for field.
            var IAMT = M as InterlockingWithTextActivationMessage;
            if (IAMT != null)
            {
                return new InterlockingActive(IAMT.OriginId, IAMT.TimeStamp, IAMT.Area, IAMT.Point, IAMT.AffectBuzzer > 0,
                    IAMT.InputActive,
                    IAMT.InputActive ? new DateTime(IAMT.Year, IAMT.Month, IAMT.Day, IAMT.InputActivatedHour, IAMT.InputActivatedMinute, 0) : new DateTime(IAMT.Year, IAMT.Month, IAMT.Day, 0, 0, 0),
                    IAMT.OutputActive,
                    IAMT.OutputActive ? new DateTime(IAMT.Year, IAMT.Month, IAMT.Day, IAMT.OutputActivatedHour, IAMT.OutputActivatedMinute, 0) : new DateTime(IAMT.Year, IAMT.Month, IAMT.Day, 0, 0, 0));
            }

            return null;
        }

        private IDeviation CreateTestMode(IMessage M)
        {
            if (M is TestModeActivatedMessage || M is TestModeDeActivatedMessage)
            {
                // Activated and deactivated messages both yield a TestMode, built from the origin,
                // time stamp and zone read through the ZoneMessage view.
                var TMM = M as ZoneMessage;
                return new TestMode(TMM.OriginId, TMM.TimeStamp, TMM.Zone);
            }

            return null;
        }

        private IDeviation CreateServiceSignal(IMessage M)
        {
            // MessageFactory classifies both activated and deactivated signals, and both produce a
            // ServiceSignal. Zone and address are cast to uint for ZoneAddress, and the
            // dirty-by-age flag is taken from the message.
            if (MessageFactory.IsServiceSignalActivatedMessage(M)  || MessageFactory.IsServiceSignalDeactivatedMessage(M) )
            {
                return new ServiceSignal(M.OriginId, M.TimeStamp, M.GetTechnicalNumberParameter(), new ZoneAddress((uint) M.GetZoneParameter(), (uint) M.GetAddressParameter()), M.GetDirtyByAgeFlag());
            }

            return null;
        }

        protected virtual IDeviation CreateTechnicalWarning(IMessage M)
        {
            if (M is TechnicalWarningActivateEvent || M is TechnicalWarningDeActivateEvent)
            {
                // Activate and deactivate events both produce a TechnicalWarning, with the warning
                // number and text read through the TechnicalWarningMessage view.
                var XM = M as TechnicalWarningMessage;
                return new TechnicalWarning(XM.OriginId, XM.TimeStamp, XM.TechnicalWarningNumber, XM.Text);
            }
            return null;
        }
    }
}
