using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_8
{
	/// <summary>
	/// Summary description for MessageFactory.
	/// </summary>
	public class MessageFactory : V2_5.MessageFactory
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
			// A decoding exception is passed to DebugException and the method returns null.
			try
			{
				ByteArrayReader theBAR = this.CreateByteArrayReaderFromMessageData(MessageData);
                // The message number is the ushort at offset 1; the V3_0 factory reads it the same
                // way.
                switch (BitConverter.ToUInt16(MessageData, 1))
				{
                    #region Events

				case MessageIdDefs.TechnicalWarningActivateEvent:
					return new TechnicalWarningActivateEvent(theBAR);
				case MessageIdDefs.TechnicalWarningDeActivateEvent:
					return new TechnicalWarningDeActivateEvent(theBAR);

				// Request messages are decoded here as well, even though the region is named
				// Events.
				case MessageIdDefs.ActivateOutputDeviceTypeRequest:
					return new ActivateOutputDeviceTypeRequest(theBAR);
				case MessageIdDefs.TestAlarmDevicesSingleCUActivatedEvent:
					return new TestAlarmDevicesSingleCUActivatedEvent(theBAR);
				case MessageIdDefs.TestAlarmDevicesSingleCUDeActivatedEvent:
					return new TestAlarmDevicesSingleCUDeActivatedEvent(theBAR);
                case MessageIdDefs.ResetTechnicalWarningsRequest:
					return new ResetTechnicalWarningsRequest(theBAR);
					#endregion Events
				// Every other number goes to the V2_5 factory.
				default:
					return base.CreateMessageNoCheck(MessageData);
				}
			}
			catch(Exception exc)
			{
				this.DebugException(MessageData, exc);
			}
			return null;
		}//CreateMessageNoCheck
	}//Class MessageFactory
}//Namespace BRARINIA.ZENRELIA.G3.Messages.V2_8
