/*
 * Sync request message carrying an integer code, written into the base string as a general code
 * together with a SYNC REQUEST event.
 */
using System;
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.MonitoringSystem.Messages
{
	public class SyncRequested: Message
	{
		public const ushort MessageId = 30000;
		/// <summary>
		/// The 100 set here is replaced by the constructor's code argument.
		/// </summary>
		protected int _Code = 100;
		public int Code
		{
			get { return _Code; }
			set { _Code = value; }
		}

		public SyncRequested(byte origin, DateTime dt, bool isSyncMessage, int code)
            : base(origin, MessageId, dt, isSyncMessage)
		{
			_Code = code;
		}

		protected override string BuildString()
		{
			string S = base.BuildString();

			BuildStringHelper.SetGeneralCode (ref S, _Code);
			BuildStringHelper.SetEvent(ref S, "SYNC REQUEST");
			return S;
		}
	}
}
