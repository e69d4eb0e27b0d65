/*
 * Defines the commands this client sends to a control system: each public method validates its
 * arguments, builds a request or acknowledge message through the protocol's message factory and
 * posts it on _Protocol without waiting for a reply. Where the connected system is G3_v20_V2,
 * several commands build EBL512-specific messages instead of the generic factory ones. SSD
 * verification runs in two steps: VerifySSD starts a SystemInformationHandler with one record per
 * control unit in _Document, and its completion callback regenerates each unit's SSD on a
 * background task, compares checksums and raises the result event. Most acknowledge methods post
 * only while _Protocol exists and is running, and otherwise return silently after validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.G3.Deviation;
using BRARINIA.ZENRELIA.G3.Handlers;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using Protocol = BRARINIA.ZENRELIA.MonitoringSystem.Protocol;
using BRARINIA.ZENRELIA.Protocol;
using SerialProtocol = BRARINIA.ZENRELIA.Protocol.SerialProtocol;
using Resources = BRARINIA.ZENRELIA.Resources;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.SSDWriter.G3;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
    public partial class EBLClient: IEBLClient, INotifyPropertyChanged
    {

        #region Validation routines

        /// <summary>
        /// The upper bound comes from Constants.Instance.MaxNumberOfFanControls minus one, so with
        /// 32 fan controls the accepted range is 0 to 31 inclusive; the message text is fixed and
        /// does not follow the constant.
        /// </summary>
        private static void ValidateFanNumberParameter(int fan)
        {
            ValidateParameter(fan, 0, (int)Constants.Instance.MaxNumberOfFanControls - 1, "fan", "Invalid fan number. Valid range for fan number is [0, 31]");
        }

        /// <summary>
        /// Zones 1 to 999 are accepted; the upper bound also guarantees the later (ushort) casts in
        /// the alarm zone and alarm point requests lose nothing.
        /// </summary>
        private static void ValidateZoneParameter(int zone)
        {
            if (zone < 1 || zone > 999)
                throw new ArgumentOutOfRangeException("zone", "Invalid zone. Valid range for zone is [1, 999]");
        }

        /// <summary>
        /// Accepts one more value than ValidateZoneParameter: zone 1000 passes here but would throw
        /// there.
        /// </summary>
        private static void ValidateZoneAndKeyCabinetParameter(int zone)
        {
            if (zone < 1 || zone > 1000)
                throw new ArgumentOutOfRangeException("zone", "Invalid zone. Valid range for zone is [1, 1000]");
        }

        /// <summary>
        /// Addresses 0 to 99 fit in a byte, so the (byte) casts in the alarm point requests keep
        /// the value unchanged.
        /// </summary>
        private static void ValidateAddressParameter(int address)
        {
            if (address < 0 || address > 99)
                throw new ArgumentOutOfRangeException("address", "Invalid address. Valid range for address is [0, 99]");
        }

        private static void ValidateAreaParameter(int area)
        {
            ValidateParameter(area, 1, 999, "area", "Invalid area. Valid range for area is [1, 999]");
        }

        private static void ValidatePointParameter(int point)
        {
            ValidateParameter(point, 1, 99, "point", "Invalid point. Valid range for point is [1, 99]");
        }

        /// <summary>
        /// Both bounds are inclusive; passing min equal to max admits exactly one value, which the
        /// loop unit zone line methods use to allow only input 0.
        /// </summary>
        private static void ValidateParameter(int value, int min, int max, string paramname, string message)
        {
            if (value < min || value > max)
                throw new ArgumentOutOfRangeException(paramname, message);
        }

        #endregion Validation routines

        /// <summary>
        /// The request is posted fire-and-forget; the (byte) cast keeps only the low 8 bits, so it
        /// relies on ValidateControlUnitParameter having limited the range.
        /// </summary>
        public void RestartControlUnit(int controlunit)
        {
            ValidateControlUnitParameter(controlunit);
            _Protocol.PostMessage(_Protocol.MessageFactory.CreateRestartControlUnitRequest((byte)controlunit));
        }

        public void GetPortInfo(int controlunit, eEBLCommunicationPort porttype)
        {
            ValidateControlUnitParameter(controlunit);
            _Protocol.PostMessage(_Protocol.MessageFactory.CreatePortInfoRequest(controlunit, porttype));
        }

        /// <summary>
        /// Polls a fixed set of 30 records, control units 0 through 29, regardless of what the open
        /// document contains.
        /// </summary>
        public void StartSystemInformationHandler()
        {
            // The previous handler is disposed before the field is overwritten so its reference is
            // not dropped while still undisposed.
            if (_SystemInformationHandler != null)
                _SystemInformationHandler.Dispose();

            List<SystemInformationRecord> records = new List<SystemInformationRecord>();
            for (uint i = 0; i < 30; ++i)
            {
                SystemInformationRecord rec = new SystemInformationRecord(i);
                records.Add(rec);
            }

            _SystemInformationHandler = new SystemInformationHandler(records, _Protocol, _Protocol.MessageFactory);
            // The completion handler is attached before Execute so a completion raised during
            // Execute itself is not missed.
            _SystemInformationHandler.OnOperationCompleted += new OperationCompleted(OnSystemInformationHandlerCompleted);
            _SystemInformationHandler.Execute();
        }

        /// <summary>
        /// Checks whether the major and minor version parameters of message R match the version
        /// selected in _Version; for example G3_v20_V2SCA312 accepts only 2.8 and G3_v20_V2 accepts
        /// only 2.7. The two G3_v10 variants additionally require GetIsG3OrUnitedParameter to be
        /// false, and any version not listed returns false.
        /// </summary>
        private bool ValidVersion(IMessage R)
        {
            switch (_Version)
            {
                case eVersion.G3_v10_V101:
                    return !R.GetIsG3OrUnitedParameter() &&
                            R.GetMajorVersionParameter() == 1 &&
                            R.GetMinorVersionParameter() == 1;
                case eVersion.G3_v10_V1:
                    return !R.GetIsG3OrUnitedParameter() &&
                            R.GetMajorVersionParameter() == 1 &&
                            R.GetMinorVersionParameter() == 0;
                case eVersion.G3_v20_V200:
                    return R.GetMajorVersionParameter() == 2 &&
                            R.GetMinorVersionParameter() == 0;
                case eVersion.G3_v20_V2SCA22:
                    return R.GetMajorVersionParameter() == 2 &&
                            R.GetMinorVersionParameter() == 1;
                case eVersion.G3_v20_V2SCA26:
                    return R.GetMajorVersionParameter() == 2 &&
                            R.GetMinorVersionParameter() == 2;
                case eVersion.G3_v20_V2SCA210:
                    return R.GetMajorVersionParameter() == 2 &&
                            R.GetMinorVersionParameter() == 3;
                case eVersion.G3_v20_V2SCA211:
                    return R.GetMajorVersionParameter() == 2 &&
                            R.GetMinorVersionParameter() == 4;
                case eVersion.G3_v20_V2SCA212:
                    return R.GetMajorVersionParameter() == 2 &&
                            R.GetMinorVersionParameter() == 5;
                case eVersion.G3_v20_V2SCA213:
                    return R.GetMajorVersionParameter() == 2 &&
                            R.GetMinorVersionParameter() == 6;
                case eVersion.G3_v20_V2SCA312:
                    return R.GetMajorVersionParameter() == 2 &&
                            R.GetMinorVersionParameter() == 8;
                case eVersion.G3_v20_V2SCA313:
                    return R.GetMajorVersionParameter() == 2 &&
                            R.GetMinorVersionParameter() == 9;
                case eVersion.G3_v20_V2SCA314:
                    return R.GetMajorVersionParameter() == 2 &&
                            R.GetMinorVersionParameter() == 10;
                case eVersion.G3_v20_V2SCA315:
                    return R.GetMajorVersionParameter() == 2 &&
                            R.GetMinorVersionParameter() == 11;
                case eVersion.G3_v30_V3SCA330:
                    return R.GetMajorVersionParameter() == 3 &&
                            R.GetMinorVersionParameter() == 0;
                case eVersion.G3_v30_V3SCA34:
                    return R.GetMajorVersionParameter() == 3 &&
                            R.GetMinorVersionParameter() == 1;
                case eVersion.G3_v30_V3SCA37:
                    return R.GetMajorVersionParameter() == 3 &&
                            R.GetMinorVersionParameter() == 2;
                case eVersion.G3_v30_V3SCA38:
                    return R.GetMajorVersionParameter() == 3 &&
                            R.GetMinorVersionParameter() == 3;
                case eVersion.G3_v30_V3SCA39:
                    return R.GetMajorVersionParameter() == 3 &&
                            R.GetMinorVersionParameter() == 4;
                case eVersion.G3_v30_V3SCA310:
                    return R.GetMajorVersionParameter() == 3 &&
                            R.GetMinorVersionParameter() == 5;
                case eVersion.G3_v30_V3SCA311:
                    return R.GetMajorVersionParameter() == 3 &&
                            R.GetMinorVersionParameter() == 6;
                case eVersion.G3_v30_V3SCA314:
                    return R.GetMajorVersionParameter() == 3 &&
                            R.GetMinorVersionParameter() == 7;
                case eVersion.G3_v20_V2:
                    return R.GetMajorVersionParameter() == 2 &&
                            R.GetMinorVersionParameter() == 7;
                default:
                    return false;
            }
        }

        private void OnSystemInformationHandlerCompleted()
        {

        }

        #region Verify SSD

        /// <summary>
        /// Throws ApplicationException when no document is open or the protocol is not running, so
        /// nothing is disposed or started in those cases.
        /// </summary>
        public void VerifySSD()
        {
            if (_Document == null)
                throw new ApplicationException("No document open, can not verify SSD.");

            if (_Protocol == null || !_Protocol.Running)
                throw new ApplicationException("No communication with webserver, can not verify SSD.");

            if (_SystemInformationHandler != null)
                _SystemInformationHandler.Dispose();

            List<SystemInformationRecord> records = new List<SystemInformationRecord>();
            // One record per control unit Id in the document; a document with no control units
            // yields an empty list and the handler runs with nothing to poll.
            foreach (var cu in _Document.ControlUnits)
            {
                SystemInformationRecord rec = new SystemInformationRecord(cu.Id);
                records.Add(rec);
            }

            _SystemInformationHandler = new SystemInformationHandler(records, _Protocol, _Protocol.MessageFactory);
            // Completion is routed to OnSSDVerifyCompleted, which reads the checksums the handler
            // gathered into these same records.
            _SystemInformationHandler.OnOperationCompleted += new OperationCompleted(OnSSDVerifyCompleted);
            _SystemInformationHandler.Execute();
        }

        /// <summary>
        /// Picks the writer by exact string match on the document version, for example "G3 2.0.1"
        /// gives SSDWriterV3; any other string, including different spacing or case, returns null,
        /// so a caller must handle null.
        /// </summary>
        private ISSDWriter CreateSSDWriter()
        {
            if (_Document.Version == "G3 1.0.1" || _Document.Version == "G3 1.0.2")
                return new SSDWriterV1();
            if (_Document.Version == "G3 1.1")
                return new SSDWriterV2();
            if (_Document.Version == "G3 2.0" || _Document.Version == "G3 2.0.1")
                return new SSDWriterV3();
            if (_Document.Version == "G3 2.1.0")
                return new SSDWriterV4();
            if (_Document.Version == "G3 2.1.5")
                return new SSDWriterV5();
            return null;
        }

        /// <summary>
        /// Runs when the system information handler finishes; the heavy work is moved onto a
        /// thread-pool task so the completion callback returns at once. The result list is created
        /// here but only filled inside the task, and the result event fires from that task after
        /// every record is processed.
        /// </summary>
        void OnSSDVerifyCompleted()
        {
            try
            {
                List<SSDVerifyResultRecord> ssdverifyresult = new List<SSDVerifyResultRecord>();
                EBL512G3StringConverter stringconverter = new EBL512G3StringConverter("UTF-16 Little Endian");

                System.Threading.Tasks.Task.Run(
                    () =>
                    {
                        DebugStringMessage(string.Format("EBLnet: Computing SSD checksum for {0} record(s).", _SystemInformationHandler.Records.Count));
                        foreach (SystemInformationRecord rec in _SystemInformationHandler.Records)
                        {
                            Stopwatch w = new Stopwatch();

                            // A unit that did not answer gets a result record flagged as timed
                            // out, and no SSD is generated for it.
                            if (rec.TimedOut)
                            {
                                ssdverifyresult.Add(new SSDVerifyResultRecord((int)rec.ControlUnit, true));

                                DebugStringMessage(string.Format("EBLnet: SSD checksum for control unit {0} timed out.", rec.ControlUnit));
                            }
                            else
                            {
                                w.Start();

                                // The control unit is looked up by the number reported in the
                                // record, and the writer comes from SSDWriterFactory based on the
                                // document.
                                ControlUnit cu = _Document.FindControlUnit(rec.ControlUnit);
                                ISSDWriter writer = SSDWriterFactory.CreateSSDWriter(_Document);
                                writer.DownloadSSDBackup = true;
                                // PrepareForSSDVerify must run before WriteSSD and
                                // SSDVerifyComplete after the checksum is read, so the unit is
                                // only in its verify state while its SSD is being generated.
                                cu.PrepareForSSDVerify();
                                // The naming convention is found by converting the document's
                                // ConventionId to an index into Convention.Conventions.
                                writer.WriteSSD(_Document, cu, false, stringconverter, Convention.Conventions[Convention.GetIndexFromConventionId(_Document.ConventionId)], false);
                                ushort generated = writer.GetChecksumFromData();
                                cu.SSDVerifyComplete();
                                // The result pairs the checksum the unit reported
                                // (rec.SSDChecksum) with the checksum computed from the
                                // regenerated data, so a consumer can compare the two.
                                ssdverifyresult.Add(new SSDVerifyResultRecord((int)rec.ControlUnit, rec.SSDChecksum, writer.GetChecksumFromData()));

                                w.Stop();

                                DebugStringMessage(string.Format("EBLnet: Computed SSD checksum for control unit {0} in {1} ms with result 0x{2:X4}.", rec.ControlUnit, w.ElapsedMilliseconds, writer.GetChecksumFromData()));

                                // When the ssdpath directory exists, the generated SSD bytes are
                                // saved for inspection; control unit 3 with checksum 0x1A2B
                                // becomes "CU 03 EBLnet Generated 0x1A2B.bin", since {0:00} pads
                                // to two digits and {1:X4} gives four uppercase hex digits.
                                if(System.IO.Directory.Exists(ssdpath))
                                {
                                    byte[] ssd = writer.SSD.ToBytes();
                                    System.IO.File.WriteAllBytes(System.IO.Path.Combine(ssdpath, String.Format("CU {0:00} EBLnet Generated 0x{1:X4}.bin", rec.ControlUnit, generated)), ssd);
                                }
                            }
                        }

                        DebugStringMessage("EBLnet: Invoking event handlers for SSD Verify.");
                        FireOnSSDVerifyResult(ssdverifyresult);
                    }
                );
            }
            catch (Exception ex)
            {
                // This catch covers only what is thrown while creating the list, the converter or
                // the task; exceptions raised inside the task body do not reach it.
                FireOnInternalError(ex);
            }
        }
        #endregion

        #region Messages

        /// <summary>
        /// Internal faults exist only in the local fault list, so acknowledging one just removes it
        /// there and sends nothing. Any other deviation builds its own acknowledge message through
        /// the fault list's MsgDevBridge; a null message means there is nothing to send.
        /// </summary>
        public void Acknowledge(IDeviation D)
        {
            if (D is Deviation.InternalFault)
            {
                _Faults.Remove((IFault)D);
            }
            else
            {
                IMessage msg = D.CreateAcknowledgeMessage(_Faults.MsgDevBridge);
                if (msg != null)
                {
                    _Protocol.PostMessage(msg);
                    // A global disable/enable device type request is also applied locally after
                    // posting, through the global command handlers on version 2.0 or later and
                    // through _Disablements on older versions, so local disablement state follows
                    // the command.
                    if (IsGlobalDisableEnableDeviceTypeRequest(msg))
                    {
                        if (IsV2_0OrLater)
                            GlobalCommandHandlersHandleMessage(msg);
                        else
                            _Disablements.HandleMessage(msg);
                    }
                }
            }
        }

		#region G3

		/// <summary>
		/// Zone and address are validated first, so the ushort and byte casts cannot truncate.
		/// </summary>
		public void DisableAlarmPoint(int zone, int address)
		{
			ValidateZoneParameter(zone);
			ValidateAddressParameter(address);
			_Protocol.PostMessage(_Protocol.MessageFactory.CreateDisableAlarmPointRequest((ushort)zone, (byte)address));
		}

		public void EnableAlarmPoint(int zone, int address)
		{
			ValidateZoneParameter(zone);
			ValidateAddressParameter(address);
			_Protocol.PostMessage(_Protocol.MessageFactory.CreateEnableAlarmPointRequest((ushort)zone, (byte)address));
		}

        /// <summary>
        /// Only the hour and minute of reenableTime are sent, together with the flag true; for
        /// 14:30:45 the request carries 14 and 30, and the date and seconds are dropped.
        /// </summary>
        public void DisableAlarmPoint(int zone, int address, DateTime reenableTime)
        {
            ValidateZoneParameter(zone);
            ValidateAddressParameter(address);
            _Protocol.PostMessage(_Protocol.MessageFactory.CreateDisableAlarmPointRequest((ushort)zone, (byte)address, true, (byte)reenableTime.Hour, (byte)reenableTime.Minute));
        }

		public void DisableAlarmZone(int zone)
		{
			ValidateZoneParameter(zone);
			_Protocol.PostMessage(_Protocol.MessageFactory.CreateDisableAlarmZoneRequest((ushort)zone));
		}

		public void EnableAlarmZone(int zone)
		{
			ValidateZoneParameter(zone);
			_Protocol.PostMessage(_Protocol.MessageFactory.CreateEnableAlarmZoneRequest((ushort)zone));
		}

        /// <summary>
        /// As with the alarm point overload, only the hour and minute of reenableTime are sent,
        /// with the flag set to true.
        /// </summary>
        public void DisableAlarmZone(int zone, DateTime reenableTime)
        {
            ValidateZoneParameter(zone);
            _Protocol.PostMessage(_Protocol.MessageFactory.CreateDisableAlarmZoneRequest((ushort)zone, true, (byte)reenableTime.Hour, (byte)reenableTime.Minute));
        }

		/// <summary>
		/// For G3_v20_V2 the request is built directly from a TechnicalLoopNumber; other versions
		/// use the factory's generic loop disable request.
		/// </summary>
		public void DisconnectNMASTLoop(int controlunit, int loop)
		{
			if (Version == eVersion.G3_v20_V2)
			{
				DisableEBL512LoopRequest msg = new DisableEBL512LoopRequest(new TechnicalLoopNumber((byte)controlunit, (byte)loop));
				_Protocol.PostMessage(msg);
			}
			else
			{
				IMessage msg = MessageFactory.CreateDisableLoopRequest((byte)controlunit, (byte)loop);
				_Protocol.PostMessage(msg);
			}
		}

		/// <summary>
		/// Mirrors DisconnectNMASTLoop: the EBL512 enable request for G3_v20_V2 and the factory's
		/// loop enable request for every other version.
		/// </summary>
		public void ReconnectNMASTLoop(int controlunit, int loop)
		{
			if (Version == eVersion.G3_v20_V2)
			{
				EnableEBL512LoopRequest msg = new EnableEBL512LoopRequest(new TechnicalLoopNumber((byte)controlunit, (byte)loop));
				_Protocol.PostMessage(msg);
			}
			else
			{
				IMessage msg = MessageFactory.CreateEnableLoopRequest((byte)controlunit, (byte)loop);
				_Protocol.PostMessage(msg);
			}
		}

		/// <summary>
		/// The relay and voltage output methods differ only in the third factory argument, 0 for
		/// relay outputs and 1 for voltage outputs; both pass 4 as the second argument.
		/// </summary>
		public void DisableControlUnitRelayOutput(int controlunit, int output)
		{
			ValidateControlUnitParameter(controlunit);
			IMessage msg = _Protocol.MessageFactory.CreateDisableOutputRequest((byte)controlunit, 4, 0, (byte)output);
			_Protocol.PostMessage(msg);
		}

		public void EnableControlUnitRelayOutput(int controlunit, int output)
		{
			ValidateControlUnitParameter(controlunit);
			IMessage msg = _Protocol.MessageFactory.CreateEnableOutputRequest((byte)controlunit, 4, 0, (byte)output);
			_Protocol.PostMessage(msg);
		}

		public void EnableControlUnitVoltageOutput(int controlunit, int output)
		{
			ValidateControlUnitParameter(controlunit);
			IMessage msg = _Protocol.MessageFactory.CreateEnableOutputRequest((byte)controlunit, 4, 1, (byte)output);
			_Protocol.PostMessage(msg);
		}

		public void DisableControlUnitVoltageOutput(int controlunit, int output)
		{
			ValidateControlUnitParameter(controlunit);
			IMessage msg = _Protocol.MessageFactory.CreateDisableOutputRequest((byte)controlunit, 4, 1, (byte)output);
			_Protocol.PostMessage(msg);
		}

        /// <summary>
        /// The expansion board output methods pass 6 and the board number where the control unit
        /// output methods pass 4 and 0 or 1; no argument is range checked here, and each is cast to
        /// byte.
        /// </summary>
        public void EnableExpansionBoardOutput(int controlunit, int board, int output)
        {
            IMessage msg = _Protocol.MessageFactory.CreateEnableOutputRequest((byte)controlunit, 6, (byte)board, (byte)output);
            _Protocol.PostMessage(msg);
        }

        public void DisableExpansionBoardOutput(int controlunit, int board, int output)
        {
            IMessage msg = _Protocol.MessageFactory.CreateDisableOutputRequest((byte)controlunit, 6, (byte)board, (byte)output);
            _Protocol.PostMessage(msg);
        }

		public void DisableExpansionBoardZoneLine(int controlunit, int board, int input)
		{
			ValidateControlUnitParameter(controlunit);
			ValidateExpansionBoardParameter(board);
			// The input is checked against ValidateParameter's inclusive bounds of 0 and 8.
			ValidateParameter(input, 0, 8, "input", "Illegal value of input (0-7)");

			// G3_v20_V2 uses the EBL512 expansion board zone line request; every other version
			// uses the generic one.
			if (Version == eVersion.G3_v20_V2)
			{
				IMessage msg = MessageFactory.CreateDisableEBL512ExpansionBoardZoneLineInputRequest(controlunit, board, input);
				_Protocol.PostMessage(msg);
			}
			else
			{
				IMessage msg = MessageFactory.CreateDisableExpansionBoardZoneLineInputRequest(controlunit, board, input);
				_Protocol.PostMessage(msg);
			}
		}

		public void EnableExpansionBoardZoneLine(int controlunit, int board, int input)
		{
			ValidateControlUnitParameter(controlunit);
			ValidateExpansionBoardParameter(board);
			ValidateParameter(input, 0, 8, "input", "Illegal value of input (0-7)");

			if (Version == eVersion.G3_v20_V2)
			{
				IMessage msg = MessageFactory.CreateEnableEBL512ExpansionBoardZoneLineInputRequest(controlunit, board, input);
				_Protocol.PostMessage(msg);
			}
			else
			{
				IMessage msg = MessageFactory.CreateEnableExpansionBoardZoneLineInputRequest(controlunit, board, input);
				_Protocol.PostMessage(msg);
			}
		}

		public void DisableLoopUnitZoneLine(TechnicalNumber techno, int input)
		{
			ValidateTechnicalNumberParameter(techno);
			// Minimum and maximum are both 0, so any input other than 0 throws before a message is
			// built.
			ValidateParameter(input, 0, 0, "input", "Illegal value of input (only input 0 is allowed for loop unit zone lines).");

			if (Version == eVersion.G3_v20_V2)
			{
				IMessage msg = MessageFactory.CreateDisableEBL512LoopUnitZoneLineInputRequest(techno, input);
				_Protocol.PostMessage(msg);
			}
			else
			{
				IMessage msg = MessageFactory.CreateDisableLoopUnitZoneLineInputRequest(techno, input);
				_Protocol.PostMessage(msg);
			}
		}

		public void EnableLoopUnitZoneLine(TechnicalNumber techno, int input)
		{
			ValidateTechnicalNumberParameter(techno);
			ValidateParameter(input, 0, 0, "input", "Illegal value of input (only input 0 is allowed for loop unit zone lines).");

			if (Version == eVersion.G3_v20_V2)
			{
				IMessage msg = MessageFactory.CreateEnableEBL512LoopUnitZoneLineInputRequest(techno, input);
				_Protocol.PostMessage(msg);
			}
			else
			{
				IMessage msg = MessageFactory.CreateEnableLoopUnitZoneLineInputRequest(techno, input);
				_Protocol.PostMessage(msg);
			}
		}

		public void AcknowledgeControlUnitFault(int controlunit, eControlUnitFaultType faultType)
		{
			ValidateControlUnitParameter(controlunit);
			// The fault type is checked as a raw integer from 0 to 43, so an enum value outside
			// that span, even if defined, is rejected.
			if ((int)faultType < 0 || (int)faultType > 43)
				throw new ArgumentOutOfRangeException("faultType", "Invalid fault type");
			_Faults.FindControlUnitFault(controlunit, faultType);

			// Validation throws whether or not the protocol is running; only the posting step is
			// skipped when there is no running protocol.
			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateAcknowledgeControlUnitFaultMessage(controlunit, faultType);
				_Protocol.PostMessage(msg);
			}
		}

		public void AcknowledgeControlUnitInputFault(int controlunit, int input)
		{
			ValidateControlUnitParameter(controlunit);
			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateAcknowledgeControlUnitInputFaultMessage(controlunit, input);
				_Protocol.PostMessage(msg);
			}
		}

		public void AcknowledgeRestartFault(int controlunit, eRestartCause cause)
		{
			ValidateControlUnitParameter(controlunit);
			if (_Protocol != null && _Protocol.Running)
			{
				// The stored restart fault supplies the address sent in the acknowledgement; when
				// no matching fault is found, address 0 is sent.
				G3.Deviation.RestartFault probe = _Faults.FindRestartFault(controlunit, cause);
				IMessage msg = MessageFactory.CreateAcknowledgeRestartFaultMessage(controlunit, cause, (uint)(probe != null ? probe.Address : 0));
				_Protocol.PostMessage(msg);
			}
		}

		public void AcknowledgeLoopUnitFault(TechnicalNumber technicalNumber, eLoopUnitFaultType faultType)
		{
			if (!technicalNumber.IsValid)
				throw new ArgumentOutOfRangeException("technicalNumber", "Invalid technical number.");
			// The valid span is taken from the first and last enum members used as bounds, so new
			// fault types must lie between LU_INTERNAL_FAULT and LU_COMM_FAILED to be accepted.
			if ((int)faultType < (int)eLoopUnitFaultType.LU_INTERNAL_FAULT || (int)faultType > (int)eLoopUnitFaultType.LU_COMM_FAILED)
				throw new ArgumentOutOfRangeException("faultType", "Invalid fault type");

			if (_Protocol != null && _Protocol.Running)
			{
				G3.Deviation.LoopUnitFault probe = _Faults.FindLoopUnitFault(technicalNumber, faultType);

				ushort zone = 0;
				byte address = 0;
				// Zone and address are filled in only when the stored fault has exactly one
				// zone/address pair; with none or several, both stay 0.
				if (probe != null && probe.ZoneAddresses.Length == 1)
				{
					zone = (ushort)probe.ZoneAddresses[0].Zone;
					address = (byte)probe.ZoneAddresses[0].Address;
				}

				// The device type flags come from the stored fault when one is found, otherwise
				// GENERAL is sent.
				IMessage msg = MessageFactory.CreateAcknowledgeLoopUnitFault(faultType, technicalNumber, probe != null ? probe.DeviceTypeFlags : eOutputTypeFlags.GENERAL, zone, address);
				_Protocol.PostMessage(msg);
			}
		}

		public void AcknowledgeIOMatrixFault(int controlunit, int loop, int board, eIOMatrixBoardFaultType type)
		{
			ValidateControlUnitParameter(controlunit);
			ValidateLoopParameter(loop);
			ValidateExpansionBoardParameter(board);
			// Only fault types 0, 1 and 2 are accepted.
			if ((int)type < 0 || (int)type > 2)
				throw new ArgumentOutOfRangeException("type", "Invalid fault type");

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateAcknowledgeIOMatrixBoardFaultMessage(controlunit, loop, board, type);
				_Protocol.PostMessage(msg);
			}
		}

		public void AcknowledgeNMASTLoopFault(int controlunit, int loop, int fromSCI, int toSCI, eLoopFaultType faultType)
		{
			ValidateControlUnitParameter(controlunit);
			ValidateLoopParameter(loop);
			// Fault types 0 to 7 are accepted; fromSCI and toSCI are passed on unchecked.
			if ((int)faultType < 0 || (int)faultType > 7)
				throw new ArgumentOutOfRangeException("faultType", "Invalid fault type");

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateAcknowledgeNMASTLoopFaultMessage(controlunit, loop, fromSCI, toSCI, faultType);
				_Protocol.PostMessage(msg);
			}
		}

		public void AcknowledgeExpansionBoardFault(int controlunit, int board, eNMASTExpansionBoardFaultType faultType)
		{
			ValidateControlUnitParameter(controlunit);
			ValidateExpansionBoardParameter(board);
			if ((int)faultType < (int)eNMASTExpansionBoardFaultType.IO_INTERNAL_FAULT || (int)faultType > (int)eNMASTExpansionBoardFaultType.IO_COMM_FAILED)
				throw new ArgumentOutOfRangeException("faultType", "Invalid fault type");

			if (_Protocol != null && _Protocol.Running)
			{
				// As for loop unit faults, the stored fault's device type flags are used when
				// found, with GENERAL as the fallback.
				NMASTExpansionBoardFault probe = _Faults.FindNMASTExpansionBoardFault(controlunit, board, faultType);
				IMessage msg = MessageFactory.CreateAcknowledgeExpansionBoardFaultMessage(controlunit, board, faultType, probe != null ? probe.DeviceTypeFlags : eOutputTypeFlags.GENERAL);
				_Protocol.PostMessage(msg);
			}
		}

		public void AcknowledgeDisplayUnitFault(int controlunit, int displayUnit, eDUFaultType faultType)
		{
			ValidateControlUnitParameter(controlunit);
			ValidateDisplayUnitParameter(displayUnit);
			// Fault types 0 to 130 are accepted as raw integers.
			if ((int)faultType < 0 || (int)faultType > 130)
				throw new ArgumentOutOfRangeException("faultType", "Invalid fault type");

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateAcknowledgeDisplayUnitFaultMessage(controlunit, displayUnit, faultType);
				_Protocol.PostMessage(msg);
			}
		}

		public void AcknowledgeSystemCommunicationFault(int fromcontrolunit, int tocontrolunit, int network)
		{
			// Both ends of the faulty link are validated; the network number is passed on
			// unchecked.
			ValidateControlUnitParameter(fromcontrolunit);
			ValidateControlUnitParameter(tocontrolunit);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateAcknowledgeSystemCommunicationFaultMessage(fromcontrolunit, tocontrolunit, network);
				_Protocol.PostMessage(msg);
			}
		}

        public void AcknowledgeExternalFault(int controlunit, int faultnumber)
        {
            if (_Protocol != null && _Protocol.Running)
            {
                // Here validation sits inside the running check, so with no running protocol an
                // invalid control unit does not throw.
                ValidateControlUnitParameter(controlunit);
                IMessage msg = MessageFactory.CreateAcknowledgeExternalFaultMessage(controlunit, faultnumber);
                _Protocol.PostMessage(msg);
            }
        }

        public void AcknowledgeKeyCabinetFault(int controlunit, int keycabinetnumber)
        {
            ValidateControlUnitParameter(controlunit);
            
            if (_Protocol != null && _Protocol.Running)
            {
                // The key cabinet number is sent as the fault number of an external fault
                // acknowledgement.
                IMessage msg = MessageFactory.CreateAcknowledgeExternalFaultMessage(controlunit, keycabinetnumber);
                _Protocol.PostMessage(msg);
            }
        }

       public void AcknowledgeControlUnitOutputFault(int controlunit, int output, eOutputType type)
        {
            ValidateControlUnitParameter(controlunit);
            if (_Protocol != null && _Protocol.Running)
            {
                // Output number and type go to the factory unchecked; only the control unit is
                // validated.
                IMessage msg = MessageFactory.CreateAcknowledgeControlUnitOutputFaultMessage(controlunit, output, type);
                _Protocol.PostMessage(msg);
            }
        }

		public void AcknowledgeLoopUnitOutputFault(TechnicalNumber techno, int output, eOutputType outputtype)
		{
			// The technical number is validated even when nothing is posted because the protocol
			// is not running.
			ValidateTechnicalNumberParameter(techno);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateAcknowledgeLoopUnitOutputFaultMessage(techno, output, outputtype);
				_Protocol.PostMessage(msg);
			}
		}

		public void AcknowledgeExpansionBoardOutputFault(int controlunit, int board, int output, eOutputTypeFlags outputtypeflags)
		{
			ValidateControlUnitParameter(controlunit);
			ValidateExpansionBoardParameter(board);

			if (_Protocol != null && _Protocol.Running)
			{
				// The output type flags from the caller are passed through unchanged; output is
				// not range checked.
				IMessage msg = MessageFactory.CreateAcknowledgeExpansionBoardOutputFaultMessage(controlunit, board, output, outputtypeflags);
				_Protocol.PostMessage(msg);
			}
		}

		public void AcknowledgeLoopUnitInputFault(TechnicalNumber techno, int input)
		{
			ValidateTechnicalNumberParameter(techno);

			if (_Protocol != null && _Protocol.Running)
			{
				// The input number is not range checked; only the technical number is validated.
				IMessage msg = MessageFactory.CreateAcknowledgeLoopUnitInputFaultMessage(techno, input);
				_Protocol.PostMessage(msg);
			}
		}

		public void AcknowledgeExpansionBoardInputFault(int controlunit, int board, int input, int zone, int address, eExpansionBoardInputFaultType faulttype)
		{
			ValidateControlUnitParameter(controlunit);
			ValidateExpansionBoardParameter(board);

			if (_Protocol != null && _Protocol.Running)
			{
				// Input, zone, address and fault type go to the factory unchecked; only the
				// control unit and board are validated.
				IMessage msg = MessageFactory.CreateAcknowledgeExpansionBoardInputFaultMessage(controlunit, board, input, zone, address, faulttype);
				_Protocol.PostMessage(msg);
			}
		}

        public void AcknowledgeInterlockingFault(int area, int point, bool inputactive)
        {
            // Area must be 1 to 999 and point 1 to 99; only these two values are passed to the
            // message factory.
            ValidateAreaParameter(area);
            ValidatePointParameter(point);

            if (_Protocol != null && _Protocol.Running)
            {
                IMessage msg = MessageFactory.CreateAcknowledgeInterlockingCombinationFaultMessage(area, point);
                _Protocol.PostMessage(msg);
            }
        }

		public void AcknowledgeFanControlFault(TechnicalNumber technicalNumber, int fan)
		{
			ValidateTechnicalNumberParameter(technicalNumber);
			// The fan number is limited by the MaxNumberOfFanControls constant through
			// ValidateFanNumberParameter.
			ValidateFanNumberParameter(fan);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateAcknowledgeFanControlFaultMessage(technicalNumber, fan);
				_Protocol.PostMessage(msg);
			}
		}

		#endregion G3

        #endregion Messages

    }
}
