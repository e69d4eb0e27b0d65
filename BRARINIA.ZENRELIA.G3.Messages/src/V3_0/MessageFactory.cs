/*
 * Decodes raw message bytes into message objects for this protocol level and builds the
 * network-management messages it adds. CreateMessageNoCheck reads the 16-bit id, handles the ids
 * new at this level and hands every other id to the V2_10_3 factory, so handling here takes
 * priority over older handling of the same id. Any exception during parsing is reported and turned
 * into a null result. The override methods let callers create or recognize network fault,
 * display-unit fault, control-unit id and ring status messages without naming the concrete
 * classes.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Messages.V3_0;

namespace BRARINIA.ZENRELIA.G3.Messages.V3_0
{
	/// <summary>
	/// Summary description for MessageFactory.
	/// </summary>
	public class MessageFactory : V2_10_3.MessageFactory
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public MessageFactory()
		{
		}

		/// <summary>
		/// Interpretes the bytearray and creates a new message intance.
		/// </summary>
		/// <param name="MessageData">bytearray containing the message</param>
		/// <returns>a new message</returns>
		public override IMessage CreateMessageNoCheck(byte[] MessageData)
		{
			try
			{
				ByteArrayReader theBAR = this.CreateByteArrayReaderFromMessageData(MessageData);
				// Byte 0 is skipped; bytes 1 and 2 form the id in the machine's byte order, so on
				// a little-endian host the bytes 0x46 0x05 give 1350.
				switch(BitConverter.ToUInt16(MessageData, 1))
				{
					// 1350, 1351 and 1352 all build a NetworkCommunicationFaultMessage; only the
					// FaultState passed in differs.
					case 1350:
						return new NetworkCommunicationFaultMessage(theBAR, FaultState.eFault);
					case 1351:
						return new NetworkCommunicationFaultMessage(theBAR, FaultState.eRestoak);
					case 1352:
						return new NetworkCommunicationFaultMessage(theBAR, FaultState.eAcknowledged);
					case MessageIdDefs.EBL_SetControlUnitIdRequest:
						return new SetControlUnitIdRequest(theBAR);
					case MessageIdDefs.EBL_SetControlUnitIdReply:
						return new SetControlUnitIdReply(theBAR);
					#region DUFaultMessage
					case MessageIdDefs.NMS_DUFaultFault:
						return new DUFaultMessageV2(theBAR, FaultState.eFault);
					case MessageIdDefs.NMS_DUFaultRestoak:
						return new DUFaultMessageV2(theBAR, FaultState.eRestoak);
					case MessageIdDefs.NMS_DUFaultAck:
						return new DUFaultMessageV2(theBAR, FaultState.eAcknowledged);
					#endregion DUFaultMessage
					case MessageIdDefs.NMS_PrepareRS485DownloadRequest:
						return new PrepareRS485UnitSSDDownloadRequest(theBAR);
					case MessageIdDefs.NMS_RS485ReadyForDownloadReply:
						return new RS485UnitReadyForDownloadReply(theBAR);
					case MessageIdDefs.NMS_RS485SSDData:
						return new RS485UnitSSDDataMessage(theBAR);
					case MessageIdDefs.NMS_RS485SSDPackedData:
						return new RS485UnitSSDPackedDataMessage(theBAR);
					case MessageIdDefs.NMS_RS485EndSSDData:
						return new EndRS485UnitSSDDataRequest(theBAR);
					case MessageIdDefs.NMS_RS485EndSSDDataReply:
						return new EndRS485UnitSSDDataReply(theBAR);
					case MessageIdDefs.NMS_PrepareRS485UploadRequest:
						return new PrepareRS485UnitSSDUploadRequest(theBAR);
					case MessageIdDefs.NMS_DisplayUnitInformationRequest:
						return new DisplayUnitInformationRequest(theBAR);
					case MessageIdDefs.NMS_DisplayUnitInformationReply:
						return new DisplayUnitInformationReply(theBAR);
					case MessageIdDefs.NMS_GetNetworkRingStatusRequest:
						return new GetNetworkRingStatusRequest(theBAR);
					case MessageIdDefs.NMS_GetNetworkRingStatusReply:
						return new GetNetworkRingStatusReply(theBAR);
					default:
						return base.CreateMessageNoCheck(MessageData);
				}
			}
			catch(Exception exc)
			{
				this.DebugException(MessageData, exc);
			}
			// Null is the failure result, whether the data is too short to parse or a constructor
			// throws, so callers must check for it.
			return null;
		}//CreateMessageNoCheck
		#region Network Management
		public override IMessage CreateSetControlUnitIdRequest(uint sno, byte newid) {	return new SetControlUnitIdRequest(sno, newid); }
		public override bool IsNetworkCommunicationFaultMessage(IMessage m) { return m is NetworkCommunicationFaultMessage; }
		/// <summary>
		/// Each int argument is cast to byte, so values must lie in 0 to 255; in an unchecked
		/// context 300 would become 44.
		/// </summary>
		public override IMessage CreateAcknowledgeNetworkCommunicationFaultMessage(int channel, int fromCU, int toCU, int controlunit) { return new NetworkCommunicationFaultMessage((byte)channel, (byte)fromCU, (byte)toCU, (byte)controlunit, FaultState.eAcknowledged); }
		public override bool IsDUFaultMessage_V3_0(IMessage m) {return m is DUFaultMessageV2;}
		/// <summary>
		/// This uses a constructor that takes the state as a byte, unlike the parsing cases, which
		/// pass FaultState directly.
		/// </summary>
		public override IMessage CreateAcknowledgeDisplayUnitFaultMessageV2(int controlunit, int displayUnit, int channel, eDUFaultType faultType) { return new DUFaultMessageV2((byte)controlunit, (byte)displayUnit, (byte)channel, faultType, (byte)FaultState.eAcknowledged); }
		public override IMessage CreateNetworkRingStatusRequest(byte controlunit) { return new GetNetworkRingStatusRequest(controlunit); }
		#endregion Network Management
	}//Class MessageFactory
}//Namespace BRARINIA.ZENRELIA.G3.Messages.V3_0
