/*
 * Time channel message with fixed id 1204. Construction and byte layout come from
 * TimeChannelMessage, and this class adds only an event text that puts the channel number into the
 * activated pattern.
 */
using System;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class TimeChannelActivated : TimeChannelMessage
	{
		public TimeChannelActivated()
			: base((ushort)1204, 0)
		{}

		public TimeChannelActivated(byte theTimeChannel)
			: base((ushort)1204, theTimeChannel)
		{}
		public TimeChannelActivated(ByteArrayReader D) 
			: base (D)
		{}

		public override string EventDescription
		{
			get
			{
				return String.Format(ResManager.EventPatternTimeChannelActivated,_TimeChannel);
			}
		}
	}
}
