/*
 * Converts text with code page 936 rather than the table, swapping each double-byte pair so the
 * byte above 127 comes second, and reports two bytes per character.
 */
using System.Text;

namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class GB2312StringConverter : StringConverter
	{
		public GB2312StringConverter(string Name) : base(Name)
		{
		}

		public override byte[] ToControlUnitString(string S)
		{
			byte[] B = Encoding.GetEncoding(936).GetBytes(S);
			// GB2312 是 high byte first
			Swap(B);
			return B;
		}

		public override string FromControlUnitString(byte[] B)
		{
			Encoding E = Encoding.GetEncoding( 936 );
			// Swaps B in place, so the caller's array is altered.
			Swap( B );
			return ( E.GetString( B ) );
		}

		private static void Swap(byte[] B)
		{
			int i = 0;
			while (i < B.Length)
			{
				// A lone trailing high byte is left unswapped.
				if (B[i] > 127 && i < B.Length - 1)
				{
					// swap it
					byte Temp = B[i]; B[i] = B[i+1]; B[i+1] = Temp;
					i+=2;
					continue;
				}
				i+=1;
			}
		}
		public override int ControlUnitCharacterLength
		{
			get
			{
				return ( 2 );
			}
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.GB2312;
			}
		}

	}
}
