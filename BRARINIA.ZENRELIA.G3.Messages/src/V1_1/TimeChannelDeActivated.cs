/*
 * Time channel message with fixed id 1205. It reuses TimeChannelMessage's one-byte payload and
 * layout, and reports the channel number through the deactivated resource pattern as its event
 * text.
 */
using System;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class TimeChannelDeActivated : TimeChannelMessage
	{
		public TimeChannelDeActivated()
			: base((ushort)1205, 0)
		{}
		
		public TimeChannelDeActivated(byte theTimeChannel)
			: base((ushort)1205, theTimeChannel)
		{}
		
		public TimeChannelDeActivated(ByteArrayReader D)
			: base (D)
		{}
	
		public override string EventDescription
		{
			get { return String.Format(ResManager.EventPatternTimeChannelDeActivated,_TimeChannel);}
		}
	}
}
