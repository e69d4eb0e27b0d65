/*
 * Carries a license key string under message id 31000. The reader constructor and Put handle the
 * key bytes after the base payload, and BuildString puts the key and the "KEY" event label into
 * the string form.
 */
using System;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class LicenseKeyMessage : Message
	{
		public const UInt16 MessageId = 31000;

        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        protected String _Key = "";

        //! Used to read and put the license key into a message.
        public LicenseKeyMessage(ByteArrayReader D) : base(D)
        {        
            _Key = "";
            // Every byte left in the reader becomes one character, so the key must be the last
            // field. A trailing empty payload gives an empty key.
            while (D.Remaining > 0)
                _Key += ((char)D.NextByte()).ToString();            
        }

        public LicenseKeyMessage(Byte origin, DateTime dt, Boolean isSyncMessage, string key) : base(origin, (UInt16)MessageId, dt, isSyncMessage)
		{			
			_Key = key;
		}

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			// Each character is cast to one byte. A space byte (0x20) is added after every odd
			// index, so the key "ABCD" is written as A, B, space, C, D, space.
			for (int i=0; i < _Key.Length; i++)
			{
				B.NextByte = (byte)_Key[i];

				if (((i % 2) == 1))
					B.NextByte = 0x20;
			}
		}

		public LicenseKeyMessage(String key) : base((UInt16)MessageId)
		{
			_Key = key;
		}
		
		protected override String BuildString ()
		{
			string S = base.BuildString();
			BuildStringHelper.SetLicenseKey(ref S, _Key);
			BuildStringHelper.SetEvent(ref S, "KEY");
			return S;
		}

		public override Boolean IsLoggedByFireAlarm { get { return false; }  }
	}
}
