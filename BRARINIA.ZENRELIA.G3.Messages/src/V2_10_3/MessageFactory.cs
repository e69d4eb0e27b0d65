/*
 * Extends the V2_8 factory with the loop statistics request and reply, ids 1912 and 1913, which it
 * reads from bytes 1 and 2 of the raw data. Every other id goes to the base factory.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_10_3
{
  public class MessageFactory : V2_8.MessageFactory
  {
    override public IMessage CreateMessageNoCheck(byte[] MessageData)
    {
      try
      {
        ByteArrayReader BAR = CreateByteArrayReaderFromMessageData(MessageData);
        switch (System.BitConverter.ToUInt16(MessageData, 1))
        {
          case 1912:
            return new ZENRELIA.Messages.V2_10_3.GetLoopStatisticsRequest(BAR);
          case 1913:
            return new ZENRELIA.Messages.V2_10_3.GetLoopStatisticsReply(BAR);
          default:
            return base.CreateMessageNoCheck(MessageData);
        }
      }
      catch (System.Exception ex)
      {
        // A parse error is reported together with the raw data, and the method then returns null
        // instead of throwing.
        DebugException(MessageData, ex);
      }
      return null;
    }
  }
}
