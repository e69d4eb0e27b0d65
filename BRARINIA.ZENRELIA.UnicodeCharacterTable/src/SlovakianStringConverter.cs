/*
 * Uses the base StringConverter encoding and decoding with the Slovakian character table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class SlovakianStringConverter : StringConverter
	{
		public SlovakianStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Slovakian;
			}
		}
	}
}
