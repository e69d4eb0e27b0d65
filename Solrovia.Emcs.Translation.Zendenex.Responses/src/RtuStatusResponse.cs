/*
 * Parses an RTU status response message into a set of optional status sections. The constructor
 * reads a main header byte and a variable run of additional header bytes. It then walks the
 * message from the end of the headers, builds each section whose include flag is set, and advances
 * a running offset by that section's DataSize, so each section starts where the previous one
 * ended. Read-only properties expose the results and return null for sections the headers left
 * out. Serialization stores the raw message bytes under a fixed tag and rebuilds the base from
 * them.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Streaming;

#endregion

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    [Serializable]
    public sealed class RtuStatusResponse : StreamingDataBase
    {
        #region Constructor

        public RtuStatusResponse(byte[] data) : base(data)
        {
            // Byte 3 of the message is the main header, and the additional header bytes start at
            // byte 4.
            var mainHeader = (MainHeader) data[3];
            // The number of additional header bytes comes from the HeaderCount bits (mask 0xF0) of
            // the main header; the low four bits are section include flags.
            int dataLength = BytePacker.GetMaskedData((byte) mainHeader, (byte) MainHeader.HeaderCount);
            const int messageOffset = 4;
            var additionalHeaders = new byte[dataLength];
            // Buffer.BlockCopy throws if the message is shorter than 4 + dataLength bytes.
            Buffer.BlockCopy(data, messageOffset, additionalHeaders, 0, dataLength);
            // Running cursor: each included section is built at dataOffset, then dataOffset grows
            // by that section's DataSize. The if-blocks below must stay in message order; moving
            // one would make every later section parse from the wrong position.
            var dataOffset = messageOffset + dataLength;

            if ((mainHeader & MainHeader.ModeStatusIncludedMask) != 0)
            {
                // Mode states, when present, are the first section after the headers.
                modeStatus = new ModeStatesList(data, dataOffset);
                dataOffset += modeStatus.DataSize;
            }

            if ((mainHeader & MainHeader.PanelStatusIncludedMask) != 0)
            {
                // The panel block layout depends on the hardware type read from message byte 0.
                // The four CU1058/CU1059 values get PanelStatus105X, and every other value gets
                // PanelStatusOther.
                switch (RtuType)
                {
                    case LegacyHardwareType.CU1058:        
                    case LegacyHardwareType.CU1059_RAP:
                    case LegacyHardwareType.CU1059_Serial:
                    case LegacyHardwareType.CU1059_RAPorSerial:
                        panelStatus = new PanelStatus105X(data, dataOffset);
                        break;
                    default:
                        panelStatus = new PanelStatusOther(data, dataOffset);
                        break;
                }

                // panelStatus is non-null here because every path of the switch assigns it.
                dataOffset += panelStatus.DataSize;
            }

            if ((mainHeader & MainHeader.AlarmStatusIncludedMask) != 0)
            {
                // InputStatus checks the remaining array length itself and throws
                // ArgumentOutOfRangeException if it is too short.
                inputStatus = new InputStatus(data, dataOffset);
                dataOffset += inputStatus.DataSize;
            }

            if ((mainHeader & MainHeader.OutputStatusIncludedMask) != 0)
            {
                outputStatus = new OutputStatus(data, dataOffset);
                dataOffset += outputStatus.DataSize;
            }

            // additionalHeaders must hold at least one byte; if the header count is zero, this
            // index throws IndexOutOfRangeException. The bits of this byte gate the camera, latch,
            // soak, reader and CCTV sections and supply three options to DeviceInformation.
            var headerData0 = (AdditionalHeader1) additionalHeaders[0];
            if ((headerData0 & AdditionalHeader1.CameraStatusIncludedMask) != 0)
            {
                cameraStatus = new CameraStatus(data, dataOffset);
                dataOffset += cameraStatus.DataSize;
            }

            // The tamper, offline and keyswitch bits do not gate a section of their own; they are
            // passed to DeviceInformation, and the cursor then advances by its DataSize.
            bool isTamperIncluded = (headerData0 & AdditionalHeader1.TamperStatusIncludedMask) != 0;
            bool isOfflineStatusIncluded = (headerData0 & AdditionalHeader1.OfflineStatusIncludedMask) != 0;
            bool isKeyswitchStatusIncluded = (headerData0 & AdditionalHeader1.KeySwitchStatusIncludedMask) != 0;
            // DeviceInformation is built whatever the header flags say, so DeviceStatusData is
            // never null after this constructor.
            deviceInfo = new DeviceInformation(data, dataOffset, isTamperIncluded, isOfflineStatusIncluded,
                                               isKeyswitchStatusIncluded);
            dataOffset += deviceInfo.DataSize;

            if ((headerData0 & AdditionalHeader1.InputLatchStatusIncludedMask) != 0)
            {
                // Latch and soak both use LatchOrSoakStatus, with latch first in the message. That
                // constructor makes no length check, so reads past the array simply report false.
                latchStatus = new LatchOrSoakStatus(data, dataOffset);
                dataOffset += latchStatus.DataSize;
            }

            if ((headerData0 & AdditionalHeader1.SoakStatusIncludedMask) != 0)
            {
                soakStatus = new LatchOrSoakStatus(data, dataOffset);
                dataOffset += soakStatus.DataSize;
            }

            if ((headerData0 & AdditionalHeader1.ReaderStatusIncludedMask) != 0)
            {
                readerStatus = new ReaderStatus(data, dataOffset);
                dataOffset += readerStatus.DataSize;
            }

            if ((headerData0 & AdditionalHeader1.CctvStatusIncludedMask) != 0)
            {
                cctvStatus = new CctvStatus(data, dataOffset);
                dataOffset += cctvStatus.DataSize;
            }

            // The second additional header byte and its seven sections are read only when the
            // header count is at least 2; otherwise those fields stay null.
            if (additionalHeaders.Length > 1)
            {
                var headerData1 = (AdditionalHeader2) additionalHeaders[1];

                if ((headerData1 & AdditionalHeader2.ElevatorFloorStatusIncludedMask) != 0)
                {
                    elevatorStatus = new ElevatorStatus(data, dataOffset);
                    dataOffset += elevatorStatus.DataSize;
                }

                if ((headerData1 & AdditionalHeader2.DriveStatusIncludedMask) != 0)
                {
                    driveStatus = new DriveStatus(data, dataOffset);
                    dataOffset += driveStatus.DataSize;
                }

                if ((headerData1 & AdditionalHeader2.ReaderExtendedStatusIncludedMask) != 0)
                {
                    extendedReaderStatus = new ExtendedReaderStatus(data, dataOffset);
                    dataOffset += extendedReaderStatus.DataSize;
                }

                if ((headerData1 & AdditionalHeader2.PowerMonitorStatusIncludedMask) != 0)
                {
                    powerMonitorStatus = new PowerMonitorStatus(data, dataOffset);
                    dataOffset += powerMonitorStatus.DataSize;
                }

                if ((headerData1 & AdditionalHeader2.VaultControllerStatusIncludedMask) != 0)
                {
                    vaultControllerStatus = new VaultControllerStatus(data, dataOffset);
                    dataOffset += vaultControllerStatus.DataSize;
                }

                if ((headerData1 & AdditionalHeader2.DeviceFirmwareStatusIncludedMask) != 0)
                {
                    deviceFirmwareVersion = new DeviceFirmwareVersion(data, dataOffset);
                    dataOffset += deviceFirmwareVersion.DataSize;
                }

                if ((headerData1 & AdditionalHeader2.InputPointExtendedStatusIncludedMask) != 0)
                {
                    // Extended input status is the last section and throws
                    // ArgumentOutOfRangeException if fewer bytes remain than its size.
                    inputExtendedStatus = new InputExtendedStatus(data, dataOffset);
                    dataOffset += inputExtendedStatus.DataSize;
                }
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes",
            Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents."
            )]
        private RtuStatusResponse(SerializationInfo info, StreamingContext context) : base((byte[]) info.GetValue(StatusDataTag, typeof (byte[])))
        {
        }

        #endregion

        #region Methods

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // info is checked first, so a null argument fails with ArgumentNullException before
            // the base method is called.
            if (info == null)
                throw new ArgumentNullException("info");

            base.GetObjectData(info, context);
            // Stores the full raw message bytes under the same tag that the private constructor
            // reads back.
            info.AddValue(StatusDataTag, GetBytes());
        }

        #endregion

        #region Properties

        protected override ReadOnlyCollection<string> FieldTags
        {
            // Builds a new read-only wrapper over the empty static tags array on each call, so
            // this class adds no field tags.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        /// Indicates the RTU type.
        /// </summary>
        public LegacyHardwareType RtuType
        {
            // Message byte 0 cast to the hardware type; the constructor also uses it to choose the
            // panel status class.
            get { return (LegacyHardwareType) GetMessageByte(0); }
        }

        /// <summary>
        /// Indicates the panel type.
        /// </summary>
        public PanelType PanelType
        {
            get { return (PanelType) GetMessageByte(1); }
        }

        /// <summary>
        /// Indicates the type of primary network.
        /// </summary>
        public SolroviaNetworkType PrimaryCommunicationType
        {
            get { return (SolroviaNetworkType) GetMessageByte(2); }
        }

        /// <summary>
        /// A collection of modes that the system is in.
        /// </summary>
        public ICollection<ModeStates> ModeStatusData
        {
            // Null when the main header did not include mode status; otherwise the collection held
            // by the ModeStatesList.
            get { return modeStatus == null ? null : modeStatus.ModeStatus; }
        }

        /// <summary>
        /// Represents all the status data for the panel.
        /// </summary>
        public PanelStatus PanelStatusData
        {
            // The runtime type is PanelStatus105X for the CU1058/CU1059 types and PanelStatusOther
            // for any other type; the value is null when the panel section was not included.
            get { return panelStatus; }
        }

        /// <summary>
        /// Represents all the status data for the alarm inputs.
        /// </summary>
        public InputStatus InputStatusData
        {
            get { return inputStatus; }
        }

        /// <summary>
        /// Represents all the status data for the alarm outputs.
        /// </summary>
        public OutputStatus OutputStatusData
        {
            get { return outputStatus; }
        }

        /// <summary>
        /// Represents all the status data for the cameras.
        /// </summary>
        public CameraStatus CameraStatus
        {
            get { return cameraStatus; }
        }

        /// <summary>
        /// Represents all the status data for the input latch situations.
        /// </summary>
        public LatchOrSoakStatus InputLatchStatus
        {
            get { return latchStatus; }
        }

        /// <summary>
        /// Represents all the status data for the input soak situations.
        /// </summary>
        public LatchOrSoakStatus InputSoakStatus
        {
            get { return soakStatus; }
        }

        /// <summary>
        /// Represents all the status data for the reader interfaces.
        /// </summary>
        public ReaderStatus ReaderStatusData
        {
            get { return readerStatus; }
        }

        /// <summary>
        /// Represents all the extended status data for the reader interfaces.
        /// </summary>
        public ExtendedReaderStatus ExtendedReaderStatusData
        {
            get { return extendedReaderStatus; }
        }

        /// <summary>
        /// Represents all the CCTV information.
        /// </summary>
        public CctvStatus CctvStatusData
        {
            get { return cctvStatus; }
        }

        /// <summary>
        /// Represents all the elevator status data.
        /// </summary>
        public ElevatorStatus ElevatorStatusData
        {
            get { return elevatorStatus; }
        }

        /// <summary>
        /// Represents all the drive status data.
        /// </summary>
        public DriveStatus DriveStatusData
        {
            get { return driveStatus; }
        }

        /// <summary>
        /// Represents all the status data that isn't explicitly documented in the other areas.
        /// </summary>
        public DeviceInformation DeviceStatusData
        {
            get { return deviceInfo; }
        }

        /// <summary>
        /// Represents all the power monitor data.
        /// </summary>
        public PowerMonitorStatus PowerMonitorStatusData
        {
            get { return powerMonitorStatus; }
        }

        /// <summary>
        /// Represents all the vault controller data.
        /// </summary>
        public VaultControllerStatus VaultControllerStatusData
        {
            get { return vaultControllerStatus; }
        }

        /// <summary>
        /// Represents all the device firmware data.
        /// </summary>
        public DeviceFirmwareVersion DeviceFirmwareVersionData
        {
            get { return deviceFirmwareVersion; }
        }

        /// <summary>
        /// Represents all the extended input points.
        /// </summary>
        public InputExtendedStatus InputExtendedStatusData
        {
            get { return inputExtendedStatus; }
        }

        /// <summary>
        /// <see cref="RtuStatusResponse"/>
        /// </summary>
        public override ZendenexFunctionCode FunctionCode
        {
            // A fixed function code that identifies this message type whatever its content.
            get { return ZendenexFunctionCode.RtuStatusResponse; }
        }

        #endregion

        #region Fields

        #region Statics

        /// <summary>
        /// Key used by both GetObjectData and the deserialization constructor; the two must agree
        /// for a round trip to work.
        /// </summary>
        private static string StatusDataTag = "statusData";
        /// <summary>
        /// Empty, so FieldTags always yields an empty collection.
        /// </summary>
        private static string[] tags = new string[0];

        #endregion

        /// <summary>
        /// Section fields are assigned only in the public constructor and stay null when their
        /// include flag is clear; deviceInfo is set there unconditionally.
        /// </summary>
        private readonly ModeStatesList modeStatus;
        private readonly PanelStatus panelStatus;
        private readonly InputStatus inputStatus;
        private readonly OutputStatus outputStatus;
        private readonly CameraStatus cameraStatus;
        private readonly DeviceInformation deviceInfo;
        private readonly LatchOrSoakStatus latchStatus;
        private readonly LatchOrSoakStatus soakStatus;
        private readonly ReaderStatus readerStatus;
        private readonly CctvStatus cctvStatus;
        private readonly ElevatorStatus elevatorStatus;
        private readonly DriveStatus driveStatus;
        private readonly ExtendedReaderStatus extendedReaderStatus;
        private readonly PowerMonitorStatus powerMonitorStatus;
        private readonly VaultControllerStatus vaultControllerStatus;
        private readonly DeviceFirmwareVersion deviceFirmwareVersion;
        private readonly InputExtendedStatus inputExtendedStatus;

        #endregion

        #region Enums

        /// <summary>
        /// Bits of the first additional header byte, additionalHeaders[0].
        /// </summary>
        [Flags]
        private enum AdditionalHeader1
        {
            CameraStatusIncludedMask = 0x01,
            TamperStatusIncludedMask = 0x02,
            OfflineStatusIncludedMask = 0x04,
            InputLatchStatusIncludedMask = 0x08,
            KeySwitchStatusIncludedMask = 0x10,
            CctvStatusIncludedMask = 0x20,
            SoakStatusIncludedMask = 0x40,
            ReaderStatusIncludedMask = 0x80,
        }

        /// <summary>
        /// Bits of the second additional header byte, read only when at least two header bytes
        /// exist; bit 0x80 has no entry.
        /// </summary>
        [Flags]
        private enum AdditionalHeader2
        {
            ElevatorFloorStatusIncludedMask = 0x01,
            DriveStatusIncludedMask = 0x02,
            ReaderExtendedStatusIncludedMask = 0x04,
            PowerMonitorStatusIncludedMask = 0x08,
            VaultControllerStatusIncludedMask = 0x10,
            DeviceFirmwareStatusIncludedMask = 0x20,
            InputPointExtendedStatusIncludedMask = 0x40
        }

        /// <summary>
        /// Main header byte, data[3]: the low four bits flag the first four sections, and
        /// HeaderCount masks the upper four bits that give the additional header byte count.
        /// </summary>
        private enum MainHeader
        {
            HeaderCount = 0xF0,
            AlarmStatusIncludedMask = 0x01,
            OutputStatusIncludedMask = 0x02,
            ModeStatusIncludedMask = 0x04,
            PanelStatusIncludedMask = 0x08
        }

        #endregion
    }
}
