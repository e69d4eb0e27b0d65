using System;
using System.Text.RegularExpressions;
using System.Globalization;
using Microsoft.VisualBasic;

namespace BRARINIA.ZENRELIA.Text
{
	/// <summary>
	///		文字編碼轉換的輔助方法。
	/// </summary>
	public static class Convert
	{
		/// <summary>
		///		Unicode 字元轉換為 JIS0201 格式。
		/// </summary>
		/// <param name="C">
		///		字元。
		/// </param>
		/// <returns>
		///		為 0-1 兩個位元組的陣列，當此字元有對照 JIS0201 則回傳該值，否則回傳 null。
		/// </returns>
		public static byte[] UnicodeToJIS0201(char C)
		{
			// Printable ASCII from 0x20 to 0x7d maps to itself. 0x7e is left out because in this
			// set it stands for U+203E, not the tilde.
			int J = System.Convert.ToInt32( C );
			// Half-width katakana U+FF61 to U+FF9F are shifted down by 0xFEC0. For example, U+FF61
			// becomes 0xA1. The second byte is always 0.
			if ( J >= 0x20 && J <= 0x7d )
				return ( new byte[] { System.Convert.ToByte( J ), 0 } );
			else if ( J == 0x203e )
				return ( new byte[] { 0x7e, 0 } );
			else if ( J >= 0xff61 && J <= 0xff9f )
				return ( new byte[] { System.Convert.ToByte( J - 0xfec0 ), 0 } );
			else
				return ( null );
		}

		/// <summary>
		///		檢察指定的兩個位元組是否為 JIS0201 編碼。
		/// </summary>
		/// <param name="B">
		///		位元組陣列。
		/// </param>
		/// <param name="i">
		///		位元組陣列的 index。
		/// </param>
		/// <returns>
		///		判斷後的結果，如果該兩個位元組有對照 JIS0201 才回傳 true。
		/// </returns>
		public static bool IsJIS0201Bytes(byte[] B, int i)
		{
			// A single-byte JIS0201 code is stored as a pair whose second byte is 0. Any pair with
			// a nonzero second byte is never JIS0201. B must hold at least i+2 bytes.
			if ( B[ i+1 ] == 0 )
			{
				if ( B[ i ] >= 0x20 && B[ i ] <= 0x7d )
					return ( true );
				else if ( B[ i ] == 0x7e )
					return ( true );
				else if ( B[ i ] >= 0xa1 && B[ i ] <= 0xdf )
					return ( true );
			}
			return ( false );
		}

		/// <summary>
		///		將 JIS0201 編碼轉成 Unicode。
		/// </summary>
		/// <param name="B">
		///		位元組陣列。
		/// </param>
		/// <param name="i">
		///		位元組陣列的 index。
		/// </param>
		/// <returns>
		///		轉換後的 Unicode。
		/// </returns>
		public static char JIS0201ToUnicode(byte[] B, int i)
		{
			if ( B[ i+1 ] == 0 )
			{
				// These ranges must stay the exact inverse of UnicodeToJIS0201. 0xA1 plus 65216
				// (0xFEC0) gives back U+FF61.
				if ( B[ i ] >= 0x20 && B[ i ] <= 0x7d )
					return ( System.Convert.ToChar( B[ i ] ) );
				else if ( B[ i ] == 0x7e )
					return ( System.Convert.ToChar( 0x203e ) );
				else if ( B[ i ] >= 0xa1 && B[ i ] <= 0xdf )
					return ( System.Convert.ToChar( B[ i ] + 65216 ) );
			}
			// Callers are expected to test the pair with IsJIS0201Bytes first. A pair that matches
			// none of the ranges throws here.
			throw ( new Exception( "JIS0201ToUnicode bytes out of range" ) );
		}

