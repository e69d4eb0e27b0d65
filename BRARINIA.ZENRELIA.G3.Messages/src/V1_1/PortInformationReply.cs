/*
 * Defines message 1101, which adds four 16-bit counters after the port-information fields: the
 * minimum out and in buffer and the lost out and in messages. The reading constructor and Put
 * handle them in the same order. EventDescription and BuildString then render all four together
 * with the control unit and the port.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class PortInformationReply : PortInformationMessage
	{
		private ushort _MinOutBuffer;
		private ushort _MinInBuffer;
		private ushort _LostOutMessages;
		private ushort _LostInMessages;

		public ushort MinOutBuffer
		{
			get { return _MinOutBuffer; }
			set { _MinOutBuffer = value; }
		}

		public ushort MinInBuffer
		{
			get { return _MinInBuffer; }
			set { _MinInBuffer = value; }
		}

		public ushort LostOutMessages
		{
			get { return _LostOutMessages; }
			set { _LostOutMessages = value; }
		}

		public ushort LostInMessages
		{
			get { return _LostInMessages; }
			set { _LostInMessages = value; }
		}

		public PortInformationReply() : base(1101, 0, 0)
		{
			_MinOutBuffer = 1;
			_MinInBuffer = 2;
			_LostOutMessages = 3;
			_LostInMessages = 4;
		}

		/// <summary>
		/// The base has already read the control unit and port, so the next eight bytes are the
		/// four counters.
		/// </summary>
		public PortInformationReply(ByteArrayReader D) : base(D)
		{
			_MinOutBuffer = D.NextWord();
			_MinInBuffer = D.NextWord();
			_LostOutMessages = D.NextWord();
			_LostInMessages = D.NextWord();
		}
		/// <summary>
		/// The counter order here must match the reading constructor.
		/// </summary>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			B.NextWord = _MinOutBuffer;
			B.NextWord = _MinInBuffer;
			B.NextWord = _LostOutMessages;
			B.NextWord = _LostInMessages;
		}

		public override string EventDescription
		{
			get
			{
				// The format indexes are not sequential: control unit {4} and port {5} are printed
				// first, then counters {0} to {3}.
				return string.Format("CU: {4}, Port: {5}, MinOut: {0}, MinIn: {1}, LostOut: {2}, LostIn: {3}", _MinOutBuffer, _MinInBuffer, _LostOutMessages, _LostInMessages, ControlUnit, Port);
			}
		}

		protected override string BuildString()
		{
			string s = base.BuildString();

			BuildStringHelper.SetPortInfoReplyData(ref s, _MinOutBuffer, _MinInBuffer, _LostOutMessages, _LostInMessages) ;
			BuildStringHelper.SetEvent(ref s, "PORT INFO REPLY");

			return s;
		}

	}
}
