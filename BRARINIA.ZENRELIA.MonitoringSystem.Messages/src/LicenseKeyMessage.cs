/*
 * Message carrying a license key; its wire string is the string the base class builds, with the
 * key and a KEY event written into it.
 */
using System;
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.MonitoringSystem.Messages
{
	public class LicenseKeyMessage : Message
	{
		public const UInt16 MessageId = 31000;

		protected string _Key="";
        public string Key
        { 
            get { return _Key; }
            set { _Key = value; }
        }

		/// <summary>
		/// The full constructor also sets origin, timestamp and sync flag, while the short one
		/// takes only the key; both overwrite the empty default.
		/// </summary>
		public LicenseKeyMessage(byte origin, DateTime dt, bool isSyncMessage, string key)
            : base(origin, MessageId, dt, isSyncMessage)
		{
			_Key = key;
		}
		public LicenseKeyMessage(string key) : base(MessageId)
		{
			_Key = key;
		}
		protected override string BuildString()
		{
			string S = base.BuildString();
            
            BuildStringHelper.SetLicenseKey(ref S, _Key);
			BuildStringHelper.SetEvent(ref S, "KEY");
			return S;
		}
	}
}