		/// <summary>
		///		根據 BRARINIA.ZENRELIA.UnicodeCharacterTable.Res 類別中的 JIS0208 陣列資料將 Unicode 轉換成 JIS0208 表格編碼。
		/// </summary>
		/// <param name="C">
		///		字元。
		/// </param>
		/// <returns>
		///		第 0-1 兩個位元組的陣列，當有對照到時回傳該值，否則回傳 null。
		/// </returns>
		public static byte[] UnicodeToJIS0208(char C)
		{
			// The resource holds 6-byte records. Bytes 2 and 3 of each record are the JIS0208 code
			// pair, and bytes 4 and 5 are the Unicode value in machine byte order. Any trailing
			// partial record is ignored.
			byte[] B = UnicodeCharacterTable.Res.JISX0208;
			int n = B.Length / 6;
			for ( int i=0; i<n; i++ )
			{
				// This is a linear scan and the first match wins. If a Unicode value appears twice
				// in the resource, only the earlier code pair is ever produced.
				if ( System.Convert.ToChar( System.BitConverter.ToUInt16( B, 6*i+4 ) ) == C )
					return ( new byte[] { B[ 6*i+2 ], B[ 6*i+3 ] } );
			}
			return ( null );
		}

		/// <summary>
		///		檢察指定的兩個位元組是否為 JIS0208 編碼。
		/// </summary>
		/// <param name="B">
		///		位元組陣列。
		/// </param>
		/// <param name="k">
		///		位元組陣列的 index。
		/// </param>
		/// <returns>
		///		判斷後的結果，如果該兩個位元組有對照 JIS0208 才回傳 true。
		/// </returns>
		public static bool IsJIS0208Bytes(byte[] B, int k)
		{
			// This matches only on the code pair at k and k+1, so B must hold at least k+2 bytes.
			byte[] T = UnicodeCharacterTable.Res.JISX0208;
			int n = T.Length / 6;
			for ( int i=0; i<n; i++ )
			{
				byte B1 = T[ 6*i+2 ];
				byte B2 = T[ 6*i+3 ];
				if ( B1 == B[ k ] && B2 == B[ k+1 ] )
					return ( true );
			}
			return ( false );
		}

		/// <summary>
		///		將 JIS0208 編碼轉成 Unicode。
		/// </summary>
		/// <param name="B">
		///		位元組陣列。
		/// </param>
		/// <param name="k">
		///		位元組陣列的 index。
		/// </param>
		/// <returns>
		///		轉換後的 Unicode。
		/// </returns>
		public static char JIS0208ToUnicode(byte[] B, int k)
		{
			byte[] T = UnicodeCharacterTable.Res.JISX0208;
			int n = T.Length / 6;
			for ( int i=0; i<n; i++ )
			{
				byte B1 = T[ 6*i+2 ];
				byte B2 = T[ 6*i+3 ];
				if ( B1 == B[ k ] && B2 == B[ k+1 ] )
					return ( System.Convert.ToChar( System.BitConverter.ToUInt16( T, 6*i+4 ) ) );
			}
			// A pair with no record in the resource throws. Use IsJIS0208Bytes first to avoid
			// this.
			throw ( new Exception( "JIS0208ToUnicode bytes out of range" ) );
		}

		#region NECSpecialCharacter table
		internal struct NECSpecialCharacterUnicodeRecord
		{
			private byte[] _NEC;
			private char _Unicode;

			public byte[] NEC
			{
				get
				{
					return ( _NEC );
				}
				set
				{
					_NEC = value;
				}
			}

			public char Unicode
			{
				get
				{
					return ( _Unicode );
				}
				set
				{
					_Unicode = value;
				}
			}

			public NECSpecialCharacterUnicodeRecord(int C, byte[] B)
			{
				// The two bytes are copied, so later changes to the caller's array do not reach
				// the table.
				_NEC = new byte[ 2 ] { B[ 0 ], B[ 1 ] };
				_Unicode = System.Convert.ToChar( C );
			}
		}

