/*
 * Translates between two shapes of data: incoming protocol message objects become deviation
 * records through CreateDeviation, and deviation records become outgoing acknowledge, reset or
 * re-enable requests through CreateAcknowledgeMessage. Both directions are chains of ordered type
 * tests. Each builder returns null for input it does not handle, and the chain stops at the first
 * non-null result, so the order of the tests decides which builder wins. Calls share some state:
 * the string converter for 8-bit fault texts, the external fault composer, the system name and the
 * optional MessageFactory, which only the expansion board input fault acknowledge reads.
 */
namespace BRARINIA.ZENRELIA
{
    namespace G3.MsgDevBridge
    {
        using System;
        using System.Diagnostics;
        using BRARINIA.ZENRELIA.G3.Deviation;
        using BRARINIA.ZENRELIA.Deviation;
        using BRARINIA.ZENRELIA.Types;
        using Deviation = BRARINIA.ZENRELIA.Deviation;
        using Types = BRARINIA.ZENRELIA.Types;

        using BRARINIA.ZENRELIA.UnicodeCharacterTable;

		/// <summary>
		/// The component implements IMsgDev.IMsgDevBridge. The public entry points are
		/// CreateDeviation, CreateAcknowledgeMessage and the per-type acknowledge builders.
		/// CreateFault, CreateDisablement and CreateAcknowledgeFaultMessage are virtual, so a
		/// subclass can change one stage of a chain while keeping the order and null fall-through
		/// of the surrounding chain.
		/// </summary>
		public class MsgDevBridge : System.ComponentModel.Component, IMsgDev.IMsgDevBridge
		{
			/// <summary> 
			/// Erforderliche Designervariable.
			/// </summary>
			private System.ComponentModel.Container components;

			/// <summary>
			/// Only the expansion board input fault acknowledge uses this factory, so it must be
			/// set before that path runs.
			/// </summary>
			public BRARINIA.ZENRELIA.IMsgDev.IMessageFactory MessageFactory {get;set;}

            #region members
		    /// <summary>
		    /// Created once per bridge and reused for every external fault message that CreateFault
		    /// meets. It builds the user programmable fault records for both the 8-bit text and the
		    /// Unicode text message classes.
		    /// </summary>
		    private ExternalFaultComposer _ExternalFaultComposer = new ExternalFaultComposer();

		    /// <summary>
		    /// Default decoder for 8-bit fault texts. It is used when the IContainer constructor
		    /// runs, because that constructor leaves it unchanged.
		    /// </summary>
		    private StringConverter _EBLStringConverter = new EBL512G3StringConverter("Unicode");
		    /// <summary>
		    /// The setter stores any value, including null, without a check. CreateFault reads the
		    /// backing field on each 8-bit text fault, so a new converter applies from the next
		    /// message on, and a message already decoded keeps the text it was given.
		    /// </summary>
		    public StringConverter EBLStringConverter
		    {
		        get { return _EBLStringConverter; }
		        set { _EBLStringConverter = value; }
		    }
            #endregion

            /// <summary>
            /// Registers this component with the container so that it is disposed with it.
            /// EBLSystemName stays null on this path.
            /// </summary>
            public MsgDevBridge(System.ComponentModel.IContainer container)
			{
				// Adding the component to the container happens before InitializeComponent, so the
				// container holds this bridge even if later setup throws.
				container.Add(this);
				InitializeComponent();
			}

            /// <summary>
            /// Both constructors call this. It only creates the private components container and
            /// sets no other state, so the converter, composer and factory keep whatever values
            /// their field initialisers or the constructor assign.
            /// </summary>
            private void InitializeComponent()
			{
				this.components = new System.ComponentModel.Container();
			}

		    /// <summary>
		    /// Only the two-argument constructor assigns it. The private setter keeps it fixed for
		    /// the life of the bridge.
		    /// </summary>
		    public string EBLSystemName
		    {
		        get; private set;
		    }

            /// <summary>
            /// This constructor does not add the component to a container, unlike the one above. It
            /// sets the system name and replaces the default string converter with the one passed
            /// in.
            /// </summary>
            public MsgDevBridge(
                string system,
                StringConverter stringconverter)
            {
                // InitializeComponent runs first, and the two assignments follow, so the converter
                // passed in replaces the default one created by the field initialiser.
                InitializeComponent();
                EBLSystemName = system;
                // A null stringconverter is stored as given and then reaches the composer on the
                // next 8-bit text fault.
                EBLStringConverter = stringconverter;
            }

		    /// <summary>
		    /// Uses only the first zone address; with a null or empty list, zone and address are
		    /// sent as 0. Zone is narrowed to ushort and address to byte.
		    /// </summary>
		    public BRARINIA.ZENRELIA.IMsgDev.IFaultMessage CreateLoopUnitFaultAcknowledgeMessage(LoopUnitFault F)
		    {
                // Both values start at 0. They stay 0 when ZoneAddresses is null or has length 0,
                // and the short-circuit && keeps a null array from being indexed.
                uint zone = 0;
		        uint address = 0;
		        if (F.ZoneAddresses != null
		            && 0 < F.ZoneAddresses.Length)
		        {
		            // Only entry 0 is read and any later entries are dropped. Example:
		            // ZoneAddresses {(12,5),(13,7)} sends zone 12 and address 5.
		            zone = F.ZoneAddresses[0].Zone;
		            address = F.ZoneAddresses[0].Address;
		        }
		        // In the default unchecked context, zone 70000 is sent as ushort 4464 (70000 -
		        // 65536) and address 300 as byte 44, with no exception. TechNo, DeviceTypeFlags
		        // and FaultType pass through without a cast.
		        BRARINIA.ZENRELIA.IMsgDev.IFaultMessage Ret = new Messages.V1_1.LoopUnitFaultMessage(F.TechNo, (ushort)zone,
		            (byte)address, F.DeviceTypeFlags, F.FaultType, (byte)2);


		        return Ret;
		    }

