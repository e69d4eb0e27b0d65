/*
 * Base for messages that carry one time channel byte after the header. The reading constructor
 * takes the byte right after the base fields, Put writes it after them, and
 * GetTimeChannelParameter returns it. The constructors are protected, so only a subclass picks the
 * message id.
 */
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class TimeChannelMessage : Message
	{
		protected byte _TimeChannel;

        public override int GetTimeChannelParameter() { return _TimeChannel; }

        public byte TimeChannel
		{
			get { return _TimeChannel; }
			set { _TimeChannel=value; }
		}

		protected TimeChannelMessage(ushort Id,byte theTimeChannel)
            : base(Id)
		{
			_TimeChannel=theTimeChannel;
		}
		protected TimeChannelMessage(ByteArrayReader D)
            : base(D)
			
		{
			_TimeChannel=D.NextByte();
		}
		
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			B.NextByte=_TimeChannel;
		}

        public override string EventDescription
        {
            get
            {
                return "protected constructors";
            }
        }
    }
}
