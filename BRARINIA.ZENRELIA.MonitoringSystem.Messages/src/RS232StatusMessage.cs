/*
 * Read-only status message reporting whether the RS232 link is in fault; the flag is fixed at
 * construction and written into the base string along with an RS232 event.
 */
using System;
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.MonitoringSystem.Messages
{
	public class RS232StatusMessage : Message
	{
		public const UInt16 MessageId = 32000;
		
		protected bool _Fault;
		public bool Fault { get { return _Fault; } }

		public RS232StatusMessage(byte origin, DateTime dt, bool isSyncMessage, bool fault)
            : base(origin, MessageId, dt, isSyncMessage)
		{
			_Fault = fault;
		}

		protected override string BuildString()
		{
			string S = base.BuildString();

			BuildStringHelper.SetRS232Status (ref S, _Fault);
			BuildStringHelper.SetEvent(ref S, "RS232");
			return S;
		}
	}
}
