/*
 * Builds the binary port parameter blocks for serial-attached third-party protocols from the site
 * manager's protocol objects. Each protocol has its own translate overload, and they all follow
 * the same pattern. Each one rejects a null protocol, creates the block, stores a block-specific
 * size in the shared blockSize field and sets the priority. It then copies or converts fields from
 * LinkLevel.GeneralParameterSetting and finally hands the block to setSerial for the common
 * asynchronous driver settings. A TimeSpan setting is converted to a whole number of seconds,
 * minutes or tenths of a second, and any fraction is truncated. Because every overload overwrites
 * blockSize, the field only holds the size of the block built by the most recent call. getPort
 * separately finds the cached port whose PhysicalId equals the portNumber field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using AlveViks = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using PortPriority = Solrovia.Emcs.Translation.Zendenex.Configuration.PortPriority;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed partial class PortParameterTranslator : IConfigurationTranslator<ObjectBase>
    {
        private ElevatorHighLevelInterfaceSerial translate(PortPriority priority, ElevatorInterfaceOverSerialProtocol protocol)
        {
            if (protocol == null)
            {
                throw new ArgumentNullException("protocol");
            }

            ElevatorHighLevelInterfaceSerial param = new ElevatorHighLevelInterfaceSerial();
            // Each overload writes its own constant here, so a reader of blockSize must read it
            // after the call for the block it needs and before the next translate call.
            blockSize = 21;
            param.Priority = priority;
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.ElevatorInterfaceOverSerialGeneralParameter settings = protocol.LinkLevel.GeneralParameterSetting;

            // The switch maps each source enum to the target enum by case, so the numeric values
            // of the two enums do not have to agree. PACPACKET becomes PACCOM rather than a target
            // member of the same name. A setting with no matching case leaves ElevatorType at its
            // default.
            switch (settings.ElevatorType)
            {
                case AlveViks.ElevatorType.PACPIC:
                    param.ElevatorType = Solrovia.Emcs.Translation.Zendenex.Configuration.ElevatorType.PACPIC;
                    break;
                case AlveViks.ElevatorType.PACPACKET:
                    param.ElevatorType = Solrovia.Emcs.Translation.Zendenex.Configuration.ElevatorType.PACCOM;
                    break;
                case AlveViks.ElevatorType.ELEVONIC:
                    param.ElevatorType = Solrovia.Emcs.Translation.Zendenex.Configuration.ElevatorType.ELEVONIC;
                    break;
            }

            // Groups is a comma-separated list of 1-based group numbers. For example, "1,3" sets
            // bits 0 and 2 of the 8-bit mask. An empty string yields one empty token, which makes
            // Convert.ToInt32 throw FormatException. A number outside 1 to 8 makes BitArray.Set
            // throw ArgumentOutOfRangeException. A repeated number just sets the same bit again.
            string[] tokens = settings.Groups.Split(',');
            BitArray bits = new BitArray(8);
            foreach (string token in tokens)
            {
                // Int32 parsing with the invariant culture accepts surrounding spaces, so "1, 3"
                // is read the same as "1,3".
                bits.Set(Convert.ToInt32(token, CultureInfo.InvariantCulture) - 1, true);
            }
            param.SetGroupMask(bits);

            param.MaxLevels = settings.MaxLevels;
            // TotalSeconds is truncated by the cast, so a poll time of 2.7 seconds is stored as 2.
            param.SlowPollTime = (int)settings.PollTime.TotalSeconds;
            // The cast applies to TotalMilliseconds before the integer division, giving whole
            // tenths of a second. For example, 1250 ms becomes 1250 / 100 = 12, and anything under
            // 100 ms becomes 0.
            param.ResponseTime = (int)settings.ResponseTime.TotalMilliseconds / 100;
            param.MaxRetry = settings.MaxRetries;
            param.ProcessMultipleResponses = settings.ProcessMultipleResponses;
            param.IgnoreNoResponses = settings.IgnoreNoResponse;
            // The poll delay uses the same tenths-of-a-second conversion as ResponseTime, so 450
            // ms gives a DelayCount of 4.
            param.DelayCount = (int)settings.PollDelay.TotalMilliseconds / 100;
            // Only whole minutes are kept, so 90 seconds is stored as 1.
            param.ResendAccesses = (int)settings.ResendAccessedFloorsTime.TotalMinutes;

            // setSerial fills the serial fields that every block shares, so these
            // protocol-specific fields and the serial fields end up in one block.
            setSerial(param, protocol.LinkLevel.AsynchronousDriver);

            return param;
        }

        /// <summary>
        /// Builds the alarm-receiver serial block. Only the 300A receiver type is mapped, and any
        /// other type leaves VelveroType unset.
        /// </summary>
        private VelveroSerial translate(PortPriority priority, VelveroOverSerialProtocol protocol)
        {
            if (protocol == null)
            {
                throw new ArgumentNullException("protocol");
            }
            VelveroSerial param = new VelveroSerial();
            blockSize = 25;
            param.Priority = priority;
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.VelveroOverSerialGeneralParameter settings = protocol.LinkLevel.GeneralParameterSetting;

            // Only one receiver type has a case, so a settings object with any other type returns
            // a block whose VelveroType keeps its default value.
            switch (settings.ReceiverType)
            {
                case AlveViks.VelveroReceiverType.Velvero300A:
                    param.VelveroType = Solrovia.Emcs.Translation.Zendenex.Configuration.VelveroType.Velvero_300A;
                    break;
            }

            // The offline timer is stored in whole seconds, while the update and reset times below
            // are stored in whole minutes.
            param.OfflineTimer = (int)settings.OfflineTime.TotalSeconds;
            param.UpdateTime = (int)settings.UpdateTime.TotalMinutes;
            param.Account = settings.AccountId;
            // A reset time of 150 seconds is truncated to 2 minutes.
            param.SerialCommunicationControllerResetTime = (int)settings.SccResetTimeWhenOffline.TotalMinutes;

            setSerial(param, protocol.LinkLevel.AsynchronousDriver);

            return param;
        }

        private DvrSerial translate(PortPriority priority, DvrOverSerialProtocol protocol)
        {
            if (protocol == null)
            {
                throw new ArgumentNullException("protocol");
            }

            DvrSerial param = new DvrSerial();
            blockSize = 48;
            param.Priority = priority;
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.DvrOverSerialGeneralParameter settings = protocol.LinkLevel.GeneralParameterSetting;

            // A DvrType without a case here leaves the block's DvrType at its default.
            switch (settings.DvrType)
            {
                case AlveViks.DvrType.PelcoD:
                    param.DvrType = Solrovia.Emcs.Translation.Zendenex.Configuration.DvrType.PelcoD;
                    break;
                case AlveViks.DvrType.PelcoP:
                    param.DvrType = Solrovia.Emcs.Translation.Zendenex.Configuration.DvrType.PelcoP;
                    break;
            }

            param.SerialCommunicationControllerResetTime = (int)settings.SccResetTimeWhenOffline.TotalMinutes;
            param.DeviceId = settings.DeviceId;
            // The IdlePolls TimeSpan is carried into PollTime as whole seconds, so 30.9 seconds
            // becomes 30.
            param.PollTime = (int)settings.IdlePolls.TotalSeconds;
            // The negative-acknowledgement limit is copied unchanged.
            param.MaxNak = settings.MaxNegativeAcknowledgements;

            setSerial(param, protocol.LinkLevel.AsynchronousDriver);

            return param;
        }

        private ModbusSerial translate(PortPriority priority, ModbusOverSerialProtocol protocol)
        {
            if (protocol == null)
            {
                throw new ArgumentNullException("protocol");
            }

            ModbusSerial param = new ModbusSerial();
            blockSize = 16;
            param.Priority = priority;
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.ModbusOverSerialGeneralParameter settings = protocol.LinkLevel.GeneralParameterSetting;

            // The transmission mode and interface mode are mapped independently. An unmatched
            // value in either switch leaves only that field at its default.
            switch (settings.TransmissionMode)
            {
                case AlveViks.ModbusTransmissionMode.ASCII:
                    param.TransmissionMode = Solrovia.Emcs.Translation.Zendenex.Configuration.ModbusTransmissionMode.ASCII;
                    break;
                case AlveViks.ModbusTransmissionMode.RTU:
                    param.TransmissionMode = Solrovia.Emcs.Translation.Zendenex.Configuration.ModbusTransmissionMode.RTU;
                    break;
            }

            switch (settings.InterfaceMode)
            {
                case AlveViks.ModbusInterfaceMode.SecondaryMode:
                    param.InterfaceMode = Solrovia.Emcs.Translation.Zendenex.Configuration.ModbusInterfaceMode.SecondaryMode;
                    break;
                case AlveViks.ModbusInterfaceMode.TertiaryMode:
                    param.InterfaceMode = Solrovia.Emcs.Translation.Zendenex.Configuration.ModbusInterfaceMode.TertiaryMode;
                    break;
            }

            // PollRate is always taken as whole seconds of the TimeSpan, whatever the flag on the
            // next line says.
            param.PollRate = (int)settings.PollRate.TotalSeconds;
            // The flag is inverted, so PollRateUnit is true when PollRateInSeconds is false, and
            // false when it is true.
            param.PollRateUnit = !settings.PollRateInSeconds;
            // The response timeout is truncated to whole seconds, so anything under one second
            // becomes 0.
            param.ResponseTimeout = (int)settings.ResponseTimeout.TotalSeconds;

            setSerial(param, protocol.LinkLevel.AsynchronousDriver);

            return param;
        }

        private WyrelessAccessSerial translate(PortPriority priority, WyrelessAccessOverSerialProtocol protocol)
        {
            if (protocol == null)
            {
                throw new ArgumentNullException("protocol");
            }

            WyrelessAccessSerial param = new WyrelessAccessSerial();
            blockSize = 16;
            param.Priority = priority;
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.WyrelessAccessOverSerialGeneralParameter settings = protocol.LinkLevel.GeneralParameterSetting;

            // Each of the four address ranges has its own case. Any other value leaves
            // AddressRange at its default.
            switch (settings.AddressRange)
            {
                case AlveViks.WyrelessAddressRange.WyrelessAddresses0_50:
                    param.AddressRange = Solrovia.Emcs.Translation.Zendenex.Configuration.WyrelessAddressRange.WyrelessAddresses0_50;
                    break;
                case AlveViks.WyrelessAddressRange.WyrelessAddresses0_100:
                    param.AddressRange = Solrovia.Emcs.Translation.Zendenex.Configuration.WyrelessAddressRange.WyrelessAddresses0_100;
                    break;
                case AlveViks.WyrelessAddressRange.WyrelessAddresses0_150:
                    param.AddressRange = Solrovia.Emcs.Translation.Zendenex.Configuration.WyrelessAddressRange.WyrelessAddresses0_150;
                    break;
                case AlveViks.WyrelessAddressRange.WyrelessAddresses0_200:
                    param.AddressRange = Solrovia.Emcs.Translation.Zendenex.Configuration.WyrelessAddressRange.WyrelessAddresses0_200;
                    break;
            }

            // Both the poll period and the response timeout are stored in tenths of a second. For
            // example, a 2 second period becomes 2000 / 100 = 20.
            param.PollRate = (int)settings.PollPeriod.TotalMilliseconds / 100;
            param.ResponseTime = (int)settings.ResponseTimeout.TotalMilliseconds / 100;

            setSerial(param, protocol.LinkLevel.AsynchronousDriver);

            return param;
        }

        private TimeconAccessSerial translate(PortPriority priority, TimeconAccessOverSerialProtocol protocol)
        {
            if (protocol == null)
            {
                throw new ArgumentNullException("protocol");
            }

            TimeconAccessSerial param = new TimeconAccessSerial();
            blockSize = 22;
            param.Priority = priority;
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.TimeconAccessOverSerialGeneralParameter settings = protocol.LinkLevel.GeneralParameterSetting;

            // MessageRetries is copied before the response time is converted. Neither step depends
            // on the other, so the order has no effect.
            param.MessageRetries = settings.MessageRetries;
            param.ResponseTime = (int)settings.ResponseTimeout.TotalMilliseconds / 100;

            // A ConnectedTo value without a case leaves PortConnected at its default.
            switch (settings.ConnectedTo)
            {
                case AlveViks.TimeconConnectionType.Concentrator:
                    param.PortConnected = Solrovia.Emcs.Translation.Zendenex.Configuration.TimeconConnectionType.Concentrator;
                    break;
                case AlveViks.TimeconConnectionType.Tcp:
                    param.PortConnected = Solrovia.Emcs.Translation.Zendenex.Configuration.TimeconConnectionType.Tcp;
                    break;
            }

            // The host address string is passed through unchanged, without parsing or checking.
            param.HostAddress = settings.HostIPAddress;

            setSerial(param, protocol.LinkLevel.AsynchronousDriver);

            return param;
        }

        private IrisSerial translate(PortPriority priority, IrisOverSerialProtocol protocol)
        {
            if (protocol == null)
            {
                throw new ArgumentNullException("protocol");
            }

            IrisSerial param = new IrisSerial();
            blockSize = 14;
            param.Priority = priority;
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.IrisOverSerialGeneralParameter settings = protocol.LinkLevel.GeneralParameterSetting;

            // Only the retry count and the reset time come from the general settings for this
            // block. The reset time is stored in whole minutes.
            param.RetriesBeforeOffline = settings.RetriesBeforeOffline;
            param.SerialCommunicationControllerResetTime = (int)settings.SccResetTimeWhenOffline.TotalMinutes;

            setSerial(param, protocol.LinkLevel.AsynchronousDriver);

            return param;
        }

        private AperioSerial translate(PortPriority priority, AperioOverSerialProtocol protocol)
        {
            if (protocol == null)
            {
                throw new ArgumentNullException("protocol");
            }

            AperioSerial param = new AperioSerial();
            blockSize = 13;
            param.Priority = priority;
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.AperioOverSerialGeneralParameter settings = protocol.LinkLevel.GeneralParameterSetting;

            // Offset is the only protocol-specific field copied for this block type.
            param.Offset = settings.Offset;

            setSerial(param, protocol.LinkLevel.AsynchronousDriver);

            return param;
        }

        private LikonSerial translate(PortPriority priority, LikonOverSerialProtocol protocol)
        {
            if (protocol == null)
            {
                throw new ArgumentNullException("protocol");
            }

            // This block takes no general settings. It only gets the priority and the shared
            // serial fields from setSerial.
            LikonSerial param = new LikonSerial();
            blockSize = 13;
            param.Priority = priority;

            setSerial(param, protocol.LinkLevel.AsynchronousDriver);

            return param;
        }

        /// <summary>
        /// Writes the fields that every serial block type shares, taking them from the link level's
        /// asynchronous driver settings. It is static and touches no instance state, so blockSize
        /// and portNumber are left unchanged. Each translate overload calls it last.
        /// </summary>
        private static void setSerial(SerialPortParameters binaryBlock, Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.AsynchronousDriverParameter protocol)
        {
            // Only exact listed rates map to a named BaudRate value. For example, 9600 gives
            // BaudRate9600, but 9601 falls to the default case and gives OtherRate. The numeric
            // rate itself is not carried into the block.
            switch (protocol.BaudRateSetting)
            {
                case 25:
                    binaryBlock.BaudRate = BaudRate.BaudRate25;
                    break;
                case 300:
                    binaryBlock.BaudRate = BaudRate.BaudRate300;
                    break;
                case 600:
                    binaryBlock.BaudRate = BaudRate.BaudRate600;
                    break;
                case 1200:
                    binaryBlock.BaudRate = BaudRate.BaudRate1200;
                    break;
                case 2400:
                    binaryBlock.BaudRate = BaudRate.BaudRate2400;
                    break;
                case 4800:
                    binaryBlock.BaudRate = BaudRate.BaudRate4800;
                    break;
                case 7200:
                    binaryBlock.BaudRate = BaudRate.BaudRate7200;
                    break;

                case 9600:
                    binaryBlock.BaudRate = BaudRate.BaudRate9600;
                    break;
                case 14400:
                    binaryBlock.BaudRate = BaudRate.BaudRate14400;
                    break;
                case 19200:
                    binaryBlock.BaudRate = BaudRate.BaudRate19200;
                    break;
                case 28800:
                    binaryBlock.BaudRate = BaudRate.BaudRate28800;
                    break;
                case 38400:
                    binaryBlock.BaudRate = BaudRate.BaudRate38400;
                    break;
                case 56000:
                    binaryBlock.BaudRate = BaudRate.BaudRate56000;
                    break;
                case 57600:
                    binaryBlock.BaudRate = BaudRate.BaudRate57600;
                    break;
                case 64000:
                    binaryBlock.BaudRate = BaudRate.BaudRate64000;
                    break;
                case 115200:
                    binaryBlock.BaudRate = BaudRate.BaudRate115200;
                    break;
                case 128000:
                    binaryBlock.BaudRate = BaudRate.BaudRate128000;
                    break;
                case 256000:
                    binaryBlock.BaudRate = BaudRate.BaudRate256000;
                    break;
                case 1024000:
                    binaryBlock.BaudRate = BaudRate.BaudRate1024000;
                    break;
                case 2048000:
                    binaryBlock.BaudRate = BaudRate.BaudRate2048000;
                    break;
                default:
                    binaryBlock.BaudRate = BaudRate.OtherRate;
                    break;
            }

            // The data-bit and stop-bit counts are copied as they are, with no range check.
            binaryBlock.Bits = protocol.NumberOfDataBitSetting;
            binaryBlock.Stops = protocol.NumberOfStopBitSetting;

            // The parity switch covers five options. Any other value leaves Parity at its default.
            switch (protocol.ParitySetting)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ParityOption.None:
                    binaryBlock.Parity = Solrovia.Emcs.Translation.Zendenex.Configuration.Parity.None;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ParityOption.Odd:
                    binaryBlock.Parity = Solrovia.Emcs.Translation.Zendenex.Configuration.Parity.Odd;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ParityOption.Even:
                    binaryBlock.Parity = Solrovia.Emcs.Translation.Zendenex.Configuration.Parity.Even;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ParityOption.Mark:
                    binaryBlock.Parity = Solrovia.Emcs.Translation.Zendenex.Configuration.Parity.Mark;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.ParityOption.Space:
                    binaryBlock.Parity = Solrovia.Emcs.Translation.Zendenex.Configuration.Parity.Space;
                    break;
            }

            // EncodingMode is read as a bit set. Bit 0 enables automatic data carrier detect, bit
            // 1 enables automatic clear-to-send and bit 2 enables automatic request-to-send. For
            // example, 5 (binary 101) turns on carrier detect and request-to-send and turns off
            // clear-to-send. Higher bits are ignored. Each flag is written in both branches, so
            // all three are always set explicitly.
            if ((protocol.EncodingMode & 0x1) != 0)
            {
                binaryBlock.EnableAutoDataCarrierDetect = true;
            }
            else
            {
                binaryBlock.EnableAutoDataCarrierDetect = false;
            }
            if ((protocol.EncodingMode & 0x2) != 0)
            {
                binaryBlock.EnableAutoClearToSend = true;
            }
            else
            {
                binaryBlock.EnableAutoClearToSend = false;
            }
            if ((protocol.EncodingMode & 0x4) != 0)
            {
                binaryBlock.EnableAutoRequestToSend = true;
            }
            else
            {
                binaryBlock.EnableAutoRequestToSend = false;
            }

            binaryBlock.TransmitBufferSize = protocol.ReceiveBufferSize;
            // The maximum idle time is copied without conversion.
            binaryBlock.MaximumIdleTime = protocol.MaximumIdleTime;

            // The physical layer switch maps serial, RS-485 variant and network transports one by
            // one. A value without a case leaves PhysicalProtocol at its default.
            switch (protocol.PhysicalLayerProtocol)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.Rs232:
                    binaryBlock.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.Rs232;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.Rs422:
                    binaryBlock.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.Rs422;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.Rs485:
                    binaryBlock.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.Rs485;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.Rs485_4:
                    binaryBlock.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.Rs485_4;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.Rs485_S:
                    binaryBlock.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.Rs485_S;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.Rs485_H:
                    binaryBlock.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.Rs485_H;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.Rs485_4H:
                    binaryBlock.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.Rs485_4H;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.Rs232_H:
                    binaryBlock.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.Rs232_H;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.Tcp:
                    binaryBlock.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.Tcp;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.Enums.PhysicalLayerInterfaceType.Udp:
                    binaryBlock.PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2.Udp;
                    break;
            }
        }

        /// <summary>
        /// Used for a port with no protocol. It takes no protocol object, so it neither checks for
        /// null nor calls setSerial. The block only carries the priority and its own size.
        /// </summary>
        private UnusedPort translate(PortPriority priority)
        {
            UnusedPort param = new UnusedPort();

            blockSize = 4;

            param.Priority = priority;

            return param;
        }

        /// <summary>
        /// Searches the cached port objects one by one for the one whose PhysicalId equals the
        /// portNumber field. It returns the first match, or null when none matches, so callers have
        /// to handle a null result. The lookup's keys are not used, so the search cost grows with
        /// the number of cached ports.
        /// </summary>
        private SolroviaPort getPort(IObjectCache objectCache)
        {
            SolroviaPort port = null;
            IDictionary<int, AlveVik> portLookup = objectCache.GetAlveVikLookup(Solrovia.Messaging.OpenAlveVikType.OpenAlveVikPort);
            // The cast in the foreach makes the loop throw if the port lookup holds an object that
            // is not a SolroviaPort.
            foreach (SolroviaPort portCandidate in portLookup.Values)
            {
                // The first matching port ends the search, so if two ports share the same
                // PhysicalId, the one that enumerates first is returned.
                if (portCandidate.PhysicalId == portNumber)
                {
                    port = portCandidate;
                    break;
                }
            }
            return port;
        }
    }
}
