using System;
using System.Text;
using System.Resources;

namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	/// <summary>
	///		文字編碼的記錄結構。
	/// </summary>
	public struct CharacterRecord
	{
		private char unicodeCharacter;
		private byte[] controlUnitCharacters;

		/// <summary>
		///		Unicode 編碼。
		/// </summary>
		public char UnicodeCharacter
		{
			get
			{
				return ( unicodeCharacter );
			}
			set
			{
				unicodeCharacter = value;
			}
		}

		/// <summary>
		///		RA-8810 碼。
		/// </summary>
		public byte ControlUnitCharacter
		{
			get
			{
				// This reads and writes only the first byte. A record built with an empty array
				// throws here.
				return ( controlUnitCharacters[ 0 ] );
			}
			set
			{
				controlUnitCharacters[ 0 ] = value;
			}
		}
        
		/// <summary>
		///		雙位元 RA-8810 碼。
		/// </summary>
		public byte[] ControlUnitCharacters
		{
			get
			{
				return ( controlUnitCharacters );
			}
			set
			{
				controlUnitCharacters = value;
			}
		}

		/// <summary>
		///		建構函式。
		/// </summary>
		/// <param name="C">
		///		Unicode 字碼。
		/// </param>
		/// <param name="B">
		///		RA-8810 字碼。
		/// </param>
		public CharacterRecord(char C, byte B)
		{
			unicodeCharacter = C;
			controlUnitCharacters = new byte[1]{ B };
		}

		/// <summary>
		///		建構函式。
		/// </summary>
		/// <param name="C">
		///		Unicode 字碼。
		/// </param>
		/// <param name="B">
		///		RA-8810 字碼陣列。
		/// </param>
		public CharacterRecord(char C, byte[] B)
		{
			unicodeCharacter = C;
			// The array is copied, so the record does not share the caller's array.
			controlUnitCharacters = new byte[ B.Length ];
			B.CopyTo( controlUnitCharacters, 0 );
		}
	}

	/// <summary>
	///		EL顯示屏文字編碼轉換物件。
	/// </summary>
	public class StringConverter
	{
		/// <summary>
		///		文字全域設定值。
		/// </summary>
		private static StringConverter[] _StringConverters;

		/// <summary>
		///		文字的名稱。
		/// </summary>
		protected string _Name;

		/// <summary>
		///		靜態的字串設定物件，之後有專用編碼時，或方便額外編碼時，
		///		可以使用這個靜態物件設定。
		/// </summary>
		public static StringConverter[] StringConverters
		{
			get
			{
				return ( _StringConverters );
			}
			set
			{
				_StringConverters = value;
			}
		}

		/// <summary>
		///		字串轉換物件的名稱。
		/// </summary>
		/// <returns>
		///		名稱。
		/// </returns>
		public string GetName()
		{
			return ( _Name );
		}

		/// <summary>
		///		建構函式。
		/// </summary>
		/// <param name="name">
		///		名稱。
		/// </param>
		public StringConverter(string name)
		{
			_Name=name;
		}

		/// <summary>
		///		文字編碼轉換陣列。
		/// </summary>
		public virtual CharacterRecord[] Table
		{
			get
			{
				return ( null );
			}
		}

		/// <summary>
		///		傳回控制字串的長度。
		/// </summary>
		public virtual int ControlUnitCharacterLength
		{
			get
			{
				return ( 1 );
			}
		}

		/// <summary>
		///		用來判斷兩個位元組陣列是否長度與內容相同。
		/// </summary>
		/// <param name="b1">
		///		byte 陣列 1。
		/// </param>
		/// <param name="b2">
		///		byte 陣列 2。
		/// </param>
		/// <returns>
		///		兩個 byte 陣列的長度與內容都相同時回傳 true。
		/// </returns>
		protected static bool ByteArraysEqual(byte[] b1, byte[] b2)
		{
			if ( b1.Length != b2.Length )
				return ( false );
			for ( int i=0; i<b1.Length; i++ )
			{
				if ( b1[ i ] != b2[ i ] )
					return ( false );
			}
			return ( true );
		}

		/// <summary>
		///		用來判斷 b1 從 b1start 開始的 len 個位元組是否與 b2 的前 len 個位元組相同。
		/// </summary>
		/// <param name="b1">
		///		byte 陣列 1。
		/// </param>
		/// <param name="b2">
		///		byte 陣列 2。
		/// </param>
		/// <returns>
		///		兩段位元組內容都相同時回傳 true。
		/// </returns>
		protected static bool ByteArraysEqual(byte[] b1, byte[] b2, int b1start, int len)
		{
			// This returns false instead of reading past either array when the requested span does
			// not fit.
			if ( b1.Length < b1start + len || b2.Length < len )
				return ( false );
			for ( int i=0; i<len; i++ )
			{
				if ( b1[ b1start+i ] != b2[ i ] )
					return ( false );
			}
			return ( true );
		}

		/// <summary>
		///		CHARACTERRECORD not found return value
		/// </summary>
		public const int CHARACTER_NOT_FOUND = -1;

		/// <summary>
		///		Character index find
		/// </summary>
		/// <param name="UnicodeCharacter">
		///		character
		/// </param>
		/// <returns>
		///		Index, if not found return -1
		/// </returns>
		public int FindCharacterRecord(char UnicodeCharacter)
		{
			// Table is read through the virtual property on every pass. It must not be null for
			// this lookup or for the encode and decode paths.
			for ( int i=0; i<Table.Length; i++ )
			{
				if ( Table[ i ].UnicodeCharacter == UnicodeCharacter )
					return ( i );
			}
			return ( CHARACTER_NOT_FOUND );
		}

		/// <summary>
		///		Find character record index by control unit bytes
		/// </summary>
		/// <param name="ControlUnitCharacters">
		///		Control unit bytes
		/// </param>
		/// <param name="Index">
		///		ControlUnitCharacters index
		/// </param>
		/// <param name="Table">
		///		Table to find
		/// </param>
		/// <returns>
		///		Character index, if not found return CHARACTER_NOT_FOUND
		/// </returns>
		public int FindCharacterRecord(byte[] ControlUnitCharacters, int Index, CharacterRecord[] Table)
		{
			for ( int i=0; i<Table.Length; i++ )
			{
				if ( ByteArraysEqual( ControlUnitCharacters, Table[ i ].ControlUnitCharacters, Index, ControlUnitCharacterLength ) )
					return ( i );
			}
			return ( CHARACTER_NOT_FOUND );
		}

		/// <summary>
		///		使用轉換表來進行文字編碼。
		/// </summary>
		/// <param name="S">
		///		原始字串。
		/// </param>
		/// <returns>
		///		轉換後的用來設定的位元組陣列。
		/// </returns>
		public virtual byte[] ToControlUnitString(string S)
		{
			// The output is sized for ControlUnitCharacterLength bytes per character. The first
			// match in Table wins.
			byte[] B = new byte[ S.Length*ControlUnitCharacterLength ];
			int i = 0;
			foreach ( char C in S )
			{
				int index = FindCharacterRecord( C );
				if ( index != CHARACTER_NOT_FOUND )
				{
					for ( int j=0; j<ControlUnitCharacterLength; j++ )
						B[ i++ ] = Table[ index ].ControlUnitCharacters[ j ];
				}
				else
				{
					// A character missing from the table keeps only its low byte. For example,
					// U+00E9 becomes 0xE9. With a 2-byte length, U+0416 becomes 0x16 0x04.
					B[ i++ ] = ( byte )( C & 0xff ); // low byte
					if ( ControlUnitCharacterLength > 1 && C > 0xff )
						B[ i++ ] = ( byte )( ( C >> 8 ) & 0xff ); // high byte
				}
			}
			return ( B );
		}

		/// <summary>
		///		使用轉換表來解碼 RA-8810。
		/// </summary>
		/// <param name="B">
		///		原始解碼陣列。
		/// </param>
		/// <returns>
		///		解碼後的字串。
		/// </returns>
		public virtual string FromControlUnitString(byte[] B)
		{
			StringBuilder S = new StringBuilder();
			// Decoding steps one byte at a time and stops at the first 0 byte. A byte with no
			// table match becomes the character of the same value.
			for ( int i=0; i<B.Length && B[ i ] != 0; i++ )
			{
				int index = FindCharacterRecord( B, i, Table );
				if ( index != CHARACTER_NOT_FOUND )
					S.Append( Table[ index ].UnicodeCharacter );
				else
					S.Append( ( char )B[ i ] );
			}
			return ( S.ToString() );
		}

		/// <summary>
		///		檢查是否為合法的字元。
		/// </summary>
		/// <param name="c">
		///		字元。
		/// </param>
		/// <returns>
		///		為合法時回傳 true。
		/// </returns>
		protected virtual bool ValidChar(char c)
		{
			// Printable ASCII from space to tilde is always accepted. Other characters are
			// accepted only if the table has them.
			if (c < ' ' || c > '~')
			{
				if (FindCharacterRecord(c) == CHARACTER_NOT_FOUND)
				{
					return ( false );
				}
			}
			return ( true );
		}

		/// <summary>
		///		檢察字串是否為合法。
		/// </summary>
		/// <param name="S">
		///		原始字串。
		/// </param>
		/// <returns>
		///		為合法時回傳 true，否則回傳 false。
		/// </returns>
		public virtual bool ValidString(string S)
		{
			foreach (char c in S)
			{
				if (!ValidChar(c))
					return ( false );
			}
			return ( true );
		}

		/// <summary>
		///		是否為顯示單位文字。
		/// </summary>
		public virtual bool MustValidateDisplayUnitTexts
		{
			get
			{
				return ( false );
			}
		}

		/// <summary>
		///		字串說明。 
		/// </summary>
		/// <returns>
		///		字串說明。
		/// </returns>
		public override string ToString()
		{
			return ( _Name );
		}

		/// <summary>
		///		使用該轉換碼的資料是否為連號字串。
		/// </summary>
		public virtual bool IsPackedForDisplayUnits
		{
			get
			{
				return ( true );
			}
		}
	}
}
