/*
 * Keeps one free-text record per control unit. Each record holds a text type, two parameters and
 * an 82-byte text buffer. The HandleMessage overloads overwrite the record chosen by the message's
 * ControlUnit. GetTextData and TextExist search all records by type and both parameters.
 */
using System.Collections.Generic;
using BRARINIA.ZENRELIA;
using BRARINIA.ZENRELIA.G3.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	using Constants = BRARINIA.ZENRELIA.Constants;
	public class FreeTextHandler
	{
		public class TextData
		{
			public eFreeTextType TextType
			{
				get;
				set;
			}

			public ushort Parameter0
			{
				get;
				set;
			}

			public byte Parameter1
			{
				get;
				set;
			}

			public byte[] Text { get; set; } = new byte[82];


			public TextData(byte parameter1)
			{
				Parameter1 = parameter1;
			}

			public TextData()
			{
				TextType = eFreeTextType.StationMessage;
				Parameter0 = 0;
				Parameter1 = 0;
			}
		}

		public const int TextDataSize = 82;

		private readonly List<TextData> _TextData;

		public FreeTextHandler()
		{
			_TextData = new List<TextData>();
			// Creates one slot per control unit, because HandleMessage uses ControlUnit directly
			// as the list index. A unit number at or above this count throws
			// ArgumentOutOfRangeException.
			for (int i = 0; i < (int)Constants.Instance.MaxNumberOfControlUnits; i++)
			{
				_TextData.Add(new TextData());
			}
		}

		public byte[] GetTextData(eFreeTextType theType, ushort theParameter0, byte theParameter1)
		{
			TextData textData = Find(theType, theParameter0, theParameter1);
			if (textData != null)
			{
				// Returns the stored array itself, so later messages for that unit change what the
				// caller holds.
				return textData.Text;
			}
			return new byte[82];
		}

		private TextData Find(eFreeTextType theType, ushort theParameter0, byte theParameter1)
		{
			foreach (TextData cuText in _TextData)
			{
				// The first match wins. New records are all StationMessage/0/0, so that key
				// matches slot 0 even before any message arrives.
				if (theType == cuText.TextType && theParameter0 == cuText.Parameter0 && theParameter1 == cuText.Parameter1)
				{
					return cuText;
				}
			}
			return null;
		}

		public bool TextExist(eFreeTextType theType, ushort theParameter0, byte theParameter1)
		{
			return Find(theType, theParameter0, theParameter1) != null;
		}

		public void HandleMessage(FreeTextEvent Msg)
		{
			_TextData[(int)Msg.ControlUnit].TextType = Msg.TextType;
			_TextData[(int)Msg.ControlUnit].Parameter0 = Msg.Parameter0;
			_TextData[(int)Msg.ControlUnit].Parameter1 = Msg.Parameter1;
			// IdNumber picks a 20-byte segment; for example, IdNumber 2 fills bytes 40 to 59. Ids
			// of 4 and above store only the header fields, and bytes 80 and 81 are never written
			// here.
			if (Msg.IdNumber < 4)
			{
				for (int i = 0; i < 20; i++)
				{
					_TextData[(int)Msg.ControlUnit].Text[i + Msg.IdNumber * 20] = Msg.Text[i];
				}
			}
		}

		public void HandleMessage(ExtendedFreeTextMessage Msg)
		{
			_TextData[(int)Msg.ControlUnit].TextType = Msg.TextType;
			_TextData[(int)Msg.ControlUnit].Parameter0 = Msg.Parameter0;
			_TextData[(int)Msg.ControlUnit].Parameter1 = Msg.Parameter1;
			// Copies all 82 bytes, replacing the whole text at once.
			for (int i = 0; i < 82; i++)
			{
				_TextData[(int)Msg.ControlUnit].Text[i] = Msg.TextData[i];
			}
		}
	}
}
