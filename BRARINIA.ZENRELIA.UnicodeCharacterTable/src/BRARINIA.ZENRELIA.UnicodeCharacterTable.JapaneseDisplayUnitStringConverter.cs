namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	/// <summary>
	///		JapaneseDisplayUnitStringConverter 顯示單位文字轉換類別。
	/// </summary>
	public class JapaneseDisplayUnitStringConverter : EBL512G3StringConverter
	{
		/// <summary>
		///		建構式。
		/// </summary>
		/// <param name="Name">
		///		名稱。
		/// </param>
		public JapaneseDisplayUnitStringConverter(string Name) : base(Name)
		{
		}

		/// <summary>
		///		不適用顯示單位文字轉換表格。
		/// </summary>
		public override CharacterRecord[] Table
		{
			get
			{
				// An empty table means FindCharacterRecord always returns CHARACTER_NOT_FOUND, so
				// every character is encoded by its raw low byte.
				return new CharacterRecord[0];
			}
		}

		/// <summary>
		///		檢察指定的字元是否為合法。
		/// </summary>
		/// <param name="c">
		///		字元。
		/// </param>
		/// <returns>
		///		判斷後結果，為合法時回傳 true。
		/// </returns>
		protected override bool ValidChar(char c)
		{ 
			// Allowed ranges are U+0020 to U+017E for Latin, U+0370 to U+04FF for Greek and
			// Cyrillic, and U+3000 to U+9FFF for CJK. Anything else is rejected.
			if (c < ' ' || c > 0x17e)
			{
				if (c < 0x370 || c > 0x4ff)
				{
					if ((c < 0x3000) || (c > 0x9fff))
					{
						return ( false );
					}
				}
			}
			return ( true );
		}

		/// <summary>
		///		日文標準文字不會使用到此標記所以直接回傳 false。
		/// </summary>
		public override bool IsPackedForDisplayUnits
		{
			get
			{
				return ( false );
			}
		}
	}
}