		    /// <summary>
		    /// Maps the record's concrete type back to its eDUFaultType. A DUFault of any other
		    /// type returns null, and CreateAcknowledgeFaultMessage passes that null on.
		    /// </summary>
		    public BRARINIA.ZENRELIA.IMsgDev.IFaultMessage CreateDUFaultAcknowledgeMessage(DUFault F)
		    {
		        // The else blocks are nested, but each branch returns, so this works the same as a
		        // flat series of ifs. The AAU, FBP and EPU families are tested in turn, and within
		        // each family the Comm and SSD types come before the plain fault type.
		        if (F is AAUCommFault)
		        {
		            // Every branch passes the record's ControlUnit and Unit unchanged. Only the
		            // eDUFaultType constant differs, chosen by the concrete class of F.
		            return new Messages.V1_1.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.AAUCommFault, (byte)2);
		        }
		        else
		        {
		        if (F is AAUSSDFault)
		        {
		            return new Messages.V1_1.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.AAUSSDFault, (byte)2);
		        }
		        else
		        {
		        if (F is AAUFault)
		        {
		            return new Messages.V1_1.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.AAUFault,
		                (byte)2);
		        }
		        else
		        {
		        if (F is FBPCommFault)
		        {
		            return new Messages.V1_1.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.FBPCommFault, (byte)2);
		        }
		        else
		        {
		        if (F is FBPSSDFault)
		        {
		            return new Messages.V1_1.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.FBPSSDFault, (byte)2);
		        }
		        else
		        {
		        if (F is FBPFault)
		        {
		            return new Messages.V1_1.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.FBPFault, (byte)2);
		        }
		        else
		        {
		        if (F is EPUCommFault)
		        {
		            return new Messages.V1_1.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.EPUCommFault, (byte)2);
		        }
		        else
		        {
		        if (F is EPUSSDFault)
		        {
		            return new Messages.V1_1.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.EPUSSDFault, (byte)2);
		        }
		        else
		        {
		        if (F is EPUFault)
		        {
		            return new Messages.V1_1.DUFaultMessage(F.ControlUnit, F.Unit, eDUFaultType.EPUFault, (byte)2);
		        }
		        }
		        }
		        }
		        }
		        }
		        }
		        }
		        }
		        // Also reached when F is null, because the is test is false for null and no member
		        // of F is read before this point.
		        return null;		        
		    }

            /// <summary>
            /// All fields, including FromSCI and ToSCI, are taken from the record without a cast.
            /// FaultType comes first here, while CreateNMASTLoopFault passes it last when building
            /// the record.
            /// </summary>
            public BRARINIA.ZENRELIA.IMsgDev.IFaultMessage CreateNMASTLoopFaultAcknowledgeMessage(NMASTLoopFault F)
            {
                BRARINIA.ZENRELIA.IMsgDev.IFaultMessage Ret = new Messages.V1_1.NMASTLoopFaultMessage(F.FaultType, F.ControlUnit, F.Loop, F.FromSCI, F.ToSCI, (byte)2);


                return Ret;
            }

			/// <summary>
			/// CreateIOMatrixBoardFault stores FaultType as a byte cast of the message value, so
			/// the FaultType sent back here is that possibly truncated byte value. The loop and
			/// expansion board fields pass through unchanged.
			/// </summary>
			public BRARINIA.ZENRELIA.IMsgDev.IFaultMessage CreateIOMatrixBoardFaultAcknowledgeMessage(IOMatrixBoardFault F)
			{
                BRARINIA.ZENRELIA.IMsgDev.IFaultMessage Ret = new Messages.V1_1.IOMatrixBoardFaultMessage(F.ControlUnit,  F.FaultType, F.Loop, F.ExpansionBoard, (byte)2);


                return Ret;
			}

            /// <summary>
            /// Mirrors CreateNMASTExpansionBoardFault: ControlUnit, FaultType, DeviceTypeFlags and
            /// ExpansionBoard are sent back in the same order in which the record was built from
            /// the message.
            /// </summary>
            public BRARINIA.ZENRELIA.IMsgDev.IFaultMessage CreateNMASTExpansionBoardFaultAcknowledgeMessage(NMASTExpansionBoardFault F)
            {
                BRARINIA.ZENRELIA.IMsgDev.IFaultMessage Ret = new Messages.V1_1.NMASTExpansionBoardFaultMessage(F.ControlUnit, F.FaultType, F.DeviceTypeFlags, F.ExpansionBoard, (byte)2);


                return Ret;
            }

            /// <summary>
            /// Paired with CreateControlUnitExternalPWSFault. ControlUnit and PWSOut go back
            /// without a cast, so they round-trip unchanged.
            /// </summary>
            public BRARINIA.ZENRELIA.IMsgDev.IFaultMessage CreateControlUnitExternalPWSFaultAcknowledgeMessage(
                ControlUnitExternalPWSFault F)
            {
                BRARINIA.ZENRELIA.IMsgDev.IFaultMessage Ret = new Messages.V1_1.ControlUnitExternalPWSFaultMessage(F.ControlUnit, F.PWSOut, (byte)2);

                return Ret;
            }

            /// <summary>
            /// Tries each request builder in a fixed order and returns the first non-null result:
            /// fault acknowledge, alarm reset, re-enable, sensor weekly average reset, then test
            /// mode off. Returns null for a record that none of them handles.
            /// </summary>
            public BRARINIA.ZENRELIA.IMsgDev.IMessage CreateAcknowledgeMessage(BRARINIA.ZENRELIA.IMsgDev.IDeviation theDeviation)
		    {
                // The virtual fault step runs first. An override that returns non-null for an
                // alarm, disablement, service signal or test mode record therefore keeps the later
                // builders from ever seeing that record.
                BRARINIA.ZENRELIA.IMsgDev.IMessage Ret = CreateAcknowledgeFaultMessage(theDeviation);
                if (Ret != null)
                {
                    return Ret;
                }
		        Ret = CreateAlarmResetMessage(theDeviation);
                if (Ret != null)
                {
                    return Ret;
                }
		        Ret = CreateReenableMessage(theDeviation);
                if (Ret != null)
                {
                    return Ret;
                }
                // A ServiceSignal record gets no acknowledge of its own. The only reply built for
                // it is the weekly average reset request.
                Ret = CreateResetSensorWeeklyAverage(theDeviation);
                if (Ret != null)
                {
                    return Ret;
                }
                // Test mode is the last step. A TestMode record reaches it only after the fault,
                // alarm, re-enable and service signal steps have all returned null for it.
                Ret = CreateDeactivateTestMode(theDeviation);
                if (Ret != null)
                {
                    return Ret;
                }

		        // A null result tells the caller that this record type has no outgoing message. No
		        // exception is raised for unknown or null records, because every step uses is
		        // tests.
		        return null;
		    }

		    private BRARINIA.ZENRELIA.IMsgDev.IMessage CreateDeactivateTestMode(IMsgDev.IDeviation theDeviation)
		    {
		        // The zone is narrowed to ushort, so zone 65537 is sent as 1. The record's Zone is
		        // read through a second cast of theDeviation, after the is test has succeeded.
		        if (theDeviation is Deviation.TestMode)
		        {
		            return new Messages.V1_1.DeActivateTestModeRequest((ushort)((Deviation.TestMode)theDeviation).Zone);
		        }
		        return null;
		    }

		    /// <summary>
		    /// Any service signal is answered with a reset of the sensor's weekly average for that
		    /// TechNo and zone address.
		    /// </summary>
		    private BRARINIA.ZENRELIA.IMsgDev.IMessage CreateResetSensorWeeklyAverage(IMsgDev.IDeviation theDeviation)
		    {
		        // TechNo and ZoneAddress are passed as whole values with no narrowing, unlike the
		        // alarm and disablement builders. CreateServiceSignal builds that ZoneAddress from
		        // the message's Zone and Address cast to uint.
		        if (theDeviation is Deviation.ServiceSignal)
		        {
		            var serviceSignal = (Deviation.ServiceSignal)theDeviation;
		            return new Messages.V1_1.ResetSensorWeekAverageWithZoneAddressRequest(serviceSignal.TechNo, serviceSignal.ZoneAddress);
		        }
		        return null;
		    }

		    /// <summary>
		    /// Only a resettable alarm yields a reset request; any other alarm returns null, so
		    /// CreateAcknowledgeMessage tries the later builders with it.
		    /// </summary>
		    private BRARINIA.ZENRELIA.IMsgDev.IMessage CreateAlarmResetMessage(
		        BRARINIA.ZENRELIA.IMsgDev.IDeviation theDeviation)
		    {
		        // What IsResetable holds is decided by the Alarm record itself. This method only
		        // reads the flag and, when it is set, builds the reset request from Zone and
		        // Address.
		        if (theDeviation is Deviation.Alarm)
		        {
		            Deviation.Alarm Source = (Deviation.Alarm)theDeviation;
		            if (Source.IsResetable)
		            {
                        // Zone is narrowed to ushort and Address to byte; larger values are
                        // truncated without an error.
                        return new Messages.V1_1.ResetAlarmPointRequest((ushort)Source.Zone, (byte)Source.Address);
		            }
		        }
		        return null;
		    }

		    /// <summary>
		    /// Maps each disablement record to the request that lifts it. Casts to byte and ushort
		    /// truncate larger values without an error.
		    /// </summary>
		    private BRARINIA.ZENRELIA.IMsgDev.IMessage CreateReenableMessage(BRARINIA.ZENRELIA.IMsgDev.IDeviation theDeviation)
		    {
                // The else-if chain stops at the first matching type. A record whose class derives
                // from more than one listed type is therefore handled by the earliest branch.
                if (theDeviation is Deviation.AlarmPointDisablement)
                {
                    Deviation.AlarmPointDisablement dev = (Deviation.AlarmPointDisablement)theDeviation;
                    // Example: Zone 70000 is sent as ushort 4464 and Address 260 as byte 4.
                    // Records that CreateDisablement builds from blocked messages and from
                    // unblocked messages both land here.
                    return new Messages.V1_1.UnBlockAlarmPointRequest((ushort)dev.Zone, (byte)dev.Address);
                }
                else
                if (theDeviation is Deviation.AlarmZoneDisablement)
                {
                    return new Messages.V1_1.UnBlockAlarmZoneRequest((ushort)((Deviation.AlarmZoneDisablement)theDeviation).Zone);
                }
                else
                if (theDeviation is Deviation.NMASTLoopDisablement)
                {
                    Deviation.NMASTLoopDisablement dev = (Deviation.NMASTLoopDisablement)theDeviation;
                    // ControlUnit and Loop are each narrowed to byte. The record comes from
                    // CreateDisablement's loop blocked and unblocked messages, which take both
                    // values from the message.
                    return new Messages.V1_1.UnBlockLoopRequest((byte)dev.ControlUnit, (byte)dev.Loop);
                }
                else
                if (theDeviation is Deviation.OutputDisablement)
                {
                    Deviation.OutputDisablement dev = (Deviation.OutputDisablement)theDeviation;
                    // All four coordinates are narrowed to byte and sent in the order in which
                    // CreateDisablement read them from the output disabled or re-enabled message.
                    return new Messages.V1_1.UnBlockOutputRequest((byte)dev.ControlUnit, (byte)dev.Card, (byte)dev.Address, (byte)dev.Output);
                }
                else
                if (theDeviation is Deviation.ZoneLineInputDisablement)
                {
                    Deviation.ZoneLineInputDisablement dev = (Deviation.ZoneLineInputDisablement)theDeviation;
                    // The record is filled by CreateDisablement from the expansion board zone line
                    // input blocked and unblocked messages. Control unit, board and input each go
                    // back as a byte.
                    return new Messages.V1_1.UnBlockExpansionBoardZoneLineInputRequest((byte)dev.ControlUnit, (byte)dev.Board, (byte)dev.Input);
                }
                else
                if (theDeviation is Deviation.LoopUnitInputDisablement)
                {
                    Deviation.LoopUnitInputDisablement dev = (Deviation.LoopUnitInputDisablement)theDeviation;
                    // Loop unit inputs are lifted with a reconnect request rather than an unblock
                    // request. TechNo is passed whole and only Input is narrowed to byte.
                    return new Messages.V1_1.ReconnectLoopUnitInputRequest(dev.TechNo, (byte)dev.Input);
                }
                else
                if (theDeviation is Deviation.InterlockingDisablement)
                {
                    Deviation.InterlockingDisablement dev = (Deviation.InterlockingDisablement)theDeviation;
                    // Area is narrowed to ushort and Point to byte. These are the two values that
                    // CreateDisablement copied from the interlocking output blocked and unblocked
                    // messages.
                    return new Messages.V1_1.UnBlockInterlockingOutputRequest((ushort)dev.Area, (byte)dev.Point);
                }
                else
                if (theDeviation is Deviation.OutputTypeDisablement)
                {
                    Deviation.OutputTypeDisablement dev = (Deviation.OutputTypeDisablement)theDeviation;
                    // IsGlobal is tested before ControlUnit is read, so the control unit of a
                    // global record is never used.
                    if (dev.IsGlobal)
                    {
                        // 255 in place of the control unit requests the re-enable for all control
                        // units, matching the 255 check in CreateDisablement.
                        return new Messages.V1_1.ReenableDeviceTypeRequest(255, (byte)dev.Type);
                    }
                    // The per-control-unit case narrows both ControlUnit and Type to byte.
                    // Example: control unit 3 with type 7 sends (3, 7).
                    return new Messages.V1_1.ReenableDeviceTypeRequest((byte)dev.ControlUnit, (byte)dev.Type);
                }

		        // Alarm, ServiceSignal and TestMode records return null here unless their class
		        // also derives from one of the disablement types tested above.
		        return null;
		    }

		    /// <summary>
		    /// The trailing (byte)2 passed to each fault message constructor is used for every
		    /// acknowledge built here. Type checks run in order, so a record type that derives from
		    /// another listed type must be tested before its base type.
		    /// </summary>
		    public virtual BRARINIA.ZENRELIA.IMsgDev.IMessage CreateAcknowledgeFaultMessage(BRARINIA.ZENRELIA.IMsgDev.IDeviation theDeviation)
		    {
		        BRARINIA.ZENRELIA.IMsgDev.IMessage Ret = CreateUnitedAcknowledgeMessage(theDeviation);
                if (Ret != null)
                {
                    return Ret;
                }
		        //Fault
		        if (theDeviation is RestartFault)
		        {
		            // The three values go back in the order in which CreateFault read them from a
		            // RestartFaultMessage, so an acknowledge carries the same ControlUnit, Cause
		            // and Address as the message that raised the fault.
		            RestartFault source = (RestartFault)theDeviation;
		            return new Messages.V1_1.RestartFaultMessage(source.ControlUnit, source.Cause, source.Address, (byte)2);
		        }
                // The fault types with public builders delegate to them, so an acknowledge is
                // identical whether it comes through this chain or from a direct call to the
                // builder.
                if (theDeviation is IOMatrixBoardFault)
                {
                    return CreateIOMatrixBoardFaultAcknowledgeMessage((IOMatrixBoardFault)theDeviation);
                }
                if (theDeviation is NMASTExpansionBoardFault)
                {
                    return CreateNMASTExpansionBoardFaultAcknowledgeMessage((NMASTExpansionBoardFault)theDeviation);
                }
                // LoopUnitFault is tested after the IO matrix and expansion board checks and
                // before DUFault. Any subclass relationship among these record types is settled by
                // this order.
                if (theDeviation is LoopUnitFault)
		        {
                    return CreateLoopUnitFaultAcknowledgeMessage((LoopUnitFault)theDeviation);
                }

                // A DUFault whose concrete class is not one of the nine handled types returns null
                // here without trying the later checks. CreateAcknowledgeMessage then moves on to
                // the alarm reset and re-enable steps with it.
                if (theDeviation is DUFault)
                {

                    return CreateDUFaultAcknowledgeMessage((DUFault)theDeviation);
                }

                if (theDeviation is NMASTLoopFault)
                {
                    return CreateNMASTLoopFaultAcknowledgeMessage((NMASTLoopFault)theDeviation);
                }

                // Only ControlUnit and the narrowed FaultType are sent. No timestamp or state from
                // the record goes into the acknowledge.
                if (theDeviation is ControlUnitFault)
                {
                    ControlUnitFault source = (ControlUnitFault)theDeviation;
                    // FaultType is narrowed to byte, as it is when the record is built in
                    // CreateControlUnitFault.
                    return new Messages.V1_1.ControlUnitFaultMessage(source.ControlUnit, (byte)source.FaultType, (byte)2);
                }
                // CreateFault passes a message's ControlUnit, RemoteControlUnit and Channel to
                // this record's constructor. Here ControlUnit1, ControlUnit2 and Channel are sent
                // back in that order.
                if (theDeviation is SystemCommunicationFault)
                {
                    SystemCommunicationFault source = (SystemCommunicationFault)theDeviation;
                    return new Messages.V1_1.SystemCommunicationFaultMessage(source.ControlUnit1, source.ControlUnit2, source.Channel, (byte)2);
                }
                // Area and Point go back without a cast. They are the same two values that
                // CreateFault copies from the interlocking combination fault message.
                if (theDeviation is InterlockingCombinationFault)
                {
                    InterlockingCombinationFault source = (InterlockingCombinationFault)theDeviation;
                    return new Messages.V1_1.InterlockingCombinationFaultMessage(source.Area, source.Point, (byte)2);
                }
                // The zone and address are sent only when the fault has exactly one zone address;
                // otherwise 0 and 0 are sent. A null ZoneAddresses throws here, unlike the loop
                // unit case. This branch uses MessageFactory, which must be set beforehand or the
                // call throws NullReferenceException.
                if (theDeviation is ExpansionBoardInputFault)
                {
                    ExpansionBoardInputFault source = (ExpansionBoardInputFault)theDeviation;
                    // Example: a single zone address (4, 9) sends zone 4 and address 9, while an
                    // empty array or two entries send 0 and 0. The zone is narrowed to ushort and
                    // the address to byte before the factory call.
                    if (1 == source.ZoneAddresses.Length)
                    {
                        return MessageFactory.CreateAcknowledgeExpansionBoardInputFaultMessage(
                            source.ControlUnit,
                            source.ExpansionBoard,
                            source.Input,
                            (ushort)source.ZoneAddresses[0].Zone,
                            (byte)source.ZoneAddresses[0].Address,
                            source.FaultType);
                    }
                    return MessageFactory.CreateAcknowledgeExpansionBoardInputFaultMessage(
                        source.ControlUnit,
                        source.ExpansionBoard,
                        source.Input,
                        0,
                        0,
                        source.FaultType);
                }
                // Every field here is passed without a cast. The Board and Output read back are
                // the values that CreateFault took from the message's Board and OutputNo.
                if (theDeviation is ExpansionBoardOutputFault)
                {
                    ExpansionBoardOutputFault source = (ExpansionBoardOutputFault)theDeviation;
                    return new Messages.V1_1.ExpansionBoardOutputFaultMessage(
                        source.ControlUnit,
                        source.Board,
                        source.Output,
                        source.DeviceTypeBits,
                        (byte)2);
                }
                // EBL512UserProgrammableFault is tested before UserProgrammableFault so the 8-bit
                // text variant keeps its raw text; the Unicode variant is acknowledged with 0 in
                // place of the text argument.
                if (theDeviation is EBL512UserProgrammableFault)
                {
                    EBL512UserProgrammableFault source = (EBL512UserProgrammableFault)theDeviation;
                    // RawFaultText is passed as stored, so the text is not run through
                    // EBLStringConverter again on the way back.
                    return new Messages.V1_1.ExternalFaultMessage(source.ControlUnit, source.FaultNumber, source.RawFaultText, (byte)2);
                }
                if (theDeviation is UserProgrammableFault)
                {
                    UserProgrammableFault source = (UserProgrammableFault)theDeviation;
                    // FaultNumber goes back unchanged together with ControlUnit, and the record's
                    // text is not sent.
                    return new Messages.V1_1.ExternalUnicodeFaultMessage(source.ControlUnit, source.FaultNumber, 0, (byte)2);
                }
                // The three monitored fault types are tested output, input, then output loop unit.
                // Each sends back the fields that CreateFault read from the matching message
                // class.
                if (theDeviation is MonitoredOutputFault)
                {
                    MonitoredOutputFault source = (MonitoredOutputFault)theDeviation;
                    return new Messages.V1_1.MonitoredOutputFaultMessage(
                        source.ControlUnit,
                        source.Card,
                        source.Address,
                        source.Output,
                        source.DeviceType,
                        (byte)2);
                }
                if (theDeviation is MonitoredInputFault)
                {
                    MonitoredInputFault source = (MonitoredInputFault)theDeviation;
                    return new Messages.V1_1.MonitoredInputFaultMessage(
                        source.ControlUnit,
                        source.Input,
                        (byte)2);
                }
                if (theDeviation is MonitoredOutputLoopUnitFault)
                {
                    MonitoredOutputLoopUnitFault source = (MonitoredOutputLoopUnitFault)theDeviation;
                    return new Messages.V1_1.MonitoredOutputLoopUnitFaultMessage(source.TechNo, source.Output, source.DeviceType, (byte)2);
                }
                if (theDeviation is FanControlFault)
                {
                    FanControlFault source = (FanControlFault)theDeviation;
                    // FanControl is narrowed to byte, so a stored value of 260 would be sent as 4.
                    // Values below 256 round-trip unchanged.
                    return new Messages.V1_1.FanControlFaultMessage(source.TechNo, (byte)source.FanControl, (byte)2);
                }
                if (theDeviation is KeyCabinetFault)
                {
                    KeyCabinetFault source = (KeyCabinetFault)theDeviation;
                    return new Messages.V1_1.KeyCabinetFaultMessage(source.ControlUnit, source.KeyCabinet, (byte)2);
                }
                // Delegates to the public PWS builder, which CreateAcknowledgeFaultMessage and
                // direct callers share.
                if (theDeviation is ControlUnitExternalPWSFault)
                {
                    var source = (ControlUnitExternalPWSFault)theDeviation;
                    return CreateControlUnitExternalPWSFaultAcknowledgeMessage(source);
                }

		        // Any other record, and a null record, return null. CreateAcknowledgeMessage then
		        // continues with the alarm reset step.
		        return null;
		    }

            protected IMsgDev.IFault CreateLoopUnitFault(Messages.V1_1.LoopUnitFaultMessage M)
            {
                // The timestamp arrives as six separate parts, Year to Second, and is handed to
                // the record that way. The same pattern is used by the other V1_1 fault builders
                // below.
                return new LoopUnitFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second,
                                         M.FaultType, M.TechNo, M.Zone, M.Address, M.DeviceTypeFlags);
            }

            protected IMsgDev.IFault CreateControlUnitFault(Messages.V1_1.ControlUnitFaultMessage M)
            {
                // Example: FaultType 3 is stored as 3, and 259 would also be stored as 3, because
                // the byte cast keeps only the low 8 bits.
                return new ControlUnitFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, (byte)M.FaultType);
            }

            protected IMsgDev.IFault CreateNMASTLoopFault(Messages.V1_1.NMASTLoopFaultMessage M)
            {
                // Control unit and loop come from the message's LoopNumber. FaultType is passed
                // last here, although the acknowledge constructor takes it first.
                return new NMASTLoopFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second,
                                          M.LoopNumber.ControlUnit, M.LoopNumber.Loop, M.FromSCI, M.ToSCI,
                                          M.FaultType);
            }

		    /// <summary>
		    /// Inverse of CreateDUFaultAcknowledgeMessage. An unknown fault type returns null,
		    /// which CreateFault returns as "no fault".
		    /// </summary>
		    protected IMsgDev.IFault CreateDUFault(Messages.V1_1.DUFaultMessage M)
            {
                // The switch covers the same nine eDUFaultType values that
                // CreateDUFaultAcknowledgeMessage produces. Every case passes the same ten
                // arguments and only the record class differs.
                switch (M.FaultType)
                {
                    case Types.eDUFaultType.AAUCommFault:
                        return new AAUCommFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);
                    case Types.eDUFaultType.AAUFault:
                        return new AAUFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);
                    case Types.eDUFaultType.AAUSSDFault:
                        return new AAUSSDFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);
                    case Types.eDUFaultType.EPUCommFault:
                        return new EPUCommFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);
                    case Types.eDUFaultType.EPUFault:
                        return new EPUFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);
                    case Types.eDUFaultType.EPUSSDFault:
                        return new EPUSSDFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);
                    case Types.eDUFaultType.FBPCommFault:
                        return new FBPCommFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);
                    case Types.eDUFaultType.FBPFault:
                        return new FBPFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);
                    case Types.eDUFaultType.FBPSSDFault:
                        return new FBPSSDFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.DisplayUnit);
                    default:
                        return null;
                            
                }
		    }

			protected IMsgDev.IFault CreateIOMatrixBoardFault(Messages.V1_1.IOMatrixBoardFaultMessage M)
			{
				// Only FaultType is narrowed, to byte, before being stored. Loop and
				// ExpansionBoard are copied as they are.
				return new IOMatrixBoardFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, (byte) M.FaultType, M.Loop, M.ExpansionBoard);
			}

            private IMsgDev.IFault CreateNMASTExpansionBoardFault(Messages.V1_1.NMASTExpansionBoardFaultMessage M)
            {
                // Private, unlike the protected builders around it, so a subclass reaches this
                // conversion only through CreateFault.
                return new NMASTExpansionBoardFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.FaultType, M.DeviceTypeFlags, M.ExpansionBoard);
            }

            private IMsgDev.IFault CreateControlUnitExternalPWSFault(
                Messages.V1_1.ControlUnitExternalPWSFaultMessage M)
            {
                return new ControlUnitExternalPWSFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.PWSOut);
            }

            /// <summary>
            /// Maps each fault message class to its fault record. Any exception while building a
            /// record is written to Trace and swallowed, and null is returned, so callers cannot
            /// tell a failed conversion from an unknown message.
            /// </summary>
            protected virtual IMsgDev.IFault CreateFault(IMsgDev.IMessage theMessage)
            {
                // The try covers every branch, so an exception thrown by a record constructor, a
                // message getter or the composer is caught below.
                try
                {
                    // Each check returns at once when it matches. The order only matters for
                    // message classes that derive from another class tested here.
                    if (theMessage is Messages.V1_1.LoopUnitFaultMessage)
                    {
                        return CreateLoopUnitFault((Messages.V1_1.LoopUnitFaultMessage)theMessage);
                    }
                    if (theMessage is Messages.V1_1.IOMatrixBoardFaultMessage)
                    {
                        return CreateIOMatrixBoardFault((Messages.V1_1.IOMatrixBoardFaultMessage)theMessage);
                    }
                    if (theMessage is Messages.V1_1.NMASTExpansionBoardFaultMessage)
                    {
                        return CreateNMASTExpansionBoardFault((Messages.V1_1.NMASTExpansionBoardFaultMessage)theMessage);
                    }
                    if (theMessage is Messages.V1_1.RestartFaultMessage)
                    {
                        Messages.V1_1.RestartFaultMessage M = (Messages.V1_1.RestartFaultMessage)theMessage;
                        // RestartFault is built inline rather than through a helper. Cause and
                        // Address pass through unchanged.
                        return new RestartFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.Cause, M.Address);
                    }
                    if (theMessage is Messages.V1_1.ControlUnitFaultMessage)
                    {
                        return CreateControlUnitFault((Messages.V1_1.ControlUnitFaultMessage)theMessage);
                    }
                    if (theMessage is Messages.V1_1.NMASTLoopFaultMessage)
                    {
                        return CreateNMASTLoopFault((Messages.V1_1.NMASTLoopFaultMessage)theMessage);
                    }
                    if (theMessage is Messages.V1_1.DUFaultMessage)
                    {
                        return CreateDUFault((Messages.V1_1.DUFaultMessage)theMessage);
                    }
                    if (theMessage is Messages.V1_1.InterlockingCombinationFaultMessage)
                    {
                        Messages.V1_1.InterlockingCombinationFaultMessage M = (Messages.V1_1.InterlockingCombinationFaultMessage)theMessage;
                        return new InterlockingCombinationFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.Area, M.Point);
                    }
                    if (theMessage is Messages.V1_1.ExpansionBoardInputFaultMessage)
                    {
                        Messages.V1_1.ExpansionBoardInputFaultMessage test = (Messages.V1_1.ExpansionBoardInputFaultMessage)theMessage;
                        // The fault type comes from a method on the message rather than a
                        // property, while Board and InputNo become the record's board and input
                        // arguments.
                        return new ExpansionBoardInputFault(
                            test.OriginId, test.State, test.Year, test.Month, test.Day, test.Hour, test.Minute,
                            test.Second, test.ControlUnit, test.Board, test.InputNo, test.Zone, test.Address,
                            test.GetExpansionBoardInputFaultTypeParameter());
                    }
                    if (theMessage is Messages.V1_1.ExpansionBoardOutputFaultMessage)
                    {
                        Messages.V1_1.ExpansionBoardOutputFaultMessage M = (Messages.V1_1.ExpansionBoardOutputFaultMessage)theMessage;
                        // OutputNo on the message becomes the record's output argument. This is
                        // the value that CreateAcknowledgeFaultMessage later sends back as Output.
                        return new ExpansionBoardOutputFault(
                            M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute,
                            M.Second, M.ControlUnit, M.Board, M.OutputNo, M.DeviceTypeBits);
                    }
                    // The 8-bit text fault is decoded with the current EBLStringConverter, so
                    // replacing the converter changes how later texts are read.
                    if (theMessage is Messages.V1_1.ExternalFaultMessage)
                    {
                        return _ExternalFaultComposer.CreateEBL512UserProgrammableFault((Messages.V1_1.ExternalFaultMessage)theMessage, _EBLStringConverter);
                    }
                    // The Unicode text fault needs no converter.
                    if (theMessage is Messages.V1_1.ExternalUnicodeFaultMessage)
                    {
                        return _ExternalFaultComposer.CreateUnicodeUserProgrammableFault((Messages.V1_1.ExternalUnicodeFaultMessage)theMessage);
                    }
                    if (theMessage is Messages.V1_1.MonitoredInputFaultMessage)
                    {
                        Messages.V1_1.MonitoredInputFaultMessage source =
                            (Messages.V1_1.MonitoredInputFaultMessage)theMessage;
                        // Only ControlUnit and InputNo identify the input. There is no card or
                        // address, unlike the monitored output fault.
                        return new MonitoredInputFault(source.OriginId, source.State, source.Year,
                            source.Month, source.Day, source.Hour, source.Minute, source.Second,
                            source.ControlUnit, source.InputNo);
                    }
                    if (theMessage is Messages.V1_1.MonitoredOutputFaultMessage)
                    {
                        Messages.V1_1.MonitoredOutputFaultMessage M = (Messages.V1_1.MonitoredOutputFaultMessage)theMessage;
                        return new MonitoredOutputFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute,
                            M.Second, M.ControlUnit, M.Card, M.Address, M.Output, M.DeviceType);
                    }
                    if (theMessage is Messages.V1_1.MonitoredOutputLoopUnitFaultMessage)
                    {
                        Messages.V1_1.MonitoredOutputLoopUnitFaultMessage M = (Messages.V1_1.MonitoredOutputLoopUnitFaultMessage)theMessage;
                        return new MonitoredOutputLoopUnitFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute,
                            M.Second, M.TechNo, M.Output, M.DeviceType);
                    }
                    if (theMessage is Messages.V1_1.SystemCommunicationFaultMessage)
                    {
                        Messages.V1_1.SystemCommunicationFaultMessage M = (Messages.V1_1.SystemCommunicationFaultMessage)theMessage;
                        // RemoteControlUnit fills the second control unit argument, and Channel
                        // follows it.
                        return new SystemCommunicationFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute,
                            M.Second, M.ControlUnit, M.RemoteControlUnit, M.Channel);
                    }
                    // FanControl is widened to ushort for the record; the acknowledge path casts
                    // it back to byte.
                    if (theMessage is Messages.V1_1.FanControlFaultMessage)
                    {
                        Messages.V1_1.FanControlFaultMessage source = (Messages.V1_1.FanControlFaultMessage)theMessage;
                        return new FanControlFault(source.OriginId, source.State, source.Year,source.Month, source.Day,
                            source.Hour, source.Minute, source.Second, source.TechNo, (ushort) source.FanControl);
                    }
                    if (theMessage is Messages.V1_1.KeyCabinetFaultMessage)
                    {
                        Messages.V1_1.KeyCabinetFaultMessage M = (Messages.V1_1.KeyCabinetFaultMessage)theMessage;
                        // ControlUnit and KeyCabinet are copied unchanged, and the acknowledge
                        // builder sends the same two values back.
                        return new KeyCabinetFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, M.ControlUnit, M.KeyCabinet);
                    }
                    if (theMessage is Messages.V1_1.ControlUnitExternalPWSFaultMessage)
                    {
                        Messages.V1_1.ControlUnitExternalPWSFaultMessage M = (Messages.V1_1.ControlUnitExternalPWSFaultMessage)theMessage;
                        return CreateControlUnitExternalPWSFault(M);
                    }
                }
                catch (Exception exc)
                {
                    // Only the exception's text and stack trace are written. The message that
                    // caused the exception is not logged, and execution continues to the shared
                    // return null.
                    Trace.WriteLine(exc.Message);
                    Trace.WriteLine(exc.StackTrace);
                }
                return null;
            }

            /// <summary>
            /// Both the blocked and the unblocked message of each pair map to the same disablement
            /// record with the same fields, so the record does not show whether the item was
            /// blocked or released. Only the zone blocked message carries the timed re-enable
            /// values; zone unblocked always sets them to false, 0, 0.
            /// </summary>
            protected virtual IMsgDev.IDeviation CreateDisablement(IMsgDev.IMessage M)
            {
                // The two simple alarm point messages pass SimpleBlocked, and the two TC messages
                // pass TC. The trailing false, false, 0, 0 are the same in all four alarm point
                // branches.
                if (M is Messages.V1_1.AlarmPointBlockedMessage)
                {
                    Messages.V1_1.AlarmPointBlockedMessage T = (Messages.V1_1.AlarmPointBlockedMessage)M;
                    return new AlarmPointDisablement(
                        T.OriginId, T.TimeStamp, T.Zone, T.Address, T.TechNo, T.AlarmSource, eDisableReason.SimpleBlocked,
                        false, false, 0, 0);
                }
                else
                if (M is Messages.V1_1.AlarmPointUnBlockedMessage)
                {
                    Messages.V1_1.AlarmPointUnBlockedMessage T = (Messages.V1_1.AlarmPointUnBlockedMessage)M;
                    return new AlarmPointDisablement(
                        T.OriginId, T.TimeStamp, T.Zone, T.Address, T.TechNo, T.AlarmSource, eDisableReason.SimpleBlocked,
                        false, false, 0, 0);
                }
                else
                if (M is Messages.V1_1.AlarmPointBlockedByTCMessage)
                {
                    Messages.V1_1.AlarmPointBlockedByTCMessage T = (Messages.V1_1.AlarmPointBlockedByTCMessage)M;
                    return new AlarmPointDisablement(
                        T.OriginId, T.TimeStamp, T.Zone, T.Address, T.TechNo, T.AlarmSource, eDisableReason.TC,
                        false, false, 0, 0);
                }
                else
                if (M is Messages.V1_1.AlarmPointUnBlockedByTCMessage)
                {
                    Messages.V1_1.AlarmPointUnBlockedByTCMessage T = (Messages.V1_1.AlarmPointUnBlockedByTCMessage)M;
                    return new AlarmPointDisablement(
                        T.OriginId, T.TimeStamp, T.Zone, T.Address, T.TechNo, T.AlarmSource, eDisableReason.TC,
                        false, false, 0, 0);
                }
                // The chain restarts with a plain if here, which is equivalent since every earlier
                // branch returns.
                if (M is Messages.V1_1.AlarmZoneBlocked)
                {
                    // UseTimedReenable, ReenableHour and ReenableMinute are taken from the message
                    // only in this branch. The reason is SimpleBlocked, as for the unblocked zone
                    // message.
                    Messages.V1_1.AlarmZoneBlocked T = (Messages.V1_1.AlarmZoneBlocked)M;
                    return new AlarmZoneDisablement(
                        T.OriginId, T.TimeStamp, T.Zone, eDisableReason.SimpleBlocked, T.UseTimedReenable, T.ReenableHour, T.ReenableMinute);
                }
                else
                if (M is Messages.V1_1.AlarmZoneUnBlocked)
                {
                    Messages.V1_1.AlarmZoneUnBlocked T = (Messages.V1_1.AlarmZoneUnBlocked)M;
                    return new AlarmZoneDisablement(
                        T.OriginId, T.TimeStamp, T.Zone, eDisableReason.SimpleBlocked, false, 0, 0);
                }
                if (M is Messages.V1_1.LoopBlockedMessage)
                {
                    Messages.V1_1.LoopBlockedMessage T = (Messages.V1_1.LoopBlockedMessage)M;
                    // The loop disablement record keeps only ControlUnit and Loop besides the
                    // origin and timestamp. CreateReenableMessage sends these two back as bytes.
                    return new NMASTLoopDisablement(
                        T.OriginId, T.TimeStamp, T.ControlUnit, T.Loop);
                }
                else
                if (M is Messages.V1_1.LoopUnBlockedMessage)
                {
                    Messages.V1_1.LoopUnBlockedMessage T = (Messages.V1_1.LoopUnBlockedMessage)M;
                    return new NMASTLoopDisablement(
                        T.OriginId, T.TimeStamp, T.ControlUnit, T.Loop);
                }
                if (M is Messages.V1_1.OutputDisabledMessage)
                {
                    Messages.V1_1.OutputDisabledMessage T = (Messages.V1_1.OutputDisabledMessage)M;
                    return new OutputDisablement(
                        T.OriginId, T.TimeStamp, T.ControlUnit, T.Card, T.Address, T.Output);
                }
                else
                if (M is Messages.V1_1.OutputReenabledMessage)
                {
                    Messages.V1_1.OutputReenabledMessage T = (Messages.V1_1.OutputReenabledMessage)M;
                    return new OutputDisablement(
                        T.OriginId, T.TimeStamp, T.ControlUnit, T.Card, T.Address, T.Output);
                }
                if (M is Messages.V1_1.LoopUnitInputDisconnectedMessage)
                {
                    Messages.V1_1.LoopUnitInputDisconnectedMessage T = (Messages.V1_1.LoopUnitInputDisconnectedMessage)M;
                    return new LoopUnitInputDisablement(
                        T.OriginId, T.TimeStamp, T.TechNo, T.Input);
                }
                else
                if (M is Messages.V1_1.LoopUnitInputReconnectedMessage)
                {
                    Messages.V1_1.LoopUnitInputReconnectedMessage T = (Messages.V1_1.LoopUnitInputReconnectedMessage)M;
                    return new LoopUnitInputDisablement(
                        T.OriginId, T.TimeStamp, T.TechNo, T.Input);
                }
                if (M is Messages.V1_1.ExpansionBoardZoneLineInputBlockedMessage)
                {
                    Messages.V1_1.ExpansionBoardZoneLineInputBlockedMessage T = (Messages.V1_1.ExpansionBoardZoneLineInputBlockedMessage)M;
                    return new ZoneLineInputDisablement(
                        T.OriginId, T.TimeStamp, T.ControlUnit, T.Board, T.Input);
                }
                else
                if (M is Messages.V1_1.ExpansionBoardZoneLineInputUnBlockedMessage)
                {
                    Messages.V1_1.ExpansionBoardZoneLineInputUnBlockedMessage T = (Messages.V1_1.ExpansionBoardZoneLineInputUnBlockedMessage)M;
                    return new ZoneLineInputDisablement(
                        T.OriginId, T.TimeStamp, T.ControlUnit, T.Board, T.Input);
                }
                if (M is Messages.V1_1.InterlockingOutputBlockedMessage)
                {
                    Messages.V1_1.InterlockingOutputBlockedMessage T = (Messages.V1_1.InterlockingOutputBlockedMessage)M;
                    return new InterlockingDisablement(
                        T.OriginId, T.TimeStamp, T.Area, T.Point);
                }
                else
                if (M is Messages.V1_1.InterlockingOutputUnBlockedMessage)
                {
                    Messages.V1_1.InterlockingOutputUnBlockedMessage T = (Messages.V1_1.InterlockingOutputUnBlockedMessage)M;
                    return new InterlockingDisablement(
                        T.OriginId, T.TimeStamp, T.Area, T.Point);
                }

                // A ControlUnit of 255 marks a disablement that applies to all control units and
                // produces the global record without a control unit; CreateReenableMessage sends
                // 255 back for such a record.
                if (M is Messages.V1_1.DeviceTypeDisabledMessage)
                {
                    Messages.V1_1.DeviceTypeDisabledMessage T = (Messages.V1_1.DeviceTypeDisabledMessage)M;
                    // Example: ControlUnit 255 builds the global record with no control unit
                    // argument, while ControlUnit 3 builds a record for unit 3.
                    if (255 == T.ControlUnit)
                    {
                        return new OutputTypeDisablement(
                            T.OriginId, T.TimeStamp, T.DeviceType);
                    }
                    return new OutputTypeDisablement(
                        T.OriginId, T.TimeStamp, T.DeviceType, T.ControlUnit);
                }
                else
                if (M is Messages.V1_1.DeviceTypeReenabledMessage)
                {
                    Messages.V1_1.DeviceTypeReenabledMessage T = (Messages.V1_1.DeviceTypeReenabledMessage)M;
                    if (255 == T.ControlUnit)
                    {
                        return new OutputTypeDisablement(
                            T.OriginId, T.TimeStamp, T.DeviceType);
                    }
                    return new OutputTypeDisablement(
                        T.OriginId, T.TimeStamp, T.DeviceType, T.ControlUnit);
                }
                else
                if (M is Messages.V1_1.DisableDeviceTypeRequest)
                {
                    // The request forms become a record only when they address all control units.
                    // A request for a single control unit returns null, and CreateDeviation moves
                    // on to CreateFire.
                    Messages.V1_1.DisableDeviceTypeRequest T = (Messages.V1_1.DisableDeviceTypeRequest)M;
                    if (255 == T.ControlUnit)
                    {
                        return new OutputTypeDisablement(
                            T.OriginId, T.TimeStamp, T.DeviceType);
                    }
                    return null;
                }
                else
                if (M is Messages.V1_1.ReenableDeviceTypeRequest)
                {
                    Messages.V1_1.ReenableDeviceTypeRequest T = (Messages.V1_1.ReenableDeviceTypeRequest)M;
                    if (255 == T.ControlUnit)
                    {
                        return new OutputTypeDisablement(
                            T.OriginId, T.TimeStamp, T.DeviceType);
                    }
                    return null;
                }
                // Unrecognised messages, including a null M, return null here, because every test
                // is an is check.
                return null;
            }

            /// <summary>
            /// Builds alarm records. Reset requests and the normal message both yield an alarm in
            /// Normal state with source 0.
            /// </summary>
            private IMsgDev.IDeviation CreateFire(IMsgDev.IMessage M)
            {
                if (M is Messages.V1_1.AlarmPointFireMessage)
                {
                    // Zone and Address are cast to int for the Alarm constructor, and the false
                    // argument is fixed here, as in every branch of this method.
                    Messages.V1_1.AlarmPointFireMessage Source = (Messages.V1_1.AlarmPointFireMessage)M;
                    // The message State is cast straight to eAlarmState, so the two enums must
                    // keep matching numeric values.
                    return new Alarm(Source.OriginId,
                        (int)Source.Zone, (int)Source.Address, Source.TechNo, (eAlarmState)Source.State,
                        Source.AlarmSource, false, Source.Year, Source.Month, Source.Day, Source.Hour,
                        Source.Minute, Source.Second);
                }
                // Reset requests carry a TechNo and keep it, unlike the normal message below. The
                // alarm source is forced to 0.
                if (M is Messages.V1_1.ResetAlarmPointRequest)
                {
                    Messages.V1_1.ResetAlarmPointRequest T = (Messages.V1_1.ResetAlarmPointRequest)M;
                    return new Alarm(T.OriginId,
                        (int)T.Zone, (int)T.Address, T.TechNo, eAlarmState.Normal,
                        0, false, T.Year, T.Month, T.Day, T.Hour,
                        T.Minute, T.Second);
                }
                if (M is Messages.V1_1.EncapsulatedResetRequest)
                {
                    // Built exactly like the ResetAlarmPointRequest branch, with the same Normal
                    // state, source 0 and timestamp parts.
                    Messages.V1_1.EncapsulatedResetRequest T = (Messages.V1_1.EncapsulatedResetRequest)M;
                    return new Alarm(T.OriginId,
                        (int)T.Zone, (int)T.Address, T.TechNo, eAlarmState.Normal,
                        0, false, T.Year, T.Month, T.Day, T.Hour,
                        T.Minute, T.Second);
                }
                // The normal message carries no technical number, so a default TechnicalNumber is
                // used.
                if (M is Messages.V1_1.AlarmPointNormalMessage)
                {
                    Messages.V1_1.AlarmPointNormalMessage Source
                        = (Messages.V1_1.AlarmPointNormalMessage)M;
                    return new Alarm(Source.OriginId,
                        (int)Source.Zone, (int)Source.Address, new TechnicalNumber(), eAlarmState.Normal,
                        0, false, Source.Year, Source.Month, Source.Day, Source.Hour,
                        Source.Minute, Source.Second);
                }
                return null;
            }

            /// <summary>
            /// Tries each translator in a fixed order and returns the first non-null result. Faults
            /// are tried first; since CreateFault catches and logs its own exceptions, a fault
            /// message that fails to build also yields null and then falls through to the remaining
            /// translators. Returns null when no translator recognises the message.
            /// </summary>
            public IMsgDev.IDeviation CreateDeviation(IMsgDev.IMessage M)
            {
                // Step order: fault, disablement, alarm, service signal, test mode, interlocking,
                // door, then lookup by ExtendedId. A message matched by an earlier step never
                // reaches a later one.
                IMsgDev.IDeviation Ret = CreateFault(M);
                if (Ret != null)
                {
                    return Ret;
                }
                Ret = CreateDisablement(M);
                if (Ret != null)
                {
                    return Ret;
                }
                Ret = CreateFire(M);
                if (Ret != null)
                {
                    return Ret;
                }
                Ret = CreateServiceSignal(M);
                if (Ret != null)
                {
                    return Ret;
                }
                Ret = CreateTestMode(M);
                if (Ret != null)
                {
                    return Ret;
                }
                // Only CreateFault catches exceptions. An invalid date in an interlocking
                // activation message propagates from here to the caller of CreateDeviation.
                Ret = CreateActivatedInterlocking(M);
                if (Ret != null)
                {
                    return Ret;
                }
                Ret = CreateDoorOpen(M);
                if (Ret != null)
                {
                    return Ret;
                }
                // CreateUnitedDeviation reads M.ExtendedId, so a null M gets past every earlier
                // step with null results and then throws NullReferenceException here.
                Ret = CreateUnitedDeviation(M);
                if (Ret != null)
                {
                    return Ret;
                }

		        return null;
            }

            /// <summary>
            /// Open and closed messages both map to the same door record, so the record does not
            /// show the door state. The casts assume the door message classes derive from
            /// ControlUnitMessage or DisplayUnitMessage.
            /// </summary>
            private IMsgDev.IDeviation CreateDoorOpen(IMsgDev.IMessage M)
            {
                if (M is Messages.V1_1.MainDoorOpenMessage || M is Messages.V1_1.MainDoorClosedMessage)
                {
                    // Main door messages are read as ControlUnitMessage and give only a control
                    // unit. Display unit door messages below also give DisplayUnit.
                    Messages.V1_1.ControlUnitMessage Main = (Messages.V1_1.ControlUnitMessage)M;
                    return new ControlUnitDoor(Main.OriginId, Main.TimeStamp, Main.ControlUnit);
                }
                if (M is Messages.V1_1.DisplayUnitDoorOpenMessage || M is Messages.V1_1.DisplayUnitDoorClosedMessage)
                {
                    Messages.V1_1.DisplayUnitMessage T = (Messages.V1_1.DisplayUnitMessage)M;
                    return new DisplayUnitDoor(T.OriginId, T.TimeStamp, T.ControlUnit, T.DisplayUnit);
                }
                return null;
            }

            /// <summary>
            /// Input and output activation times are built from the message date plus the activated
            /// hour and minute, seconds 0. An inactive side gets midnight of the same date.
            /// Example: Year 2020, Month 5, Day 3, input active at 14:07 gives 2020-05-03 14:07:00.
            /// An invalid date or hour makes the DateTime constructor throw, and this method does
            /// not catch it.
            /// </summary>
            private IMsgDev.IDeviation CreateActivatedInterlocking(IMsgDev.IMessage M)
            {
                if (M is Messages.V1_1.InterlockingActivationMessage)
                {
                    Messages.V1_1.InterlockingActivationMessage interlocking = (Messages.V1_1.InterlockingActivationMessage)M;
                    // AffectBuzzer is turned into a flag, so any value above 0 is true. Example: 2
                    // gives true and 0 gives false.
                    return new InterlockingActive(interlocking.OriginId, interlocking.TimeStamp,
                                                  interlocking.Area,
                                                  interlocking.Point,
                                                  interlocking.AffectBuzzer > 0,
                                                  interlocking.InputActive,
                                                  interlocking.InputActive ? new DateTime(interlocking.Year, interlocking.Month, interlocking.Day, interlocking.InputActivatedHour, interlocking.InputActivatedMinute, 0) : new DateTime(interlocking.Year, interlocking.Month, interlocking.Day, 0, 0, 0),
                                                  interlocking.OutputActive,
                                                  interlocking.OutputActive ? new DateTime(interlocking.Year, interlocking.Month, interlocking.Day, interlocking.OutputActivatedHour, interlocking.OutputActivatedMinute, 0) : new DateTime(interlocking.Year, interlocking.Month, interlocking.Day, 0, 0, 0));

                }
                return null;
            }

            /// <summary>
            /// Activated and deactivated both map to one TestMode record for the zone, so the
            /// record does not show whether test mode is on.
            /// </summary>
            private IMsgDev.IDeviation CreateTestMode(IMsgDev.IMessage M)
            {
                if (M is Messages.V1_1.TestModeActivatedMessage || M is Messages.V1_1.TestModeDeActivatedMessage)
                {
                    // Both messages are read through the ZoneMessage base for OriginId, TimeStamp
                    // and Zone.
                    Messages.V1_1.ZoneMessage test = (Messages.V1_1.ZoneMessage)M;
                    return new TestMode(test.OriginId, test.TimeStamp, test.Zone);
                }
                return null;
            }

            /// <summary>
            /// Only the dirty sensor message is turned into a service signal; the final argument is
            /// always false here.
            /// </summary>
            private IMsgDev.IDeviation CreateServiceSignal(IMsgDev.IMessage M)
            {
                if (M is Messages.V1_1.DirtySensorMessage)
                {
                    Messages.V1_1.DirtySensorMessage test = (Messages.V1_1.DirtySensorMessage)M;
                    // Zone and Address are cast to uint to build the ZoneAddress.
                    // CreateResetSensorWeeklyAverage later sends that ZoneAddress back whole.
                    return new ServiceSignal(test.OriginId, test.TimeStamp, test.TechNo, new ZoneAddress((uint) test.Zone, (uint) test.Address), false);
                }
                return null;
            }

            /// <summary>
            /// Translates messages identified only by ExtendedId. It runs last in CreateDeviation,
            /// so a message already matched by type in an earlier step never reaches it.
            /// </summary>
            private IMsgDev.IDeviation CreateUnitedDeviation(IMsgDev.IMessage M)
            {
                // Dispatch here goes by ExtendedId and the message is then cast directly, so a
                // message whose ExtendedId matches a case but whose class differs throws
                // InvalidCastException, which this method does not catch.
                switch (M.ExtendedId)
                {
                    // Each case casts to the message class that carries its ExtendedId and copies
                    // that class's fields into the matching record.
                    case 1202:
                    {
                        Messages.EBL512FBPDoorOpenMessage source = (Messages.EBL512FBPDoorOpenMessage) M;
                        // The opened and closed ids build the same EBL512FBPDoor record, so the
                        // record does not show which of the two arrived.
                        return new EBL512FBPDoor(source.OriginId, source.TimeStamp, source.ControlUnit, source.Board, source.FBP, source.Is1587DisplayUnit);
                    }
                    case 1203:
                    {
                        Messages.EBL512FBPDoorClosedMessage source = (Messages.EBL512FBPDoorClosedMessage) M;
                        return new EBL512FBPDoor(source.OriginId, source.TimeStamp, source.ControlUnit, source.Board, source.FBP, source.Is1587DisplayUnit);
                    }
                    // Ids 1700, 1701 and 1702 use one message class and one record type. The id is
                    // not stored, and State and the unit fields are copied.
                    case 1700:
                    {
                        Messages.FBP1582FaultMessage source = (Messages.FBP1582FaultMessage) M;
                        return new FBP1582Fault(source.OriginId, source.State, source.TimeStamp, source.ControlUnit, source.ExpansionBoard, source.DisplayUnit);
                    }
                    case 1701:
                    {
                        Messages.FBP1582FaultMessage source = (Messages.FBP1582FaultMessage) M;
                        return new FBP1582Fault(source.OriginId, source.State, source.TimeStamp, source.ControlUnit, source.ExpansionBoard, source.DisplayUnit);
                    }
                    case 1702:
                    {
                        Messages.FBP1582FaultMessage source = (Messages.FBP1582FaultMessage) M;
                        return new FBP1582Fault(source.OriginId, source.State, source.TimeStamp, source.ControlUnit, source.ExpansionBoard, source.DisplayUnit);
                    }
                    // Ids 1610, 1611 and 1612 decode identically. FaultType is kept, and the
                    // acknowledge builder sends it back.
                    case 1610:
                    {
                        Messages.DisplayUnit1587FaultMessage source = (Messages.DisplayUnit1587FaultMessage) M;
                        return new DisplayUnit1587Fault(source.OriginId, source.State, source.TimeStamp, source.ControlUnit, source.ExpansionBoard, source.DisplayUnit, source.FaultType);
                    }
                    case 1611:
                    {
                        Messages.DisplayUnit1587FaultMessage source = (Messages.DisplayUnit1587FaultMessage) M;
                        return new DisplayUnit1587Fault(source.OriginId, source.State, source.TimeStamp, source.ControlUnit, source.ExpansionBoard, source.DisplayUnit, source.FaultType);
                    }
                    case 1612:
                    {
                        Messages.DisplayUnit1587FaultMessage source = (Messages.DisplayUnit1587FaultMessage) M;
                        return new DisplayUnit1587Fault(source.OriginId, source.State, source.TimeStamp, source.ControlUnit, source.ExpansionBoard, source.DisplayUnit, source.FaultType);
                    }
                    // Ids 1510, 1511 and 1512 decode identically into EBL512ExpansionBoardFault,
                    // keeping ControlUnit, ExpansionBoard and FaultType.
                    case 1510:
                    {
                        Messages.EBL512ExpansionBoardFaultMessage source = (Messages.EBL512ExpansionBoardFaultMessage) M;
                        return new EBL512ExpansionBoardFault(source.OriginId, source.State, source.TimeStamp, source.ControlUnit, source.ExpansionBoard, source.FaultType);
                    }
                    case 1511:
                    {
                        Messages.EBL512ExpansionBoardFaultMessage source = (Messages.EBL512ExpansionBoardFaultMessage) M;
                        return new EBL512ExpansionBoardFault(source.OriginId, source.State, source.TimeStamp, source.ControlUnit, source.ExpansionBoard, source.FaultType);
                    }
                    case 1512:
                    {
                        Messages.EBL512ExpansionBoardFaultMessage source = (Messages.EBL512ExpansionBoardFaultMessage) M;
                        return new EBL512ExpansionBoardFault(source.OriginId, source.State, source.TimeStamp, source.ControlUnit, source.ExpansionBoard, source.FaultType);
                    }
                    // Ids 1560, 1561 and 1562 decode identically. The message's FanControl is sent
                    // back by the acknowledge builder as the record's Fan.
                    case 1560:
                    {
                        Messages.EBL512FanControlFaultMessage source = (Messages.EBL512FanControlFaultMessage) M;
                        return new EBL512FanControlFault(source.OriginId, source.State, source.TimeStamp, source.ControlUnit, source.FanControl);
                    }
                    case 1561:
                    {
                        Messages.EBL512FanControlFaultMessage source = (Messages.EBL512FanControlFaultMessage) M;
                        return new EBL512FanControlFault(source.OriginId, source.State, source.TimeStamp, source.ControlUnit, source.FanControl);
                    }
                    case 1562:
                    {
                        Messages.EBL512FanControlFaultMessage source = (Messages.EBL512FanControlFaultMessage) M;
                        return new EBL512FanControlFault(source.OriginId, source.State, source.TimeStamp, source.ControlUnit, source.FanControl);
                    }
                    // A disabled loop becomes one of four record types chosen by the technical
                    // loop number's Type: NMAST, BS4 and expansion board zone line each keep
                    // control unit and loop or board fields, and any other type falls through to a
                    // loop unit zone line record keyed only by TechNo.
                    case 1802:
                    {
                        Messages.EBL512LoopDisabledMessage source = (Messages.EBL512LoopDisabledMessage) M;
                        // The type is compared in the order NMAST, BS4, ExpansionBoardZoneline.
                        // The NMAST record keeps no Board, while the BS4 and zone line records
                        // keep ControlUnit, Board and Loop.
                        if (source.TechLoopNumber.Type == eTechnicalLoopNumberType.NMAST)
                        {
                            return new EBL512NMASTLoopDisablement(source.OriginId, source.TimeStamp, source.TechLoopNumber.ControlUnit, source.TechLoopNumber.Loop);
                        }
                        else if (source.TechLoopNumber.Type == eTechnicalLoopNumberType.BS4)
                        {
                            return new BS4LoopDisablement(source.OriginId, source.TimeStamp, source.TechLoopNumber.ControlUnit, source.TechLoopNumber.Board, source.TechLoopNumber.Loop);
                        }
                        else if (source.TechLoopNumber.Type == eTechnicalLoopNumberType.ExpansionBoardZoneline)
                        {
                            return new EBL512ExpansionBoardZoneLineDisablement(source.OriginId, source.TimeStamp, source.TechLoopNumber.ControlUnit, source.TechLoopNumber.Board, source.TechLoopNumber.Loop);
                        }
                        return new EBL512LoopUnitZoneLineDisablement(source.OriginId, source.TimeStamp, source.TechLoopNumber.TechNo);
                    }
                    // Loop enabled is decoded into the same record types as loop disabled, so the
                    // record alone does not tell which of the two messages arrived.
                    case 1803:
                    {
                        Messages.EBL512LoopEnabledMessage source = (Messages.EBL512LoopEnabledMessage) M;
                        // Same branching as for 1802. Both ids must keep matching branches so that
                        // CreateUnitedAcknowledgeMessage finds one of its four loop record types
                        // either way.
                        if (source.TechLoopNumber.Type == eTechnicalLoopNumberType.NMAST)
                        {
                            return new EBL512NMASTLoopDisablement(source.OriginId, source.TimeStamp, source.TechLoopNumber.ControlUnit, source.TechLoopNumber.Loop);
                        }
                        else if (source.TechLoopNumber.Type == eTechnicalLoopNumberType.BS4)
                        {
                            return new BS4LoopDisablement(source.OriginId, source.TimeStamp, source.TechLoopNumber.ControlUnit, source.TechLoopNumber.Board, source.TechLoopNumber.Loop);
                        }
                        else if (source.TechLoopNumber.Type == eTechnicalLoopNumberType.ExpansionBoardZoneline)
                        {
                            return new EBL512ExpansionBoardZoneLineDisablement(source.OriginId, source.TimeStamp, source.TechLoopNumber.ControlUnit, source.TechLoopNumber.Board, source.TechLoopNumber.Loop);
                        }
                        return new EBL512LoopUnitZoneLineDisablement(source.OriginId, source.TimeStamp, source.TechLoopNumber.TechNo);
                    }
                    // Extended ids 1730, 1731 and 1732 share one message class, so all three
                    // decode the same way and the id itself is not kept in the record.
                    case 1730:
                    case 1731:
                    case 1732:
                    {
                        // TechLoopNo, FaultType, Zone and Address are copied.
                        // CreateUnitedAcknowledgeMessage also reads FromSCI and ToSCI from this
                        // record, and those are not passed here.
                        Messages.TechnicalLoopNumberFaultMessage source = (Messages.TechnicalLoopNumberFaultMessage) M;
                        return new TechnicalLoopNumberFault(source.OriginId, source.State, source.TimeStamp, source.TechLoopNo, source.FaultType, source.Zone, source.Address);
                    }
                    // Any ExtendedId not listed yields null, which CreateDeviation passes on as
                    // "not recognised".
                    default:
                        return null;
                }
            }

		    /// <summary>
		    /// Builds the acknowledge or re-enable message for the records that
		    /// CreateUnitedDeviation produces. CreateAcknowledgeFaultMessage calls it first, so
		    /// these types are handled here before any of its own type checks.
		    /// </summary>
		    private IMsgDev.IMessage CreateUnitedAcknowledgeMessage(IMsgDev.IDeviation dev)
		    {
		        // The tests cover the same record types that CreateUnitedDeviation builds. The
		        // trailing 2 is passed as an int literal here, while the V1_1 builders cast it to
		        // byte.
		        if (dev is FBP1582Fault)
                {
		            Deviation.FBP1582Fault fault = (Deviation.FBP1582Fault)dev;
                    // ControlUnit, Board and Unit are sent in the order in which the record took
                    // ControlUnit, ExpansionBoard and DisplayUnit from the 1700-range message.
                    return new Messages.FBP1582FaultMessage(fault.ControlUnit, fault.Board, fault.Unit, 2);
		        }
                if (dev is DisplayUnit1587Fault)
                {
                    Deviation.DisplayUnit1587Fault fault = (Deviation.DisplayUnit1587Fault)dev;
                    return new Messages.DisplayUnit1587FaultMessage(fault.ControlUnit, fault.Board, fault.DisplayUnit, fault.FaultType, 2);
                }
                if (dev is EBL512ExpansionBoardFault)
                {
                    Deviation.EBL512ExpansionBoardFault fault = (Deviation.EBL512ExpansionBoardFault)dev;
                    return new Messages.EBL512ExpansionBoardFaultMessage(fault.ControlUnit, fault.ExpansionBoard, fault.FaultType, 2);
                }
                if (dev is EBL512FanControlFault)
                {
                    Deviation.EBL512FanControlFault fault = (Deviation.EBL512FanControlFault)dev;
                    return new Messages.EBL512FanControlFaultMessage(fault.ControlUnit, fault.Fan, 2);
                }
                // All four loop disablement records become an EnableEBL512LoopRequest. Each
                // rebuilds a TechnicalLoopNumber in its own shape, and this branch uses the
                // two-byte form with control unit and loop only.
                if (dev is EBL512NMASTLoopDisablement)
                {
                    Deviation.EBL512NMASTLoopDisablement dis = (Deviation.EBL512NMASTLoopDisablement)dev;
                    return new Messages.EnableEBL512LoopRequest(new TechnicalLoopNumber((byte)dis.ControlUnit, (byte)dis.Loop));
                }
                if (dev is BS4LoopDisablement)
                {
                    // Control unit, board and loop are each narrowed to byte, so values above 255
                    // keep only their low 8 bits.
                    Deviation.BS4LoopDisablement dis = (Deviation.BS4LoopDisablement)dev;
                    // BS4 and expansion board zone line numbers carry their type explicitly, while
                    // the NMAST number above is built from control unit and loop only.
                    return new Messages.EnableEBL512LoopRequest(new TechnicalLoopNumber((byte)dis.ControlUnit, eTechnicalLoopNumberType.BS4, (byte)dis.Board,(byte)dis.Loop));
                }
                if (dev is EBL512ExpansionBoardZoneLineDisablement)
                {
                    Deviation.EBL512ExpansionBoardZoneLineDisablement dis = (Deviation.EBL512ExpansionBoardZoneLineDisablement)dev;
                    // Board and Input take the last two positions of the number, with
                    // ExpansionBoardZoneline named explicitly.
                    return new Messages.EnableEBL512LoopRequest(new TechnicalLoopNumber((byte)dis.ControlUnit, eTechnicalLoopNumberType.ExpansionBoardZoneline, (byte)dis.Board, (byte)dis.Input));
                }
                if (dev is EBL512LoopUnitZoneLineDisablement)
                {
                    // Matches the fallback branch of the 1802 and 1803 cases, which keep only
                    // TechNo for this record.
                    Deviation.EBL512LoopUnitZoneLineDisablement dis = (Deviation.EBL512LoopUnitZoneLineDisablement)dev;
                    // A loop unit zone line is addressed by TechNo alone; the second argument is
                    // passed as 0.
                    return new Messages.EnableEBL512LoopRequest(new TechnicalLoopNumber(dis.TechNo, 0));
                }
                if (dev is TechnicalLoopNumberFault)
                {
                    // The record splits fault information into FaultType, FromSCI and ToSCI.
                    // TechLoopNo, Zone and Address go back unchanged.
                    Deviation.TechnicalLoopNumberFault fault = (Deviation.TechnicalLoopNumberFault)dev;
                    // FaultType, FromSCI and ToSCI of the record are folded back into one fault
                    // type value for the message by Converter.Convert.
                    return new Messages.TechnicalLoopNumberFaultMessage(fault.TechLoopNo, Converter.Convert(fault.FaultType, fault.FromSCI, fault.ToSCI), fault.Zone, fault.Address, (byte)2);
                }
                // Null lets CreateAcknowledgeFaultMessage go on to its V1_1 type checks.
                return null;
		    }

        }
	}
}
