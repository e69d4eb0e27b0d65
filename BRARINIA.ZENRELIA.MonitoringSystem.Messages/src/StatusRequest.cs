/*
 * Request with no data of its own: the base message string with the event set to GETSTATUS, built
 * from the given origin, time and sync flag.
 */
using System;
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.MonitoringSystem.Messages
{
	public class StatusRequest: Message
	{
		public const ushort MessageId = 30005;

        public StatusRequest(byte origin, DateTime dt, bool isSyncMessage)
            : base(origin, MessageId, dt, isSyncMessage)
        { 
        }

        protected override string BuildString()
        {
            string S = base.BuildString();

            BuildStringHelper.SetEvent(ref S, "GETSTATUS");
            return S;
        }
	}
}
