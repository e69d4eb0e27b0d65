/*
 * Builds a display unit's binary settings image. Its texts, buzzer flag and selector intervals go
 * into a native library, whose buffer is copied into Data. A CRC16 over all but the last two bytes
 * is then stored in those last two bytes. The native library keeps the image between Init and
 * Exit, so PutRS485Unit calls it in a fixed order: init, add items, MakeTexts, CopyData, Exit.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using System;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter.DU
{
	public class SSDWriterV1
	{
		[DllImport("EBL128SSDLib.dll")]
		public static extern void EBL128SSDLIB_DUSSD_Init(int Language);

		[DllImport("EBL128SSDLib.dll")]
		public static extern void EBL128SSDLIB_DUSSD_Exit();

		[DllImport("EBL128SSDLib.dll")]
		public static extern int EBL128SSDLIB_DUSSD_Size();

		[DllImport("EBL128SSDLib.dll")]
		public static extern void EBL128SSDLIB_DUSSD_AddSelector(int i, int Selector, int CU1, int CU2, int Z1, int Z2, int A1, int A2);

		[DllImport("EBL128SSDLib.dll")]
		public static extern void EBL128SSDLIB_DUSSD_AddFreeText(int Zone, int Address, byte[] Text);

		[DllImport("EBL128SSDLib.dll")]
		public static extern void EBL128SSDLIB_DUSSD_AddZoneText(int Zone, byte[] Text);

		[DllImport("EBL128SSDLib.dll")]
		public static extern void EBL128SSDLIB_DUSSD_SetTypeOfUnit(int TypeOfUnit);

		[DllImport("EBL128SSDLib.dll")]
		public static extern void EBL128SSDLIB_DUSSD_SetBuzzerDisabled(bool BuzzerDisabled);

		[DllImport("EBL128SSDLib.dll")]
		public static extern void EBL128SSDLIB_DUSSD_MakeTexts();

		[DllImport("EBL128SSDLib.dll")]
		public static extern void EBL128SSDLIB_DUSSD_CopyData([In][Out] byte[] Dest);

		public byte[] Data;
		public UInt16 Checksum;

		public SSDWriterV1()
		{
			// Data takes its length from the native library's reported image size, so CopyData can
			// fill it.
			Data = new byte[EBL128SSDLIB_DUSSD_Size()];
			for (uint i = 0; i < EBL128SSDLIB_DUSSD_Size(); i++)
			{
				Data[i] = 0;
			}
			// Checksum stays 0xFFFF until ComputeChecksum runs.
			Checksum = 0xFFFF;
		}

		protected void SetWord(uint ix, UInt16 w)
		{
			// BitConverter uses the machine's byte order, so on little-endian hardware 0x1234 is
			// stored as 0x34 then 0x12 at ix.
			byte[] tmp = BitConverter.GetBytes(w);
			tmp.CopyTo(Data, (int)ix);
		}

		public UInt16 ComputeChecksum()
		{
			// The CRC skips the final two bytes, where the checksum itself is stored. For a
			// 1024-byte image it covers bytes 0 to 1021 and goes into bytes 1022 and 1023.
			Checksum = Tools.CRC16(Data, 0, (EBL128SSDLIB_DUSSD_Size() - 2));
			return Checksum;
		}

		public void SetChecksum(UInt16 theChecksum)
		{
			SetWord((uint)(EBL128SSDLIB_DUSSD_Size() - 2), theChecksum);
		}

		public void PutRS485Unit(DisplayUnit theUnit, StringConverter theStringConverter)
		{
			// Every later native call in this method relies on this Init.
			EBL128SSDLIB_DUSSD_Init(0);
			EBL128SSDLIB_DUSSD_SetTypeOfUnit(theUnit.Type);
			foreach (TextRecord t in theUnit.Texts)
			{
				// Empty records are skipped. Zone texts pass only a zone, and free texts also pass
				// an address.
				if (!t.IsEmpty)
				{
					if (t.IsZoneText)
					{
						EBL128SSDLIB_DUSSD_AddZoneText((int)t.Zone, theStringConverter.ToControlUnitString(t.Text));
						Trace.WriteLine(string.Format("DU SSD Text {0:000}: [{1}]", t.Zone, t.Text));
					}
					else
					{
						EBL128SSDLIB_DUSSD_AddFreeText((int)t.Zone, (int)t.Address, theStringConverter.ToControlUnitString(t.Text));
						Trace.WriteLine(string.Format("DU SSD Text {0:000}-{1:00}: [{2}]", t.Zone, t.Address, t.Text));
					}
				}
			}
			EBL128SSDLIB_DUSSD_SetBuzzerDisabled(theUnit.BuzzerDisabled);
			// Selectors are numbered from 0 in enumeration order.
			int Idx = 0;
			foreach (DisplayUnitSelector s in theUnit.SelectiveAlarmPresentationIntervals)
			{
				EBL128SSDLIB_DUSSD_AddSelector(Idx++, (int)s.SelectorFunction, (int)s.CU1, (int)s.CU2, (int)s.Z1, (int)s.Z2, (int)s.A1, (int)s.A2);
			}
			EBL128SSDLIB_DUSSD_MakeTexts();
			EBL128SSDLIB_DUSSD_CopyData(Data);
			EBL128SSDLIB_DUSSD_Exit();
			// The checksum is computed on the managed copy after Exit.
			SetChecksum(ComputeChecksum());
		}
	}

}