		/// <summary>
		/// Every NEC code in this table has 0x2D as its second byte, and the first byte runs from
		/// 0x21 upward with gaps. Lookups go both ways, so each Unicode value and each byte pair
		/// must stay unique.
		/// </summary>
		private static readonly NECSpecialCharacterUnicodeRecord[] NECTable = new NECSpecialCharacterUnicodeRecord[]
			{
				new NECSpecialCharacterUnicodeRecord( 0x2460, new byte[] { 0x21, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2461, new byte[] { 0x22, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2462, new byte[] { 0x23, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2463, new byte[] { 0x24, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2464, new byte[] { 0x25, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2465, new byte[] { 0x26, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2466, new byte[] { 0x27, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2467, new byte[] { 0x28, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2468, new byte[] { 0x29, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2469, new byte[] { 0x2a, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x246a, new byte[] { 0x2b, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x246b, new byte[] { 0x2c, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x246c, new byte[] { 0x2d, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x246d, new byte[] { 0x2E, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x246E, new byte[] { 0x2F, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x246F, new byte[] { 0x30, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2470, new byte[] { 0x31, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2471, new byte[] { 0x32, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2472, new byte[] { 0x33, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2473, new byte[] { 0x34, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2160, new byte[] { 0x35, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2161, new byte[] { 0x36, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2162, new byte[] { 0x37, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2163, new byte[] { 0x38, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2164, new byte[] { 0x39, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2165, new byte[] { 0x3A, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2166, new byte[] { 0x3B, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2167, new byte[] { 0x3C, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2168, new byte[] { 0x3D, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2169, new byte[] { 0x3E, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x3349, new byte[] { 0x40, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x3314, new byte[] { 0x41, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x3322, new byte[] { 0x42, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x334d, new byte[] { 0x43, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x3318, new byte[] { 0x44, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x3327, new byte[] { 0x45, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x3303, new byte[] { 0x46, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x3336, new byte[] { 0x47, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x3351, new byte[] { 0x48, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x3357, new byte[] { 0x49, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x330d, new byte[] { 0x4A, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x3326, new byte[] { 0x4B, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x3323, new byte[] { 0x4C, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x332B, new byte[] { 0x4D, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x334A, new byte[] { 0x4E, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x333B, new byte[] { 0x4F, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x339C, new byte[] { 0x50, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x339D, new byte[] { 0x51, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x339E, new byte[] { 0x52, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x338E, new byte[] { 0x53, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x338F, new byte[] { 0x54, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x33C4, new byte[] { 0x55, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x33A1, new byte[] { 0x56, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x337B, new byte[] { 0x5F, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x301D, new byte[] { 0x60, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x301F, new byte[] { 0x61, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2116, new byte[] { 0x62, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x33CD, new byte[] { 0x63, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2121, new byte[] { 0x64, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x32A4, new byte[] { 0x65, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x32A5, new byte[] { 0x66, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x32A6, new byte[] { 0x67, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x32A7, new byte[] { 0x68, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x32A8, new byte[] { 0x69, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x3231, new byte[] { 0x6A, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x3232, new byte[] { 0x6B, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x3239, new byte[] { 0x6C, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x337E, new byte[] { 0x6D, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x337D, new byte[] { 0x6E, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x337C, new byte[] { 0x6F, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2252, new byte[] { 0x70, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2261, new byte[] { 0x71, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x222B, new byte[] { 0x72, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x222E, new byte[] { 0x73, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2211, new byte[] { 0x74, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x221A, new byte[] { 0x75, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x22A5, new byte[] { 0x76, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2220, new byte[] { 0x77, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x221F, new byte[] { 0x78, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x22BF, new byte[] { 0x79, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2235, new byte[] { 0x7A, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x2229, new byte[] { 0x7B, 0x2d } ),
				new NECSpecialCharacterUnicodeRecord( 0x222A, new byte[] { 0x7C, 0x2d } )
			};
		#endregion

		/// <summary>
		///		根據 NECTable 陣列進行 Unicode 轉換 NEC 特殊字元編碼檢查。
		/// </summary>
		/// <param name="C">
		///		字元。
		/// </param>
		/// <returns>
		///		第 0-1 兩個位元組的陣列，當有對照到時回傳該值，否則回傳 null。
		/// </returns>
		public static byte[] UnicodeToNECSpecialCharacter(char C)
		{
			foreach ( NECSpecialCharacterUnicodeRecord N in NECTable )
			{
				// The stored array itself is returned, not a copy. Writing to the result changes
				// the table for every later call.
				if ( N.Unicode == C )
					return ( N.NEC );
			}
			return ( null );
		}

		/// <summary>
		///		將指定 index 位置的兩個位元組 NEC 特殊字元編碼轉成 Unicode。
		/// </summary>
		/// <param name="B">
		///		位元組陣列
		/// </param>
		/// <param name="k">
		///		B index。
		/// </param>
		/// <returns>
		///		轉換後的 Unicode。
		/// </returns>
		public static char NECSpecialCharacterToUnicode(byte[] B, int k)
		{
			foreach ( NECSpecialCharacterUnicodeRecord N in NECTable )
			{
				if ( N.NEC[0] == B[ k ] && N.NEC[ 1 ] == B[ k+1 ] )
					return ( N.Unicode );
			}
			// A pair not in NECTable throws. Callers check with IsNECSpecialCharacter first.
			throw ( new Exception( "NECSpecialCharacterToUnicode bytes out of range" ) );
		}

		/// <summary>
		///		檢查是否為 NECSpecialCharacter 的兩個位元組。
		/// </summary>
		/// <param name="B">
		///		位元組陣列
		/// </param>
		/// <param name="k">
		///		位元組陣列的 index。
		/// </param>
		/// <returns>
		///		為 NEC 特殊字元時回傳 true，否則 false。
		/// </returns>
		public static bool IsNECSpecialCharacter(byte[] B, int k)
		{
			foreach ( NECSpecialCharacterUnicodeRecord N in NECTable )
			{
				if ( N.NEC[0] == B[ k ] && N.NEC[ 1 ] == B[ k+1 ] )
					return ( true );
			}
			return ( false );
		}

		/// <summary>
		///		使用 UnicodeToJIS0208() 將 Unicode 字元轉換成 JIS0208 表格編碼。
		/// </summary>
		/// <param name="S">
		///		字串。
		/// </param>
		/// <returns>
		///		陣列的長度為字串長度 * 2。
		/// </returns>
		public static byte[] UnicodeToJIS0208(string S)
		{
			// Every character takes exactly two bytes. A character missing from the JIS0208
			// resource falls back to its own UTF-16 bytes in machine order.
			byte[] B = new byte[ 2*S.Length ], T;
			int i = 0;
			foreach ( char C in S )
			{
				if ( ( T = UnicodeToJIS0208( C ) ) == null )
					T = System.BitConverter.GetBytes( C );
				if ( T != null )
				{
					B[ i ] = T[ 0 ];
					i += 1;
					B[ i ] = T[ 1 ];
					i += 1;
				}
				else
				{
					B[ i ] = 0xff;
					i += 1;
					B[ i ] = 0xff;
					i += 1;
				}
			}
			return ( B );
		}

		/// <summary>
		///		將 FR7 型的 Unicode 字串轉成 byte 陣列。
		/// </summary>
		/// <param name="S">
		///		字串
		/// </param>
		/// <returns>
		///		byte 陣列。
		/// </returns>
		public static byte[] ToFR7Bytes(string S)
		{
			// This tries encodings in order: JIS0208, then JIS0201, then NEC special symbols. A
			// character in more than one set gets the first one found. A character found in none
			// is written as 0x22 0x22.
			byte[] B = new byte[ 2*S.Length ], T;
			int i = 0;
			foreach ( char C in S )
			{
				if ( ( T = UnicodeToJIS0208( C ) ) == null )
				{
					if ( ( T = UnicodeToJIS0201( C ) ) == null )
					{
						if ( ( T = UnicodeToNECSpecialCharacter( C ) ) == null )
						{
							B[ i++ ] = 0x22;
							B[ i++ ] = 0x22;
							continue;
						}
					}
				}
				B[ i++ ] = T[ 0 ];
				B[ i++ ] = T[ 1 ];
			}
			return ( B );
		}

		/// <summary>
		///		將 FR7 型的 byte 陣列編碼成 Unicode 字串。
		/// </summary>
		/// <param name="B">
		///		byte 陣列。
		/// </param>
		/// <returns>
		///		轉換成 Unicode 格式的字串。
		/// </returns>
		public static string FromFR7Bytes(byte[] B)
		{
			// This reads two bytes per character, so B is expected to have even length. It tests
			// in the reverse order of ToFR7Bytes: JIS0201 before JIS0208 and NEC.
			int i = 0;
			string S = string.Empty;
			while ( i < B.Length )
			{
				if ( IsJIS0201Bytes( B, i ) )
					S += JIS0201ToUnicode( B, i );
				else if ( IsJIS0208Bytes( B, i ) )
					S += JIS0208ToUnicode( B, i );
				else if ( IsNECSpecialCharacter( B, i ) )
					S += NECSpecialCharacterToUnicode( B, i );
				// A 0 0 pair ends the text. A pair that matches no set adds nothing, and decoding
				// carries on.
				if ( B[ i ] == 0 && B[ i+1 ] == 0 )
					break;
				i += 2;
			}
			return ( S );
		}

		/// <summary>
		///		部份文字在 FR7 編碼中沒有對照，所以先把這些文字替換成有對照的文字，
		///		在文字碼轉換前要先使用此方法轉換。
		/// </summary>
		/// <param name="S">
		///		原始字串。
		/// </param>
		/// <returns>
		///		轉換後的字串。
		/// </returns>
		public static string ReplaceFR7SpecialChars(string S)
		{
			// Lowercase Roman numerals and some full-width marks are mapped to forms that
			// ToFR7Bytes can encode. Call this before encoding, or these characters come out as
			// 0x22 0x22.
			return (
				S.Replace( "ⅰ", "Ⅰ" ).Replace( "ⅱ", "Ⅱ" ).Replace( "ⅲ", "Ⅲ" ).Replace( "ⅳ", "Ⅳ" ).Replace( "ⅴ", "Ⅴ" ).Replace( "ⅵ", "Ⅵ" ).Replace( "ⅶ", "Ⅶ" ).Replace( "ⅷ", "Ⅷ" ).Replace( "ⅸ", "Ⅸ" ).Replace( "ⅹ", "Ⅹ" ).
				Replace( "￤", "｜" ).Replace( "＇", "’" ).Replace( "＂", "”" )
			);
		}

		/// <summary>
		///		將日文半型字元轉成全型字元。
		/// </summary>
		/// <param name="S">
		///		字串。
		/// </param>
		/// <returns>
		///		轉換後的字串。
		/// </returns>
		public static string JapaneseHalfSizeToFullSize(string S)
		{
			CultureInfo ci = new CultureInfo( "ja-JP" );
			// Backslash becomes the full-width yen sign before widening, so it is always mapped to
			// the yen sign rather than a wide backslash.
			S = S.Replace( "\\", "￥" );
			return ( Strings.StrConv( S, Microsoft.VisualBasic.VbStrConv.Wide, ci.LCID ) );
		}

		/// <summary>
		///		將日文全型字元轉成半型字元。
		/// </summary>
		/// <param name="S">
		///		字串。
		/// </param>
		/// <returns>
		///		轉換後的字串。
		/// </returns>
		public static string JapaneseFullSizeToHalfSize(string S)
		{
			CultureInfo ci = new CultureInfo( "ja-JP" );
			return ( Strings.StrConv( S, Microsoft.VisualBasic.VbStrConv.Narrow, ci.LCID ) );
		}

		/// <summary>
		///		將日文全型字元轉半型字元，但片假名字除外。
		/// </summary>
		/// <param name="S">
		///		原始字串。
		/// </param>
		/// <returns>
		///		轉換後的字串。
		/// </returns>
		public static string JapaneseFullSizeToHalfSizeExceptKatakana(string S)
		{
			// Only full-width digits, Latin letters, comma, period, ideographic space and
			// parentheses are matched. Katakana and everything else are left as they are.
			Regex re = new Regex("[０-９]+|[ａ-ｚ]+|[Ａ-Ｚ]+|，|．|\u3000|（|）" );
			return ( re.Replace( S, new MatchEvaluator( RegexMatchEvaluator ) ) );
		}

		/// <summary>
		///		正規表示式中處理全型轉半型的回傳方法。
		/// </summary>
		/// <param name="match">
		///		要被轉換的文字。
		/// </param>
		/// <returns>
		///		轉換完成的文字。
		/// </returns>
		public static string RegexMatchEvaluator(Match match)
		{
			// Each match is narrowed using the ja-JP locale, the same as
			// JapaneseFullSizeToHalfSize.
			return ( JapaneseFullSizeToHalfSize( match.ToString() ) );
		}

		/// <summary>
		///		移除指定字串的所有換行 "\r\n", "\r", "\n"。
		/// </summary>
		/// <param name="S">
		///		原始字串。
		/// </param>
		/// <returns>
		///		移除後的字串。
		/// </returns>
		public static string RemoveAllLineFeed(string S)
		{
			// "\r\n" is removed first. The order does not change the result, because all three
			// forms are removed.
			return ( S.Replace( "\r\n", string.Empty ).Replace( "\r", string.Empty ).Replace( "\n", string.Empty ) );
		}

		/// <summary>
		///		移除指定字串的所有 Tab "\t"。
		/// </summary>
		/// <param name="S">
		///		原始字串。
		/// </param>
		/// <returns>
		///		移除後的字串。
		/// </returns>
		public static string RemoveAllTabs(string S)
		{
			return ( S.Replace( "\t", string.Empty ) );
		}

	} // class Convert
}
