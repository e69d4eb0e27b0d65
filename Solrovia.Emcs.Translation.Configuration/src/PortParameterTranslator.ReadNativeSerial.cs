/*
 * Copies the fields of four kinds of serial binary configuration block onto a port object, with
 * one translate overload per block type, picked at compile time by the block's static type. Each
 * overload first sets the port type and protocol name. It then casts the port's existing protocol
 * setting to the matching protocol class and writes priority and link-level timings into it. Last,
 * it passes the asynchronous driver settings and the block to setSerial. The overloads keep no
 * shared state and only change the port they receive, so that port must already carry a protocol
 * setting object of the right class.
 */
using System;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ApplicationServer.Configuration;

using PCPavpObj = Solrovia.ApplicationServer.AlveVik;
using PCPavpObjStp = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using PCPavpObjComLnk = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using PCPavpEnums = Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using BinaryDeviceAddressRange = Solrovia.Emcs.Translation.Zendenex.Configuration.DeviceAddressRange;
using DeviceAddressRange = Solrovia.ApplicationServer.SiteManagerCommon.Enums.DeviceAddressRange;
using LoopOperationMode = Solrovia.ApplicationServer.SiteManagerCommon.Enums.LoopOperationMode;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
	/// <summary>
	/// Purpose: Translation functions for binary object to new Port Parameters
	/// </summary>
	public sealed partial class PortParameterTranslator : IConfigurationTranslator<ObjectBase>
	{
	
		/// <summary>
		/// Translates the specified port.
		/// </summary>
		/// <param name="port">The port.</param>
		/// <param name="binaryBlock">The binary block.</param>
		private static void translate (PCPavpObjStp.SolroviaPort port, EnhancedSolroviaCommunicationProtocolSerial binaryBlock)
		{
			// Enhanced blocks use the same PBus port type as the plain PCP and Inovonics
			// overloads, so only the protocol name set next tells these ports apart.
			port.PortType = PCPavpEnums.SolroviaPortType.PBus;
			port.PortProtocolName = PCPavpEnums.PortProtocol.EPCP;
			// The explicit cast throws InvalidCastException if the port's protocol setting is
			// another protocol class. A null setting passes the cast but fails at the first
			// LinkLevel access below.
			PCPavpObjComLnk.EpcpOverSerialProtocol portProtocolSetting = (PCPavpObjComLnk.EpcpOverSerialProtocol)port.PortProtocolSetting;
			port.PortPriority = binaryBlock.Priority;
			// now the serial parameters
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayWhenOffline = new TimeSpan(0, 0, 0, 0, binaryBlock.OfflinePollTime * 100);
			// Binary poll and timeout fields count in steps of 100 ms. Multiplying by 100 gives
			// the milliseconds argument of the five-argument TimeSpan constructor, so a stored 5
			// becomes 500 ms.
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayDuringTransitions = new TimeSpan(0, 0, 0, 0, binaryBlock.TransitionPollTime * 100);
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayWhenOnline = new TimeSpan(0, 0, 0, 0, binaryBlock.OnlinePollTime * 100);
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.MsgResponseTimeoutTime = new TimeSpan(0, 0, 0, 0, binaryBlock.MessageResponseTime * 100);
			// The enhanced block's MessageTimeout feeds the receive-character timeout, while the
			// plain PCP overload reads ReceiveTimeout for the same target.
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.ReceiveCharTimeoutTime = new TimeSpan(0, 0, 0, 0, binaryBlock.MessageTimeout * 100);
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfNoRespTillOffline = binaryBlock.MaximumNoResponses;
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfInvalidRespTillOffline =
				                   binaryBlock.MaximumInvalidResponses;
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.MaxNaksBeforeDeleteMsg = binaryBlock.MaximumNak;
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.MaxRetransmitsBeforeDeleteMsg = binaryBlock.MaximumRetransmissions;
			// EchoTime is the source for the dial-tone wait and uses the same 100 ms scaling.
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.WaitForDialToneTime = new TimeSpan(0, 0, 0, 0, binaryBlock.EchoTime * 100);
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfOfflinePollsToUse = binaryBlock.OfflinePolls;
			// The three-argument TimeSpan takes hours, minutes and seconds, so the reset time is
			// read as whole minutes: a stored 2 becomes two minutes.
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.SccResetTimeWhenOffline = new TimeSpan(0, binaryBlock.SerialCommunicationControllerResetTime, 0);
			// After the link-level fields are set, the asynchronous driver settings and the whole
			// block go to setSerial to complete the port.
			setSerial (portProtocolSetting.LinkLevel.AsynchronousDriver, binaryBlock);
		}

		/// <summary>
		/// Translates the specified port.
		/// </summary>
		/// <param name="port">The port.</param>
		/// <param name="binaryBlock">The binary block.</param>
		private static void translate (PCPavpObjStp.SolroviaPort port, DeviceLoopSerial binaryBlock)
		{
			// Device-loop blocks get their own port type and protocol name rather than PBus.
			port.PortType = PCPavpEnums.SolroviaPortType.DpcpDeviceLoop;
			port.PortProtocolName = PCPavpEnums.PortProtocol.DpcpDeviceLoop;
			// Needs a DeviceLoopProtocol already attached to the port, as the casts in the other
			// overloads do.
			PCPavpObjComLnk.DeviceLoopProtocol portProtocolSetting = (PCPavpObjComLnk.DeviceLoopProtocol)port.PortProtocolSetting;
			port.PortPriority = binaryBlock.Priority;
			//Device range
			switch (binaryBlock.DeviceRange)
			{
				// Each binary range maps to the target value of the same name. The switch has no
				// default, so a binary value outside these eight cases leaves
				// StartDeviceAddressRange at whatever it held before.
				case BinaryDeviceAddressRange.Eight:
					portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.StartDeviceAddressRange = DeviceAddressRange.Eight;
					break;
				case BinaryDeviceAddressRange.Sixtyfour:
					portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.StartDeviceAddressRange = DeviceAddressRange.Sixtyfour;
					break;
				case BinaryDeviceAddressRange.OneTwentyEight:
					portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.StartDeviceAddressRange = DeviceAddressRange.OneTwentyEight;
					break;
				case BinaryDeviceAddressRange.ThreeHundredEightyFour:
					portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.StartDeviceAddressRange = DeviceAddressRange.ThreeHundredEightyFour;
					break;
				case BinaryDeviceAddressRange.JandSOneZeroZero:
					portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.StartDeviceAddressRange = DeviceAddressRange.JandSOneZeroZero;
					break;
				case BinaryDeviceAddressRange.JandSTwoZeroZero:
					portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.StartDeviceAddressRange = DeviceAddressRange.JandSTwoZeroZero;
					break;
				case BinaryDeviceAddressRange.Cerberus256:
					portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.StartDeviceAddressRange = DeviceAddressRange.Cerberus256;
					break;
				case BinaryDeviceAddressRange.Cerberus512:
					portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.StartDeviceAddressRange = DeviceAddressRange.Cerberus512;
					break;
			}
			// check loop operation
			switch (binaryBlock.LoopOperation)
			{
				// Same pattern as the range switch: an unlisted LoopOperationType leaves
				// LoopOperation unchanged. ClassBElec maps to the target's ClassBElectrical.
				case LoopOperationType.ClassA:
					portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.LoopOperation = LoopOperationMode.ClassA;
					break;
				case LoopOperationType.ClassBElec:
					portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.LoopOperation = LoopOperationMode.ClassBElectrical;
					break;
				case LoopOperationType.ClassBOptical:
					portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.LoopOperation = LoopOperationMode.ClassBOptical;
					break;
			}
			// PollTime and PollWait are both read as whole seconds through the hours, minutes,
			// seconds constructor. PollCyclesBeforeOffline therefore holds a duration rather than
			// a count, and a PollWait of 3 becomes three seconds.
			portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.PollAllDevicesDelay = new TimeSpan(0, 0, binaryBlock.PollTime);
			portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.PollCyclesBeforeOffline = new TimeSpan(0, 0, binaryBlock.PollWait);
			// Unlike in the serial overloads, the device-loop response and transmit-delay times
			// are not scaled by 100 and are used directly as milliseconds: a ResponseTime of 250
			// gives 250 ms.
			portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.WaitTimeForResp = new TimeSpan(0, 0, 0, 0, binaryBlock.ResponseTime);
			portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.NumberOfNoRespsTillOffline = binaryBlock.RetriesBeforeOffline;
			// The transmit delays are set in pairs, a character count plus a millisecond delay,
			// once for not-in-contention and once for in-contention.
			portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.TXDelayWhenNotInContentionChar = binaryBlock.CharactersDelay;
			portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.TXDelayTimeWhenNotInContention = new TimeSpan(0, 0, 0, 0, binaryBlock.TimeDelay);
			portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.TXDelayWhenInContentionChar = binaryBlock.CharactersDelayContention;
			portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.TXDelayTimeWhenInContention = new TimeSpan(0, 0, 0, 0, binaryBlock.TimeDelayContention);
			// The reset time is in minutes here as well.
			portProtocolSetting.LinkLevel.DeviceLoopGeneralParameterSetting.SccResetTimeWhenOffline = new TimeSpan(0, binaryBlock.SerialCommunicationControllerResetTime, 0);
			// Ends like the serial overloads, with setSerial on the loop's asynchronous driver.
			setSerial(portProtocolSetting.LinkLevel.AsynchronousDriver, binaryBlock);
		}

		/// <summary>
		/// Translates the specified port.
		/// </summary>
		/// <param name="port">The port.</param>
		/// <param name="binaryBlock">The binary block.</param>
		private static void translate (PCPavpObjStp.SolroviaPort port, SolroviaCommunicationProtocolSerial binaryBlock)
		{
			// Plain PCP uses the same PBus type as the enhanced variant. Only the protocol name
			// differs, and the cast target becomes PcpOverSerialProtocol.
			port.PortType = PCPavpEnums.SolroviaPortType.PBus;
			port.PortProtocolName = PCPavpEnums.PortProtocol.PCP;
			PCPavpObjComLnk.PcpOverSerialProtocol portProtocolSetting = (PCPavpObjComLnk.PcpOverSerialProtocol)port.PortProtocolSetting;
			port.PortPriority = binaryBlock.Priority;
			// now the serial parameters
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayWhenOffline = new TimeSpan(0, 0, 0, 0, binaryBlock.OfflinePollTime * 100);
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayDuringTransitions = new TimeSpan(0, 0, 0, 0, binaryBlock.TransitionPollTime * 100);
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.PollDelayWhenOnline = new TimeSpan(0, 0, 0, 0, binaryBlock.OnlinePollTime * 100);
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.MsgResponseTimeoutTime = new TimeSpan(0, 0, 0, 0, binaryBlock.MessageResponseTime * 100);
		    // ReceiveTimeout takes the place of the enhanced block's MessageTimeout. Apart from
		    // that, the field mapping and the 100 ms scaling match the enhanced overload line for
		    // line.
		    portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.ReceiveCharTimeoutTime = new TimeSpan(0, 0, 0, 0, binaryBlock.ReceiveTimeout * 100);
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfNoRespTillOffline = binaryBlock.MaximumNoResponses;
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfInvalidRespTillOffline =
				                   binaryBlock.MaximumInvalidResponses;
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.MaxNaksBeforeDeleteMsg = binaryBlock.MaximumNak;
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.MaxRetransmitsBeforeDeleteMsg = binaryBlock.MaximumRetransmissions;
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.WaitForDialToneTime = new TimeSpan(0, 0, 0, 0, binaryBlock.EchoTime * 100);
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.NumberOfOfflinePollsToUse = binaryBlock.OfflinePolls;
			portProtocolSetting.LinkLevel.SerialCommunicationGeneralParameterSetting.SccResetTimeWhenOffline = new TimeSpan(0, binaryBlock.SerialCommunicationControllerResetTime, 0);
			setSerial(portProtocolSetting.LinkLevel.AsynchronousDriver, binaryBlock);
		}

		/// <summary>
		/// Translates the specified port.
		/// </summary>
		/// <param name="port">The port.</param>
		/// <param name="binaryBlock">The binary block.</param>
		private static void translate (PCPavpObjStp.SolroviaPort port, InovonicsSerial binaryBlock)
		{
			// Inovonics uses the PBus port type with its own protocol name. It writes to
			// InovonicsGeneralParameterSetting, which gets no poll-delay or retry-count fields
			// from this overload.
			port.PortType = PCPavpEnums.SolroviaPortType.PBus;
			port.PortProtocolName = PCPavpEnums.PortProtocol.Inovonics;
			PCPavpObjComLnk.InovonicsProtocol portProtocolSetting = (PCPavpObjComLnk.InovonicsProtocol)port.PortProtocolSetting;
			port.PortPriority = binaryBlock.Priority;
			// SuperviseTime and PollTime are whole seconds with no 100 ms scaling, so a
			// SuperviseTime of 60 gives a one-minute supervision window.
			portProtocolSetting.LinkLevel.InovonicsGeneralParameterSetting.SupervisionWindow = new TimeSpan(0, 0, binaryBlock.SuperviseTime);
			portProtocolSetting.LinkLevel.InovonicsGeneralParameterSetting.ReceiverPollTime = new TimeSpan(0, 0, binaryBlock.PollTime);
			// LogicalNumber here and ApplicationId below are copied as raw values with no
			// conversion.
			portProtocolSetting.LinkLevel.InovonicsGeneralParameterSetting.LogicalDeviceNumber = binaryBlock.LogicalNumber;
			// In minutes, like the reset times in the other overloads.
			portProtocolSetting.LinkLevel.InovonicsGeneralParameterSetting.SccResetTime = new TimeSpan(0, binaryBlock.SerialCommunicationControllerResetTime, 0);
			portProtocolSetting.LinkLevel.InovonicsGeneralParameterSetting.ApplicationId = binaryBlock.ApplicationId;
			// Driver settings come last through setSerial, as in every overload in this file.
			setSerial(portProtocolSetting.LinkLevel.AsynchronousDriver, binaryBlock);
		}
	}
}
