/*
 * Maps vendor serial parameter blocks onto port objects, with one overload of translate for each
 * block type. Which overload runs depends on the static type of the block passed in. Most
 * overloads follow the same steps: set the port type and protocol name, and cast the port's
 * existing PortProtocolSetting to the matching protocol class. They then copy the priority,
 * convert the block's counts and raw time values into the link level's general parameters, and
 * finally pass the asynchronous driver and the block to setSerial. These methods never create the
 * protocol object, so the caller must store one of the matching type in PortProtocolSetting first.
 */
using System;

using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using Solrovia.Emcs.Translation.Zendenex.Configuration;

using SPP = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using SMO = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using PP = Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed partial class PortParameterTranslator : IConfigurationTranslator<ObjectBase>
    {



        #region Gent over Serial
        /// <summary>
        /// Fills a Gent-over-serial port from its block; the two time fields are whole minutes and
        /// the point and panel counts are copied unchanged.
        /// </summary>
        private static void translate(SolroviaPort port, GentSerial binaryBlock)
        {

            port.PortType = SolroviaPortType.Serial;
            port.PortProtocolName = PortProtocol.GentOverSerial;

            // The explicit cast throws InvalidCastException when the port holds a different
            // protocol setting, so the caller must have stored a GentOverSerialProtocol there; the
            // trailing as only repeats the same conversion.
            GentOverSerialProtocol protocol = (GentOverSerialProtocol)port.PortProtocolSetting as GentOverSerialProtocol;

            port.PortPriority = binaryBlock.Priority;

            SPP.GentOverSerialGeneralParameter g = protocol.LinkLevel.GeneralParameterSetting;

            // TimeSpan(hours, minutes, seconds) with the value in the middle slot, so an
            // OfflineTime of 3 becomes three minutes.
            g.WaitingTimeBeforeOffline = new TimeSpan(0, binaryBlock.OfflineTime, 0);
            g.NumberOfPoints = binaryBlock.GentPoints;
            g.NumberOfPanels = binaryBlock.GentPanels;
            g.SccResetTimeWhenOffline = new TimeSpan(0, binaryBlock.SerialCommunicationControllerResetTime, 0);

            // setSerial gets the whole block and the link level's asynchronous driver; the general
            // parameters above are not passed to it.
            setSerial(protocol.LinkLevel.AsynchronousDriver, binaryBlock);
        }
        #endregion

        #region GCOS
        /// <summary>
        /// The GCOS block mixes three time units: the poll, response and echo fields count tenths
        /// of a second, MessageTimeout counts seconds and the reset time counts minutes.
        /// </summary>
        private static void translate(SolroviaPort port, GeneralCarrierSerial binaryBlock)
        {

            port.PortType = SolroviaPortType.Serial;
            port.PortProtocolName = PortProtocol.GeneralCarrierOverSerial;

            GeneralCarrierOverSerialProtocol protocol = (GeneralCarrierOverSerialProtocol)port.PortProtocolSetting as GeneralCarrierOverSerialProtocol;

            port.PortPriority = binaryBlock.Priority;

            SPP.GeneralCarrierOverSerialGeneralParameter g = protocol.LinkLevel.GeneralParameterSetting;

            // The five-argument TimeSpan constructor takes milliseconds last, so multiplying by
            // 100 turns tenths into milliseconds; an OfflinePollTime of 5 gives 500 ms.
            g.OfflinePollDelay = new TimeSpan(0, 0, 0, 0, binaryBlock.OfflinePollTime * 100);
            g.TransitionPollDelay = new TimeSpan(0, 0, 0, 0, binaryBlock.TransitionPollTime * 100);
            g.OnlinePollDelay = new TimeSpan(0, 0, 0, 0, binaryBlock.OnlinePollTime * 100);
            g.ResponseTimeout = new TimeSpan(0, 0, 0, 0, binaryBlock.MessageResponseTime * 100);

            // The four-argument constructor puts the value in the seconds slot, so a
            // MessageTimeout of 2 gives two seconds, not 200 ms like the fields above.
            g.DelimitTime = new TimeSpan(0, 0, 0, binaryBlock.MessageTimeout);
            g.NoResponsesTillOffline = binaryBlock.MaximumNoResponses;
            g.InvalidResponsesTillOffline = binaryBlock.MaximumInvalidResponses;
            g.MaxNegativeAcknowledgments = binaryBlock.MaximumNak;
            g.MaxRetransmissions = binaryBlock.MaximumRetransmissions;
            // EchoTime is stored as DialToneTime on the same tenths-of-a-second scale as the poll
            // delays.
            g.DialToneTime = new TimeSpan(0, 0, 0, 0, binaryBlock.EchoTime * 100);
            g.OfflinePolls = binaryBlock.OfflinePolls;
            g.SccResetTimeWhenOffline = new TimeSpan(0, binaryBlock.SerialCommunicationControllerResetTime, 0);

            setSerial(protocol.LinkLevel.AsynchronousDriver, binaryBlock);
        }
        #endregion

        #region Elevator
        private static void translate(SolroviaPort port, ElevatorHighLevelInterfaceSerial binaryBlock)
        {

            port.PortType = SolroviaPortType.Serial;
            port.PortProtocolName = PortProtocol.ElevatorInterfaceOverSerial;

            ElevatorInterfaceOverSerialProtocol protocol = (ElevatorInterfaceOverSerialProtocol)port.PortProtocolSetting as ElevatorInterfaceOverSerialProtocol;

            port.PortPriority = binaryBlock.Priority;

            SPP.ElevatorInterfaceOverSerialGeneralParameter g = protocol.LinkLevel.GeneralParameterSetting;

            // The switch has no default, so an ElevatorType outside these three cases leaves
            // g.ElevatorType at whatever value the protocol object already held.
            switch (binaryBlock.ElevatorType)
            {
                case PP.ElevatorType.Kone:
                    g.ElevatorType = SMO.ElevatorType.Kone;
                    break;
                case PP.ElevatorType.Otis:
                    g.ElevatorType = SMO.ElevatorType.Otis;
                    break;
                case PP.ElevatorType.KoneSecondGeneration:
                    g.ElevatorType = SMO.ElevatorType.KoneSecondGeneration;
                    break;
            }

            // GroupMask goes to CommonUtilities.ConvertToStringFormat together with 8, and the
            // returned string is stored as Groups.
            g.Groups = CommonUtilities.ConvertToStringFormat(binaryBlock.GroupMask, 8);
            g.MaxLevels = binaryBlock.MaxLevels;
            // SlowPollTime is seconds, while ResponseTime and DelayCount below are tenths of a
            // second and ResendAccesses is minutes; for example, a DelayCount of 3 gives 300 ms.
            g.PollTime = new TimeSpan(0, 0, binaryBlock.SlowPollTime);
            g.ResponseTime = new TimeSpan(0, 0, 0, 0, binaryBlock.ResponseTime * 100);
            g.MaxRetries = binaryBlock.MaxRetry;
            g.ProcessMultipleResponses = binaryBlock.ProcessMultipleResponses;
            g.IgnoreNoResponse = binaryBlock.IgnoreNoResponses;
            g.PollDelay = new TimeSpan(0, 0, 0, 0, binaryBlock.DelayCount * 100);
            g.ResendAccessedFloorsTime = new TimeSpan(0, binaryBlock.ResendAccesses, 0);

            setSerial(protocol.LinkLevel.AsynchronousDriver, binaryBlock);
        }
        #endregion

        #region VelveroSerial

        /// <summary>
        /// Copies a receiver block. The port's PortProtocolSetting must already be a
        /// VelveroOverSerialProtocol, or the cast throws.
        /// </summary>
        private static void translate(SolroviaPort port, VelveroSerial binaryBlock)
        {
            port.PortType = SolroviaPortType.Serial;
            port.PortProtocolName = PortProtocol.VelveroOverSerial;

            VelveroOverSerialProtocol protocol = (VelveroOverSerialProtocol)port.PortProtocolSetting as VelveroOverSerialProtocol;

            port.PortPriority = binaryBlock.Priority;

            SPP.VelveroOverSerialGeneralParameter g = protocol.LinkLevel.GeneralParameterSetting;

            // Only SystemI is mapped, so any other VelveroType leaves ReceiverType unchanged.
            switch (binaryBlock.VelveroType)
            {
                case PP.VelveroType.SystemI:
                    g.ReceiverType = VelveroReceiverType.SystemI;
                    break;
            }

            // OfflineTimer is read as seconds but UpdateTime as minutes: 30 and 30 give thirty
            // seconds and thirty minutes.
            g.OfflineTime = new TimeSpan(0, 0, binaryBlock.OfflineTimer);
            g.UpdateTime = new TimeSpan(0, binaryBlock.UpdateTime, 0);
            g.AccountId = binaryBlock.Account;
            g.SccResetTimeWhenOffline = new TimeSpan(0, binaryBlock.SerialCommunicationControllerResetTime, 0);

            setSerial(protocol.LinkLevel.AsynchronousDriver, binaryBlock);

        }

        #endregion

        #region

        private static void translate(SolroviaPort port, DvrSerial binaryBlock)
        {
            port.PortType = SolroviaPortType.Serial;
            port.PortProtocolName = PortProtocol.DvrOverSerial;

            DvrOverSerialProtocol protocol = (DvrOverSerialProtocol)port.PortProtocolSetting as DvrOverSerialProtocol;

            port.PortPriority = binaryBlock.Priority;

            SPP.DvrOverSerialGeneralParameter g = protocol.LinkLevel.GeneralParameterSetting;

            // Two DVR types are mapped, and any other value leaves DvrType as it was.
            switch (binaryBlock.DvrType)
            {
                case PP.DvrType.GarrettIIPlus:
                    g.DvrType = SMO.DvrType.GarrettIIPlus;
                    break;
                case PP.DvrType.DMP:
                    g.DvrType = SMO.DvrType.DMP;
                    break;
            }

            g.SccResetTimeWhenOffline = new TimeSpan(0, binaryBlock.SerialCommunicationControllerResetTime, 0);
            g.DeviceId = binaryBlock.DeviceId;
            // PollTime is whole seconds and is stored as the IdlePolls interval.
            g.IdlePolls = new TimeSpan(0, 0, binaryBlock.PollTime);
            g.MaxNegativeAcknowledgements = binaryBlock.MaxNak;

            setSerial(protocol.LinkLevel.AsynchronousDriver, binaryBlock);
        }

        #endregion

        #region Modbus
        private static void translate(SolroviaPort port, ModbusSerial binaryBlock)
        {

            port.PortType = SolroviaPortType.Serial;
            port.PortProtocolName = PortProtocol.ModbusOverSerial;

            ModbusOverSerialProtocol protocol = (ModbusOverSerialProtocol)port.PortProtocolSetting as ModbusOverSerialProtocol;
            port.PortPriority = binaryBlock.Priority;

            SPP.ModbusOverSerialGeneralParameter g = protocol.LinkLevel.GeneralParameterSetting;

            // Neither mode switch has a default, so an unmatched transmission or interface mode
            // keeps the protocol's current value.
            switch (binaryBlock.TransmissionMode)
            {
                case PP.ModbusTransmissionMode.Ascii:
                    g.TransmissionMode = SMO.ModbusTransmissionMode.Ascii;
                    break;
                case PP.ModbusTransmissionMode.Rtu:
                    g.TransmissionMode = SMO.ModbusTransmissionMode.Rtu;
                    break;
            }
            switch (binaryBlock.InterfaceMode)
            {
                case PP.ModbusInterfaceMode.SolroviaClient:
                    g.InterfaceMode = SMO.ModbusInterfaceMode.SolroviaClient;
                    break;
                case PP.ModbusInterfaceMode.SolroviaServer:
                    g.InterfaceMode = SMO.ModbusInterfaceMode.SolroviaServer;
                    break;
            }

            // PollRate is wrapped as seconds no matter what the unit flag says; the flag is passed
            // on separately below.
            g.PollRate = new TimeSpan(0, 0, binaryBlock.PollRate);

            // The flag is inverted: PollRateUnit true gives PollRateInSeconds false, and false
            // gives true.
            g.PollRateInSeconds = binaryBlock.PollRateUnit ? false : true;

            // ResponseTimeout is whole seconds, unlike the tenths-of-a-second response times in
            // the GCOS, Elevator, Wyreless and Timecon methods.
            g.ResponseTimeout = new TimeSpan(0, 0, binaryBlock.ResponseTimeout);

            setSerial(protocol.LinkLevel.AsynchronousDriver, binaryBlock);
        }
        #endregion

        #region
        private static void translate(SolroviaPort port, WyrelessAccessSerial binaryBlock)
        {
            port.PortType = SolroviaPortType.Serial;
            port.PortProtocolName = PortProtocol.WyrelessAccessOverSerial;

            WyrelessAccessOverSerialProtocol protocol = (WyrelessAccessOverSerialProtocol)port.PortProtocolSetting as WyrelessAccessOverSerialProtocol;

            port.PortPriority = binaryBlock.Priority;

            SPP.WyrelessAccessOverSerialGeneralParameter g = protocol.LinkLevel.GeneralParameterSetting;

            // The four address ranges map one to one, and any other value leaves AddressRange
            // unchanged.
            switch (binaryBlock.AddressRange)
            {
                case PP.WyrelessAddressRange.R1_R64:
                    g.AddressRange = SMO.WyrelessAddressRange.R1_R64;
                    break;
                case PP.WyrelessAddressRange.R65_R128:
                    g.AddressRange = SMO.WyrelessAddressRange.R65_R128;
                    break;
                case PP.WyrelessAddressRange.R129_R192:
                    g.AddressRange = SMO.WyrelessAddressRange.R129_R192;
                    break;
                case PP.WyrelessAddressRange.R193_R255:
                    g.AddressRange = SMO.WyrelessAddressRange.R193_R255;
                    break;
            }
            
            // PollRate and ResponseTime count tenths of a second, so a PollRate of 10 gives a
            // one-second poll period.
            g.PollPeriod = new TimeSpan(0, 0, 0, 0, binaryBlock.PollRate * 100);
            g.ResponseTimeout = new TimeSpan(0, 0, 0, 0, binaryBlock.ResponseTime * 100);

            setSerial(protocol.LinkLevel.AsynchronousDriver, binaryBlock);
        }
        #endregion

        #region TimeconAccess
        private static void translate(SolroviaPort port, TimeconAccessSerial binaryBlock)
        {
            port.PortType = SolroviaPortType.Serial;
            port.PortProtocolName = PortProtocol.TimeconAccessOverSerial;

            TimeconAccessOverSerialProtocol protocol = (TimeconAccessOverSerialProtocol)port.PortProtocolSetting as TimeconAccessOverSerialProtocol;

            port.PortPriority = binaryBlock.Priority;

            SPP.TimeconAccessOverSerialGeneralParameter g = protocol.LinkLevel.GeneralParameterSetting;

            g.MessageRetries = binaryBlock.MessageRetries;
            // ResponseTime uses the tenths-of-a-second scale, so 15 gives 1.5 seconds.
            g.ResponseTimeout = new TimeSpan(0, 0, 0, 0, binaryBlock.ResponseTime * 100);
            // An unmatched PortConnected value leaves ConnectedTo as it was.
            switch (binaryBlock.PortConnected)
            {
                case PP.TimeconConnectionType.Tca1010:
                    g.ConnectedTo = SMO.TimeconConnectionType.Tca1010;
                    break;
                case PP.TimeconConnectionType.TimeconAccess:
                    g.ConnectedTo = SMO.TimeconConnectionType.TimeconAccess;
                    break;
            }
            // HostAddress is assigned as it is, with no parsing or check.
            g.HostIPAddress = binaryBlock.HostAddress;
            
            setSerial(protocol.LinkLevel.AsynchronousDriver, binaryBlock);
        }
        #endregion

        #region Iris
        private static void translate(SolroviaPort port, IrisSerial binaryBlock)
        {
            port.PortType = SolroviaPortType.Serial;
            port.PortProtocolName = PortProtocol.IrisOverSerial;

            // Unlike the overloads above, this one uses a plain as, so a different protocol type
            // yields null instead of throwing, and the null check below then skips the general
            // parameters.
            IrisOverSerialProtocol protocol = port.PortProtocolSetting as IrisOverSerialProtocol;
            port.PortPriority = binaryBlock.Priority;

            if (protocol != null)
            {
                SPP.IrisOverSerialGeneralParameter g = protocol.LinkLevel.GeneralParameterSetting;

                g.RetriesBeforeOffline = binaryBlock.RetriesBeforeOffline;
                // The reset time counts minutes, as in the Gent, GCOS, Velvero and Dvr overloads.
                g.SccResetTimeWhenOffline = new TimeSpan(0, binaryBlock.SerialCommunicationControllerResetTime, 0);
            }

            setSerial(protocol.LinkLevel.AsynchronousDriver, binaryBlock);
        }
        #endregion

        #region Aperio
        private static void translate(SolroviaPort port, AperioSerial binaryBlock)
        {
            // This overload and the Likon one set the port type to IrDa rather than Serial, yet
            // they still write serial driver settings through setSerial.
            port.PortType = SolroviaPortType.IrDa;
            port.PortProtocolName = PortProtocol.AperioOverSerial;

            AperioOverSerialProtocol protocol = port.PortProtocolSetting as AperioOverSerialProtocol;
            port.PortPriority = binaryBlock.Priority;

            if (protocol != null)
            {
                SPP.AperioOverSerialGeneralParameter g = protocol.LinkLevel.GeneralParameterSetting;

                // Offset is the only general parameter copied for this protocol.
                g.Offset = binaryBlock.Offset;
            }

            setSerial(protocol.LinkLevel.AsynchronousDriver, binaryBlock);
        }
        #endregion

        #region Likon
        private static void translate(SolroviaPort port, LikonSerial binaryBlock)
        {
            port.PortType = SolroviaPortType.IrDa;
            port.PortProtocolName = PortProtocol.LikonOverSerial;

            // No general parameters are copied for this protocol; only the type, name, priority
            // and driver settings are set.
            LikonOverSerialProtocol protocol = port.PortProtocolSetting as LikonOverSerialProtocol;
            port.PortPriority = binaryBlock.Priority;
             
            setSerial(protocol.LinkLevel.AsynchronousDriver, binaryBlock);
        }
        #endregion

        #region Unused Port.

        private static void translate(SolroviaPort port, UnusedPort binaryBlock)
        {
            // PortType is not assigned and no driver settings are written, so both keep whatever
            // values the port already had; only the protocol name and priority change.
            port.PortProtocolName = PortProtocol.Unused;
            port.PortPriority = binaryBlock.Priority;
        }
        #endregion

    }
}
