/*
 * Collects alarm texts keyed by zone and address and packs them into one free-text block. AddText
 * queues entries, and GetData writes a table of 6-byte entries followed by the texts, each ending
 * in 0xFF.
 */
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.DisplayUnit;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.SSDWriter.DU
{
	public class TextRecord
	{
		public ZoneAddressTextSSD ssd = new ZoneAddressTextSSD();
		/// <summary>
		/// One extra byte holds the 0xFF terminator that GetData writes after each text.
		/// </summary>
		public int TextSizeInData { get { return Text.Length + 1; } }
		public string Text = string.Empty;
	}
	
	public class DUSSDFreeTextWriter
	{
		private List<TextRecord> _Records = new List<TextRecord>();
		public DUSSDFreeTextWriter() { }

		public void AddText(string text, int zone, int address)
		{
			TextRecord tr = new TextRecord();
			tr.ssd.Zone = (ushort)zone;
			tr.ssd.Address = (byte)address;
			tr.ssd.IsAlarmText = true;
			tr.ssd.IsInterlockingText = false;
			tr.ssd.IsExternalFaultText = false;
			tr.Text = text;
			_Records.Add(tr);
		}

		public void AddText(string text, int zone)
		{
			AddText(text, zone, 0);
		}

		public byte[] GetData(StringConverter sc)
		{
			FreeTexts freetexts = new FreeTexts(0);
			freetexts.NumberOfTexts = (ushort)_Records.Count;

			int TextDataSizeTotal = 0;
			int TextDataSizeOffset = 0;
			foreach (TextRecord tr in _Records)
			{
				// The index counts from 10 bytes before Data. For texts "AB" and "C", the table
				// takes 12 bytes, so the indexes are 22 and 25 and the terminators land at
				// Data[14] and Data[16].
				tr.ssd.IndexToTextData = (ushort)((6 * _Records.Count + 10) + TextDataSizeTotal);
				tr.ssd.ToBytes().CopyTo(freetexts.Data, TextDataSizeOffset);
				TextDataSizeTotal += tr.TextSizeInData;
				TextDataSizeOffset += 6;

				freetexts.Data[(6 * _Records.Count) + TextDataSizeTotal - 1] = 0xFF;
			}

			foreach (TextRecord tr in _Records)
			{
				// Subtracting 10 turns the index back into a position in Data.
				sc.ToControlUnitString(tr.Text).CopyTo(freetexts.Data, tr.ssd.IndexToTextData - 10);
			}
			return freetexts.ToBytes();
		}
	}
}
